/*
 * Collects serial port parameters in a modal dialog and, on OK, builds an unopened SerialPort from
 * them. The lists are filled from the ports present and from the Parity, StopBits and Handshake
 * enum names, then preset from the SerialDevice_ComPort_* settings. OK checks the port name and
 * baud rate, writes all six values back to the settings, saves them, and only then sets SerialPort
 * and closes; on Cancel nothing is written and SerialPort stays null.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using EllaVan.Properties;

namespace EllaVan.SerialConnection
{
    /// <summary>
    /// Asks for the COM port parameters, starting from the last choice in the SerialDevice_ComPort_*
    /// settings; OK saves the choice and builds SerialPort from it.
    /// </summary>
    public class ComPortDialog : Form
    {
        /// <summary>
        /// Null until OK succeeds; the caller reads it after ShowDialog returns OK.
        /// </summary>
        public SerialPort SerialPort { get; private set; }

        public ComPortDialog()
        {
            InitializeComponent();

            comboBoxPortName.Items.AddRange(SerialPort.GetPortNames());
            comboBoxParity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            foreach (string name in Enum.GetNames(typeof(StopBits)))
            {
                // StopBits.None is left out because SerialPort does not accept it as a stop bit
                // setting.
                if (name != StopBits.None.ToString())
                    comboBoxStopBits.Items.Add(name);
            }
            comboBoxHandshake.Items.AddRange(Enum.GetNames(typeof(Handshake)));

            // Port name and baud rate are editable combo boxes, so their saved values are shown as
            // Text even when not in the list; the other four are drop-down lists and stay
            // unselected if the saved value is not among their items.
            comboBoxPortName.Text = Settings.Default.SerialDevice_ComPort_Name;
            comboBoxBaudRate.Text = Settings.Default.SerialDevice_ComPort_Baudrate.ToString();
            comboBoxDataBits.SelectedItem = Settings.Default.SerialDevice_ComPort_DataBits.ToString();
            comboBoxParity.SelectedItem = Settings.Default.SerialDevice_ComPort_Parity.ToString();
            comboBoxStopBits.SelectedItem = Settings.Default.SerialDevice_ComPort_StopBits.ToString();
            comboBoxHandshake.SelectedItem = Settings.Default.SerialDevice_ComPort_Handshake.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int baudRate;
            // A baud rate must parse as a positive integer: "9600" passes, while "abc" or "0"
            // shows the message and keeps the dialog open with no settings changed.
            if (comboBoxPortName.Text.Length == 0 || !int.TryParse(comboBoxBaudRate.Text, out baudRate) || baudRate <= 0)
            {
                MessageBox.Show(this, "Enter a port name and a baud rate.", Text);
                return;
            }
            Settings.Default.SerialDevice_ComPort_Name = comboBoxPortName.Text;
            Settings.Default.SerialDevice_ComPort_Baudrate = baudRate;
            Settings.Default.SerialDevice_ComPort_DataBits = int.Parse((string)comboBoxDataBits.SelectedItem);
            Settings.Default.SerialDevice_ComPort_Parity = (Parity)Enum.Parse(typeof(Parity), (string)comboBoxParity.SelectedItem);
            Settings.Default.SerialDevice_ComPort_StopBits = (StopBits)Enum.Parse(typeof(StopBits), (string)comboBoxStopBits.SelectedItem);
            Settings.Default.SerialDevice_ComPort_Handshake = (Handshake)Enum.Parse(typeof(Handshake), (string)comboBoxHandshake.SelectedItem);
            // Saves through a fresh UserSettingsManager rather than the main window's.
            new UserSettings.UserSettingsManager().Save();

            SerialPort = new SerialPort(Settings.Default.SerialDevice_ComPort_Name, baudRate,
                Settings.Default.SerialDevice_ComPort_Parity, Settings.Default.SerialDevice_ComPort_DataBits,
                Settings.Default.SerialDevice_ComPort_StopBits) { Handshake = Settings.Default.SerialDevice_ComPort_Handshake };
            // Setting DialogResult on a modal dialog closes it, so this happens only after the
            // port was built.
            DialogResult = DialogResult.OK;
        }

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;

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
            this.labelPortName = new System.Windows.Forms.Label();
            this.comboBoxPortName = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.labelDataBits = new System.Windows.Forms.Label();
            this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
            this.labelParity = new System.Windows.Forms.Label();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.labelHandshake = new System.Windows.Forms.Label();
            this.comboBoxHandshake = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPortName
            // 
            this.labelPortName.AutoSize = true;
            this.labelPortName.Location = new System.Drawing.Point(12, 15);
            this.labelPortName.Name = "labelPortName";
            this.labelPortName.Text = "Port name";
            // 
            // comboBoxPortName
            // 
            this.comboBoxPortName.Location = new System.Drawing.Point(100, 12);
            this.comboBoxPortName.Name = "comboBoxPortName";
            this.comboBoxPortName.Size = new System.Drawing.Size(150, 21);
            this.comboBoxPortName.TabIndex = 0;
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(12, 42);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Text = "Baud rate";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.Items.AddRange(new object[] {
            "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200", "230400", "460800", "921600"});
            this.comboBoxBaudRate.Location = new System.Drawing.Point(100, 39);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(150, 21);
            this.comboBoxBaudRate.TabIndex = 1;
            // 
            // labelDataBits
            // 
            this.labelDataBits.AutoSize = true;
            this.labelDataBits.Location = new System.Drawing.Point(12, 69);
            this.labelDataBits.Name = "labelDataBits";
            this.labelDataBits.Text = "Data bits";
            // 
            // comboBoxDataBits
            // 
            this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataBits.Items.AddRange(new object[] { "5", "6", "7", "8" });
            this.comboBoxDataBits.Location = new System.Drawing.Point(100, 66);
            this.comboBoxDataBits.Name = "comboBoxDataBits";
            this.comboBoxDataBits.Size = new System.Drawing.Size(150, 21);
            this.comboBoxDataBits.TabIndex = 2;
            // 
            // labelParity
            // 
            this.labelParity.AutoSize = true;
            this.labelParity.Location = new System.Drawing.Point(12, 96);
            this.labelParity.Name = "labelParity";
            this.labelParity.Text = "Parity";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.Location = new System.Drawing.Point(100, 93);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(150, 21);
            this.comboBoxParity.TabIndex = 3;
            // 
            // labelStopBits
            // 
            this.labelStopBits.AutoSize = true;
            this.labelStopBits.Location = new System.Drawing.Point(12, 123);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.Text = "Stop bits";
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.Location = new System.Drawing.Point(100, 120);
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.Size = new System.Drawing.Size(150, 21);
            this.comboBoxStopBits.TabIndex = 4;
            // 
            // labelHandshake
            // 
            this.labelHandshake.AutoSize = true;
            this.labelHandshake.Location = new System.Drawing.Point(12, 150);
            this.labelHandshake.Name = "labelHandshake";
            this.labelHandshake.Text = "Handshake";
            // 
            // comboBoxHandshake
            // 
            this.comboBoxHandshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHandshake.Location = new System.Drawing.Point(100, 147);
            this.comboBoxHandshake.Name = "comboBoxHandshake";
            this.comboBoxHandshake.Size = new System.Drawing.Size(150, 21);
            this.comboBoxHandshake.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(94, 184);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(175, 184);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // ComPortDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(264, 219);
            this.Controls.Add(this.labelPortName);
            this.Controls.Add(this.comboBoxPortName);
            this.Controls.Add(this.labelBaudRate);
            this.Controls.Add(this.comboBoxBaudRate);
            this.Controls.Add(this.labelDataBits);
            this.Controls.Add(this.comboBoxDataBits);
            this.Controls.Add(this.labelParity);
            this.Controls.Add(this.comboBoxParity);
            this.Controls.Add(this.labelStopBits);
            this.Controls.Add(this.comboBoxStopBits);
            this.Controls.Add(this.labelHandshake);
            this.Controls.Add(this.comboBoxHandshake);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComPortDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "COM Port";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelPortName;
        private System.Windows.Forms.ComboBox comboBoxPortName;
        private System.Windows.Forms.Label labelBaudRate;
        private System.Windows.Forms.ComboBox comboBoxBaudRate;
        private System.Windows.Forms.Label labelDataBits;
        private System.Windows.Forms.ComboBox comboBoxDataBits;
        private System.Windows.Forms.Label labelParity;
        private System.Windows.Forms.ComboBox comboBoxParity;
        private System.Windows.Forms.Label labelStopBits;
        private System.Windows.Forms.ComboBox comboBoxStopBits;
        private System.Windows.Forms.Label labelHandshake;
        private System.Windows.Forms.ComboBox comboBoxHandshake;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        #endregion
    }
}
