/*
 * Accepts stream connections on one port and turns each into an id-numbered client with
 * asynchronous receive. Start runs StartListening on its own thread, which keeps one accept
 * pending at a time. Each accepted socket gets a ClientState with a fresh id, a one-shot
 * inactivity timer and a receive loop in ReadCallback. New clients, received bytes and lost
 * clients reach subscribers through ClientStatusEvent, and server and diagnostic messages go
 * through the other two events. ClientList is shared by these callbacks and the public lookups,
 * and it is guarded by locking the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace EllaVan
{
    public class SocketServer
    {
        /// <summary>
        /// IsRunning is read from the server's property when the event is built, so it reflects the
        /// state at the moment of raising.
        /// </summary>
        public class ServerStatusArgs : EventArgs
        {
            public bool IsRunning { get; private set; }
            public bool IsError { get; private set; }
            public string Description { get; private set; }

            public ServerStatusArgs(bool IsRunning, bool IsError, string Description)
            {
                this.IsRunning = IsRunning;
                this.IsError = IsError;
                this.Description = Description;
            }
        }

        public class ClientStatusArgs : EventArgs
        {
            public enum EventType
            {
                NEW_CLIENT,
                CLIENT_LOST,
                NEW_DATA_FROM_CLIENT
            }

            public EventType eventType;
            public int clientId;
            /// <summary>
            /// Holds a fresh copy of the received bytes for NEW_DATA_FROM_CLIENT and is null for
            /// NEW_CLIENT and CLIENT_LOST.
            /// </summary>
            public List<byte> clientData;

            public ClientStatusArgs(EventType eventType, int clientId, List<byte> clientData)
            {
                this.eventType = eventType;
                this.clientId = clientId;
                this.clientData = clientData;
            }
        }

        public class DebugStatusArgs : EventArgs
        {
            public bool IsRunning { get; private set; }
            public bool IsError { get; private set; }
            public string Description { get; private set; }

            public DebugStatusArgs(bool IsRunning, bool IsError, string Description)
            {
                this.IsRunning = IsRunning;
                this.IsError = IsError;
                this.Description = Description;
            }
        }
                
      
        private Socket listener;
        private Thread connectionListenerThread;
        /// <summary>
        /// One per SocketServer instance, so servers in the same process do not release each
        /// other's accept loop.
        /// </summary>
        private ManualResetEvent allDone = new ManualResetEvent(false);

        int port;
        ProtocolType protocolType;
        /// <summary>
        /// Inactivity limit in milliseconds. Above zero, a client that stays silent this long is
        /// shut down; at zero, the timer still runs at 5000 ms but drops nobody.
        /// </summary>
        public int ClientHeartbeatMs { get; set; } = 0;

        /// <summary>
        /// True only while the listening socket is bound and the accept thread is alive, so it is
        /// false before Start and after the accept loop ends.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                if (listener == null || connectionListenerThread == null) return false;
                else return (listener.IsBound && connectionListenerThread.IsAlive);
            }
        }

        /// <summary>
        /// The last id handed out; ids start at 1 and go up by one per accepted client.
        /// </summary>
        private int clientUniqueId = 0;
        private List<ClientState> ClientList = new List<ClientState>();
        

        public SocketServer(int Port, ProtocolType ProtocolType, int Heartbeat)
        {
            port = Port;
            protocolType = ProtocolType;
            ClientHeartbeatMs = Heartbeat;
        }

        public event EventHandler<ServerStatusArgs> ServerStatusEvent;
        private void NotifyServerStatusEvent(bool IsError, string Description)
        {
            EventHandler<ServerStatusArgs> handler = ServerStatusEvent;
            if (handler != null) handler(this, new ServerStatusArgs(IsRunning, IsError, Description));
        }

        public event EventHandler<ClientStatusArgs> ClientStatusEvent;
        private void NotifyClientStatusEvent(ClientStatusArgs.EventType eventType, int clientId, List<byte> clientData = null)
        {
            EventHandler<ClientStatusArgs> handler = ClientStatusEvent;
            if (handler != null) handler(this, new ClientStatusArgs(eventType, clientId, clientData));
        }

        public event EventHandler<DebugStatusArgs> DebugStatusEvent;
        private void NotifyDebugStatusEvent(bool IsError, string Description)
        {
            EventHandler<DebugStatusArgs> handler = DebugStatusEvent;
            if (handler != null) handler(this, new DebugStatusArgs(IsRunning, IsError, Description));
        }

        /// <summary>
        /// Returns at once; bind and listen errors appear later as events raised from the listening
        /// thread.
        /// </summary>
        public void Start()
        {
            connectionListenerThread = new Thread(new ThreadStart(StartListening));
            connectionListenerThread.Start();
        }

        /// <summary>
        /// Closing the listener completes the pending accept. Its callback releases the loop, whose
        /// next BeginAccept on the closed socket throws and ends StartListening through its catch.
        /// If Start has not run, listener is null and the failure is reported only as a debug
        /// event.
        /// </summary>
        public void Stop()
        {
            try
            { 
                listener.Close();
            }
            catch (Exception e)
            {
                NotifyDebugStatusEvent(true, "Stop():Exception: " + e.ToString());
            }
            Thread.Sleep(100);

            try
            { 
            // Close all client sockets. Closing one ends its receive, whose callback removes it
            // from the list, so the loop runs over a copy.
                List<ClientState> clients;
                lock (ClientList) clients = ClientList.ToList();
                foreach (ClientState cs in clients)
                {
                    cs.workSocket.Close();
                }
            }
            catch (Exception e)
            {
                NotifyDebugStatusEvent(true, "Stop():Exception: " + e.ToString());
            }
            NotifyServerStatusEvent(false, "Server stopped.");
        }

        ////////////////////////////////////////////////////////////////////////////////////
        // Async send to client
        ////////////////////////////////////////////////////////////////////////////////////
        public void Send(int ClientId, byte[] Message)
        {
            ClientState cs;
            // The lookup happens under the lock and the send outside it; an unknown id, such as
            // one already removed, only raises a debug event.
            lock (ClientList) cs = ClientList.Find(x => x.id == ClientId);
            if (cs != null)
            {
                Send(cs.workSocket, Message);
            }
            else
            {
                NotifyDebugStatusEvent(false, "Send failed, can't find client.");
            }
        }



        ////////////////////////////////////////////////////////////////////////////////////
        // Get Connection details
        ////////////////////////////////////////////////////////////////////////////////////
        public string GetLocalIp()
        {
            if (IsRunning)
            {
                IPEndPoint localPoint = (IPEndPoint)(listener.LocalEndPoint);
                return localPoint.Address.ToString();
            }
            else return "unknown";
        }

        public string GetLocalPort()
        {
            if (IsRunning)
            {
                IPEndPoint localPoint = (IPEndPoint)(listener.LocalEndPoint);
                return localPoint.Port.ToString();
            }
            else return "unknown";
        }



        public string GetClientIp(int ClientId)
        {
            ClientState cs;
            // Returns "Local Host" when the remote address equals the connection's own local
            // address, "unknown" when the socket has no remote end point, and "unknown client"
            // when the id is not in the list.
            lock (ClientList) cs = ClientList.Find(x => x.id == ClientId);
            if (cs != null)
            {
                IPEndPoint remotePoint = (IPEndPoint)(cs.workSocket.RemoteEndPoint);
                IPEndPoint localPoint = (IPEndPoint)(cs.workSocket.LocalEndPoint);
                if (remotePoint != null)
                {
                    if (localPoint.Address.Equals(remotePoint.Address)) return "Local Host";
                    else return remotePoint.Address.ToString();
                }
                else
                    return "unknown";
            }
            else return "unknown client";
        }

        public string GetClientPort(int ClientId)
        {
            ClientState cs;
            lock (ClientList) cs = ClientList.Find(x => x.id == ClientId);
            if (cs != null)
            {
                IPEndPoint remotePoint = (IPEndPoint)(cs.workSocket.RemoteEndPoint);
                if (remotePoint != null)
                {
                    return remotePoint.Port.ToString();
                }
                else
                    return "unknown";
            }
            else return "unknown client";
        }




        ////////////////////////////////////////////////////////////////////////////////////
        // Async server
        ////////////////////////////////////////////////////////////////////////////////////
        private void StartListening()
        {
            // Get IP address
            IPHostEntry ipHostInfo = Dns.GetHostEntry(Dns.GetHostName());
            int index = -1;
            for (int i = 0; i < ipHostInfo.AddressList.Length; ++i)
            {
                if (ipHostInfo.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                {
                    index = i;
                }
            }
            IPAddress ipAddress;
            if (index != -1) ipAddress = ipHostInfo.AddressList[index];
            else ipAddress = ipHostInfo.AddressList[0];


            IPEndPoint localEndPoint = new IPEndPoint(ipAddress, port);
            listener = new Socket(ipAddress.AddressFamily, SocketType.Stream, protocolType);

            NotifyDebugStatusEvent(false, "Start listening on: ip=" + localEndPoint.Address.ToString() + ", Port=" + localEndPoint.Port);

            try
            {
                listener.Bind(localEndPoint);
                // Up to 100 pending connections may queue before being accepted.
                listener.Listen(100);

                NotifyServerStatusEvent(false, "Server started.");

                // Each pass resets allDone, starts an accept and waits. The accept callback sets
                // allDone, so only one accept is outstanding and the next begins as soon as a
                // client is taken.
                while (true)
                {
                    allDone.Reset();
                    NotifyDebugStatusEvent(false, "Begin waiting for next client to connect.");
                    listener.BeginAccept(new AsyncCallback(NewClientConnectingCallback), listener);
                    allDone.WaitOne();
                }
            }
            catch (Exception e)
            {
                // Notifies first, then aborts the thread this method runs on.
                NotifyDebugStatusEvent(true, "StartListening():Exception: " + e.ToString());
                NotifyServerStatusEvent(false, "Server stopped.");
                connectionListenerThread.Abort();
            }
        }

        private void NewClientConnectingCallback(IAsyncResult ar)
        {
            try
            {

                // Signal the main thread to continue.
                allDone.Set();

                // Get the socket that handles the client request.
                Socket listener = (Socket)ar.AsyncState;
                // EndAccept runs after allDone is released, so a failing accept, such as one after
                // Stop, is reported here while the loop has already moved on.
                Socket handler = listener.EndAccept(ar);

                // Create the state object for the async receive.
                ClientState cs = new ClientState();
                cs.workSocket = handler;
                // Interlocked keeps ids distinct even if accept callbacks overlap.
                cs.id = Interlocked.Increment(ref clientUniqueId);
                lock (ClientList) ClientList.Add(cs);
                NotifyDebugStatusEvent(false, "New Client (id=" + cs.id + ") remote-endpoint=" + handler.RemoteEndPoint.ToString());
                // NEW_CLIENT is raised before the timer and the receive start, so a subscriber can
                // set up its handling for this id before any data event arrives.
                NotifyClientStatusEvent(ClientStatusArgs.EventType.NEW_CLIENT, cs.id, null);



                //Start the Timeout timer
                if (ClientHeartbeatMs > 0)
                {
                    // The timer fires once after the delay unless ReadCallback pushes the due time
                    // back; with 3000 ms, for example, a client that sends nothing for 3 s is shut
                    // down.
                    cs.timeoutTimer = new Timer(new TimerCallback(TimeoutTimerElapsedCallback), cs, ClientHeartbeatMs, System.Threading.Timeout.Infinite);
                }
                else //on long timeout (5s) if heartbeat = 0
                {
                    cs.timeoutTimer = new Timer(new TimerCallback(TimeoutTimerElapsedCallback), cs, 5000, System.Threading.Timeout.Infinite);
                }


                //To start receiving data from client
                handler.BeginReceive(cs.buffer, 0, ClientState.BufferSize, SocketFlags.None, new AsyncCallback(ReadCallback), cs);
            }
            catch (Exception e)
            {
                NotifyDebugStatusEvent(true, "AcceptCallback():Exception: " + e.ToString());
            }
        }

        private void TimeoutTimerElapsedCallback(Object state)
        {
            // With heartbeat zero, the 5000 ms timer still fires but does nothing here, and it is
            // not re-armed until data arrives.
            if (ClientHeartbeatMs > 0)
            {
                ShutdownAndRemoveClient((ClientState)state);
            }
        }

        private void ReadCallback(IAsyncResult ar)
        {          
            ClientState cs = (ClientState)ar.AsyncState;
            try
            {
                Socket handler = cs.workSocket;
                int bytesRead = handler.EndReceive(ar);

                if (bytesRead > 0)
                {                    
                    // The bytes are copied out because cs.buffer is reused by the next
                    // BeginReceive below.
                    List<byte> temp = new List<byte>();
                    for (int i = 0; i < bytesRead; ++i) temp.Add(cs.buffer[i]);
                    NotifyClientStatusEvent(ClientStatusArgs.EventType.NEW_DATA_FROM_CLIENT, cs.id, temp);
                    
                    //Restart the Timer
                    if (ClientHeartbeatMs > 0)
                    {
                        // Each data arrival restarts the inactivity countdown from the full
                        // interval.
                        cs.timeoutTimer.Change(ClientHeartbeatMs, Timeout.Infinite);
                    }
                    else //on long timeout (5s) if heartbeat = 0
                    {
                        cs.timeoutTimer.Change(5000, Timeout.Infinite);                        
                    }

                    //Continue receiving next bytes
                    handler.BeginReceive(cs.buffer, 0, ClientState.BufferSize, SocketFlags.None, new AsyncCallback(ReadCallback), cs);                    
                }
                else
                {                    
                    //check if client still connected to socket using Poll.
                    if (handler.Poll(1, SelectMode.SelectRead))
                    {
                        // Zero bytes together with Poll reporting readable is taken as the peer
                        // having closed, so the client is shut down and CLIENT_LOST is raised.
                        ShutdownAndRemoveClient(cs); 
                    }
                    else //Client still connected, restart the Timeout timer
                    {
                        if (ClientHeartbeatMs > 0)
                        {
                            cs.timeoutTimer.Change(ClientHeartbeatMs, Timeout.Infinite);
                        }
                        else //on long timeout (5s) if heartbeat = 0
                        {
                            cs.timeoutTimer.Change(5000, Timeout.Infinite);
                        }
                                          
                        // The socket is still open after an empty read, so the countdown is
                        // re-armed and receiving continues.
                        handler.BeginReceive(cs.buffer, 0, ClientState.BufferSize, SocketFlags.None, new AsyncCallback(ReadCallback), cs);
                    }
                }
            }
            catch (Exception e)
            {
                // Here CLIENT_LOST is raised before removal; removeClient closes the socket and
                // disposes the timer.
                NotifyClientStatusEvent(ClientStatusArgs.EventType.CLIENT_LOST, cs.id, null);
                NotifyDebugStatusEvent(true, "ReadCallback():Exception: " + e.ToString());
                // Closing a socket that has a receive pending ends that receive here as well; if
                // ShutdownAndRemoveClient already removed the entry, removeClient finds nothing
                // and leaves the list unchanged.
                removeClient(cs);
            }
        }

        /// <summary>
        /// Used for timeouts and peer closes, and looks up the client by id so an entry already
        /// removed is skipped. CLIENT_LOST is raised while ClientList is locked, so handlers run
        /// under the lock and other threads that need the list wait until the handlers return.
        /// </summary>
        private void ShutdownAndRemoveClient(ClientState state)
        {
            lock (ClientList)
            {
                int index = ClientList.FindIndex(x => x.id == state.id);
                if (index >= 0)
                {
                    ClientList[index].timeoutTimer.Dispose();

                    Socket workSocket = ClientList[index].workSocket;
                    // A socket already closed by Stop, or whose peer vanished, may refuse the
                    // shutdown; it is closed and removed all the same.
                    try
                    {
                        workSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception e)
                    {
                        NotifyDebugStatusEvent(true, "ShutdownAndRemoveClient():Exception: " + e.ToString());
                    }
                    workSocket.Close();

                    NotifyClientStatusEvent(ClientStatusArgs.EventType.CLIENT_LOST, state.id, null);
                    ClientList.RemoveAt(index);
                    NotifyDebugStatusEvent(false, "Removed from list Client id=(" + state.id + ")");
                }
            }
        }

        /// <summary>
        /// Does the same removal as ShutdownAndRemoveClient but without Shutdown and without
        /// raising CLIENT_LOST, which its caller raises itself.
        /// </summary>
        private void removeClient(ClientState state)
        {
            lock (ClientList)
            {
                int index = ClientList.FindIndex(x => x.id == state.id);
                if (index >= 0)
                {
                    ClientList[index].timeoutTimer.Dispose();
                    ClientList[index].workSocket.Close();
                    ClientList.RemoveAt(index);
                    NotifyDebugStatusEvent(false, "Removed from list Client id=(" + state.id + ")");
                }
            }
        }

        private void Send(Socket handler, byte[] byteData)
        {
            // Completion is handled by SendCallback on another thread; failures there become debug
            // events and do not reach the caller of Send.
            handler.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), handler);
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket)ar.AsyncState;
                int bytesSent = handler.EndSend(ar);
                NotifyDebugStatusEvent(false, "Sent " + bytesSent + " bytes to client.");
            }
            catch (Exception e)
            {
                NotifyDebugStatusEvent(true, "SendCallback():Exception: " + e.ToString());
            }
        }



        /// <summary>
        /// Per-client state handed to every receive and timer callback for that client.
        /// </summary>
        private class ClientState
        {   
            public int id;
            public Socket workSocket = null;
            public const int BufferSize = 1024;
            /// <summary>
            /// One buffer per client, filled by each receive in turn; a receive takes at most
            /// BufferSize bytes, so a larger message can arrive as several NEW_DATA_FROM_CLIENT
            /// events.
            /// </summary>
            public byte[] buffer = new byte[BufferSize];
                     
            public System.Threading.Timer timeoutTimer;

        }
    }

}
