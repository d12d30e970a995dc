/*
 * Base link to an external device that exchanges raw bytes. A subclass pushes incoming bytes into
 * the concurrent QueueFromDevice and announces them through DataReceived, and consumers drain the
 * queue from their own thread. Outgoing bytes go through Write into queueToDevice, which the
 * subclass's link thread empties. Status changes go through NotifyStatusChanged, which stores the
 * new value before raising StatusChanged. The connection methods here do nothing and report
 * failure, so a working link comes from a subclass that overrides them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.IO.Ports;

namespace EllaVan.SerialConnection
{    
    public class SerialDevice
    {
        /// <summary>
        /// A fixed set of connection states, built as a class with a private constructor. The four
        /// static instances below are the only ones, so they compare by reference, and ToString
        /// gives the text shown to users.
        /// </summary>
        public sealed class STATUS
        {   
            private readonly String name;
            private readonly int value;

            private STATUS(int value, String name)
            {
                this.name = name;
                this.value = value;
            }

            public override string ToString()
            {
                return name;
            }

            public static readonly STATUS DISCONNECTED = new STATUS(0, "Disconnected");
            public static readonly STATUS CONNECTED = new STATUS(1, "Connected");
            public static readonly STATUS CONNECTION_STARTED = new STATUS(2, "Connecting");
            public static readonly STATUS CONNECTION_FAILED = new STATUS(3, "Failed to connect");
        }


        public enum TYPE { BLUETOOTH, COM_PORT, SOCKET };



        
        /// <summary>
        /// Parent window passed in by the creator; subclasses use it as the owner of the dialogs
        /// they open.
        /// </summary>
        protected Form owner;

        //Async queue for incoming bytes from device
        public ConcurrentQueue<byte> QueueFromDevice;
        //sync queue for outgoing bytes to device 
        protected Queue<byte> queueToDevice;


        public int Index;
        public virtual TYPE Type { get; }
        public STATUS Status { get; protected set; } = STATUS.DISCONNECTED;

        public bool IsHidden { get; set; }
        public virtual string TypeString { get; }

        public string Name { get; set; } = "";

        
        public DorraVia.Drasavan.TargetSystem.TargetSystem TargetSystem { get; set; }

        public List<byte> RawBuffer = new List<byte>();
        public bool IsStartByteAccepted = false;

        public string ErrorMessage = "";


        public SerialDevice(Form owner, int index) 
        { 
            this.owner = owner;
            Index = index;
            Status = STATUS.DISCONNECTED;
            QueueFromDevice = new ConcurrentQueue<byte>();
            queueToDevice = new Queue<byte>();
            TargetSystem = new DorraVia.Drasavan.TargetSystem.TargetSystem();
        }




        //------------------------------------------------------------
        public virtual bool IdMatch(SerialDevice device)
        {
            // Two devices match when their names are equal, so devices of different link types
            // that share a name also match.
            return this.Name == device.Name;
        }



        //------------------------------------------------------------
        public event EventHandler<SerialDeviceErrorArgs> ErrorEvent;
        protected void NotifyErrorEvent(SerialDeviceError.Error error_type, string description)
        {
            EventHandler<SerialDeviceErrorArgs> handler = ErrorEvent;
            if (handler != null) handler(this, new SerialDeviceErrorArgs(error_type, description));
        }


        //------------------------------------------------------------
        public event EventHandler DataReceived;
        protected void NotifyDataReceived()
        {
            EventHandler handler = DataReceived;
            if (handler != null) handler(this, new EventArgs());
        }

        //------------------------------------------------------------
        public event EventHandler StatusChanged;
        /// <summary>
        /// Status is assigned before the handlers run, so a StatusChanged handler reads the new
        /// state from the sender; the event itself carries no state.
        /// </summary>
        protected void NotifyStatusChanged(STATUS status)
        {
            Status = status;
            EventHandler handler = StatusChanged;
            if (handler != null) handler(this, new EventArgs());
        }
        /// <summary>
        /// Hook for re-announcing the current state; it does nothing here, and SerialDeviceSocket
        /// overrides it to report CONNECTED.
        /// </summary>
        public virtual void TriggStatusEvent() { }

        //------------------------------------------------------------
        public virtual bool TryConnect() { return false; }
        public virtual bool TryReConnect() { return false; }
        public virtual void Disconnect() { }
        /// <summary>
        /// Only queues the bytes; nothing is sent from this call. While Status is anything other
        /// than CONNECTED, the bytes are dropped without notice. Example: Write(arr, 2, 3) queues
        /// arr[2], arr[3] and arr[4] in that order.
        /// </summary>
        public virtual void Write(byte[] arr, int start_index, int count)
        {
            if (Status == STATUS.CONNECTED)
            {
                // The link's thread empties the queue under the same lock.
                lock (queueToDevice)
                {
                    for (int i = 0; i < count; ++i)
                    {
                        queueToDevice.Enqueue(arr[start_index + i]);
                    }
                }
            }
        }
    }
}
