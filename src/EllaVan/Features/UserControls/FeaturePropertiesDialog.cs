/*
 * Shows the properties of a feature control. The constructor takes the feature from the control
 * through GetFeature and fills a label with its type, name, id, sub-id and group. A connection
 * line is added only when the control's context has a serial device. The feature is then wrapped
 * in a FeatureRootElement and serialized with XmlProcessor.TryFeatureToXml. The read-only text box
 * gets the XML, or the error text when serialization fails, so the dialog still opens either way.
 */
using System;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;
using EllaVan.ProtocolTranslator;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Read-only dialog opened from the run-mode menu of a feature control: the feature's identity
    /// and connection, and its XML.
    /// </summary>
    public class FeaturePropertiesDialog : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelIdentity;
        private TextBox textBoxXml;
        private Button buttonClose;
        private System.ComponentModel.IContainer components = null;

        public FeaturePropertiesDialog(UserControlBaseFeature uc)
        {
            InitializeComponent();

            // The dialog shows whatever feature the control's GetFeature override returns, for
            // example the EventBool held by UserControlEventBool.
            Feature feature = uc.GetFeature();
            string text = "";
            text += "Type: \t\t" + feature.TypeString + Environment.NewLine;
            text += "Name: \t\t" + feature.Name + Environment.NewLine;
            text += "Id: \t\t" + feature.Id + Environment.NewLine;
            text += "Sub-Id: \t\t" + feature.SubId + Environment.NewLine;
            text += "Group: \t\t" + feature.Group + Environment.NewLine;
            // A control without a serial device in its context gets no Connection line, so the
            // auto-sized identity row is one line shorter.
            if (uc.FeatureContext.SerialDevice != null)
            {
                text += "Connection: \t" + uc.FeatureContext.SerialDevice.Name + Environment.NewLine;
            }
            labelIdentity.Text = text;

            string xml;
            string err;
            if (XmlProcessor.TryFeatureToXml(new FeatureRootElement { Feature = feature }, out xml, out err))
            {
                textBoxXml.Text = xml;
            }
            else
            {
                // On failure, the error message goes into the same box the XML would have filled.
                textBoxXml.Text = err;
            }
            this.Text = "Properties: " + feature.Name;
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
            this.labelIdentity = new System.Windows.Forms.Label();
            this.textBoxXml = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelIdentity, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxXml, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(384, 361);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelIdentity
            // 
            this.labelIdentity.AutoSize = true;
            this.labelIdentity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelIdentity.Location = new System.Drawing.Point(3, 0);
            this.labelIdentity.Name = "labelIdentity";
            this.labelIdentity.Padding = new System.Windows.Forms.Padding(3);
            this.labelIdentity.Size = new System.Drawing.Size(378, 19);
            this.labelIdentity.TabIndex = 0;
            this.labelIdentity.Text = "identity";
            // 
            // textBoxXml
            // 
            this.textBoxXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxXml.Location = new System.Drawing.Point(3, 22);
            this.textBoxXml.Multiline = true;
            this.textBoxXml.Name = "textBoxXml";
            this.textBoxXml.ReadOnly = true;
            this.textBoxXml.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxXml.Size = new System.Drawing.Size(378, 300);
            this.textBoxXml.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(306, 331);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 27);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FeaturePropertiesDialog
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeaturePropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Feature Properties";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
