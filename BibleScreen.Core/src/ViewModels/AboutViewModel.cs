/*
 * Backs an About screen. Most commands open a URL taken from ProductConfiguration in the platform
 * web browser; another closes the screen. It also exposes the application version and a lazily
 * created EmailUpdatesViewModel for the sign-up form. ProductConfiguration is resolved from the
 * Mvx container on first use and kept in a field.
 */
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public class AboutViewModel : ViewModelBase
    {
        private EmailUpdatesViewModel m_emailUpdatesViewModel;
        private ProductConfiguration m_productConfiguration;

        public EmailUpdatesViewModel EmailUpdatesViewModel
        {
            get { return m_emailUpdatesViewModel ?? (m_emailUpdatesViewModel = new EmailUpdatesViewModel()); }
        }

        /// <summary>
        /// Each get returns a new command object, and the URL is read from the configuration when
        /// the command runs, not when it is created.
        /// </summary>
        public ICommand LearnMoreCommand
        {
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.LearnMoreUrl)); }
        }

        public ICommand LearnMoreRokuCommand
        {
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.LearnMoreRokuUrl)); }
        }

        public ICommand LearnMoreDigitalPhotoFramesCommand
        {
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.LearnMoreDigitalPhotoFramesUrl)); }
        }

        public ICommand FollowOnFacebookCommand
        {
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.FacebookUrl)); }
        }

        public ICommand FollowOnTwitterCommand
        {
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.TwitterUrl)); }
        }

        public ICommand RateUsCommand
        {
            // The second argument disables the command when the configuration has no store install
            // URL, the same test CanRateUs exposes for binding.
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.MarketAppInstallUrl), () => CanRateUs); }
        }

        public ICommand CloseCommand
        {
            get { return new MvxCommand(() => Close(this)); }
        }

        public bool CanRateUs
        {
            get { return ProductConfiguration.MarketAppInstallUrl != null; }
        }

        public string VersionWithBuild
        {
            get { return ProductConfiguration.ApplicationVersion; }
        }

        public ICommand ShowEulaCommand
        {
            get { return new MvxCommand(() => ShowWebPage(ProductConfiguration.TermsAndConditionsUrl)); }
        }

        private ProductConfiguration ProductConfiguration
        {
            get { return m_productConfiguration ?? (m_productConfiguration = Mvx.Resolve<ProductConfiguration>()); }
        }

        private void ShowWebPage(string url)
        {
            // The doubled braces leave a literal {0} in the interpolated string, which the trace
            // call then fills with url.
            Mvx.TaggedTrace(nameof(AboutViewModel), $"{nameof(ShowWebPage)}() url={{0}}", url);
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
        }
    }
}
