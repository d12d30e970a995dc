/*
 * Displays a single text event feature. The constructor shows the feature name and a "???"
 * placeholder value. ProcessMessage replaces the value label with the text decoded from each
 * message that ProtocolXmlTranslator.TryProcessEventMsg accepts. When decoding fails, the last
 * shown value stays. UpdateToolTip copies the base tooltip text onto both labels.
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
    /// Shows one text reading from the device: the name and the last text received.
    /// </summary>
    public class UserControlEventText : UserControlBaseEvent
    {
        private EventText feature;

        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private Label labelValue;
        private System.ComponentModel.IContainer components = null;

        public UserControlEventText(FeatureContext featureContext, EventText feature)
        {
            this.FeatureContext = featureContext;
            this.feature = feature;
            // The labels only exist after InitializeComponent, so their text is set after this
            // call.
            InitializeComponent();
            labelName.Text = feature.Name;
            labelValue.Text = "???";
            ApplySkinSettings(Default2RowSkinSettings, false);
            UpdateToolTip();
        }

        public override void ProcessMessage(List<Byte> msg)
        {
            FeatureSample fs;
            if (ProtocolXmlTranslator.TryProcessEventMsg(msg, feature, out fs))
            {
                // The cast expects a FeatureSampleText for an EventText feature; another sample
                // type would throw InvalidCastException.
                labelValue.Text = ((FeatureSampleText)fs).Value;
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
            toolTip1.SetToolTip(labelValue, ToolTipString);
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
            this.labelValue = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelValue, 0, 1);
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
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Dock = DockStyle.Fill;
            this.labelValue.Location = new Point(3, 57);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new Size(185, 57);
            this.labelValue.TabIndex = 1;
            this.labelValue.Text = "value";
            this.labelValue.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // UserControlEventText
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlEventText";
            this.Padding = new Padding(9);
            this.Size = new Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
