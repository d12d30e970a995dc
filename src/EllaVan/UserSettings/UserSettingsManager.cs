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
                dfSettingsPropertyValue.PropertyValue = dfSettingsPropertyValue.Property.DefaultValue;
                // Clearing Deserialized makes the settings base convert the default value again on
                // the next read, instead of returning the old cached object.
                dfSettingsPropertyValue.Deserialized = false;
            }
        }
    }
}
