/*
 * Reads and writes the service endpoint kind stored in device settings. The value read is cached
 * until the settings report a change to that key. On such a change the cache is cleared and
 * KindChanged is raised, so the next GetKind reads the stored value again.
 */
using Libronix.Utility;
using System;

namespace Lorvinix.Mobile
{
	public sealed class DeviceSettingsServiceEndpointKindProvider : IServiceEndpointKindProvider
	{
		#region Fields
		private readonly DeviceSettings m_settings;
		private readonly IDisposable m_subscription;
		private string m_kind;
		#endregion

		#region Constructors
		public DeviceSettingsServiceEndpointKindProvider(DeviceSettings settings)
		{
			m_settings = settings;
			m_subscription = EventInfoUtility.WeakSubscribe(m_settings.ValueChangedEventInfo, m_settings, this, (t, s, e) => t.OnValueChanged(s, e));
		}
		#endregion

		#region Events
		public event EventHandler KindChanged;
		#endregion

		#region IServiceEndpointKindProvider
		public string GetKind()
		{
			// A missing setting yields the secure endpoint kind, and that default is cached like
			// any stored value.
			return m_kind ?? (m_kind = m_settings.GetStringValue(DeviceSettings.KeyServiceEndpointKind, ServiceEndpointUtility.EndpointKindSecure));
		}

		public void SetKind(string value)
		{
			// Leaves m_kind alone; the cached value is refreshed only when the settings' change
			// notification reaches OnValueChanged.
			m_settings.SetStringValue(DeviceSettings.KeyServiceEndpointKind, value);
		}
		#endregion

		#region Event Handlers
		private void OnValueChanged(object sender, GenericEventArgs<string> e)
		{
			if (e.Value == DeviceSettings.KeyServiceEndpointKind)
			{
				m_kind = null;
				KindChanged.Raise(this);
			}
		}
		#endregion
	}
}
