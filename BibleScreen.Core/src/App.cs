/*
 * Sets up the dependency container at startup by registering the App itself, string resources, a
 * local user-data store and the UserSettings built on it, and then names VideoFeedViewModel as the
 * first screen.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using BibleScreen.Core.Services;
using BibleScreen.Core.ViewModels;
using Lorvinix.Mobile;
using Lorvinix.Mobile.ViewModels.Services;

namespace BibleScreen.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            base.Initialize();

            Mvx.RegisterSingleton<App>(this);
            Mvx.LazyConstructAndRegisterSingleton<IStringResourcesService, Services.StringResourcesService>();

            // Local user data storage (ex, for settings)
            Mvx.RegisterSingleton<UserDataConnectorProviderFactory>(() => new LocalUserDataConnectorProviderFactory());
            // UserSettings is given the factory resolved from the container, not a new one, so it
            // shares the store registered just above.
            Mvx.RegisterSingleton<UserSettings>(() => new UserSettings(Mvx.Resolve<UserDataConnectorProviderFactory>()));

            // Set the View Model that will be started.
            RegisterAppStart<VideoFeedViewModel>();
        }
    }
}
