/*
 * End-to-end tests of the main window's socket server over loopback, with a TcpClient acting as
 * the device. The constructor picks a free port, starts the server through its tool bar button and
 * connects. Helpers send frames as the device, wait for frames from the program and answer the
 * program's discovery request with target information and two features. Every wait runs through
 * PumpUntil, which keeps the window's message loop running on the test thread. Dispose resets the
 * user settings and saves them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;
using DorraVia.ProtocolTranslator;
using EllaVan.SerialConnection;
using Xunit;

namespace EllaVan.Tests
{
    /// <summary>
    /// The socket server end to end on this machine: the main window's server, a TcpClient as
    /// the device.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private readonly MainForm form;
        private readonly TcpClient client = new TcpClient();
        private readonly List<byte> fromProgram = new List<byte>();

        public MainFormTests()
        {
            new UserSettings.UserSettingsManager().ResetAllToDefaults();
            // Binding to port 0 lets the OS choose a free port. That port is stored in the
            // settings and the listener is stopped, so the server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Properties.Settings.Default.SocketServer_PortNumber = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The heartbeat is set to 0 before MainForm is built, so the form reads it at
            // construction.
            Properties.Settings.Default.SocketServer_ClientHeartbeat = 0;

            form = new MainForm();
            form.Show();
            form.toolStripButtonSocketServer.PerformClick();
            // The client may connect only once the server reports it is running. Connecting
            // earlier could be refused.
            PumpUntil(() => form.socketServer.IsRunning);
            client.Connect(form.socketServer.GetLocalIp(), Properties.Settings.Default.SocketServer_PortNumber);
        }

        public void Dispose()
        {
            client.Close();
            form.Close();
            // The settings are reset before Save, so the test's port and heartbeat are not the
            // values left stored.
            new UserSettings.UserSettingsManager().ResetAllToDefaults();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Checks the condition about every 10 ms, calling Application.DoEvents in between so the
        /// form created on this thread can handle its messages. The wait fails the test with "timed
        /// out" once timeoutMs has passed, 10 s by default.
        /// </summary>
        internal static void PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void send(byte id, byte subId, string text)
        {
            // Frames the text as a CommandText with the given Id and SubId, the way a device would
            // send it.
            var frame = ProtocolXmlTranslator.GetMsg(new CommandText { Id = id, SubId = subId }, text).ToArray();
            client.GetStream().Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Waits for the given frame from the program, dropping what came before it.
        /// </summary>
        private void expect(List<byte> frame)
        {
            // Bytes that arrive but do not match stay in fromProgram, so a frame split over
            // several reads is still found on a later pass.
            PumpUntil(() =>
            {
                while (client.Available > 0) fromProgram.Add((byte)client.GetStream().ReadByte());
                for (int i = 0; i + frame.Count <= fromProgram.Count; i++)
                {
                    if (fromProgram.Skip(i).Take(frame.Count).SequenceEqual(frame))
                    {
                        // Everything up to and including the match is dropped. For example, with
                        // [9, 2, 3, 5] and frame [2, 3], the match is at i = 1, three bytes go and
                        // [5] is left for the next expect.
                        fromProgram.RemoveRange(0, i + frame.Count);
                        return true;
                    }
                }
                return false;
            });
        }

        private void answerDiscovery()
        {
            // The program opens with a discovery request, and the replies below are sent only
            // after it arrives.
            expect(ProtocolXmlTranslator.GetDiscoveryMsg());
            send(0x77, 0x03, "<Info><N>Robot</N><V>1.0</V></Info>");
            // The 77 03 reply carries target info, and each 77 02 reply carries one feature spec:
            // an EventInt32 with Id 3 and a CommandBool with Id 4.
            send(0x77, 0x02, "<F><Ei><I>3</I><Is>1</Is><N>Count</N><Mn>0</Mn><Mx>100</Mx></Ei></F>");
            send(0x77, 0x02, "<F><Cb><I>4</I><Is>1</Is><N>Pump</N></Cb></F>");
            // Discovery is complete once both features have dashboard controls.
            PumpUntil(() => form.dashboard.UcFeatureList.Count == 2);
        }

        /// <summary>
        /// Single throws if there is not exactly one connection control, so tests that add clients
        /// count the controls instead.
        /// </summary>
        private UserControlSerialConnection connection { get { return form.flowLayoutPanelConnections.Controls.OfType<UserControlSerialConnection>().Single(); } }

        [Fact]
        public void SocketClientBecomesConnectionWithControlsValuesAndCommands()
        {
            answerDiscovery();
            Assert.Equal("Robot", connection.SerialDevice.TargetSystem.TargetInformation.Name);
            Assert.Equal(2, connection.SerialDevice.TargetSystem.Features.Count);

            var count = form.dashboard.UcFeatureList.OfType<UserControlEventInt32>().Single();
            // A CommandInt32 frame with Id 3 and SubId 1 carries the value that the EventInt32
            // control with the same ids shows.
            var frame = ProtocolXmlTranslator.GetMsg(new CommandInt32 { Id = 3, SubId = 1 }, 42).ToArray();
            client.GetStream().Write(frame, 0, frame.Length);
            PumpUntil(() => count.Value == 42);

            // Only the given part of a buffer goes out.
            connection.SerialDevice.Write(new byte[] { 1, 2, 3, 4 }, 1, 2);
            form.dashboard.UcFeatureList.OfType<UserControlCommandBool>().Single().SendCommand(true);
            // Bytes 2 and 3, which are offset 1 and count 2 of the buffer, must come first and be
            // followed at once by the CommandBool frame.
            expect(new List<byte> { 2, 3 }.Concat(ProtocolXmlTranslator.GetMsg(new CommandBool { Id = 4, SubId = 1 }, true)).ToList());

            client.Close();
            // When the device closes its socket, its connection control goes away and its features
            // leave the dashboard.
            PumpUntil(() => form.flowLayoutPanelConnections.Controls.Count == 0);
            Assert.Empty(form.dashboard.UcFeatureList);
        }

        [Fact]
        public void StopClosesEveryClientAndABusyPortReportsTheServerStopped()
        {
            var clients = Enumerable.Range(0, 20).Select(i => new TcpClient(form.socketServer.GetLocalIp(), Properties.Settings.Default.SocketServer_PortNumber)).ToList();
            // There are 21 connections: these 20 clients plus the one the constructor opened.
            PumpUntil(() => form.flowLayoutPanelConnections.Controls.Count == 21);

            var second = new SocketServer(Properties.Settings.Default.SocketServer_PortNumber, ProtocolType.Tcp, 0);
            SocketServer.ServerStatusArgs status = null;
            second.ServerStatusEvent += (s, e) => status = e;
            second.Start();
            PumpUntil(() => status != null);
            // A second server on the port already in use reports through ServerStatusEvent that it
            // is not running.
            Assert.False(status.IsRunning);

            // A second click on the tool bar button stops the server.
            form.toolStripButtonSocketServer.PerformClick();
            foreach (var c in clients)
            {
                c.ReceiveTimeout = 5000; // a client left open makes Read throw
                // Read returns 0 only when the server has closed the connection, so each client
                // reads until that point.
                while (c.GetStream().Read(new byte[100], 0, 100) > 0) { }
                c.Close();
            }
            PumpUntil(() => form.flowLayoutPanelConnections.Controls.Count == 0);
        }

        [Fact]
        public void HideAndReloadTarget()
        {
            answerDiscovery();
            // Hiding the target removes its features from the dashboard but keeps the connection.
            connection.ContextMenuStrip.Items["hideTargetToolStripMenuItem"].PerformClick();
            Assert.Empty(form.dashboard.UcFeatureList);
            Assert.True(connection.SerialDevice.IsHidden);

            connection.ContextMenuStrip.Items["reloadTargetToolStripMenuItem"].PerformClick();
            Assert.False(connection.SerialDevice.IsHidden);
            // Reload unhides the device and empties its feature list. The program then asks for
            // discovery again, which answerDiscovery answers.
            Assert.Empty(connection.SerialDevice.TargetSystem.Features);
            answerDiscovery();

            // 77 04 from the device reloads in the same way.
            send(0x77, 0x04, "");
            answerDiscovery();
            Assert.Equal(2, connection.SerialDevice.TargetSystem.Features.Count);
        }
    }
}
