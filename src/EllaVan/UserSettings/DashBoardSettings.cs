/*
 * Reads and writes the dashboard background colours for run and edit modes straight from the
 * application's Settings.Default store, and restores both through UserSettingsManager by setting
 * name.
 */
using EllaVan.Properties;
using System.Drawing;

namespace EllaVan.UserSettings
{
    public class DashBoardSettings
    {
        public Color BackColor_Running
        {
            get
            {
                return Settings.Default.DashBoard_BackColor_Run;
            }

            set
            {
                Settings.Default.DashBoard_BackColor_Run = value;
            }
        }

        public Color BackColor_Edit
        {
            get
            {
                return Settings.Default.DashBoard_BackColor_Edit;
            }

            set
            {
                Settings.Default.DashBoard_BackColor_Edit = value;
            }
        }

        public void ResetToDefault()
        {
            // These names match the Settings properties used above, so renaming a setting means
            // changing both places.
            UserSettingsManager.ResetOneSetting("DashBoard_BackColor_Run");
            UserSettingsManager.ResetOneSetting("DashBoard_BackColor_Edit");
        }
    }
}
