/*
 * Exposes one persisted string preference stored through Plugin.Settings under a fixed key, with
 * reads and writes going straight to the platform store.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace RalneTix.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        const string SettingsKey = "settings_key";

        static readonly string SettingsDefault = string.Empty;

        /// <summary>
        /// Resolved on every access rather than cached.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }


        public static string GeneralSettings
        {
            get
            {
                // Returns the empty string until a value has been stored.
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }
    }
}
