/*
 * Shows an Int32 command as a caption, a numeric up/down with an optional unit label, and a Send
 * button. The constructor sets the up/down bounds, hides the unit label when the unit is empty and
 * applies the three-row skin. The bounds come from the feature when it has a range, otherwise they
 * span the full Int32 range. Outside edit mode, Send reads the up/down value and hands it to the
 * inherited SendCommand(int). That method builds the protocol message and writes it only when a
 * serial device is set.
 */
using System;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Int32 command element: the name, a numeric up/down with the unit beside it and a Send
    /// button that sends the current value.
    /// </summary>
    public class UserControlCommandInt32NumUpDown : UserControlCommandInt32
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private NumericUpDown numericUpDownValue;
        private Label labelUnit;
        private Button buttonSend;
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The feature is stored before the calls below that read it, and InitializeComponent runs
        /// before any child control is used.
        /// </summary>
        public UserControlCommandInt32NumUpDown(FeatureContext featureContext, CommandInt32 feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();
            labelName.Text = feature.Name;

            // The feature's range when both bounds are given, else the whole Int32 range.
            if (feature.IsRangeAvailable)
            {
                // Both bounds fit in an int, so the (int) cast in SendCommand cannot overflow.
                numericUpDownValue.Minimum = feature.RangeMin.Value;
                numericUpDownValue.Maximum = feature.RangeMax.Value;
            }
            else
            {
                // The up/down's default value of 0 lies inside this range, so the control starts
                // at 0.
                numericUpDownValue.Minimum = int.MinValue;
                numericUpDownValue.Maximum = int.MaxValue;
            }

            // The unit column sizes to its label, so it collapses when there is no unit.
            if (string.IsNullOrEmpty(feature.Unit))
                labelUnit.Visible = false;
            else
                labelUnit.Text = feature.Unit;

            // false keeps the current location.
            ApplySkinSettings(Default3RowSkinSettings, false);
            UpdateToolTip();
        }

        public override void SendCommand()
        {
            // The decimal-to-int cast drops any fraction, so a value of 12.7 would go out as 12.
            SendCommand((int)numericUpDownValue.Value);
        }

        //[catch click]
        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (!isEditMode)
            {
                SendCommand();
            }
        }

        /// <summary>
        /// Returns the table panel that holds every child control rather than the user control
        /// itself.
        /// </summary>
        public override Control GetBaseContainer()
        {
            return tableLayoutPanel1;
        }

        public override void UpdateToolTip()
        {
            // The children cover the control, so each needs its own tooltip.
            base.UpdateToolTip();

            // apply tooltip to components
            toolTip1.SetToolTip(labelName, ToolTipString);
            // The unit label still gets a tooltip when hidden, so it is ready if the label is
            // shown again.
            toolTip1.SetToolTip(numericUpDownValue, ToolTipString);
            toolTip1.SetToolTip(labelUnit, ToolTipString);
            toolTip1.SetToolTip(buttonSend, ToolTipString);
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelUnit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonSend, 0, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.labelName, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.buttonSend, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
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
            // numericUpDownValue
            // 
            this.numericUpDownValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownValue.Location = new System.Drawing.Point(3, 45);
            this.numericUpDownValue.Name = "numericUpDownValue";
            this.numericUpDownValue.Size = new System.Drawing.Size(145, 23);
            this.numericUpDownValue.TabIndex = 1;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUnit.Location = new System.Drawing.Point(154, 38);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(34, 38);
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
            // UserControlCommandInt32NumUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandInt32NumUpDown";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
