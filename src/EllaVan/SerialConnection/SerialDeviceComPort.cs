/*
 * Wraps a caller-supplied SerialPort as a SerialDevice. The constructor sets the encoding and
 * buffer sizes. TryConnect opens the port, clears its buffers and starts a background thread
 * running Read, then reports CONNECTED; if opening fails it stores the error message and returns
 * false. Read polls the port and feeds bytes into QueueFromDevice until a read error ends it.
 * Write sends bytes only while the port is open, and Disconnect stops the reader before closing
 * the port.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections.Concurrent;

namespace EllaVan.SerialConnection
{
    public class SerialDeviceComPort : SerialDevice
    {
        private SerialPort serialPort;
        /// <summary>
        /// Assigned only by a successful TryConnect, so Disconnect needs a prior successful
        /// connect.
        /// </summary>
        private Thread readThread;

        public SerialDeviceComPort(Form owner, int index, SerialPort port) : base(owner, index)
        {
            serialPort = port;
            serialPort.Encoding = System.Text.Encoding.UTF8;
            serialPort.WriteBufferSize = 2000;
            serialPort.ReadBufferSize = 2000;
            Name = port.PortName;
        }

        /// <summary>
        /// Attached in TryConnect, so disposing the port raises a DISCONNECTED status.
        /// </summary>
        private void SerialPort_Disposed(object sender, EventArgs e)
        {
            NotifyStatusChanged(STATUS.DISCONNECTED);
        }

        public override TYPE Type
        {
            get
            {
                return TYPE.COM_PORT;
            }
        }

         

        public override string TypeString
        {
            get
            {
                return "Serial COM Port";
            }
        }


        public override bool TryConnect()
        {
            ErrorMessage = null;
            try
            {
                serialPort.Open();
                // Removing the handler before adding it keeps one subscription when TryConnect
                // runs again on the same port, so one disposal gives one notification.
                serialPort.Disposed -= new EventHandler(SerialPort_Disposed);
                serialPort.Disposed -= new EventHandler(SerialPort_Disposed);
                serialPort.Disposed += new EventHandler(SerialPort_Disposed);

                // Stale bytes are dropped so the reader only sees data that arrives after opening.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();

                readThread = new Thread(Read);
                readThread.Start();
            }
            catch (UnauthorizedAccessException ex)
            {
                // Each failure keeps the exception message for callers and returns false before
                // the reader starts or CONNECTED is raised.
                ErrorMessage = ex.Message;
                return false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            catch (ArgumentException ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            catch (IOException ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            catch (InvalidOperationException ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            NotifyStatusChanged(STATUS.CONNECTED);
            return true;
        }

        public override bool TryReConnect()
        {
            // Reconnecting repeats a fresh connect; if the port is still open, Open throws
            // InvalidOperationException, which is caught and gives false.
            return TryConnect();
        }

        public override void Disconnect()
        {
            // The reader is stopped first, then the port is closed.
            readThread.Abort();
            serialPort.Close();
        }

        public override void TriggStatusEvent()
        {
            if (serialPort.IsOpen)
            {
                NotifyStatusChanged(STATUS.CONNECTED);
            }
            else
            {
                NotifyStatusChanged(STATUS.DISCONNECTED);
            }
        }

        public override void Write(Byte[] arr, int start_index, int count)
        {

            // While the port is closed, nothing is sent and no error is raised.
            if (serialPort.IsOpen)
            {
                 
                try
                {
                    serialPort.WriteTimeout = 5000;
                    serialPort.Write(arr, start_index, count);
                }
                catch (IOException ex)
                {
                    // Failures are reported as FATAL with the port name prefixed and are not
                    // rethrown to the caller.
                    NotifyErrorEvent(SerialDeviceError.Error.FATAL, serialPort.PortName + ": " + ex.Message);
                }
                catch (Exception ex)
                {
                   
                    NotifyErrorEvent(SerialDeviceError.Error.FATAL, serialPort.PortName + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs on readThread. Every 20 ms it drains all pending bytes into the queue, then
        /// notifies once per batch. For example, 12 bytes arriving between polls give 12 enqueues
        /// and one NotifyDataReceived call.
        /// </summary>
        public void Read()
        {
            bool newData = false;
            bool ok = true;
            while (ok)
            {
                Thread.Sleep(20);
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        QueueFromDevice.Enqueue((byte)serialPort.ReadByte());
                        newData = true;
                    }


                    if (newData)
                    {
                        newData = false;
                        NotifyDataReceived();
                    }
                }
                catch (TimeoutException ex)
                {
                    NotifyErrorEvent(SerialDeviceError.Error.FATAL, serialPort.PortName + ": " + ex.Message);
                    // Any of these read errors reports FATAL and ends the polling loop.
                    ok = false;
                }
                catch (InvalidOperationException ex)
                {
                    NotifyErrorEvent(SerialDeviceError.Error.FATAL, serialPort.PortName + ": " + ex.Message);
                    ok = false;
                }
                catch (IOException ex)
                {
                    NotifyErrorEvent(SerialDeviceError.Error.FATAL, serialPort.PortName + ": " + ex.Message);
                    ok = false;
                }
            }
            // The port is closed once the loop ends, so a read failure leaves it closed.
            serialPort.Close();
        }
    }
}
