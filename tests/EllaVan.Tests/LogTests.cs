/*
 * Tests the feature log window end to end. Features are registered per device, and duplicates
 * collapse into one log. Value frames are recorded only for checked logs and only from the device
 * that owns the log. A log is then written to XML and to CSV, and removing the device clears its
 * logs.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using DorraVia.Drasavan.Features;
using DorraVia.ProtocolTranslator;
using Xunit;

namespace EllaVan.Tests
{
    public class LogTests
    {
        [Fact]
        public void CheckedLogRecordsValueFramesAndSavesXmlAndCsv()
        {
            var device = new TestDevice("COM7");
            var count = new EventInt32 { Id = 3, SubId = 1, Name = "Count" };
            var temp = new EventDouble { Id = 5, SubId = 1, Name = "Temp" };
            using (var form = new FeatureLogChartForm())
            {
                form.Add(count, device);
                form.Add(temp, device);
                form.Add(count, device);
                var events = (FeatureLogLogUserControl)form.Controls.Find("ucLogEvents", true).Single();
                // The count feature was added twice for the same device, yet only two logs exist,
                // so a repeated Add is ignored.
                Assert.Equal(2, events.FeatureLogs.Count);
                int changed = 0;
                events.ChangedEvent += (s, e) => changed++;
                ((CheckedListBox)events.Controls.Find("checkedListBox1", true).Single()).SetItemChecked(0, true);
                Assert.True(events.FeatureLogs[0].Enabled);
                // Checking the first list item enables that log and raises ChangedEvent exactly
                // once.
                Assert.Equal(1, changed);

                form.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandInt32 { Id = 3, SubId = 1 }, 7)), device);
                form.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandInt32 { Id = 3, SubId = 1 }, -8)), device);
                form.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandDouble { Id = 5, SubId = 1 }, 1.5)), device);
                // Same Id and SubId but from a COM8 device. The value 9 must not reach the COM7
                // log, as the next assertion shows.
                form.ProcessMessage(TestDevice.ValueFrame(ProtocolXmlTranslator.GetMsg(new CommandInt32 { Id = 3, SubId = 1 }, 9)), new TestDevice("COM8"));
                // Only 7 and -8 are kept. The 1.5 went to the unchecked temp log, and the 9 came
                // from a different device.
                Assert.Equal(new[] { 7, -8 }, events.FeatureLogs[0].SampleLog.Cast<FeatureSampleInt>().Select(s => s.Value));
                Assert.Empty(events.FeatureLogs[1].SampleLog); // not checked, so disabled

                var collection = new FeatureLogCollection();
                collection.FeatureLogs.Add(events.FeatureLogs[0]);
                string xml, csv;
                Assert.True(FeatureLogFileManager.FeatureLogToXmlString(collection, out xml));
                FeatureLogCollection read;
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                    read = (FeatureLogCollection)new XmlSerializer(typeof(FeatureLogCollection)).Deserialize(stream);
                // The stored name is built as feature name, then "(Id, SubId)", then "(port)",
                // here "Count (3, 1)(COM7)".
                Assert.Equal("Count (3, 1)(COM7)", read.FeatureLogs.Single().Name);
                Assert.Equal(new[] { 7, -8 }, read.FeatureLogs.Single().SampleLog.Cast<FeatureSampleInt>().Select(s => s.Value));

                Assert.True(FeatureLogFileManager.FeatureLogToCsvString(collection, out csv));
                var rows = csv.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                // There are three rows after dropping empty entries: one header line, then one row
                // per sample, 7 and -8.
                Assert.Equal(3, rows.Length);
                // Each data row starts with the quoted log name and the port, and ends with the
                // sample value.
                Assert.StartsWith("\"Count (3, 1)(COM7)\",COM7,", rows[1]);
                Assert.EndsWith(",7", rows[1]);
                Assert.EndsWith(",-8", rows[2]);

                form.Remove(device);
                // Removing the device drops every log that belongs to it.
                Assert.Empty(events.FeatureLogs);
            }
        }
    }
}
