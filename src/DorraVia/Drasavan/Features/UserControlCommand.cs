/*
 * Shows a single full-size button for a Command feature. A click outside edit mode translates the
 * feature into a message with ProtocolXmlTranslator.GetMsg and writes all of it to the attached
 * serial device. The constructor sets FeatureContext and the feature before applying the inherited
 * one-row default skin, because the skin defaults read both.
 */
using System;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    public class UserControlCommand : UserControlBaseCommand
    {
        private Button button;
        private Command feature { get; set; }



        public override Feature GetFeature()
        {
            return feature;
        }

        /// <summary>
        /// Returning this lets the inherited font and colour setters reach the button, which is the
        /// only direct child.
        /// </summary>
        public override Control GetBaseContainer()
        {
            return this;
        }

        private System.ComponentModel.IContainer components = null;

        public UserControlCommand(EllaVan.Features.UserControls.FeatureContext featureContext, Command feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();
            button.Text = feature.Name;
            // false leaves out the default (0,0) location, so the position stays with the caller.
            ApplySkinSettings(Default1RowSkinSettings, false);
            UpdateToolTip();
        }

        /// <summary>
        /// Nothing is sent when no serial device is attached; otherwise the whole message is
        /// written, from offset 0 for Count bytes.
        /// </summary>
        public override void SendCommand()
        {
            if(FeatureContext.SerialDevice != null)
            {
                var msg = DorraVia.ProtocolTranslator.ProtocolXmlTranslator.GetMsg(feature);
                FeatureContext.SerialDevice.Write(msg.ToArray(), 0, msg.Count);
            }
        }

        //[catch click]
        private void button_Click(object sender, EventArgs e)
        {
            if (!isEditMode)
            {
                SendCommand();
            }
        }

        /// <summary>
        /// The docked button covers the whole control, so it needs its own copy of the tooltip.
        /// </summary>
        public override void UpdateToolTip()
        {
            base.UpdateToolTip();
            // apply tooltip to components
            toolTip1.SetToolTip(button, ToolTipString);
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
            this.button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button.Location = new System.Drawing.Point(9, 9);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(191, 114);
            this.button.TabIndex = 0;
            this.button.Text = "name";
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // UserControlCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.button);
            this.Name = "UserControlCommand";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
