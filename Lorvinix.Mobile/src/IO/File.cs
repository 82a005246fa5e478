/*
 * Static file helpers that forward existence checks, moves and deletes to
 * PlatformServices.Instance; TryDelete reports its outcome as a bool.
 */
namespace Lorvinix.Mobile.IO
{
	public static class File
	{
		public static bool Exists(string path)
		{
			return PlatformServices.Instance.FileExists(path);
		}

		public static void Move(string sourceFileName, string destFileName)
		{
			PlatformServices.Instance.Move(sourceFileName, destFileName);
		}

		public static bool TryDelete(string path)
		{
			return PlatformServices.Instance.TryDeleteFile(path);
		}
	}
}
