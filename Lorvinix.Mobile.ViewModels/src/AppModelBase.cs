/*
 * Acts as the MvvmCross application object. Initialize registers device settings, the endpoint
 * kind provider, cookies, user settings and updates in the Mvx container, and the derived class
 * supplies the user data connector factory. The derived class then calls FinishInitialization,
 * which subscribes to MvvmCross lifetime events and catches up on the current state.
 * LifetimeChanged turns those events into activation and deactivation transitions, and it times
 * each inactive spell so that coming back after more than an hour counts as a new session. Each
 * transition runs an overridable Core hook first and then raises the matching public event.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;
using Libronix.Utility.Net;
using Lorvinix.Mobile.Lifecycle;
using Lorvinix.Mobile.Update;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Lorvinix.Mobile.ViewModels
{
    public abstract partial class AppModelBase : MvxApplication, INotifyPropertyChanged, IApplicationLifecycle
    {
        private static readonly Logger Log = LogManager.GetLogger(typeof(AppModelBase).Name);

        /// <summary>
        /// Inactivity longer than this makes the next activation a new session; the comparison is
        /// strict, so exactly one hour does not count.
        /// </summary>
        private static readonly TimeSpan ProlongedInactivityTimeSpan = TimeSpan.FromHours(1);

        readonly Scoped<bool> m_isPromptingForUpdate = new Scoped<bool>();
        /// <summary>
        /// Set when the app goes inactive and cleared on reactivation; null means no deactivation
        /// was recorded, which LifetimeChanged treats as zero inactivity.
        /// </summary>
        DateTimeOffset? m_deactivatedTime;
        /// <summary>
        /// Stays false until FinishInitialization reads the lifetime state; after that it follows
        /// LifetimeChanged.
        /// </summary>
        bool m_isActive;

        /// <summary>
        /// Registered as a factory, so the container calls it the first time
        /// UserDataConnectorProviderFactory is resolved, for example when UserSettings is built.
        /// </summary>
        protected abstract UserDataConnectorProviderFactory CreateUserDataConnectorProviderFactory();

        protected AppModelBase()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override void Initialize()
        {
            using (Log.TimedDebug("AppModelBase.Initialize"))
            {
                base.Initialize();

                Mvx.RegisterSingleton<IApplicationLifecycle>(this);

                Mvx.RegisterSingleton<DeviceDataConnectorProviderFactory>(() => new LocalDeviceDataConnectorProviderFactory());
                // Both registrations take factories, so the settings object is only created on
                // first resolve, and the provider construction just below triggers that at once.
                Mvx.RegisterSingleton<DeviceSettings>(() => new DeviceSettings(Mvx.Resolve<DeviceDataConnectorProviderFactory>()));

                // We require a consistent IServiceEndpointKindProvider including when the DeviceSettings is not loaded, so we inject a DeviceSettingsServiceEndpointKindProvider first thing

                DeviceSettingsServiceEndpointKindProvider deviceSettingsServiceEndpointKindProvider = new DeviceSettingsServiceEndpointKindProvider(Mvx.Resolve<DeviceSettings>());

                Mvx.RegisterSingleton(deviceSettingsServiceEndpointKindProvider);
                Mvx.RegisterSingleton<IServiceEndpointKindProvider>(deviceSettingsServiceEndpointKindProvider);
                // The same instance goes into the container under its concrete type and under the
                // interface, and into ServiceEndpointUtility, so every consumer shares one
                // provider.
                ServiceEndpointUtility.RegisterServiceEndpointKindProvider(deviceSettingsServiceEndpointKindProvider);

                Mvx.RegisterSingleton(() => new CookieManager());
                Mvx.RegisterSingleton(CreateUserDataConnectorProviderFactory);
                Mvx.RegisterSingleton(() => new UserSettings(Mvx.Resolve<UserDataConnectorProviderFactory>()));
                // UpdateInstaller and ApplicationInfo are not registered here; they must be
                // resolvable by the time UpdateManager is first resolved, for example in
                // StartUpdateManager.
                Mvx.RegisterSingleton<UpdateManager>(() => new UpdateManager(Mvx.Resolve<UpdateInstaller>(), Mvx.Resolve<DeviceSettings>(), Mvx.Resolve<ApplicationInfo>()));
            }
        }

        public bool IsActive
        {
            get { return m_isActive; }
        }

        public event EventHandler<GenericEventArgs<bool>> ApplicationActivated;

        protected virtual void OnApplicationActivatedCore(bool isNewSession)
        {
        }

        public event EventHandler ApplicationDeactivated;

        protected virtual void OnApplicationDeactivatedCore()
        {
        }

        /// <summary>
        /// Must run once the container can resolve IMvxLifetime, and that object must also
        /// implement IActiveLifetime or the cast throws. The handler is attached before the current
        /// state is read so that no later change is missed, and an already active app gets one
        /// activation with isNewSession true.
        /// </summary>
        protected void FinishInitialization()
        {
            IMvxLifetime lifetime = Mvx.Resolve<IMvxLifetime>();

            lifetime.LifetimeChanged += LifetimeChanged;

            // The values may already be set, so we need to perform some catch up.

            m_isActive = ((IActiveLifetime)lifetime).IsActive;

            if (m_isActive)
            {
                // We pretend like the application has just been activated.
                OnApplicationActivated(true);
            }
        }

        protected bool SetPropertyField<T>(Expression<Func<T>> property, T newValue, ref T field)
        {
            var propertyName = this.GetPropertyNameFromExpression(property);

            return SetPropertyField(propertyName, newValue, ref field);
        }

        protected bool SetPropertyField<T>(string name, T newValue, ref T field)
        {
            return SetPropertyField(name, newValue, ref field, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// Assigns and notifies only when the comparer reports a difference, so an equal value
        /// raises nothing and returns false; the field is written before the event so handlers read
        /// the new value.
        /// </summary>
        protected bool SetPropertyField<T>(String name, T newValue, ref T field, IEqualityComparer<T> comparer)
        {
            bool changed = !comparer.Equals(field, newValue);

            if (changed)
            {
                field = newValue;

                RaisePropertyChanged(name);
            }

            return changed;
        }

        protected void RaisePropertyChanged(string property)
        {
            NotifyPropertyChangedUtility.Raise(PropertyChanged, this, property);
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var propertyName = this.GetPropertyNameFromExpression(property);

            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// The handler is attached before Start so it is in place for anything reported while
        /// starting; each call adds one more subscription to the shared manager.
        /// </summary>
        protected async Task StartUpdateManager()
        {
            UpdateManager updateManager = Mvx.Resolve<UpdateManager>();

            updateManager.UpdateAvailable += UpdateAvailable;

            await updateManager.Start();
        }

        /// <summary>
        /// Only ActivatedFromMemory and ActivatedFromDisk count as active, and repeated events in
        /// the same state do nothing. Example: deactivation followed by reactivation 90 minutes
        /// later gives a span above one hour, so isNewSession is true; after 45 minutes it is
        /// false.
        /// </summary>
        protected void LifetimeChanged(object sender, MvxLifetimeEventArgs e)
        {
            bool wasActive = m_isActive;

            m_isActive = e.LifetimeEvent == MvxLifetimeEvent.ActivatedFromMemory || e.LifetimeEvent == MvxLifetimeEvent.ActivatedFromDisk;

            if (wasActive && !m_isActive)
            {
                m_deactivatedTime = DateTime.UtcNow;

                OnApplicationDeactivated();
            }
            else if (!wasActive && m_isActive)
            {
                TimeSpan inactiveTimeSpan = TimeSpan.Zero;

                if (m_deactivatedTime.HasValue)
                {
                    inactiveTimeSpan = DateTime.UtcNow - m_deactivatedTime.Value;
                }

                m_deactivatedTime = null;

                OnApplicationActivated(inactiveTimeSpan > ProlongedInactivityTimeSpan);
            }
        }

        private void OnApplicationActivated(bool isNewSession)
        {
            Log.Info("OnApplicationActivated, isNewSession {0}", isNewSession);

            OnApplicationActivatedCore(isNewSession);

            ApplicationActivated.Raise(this, isNewSession);
        }

        private void OnApplicationDeactivated()
        {
            Log.Info("OnApplicationDeactivated");

            OnApplicationDeactivatedCore();

            ApplicationDeactivated.Raise(this);
        }
    }
}
