using DorraVia.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EllaVan.SerialConnection
{
    public class UserControlSerialConnection : UserControl
    {
        private SerialDevice serialDevice = null;
        public SerialDevice SerialDevice
        {
            get { return serialDevice; }
            private set
            {
                if (value != null)
                {
                    serialDevice = value;
                    serialDevice.StatusChanged += SerialConnection_StatusChanged;
                    serialDevice.ErrorEvent += SerialDevice_ErrorEvent;

                    labelName.Text = serialDevice.Name;
                    UpdateStatus(serialDevice.Status);
                }
            }
        }
        private void SerialDevice_ErrorEvent(object sender, SerialDeviceErrorArgs e)
        {
            this.BeginInvoke(new Action(                
                () =>
                {
                    NotifyRemoveMeEvent();

                    MessageBox.Show("Error: " + e.Error_type + Environment.NewLine + e.Description);
                }
                ));
        }
        private void SerialConnection_StatusChanged(object sender, EventArgs e)
        {
            // A link thread may report its end after the window is gone.
            if (IsHandleCreated) this.BeginInvoke(new Action(
                () =>
                {
                    UpdateStatus(serialDevice.Status);
                }
                ));
        }        

        public event EventHandler RemoveMeEvent;
        private void NotifyRemoveMeEvent()
        {            
            EventHandler tempEvent = RemoveMeEvent;
            if (tempEvent != null)
                tempEvent(this, new EventArgs());
        }

        public event EventHandler ReloadTargetEvent;
        private void NotifyReloadTargetEvent()
        {
            EventHandler tempEvent = ReloadTargetEvent;
            if (tempEvent != null)
                tempEvent(this, new EventArgs());
        }

        public event EventHandler HideTargetEvent;
        private void NotifyHideTargetEvent()
        {
            EventHandler tempEvent = HideTargetEvent;
            if (tempEvent != null)
                tempEvent(this, new EventArgs());
        }        

        private bool IsHidden
        {
            get { return serialDevice.IsHidden; }
            set
            {
                serialDevice.IsHidden = value;
                hideTargetToolStripMenuItem.Enabled = !serialDevice.IsHidden;
            }
        }        

        public UserControlSerialConnection(SerialDevice SerialDevice)
        {
            InitializeComponent();

            this.SerialDevice = SerialDevice;
            serialDevice.TargetSystem.HasTargetInformationEvent += TargetSystem_HasTargetInformationEvent;

            UpdateStatus(SerialDevice.Status);
        }

        private void TargetSystem_HasTargetInformationEvent(object sender, EventArgs e)
        {
            UpdateToolTip();
        }

        public void UpdateStatus(SerialDevice.STATUS newStatus)
        {
            if (newStatus == SerialDevice.STATUS.DISCONNECTED)
            {
                if (serialDevice is SerialDeviceBluetooth)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgBluetooth;
                }
                else if (serialDevice is SerialDeviceComPort)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgComPort;
                }
                else if (serialDevice is SerialDeviceSocket)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgSocketClient;
                }
            }
            else if (newStatus == SerialDevice.STATUS.CONNECTION_STARTED)
            {
                if (serialDevice is SerialDeviceBluetooth)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgBluetoothConnecting;
                }
                else if (serialDevice is SerialDeviceComPort)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgComPortConnecting;
                }
                else if (serialDevice is SerialDeviceSocket)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgSocketClientConnecting;
                }
            }
            else if (newStatus == SerialDevice.STATUS.CONNECTED)
            {
                if (serialDevice is SerialDeviceBluetooth)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgBluetoothConnected;
                }
                else if (serialDevice is SerialDeviceComPort)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgComPortConnected;
                }
                else if (serialDevice is SerialDeviceSocket)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgSocketClientConnected;
                }
            }
            else if (newStatus == SerialDevice.STATUS.CONNECTION_FAILED)
            {
                if (serialDevice is SerialDeviceBluetooth)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgBluetoothError;
                }
                else if (serialDevice is SerialDeviceComPort)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgComPortError;
                }
                else if (serialDevice is SerialDeviceSocket)
                {
                    pictureBoxType.Image = EllaVan.Properties.Resources.imgSocketClientError;
                }
            }

            UpdateToolTip();
        }
        private void UpdateToolTip()
        {
            string tooltipText = this.SerialDevice.Status.ToString();
            if (this.SerialDevice is SerialDeviceSocket socket)
            {
                tooltipText += Environment.NewLine + Environment.NewLine;
                tooltipText += "Client:" + Environment.NewLine
                    + "IP: " + socket.ClientIp + Environment.NewLine
                    + "Port: " + socket.ClientPort;
            }
            if (this.SerialDevice.TargetSystem.HasTargetInformation)
            {
                tooltipText += Environment.NewLine + Environment.NewLine;
                tooltipText += this.SerialDevice.TargetSystem.TargetInformation.ToString();
            }
            toolTip1.SetToolTip(labelName, tooltipText);
            toolTip1.SetToolTip(pictureBoxType, tooltipText);
        }

        
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialDevice != null)
            {
                serialDevice.Disconnect();
                NotifyRemoveMeEvent();
            }
        }

        private void hideTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IsHidden = true;
            NotifyHideTargetEvent();
            hideTargetToolStripMenuItem.Enabled = false;
        }
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SerialConnectionPropertiesDialog serialConnectionPropertiesDialog = new SerialConnectionPropertiesDialog(this.SerialDevice);
            serialConnectionPropertiesDialog.ShowDialog();            
        }
        private void reloadTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Reload();
            NotifyReloadTargetEvent();
        }
        public void Reload()
        {
            IsHidden = false;
            serialDevice.TargetSystem.Features.Clear();
        }        

        #region Windows Forms Designer component/composite management method(s) (DO NOT EDIT!)

        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxType = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxType)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxType, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(85, 43);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelName.Location = new System.Drawing.Point(3, 22);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(79, 21);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.hideTargetToolStripMenuItem,
            this.reloadTargetToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(147, 92);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Image = global::EllaVan.Properties.Resources.imgGeneralProperties;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Image = global::EllaVan.Properties.Resources.imgGeneralDelete;
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // hideTargetToolStripMenuItem
            // 
            this.hideTargetToolStripMenuItem.Image = global::EllaVan.Properties.Resources.imgGeneralPause;
            this.hideTargetToolStripMenuItem.Name = "hideTargetToolStripMenuItem";
            this.hideTargetToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.hideTargetToolStripMenuItem.Text = "Hide Target";
            this.hideTargetToolStripMenuItem.Click += new System.EventHandler(this.hideTargetToolStripMenuItem_Click);
            // 
            // reloadTargetToolStripMenuItem
            // 
            this.reloadTargetToolStripMenuItem.Image = global::EllaVan.Properties.Resources.imgGeneralRefreshFeaturesSmall;
            this.reloadTargetToolStripMenuItem.Name = "reloadTargetToolStripMenuItem";
            this.reloadTargetToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.reloadTargetToolStripMenuItem.Text = "Reload Target";
            this.reloadTargetToolStripMenuItem.Click += new System.EventHandler(this.reloadTargetToolStripMenuItem_Click);
            // 
            // pictureBoxType
            // 
            this.pictureBoxType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBoxType.Image = global::EllaVan.Properties.Resources.imgBluetoothConnecting;
            this.pictureBoxType.Location = new System.Drawing.Point(0, 2);
            this.pictureBoxType.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxType.Name = "pictureBoxType";
            this.pictureBoxType.Size = new System.Drawing.Size(85, 20);
            this.pictureBoxType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxType.TabIndex = 2;
            this.pictureBoxType.TabStop = false;
            // 
            // UserControlSerialConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlSerialConnection";
            this.Size = new System.Drawing.Size(85, 43);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.PictureBox pictureBoxType;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideTargetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadTargetToolStripMenuItem;

        #endregion
    }
}
