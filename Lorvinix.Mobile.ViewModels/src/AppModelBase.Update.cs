using Chance.MvvmCross.Plugins.UserInteraction;
using Cirrious.CrossCore;
using Libronix.Utility;
using Lorvinix.Mobile.Update;

namespace Lorvinix.Mobile.ViewModels
{
    public abstract partial class AppModelBase
    {
        /// <summary>
        /// Asks the user whether to install the update that the update manager found, and installs
        /// it on yes. While one prompt is showing, updates found by later checks are not offered.
        /// </summary>
        private async void UpdateAvailable(object sender, EntryDto entry)
        {
            if (m_isPromptingForUpdate.Value)
                return;

            using (m_isPromptingForUpdate.SetValue(true))
            {
                string message = StringUtility.FormatInvariant("Version {0} is available. Install it now?", entry.DisplayVersion ?? entry.Version);
                if (await Mvx.Resolve<IUserInteraction>().ConfirmAsync(message, "Update available", "Install", "Later"))
                    await ((UpdateManager) sender).InstallUpdate(entry);
            }
        }
    }
}
