/*
 * Shows an enum command as a caption, a drop-down of the command's pair names and a Send button.
 * The constructor copies the pair names into the list in pair order, selects the first one and
 * applies the two-row skin. A click on Send maps the selected index straight back to
 * feature.EnumPairs and passes that pair's value to the inherited SendCommand. In edit mode, or
 * when the list is empty, the click sends nothing.
 */
using System;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Enum command element: the name on top, a drop-down list of the enum pairs and a Send
    /// button that sends the selected pair's value.
    /// </summary>
    public class UserControlCommandEnumMenu : UserControlCommandEnum
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        /// <summary>
        /// The DropDownList style only lets the user pick an existing entry, so SelectedIndex is
        /// either a pair index or -1.
        /// </summary>
        private ComboBox comboBoxPairs;
        private Button buttonSend;
        System.ComponentModel.IContainer components = null;

        public UserControlCommandEnumMenu(FeatureContext featureContext, CommandEnum feature)
        {
            FeatureContext = featureContext;
            this.feature = feature;
            // Creates the child controls, so it must run before labelName or comboBoxPairs is
            // touched; until then both fields are null.
            InitializeComponent();
            labelName.Text = feature.Name;

            // The list holds the names in pair order, so the selected index picks the pair.
            foreach (EnumPair pair in feature.EnumPairs)
            {
                comboBoxPairs.Items.Add(pair.Name);
            }
            // With no pairs the index stays at -1, which the Send handler checks; with three
            // pairs, index 0 (the first pair) is shown as the default.
            if (comboBoxPairs.Items.Count > 0)
                comboBoxPairs.SelectedIndex = 0;

            // false keeps the current location.
            ApplySkinSettings(Default2RowSkinSettings, false);
            // Runs last so the tooltip reaches the children created and filled above.
            UpdateToolTip();
        }

        //[catch click]
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Clicks made in edit mode send nothing; nothing is selected when there are no pairs.
            if (!isEditMode && comboBoxPairs.SelectedIndex >= 0)
            {
                SendCommand(feature.EnumPairs[comboBoxPairs.SelectedIndex].Value);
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
            toolTip1.SetToolTip(comboBoxPairs, ToolTipString);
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
            this.comboBoxPairs = new System.Windows.Forms.ComboBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxPairs, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonSend, 1, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.labelName, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(191, 114);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelName.Location = new System.Drawing.Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(185, 57);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxPairs
            // 
            this.comboBoxPairs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPairs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPairs.FormattingEnabled = true;
            this.comboBoxPairs.Location = new System.Drawing.Point(3, 74);
            this.comboBoxPairs.Name = "comboBoxPairs";
            this.comboBoxPairs.Size = new System.Drawing.Size(118, 23);
            this.comboBoxPairs.TabIndex = 1;
            // 
            // buttonSend
            // 
            this.buttonSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSend.Location = new System.Drawing.Point(127, 60);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(61, 51);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // UserControlCommandEnumMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandEnumMenu";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
