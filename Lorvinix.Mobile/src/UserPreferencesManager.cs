/*
 * Adapts user settings to the preferences interface and passes each call straight through; a read
 * falls back to the type's default value.
 */
using Libronix.Utility.Preferences;

namespace Lorvinix.Mobile
{
	public class UserPreferencesManager : IPreferencesManager
	{
		readonly UserSettings m_settings;

		public UserPreferencesManager(UserSettings settings)
		{
			m_settings = settings;
		}

		public T GetPreferenceValue<T>(string key)
		{
			return m_settings.GetValue<T>(key, default(T));
		}

		public void SetPreferenceValue<T>(string key, T value)
		{
			m_settings.SetValue(key, value);
		}

		public void DeletePreferenceValue(string key)
		{
			m_settings.DeleteValue(key);
		}
	}
}
