/*
 * Keeps a list of feature logs and a checked list box in step, so entry i of FeatureLogs is always
 * item i of the box. Add, Remove and Clear change both together and raise ChangedEvent, and
 * checking an item sets Enabled on the log at the same index. ProcessMessage passes each incoming
 * message and its device to every log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// A titled list of feature logs, one per feature and device; checking an item enables its log.
    /// </summary>
    public class FeatureLogLogUserControl : UserControl
    {
        private GroupBox groupBox1;
        private CheckedListBox checkedListBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Changing this list directly instead of through Add, Remove or Clear breaks the index
        /// pairing with the box that ItemCheck relies on.
        /// </summary>
        public List<FeatureLog> FeatureLogs { get; } = new List<FeatureLog>();

        public string Title
        {
            get { return this.groupBox1.Text; }
            set { this.groupBox1.Text = value; }
        }

        public event EventHandler ChangedEvent;
        /// <summary>
        /// Copying the delegate first means a handler removed between the null check and the call
        /// cannot cause a null call.
        /// </summary>
        private void NotifyChanged()
        {
            EventHandler handler = ChangedEvent;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public FeatureLogLogUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A duplicate feature and device pair returns without adding anything and without raising
        /// ChangedEvent.
        /// </summary>
        public void Add(Feature feature, EllaVan.SerialConnection.SerialDevice device)
        {
            // One log per feature (Id, SubId) and device
            foreach (FeatureLog log in this.FeatureLogs)
            {
                if (log.feature.IdMatch(feature.Id, feature.SubId) && log.SerialDeviceName == device.Name)
                    return;
            }
            FeatureLog newLog = new FeatureLog(feature, device.Name);
            this.FeatureLogs.Add(newLog);
            // The item shows the log's name and starts checked only if the log is already enabled.
            this.checkedListBox1.Items.Add(newLog.Name, newLog.Enabled);
            this.NotifyChanged();
        }

        /// <summary>
        /// Every log receives the message whatever its Enabled state.
        /// </summary>
        public void ProcessMessage(List<byte> msg, EllaVan.SerialConnection.SerialDevice device)
        {
            foreach (FeatureLog log in this.FeatureLogs)
                log.AddSample(msg, device);
        }

        public void Remove(EllaVan.SerialConnection.SerialDevice device)
        {
            // List and items share the same order, so remove from the end by index
            bool removed = false;
            // For example, with logs of the device at indexes 1 and 3, index 3 is removed first,
            // so index 1 still points at the right log and item.
            for (int i = this.FeatureLogs.Count - 1; i >= 0; i--)
            {
                if (this.FeatureLogs[i].SerialDeviceName == device.Name)
                {
                    this.FeatureLogs.RemoveAt(i);
                    this.checkedListBox1.Items.RemoveAt(i);
                    removed = true;
                }
            }
            // ChangedEvent is raised only when at least one log was removed.
            if (removed)
                this.NotifyChanged();
        }

        /// <summary>
        /// ChangedEvent is raised even when the list was already empty.
        /// </summary>
        public void Clear()
        {
            this.FeatureLogs.Clear();
            this.checkedListBox1.Items.Clear();
            this.NotifyChanged();
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so NewValue is the coming state
            this.FeatureLogs[e.Index].Enabled = (e.NewValue == CheckState.Checked);
            // Enabled is set before the event, so ChangedEvent handlers see the new state even
            // though the box has not applied its check yet.
            this.NotifyChanged();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkedListBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 174);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Logging";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(3, 16);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(394, 155);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // FeatureLogLogUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "FeatureLogLogUserControl";
            this.Size = new System.Drawing.Size(400, 174);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
