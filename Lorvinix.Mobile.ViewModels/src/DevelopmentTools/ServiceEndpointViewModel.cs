/*
 * Development tool that chooses the service endpoint kind. The starting kind comes from the
 * provider, or the first entry when the provider returns null. Choosing a different kind saves it
 * through the provider, shows an alert saying the app must be restarted, and restarts the app once
 * the alert task completes.
 */
using System;
using System.Collections.ObjectModel;
using Cirrious.CrossCore;
using Chance.MvvmCross.Plugins.UserInteraction;
using Libronix.Utility;

namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public sealed class ServiceEndpointViewModel : ChoiceDevelopmentToolViewModel
    {
        readonly DeviceSettingsServiceEndpointKindProvider m_serviceEndpointKindProvider;
        readonly ReadOnlyCollection<string> m_serviceTypes;
        string m_selectedServiceType;

        public ServiceEndpointViewModel(DeviceSettingsServiceEndpointKindProvider serviceEndpointKindProvider)
            : base("Service endpoint")
        {
            m_serviceEndpointKindProvider = serviceEndpointKindProvider;

            m_serviceTypes = new[] {"Secure", "Beta", "Internal", "Test", "Debug"}.AsReadOnly();
            // A stored kind that is not in m_serviceTypes is kept, and SelectedItemIndex then
            // reports -1.
            m_selectedServiceType = m_serviceEndpointKindProvider.GetKind() ?? m_serviceTypes[0];
        }

        public override ReadOnlyCollection<string> Items
        {
            get { return m_serviceTypes; }
        }

        public override string SelectedItem
        {
            get { return m_selectedServiceType; }
            set
            {
                // Reselecting the current kind changes nothing, so nothing is saved and no restart
                // happens.
                if (this.SetPropertyField(SelectedItemProperty, value, ref m_selectedServiceType))
                {
                    m_serviceEndpointKindProvider.SetKind( value );
                    Restart();
                }
            }
        }


        /// <summary>
        /// This is async void, so the setter returns before the alert closes; RestartApp runs only
        /// after the alert task finishes.
        /// </summary>
        async void Restart()
        {
            await Mvx.Resolve<IUserInteraction>().AlertAsync("The app must be restarted.", String.Empty, "OK");
            Mvx.Resolve<IApplicationUtilityService>().RestartApp();
        }
    }
}
