using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;
using DorraVia.ProtocolTranslator;
using EllaVan.Features.UserControls;
using EllaVan.UserSettings;
using Xunit;

namespace EllaVan.Tests
{
    /// <summary>
    /// Tests share one settings store and reset it first, because the enum and Int32 factories
    /// choose the control kind from those settings.
    /// </summary>
    public class ControlTests
    {
        /// <summary>
        /// A single manager for the whole class. Any test that changes a choice in it resets it
        /// again afterwards so the change does not carry over.
        /// </summary>
        private static readonly UserSettingsManager settings = new UserSettingsManager();

        /// <summary>
        /// The search covers the whole subtree. Single throws if the name is missing or appears
        /// twice, so a renamed control fails here rather than later.
        /// </summary>
        private static T child<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Shows the control in a window, as on the dashboard, and returns the device it writes to.
        /// </summary>
        private static TestDevice host(Form form, out FeatureContext context)
        {
            var device = new TestDevice();
            context = new FeatureContext(device, settings);
            // Button.PerformClick only raises Click when the button can be selected, and that
            // needs a visible window.
            form.Show();
            return device;
        }

        private static void click(Control parent, string name)
        {
            // Focus moves off any editor before the click, as a mouse click would.
            parent.Controls.Find(name, true).Single().Focus();
            ((Button)parent.Controls.Find(name, true).Single()).PerformClick();
        }

        [Fact]
        public void CommandControlsWriteTheChosenValue()
        {
            settings.ResetAllToDefaults();
            using (var form = new Form())
            {
                FeatureContext context;
                var device = host(form, out context);
                // Frames are added in the order the controls send them. The device must hold
                // exactly their concatenation, so one write too many or too few fails the check
                // further down.
                var expected = new List<byte>();

                var cd = new CommandDouble { Id = 1, SubId = 1, Name = "Gain", RangeMinString = "0", RangeMaxString = "10" };
                var ucd = new UserControlCommandDouble(context, cd);
                form.Controls.Add(ucd);
                // 2.5 lies inside the 0..10 range. NumericUpDown throws for a value outside
                // Minimum..Maximum.
                child<NumericUpDown>(ucd, "numericUpDown").Value = 2.5m;
                click(ucd, "buttonSend");
                expected.AddRange(ProtocolXmlTranslator.GetMsg(cd, 2.5));

                var ct = new CommandText { Id = 2, SubId = 1, Name = "Say", MaxLength = 5 };
                var uct = new UserControlCommandText(context, ct);
                form.Controls.Add(uct);
                // The text box takes its MaxLength from the feature.
                Assert.Equal(5, child<TextBox>(uct, "textBox").MaxLength);
                child<TextBox>(uct, "textBox").Text = "hi";
                click(uct, "buttonSend");
                expected.AddRange(ProtocolXmlTranslator.GetMsg(ct, "hi"));

                var ce = new CommandEnum { Id = 3, SubId = 1, Name = "Mode" };
                ce.EnumPairs.Add(new EnumPair { Name = "Slow", Value = 1 });
                ce.EnumPairs.Add(new EnumPair { Name = "Fast", Value = 2 });
                var uceb = UserControlCommandEnumFactory.Get(context, ce);
                // Under default settings the enum factory returns the button variant.
                Assert.IsType<UserControlCommandEnumButtons>(uceb);
                form.Controls.Add(uceb);
                // The buttons may sit in nested containers, so all() is needed. The button is
                // found by the pair's Name, and clicking "Fast" must send its Value 2.
                all(uceb).OfType<Button>().First(b => b.Text == "Fast").PerformClick();
                expected.AddRange(ProtocolXmlTranslator.GetMsg(ce, 2));

                var ci = new CommandInt32 { Id = 4, SubId = 1, Name = "Speed", RangeMinString = "-5", RangeMaxString = "50" };
                var ucin = UserControlCommandInt32Factory.Get(context, ci);
                // Under default settings the Int32 factory returns the numeric up/down variant.
                Assert.IsType<UserControlCommandInt32NumUpDown>(ucin);
                form.Controls.Add(ucin);
                // Minimum follows RangeMinString, so -5 is allowed.
                Assert.Equal(-5, child<NumericUpDown>(ucin, "numericUpDownValue").Minimum);
                child<NumericUpDown>(ucin, "numericUpDownValue").Value = 42;
                click(ucin, "buttonSend");
                expected.AddRange(ProtocolXmlTranslator.GetMsg(ci, 42));

                Assert.Equal(expected, device.Written);

                // Edit mode sends nothing, and neither does a control without a device.
                ucin.IsEditMode = true;
                click(ucin, "buttonSend");
                // With no device in the context, SendCommand writes nothing and the call must not
                // throw.
                new UserControlCommandInt32NumUpDown(new FeatureContext(null, settings), ci).SendCommand();
                Assert.Equal(expected, device.Written);
            }
        }

