/*
 * Carries one registration result: success, and the token, which is null on failure.
 */
using System;

namespace Lorvinix.Mobile.Android.PushNotifications
{
	public sealed class PushNotificationRegistrationEventArgs : EventArgs
	{
		public PushNotificationRegistrationEventArgs(bool success, string notificationToken)
		{
			NotificationToken = notificationToken;
			Success = success;
		}

		public bool Success { get; private set; }

		public string NotificationToken { get; private set; }
	}
}
