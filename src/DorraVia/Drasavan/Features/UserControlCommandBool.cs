/*
 * Shows a CommandBool feature as two stacked buttons, one sending true and one sending false. Each
 * click outside edit mode builds a message for the feature and value with
 * ProtocolXmlTranslator.GetMsg and writes it to the serial device when one is attached. Layout
 * comes from a one-column table whose two rows share the height equally, and the inherited two-row
 * default skin sizes the control.
 */
using System;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    public class UserControlCommandBool : UserControlBaseCommand
    {
        CommandBool feature;

        private TableLayoutPanel tableLayoutPanel1;
        private Button buttonTrue;
        private Button buttonFalse;
        System.ComponentModel.IContainer components = null;

        public UserControlCommandBool(EllaVan.Features.UserControls.FeatureContext featureContext, CommandBool feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();

            // Custom labels are used only when both texts are set. A feature named Pump with texts
            // On and Off gets "Pump: On" and "Pump: Off"; if either text is null, both buttons
            // fall back to TRUE and FALSE.
            if (feature.TrueText != null && feature.FalseText != null)
            {
                buttonTrue.Text = feature.Name + ": " + feature.TrueText;
                buttonFalse.Text = feature.Name + ": " + feature.FalseText;
            }
            else
            {
                buttonTrue.Text = feature.Name + ": TRUE";
                buttonFalse.Text = feature.Name + ": FALSE";
            }

            // Font and colour reach the table's buttons through GetBaseContainer, and the location
            // stays as it is.
            ApplySkinSettings(Default2RowSkinSettings, false);
            UpdateToolTip();
        }

        /// <summary>
        /// Does nothing without a serial device; otherwise the value is passed to the translator
        /// along with the feature.
        /// </summary>
        public void SendCommand(bool value)
        {
            if (FeatureContext.SerialDevice != null)
            {
                var msg = DorraVia.ProtocolTranslator.ProtocolXmlTranslator.GetMsg(this.feature, value);
                FeatureContext.SerialDevice.Write(msg.ToArray(), 0, msg.Count);
            }
        }

        //[catch click]
        private void buttonTrue_Click(object sender, EventArgs e)
        {
            // Edit-mode clicks are ignored, so arranging the tile never sends a command.
            if(!isEditMode)
            {
                SendCommand(true);
            }
        }

        private void buttonFalse_Click(object sender, EventArgs e)
        {
            if (!isEditMode)
            {
                SendCommand(false);
            }
        }

        public override Feature GetFeature()
        {
            return feature;
        }

        /// <summary>
        /// Returns the table rather than this control, so the font and colour setters reach the two
        /// buttons, which are the table's children.
        /// </summary>
        public override Control GetBaseContainer()
        {
            return tableLayoutPanel1;
        }

        /// <summary>
        /// Both buttons fill the surface between them, so each gets the same tooltip text.
        /// </summary>
        public override void UpdateToolTip()
        {
            base.UpdateToolTip();

            // apply tooltip to components
            toolTip1.SetToolTip(buttonTrue, ToolTipString);
            toolTip1.SetToolTip(buttonFalse, ToolTipString);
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
            this.buttonTrue = new System.Windows.Forms.Button();
            this.buttonFalse = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.buttonTrue, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonFalse, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(191, 114);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonTrue
            // 
            this.buttonTrue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTrue.Location = new System.Drawing.Point(3, 3);
            this.buttonTrue.Name = "buttonTrue";
            this.buttonTrue.Size = new System.Drawing.Size(185, 51);
            this.buttonTrue.TabIndex = 0;
            this.buttonTrue.Text = "true";
            this.buttonTrue.UseVisualStyleBackColor = true;
            this.buttonTrue.Click += new System.EventHandler(this.buttonTrue_Click);
            // 
            // buttonFalse
            // 
            this.buttonFalse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFalse.Location = new System.Drawing.Point(3, 60);
            this.buttonFalse.Name = "buttonFalse";
            this.buttonFalse.Size = new System.Drawing.Size(185, 51);
            this.buttonFalse.TabIndex = 1;
            this.buttonFalse.Text = "false";
            this.buttonFalse.UseVisualStyleBackColor = true;
            this.buttonFalse.Click += new System.EventHandler(this.buttonFalse_Click);
            // 
            // UserControlCommandBool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandBool";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
