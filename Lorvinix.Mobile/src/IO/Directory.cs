/*
 * Static directory helpers that forward each call unchanged to the platform-specific
 * PlatformServices instance, creating it on first use.
 */
namespace Lorvinix.Mobile.IO
{
	public static class Directory
	{
		public static string[] GetFiles(string path)
		{
			return PlatformServices.Instance.GetFiles(path);
		}

		public static bool CreateDirectory(string path)
		{
			return PlatformServices.Instance.CreateDirectory(path);
		}

		public static bool Exists(string path)
		{
			return PlatformServices.Instance.DirectoryExists(path);
		}
	}
}
