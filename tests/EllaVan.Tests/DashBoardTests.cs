/*
 * Tests for the feature dashboard's edit mode and for feature skins. The first test builds a real
 * shown form and checks that one IsEditMode switch reaches the panel, the tool bar and every
 * feature control. The second test saves one control's look through XmlSerializer and applies it
 * to new controls. A new control takes the look only when its Id and SubId match the saved one.
 * Both tests share one static settings manager, and the first test resets it before use.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DorraVia.Drasavan.Features;
using EllaVan.Features.UserControls;
using EllaVan.UserSettings;
using Xunit;

namespace EllaVan.Tests
{
    public class DashBoardTests
    {
        /// <summary>
        /// Static and shared by both tests, so state left by one test can reach the other unless it
        /// is reset.
        /// </summary>
        private static readonly UserSettingsManager settings = new UserSettingsManager();

        /// <summary>
        /// Gives the same temperature event each time, with Id 2 and the range -10 to 40. Only
        /// subId changes, so the skin test can make a feature that differs in SubId alone.
        /// </summary>
        private static EventDouble temperature(byte subId = 1)
        {
            return new EventDouble { Id = 2, SubId = subId, Name = "Temp", Unit = "C", RangeMinString = "-10", RangeMaxString = "40" };
        }

        [Fact]
        public void EditModeShowsToolsAndEditColourAndReachesControls()
        {
            settings.ResetAllToDefaults();
            using (var form = new Form())
            {
                var dashboard = new UserControlFeatureDashBoard { Dock = DockStyle.Fill, UserSettingsManager = settings };
                form.Controls.Add(dashboard);
                // The form must be shown, because a WinForms control's Visible getter returns
                // false while any parent is hidden, and tools.Visible is asserted below.
                form.Show();
                dashboard.Add(new FeatureContext(new TestDevice(), settings), new Command { Id = 1, SubId = 1, Name = "Go" });
                dashboard.Add(new FeatureContext(new TestDevice(), settings), temperature());
                var panel = dashboard.Controls.Find("panel1", true).Single();
                var tools = dashboard.Controls.Find("flowLayoutPanelToolBtns", true).Single();
                int changed = 0;
                dashboard.EditStateChanged += (s, e) => changed++;

                dashboard.IsEditMode = true;
                Assert.True(dashboard.IsEditMode);
                Assert.All(dashboard.UcFeatureList, uc => Assert.True(uc.IsEditMode));
                Assert.Equal(settings.DashboardSetting.BackColor_Edit, panel.BackColor);
                Assert.True(tools.Visible);
                Assert.NotNull(panel.ContextMenuStrip);

                dashboard.IsEditMode = false;
                Assert.All(dashboard.UcFeatureList, uc => Assert.False(uc.IsEditMode));
                Assert.Equal(settings.DashboardSetting.BackColor_Running, panel.BackColor);
                Assert.False(tools.Visible);
                Assert.Null(panel.ContextMenuStrip);
                // Two changes, one on and one off, so each switch of IsEditMode raises
                // EditStateChanged exactly once.
                Assert.Equal(2, changed);
            }
        }

        [Fact]
        public void SkinFileRestoresLookOfSameFeatureOnly()
        {
            var device = new TestDevice();
            var uc = new UserControlEventDouble(new FeatureContext(device, settings), temperature());
            // GAUGE is the starting layout, so the later switch to HORIZONTAL_VALUE_BAR is a real
            // change the skin has to carry.
            Assert.Equal(ValuePresentationType.GAUGE, uc.FeatureLayout);
            uc.BackColor = Color.FromArgb(12, 34, 56);
            uc.FontColorInternal = Color.Red; // as the font dialog and the dashboard's font colour action set it
            uc.FontInternal = new Font(FontFamily.GenericSansSerif, 17f);
            uc.Location = new Point(123, 45);
            uc.Width = 321;
            uc.FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;

            var skins = new SkinList();
            skins.Skins.Add(uc.GetSkin());
            string path = Path.GetTempFileName();
            var serializer = new XmlSerializer(typeof(SkinList));
            // The skin goes to a real file through XmlSerializer, so every property it carries
            // must survive XML serialization.
            using (var writer = new StreamWriter(path)) serializer.Serialize(writer, skins);
            SkinList read;
            using (var reader = new StreamReader(path)) read = (SkinList)serializer.Deserialize(reader);
            File.Delete(path);

            var fresh = new UserControlEventDouble(new FeatureContext(device, settings), temperature());
            Assert.True(fresh.TrySetSkin(read.Skins.Single()));
            // Colours are compared through ToArgb because Color equality also compares the name
            // and known-colour state, so Color.Red would not equal the same value read back as
            // plain ARGB.
            Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), fresh.BackColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), fresh.FontColorInternal.ToArgb());
            Assert.Equal(17f, fresh.FontInternal.Size);
            Assert.Equal(new Point(123, 45), fresh.Location);
            Assert.Equal(321, fresh.Width);
            Assert.Equal(ValuePresentationType.HORIZONTAL_VALUE_BAR, fresh.FeatureLayout);

            var other = new UserControlEventDouble(new FeatureContext(device, settings), temperature(2));
            var before = other.BackColor;
            // Same Id but SubId 2: TrySetSkin refuses the skin and leaves the control's colour
            // unchanged.
            Assert.False(other.TrySetSkin(read.Skins.Single()));
            Assert.Equal(before, other.BackColor);
        }
    }
}
