using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Platform;
using Lorvinix.Mobile.Lifecycle;

namespace Lorvinix.Mobile.ViewModels.Android.Lifetime
{
    /// <summary>
    /// The app's lifetime monitor, which can also be asked whether the app is active now.
    /// </summary>
    public sealed class ActiveLifetimeMonitor : MvxAndroidLifetimeMonitor, IActiveLifetime
    {
        bool m_isActive;

        public ActiveLifetimeMonitor()
        {
            // Subscribed first, so later subscribers already see the new state.
            LifetimeChanged += (sender, args) =>
                m_isActive = args.LifetimeEvent == MvxLifetimeEvent.ActivatedFromMemory || args.LifetimeEvent == MvxLifetimeEvent.ActivatedFromDisk;
        }

        public bool IsActive
        {
            get { return m_isActive; }
        }
    }
}
