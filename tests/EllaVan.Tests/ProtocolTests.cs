/*
 * Tests for the serial protocol and for the XML that describes features and targets. Frames built
 * by GetMsg are fed to a test device's receive buffer, and ProcessData takes one frame per call
 * and sorts it into a RESULT. TryProcessEventMsg then reads the value for a matching feature.
 * Further tests cover the CRC, the reading of every feature kind from its XML tag,
 * culture-independent range text, and target information.
 */
using System.Collections.Generic;
using System.Linq;
using DorraVia.Drasavan.Features;
using DorraVia.Drasavan.TargetSystem;
using DorraVia.ProtocolTranslator;
using EllaVan.ProtocolTranslator;
using Xunit;

namespace EllaVan.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void CommandFrameNeedingEscapesReadsBackAsEventValue()
        {
            // 0x00AABBCC puts all three reserved bytes in the payload.
            var frame = ProtocolXmlTranslator.GetMsg(new CommandInt32 { Id = 3, SubId = 1 }, 0x00AABBCC);
            // The assertions show 0xAA opens the frame, 0xBB closes it and 0xAA never appears
            // between them. The payload's 0xAA must therefore be carried in another form.
            Assert.Equal(0xAA, frame.First());
            Assert.Equal(0xBB, frame.Last());
            Assert.DoesNotContain((byte)0xAA, frame.Skip(1).Take(frame.Count - 2));
            Assert.Contains((byte)0xCC, frame);

            var device = new TestDevice();
            device.Receive(new byte[] { 0x12, 0xBB }.Concat(frame)); // noise before the frame
            List<byte> msg;
            // The leading noise bytes are skipped and the first complete frame is returned as a
            // value event.
            Assert.Equal(ProtocolXmlTranslator.RESULT.VALUE_EVENT, ProtocolXmlTranslator.ProcessData(device, out msg));

            FeatureSample sample;
            Assert.True(ProtocolXmlTranslator.TryProcessEventMsg(msg, new EventInt32 { Id = 3, SubId = 1 }, out sample));
            Assert.Equal(0x00AABBCC, ((FeatureSampleInt)sample).Value);
            // A message is accepted only by a feature with the same Id and SubId. SubId 2 is
            // refused.
            Assert.False(ProtocolXmlTranslator.TryProcessEventMsg(msg, new EventInt32 { Id = 3, SubId = 2 }, out sample));
            // The one frame has been used up, so a second call finds nothing complete.
            Assert.Equal(ProtocolXmlTranslator.RESULT.NOT_COMPLETE, ProtocolXmlTranslator.ProcessData(device, out msg));
        }

        [Fact]
        public void BrokenCrcOrEscapeGivesError()
        {
            var frame = ProtocolXmlTranslator.GetMsg(new CommandBool { Id = 4, SubId = 1 }, true);
            // One bit is flipped in the byte just before the end marker, and the frame must then
            // be rejected.
            frame[frame.Count - 2] ^= 0x01;
            var device = new TestDevice();
            device.Receive(frame);
            // This second frame has 0xCC followed by 0x01, which gives its own ERROR.
            device.Receive(new byte[] { 0xAA, 0x01, 0xCC, 0x01, 0xBB });
            List<byte> msg;
            Assert.Equal(ProtocolXmlTranslator.RESULT.ERROR, ProtocolXmlTranslator.ProcessData(device, out msg));
            // Each ProcessData call uses one bad frame, so each of the two frames gives one ERROR.
            Assert.Equal(ProtocolXmlTranslator.RESULT.ERROR, ProtocolXmlTranslator.ProcessData(device, out msg));
        }

        [Fact]
        public void DiscoveryFrameChecksAndControlFramesAreSorted()
        {
            Assert.Equal(new byte[] { 0xE0, 0x9C }, Crc16Ccitt.ComputeCCITT(new byte[] { 0x77, 0x01 }));
            // CRC-16/CCITT-FALSE check value of "123456789" is 0x29B1.
            Assert.Equal(new byte[] { 0xB1, 0x29 }, Crc16Ccitt.ComputeCCITT(System.Text.Encoding.ASCII.GetBytes("123456789")));

            var device = new TestDevice();
            device.Receive(ProtocolXmlTranslator.GetDiscoveryMsg());
            device.Receive(ProtocolXmlTranslator.GetMsg(new CommandText { Id = 0x77, SubId = 0x02 }, "<F/>"));
            device.Receive(ProtocolXmlTranslator.GetMsg(new CommandText { Id = 0x77, SubId = 0x03 }, "<Info/>"));
            device.Receive(ProtocolXmlTranslator.GetMsg(new Command { Id = 0x77, SubId = 0x04 }));
            List<byte> msg;
            // The frames come out in the order they went in, one per call.
            Assert.Equal(ProtocolXmlTranslator.RESULT.UNKNOWN_MSG, ProtocolXmlTranslator.ProcessData(device, out msg));
            Assert.Equal(ProtocolXmlTranslator.RESULT.FEATURE_XML_SPEC, ProtocolXmlTranslator.ProcessData(device, out msg));
            // For a feature spec, msg holds just the UTF-8 payload text.
            Assert.Equal("<F/>", System.Text.Encoding.UTF8.GetString(msg.ToArray()));
            Assert.Equal(ProtocolXmlTranslator.RESULT.TARGET_INFO_XML, ProtocolXmlTranslator.ProcessData(device, out msg));
            Assert.Equal(ProtocolXmlTranslator.RESULT.FEATURE_LIST_CHANGED, ProtocolXmlTranslator.ProcessData(device, out msg));
        }

        [Fact]
        public void CommandValuesGoBigEndian()
        {
            var device = new TestDevice();
            device.Receive(ProtocolXmlTranslator.GetMsg(new CommandDouble { Id = 5, SubId = 2 }, 2.5));
            List<byte> msg;
            ProtocolXmlTranslator.ProcessData(device, out msg);
            // The Id and SubId are followed by the IEEE 754 double in big-endian order. 2.5 is
            // 1.25 × 2¹, which gives 0x4004000000000000.
            Assert.Equal(new byte[] { 5, 2, 0x40, 0x04, 0, 0, 0, 0, 0, 0 }, msg.Take(10));
            FeatureSample sample;
            Assert.True(ProtocolXmlTranslator.TryProcessEventMsg(msg, new EventDouble { Id = 5, SubId = 2 }, out sample));
            Assert.Equal(2.5, ((FeatureSampleDouble)sample).Value);
        }

        [Fact]
        public void EveryFeatureKindReadsFromXml()
        {
            var cases = new Dictionary<string, System.Type>
            {
                { "<F><C><I>1</I><Is>2</Is><N>Go</N><Gr>3</Gr></C></F>", typeof(Command) },
                { "<F><Cb><I>1</I><Is>2</Is><N>Pump</N><B1>On</B1><B0>Off</B0></Cb></F>", typeof(CommandBool) },
                { "<F><Ce><I>1</I><Is>2</Is><N>Mode</N><ps><p><n>Slow</n><i>1</i></p><p><n>Fast</n><i>2</i></p></ps></Ce></F>", typeof(CommandEnum) },
                { "<F><Ci><I>1</I><Is>2</Is><N>Speed</N><U>rpm</U><Mn>-5</Mn><Mx>50</Mx></Ci></F>", typeof(CommandInt32) },
                { "<F><Cd><I>1</I><Is>2</Is><N>Gain</N><U>dB</U><Mn>0.5</Mn><Mx>2.5</Mx></Cd></F>", typeof(CommandDouble) },
                { "<F><Ct><I>1</I><Is>2</Is><N>Say</N><Mx>16</Mx></Ct></F>", typeof(CommandText) },
                { "<F><E><I>1</I><Is>2</Is><N>Tick</N></E></F>", typeof(Event) },
                { "<F><Eb><I>1</I><Is>2</Is><N>Door</N><B1>Open</B1><B0>Shut</B0></Eb></F>", typeof(EventBool) },
                { "<F><Ei><I>1</I><Is>2</Is><N>Count</N><U>pcs</U><Vf>D3</Vf><Mn>0</Mn><Mx>100</Mx></Ei></F>", typeof(EventInt32) },
                { "<F><Ed><I>1</I><Is>2</Is><N>Temp</N><U>C</U><Vf>F2</Vf><Mn>-10</Mn><Mx>40</Mx></Ed></F>", typeof(EventDouble) },
                { "<F><Et><I>1</I><Is>2</Is><N>Log</N><Mx>20</Mx></Et></F>", typeof(EventText) },
            };
            foreach (var c in cases)
            {
                FeatureRootElement root;
                string error;
                // Each XML tag maps to one feature type, and each sample uses Id 1 and SubId 2,
                // which IdMatch checks.
                Assert.True(XmlProcessor.TryXmlToFeature(c.Key, out root, out error), error);
                Assert.IsType(c.Value, root.Feature);
                Assert.True(root.Feature.IdMatch(1, 2));
            }

            FeatureRootElement r;
            string e;
            XmlProcessor.TryXmlToFeature(cases.Keys.ElementAt(0), out r, out e);
            // Index 0 is the Command sample, whose Gr element becomes Group, here 3.
            Assert.Equal(3, r.Feature.Group);
            XmlProcessor.TryXmlToFeature(cases.Keys.ElementAt(1), out r, out e);
            Assert.Equal("Off", ((CommandBool)r.Feature).FalseText);
            XmlProcessor.TryXmlToFeature(cases.Keys.ElementAt(2), out r, out e);
            // Each p element becomes an EnumPair, kept in document order with its name and value.
            Assert.Equal(new[] { "Slow:1", "Fast:2" }, ((CommandEnum)r.Feature).EnumPairs.Select(p => p.Name + ":" + p.Value));
            XmlProcessor.TryXmlToFeature(cases.Keys.ElementAt(4), out r, out e);
            var cd = (CommandDouble)r.Feature;
            Assert.True(cd.IsRangeAvailable);
            Assert.Equal(2.5, cd.RangeMax);
            Assert.Equal("dB", cd.Unit);
            string xml;
            Assert.True(XmlProcessor.TryFeatureToXml(r, out xml, out e));
            // The XML written out starts directly with '<'.
            Assert.Equal('<', xml[0]); // no byte-order mark
            XmlProcessor.TryXmlToFeature(cases.Keys.ElementAt(5), out r, out e);
            Assert.Equal(16, ((CommandText)r.Feature).MaxLength);

            // This XML has an unknown tag and is not closed. The call returns false and fills the
            // error text.
            Assert.False(XmlProcessor.TryXmlToFeature("<F><Cx><I>1</I></Cx>", out r, out e));
            Assert.NotEmpty(e);
        }

        [Fact]
        public void RangeTextKeepsItsDecimalPointAndAssignedBoundsStay()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator. Texts with a point still parsing to 2.5
            // shows that range text is read independently of the thread culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var ed = new EventDouble { RangeMinString = "-2.5", RangeMaxString = "40.5" };
                var cd = new CommandDouble { RangeMinString = "0.5", RangeMaxString = "2.5" };
                Assert.Equal(-2.5, ed.RangeMin);
                Assert.Equal(40.5, ed.RangeMax);
                Assert.Equal(0.5, cd.RangeMin);
                Assert.Equal(2.5, cd.RangeMax);
                // The strings read back exactly as set, with no reformatting into the current
                // culture.
                Assert.Equal(new[] { "-2.5", "40.5", "0.5", "2.5" }, new[] { ed.RangeMinString, ed.RangeMaxString, cd.RangeMinString, cd.RangeMaxString });
            }
            finally
            {
                // The culture is restored in finally, so a failed assertion cannot leave de-DE on
                // the thread for later tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            var d = new EventDouble { RangeMinString = "1", RangeMaxString = "2" };
            var ei = new EventInt32 { RangeMinString = "1", RangeMaxString = "2" };
            var ci = new CommandInt32 { RangeMinString = "1", RangeMaxString = "2" };
            d.RangeMin = 5; d.RangeMax = 7;
            ei.RangeMin = 5; ei.RangeMax = 7;
            ci.RangeMin = 5; ci.RangeMax = 7;
            // Numbers assigned after the range strings take over, giving 5 and 7 for all three
            // types.
            Assert.Equal(new double?[] { 5, 7, 5, 7, 5, 7 }, new double?[] { d.RangeMin, d.RangeMax, ei.RangeMin, ei.RangeMax, ci.RangeMin, ci.RangeMax });
        }

        [Fact]
        public void TargetInformationReadsAndReportsBadText()
        {
            TargetInformation info;
            string error;
            Assert.True(TargetInformationXml.tryXmlTranslate("<Info><N>Robot</N><P><Mj>1</Mj><Mi>2</Mi></P><V>0.9</V><D>2026-12-01</D><Nt>arm</Nt></Info>", out info, out error));
            Assert.Equal("Robot", info.Name);
            // The Mj and Mi values 1 and 2 print as "(1.2)".
            Assert.Equal("(1.2)", info.ProtocolVersion.ToString());
            Assert.Equal("arm", info.Note);
            string xml;
            Assert.True(TargetInformationXml.TargetInformationToXmlString(info, out xml));
            Assert.Equal('<', xml[0]); // no byte-order mark

            // The N element is not closed, so the text fails to parse.
            Assert.False(TargetInformationXml.tryXmlTranslate("<Info><N>Robot</Info>", out info, out error));
            Assert.Null(info);
            // On failure, info is null and error starts with "Exception:".
            Assert.StartsWith("Exception:", error);
        }
    }
}
