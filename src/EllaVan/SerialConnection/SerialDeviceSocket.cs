/*
 * Presents one client of a shared SocketServer as a SerialDevice. Data events from the server are
 * filtered by clientId and copied into QueueFromDevice. Write hands bytes straight to the server
 * instead of using queueToDevice. The server already holds the accepted connection, so connecting
 * only reports CONNECTED.
 */
using System;

using System.Windows.Forms;
using EllaVan;


namespace EllaVan.SerialConnection
{
    public class SerialDeviceSocket : SerialDevice
    {
        private SocketServer socketServer;

        public int clientId { get; private set; }

        //------------------------------
        public string ClientIp { get { return socketServer.GetClientIp(clientId); } }
        public string ClientPort { get { return socketServer.GetClientPort(clientId); } }
        //------------------------------

        public SerialDeviceSocket(Form owner, int index, SocketServer socketServer, int clientId)
            : base(owner, index)
        {
            this.socketServer = socketServer;
            this.clientId = clientId;
            // After subscribing, the handler runs on the server's receive thread, which is also
            // the thread where DataReceived is raised.
            this.socketServer.ClientStatusEvent += SocketServer_ClientStatusEvent;
            Name = "Socket-" + Index;
        }

        //------------------------------
        private void SocketServer_ClientStatusEvent(object sender, SocketServer.ClientStatusArgs e)
        {
            // Events for other clients and other event types, including CLIENT_LOST, are ignored,
            // so Status is not changed here when the client drops.
            if (e.clientId == clientId && e.eventType == SocketServer.ClientStatusArgs.EventType.NEW_DATA_FROM_CLIENT)
            {
                foreach (byte b in e.clientData)
                {
                    QueueFromDevice.Enqueue(b);
                }
                NotifyDataReceived();
            }
        }



        public override SerialDevice.TYPE Type { get { return SerialDevice.TYPE.SOCKET; } }
        public override string TypeString { get { return "Socket Client"; } }

        public override bool TryConnect()
        {
            NotifyStatusChanged(SerialDevice.STATUS.CONNECTED);
            return true;
        }

        public override bool TryReConnect()
        {
            return TryConnect();
        }

        public override void Disconnect()
        {
        }

        public override void TriggStatusEvent()
        {
            NotifyStatusChanged(SerialDevice.STATUS.CONNECTED);
        }

        /// <summary>
        /// Sends count bytes of the array from start_index.
        /// </summary>
        public override void Write(byte[] arr, int start_index, int count)
        {
            // Sends a copy of the slice without checking Status: Write(arr, 4, 2) sends a new
            // two-byte array holding arr[4] and arr[5].
            byte[] part = new byte[count];
            Array.Copy(arr, start_index, part, 0, count);
            socketServer.Send(clientId, part);
        }
    }
}
