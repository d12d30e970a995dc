using System.Collections.Generic;
using System.Windows.Forms;
using EllaVan.SerialConnection;

namespace EllaVan.Tests
{
    /// <summary>
    /// A connected device that records what the program writes to it and takes bytes "from the
    /// device" into its queue.
    /// </summary>
    public class TestDevice : SerialDevice
    {
        public List<byte> Written = new List<byte>();

        public TestDevice(string name = "Test", int index = 0) : base(null, index)
        {
            Name = name;
            Status = STATUS.CONNECTED;
        }

        public override void Write(byte[] arr, int start_index, int count)
        {
            for (int i = 0; i < count; i++) Written.Add(arr[start_index + i]);
        }

        public void Receive(IEnumerable<byte> bytes)
        {
            foreach (byte b in bytes) QueueFromDevice.Enqueue(b);
        }

        /// <summary>
        /// The unescaped value frame the program reads from a framed message.
        /// </summary>
        public static List<byte> ValueFrame(List<byte> frame)
        {
            var device = new TestDevice();
            device.Receive(frame);
            List<byte> msg;
            Xunit.Assert.Equal(DorraVia.ProtocolTranslator.ProtocolXmlTranslator.RESULT.VALUE_EVENT, DorraVia.ProtocolTranslator.ProtocolXmlTranslator.ProcessData(device, out msg));
            return msg;
        }
    }
}
