using Cirrious.CrossCore.WeakSubscription;

namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    /// <summary>
    /// Development tool that shows the current network connectivity type.
    /// </summary>
    public sealed class NetworkConnectivityServiceViewModel : LabelDevelopmentToolViewModel
    {
        readonly INetworkConnectivityService m_networkConnectivityService;
        readonly MvxNotifyPropertyChangedEventSubscription m_subscription;

        public NetworkConnectivityServiceViewModel(INetworkConnectivityService networkConnectivityService)
            : base("Network connectivity")
        {
            m_networkConnectivityService = networkConnectivityService;
            // The label follows the service, which raises a change whenever the network changes.
            m_subscription = networkConnectivityService.WeakSubscribe((sender, args) => RaisePropertyChanged<string>(() => Value));
        }

        public override string Value
        {
            get { return m_networkConnectivityService.ConnectivityType.ToString(); }
        }
    }
}
