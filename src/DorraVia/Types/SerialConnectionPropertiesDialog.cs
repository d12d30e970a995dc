/*
 * Builds a plain-text summary of a serial device once, in the constructor, and shows it in a
 * read-only, non-wrapping text box. The summary gives name, type and status, then client IP and
 * port for socket devices only. It then adds the target information or "none", and one line per
 * feature. The Close button is both accept and cancel button, so Enter or Escape closes the dialog
 * with OK. Later changes to the device are not reflected until the dialog is opened again.
 */
using System;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;
using EllaVan.SerialConnection;

namespace DorraVia.Types
{
    /// <summary>
    /// Read-only dialog opened from a connection's Properties menu: the connection, its client
    /// address for a socket client, the target information and the target's features.
    /// </summary>
    public class SerialConnectionPropertiesDialog : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox textBoxProperties;
        private Button buttonClose;
        private System.ComponentModel.IContainer components = null;

        public SerialConnectionPropertiesDialog(SerialDevice device)
        {
            InitializeComponent();

            string text = "";
            text += "Name: \t\t" + device.Name + Environment.NewLine;
            text += "Type: \t\t" + device.TypeString + Environment.NewLine;
            text += "Status: \t\t" + device.Status + Environment.NewLine;
            // The pattern match limits the client lines to SerialDeviceSocket; other device types
            // skip straight to the target section.
            if (device is SerialDeviceSocket socket)
            {
                text += "Client IP: \t" + socket.ClientIp + Environment.NewLine;
                text += "Client Port: \t" + socket.ClientPort + Environment.NewLine;
            }

            text += Environment.NewLine + "Target:" + Environment.NewLine;
            if (device.TargetSystem.HasTargetInformation)
                text += device.TargetSystem.TargetInformation.ToString();
            else
                text += "none" + Environment.NewLine;

            // The count header is always written, so an empty feature list shows "Features (0):"
            // with no lines below it.
            text += Environment.NewLine + "Features (" + device.TargetSystem.Features.Count + "):" + Environment.NewLine;
            foreach (Feature feature in device.TargetSystem.Features)
            {
                // Example: a feature named Pump with Id 3 and SubId 1 produces its type string
                // followed by "Pump (3, 1)".
                text += feature.TypeString + " " + feature.Name + " (" + feature.Id + ", " + feature.SubId + ")" + Environment.NewLine;
            }

            textBoxProperties.Text = text;
            this.Text = "Properties: " + device.Name;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxProperties = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.textBoxProperties, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(384, 361);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textBoxProperties
            // 
            this.textBoxProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxProperties.Location = new System.Drawing.Point(3, 3);
            this.textBoxProperties.Multiline = true;
            this.textBoxProperties.Name = "textBoxProperties";
            this.textBoxProperties.ReadOnly = true;
            this.textBoxProperties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxProperties.Size = new System.Drawing.Size(378, 322);
            this.textBoxProperties.TabIndex = 0;
            this.textBoxProperties.WordWrap = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(306, 331);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 27);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // SerialConnectionPropertiesDialog
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialConnectionPropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Connection Properties";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
