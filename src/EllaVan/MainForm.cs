/*
 * Keeps the list of open device connections and routes their traffic to the views. Devices from
 * the COM port dialog, Bluetooth or the TCP socket server go through addDevice, which subscribes
 * to their events and adds a connection control only after TryConnect succeeds. A device that
 * reports CONNECTED is sent a discovery message. Its incoming bytes are handled on the UI thread
 * and split by ProtocolXmlTranslator into feature specs, target info, feature-list changes and
 * value events, which feed the dashboard and the log window. Removing or reloading a device clears
 * it from both views, so the connections list and the views stay in step.
 */
using DorraVia.Drasavan.Features;
using DorraVia.Drasavan.TargetSystem;
using DorraVia.ProtocolTranslator;
using EllaVan.Features.UserControls;
using EllaVan.ProtocolTranslator;
using EllaVan.SerialConnection;
using EllaVan.UserSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace EllaVan
{
    /// <summary>
    /// The main window: joins every connection's bytes to the protocol, the dashboard and the log
    /// window.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Shared with the dashboard and with every FeatureContext and SettingsDialog built here,
        /// so a settings change reaches all of them.
        /// </summary>
        private readonly UserSettingsManager userSettingsManager = new UserSettingsManager();
        /// <summary>
        /// A single log window for the whole run; it is hidden rather than closed, so the features
        /// it holds survive between openings.
        /// </summary>
        private readonly FeatureLogChartForm featureLogChartForm = new FeatureLogChartForm();
        /// <summary>
        /// One control per connected device; its SerialDevice is how incoming data, socket clients
        /// and free indexes are matched back to a connection.
        /// </summary>
        private readonly List<UserControlSerialConnection> connections = new List<UserControlSerialConnection>();
        /// <summary>
        /// Null while the server is off; the tool button toggles between null and a started server.
        /// </summary>
        internal SocketServer socketServer;

        public MainForm()
        {
            // The socket server and mode buttons get their image and text from updateToolButtons,
            // not from the designer code.
            InitializeComponent();
            dashboard.UserSettingsManager = userSettingsManager;
            featureLogChartForm.FormClosing += FeatureLogChartForm_FormClosing;
            updateToolButtons();
        }

        #region Devices

        /// <summary>
        /// Returns the smallest index not yet used by a connection, so indexes freed by removal are
        /// reused; with devices 0, 1 and 3 open it returns 2.
        /// </summary>
        private int nextFreeIndex()
        {
            int index = 0;
            while (connections.Any(x => x.SerialDevice.Index == index)) index++;
            return index;
        }

        /// <summary>
        /// The connection control is added after TryConnect, which names a Bluetooth device.
        /// </summary>
        private void addDevice(SerialDevice device)
        {
            // Handlers are attached before TryConnect so that a status change raised while
            // connecting already triggers the discovery message.
            device.StatusChanged += Device_StatusChanged;
            device.DataReceived += Device_DataReceived;
            if (!device.TryConnect())
            {
                // On failure the handlers are taken off again and no control is made; the message
                // box appears only when the device set a non-empty error text.
                device.StatusChanged -= Device_StatusChanged;
                device.DataReceived -= Device_DataReceived;
                if (!string.IsNullOrEmpty(device.ErrorMessage)) MessageBox.Show(this, device.ErrorMessage);
                return;
            }

            var uc = new UserControlSerialConnection(device);
            uc.RemoveMeEvent += Connection_RemoveMeEvent;
            uc.HideTargetEvent += Connection_HideTargetEvent;
            uc.ReloadTargetEvent += Connection_ReloadTargetEvent;
            connections.Add(uc);
            flowLayoutPanelConnections.Controls.Add(uc);
        }

        /// <summary>
        /// Detaches the device's handlers first, so no new data is queued for a connection that is
        /// being removed.
        /// </summary>
        private void removeConnection(UserControlSerialConnection uc)
        {
            uc.SerialDevice.StatusChanged -= Device_StatusChanged;
            uc.SerialDevice.DataReceived -= Device_DataReceived;
            dashboard.Remove(uc.SerialDevice);
            featureLogChartForm.Remove(uc.SerialDevice);
            connections.Remove(uc);
            flowLayoutPanelConnections.Controls.Remove(uc);
        }

        /// <summary>
        /// Clears the device's features from both views and asks for them again; feature specs that
        /// arrive afterwards are added back by processData.
        /// </summary>
        private void reloadTarget(UserControlSerialConnection uc)
        {
            dashboard.Remove(uc.SerialDevice);
            featureLogChartForm.Remove(uc.SerialDevice);
            sendDiscovery(uc.SerialDevice);
        }

        private static void sendDiscovery(SerialDevice device)
        {
            var msg = ProtocolXmlTranslator.GetDiscoveryMsg();
            device.Write(msg.ToArray(), 0, msg.Count);
        }

        /// <summary>
        /// Discovery is sent on every change to CONNECTED, including the first connection made
        /// inside TryConnect.
        /// </summary>
        private void Device_StatusChanged(object sender, EventArgs e)
        {
            var device = (SerialDevice)sender;
            if (device.Status == SerialDevice.STATUS.CONNECTED) sendDiscovery(device);
        }

        /// <summary>
        /// BeginInvoke queues processData on the UI thread without waiting, since processData
        /// changes dashboard and log window controls.
        /// </summary>
        private void Device_DataReceived(object sender, EventArgs e)
        {
            BeginInvoke(new Action(() => processData((SerialDevice)sender)));
        }

        /// <summary>
        /// Data queued before a removal can still arrive here; if the device has no connection any
        /// more, it is dropped.
        /// </summary>
        private void processData(SerialDevice device)
        {
            var uc = connections.Find(x => x.SerialDevice == device);
            if (uc == null) return;

            List<byte> msg;
            ProtocolXmlTranslator.RESULT result;
            // ProcessData is called until it reports NOT_COMPLETE, so every complete message in
            // the buffer is handled in one pass; results other than the four below are passed
            // over.
            while ((result = ProtocolXmlTranslator.ProcessData(device, out msg)) != ProtocolXmlTranslator.RESULT.NOT_COMPLETE)
            {
                string error;
                if (result == ProtocolXmlTranslator.RESULT.FEATURE_XML_SPEC)
                {
                    FeatureRootElement root;
                    // A spec that fails to parse is skipped without a message.
                    if (XmlProcessor.TryXmlToFeature(Encoding.UTF8.GetString(msg.ToArray()), out root, out error))
                    {
                        device.TargetSystem.Features.Add(root.Feature);
                        // A hidden device still records the feature and logs it; only its
                        // dashboard entry is left out.
                        if (!device.IsHidden) dashboard.Add(new FeatureContext(device, userSettingsManager), root.Feature);
                        featureLogChartForm.Add(root.Feature, device);
                    }
                }
                else if (result == ProtocolXmlTranslator.RESULT.TARGET_INFO_XML)
                {
                    TargetInformation info;
                    if (TargetInformationXml.tryXmlTranslate(Encoding.UTF8.GetString(msg.ToArray()), out info, out error))
                        device.TargetSystem.TargetInformation = info;
                }
                else if (result == ProtocolXmlTranslator.RESULT.FEATURE_LIST_CHANGED)
                {
                    // The control is reloaded first, then the old features are cleared and
                    // discovery is sent again.
                    uc.Reload();
                    reloadTarget(uc);
                }
                else if (result == ProtocolXmlTranslator.RESULT.VALUE_EVENT)
                {
                    dashboard.ProcessMessage(msg, device);
                    featureLogChartForm.ProcessMessage(msg, device);
                }
            }
        }

        private void Connection_RemoveMeEvent(object sender, EventArgs e) { removeConnection((UserControlSerialConnection)sender); }

        /// <summary>
        /// Hiding only takes the device off the dashboard; its log window entries stay.
        /// </summary>
        private void Connection_HideTargetEvent(object sender, EventArgs e) { dashboard.Remove(((UserControlSerialConnection)sender).SerialDevice); }

        private void Connection_ReloadTargetEvent(object sender, EventArgs e) { reloadTarget((UserControlSerialConnection)sender); }

        private void comPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog, but the SerialPort it built is handed on to the
            // new device first.
            using (var dialog = new ComPortDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    addDevice(new SerialDeviceComPort(this, nextFreeIndex(), dialog.SerialPort));
            }
        }

        private void bluetoothToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addDevice(new SerialDeviceBluetooth(this, nextFreeIndex()));
        }

        #endregion

        #region Socket server

        /// <summary>
        /// The server is built from the settings at start time; a port or heartbeat changed later
        /// takes effect only after stopping and starting it again.
        /// </summary>
        private void toolStripButtonSocketServer_Click(object sender, EventArgs e)
        {
            if (socketServer == null)
            {
                socketServer = new SocketServer(userSettingsManager.SocketServerSettings.PortNumber, ProtocolType.Tcp, userSettingsManager.SocketServerSettings.ClientHeartBeat);
                socketServer.ClientStatusEvent += SocketServer_ClientStatusEvent;
                socketServer.Start();
            }
            else
            {
                socketServer.Stop();
                socketServer = null;
            }
            updateToolButtons();
        }

        /// <summary>
        /// Client events are marshalled with BeginInvoke, since addDevice and removeConnection
        /// touch form controls.
        /// </summary>
        private void SocketServer_ClientStatusEvent(object sender, SocketServer.ClientStatusArgs e)
        {
            var server = (SocketServer)sender;
            if (e.eventType == SocketServer.ClientStatusArgs.EventType.NEW_CLIENT)
            {
                BeginInvoke(new Action(() => addDevice(new SerialDeviceSocket(this, nextFreeIndex(), server, e.clientId))));
            }
            else if (e.eventType == SocketServer.ClientStatusArgs.EventType.CLIENT_LOST)
            {
                BeginInvoke(new Action(() =>
                {
                    // A lost client is matched by clientId among socket devices only; if no
                    // connection has it, nothing happens.
                    var uc = connections.Find(x => x.SerialDevice is SerialDeviceSocket socket && socket.clientId == e.clientId);
                    if (uc != null)
                    {
                        uc.SerialDevice.Disconnect();
                        removeConnection(uc);
                    }
                }));
            }
        }

        #endregion

        #region Tool buttons

        /// <summary>
        /// Reflects whether socketServer is null and the dashboard's edit mode; the tooltip shows
        /// the LAN address and the port from the settings.
        /// </summary>
        private void updateToolButtons()
        {
            toolStripButtonSocketServer.Image = socketServer != null ? Properties.Resources.imgMainSocketServerON : Properties.Resources.imgMainSocketServerOFF;
            toolStripButtonSocketServer.Text = socketServer != null ? "Server ON" : "Server OFF";
            toolStripButtonSocketServer.ToolTipText = "Socket server " + NetworkHelper.IPAddressLAN + ":" + userSettingsManager.SocketServerSettings.PortNumber;
            toolStripButtonMode.Image = dashboard.IsEditMode ? Properties.Resources.imgMainBtnModeRun : Properties.Resources.imgMainBtnModeEdit;
            toolStripButtonMode.Text = dashboard.IsEditMode ? "Run mode" : "Edit mode";
        }

        private void toolStripButtonMode_Click(object sender, EventArgs e)
        {
            dashboard.IsEditMode = !dashboard.IsEditMode;
            updateToolButtons();
        }

        private void toolStripButtonRefresh_Click(object sender, EventArgs e) { dashboard.ReLoad(); }

        private void toolStripButtonLogWindow_Click(object sender, EventArgs e) { featureLogChartForm.Show(); featureLogChartForm.BringToFront(); }

        /// <summary>
        /// Close reasons other than the user's, such as the application exiting, are let through.
        /// </summary>
        private void FeatureLogChartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // One log window for the program's life: closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                featureLogChartForm.Hide();
            }
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            using (var dialog = new SettingsDialog(userSettingsManager))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) dashboard.ReLoad();
            }
            // Called after the dialog whether or not OK was pressed, since the socket port in the
            // tooltip may have changed or been reloaded.
            updateToolButtons();
        }

        /// <summary>
        /// Saves the settings, stops the server if running and disconnects every open device before
        /// the window goes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            userSettingsManager.Save();
            if (socketServer != null) socketServer.Stop();
            foreach (var uc in connections) uc.SerialDevice.Disconnect();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill dashboard is added to Controls before the panel and tool strip, so it takes
        /// only the space left after those two dock to the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.comPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bluetoothToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSocketServer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLogWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.flowLayoutPanelConnections = new System.Windows.Forms.FlowLayoutPanel();
            this.dashboard = new DorraVia.Drasavan.Features.UserControlFeatureDashBoard();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonAdd,
            this.toolStripButtonSocketServer,
            this.toolStripButtonMode,
            this.toolStripButtonRefresh,
            this.toolStripButtonLogWindow,
            this.toolStripButtonSettings});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1000, 39);
            this.toolStripMain.TabIndex = 0;
            // 
            // toolStripDropDownButtonAdd
            // 
            this.toolStripDropDownButtonAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comPortToolStripMenuItem,
            this.bluetoothToolStripMenuItem});
            this.toolStripDropDownButtonAdd.Image = global::EllaVan.Properties.Resources.imgMainBtnAddConnection;
            this.toolStripDropDownButtonAdd.Name = "toolStripDropDownButtonAdd";
            this.toolStripDropDownButtonAdd.Text = "Add connection";
            // 
            // comPortToolStripMenuItem
            // 
            this.comPortToolStripMenuItem.Name = "comPortToolStripMenuItem";
            this.comPortToolStripMenuItem.Text = "COM port...";
            this.comPortToolStripMenuItem.Click += new System.EventHandler(this.comPortToolStripMenuItem_Click);
            // 
            // bluetoothToolStripMenuItem
            // 
            this.bluetoothToolStripMenuItem.Name = "bluetoothToolStripMenuItem";
            this.bluetoothToolStripMenuItem.Text = "Bluetooth...";
            this.bluetoothToolStripMenuItem.Click += new System.EventHandler(this.bluetoothToolStripMenuItem_Click);
            // 
            // toolStripButtonSocketServer
            // 
            this.toolStripButtonSocketServer.Name = "toolStripButtonSocketServer";
            this.toolStripButtonSocketServer.Click += new System.EventHandler(this.toolStripButtonSocketServer_Click);
            // 
            // toolStripButtonMode
            // 
            this.toolStripButtonMode.Name = "toolStripButtonMode";
            this.toolStripButtonMode.Click += new System.EventHandler(this.toolStripButtonMode_Click);
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.Image = global::EllaVan.Properties.Resources.imgMainBtnRefreshFeatures;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Text = "Refresh features";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            // 
            // toolStripButtonLogWindow
            // 
            this.toolStripButtonLogWindow.Image = global::EllaVan.Properties.Resources.imgMainBtnOpenLogWindow;
            this.toolStripButtonLogWindow.Name = "toolStripButtonLogWindow";
            this.toolStripButtonLogWindow.Text = "Logging and charts";
            this.toolStripButtonLogWindow.Click += new System.EventHandler(this.toolStripButtonLogWindow_Click);
            // 
            // toolStripButtonSettings
            // 
            this.toolStripButtonSettings.Image = global::EllaVan.Properties.Resources.imgGeneralSettings;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.Text = "Settings";
            this.toolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // flowLayoutPanelConnections
            // 
            this.flowLayoutPanelConnections.AutoSize = true;
            this.flowLayoutPanelConnections.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelConnections.Location = new System.Drawing.Point(0, 39);
            this.flowLayoutPanelConnections.MinimumSize = new System.Drawing.Size(0, 49);
            this.flowLayoutPanelConnections.Name = "flowLayoutPanelConnections";
            this.flowLayoutPanelConnections.Size = new System.Drawing.Size(1000, 49);
            this.flowLayoutPanelConnections.TabIndex = 1;
            // 
            // dashboard
            // 
            this.dashboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboard.Location = new System.Drawing.Point(0, 88);
            this.dashboard.Name = "dashboard";
            this.dashboard.Size = new System.Drawing.Size(1000, 612);
            this.dashboard.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.dashboard);
            this.Controls.Add(this.flowLayoutPanelConnections);
            this.Controls.Add(this.toolStripMain);
            this.Icon = global::EllaVan.Properties.Resources.iconApplication;
            this.Name = "MainForm";
            this.Text = "EllaVan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.ToolStrip toolStripMain;
        internal System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonAdd;
        internal System.Windows.Forms.ToolStripMenuItem comPortToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem bluetoothToolStripMenuItem;
        internal System.Windows.Forms.ToolStripButton toolStripButtonSocketServer;
        internal System.Windows.Forms.ToolStripButton toolStripButtonMode;
        internal System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        internal System.Windows.Forms.ToolStripButton toolStripButtonLogWindow;
        internal System.Windows.Forms.ToolStripButton toolStripButtonSettings;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelConnections;
        internal DorraVia.Drasavan.Features.UserControlFeatureDashBoard dashboard;

        #endregion
    }
}
