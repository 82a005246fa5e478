using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.Android
{
	/// <summary>
	/// Provides a portable way to access application package information.
	/// </summary>
	public sealed class PackageManifest
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof(PackageManifest).Name);
		private readonly string m_installationSource;

		private PackageManifest(string installationSource)
		{
			m_installationSource = installationSource;
		}

		public static PackageManifest Create()
		{
			try
			{
				// Returns null, not a failure, when the installer is unknown, for instance on
				// sideloaded installs.
				string installedFrom = Application.Context.PackageManager.GetInstallerPackageName(Application.Context.PackageName);
				Log.Info("App installerPackageName={0}", installedFrom);
				return new PackageManifest(installedFrom);
			}
			catch (PackageManager.NameNotFoundException ex)
			{
				Log.Error("Could not get package info: {0}", ex);
				// Callers must handle a null manifest when the package name cannot be resolved.
				return null;
			}
		}

		/// <summary>
		/// Gets the package name of the market software from which this app is installed. null if it is not installed from a market app.
		/// </summary>
		public string InstallationSource
		{
			get { return m_installationSource; }
		}

		/// <summary>
		/// Gets a value indicating whether the app is installed from an identified market source.
		/// 
		/// See <see cref="PackageInstallationSources"/>
		/// </summary>
		public bool IsInstalledFromMarket()
		{
			return m_installationSource != null
					&& (
						PackageInstallationSources.AndroidMarketPackages.Contains(InstallationSource)
						|| PackageInstallationSources.AmazonMarketPackages.Contains(InstallationSource)
						);
		}
	}
}
