/*
 * Supplies the Android-specific pieces an MvvmCross setup asks for. It registers connectivity,
 * application-utility, update-installer and push-notification services in the Mvx container, and
 * turns on cookie acceptance for WebViews. It also provides an active lifetime monitor and
 * contributes no view assemblies, and the first-chance hook does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Webkit;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.Android.PushNotifications;
using Lorvinix.Mobile.Android.Utility.NetworkConnectivity;
using Lorvinix.Mobile.Update;
using Lorvinix.Mobile.ViewModels.Android.Lifetime;

namespace Lorvinix.Mobile.ViewModels.Android
{
    public static class AndroidSetupUtility
    {
        public static void InitializeFirstChance(MvxAndroidSetup setup)
        {
        }
        
        public static void InitializePlatformServices(MvxAndroidSetup setup)
        {
            Mvx.LazyConstructAndRegisterSingleton<INetworkConnectivityService, NetworkConnectivityService>();
            Mvx.LazyConstructAndRegisterSingleton<IApplicationUtilityService, ApplicationUtilityService>();
            // Anyone resolving UpdateInstaller gets the Android subclass, built on first resolve.
            Mvx.LazyConstructAndRegisterSingleton<UpdateInstaller, AndroidUpdateInstaller>();
            Mvx.RegisterSingleton<PushNotificationManager>(() => new PushNotificationManager());

            // The sync manager must be created for the application context before cookies are
            // configured; Android requires CreateInstance before CookieSyncManager.Instance is
            // read.
            CookieSyncManager.CreateInstance(setup.ApplicationContext);
            CookieManager.Instance.SetAcceptCookie(true);
        }

        public static MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
        {
            return new ActiveLifetimeMonitor();
        }

        public static IEnumerable<Assembly> GetViewAssemblies()
        {
            return Enumerable.Empty<Assembly>();
        }
    }
}
