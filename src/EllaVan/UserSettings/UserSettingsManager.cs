using System.Configuration;
using System.Linq;

namespace EllaVan.UserSettings
{
    public class UserSettingsManager
    {
        public GroupColors GroupColors { get; set; }
        public DashBoardSettings DashboardSetting { get; set; }
        public FeatureSettings FeatureSettings { get; set; }
        public SocketServerSettings SocketServerSettings { get; set; }


        public UserSettingsManager()
        {
            GroupColors = new GroupColors();
            DashboardSetting = new DashBoardSettings();
            FeatureSettings = new FeatureSettings();
            SocketServerSettings = new SocketServerSettings();
        }

        public void Save()
        {
            // Mono writes a setting still at its default as empty text; assigning each value marks it as set.
            foreach (SettingsPropertyValue value in Properties.Settings.Default.PropertyValues) value.PropertyValue = value.PropertyValue;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reset replaces every setting, colours included, with its default value.
        /// </summary>
        public void ResetAllToDefaults()
        {
            Properties.Settings.Default.Reset();

            // The colour list is rebuilt because it is derived from the settings class, not stored
            // in it.
            GroupColors.RebuildList();
        }

        /// <summary>
        /// Resets one setting in memory only; nothing is written until Save is called, and an
        /// unknown name is ignored.
        /// </summary>
        public static void ResetOneSetting(string propertyName)
        {
            // globally reset value to default
            SettingsPropertyValue dfSettingsPropertyValue =
            Properties.Settings.Default.PropertyValues.OfType<SettingsPropertyValue>()
                .FirstOrDefault(p => p.Name == propertyName);

            if (dfSettingsPropertyValue != null)
            {
                dfSettingsPropertyValue.PropertyValue = System.ComponentModel.TypeDescriptor.GetConverter(dfSettingsPropertyValue.Property.PropertyType).ConvertFromInvariantString((string)dfSettingsPropertyValue.Property.DefaultValue);
                // The default text is converted here: Mono does not convert it again on the next
                // read when Deserialized is cleared.
                dfSettingsPropertyValue.Deserialized = false;
            }
        }
    }
}
