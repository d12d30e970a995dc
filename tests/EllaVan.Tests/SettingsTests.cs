/*
 * Tests for the settings dialog and for the user settings it edits. The first test picks control
 * types in the dialog and confirms with OK, then checks that the dashboard rebuilds with those
 * types. It also checks that the choice survives reloading the stored settings. The second test
 * works each reset button and then closes without OK, which drops unconfirmed changes. Both tests
 * reset the settings and save them around their work.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;
using EllaVan.Features.UserControls;
using EllaVan.UserSettings;
using Xunit;

namespace EllaVan.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Searches every level of child controls by name. Single throws unless exactly one control
        /// has that name.
        /// </summary>
        private static T child<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ChosenControlTypesShowAfterOkAndReload()
        {
            var settings = new UserSettingsManager();
            settings.ResetAllToDefaults();
            using (var form = new Form())
            {
                var dashboard = new UserControlFeatureDashBoard { Dock = DockStyle.Fill, UserSettingsManager = settings };
                form.Controls.Add(dashboard);
                form.Show();
                var ce = new CommandEnum { Id = 1, SubId = 1, Name = "Mode" };
                ce.EnumPairs.Add(new EnumPair { Name = "Slow", Value = 1 });
                dashboard.Add(new FeatureContext(new TestDevice(), settings), ce);
                dashboard.Add(new FeatureContext(new TestDevice(), settings), new CommandInt32 { Id = 2, SubId = 1, Name = "Speed" });
                // With default settings, a CommandEnum appears as buttons.
                Assert.Single(dashboard.UcFeatureList.OfType<UserControlCommandEnumButtons>());

                using (var dialog = new SettingsDialog(settings))
                {
                    dialog.Show();
                    child<ComboBox>(dialog, "comboBoxInt32Type").SelectedItem = UserControlCommandInt32Type.SLIDER.ToString();
                    child<ComboBox>(dialog, "comboBoxEnumType").SelectedItem = UserControlCommandEnumType.MENU.ToString();
                    child<Button>(dialog, "buttonOK").PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                // The new types show only after ReLoad rebuilds the dashboard's controls.
                dashboard.ReLoad();
                Assert.Single(dashboard.UcFeatureList.OfType<UserControlCommandEnumMenu>());
                Assert.Single(dashboard.UcFeatureList.OfType<UserControlCommandInt32TrackBar>());

                // Saved and read back, the choice stays and the untouched colours keep their defaults.
                Properties.Settings.Default.Reload();
                Assert.Equal(UserControlCommandInt32Type.SLIDER, settings.FeatureSettings.UserControlCommandInt32Type);
                // Group colour 0 keeps its default of 78, 192, 239, which the dialog did not
                // change.
                Assert.Equal(Color.FromArgb(78, 192, 239).ToArgb(), settings.GroupColors.GetColor(0).ToArgb());
            }
            settings.ResetAllToDefaults();
            // Defaults are saved afterwards, so the stored choice does not carry over into other
            // runs.
            settings.Save();
        }

        [Fact]
        public void ResetsBringDefaultsBackAndCancelDropsChanges()
        {
            var settings = new UserSettingsManager();
            settings.ResetAllToDefaults();
            // Defaults are saved first, so closing without OK has a known saved state to fall back
            // to.
            settings.Save();
            using (var dialog = new SettingsDialog(settings))
            {
                dialog.Show();
                // Each tab is selected before its controls are used. Button.PerformClick does
                // nothing unless the button can be selected, which needs it visible.
                child<TabControl>(dialog, "tabControl1").SelectedIndex = 3;
                child<NumericUpDown>(dialog, "numericUpDownPortNumber").Value = 5555;
                // The numeric box writes straight into the settings while the dialog is open,
                // before any OK.
                Assert.Equal(5555, settings.SocketServerSettings.PortNumber);
                child<Button>(dialog, "buttonResetSocketServer").PerformClick();
                // The socket server reset sets the port back to 41414 in the settings and also
                // updates the numeric box.
                Assert.Equal(41414, settings.SocketServerSettings.PortNumber);
                Assert.Equal(41414, child<NumericUpDown>(dialog, "numericUpDownPortNumber").Value);

                settings.GroupColors.GroupColorList[2].Color = Color.Black;
                settings.DashboardSetting.BackColor_Edit = Color.Black;
                child<TabControl>(dialog, "tabControl1").SelectedIndex = 0;
                child<Button>(dialog, "buttonResetAll").PerformClick();
                Assert.Equal(Color.Fuchsia.ToArgb(), settings.DashboardSetting.BackColor_Edit.ToArgb());
                // Reset all restores both the edit colour (Fuchsia) and the group colour that was
                // set to black.
                Assert.NotEqual(Color.Black.ToArgb(), settings.GroupColors.GetColor(2).ToArgb());

                settings.FeatureSettings.Font = new Font(FontFamily.GenericMonospace, 20f);
                child<TabControl>(dialog, "tabControl1").SelectedIndex = 1;
                child<Button>(dialog, "buttonResetFeatures").PerformClick();
                // Resetting features sets the font size back to its default of 12.
                Assert.Equal(12f, settings.FeatureSettings.Font.Size);

                settings.SocketServerSettings.ClientHeartBeat = 1234;
                dialog.Close();
            }
            // The heartbeat changed to 1234 while the dialog was open returns to the saved 5000
            // when the dialog closes without OK.
            Assert.Equal(5000, settings.SocketServerSettings.ClientHeartBeat);
        }
    }
}
