// Stand-in: working replacement of Google Play services' GCM binding (Android.Gms.Common, Android.Gms.Gcm, Android.Gms.Iid), written from its callers in this repo.
using System;
using System.IO;
using Android.Content;

namespace Android.Gms.Common
{
	public static class ConnectionResult
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
		public const int ServiceVersionUpdateRequired = 2;
		public const int ServiceDisabled = 3;
		public const int ServiceInvalid = 9;
	}

	/// <summary>
	/// Play services' state is <see cref="Device.PlayServicesStatus"/>.
	/// </summary>
	public static class GooglePlayServicesUtil
	{
		public static int IsGooglePlayServicesAvailable(Context context) => Device.PlayServicesStatus;
		public static bool IsUserRecoverableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing || errorCode == ConnectionResult.ServiceVersionUpdateRequired || errorCode == ConnectionResult.ServiceDisabled || errorCode == ConnectionResult.ServiceInvalid;
	}
}

namespace Android.Gms.Iid
{
	/// <summary>
	/// The app's install id, kept in its files folder; tokens are per sender.
	/// </summary>
	public class InstanceID : Java.Lang.Object
	{
		readonly Context m_context;

		InstanceID(Context context)
		{
			m_context = context;
		}

		public static InstanceID GetInstance(Context context) => new InstanceID(context);

		public string Id
		{
			get
			{
				var file = Path.Combine(m_context.FilesDir.Path, ".gms_instance_id");
				if (!File.Exists(file))
					File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 11));
				return File.ReadAllText(file);
			}
		}

		/// <summary>
		/// Needs the network and Play services.
		/// </summary>
		public string GetToken(string authorizedEntity, string scope)
		{
			if (!Device.IsConnected || Device.PlayServicesStatus != Common.ConnectionResult.Success)
				throw new Java.IO.IOException("SERVICE_NOT_AVAILABLE");
			return Id + ":" + scope + "-" + authorizedEntity;
		}
	}
}

namespace Android.Gms.Gcm
{
	public class GoogleCloudMessaging : Java.Lang.Object
	{
		public const string InstanceIdScope = "GCM";
		readonly Context m_context;

		GoogleCloudMessaging(Context context)
		{
			m_context = context;
		}

		public static GoogleCloudMessaging GetInstance(Context context) => new GoogleCloudMessaging(context);

		/// <summary>
		/// The registration token for the senders (blocking; throws Java.IO.IOException when it cannot register).
		/// </summary>
		public string Register(params string[] senderIds) => Iid.InstanceID.GetInstance(m_context).GetToken(string.Join(",", senderIds), InstanceIdScope);
	}
}
