/*
 * Configures MvvmCross for the Android app through the startup overrides the framework calls. The
 * logger factory and the shared Android setup are installed before the base first-chance
 * initialization. Platform services are registered after the base ones, so the core can resolve
 * them. One AndroidProductConfiguration instance is registered under both ProductConfiguration and
 * ApplicationInfo, so either lookup returns the same object. The HTTP and wallpaper services are
 * only built when first resolved. Views are searched for in this app's assemblies plus the shared
 * library's.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using BibleScreen.Core;
using BibleScreen.Core.Services;
using BibleScreen.Droid.Services;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility.Logging;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.ViewModels.Android;
using IWallpaperService = BibleScreen.Core.Services.IWallpaperService;

namespace BibleScreen.Droid
{
	/// <summary>
	/// Sets MvvmCross up for the app: creates the core <see cref="App"/> and registers the Android
	/// services that the core resolves.
	/// </summary>
	public sealed class Setup : MvxAndroidSetup
	{
		public Setup(Context applicationContext)
			: base(applicationContext)
		{
		}

		protected override IMvxApplication CreateApp()
		{
			return new App();
		}

		protected override void InitializeFirstChance()
		{
			// Assigned first, so any logger created during the calls below is already an
			// AndroidLogger.
			LogManager.LoggerFactory = name => new AndroidLogger(name);
			AndroidSetupUtility.InitializeFirstChance(this);
			base.InitializeFirstChance();
		}

		protected override void InitializePlatformServices()
		{
			base.InitializePlatformServices();
			AndroidSetupUtility.InitializePlatformServices(this);

			var productConfiguration = new AndroidProductConfiguration();
			Mvx.RegisterSingleton<ProductConfiguration>(productConfiguration);
			Mvx.RegisterSingleton<ApplicationInfo>(productConfiguration);
			Mvx.LazyConstructAndRegisterSingleton<IHttpClientService, HttpClientService>();
			Mvx.LazyConstructAndRegisterSingleton<IWallpaperService, WallpaperService>();
		}

		protected override MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
		{
			return AndroidSetupUtility.CreateLifetimeMonitor();
		}

		protected override IEnumerable<Assembly> GetViewAssemblies()
		{
			return base.GetViewAssemblies().Concat(AndroidSetupUtility.GetViewAssemblies());
		}
	}
}
