/*
 * Builds the element for a text command and sends its text to the device. The constructor sets the
 * name, caps the text length when the feature gives a positive MaxLength, then applies the default
 * skin and tooltips. A Send click outside edit mode calls SendCommand, which encodes the feature
 * with the text and writes the bytes to the context's serial device; with no device nothing is
 * sent.
 */
using System;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Element for a text command: the name, a text box (limited to the feature's MaxLength when
    /// it gives one) and a Send button.
    /// </summary>
    public class UserControlCommandText : UserControlBaseCommand
    {
        private CommandText feature;

        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private TextBox textBox;
        private Button buttonSend;
        private System.ComponentModel.IContainer components = null;

        public UserControlCommandText(EllaVan.Features.UserControls.FeatureContext featureContext, CommandText feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();
            labelName.Text = feature.Name;
            // A MaxLength of 0 or less leaves the TextBox at its default limit of 32767
            // characters.
            if (feature.MaxLength > 0)
                textBox.MaxLength = feature.MaxLength;

            ApplySkinSettings(Default3RowSkinSettings, false);
            UpdateToolTip();
        }

        public override void SendCommand()
        {
            if (FeatureContext.SerialDevice != null)
            {
                // The text goes out as typed, even when it is empty.
                var msg = DorraVia.ProtocolTranslator.ProtocolXmlTranslator.GetMsg(feature, textBox.Text);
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
        /// The base runs first, then the label, text box and button all get the same tooltip text.
        /// </summary>
        public override void UpdateToolTip()
        {
            base.UpdateToolTip();
            toolTip1.SetToolTip(labelName, ToolTipString);
            toolTip1.SetToolTip(textBox, ToolTipString);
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
            this.textBox = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox, 0, 1);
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
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Location = new System.Drawing.Point(3, 41);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(185, 23);
            this.textBox.TabIndex = 1;
            // 
            // buttonSend
            // 
            this.buttonSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSend.Location = new System.Drawing.Point(3, 79);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(185, 32);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // UserControlCommandText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandText";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
