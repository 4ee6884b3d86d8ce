// Stand-in for the maker's framework: the property access it hands to dialogs,
// working over the settings store that created it.

using System;
using DVDVideoSoft.AppFx;

namespace DVDVideoSoft.PropertyManagement
{
    public class PropertiesProvider
    {
        private readonly SettingsManager settings;

        internal PropertiesProvider(SettingsManager settings)
        {
            this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            return settings.GetProperty(key, defaultValue);
        }

        public void SetValue(string key, object value)
        {
            settings.SetProperty(key, value);
        }
    }
}
