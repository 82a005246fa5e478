using System.Linq;
using Android.App;
using BibleScreen.Core;
using BibleScreen.Core.Util;

namespace BibleScreen.Droid
{
	/// <summary>
	/// The product configuration on Android, where the app is rated through the store page of the
	/// market it was installed from.
	/// </summary>
	public sealed class AndroidProductConfiguration : ProductConfiguration
	{
		/// <summary>
		/// Null when the app was not installed from a known market (e.g. side-loaded).
		/// </summary>
		public override string MarketAppInstallUrl
		{
			get
			{
				string packageName = Application.Context.PackageName;
				string installedFrom = Application.Context.PackageManager.GetInstallerPackageName(packageName);
				if (PackageInstallationSources.AndroidMarketPackages.Contains(installedFrom))
					return "https://play.google.com/store/apps/details?id=" + packageName;
				if (PackageInstallationSources.AmazonMarketPackages.Contains(installedFrom))
					return "https://www.amazon.com/gp/mas/dl/android?p=" + packageName;
				return null;
			}
		}
	}
}
