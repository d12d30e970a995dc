/*
 * Exposes numbered group colors kept as application settings, reaching each setting through
 * reflection by its name. GroupColors scans the settings named GroupColor_0, GroupColor_1 and so
 * on, and wraps each one in a GroupColor whose Color reads and writes the live settings value.
 * Numbering must be contiguous from 0. Any group without an entry gets Aqua.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace EllaVan.UserSettings
{
    public class GroupColor
    {
        string SettingName;
        public int Group { get; }
        public Color Color
        {
            get { return (Color)Properties.Settings.Default.GetType().GetProperty(SettingName).GetValue(Properties.Settings.Default); }
            set { Properties.Settings.Default.GetType().GetProperty(SettingName).SetValue(Properties.Settings.Default, value); }
        }
        public GroupColor(int group, string settingName)
        {
            Group = group;
            SettingName = settingName;
        }
        public void ResetToDefault()
        {
            UserSettingsManager.ResetOneSetting(SettingName);
        }
    }
    public class GroupColors
    {
        public List<GroupColor> GroupColorList;
        public GroupColors()
        {
            GroupColorList = new List<GroupColor>();
            RebuildList(); 
        }
        public void RebuildList() 
        {
            GroupColorList.Clear();
            // Only indices 0 to 254 are tried. For example, with GroupColor_0 to GroupColor_3
            // present and GroupColor_4 absent, the list holds four entries, and any
            // higher-numbered settings are ignored.
            for (int i = 0; i < 255; i++)
            {
                string currentSettingsName = "GroupColor_" + i;
                PropertyInfo property = Properties.Settings.Default.GetType().GetProperty(currentSettingsName);

                if( property != null && property.PropertyType.FullName == "System.Drawing.Color")
                {
                    GroupColorList.Add(new GroupColor(i, currentSettingsName));
                }
                else
                {
                    break;
                }
            }
        }
        public Color GetColor(byte group)
        {
            foreach (GroupColor groupColor in GroupColorList)
            {
                if (groupColor.Group == group)
                    return groupColor.Color;
            }
            return Color.Aqua;
        }

        public void ResetToDefault()
        {
            foreach (GroupColor groupColor in GroupColorList)
            {
                groupColor.ResetToDefault();
            }
            // Rescans after the reset so the list matches the settings as they now stand.
            RebuildList();
        }
    }
}
