/*
 * Connects to a Bluetooth device the user picks in a dialog and runs the serial exchange for
 * SerialDevice. TryConnect or TryReConnect starts an asynchronous connect and reports
 * CONNECTION_STARTED. The connect callback then stays on its thread as the link loop: it moves
 * received bytes into QueueFromDevice and sends whatever Write queued, until Disconnect sets
 * disconnectPending. When the loop ends, it closes the client and reports DISCONNECTED. A socket
 * or I/O error instead reports CONNECTION_FAILED and puts the exception text in ErrorMessage.
 */
using System;
using System.Linq;
using System.Threading;
using System.Net.Sockets;

using System.Windows.Forms;
using System.Media;
using InTheHand.Windows.Forms;
using InTheHand.Net.Sockets;
using InTheHand.Net; 


using EllaVan;

namespace EllaVan.SerialConnection
{ 
    public class SerialDeviceBluetooth : SerialDevice
    {
        static Guid serial_service = new Guid("00001101-0000-1000-8000-00805f9b34fb");
        /// <summary>
        /// The only stop signal for the link loop. Disconnect sets it on the caller's thread, the
        /// loop reads it on each pass on its own thread, and it is cleared before each connect
        /// attempt.
        /// </summary>
        private bool disconnectPending;
        /// <summary>
        /// Set only by the dialog in TryConnect; TryReConnect reuses it, so TryConnect has to have
        /// reached a selection first.
        /// </summary>
        private BluetoothDeviceInfo deviceInfo;

        public SerialDeviceBluetooth(Form owner, int index) : base(owner, index) { }
       

        public override SerialDevice.TYPE Type { get { return SerialDevice.TYPE.BLUETOOTH; } }
        public override string TypeString { get { return "Bluetooth"; } }



        public override bool TryConnect()
        {
            // On return, null with false means the user cancelled, a message with false means the
            // chosen device was rejected, and true means only that connecting has begun.
            ErrorMessage = null;
            //---------------------
            using (SelectBluetoothDeviceDialog form = new SelectBluetoothDeviceDialog())
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                deviceInfo = form.SelectedDevice;
                // Name follows the selection before the checks below, so it changes even when the
                // method then returns false.
                Name = deviceInfo.DeviceName;

                if (deviceInfo.Connected)
                {
                    ErrorMessage = "Device unavailable, already in use.";
                    return false;
                }

                if (!deviceInfo.Authenticated)
                {
                    ErrorMessage = "Device not Authenticated/Paired yet.";
                    return false;
                }

                BluetoothClient client = new BluetoothClient();
                                
                // Connection completes asynchronously; CONNECTED is reported only by the callback.
                // A Disconnect from here on ends the link as soon as it connects.
                disconnectPending = false;
                client.BeginConnect(deviceInfo.DeviceAddress, serial_service, new AsyncCallback( BluetoothClientConnectCallback), client);
                NotifyStatusChanged(STATUS.CONNECTION_STARTED);

                return true;
            }
        }

        public override bool TryReConnect()
        {
            ErrorMessage = null;
            //---------------------            
            if (deviceInfo.Connected)
            {
                ErrorMessage = "Device unavailable, already in use.";
                return false;
            }

            if (!deviceInfo.Authenticated)
            {
                ErrorMessage = "Device not Authenticated/Paired yet.";
                return false;
            }

            BluetoothClient client = new BluetoothClient();

            disconnectPending = false;
            client.BeginConnect(deviceInfo.DeviceAddress, serial_service, new AsyncCallback(BluetoothClientConnectCallback), client);
            NotifyStatusChanged(STATUS.CONNECTION_STARTED);

            return true;
        }

        public override void Disconnect()
        {
            disconnectPending = true;
        }

        private void BluetoothClientConnectCallback(IAsyncResult result)
        {
            // The link loop runs inside this callback, so this thread is held for the whole
            // session.
            BluetoothClient client = (BluetoothClient)result.AsyncState;
            try
            {
                client.EndConnect(result);
                // A Disconnect made while still connecting is kept, so the loop below ends at once.
                NetworkStream stream = client.GetStream();
                byte[] data = new byte[500];

                NotifyStatusChanged(STATUS.CONNECTED);
                // Each pass sleeps about 25 ms in total and reads at most 500 bytes, so 1200
                // waiting bytes, for example, take at least three passes.
                while (!disconnectPending)
                {
                    //wait 20ms for data from the Device...
                    Thread.Sleep(20);
                    if (stream.DataAvailable)
                    {
                        int bytes = stream.Read(data, 0, data.Length);
                        if (bytes > 0)
                        {
                            for (int i = 0; i < bytes; ++i) QueueFromDevice.Enqueue(data[i]);
                            NotifyDataReceived();
                        }
                    }

                    Thread.Sleep(5);
                    // DataReceived is raised again on every pass while bytes remain queued, so a
                    // handler that leaves bytes behind is called again about every 25 ms.
                    if (QueueFromDevice.Any())
                    {
                        NotifyDataReceived();
                    }

                    // queueToDevice is a plain Queue filled by Write on another thread, under the
                    // same lock.
                    lock (queueToDevice)
                    {
                        while (queueToDevice.Any())
                        {
                            stream.WriteByte(queueToDevice.Dequeue());
                        }
                    }
                }
                client.Close();
                client.Dispose();
                client = null;
                NotifyStatusChanged(STATUS.DISCONNECTED);
            }
            catch (Exception e) when (e is SocketException || e is System.IO.IOException)
            {
                // A failure after CONNECTED, such as a read error mid-session, also lands here and
                // reports CONNECTION_FAILED rather than DISCONNECTED; other exception types are
                // not caught.
                ErrorMessage = e.Message;
                SystemSounds.Asterisk.Play();
                client.Close();
                client.Dispose();
                client = null;
                NotifyStatusChanged(STATUS.CONNECTION_FAILED);
            }
        }
    }
}
