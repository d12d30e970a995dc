/*
 * Displays a single boolean event feature from a connected device. The constructor starts with a
 * "Name: ???" label and the inactive indicator image, because no reading has arrived yet.
 * ProcessMessage decodes each incoming message with ProtocolXmlTranslator.TryProcessEventMsg. When
 * decoding succeeds, it rewrites the label and swaps in the true or false indicator image.
 * Messages that fail to decode leave the display as it was. UpdateToolTip puts the base tooltip
 * text on both child controls, so hovering anywhere over the reading shows it.
 */
using EllaVan.Features.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorraVia.ProtocolTranslator;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Shows one on/off reading from the device: the name with the state as text ("Pump: On")
    /// and an indicator image, inactive until the first reading arrives.
    /// </summary>
    public class UserControlEventBool : UserControlBaseEvent
    {
        private EventBool feature;

        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private PictureBox pictureBoxIndicator;
        private System.ComponentModel.IContainer components = null;

        public UserControlEventBool(FeatureContext featureContext, EventBool feature)
        {
            this.FeatureContext = featureContext;
            this.feature = feature;
            // InitializeComponent creates labelName and pictureBoxIndicator, so it must run before
            // the next lines set their text and image, or they would throw NullReferenceException.
            InitializeComponent();
            labelName.Text = feature.Name + ": ???";
            pictureBoxIndicator.Image = EllaVan.Properties.Resources.imgBoolIndicatorInactive;
            ApplySkinSettings(Default2RowSkinSettings, false);
            UpdateToolTip();
        }

        public override void ProcessMessage(List<Byte> msg)
        {
            FeatureSample fs;
            if (ProtocolXmlTranslator.TryProcessEventMsg(msg, feature, out fs))
            {
                // The cast expects the sample decoded for an EventBool to be a FeatureSampleBool;
                // any other sample type would throw InvalidCastException here.
                bool value = ((FeatureSampleBool)fs).Value;
                // Custom texts only when both are present, as on the bool command control.
                string text;
                // Example: with TrueText "On" and FalseText "Off", a true value gives "Pump: On".
                // If only TrueText is set, the same value gives "Pump: TRUE".
                if (feature.TrueText != null && feature.FalseText != null)
                    text = value ? feature.TrueText : feature.FalseText;
                else
                    text = value ? "TRUE" : "FALSE";

                labelName.Text = feature.Name + ": " + text;
                // The image follows the same value as the text, so the label and the indicator
                // always change together on a decoded message.
                pictureBoxIndicator.Image = value ? EllaVan.Properties.Resources.imgBoolIndicatorTrue : EllaVan.Properties.Resources.imgBoolIndicatorFalse;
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

        public override void UpdateToolTip()
        {
            base.UpdateToolTip();
            toolTip1.SetToolTip(labelName, ToolTipString);
            toolTip1.SetToolTip(pictureBoxIndicator, ToolTipString);
        }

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
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelName = new Label();
            this.pictureBoxIndicator = new PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxIndicator, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(191, 114);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.Location = new Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(185, 57);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "name";
            this.labelName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBoxIndicator
            // 
            this.pictureBoxIndicator.Dock = DockStyle.Fill;
            this.pictureBoxIndicator.Location = new Point(3, 60);
            this.pictureBoxIndicator.Name = "pictureBoxIndicator";
            this.pictureBoxIndicator.Size = new Size(185, 51);
            this.pictureBoxIndicator.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxIndicator.TabIndex = 1;
            this.pictureBoxIndicator.TabStop = false;
            // 
            // UserControlEventBool
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlEventBool";
            this.Padding = new Padding(9);
            this.Size = new Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIndicator)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