        /// <summary>
        /// Walks the tree depth first, giving each parent before its children.
        /// </summary>
        private static IEnumerable<Control> all(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in all(c)) yield return d;
            }
        }

        [Fact]
        public void SettingsPickMenuAndSliderControls()
        {
            settings.ResetAllToDefaults();
            // These two choices switch the factories to the menu and slider variants.
            settings.FeatureSettings.UserControlCommandEnumType = UserControlCommandEnumType.MENU;
            settings.FeatureSettings.UserControlCommandInt32Type = UserControlCommandInt32Type.SLIDER;
            using (var form = new Form())
            {
                FeatureContext context;
                var device = host(form, out context);

                var ce = new CommandEnum { Id = 3, SubId = 1, Name = "Mode" };
                ce.EnumPairs.Add(new EnumPair { Name = "Slow", Value = 1 });
                ce.EnumPairs.Add(new EnumPair { Name = "Fast", Value = 2 });
                var ucem = UserControlCommandEnumFactory.Get(context, ce);
                Assert.IsType<UserControlCommandEnumMenu>(ucem);
                form.Controls.Add(ucem);
                // Index 1 is "Fast", so value 2 goes out.
                child<ComboBox>(ucem, "comboBoxPairs").SelectedIndex = 1;
                click(ucem, "buttonSend");

                var ci = new CommandInt32 { Id = 4, SubId = 1, Name = "Speed", RangeMinString = "-5", RangeMaxString = "50" };
                var ucit = UserControlCommandInt32Factory.Get(context, ci);
                Assert.IsType<UserControlCommandInt32TrackBar>(ucit);
                form.Controls.Add(ucit);
                Assert.Equal(50, child<TrackBar>(ucit, "trackBarValue").Maximum);
                // -3 is inside -5..50. TrackBar throws for a value outside its range.
                child<TrackBar>(ucit, "trackBarValue").Value = -3;
                ucit.SendCommand();

                // Both frames reach the one device, the enum frame first.
                Assert.Equal(ProtocolXmlTranslator.GetMsg(ce, 2).Concat(ProtocolXmlTranslator.GetMsg(ci, -3)), device.Written);
            }
            // Reset again so the menu and slider choices do not reach later tests.
            settings.ResetAllToDefaults();
        }

        [Fact]
        public void EventControlsShowDecodedValues()
        {
            // The form is never shown: ProcessMessage updates the control without a window.
            FeatureContext context = new FeatureContext(new TestDevice(), settings);
            var eb = new UserControlEventBool(context, new EventBool { Id = 6, SubId = 1, Name = "Door", TrueText = "Open", FalseText = "Shut" });
            var et = new UserControlEventText(context, new EventText { Id = 7, SubId = 1, Name = "Log" });
            var ed = new UserControlEventDouble(context, new EventDouble { Id = 8, SubId = 1, Name = "Temp", RangeMinString = "0", RangeMaxString = "10" });

            // The reading is a command frame with the same Id and SubId, passed through
            // TestDevice.ValueFrame.
            eb.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandBool { Id = 6, SubId = 1 }, true)));
            et.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandText { Id = 7, SubId = 1 }, "ready")));
            // SubId 2 does not match the Log feature, so the label must keep "ready".
            et.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandText { Id = 7, SubId = 2 }, "other")));
            ed.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandDouble { Id = 8, SubId = 1 }, 7.25)));

            // Contains, because the label also holds the name.
            Assert.Contains("Open", child<Label>(eb, "labelName").Text);
            Assert.Equal("ready", child<Label>(et, "labelValue").Text);
            Assert.Equal(7.25, ed.Value);

            eb.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandBool { Id = 6, SubId = 1 }, false)));
            Assert.Contains("Shut", child<Label>(eb, "labelName").Text);
        }

        [Fact]
        public void BarsClampReadingsOutsideTheRangeAndGaugeNeedsARange()
        {
            FeatureContext context = new FeatureContext(new TestDevice(), settings);
            var ed = new UserControlEventDouble(context, new EventDouble { Id = 8, SubId = 1, Name = "Temp", RangeMinString = "0", RangeMaxString = "10" });
            var ei = new UserControlEventInt32(context, new EventInt32 { Id = 9, SubId = 1, Name = "Count", RangeMinString = "-10", RangeMaxString = "30" });
            // The layout is set before the readings arrive.
            ed.FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;
            ei.FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;

            ed.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandDouble { Id = 8, SubId = 1 }, 10.5)));
            ei.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandInt32 { Id = 9, SubId = 1 }, -11)));
            // 10.5 is above the maximum of 10, so the bar is shown full at 100.
            Assert.Equal(100, child<ProgressBar>(ed, "progressBarValue").Value);
            // -11 is below -10, so the bar stays at 0. The Value keeps -11, because only the bar
            // is clamped.
            Assert.Equal(0, child<ProgressBar>(ei, "progressBarValue").Value);
            Assert.Equal(-11, ei.Value);

            var noRange = new UserControlEventInt32(context, new EventInt32 { Id = 10, SubId = 1, Name = "Ticks" });
            // Without a range a gauge cannot be drawn, so the control falls back to the horizontal
            // bar.
            noRange.FeatureLayout = ValuePresentationType.GAUGE;
            Assert.Equal(ValuePresentationType.HORIZONTAL_VALUE_BAR, noRange.FeatureLayout);
        }
    }
}
