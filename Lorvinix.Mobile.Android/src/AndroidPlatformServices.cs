/*
 * Supplies the Android implementation of the platform services: file and directory operations plus
 * SQLite-backed local databases, with the assembly attribute naming this class as the platform
 * services type. Every file-system method passes its path through ResolvePath first, so relative
 * paths are taken under ApplicationSupportPath.
 */
using System;
using System.IO;

using Android.Content;
using Android.Text;

using Libronix.Utility.Data;
using Libronix.Utility;
using Lorvinix.Mobile.SQLite;

[assembly: Lorvinix.Mobile.PlatformServicesType(typeof(Lorvinix.Mobile.Android.AndroidPlatformServices))]

namespace Lorvinix.Mobile.Android
{
	internal class AndroidPlatformServices : PlatformServices
	{
		public AndroidPlatformServices()
		{
			// Initializes the bundled SQLite provider before any SQLiteConnectorProvider is
			// created.
			SQLitePCL.Batteries_V2.Init();
		}

        public override string ApplicationSupportPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); }
        }

		public override IConnectorProvider CreateLocalFileDatabase(string path, LocalFileDatabaseSettings settings)
		{
            return new SQLiteConnectorProvider(path, settings.ValidateDatabase, settings.CreateDatabase);
		}

        public override String[] GetFiles(string path)
        {
            return Directory.GetFiles(ResolvePath(path));
        }

        public override Boolean CreateDirectory(string path)
        {
            // Directory.CreateDirectory also succeeds when the directory already exists, so this
            // returns true in that case too.
            return Directory.CreateDirectory(ResolvePath(path)).Exists;
        }

        public override Boolean DirectoryExists(string path)
        {
            return Directory.Exists(ResolvePath(path));
        }

        public override bool FileExists(string path)
        {
            return File.Exists(ResolvePath(path));
        }

        public override void Move(string sourceFileName, string destFileName)
        {
            File.Move(ResolvePath(sourceFileName), ResolvePath(destFileName));
        }

        public override bool TryDeleteFile(string path)
        {
            return FileUtility.TryDelete(ResolvePath(path));
        }

        string ResolvePath(string path)
        {
            // Rooted paths pass through unchanged, while a relative path such as "db/x.sqlite"
            // becomes ApplicationSupportPath combined with "db/x.sqlite".
            if (!Path.IsPathRooted(path))
                path = Path.Combine(this.ApplicationSupportPath, path);

            return path;
        }
	}
}
