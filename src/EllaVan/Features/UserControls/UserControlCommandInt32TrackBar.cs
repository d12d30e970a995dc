/*
 * Shows an Int32 command as a caption, a slider, a label with the slider value and unit, and a
 * Send button. The constructor narrows the slider to the feature's range when there is one, spaces
 * its ticks and fills the value label. After that, the ValueChanged handler keeps the label in
 * step with the slider. Outside edit mode, Send passes the slider value to the inherited
 * SendCommand(int), which writes the protocol message only when a serial device is set.
 */
using System;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Int32 command element: the name, a slider, the slider value with its unit and a Send
    /// button that sends the current value.
    /// </summary>
    public class UserControlCommandInt32TrackBar : UserControlCommandInt32
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private TrackBar trackBarValue;
        private Label labelValueWithUnit;
        private Button buttonSend;
        System.ComponentModel.IContainer components = null;

        public UserControlCommandInt32TrackBar(FeatureContext featureContext, CommandInt32 feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();
            labelName.Text = feature.Name;

            // The feature's range when both bounds are given, else 0..100 (the designer values).
            if (feature.IsRangeAvailable)
            {
                // The tick spacing computed below follows from these bounds. For 0..100 it gives
                // 10, and for 0..5 the quotient 0 is raised to 1. For the full Int32 range it
                // gives 4294967295 / 10 = 429496729, which fits back in an int.
                trackBarValue.Minimum = feature.RangeMin.Value;
                trackBarValue.Maximum = feature.RangeMax.Value;
            }
            // About ten ticks whatever the range; long keeps a wide range from overflowing.
            trackBarValue.TickFrequency = (int)Math.Max(1L, ((long)trackBarValue.Maximum - trackBarValue.Minimum) / 10);
            // Fills the label directly because ValueChanged fires only when the value changes. If
            // the value stayed the same, the designer text "value unit" would remain until the
            // slider moved.
            updateValueLabel();

            // false keeps the current location.
            ApplySkinSettings(Default3RowSkinSettings, false);
            UpdateToolTip();
        }

        public override void SendCommand()
        {
            // TrackBar.Value is already an int between Minimum and Maximum, so no conversion is
            // needed.
            SendCommand(trackBarValue.Value);
        }

        private void updateValueLabel()
        {
            // A null or empty unit leaves a trailing space, as in "42 ". With the unit mV, the
            // text is "42 mV".
            labelValueWithUnit.Text = trackBarValue.Value + " " + feature.Unit;
        }

        /// <summary>
        /// Wired to ValueChanged in InitializeComponent, so the label follows every move, whether
        /// made by mouse or keyboard.
        /// </summary>
        private void trackBarValue_ValueChanged(object sender, EventArgs e)
        {
            updateValueLabel();
        }

        //[catch click]
        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (!isEditMode)
            {
                SendCommand();
            }
        }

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
            // Every child gets the same tooltip text as the control itself.
            toolTip1.SetToolTip(trackBarValue, ToolTipString);
            toolTip1.SetToolTip(labelValueWithUnit, ToolTipString);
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
            this.trackBarValue = new System.Windows.Forms.TrackBar();
            this.labelValueWithUnit = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.trackBarValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelValueWithUnit, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonSend, 1, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.labelName, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.trackBarValue, 2);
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
            // trackBarValue
            // 
            this.trackBarValue.AutoSize = false;
            this.trackBarValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarValue.Location = new System.Drawing.Point(3, 41);
            this.trackBarValue.Maximum = 100;
            this.trackBarValue.Name = "trackBarValue";
            this.trackBarValue.Size = new System.Drawing.Size(185, 32);
            this.trackBarValue.TabIndex = 1;
            this.trackBarValue.ValueChanged += new System.EventHandler(this.trackBarValue_ValueChanged);
            // 
            // labelValueWithUnit
            // 
            this.labelValueWithUnit.AutoSize = true;
            this.labelValueWithUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelValueWithUnit.Location = new System.Drawing.Point(3, 76);
            this.labelValueWithUnit.Name = "labelValueWithUnit";
            this.labelValueWithUnit.Size = new System.Drawing.Size(108, 38);
            this.labelValueWithUnit.TabIndex = 2;
            this.labelValueWithUnit.Text = "value unit";
            this.labelValueWithUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSend
            // 
            this.buttonSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSend.Location = new System.Drawing.Point(117, 79);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(71, 32);
            this.buttonSend.TabIndex = 3;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // UserControlCommandInt32TrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandInt32TrackBar";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
