/*
 * Builds the element for a decimal command and sends its value to the device. The constructor sets
 * the labels and the bounds of the numeric box, then applies the default skin and tooltips. A Send
 * click outside edit mode calls SendCommand, which encodes the feature with the entered value and
 * writes the bytes to the context's serial device; nothing is sent when there is no device.
 */
using System;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Element for a decimal command: the name, a numeric up/down (limited to the feature's range
    /// when it has one) with the unit beside it, and a Send button.
    /// </summary>
    public class UserControlCommandDouble : UserControlBaseCommand
    {
        private CommandDouble feature;

        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private NumericUpDown numericUpDown;
        private Label labelUnit;
        private Button buttonSend;
        private System.ComponentModel.IContainer components = null;

        public UserControlCommandDouble(EllaVan.Features.UserControls.FeatureContext featureContext, CommandDouble feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();
            labelName.Text = feature.Name;
            labelUnit.Text = feature.Unit;

            // Casting a double outside decimal's range (about ±7.9e28) throws OverflowException.
            // NumericUpDown also pulls its Value into the new bounds, so with a range of 5 to 10
            // the starting value 0 becomes 5.
            if (feature.IsRangeAvailable)
            {
                numericUpDown.Minimum = (decimal)feature.RangeMin.Value;
                numericUpDown.Maximum = (decimal)feature.RangeMax.Value;
            }
            else
            {
                // Without a range, any decimal value can be entered.
                numericUpDown.Minimum = decimal.MinValue;
                numericUpDown.Maximum = decimal.MaxValue;
            }

            ApplySkinSettings(Default3RowSkinSettings, false);
            UpdateToolTip();
        }

        public override void SendCommand()
        {
            if (FeatureContext.SerialDevice != null)
            {
                // The decimal Value becomes a double; with DecimalPlaces at 3, an entry of 1.234
                // is sent as the double nearest 1.234.
                var msg = DorraVia.ProtocolTranslator.ProtocolXmlTranslator.GetMsg(feature, (double)numericUpDown.Value);
                FeatureContext.SerialDevice.Write(msg.ToArray(), 0, msg.Count);
            }
        }

        //[catch click]
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // While isEditMode is set, a click sends nothing.
            if (!isEditMode)
            {
                SendCommand();
            }
        }

        public override Feature GetFeature()
        {
            return feature;
        }

        public override Control GetBaseContainer()
        {
            return tableLayoutPanel1;
        }

        /// <summary>
        /// The base runs first, then every child gets the same tooltip text, so hovering anywhere
        /// on the element shows it.
        /// </summary>
        public override void UpdateToolTip()
        {
            base.UpdateToolTip();
            toolTip1.SetToolTip(labelName, ToolTipString);
            toolTip1.SetToolTip(numericUpDown, ToolTipString);
            toolTip1.SetToolTip(labelUnit, ToolTipString);
            toolTip1.SetToolTip(buttonSend, ToolTipString);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelUnit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonSend, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(191, 114);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.SetColumnSpan(this.labelName, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.buttonSend, 2);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelName.Location = new System.Drawing.Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(185, 38);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDown
            // 
            this.numericUpDown.DecimalPlaces = 3;
            this.numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown.Location = new System.Drawing.Point(3, 41);
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(150, 23);
            this.numericUpDown.TabIndex = 1;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUnit.Location = new System.Drawing.Point(159, 38);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(29, 38);
            this.labelUnit.TabIndex = 2;
            this.labelUnit.Text = "unit";
            this.labelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSend
            // 
            this.buttonSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSend.Location = new System.Drawing.Point(3, 79);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(185, 32);
            this.buttonSend.TabIndex = 3;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // UserControlCommandDouble
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandDouble";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
