/*
 * Decides whether Google Cloud Messaging can be used on this device and registers for a push token
 * at most once per instance. AvailablePushService checks on its first call and caches the result:
 * it needs a sender id and available Google Play Services. RegisterPushServiceAsync moves the
 * state from NeedsInitialization to Initializing and starts the registration on a background
 * thread. The outcome arrives through RegistrationCompleted, and on either success or failure the
 * state becomes Initialized and is never reset.
 */
using System;
using Android.App;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.Gms.Iid;
using Android.OS;
using Libronix.Utility;
using Libronix.Utility.Logging;
using StringBuilder = System.Text.StringBuilder;
using Uri = Android.Net.Uri;
using UriBuilder = System.UriBuilder;

namespace Lorvinix.Mobile.Android.PushNotifications
{
	public sealed class PushNotificationManager
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof(PushNotificationManager).Name);
		private const string c_googleCloudMessagingPrefix = "gcm:";

		/// <summary>
		/// Registration can start only from NeedsInitialization, so a later call returns false even
		/// after a failure.
		/// </summary>
		private enum PushServiceRegistrationState
		{
			NeedsInitialization,
			Initializing,
			Initialized
		}

		/// <summary>
		/// Unknown means not yet checked; AvailablePushService replaces it on its first call, and
		/// FailedInitialization forces None.
		/// </summary>
		private enum PushServiceType
		{
			Unknown,
			None,
			GoogleCloudMessaging
		}

		private readonly string m_gcmSenderId;
		private PushServiceType m_availablePushServiceType;
		private PushServiceRegistrationState m_serviceState;

		public event EventHandler<PushNotificationRegistrationEventArgs> RegistrationCompleted;

		public PushNotificationManager()
		{
			// A null sender id makes AvailablePushService report None without querying Play
			// Services.
			m_gcmSenderId = ConfigurationUtility.GetString("GcmSenderId");
			m_serviceState = PushServiceRegistrationState.NeedsInitialization;
			m_availablePushServiceType = PushServiceType.Unknown;
		}

		public bool IsSupported()
		{
			// The first call runs the Play Services check; later calls use the cached type.
			return (AvailablePushService() != PushServiceType.None);
		}

		public bool RegisterPushServiceAsync()
		{
			var availablePushService = AvailablePushService();
			// Returns false with no event when there is no service or a registration has already
			// started or finished.
			if ((availablePushService == PushServiceType.None) || (m_serviceState != PushServiceRegistrationState.NeedsInitialization))
			{
				return false;
			}

			m_serviceState = PushServiceRegistrationState.Initializing;
			switch (availablePushService)
			{
				case PushServiceType.GoogleCloudMessaging:
					Verify.IsTrue(m_serviceState == PushServiceRegistrationState.Initializing);
					RegisterGcmInBackgroundAsync(GoogleCloudMessaging.GetInstance(global::Android.App.Application.Context));
					return true;
			}

			FailedInitialization();
			return false;
		}

		private PushServiceType AvailablePushService()
		{
			if (m_availablePushServiceType != PushServiceType.Unknown)
			{
				return m_availablePushServiceType;
			}

			if ((m_gcmSenderId != null) && CheckGcmServices())
			{
				m_availablePushServiceType = PushServiceType.GoogleCloudMessaging;
			}
			else
			{
				m_availablePushServiceType = PushServiceType.None;
			}

			return m_availablePushServiceType;
		}

		private bool CheckGcmServices()
		{
			int resultCode = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(global::Android.App.Application.Context);
			// Recoverable and unrecoverable codes both count as unavailable; only the log message
			// differs.
			if (resultCode != ConnectionResult.Success)
			{
				if (GooglePlayServicesUtil.IsUserRecoverableError(resultCode))
				{
					Log.Error("Google Play Services are not installed on this device or may not be available, IsUserRecoverableError, Error {0}", resultCode);
				}
				else
				{
					Log.Info("This device is not supported.");
				}

				return false;
			}

			return true;
		}

		private void FailedInitialization()
		{
			// Reports failure with a null token, then forces None so IsSupported returns false
			// from then on.
			EventHandlerUtility.Raise(RegistrationCompleted, this, new PushNotificationRegistrationEventArgs(success: false, notificationToken: null));
			m_availablePushServiceType = PushServiceType.None;
			m_serviceState = PushServiceRegistrationState.Initialized;
		}

		/// <summary>
		/// The blocking Register call runs on a thread pool thread, so RegisterPushServiceAsync
		/// returns true before the token is known.
		/// </summary>
		private async void RegisterGcmInBackgroundAsync(GoogleCloudMessaging gcm)
		{
			await System.Threading.Tasks.Task.Run(() =>
			{
				try
				{
					String notificationToken = gcm.Register(m_gcmSenderId);
					// A null or empty token is still reported as success, without the prefix; a
					// token "abc" becomes "gcm:abc".
					if (!StringUtility.IsNullOrEmpty(notificationToken))
					{
						// Marshalling this string over the wire requires us to prepend it with the gcm: string, in order
						// to differentiate it from other push notification services.
						notificationToken = c_googleCloudMessagingPrefix + notificationToken;
					}

					// Raised on the background thread, not the caller's.
					EventHandlerUtility.Raise(RegistrationCompleted, this, new PushNotificationRegistrationEventArgs(success: true, notificationToken: notificationToken));
					m_serviceState = PushServiceRegistrationState.Initialized;
					Log.Info("Device registered");
				}
				catch (Java.IO.IOException ex)
				{
					Log.Warn("Exception in RegisterGcmInBackgroundAsync: {0}", ex);
					FailedInitialization();
				}
			});
		}
	}
}
