/*
 * Exposes the feature-display preferences held in the application's Settings.Default store as a
 * plain object with int, Font, Color and command-type properties. Each width or height property
 * reads and writes one part of a single stored Size, so the width and height setters of the same
 * size share one setting. The two command-type properties keep their value as text and parse it
 * back on every read, falling back to a default. ResetToDefault restores all eight underlying
 * settings by name through UserSettingsManager.
 */
using EllaVan.Features.UserControls;
using EllaVan.Properties;
using System;
using System.Drawing;


namespace EllaVan.UserSettings
{
    /// <summary>
    ///     User custom setting related to Feature. 
    /// </summary>
    public class FeatureSettings
    {
        // Gauge Size Width
        public int Gauge_Size_Width
        {
            get { return Settings.Default.Feature_Gauge_Size.Width; }
            set
            {
                // Size is a struct, so the Width of the stored value cannot be assigned in place.
                // A new Size is built from the incoming width and the current height, and the
                // whole value is written back. For example, with 200x80 stored, setting the width
                // to 240 stores 240x80.
                Size size = new Size(value, Settings.Default.Feature_Gauge_Size.Height);
                Settings.Default.Feature_Gauge_Size = size;
            }
        }

        // Gauge Size Height
        public int Gauge_Size_Height
        {
            get { return Settings.Default.Feature_Gauge_Size.Height; }
            set
            {
                // This uses the same rebuild as the width setter, keeping the stored width and
                // replacing only the height.
                Size size = new Size(Settings.Default.Feature_Gauge_Size.Width, value);
                Settings.Default.Feature_Gauge_Size = size;
            }
        }

        // Two Row Size Width
        public int Two_Row_Size_Width
        {
            get { return Settings.Default.Feature_2_Row_Size.Width; }
            set
            {
                // The two-, one- and three-row sizes follow the gauge pattern, and each pair of
                // properties touches only its own stored Size.
                Size size = new Size(value, Settings.Default.Feature_2_Row_Size.Height);
                Settings.Default.Feature_2_Row_Size = size;
            }
        }

        // Two Row Size Height
        public int Two_Row_Size_Height
        {
            get { return Settings.Default.Feature_2_Row_Size.Height; }
            set
            {
                Size size = new Size(Settings.Default.Feature_2_Row_Size.Width, value);
                Settings.Default.Feature_2_Row_Size = size;
            }
        }

        // One Row Size Width
        public int One_Row_Size_Width
        {
            get { return Settings.Default.Feature_1_Row_Size.Width; }
            set
            {
                Size size = new Size(value, Settings.Default.Feature_1_Row_Size.Height);
                Settings.Default.Feature_1_Row_Size = size;
            }
        }

        // One Row Size Height
        public int One_Row_Size_Height
        {
            get { return Settings.Default.Feature_1_Row_Size.Height; }
            set
            {
                Size size = new Size(Settings.Default.Feature_1_Row_Size.Width, value);
                Settings.Default.Feature_1_Row_Size = size;
            }
        }

        // Three Row Size Width
        public int Three_Row_Size_Width
        {
            get { return Settings.Default.Feature_3_Row_Size.Width; }
            set
            {
                Size size = new Size(value, Settings.Default.Feature_3_Row_Size.Height);
                Settings.Default.Feature_3_Row_Size = size;
            }
        }

        // Three Row Size Height
        public int Three_Row_Size_Height
        {
            get { return Settings.Default.Feature_3_Row_Size.Height; }
            set
            {
                Size size = new Size(Settings.Default.Feature_3_Row_Size.Width, value);
                Settings.Default.Feature_3_Row_Size = size;
            }
        }

        // Font
        public Font Font
        {
            get { return Settings.Default.Feature_Font; }
            // The value is stored as given. None of these setters calls Save, so a change stays in
            // memory until the settings are saved elsewhere.
            set { Settings.Default.Feature_Font = value; }
        }

        // Font Color
        public Color Font_Color
        {
            get { return Settings.Default.Feature_Font_Color; }
            set { Settings.Default.Feature_Font_Color = value; }
        }

        // Command Int32 Type
        public UserControlCommandInt32Type UserControlCommandInt32Type
        {
            get
            {
                UserControlCommandInt32Type type;
                // The stored string is parsed on every read. When Get returns false, GetDefault is
                // returned instead and the stored text is left as it was.
                if (UserControlCommandInt32Type.Get(Settings.Default.Feature_CmdInt32_Type, out type))
                {
                    return type;
                }
                else
                {
                    return UserControlCommandInt32Type.GetDefault();
                }
            }

            set
            {
                // A null assignment is ignored and the previous stored text is kept. Otherwise the
                // ToString form is stored, and the getter's Get call must accept that text for the
                // value to round-trip; if it does not, reads fall back to the default.
                if (value != null)
                {
                    Settings.Default.Feature_CmdInt32_Type = value.ToString();
                }

            }
        }

        // Command Enum Type
        public UserControlCommandEnumType UserControlCommandEnumType
        {
            get
            {
                UserControlCommandEnumType type;
                // The same parse-or-default rule as the Int32 command type applies here, against
                // its own stored string.
                if (UserControlCommandEnumType.Get(Settings.Default.Feature_Command_Enum_Type, out type))
                {
                    return type;
                }
                else
                {
                    return UserControlCommandEnumType.GetDefault();
                }
            }

            set
            {
                if (value != null)
                {
                    Settings.Default.Feature_Command_Enum_Type = value.ToString();
                }

            }
        }

        /// <summary>
        ///     Reset user settings of 'Feature' to default.
        /// </summary>
        public void ResetToDefault()
        {
            // Each name is passed as a string, so it must match a Settings property exactly. The
            // eight names cover every setting this class reads or writes.
            UserSettingsManager.ResetOneSetting("Feature_Font");
            UserSettingsManager.ResetOneSetting("Feature_Font_Color");
            UserSettingsManager.ResetOneSetting("Feature_2_Row_Size");
            UserSettingsManager.ResetOneSetting("Feature_Gauge_Size");
            UserSettingsManager.ResetOneSetting("Feature_3_Row_Size");
            UserSettingsManager.ResetOneSetting("Feature_CmdInt32_Type");
            UserSettingsManager.ResetOneSetting("Feature_1_Row_Size");
            UserSettingsManager.ResetOneSetting("Feature_Command_Enum_Type");
        }
    }
}
