using System;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;

using Libronix.Utility;
using Libronix.Utility.IfNotNull;
using Libronix.Utility.Logging;

using Lorvinix.Mobile.Update;

namespace Lorvinix.Mobile.Android
{
	public sealed class AndroidUpdateInstaller : UpdateInstaller
	{
		static readonly Logger Log = LogManager.GetLogger (typeof(AndroidUpdateInstaller).Name);
		public AndroidUpdateInstaller ()
		{
		}

		public override string Platform {
			get { return "android"; }
		}

		public override Task<bool> CanInstallUpdates ()
		{
			// According to Google Play's rules (I'm no expert), you can only launch the update installer 
			// app if your app was _not_ downloaded from Google Play.
			// 
			// The rule is double in that update servers (like our QAS) are supposed to set IsMarket in the update manifest
			// to indicate platforms where in-app updates should not be shown, and just to be safe (cuz we have no 
			// communication with Google Play currently), the device itself can make the determination of whether we installed
			// Google Play updates from Google Play onto itself.
			var manifest = PackageManifest.Create ();
			// A null manifest counts as not installed from the store, so updates stay allowed when
			// the install source cannot be read.
			var canInstall = (manifest == null || !manifest.IsInstalledFromMarket ());

			return Task.FromResult (canInstall);
		}

		protected override bool CanInstallUpdateCore (EntryDto entry)
		{
			// A null asset list counts as empty, so an entry without assets is never installable.
			return ListUtility.EmptyIfNull (entry.Assets).Any (IsDownloadUrl);
		}

		bool IsDownloadUrl (AssetDto x)
		{
			// Only an "apk" asset for this platform with a non-null URL qualifies; a null URL
			// would fail on AbsoluteUri.
			return x.Platform == Platform && x.Type == "apk" && x.Url != null;
		}

		protected override async Task InstallUpdateCore (EntryDto entry)
		{
			// Uses the same filter as CanInstallUpdateCore; the null check covers an entry that
			// reached here without passing it.
			var installation = entry.Assets.FirstOrDefault (IsDownloadUrl);

			Log.Info ("Launching view action on update APK: {0}", installation.IfNotNull (x => x.Url));

			// The application context is not an activity, so NewTask is required to start an
			// activity from it.
			if (installation != null)
				global::Android.App.Application.Context.StartActivity (new Intent (Intent.ActionView, global::Android.Net.Uri.Parse (installation.Url.AbsoluteUri)).SetFlags (ActivityFlags.NewTask));
        }
    }
}
