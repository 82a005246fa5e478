/*
 * Exposes one saved switch for the daydream screen, whether sound plays. Reads and writes go
 * straight to UserSettings under the public key, and the value defaults to off when it was never
 * set.
 */
using Cirrious.CrossCore;
using JetBrains.Annotations;
using Lorvinix.Mobile;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public sealed class BibleScreenDaydreamSettingsViewModel : ViewModelBase
    {
        public const string SoundEnabledSettingKey = "DaydreamSoundEnabled";

        public BibleScreenDaydreamSettingsViewModel(UserSettings userSettings)
        {
            m_userSettings = userSettings;
        }

        public bool SoundEnabled
        {
            get { return m_userSettings.GetBoolValue(SoundEnabledSettingKey, false); }
            set { m_userSettings.SetBoolValue(SoundEnabledSettingKey, value); }
        }

        private readonly UserSettings m_userSettings;
    }
}
