// Stand-in for 32feet.NET (InTheHand.*), which no package registry here serves. It holds only the
// members SerialDeviceBluetooth calls. A "Bluetooth device" is a TCP address named in the setting
// BLUETOOTH_DEVICES (an environment variable), e.g. "Robot=127.0.0.1:5001;Arm=127.0.0.1:5002".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using InTheHand.Net;
using InTheHand.Net.Sockets;

namespace InTheHand.Net
{
    /// <summary>
    /// The address of a stand-in device: host and TCP port.
    /// </summary>
    public class BluetoothAddress
    {
        public string Host { get; private set; }
        public int Port { get; private set; }

        public BluetoothAddress(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; private set; }
        public BluetoothAddress DeviceAddress { get; private set; }
        /// <summary>
        /// No other link holds a stand-in device.
        /// </summary>
        public bool Connected { get { return false; } }
        /// <summary>
        /// Every listed device counts as paired.
        /// </summary>
        public bool Authenticated { get { return true; } }

        public BluetoothDeviceInfo(string name, BluetoothAddress address)
        {
            DeviceName = name;
            DeviceAddress = address;
        }

        /// <summary>
        /// Reads the BLUETOOTH_DEVICES setting; entries without a valid host:port are skipped.
        /// </summary>
        public static List<BluetoothDeviceInfo> FromSetting()
        {
            var devices = new List<BluetoothDeviceInfo>();
            string setting = Environment.GetEnvironmentVariable("BLUETOOTH_DEVICES") ?? "";
            foreach (string entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameAndAddress = entry.Split('=');
                if (nameAndAddress.Length != 2) continue;
                int colon = nameAndAddress[1].LastIndexOf(':');
                int port;
                if (colon > 0 && int.TryParse(nameAndAddress[1].Substring(colon + 1), out port))
                {
                    devices.Add(new BluetoothDeviceInfo(nameAndAddress[0].Trim(), new BluetoothAddress(nameAndAddress[1].Substring(0, colon).Trim(), port)));
                }
            }
            return devices;
        }
    }

    /// <summary>
    /// A serial port profile link, carried here by a TCP connection to the device's address.
    /// </summary>
    public class BluetoothClient : IDisposable
    {
        private readonly TcpClient tcpClient = new TcpClient();

        public IAsyncResult BeginConnect(BluetoothAddress address, Guid service, AsyncCallback callback, object state)
        {
            return tcpClient.BeginConnect(address.Host, address.Port, callback, state);
        }

        public void EndConnect(IAsyncResult result)
        {
            tcpClient.EndConnect(result);
        }

        public NetworkStream GetStream()
        {
            return tcpClient.GetStream();
        }

        public void Close()
        {
            tcpClient.Close();
        }

        public void Dispose()
        {
            ((IDisposable)tcpClient).Dispose();
        }
    }
}

namespace InTheHand.Windows.Forms
{
    /// <summary>
    /// Lists the devices of the BLUETOOTH_DEVICES setting and lets the user pick one.
    /// </summary>
    public class SelectBluetoothDeviceDialog : IDisposable
    {
        private readonly Form form = new Form();
        private readonly ListBox listBox = new ListBox();
        private readonly List<BluetoothDeviceInfo> devices = BluetoothDeviceInfo.FromSetting();

        public BluetoothDeviceInfo SelectedDevice { get; private set; }

        public SelectBluetoothDeviceDialog()
        {
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            listBox.Dock = DockStyle.Fill;
            foreach (BluetoothDeviceInfo device in devices)
                listBox.Items.Add(device.DeviceName + " (" + device.DeviceAddress + ")");
            if (listBox.Items.Count > 0)
                listBox.SelectedIndex = 0;
            listBox.DoubleClick += (s, e) => { if (listBox.SelectedIndex >= 0) form.DialogResult = DialogResult.OK; };

            form.Text = "Select Bluetooth Device";
            form.ClientSize = new Size(320, 240);
            form.StartPosition = FormStartPosition.CenterParent;
            form.Controls.Add(listBox);
            form.Controls.Add(buttonOK);
            form.Controls.Add(buttonCancel);
            form.AcceptButton = buttonOK;
            form.CancelButton = buttonCancel;
        }

        /// <summary>
        /// OK only when a device is selected.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (form.ShowDialog(owner) == DialogResult.OK && listBox.SelectedIndex >= 0)
            {
                SelectedDevice = devices[listBox.SelectedIndex];
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }
}
