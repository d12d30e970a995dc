using System;
using System.Windows.Forms;
using DorraVia.Drasavan.Features;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Enum command element: the name on top and one button per enum pair below it. A click sends
    /// that pair's value.
    /// </summary>
    public class UserControlCommandEnumButtons : UserControlCommandEnum
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        System.ComponentModel.IContainer components = null;

        public UserControlCommandEnumButtons(FeatureContext featureContext, CommandEnum feature)
        {
            // Set before the skin and tooltip, which read the context and the feature.
            FeatureContext = featureContext;
            this.feature = feature;
            InitializeComponent();
            labelName.Text = feature.Name;

            // One column per pair in the second row; the name spans them all. The buttons are
            // direct children of the table panel, so they get the skin font and colour.
            tableLayoutPanel1.ColumnStyles.Clear();
            tableLayoutPanel1.ColumnCount = Math.Max(1, feature.EnumPairs.Count);
            for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
            {
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / tableLayoutPanel1.ColumnCount));
            }
            tableLayoutPanel1.SetColumnSpan(labelName, tableLayoutPanel1.ColumnCount);

            for (int i = 0; i < feature.EnumPairs.Count; i++)
            {
                var button = new Button();
                button.Dock = DockStyle.Fill;
                button.Name = "button" + i;
                button.Text = feature.EnumPairs[i].Name;
                button.Tag = feature.EnumPairs[i];
                button.UseVisualStyleBackColor = true;
                button.Click += new EventHandler(button_Click);
                tableLayoutPanel1.Controls.Add(button, i, 1);
            }

            // false keeps the current location.
            ApplySkinSettings(Default2RowSkinSettings, false);
            UpdateToolTip();
        }

        //[catch click]
        private void button_Click(object sender, EventArgs e)
        {
            // Clicks made in edit mode send nothing.
            if (!isEditMode)
            {
                SendCommand(((EnumPair)((Button)sender).Tag).Value);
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
            foreach (Control c in tableLayoutPanel1.Controls)
            {
                toolTip1.SetToolTip(c, ToolTipString);
            }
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
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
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
            // UserControlCommandEnumButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlCommandEnumButtons";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(209, 132);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
