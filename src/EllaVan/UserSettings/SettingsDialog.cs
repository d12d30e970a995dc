/*
 * Edits the user settings shared with the main window in a tabbed modal dialog. The constructor
 * fills the type lists and builds one colour button per group, then loadFromSettings shows the
 * current values. Each control writes its change into the settings at once, and reset buttons
 * restore defaults and reload the controls. OK saves before closing; any other close calls
 * Settings.Default.Reload, which drops the in-memory changes, resets included.
 */
using EllaVan.Features.UserControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EllaVan.UserSettings
{
    /// <summary>
    /// Settings dialog: dashboard colours, feature sizes/font/control types, group colours and socket
    /// server. Controls write into the settings at once; OK saves them, any other close reloads the
    /// saved values.
    /// </summary>
    public class SettingsDialog : Form
    {
        /// <summary>
        /// The manager passed in by the caller; changes go straight into it, so the caller sees
        /// them as soon as they are made.
        /// </summary>
        private UserSettingsManager userSettingsManager;

        public SettingsDialog(UserSettingsManager userSettingsManager)
        {
            this.userSettingsManager = userSettingsManager;
            InitializeComponent();

            // The type lists are filled before loadFromSettings, so setting SelectedItem from the
            // stored type name can find a match.
            comboBoxInt32Type.Items.AddRange(UserControlCommandInt32Type.GetAvailableNames().ToArray());
            comboBoxEnumType.Items.AddRange(UserControlCommandEnumType.GetAvailableNames().ToArray());
            // One swatch per group colour setting; Tag is the index in GroupColorList.
            for (int i = 0; i < userSettingsManager.GroupColors.GroupColorList.Count; i++)
            {
                Button button = new Button();
                button.Size = new Size(90, 30);
                button.Tag = i;
                button.Text = "Group " + userSettingsManager.GroupColors.GroupColorList[i].Group;
                button.Click += new EventHandler(buttonGroupColor_Click);
                flowLayoutPanelGroupColors.Controls.Add(button);
            }

            // Runs after InitializeComponent wired the ValueChanged and SelectedIndexChanged
            // handlers, so showing each value also writes the same value back into the settings.
            loadFromSettings();
        }

        /// <summary>
        /// Shows the current settings in every control.
        /// </summary>
        private void loadFromSettings()
        {
            // Also used after every reset and font change to bring the controls back in step with
            // the settings.
            DashBoardSettings dashboard = userSettingsManager.DashboardSetting;
            buttonRunColor.BackColor = dashboard.BackColor_Running;
            buttonEditColor.BackColor = dashboard.BackColor_Edit;

            FeatureSettings feature = userSettingsManager.FeatureSettings;
            // NumericUpDown throws for values outside its range, so stored sizes must lie in 0 to
            // 10000, the port in 1 to 65535 and the heartbeat in 0 to 600000.
            numericUpDownGaugeWidth.Value = feature.Gauge_Size_Width;
            numericUpDownGaugeHeight.Value = feature.Gauge_Size_Height;
            numericUpDownOneRowWidth.Value = feature.One_Row_Size_Width;
            numericUpDownOneRowHeight.Value = feature.One_Row_Size_Height;
            numericUpDownTwoRowWidth.Value = feature.Two_Row_Size_Width;
            numericUpDownTwoRowHeight.Value = feature.Two_Row_Size_Height;
            numericUpDownThreeRowWidth.Value = feature.Three_Row_Size_Width;
            numericUpDownThreeRowHeight.Value = feature.Three_Row_Size_Height;
            // Shows name and size on the button, for example "Arial, 10pt".
            buttonFont.Text = feature.Font.Name + ", " + feature.Font.SizeInPoints + "pt";
            buttonFontColor.BackColor = feature.Font_Color;
            comboBoxInt32Type.SelectedItem = feature.UserControlCommandInt32Type.ToString();
            comboBoxEnumType.SelectedItem = feature.UserControlCommandEnumType.ToString();

            foreach (Control control in flowLayoutPanelGroupColors.Controls)
            {
                // Each group button's Tag is its index into GroupColorList, set in the
                // constructor.
                control.BackColor = userSettingsManager.GroupColors.GroupColorList[(int)control.Tag].Color;
            }

            numericUpDownPortNumber.Value = userSettingsManager.SocketServerSettings.PortNumber;
            numericUpDownHeartBeat.Value = userSettingsManager.SocketServerSettings.ClientHeartBeat;
        }

        /// <summary>
        /// Opens a colour dialog preset to the current colour; on cancel it returns false with
        /// color left as the current one, so callers change nothing.
        /// </summary>
        private static bool tryPickColor(Color current, out Color color)
        {
            using (ColorDialog cd = new ColorDialog())
            {
                cd.Color = current;
                color = current;
                if (cd.ShowDialog() != DialogResult.OK)
                    return false;
                color = cd.Color;
                return true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Anything but OK (Cancel, Escape, the close box) drops the changes made here.
            if (DialogResult != DialogResult.OK)
                Properties.Settings.Default.Reload();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// OK's DialogResult is set in the designer, so the dialog closes after this save and
        /// OnFormClosed then skips the reload.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            userSettingsManager.Save();
        }

        /// <summary>
        /// Resets only in memory; Cancel after this reloads the saved values again.
        /// </summary>
        private void buttonResetAll_Click(object sender, EventArgs e)
        {
            userSettingsManager.ResetAllToDefaults();
            loadFromSettings();
        }

        private void buttonResetDashboard_Click(object sender, EventArgs e)
        {
            userSettingsManager.DashboardSetting.ResetToDefault();
            loadFromSettings();
        }

        private void buttonResetFeatures_Click(object sender, EventArgs e)
        {
            userSettingsManager.FeatureSettings.ResetToDefault();
            loadFromSettings();
        }

        private void buttonResetGroupColors_Click(object sender, EventArgs e)
        {
            userSettingsManager.GroupColors.ResetToDefault();
            loadFromSettings();
        }

        private void buttonResetSocketServer_Click(object sender, EventArgs e)
        {
            userSettingsManager.SocketServerSettings.ResetToDefault();
            loadFromSettings();
        }

        private void buttonRunColor_Click(object sender, EventArgs e)
        {
            Color color;
            if (tryPickColor(buttonRunColor.BackColor, out color))
            {
                userSettingsManager.DashboardSetting.BackColor_Running = color;
                buttonRunColor.BackColor = color;
            }
        }

        private void buttonEditColor_Click(object sender, EventArgs e)
        {
            Color color;
            if (tryPickColor(buttonEditColor.BackColor, out color))
            {
                userSettingsManager.DashboardSetting.BackColor_Edit = color;
                buttonEditColor.BackColor = color;
            }
        }

        private void buttonFontColor_Click(object sender, EventArgs e)
        {
            Color color;
            if (tryPickColor(buttonFontColor.BackColor, out color))
            {
                userSettingsManager.FeatureSettings.Font_Color = color;
                buttonFontColor.BackColor = color;
            }
        }

        /// <summary>
        /// The sender's Tag picks the GroupColor, so one handler serves every group button.
        /// </summary>
        private void buttonGroupColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            GroupColor groupColor = userSettingsManager.GroupColors.GroupColorList[(int)button.Tag];
            Color color;
            if (tryPickColor(groupColor.Color, out color))
            {
                groupColor.Color = color;
                button.BackColor = color;
            }
        }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            using (FontDialog fd = new FontDialog())
            {
                fd.Font = userSettingsManager.FeatureSettings.Font;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    userSettingsManager.FeatureSettings.Font = fd.Font;
                    // Reloads all controls so the font button text shows the new name and size.
                    loadFromSettings();
                }
            }
        }

        /// <summary>
        /// Get returns false for a name it does not know, and then the stored type is left as it
        /// was.
        /// </summary>
        private void comboBoxInt32Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            UserControlCommandInt32Type type;
            if (UserControlCommandInt32Type.Get((string)comboBoxInt32Type.SelectedItem, out type))
                userSettingsManager.FeatureSettings.UserControlCommandInt32Type = type;
        }

        private void comboBoxEnumType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UserControlCommandEnumType type;
            if (UserControlCommandEnumType.Get((string)comboBoxEnumType.SelectedItem, out type))
                userSettingsManager.FeatureSettings.UserControlCommandEnumType = type;
        }

        /// <summary>
        /// DecimalPlaces is left at zero, so the cast to int drops nothing.
        /// </summary>
        private void numericUpDownGaugeWidth_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.Gauge_Size_Width = (int)numericUpDownGaugeWidth.Value; }

        private void numericUpDownGaugeHeight_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.Gauge_Size_Height = (int)numericUpDownGaugeHeight.Value; }

        private void numericUpDownOneRowWidth_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.One_Row_Size_Width = (int)numericUpDownOneRowWidth.Value; }

        private void numericUpDownOneRowHeight_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.One_Row_Size_Height = (int)numericUpDownOneRowHeight.Value; }

        private void numericUpDownTwoRowWidth_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.Two_Row_Size_Width = (int)numericUpDownTwoRowWidth.Value; }

        private void numericUpDownTwoRowHeight_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.Two_Row_Size_Height = (int)numericUpDownTwoRowHeight.Value; }

        private void numericUpDownThreeRowWidth_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.Three_Row_Size_Width = (int)numericUpDownThreeRowWidth.Value; }

        private void numericUpDownThreeRowHeight_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.FeatureSettings.Three_Row_Size_Height = (int)numericUpDownThreeRowHeight.Value; }

        private void numericUpDownPortNumber_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.SocketServerSettings.PortNumber = (int)numericUpDownPortNumber.Value; }

        /// <summary>
        /// The value is in milliseconds, as the label states, and steps by 100.
        /// </summary>
        private void numericUpDownHeartBeat_ValueChanged(object sender, EventArgs e)
        { userSettingsManager.SocketServerSettings.ClientHeartBeat = (int)numericUpDownHeartBeat.Value; }

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every page's reset button sits at the same place on its tab; the heartbeat box has no
        /// minimum set, so zero is allowed.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageDashboard = new System.Windows.Forms.TabPage();
            this.labelRunColor = new System.Windows.Forms.Label();
            this.buttonRunColor = new System.Windows.Forms.Button();
            this.labelEditColor = new System.Windows.Forms.Label();
            this.buttonEditColor = new System.Windows.Forms.Button();
            this.buttonResetDashboard = new System.Windows.Forms.Button();
            this.tabPageFeatures = new System.Windows.Forms.TabPage();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelGauge = new System.Windows.Forms.Label();
            this.numericUpDownGaugeWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownGaugeHeight = new System.Windows.Forms.NumericUpDown();
            this.labelOneRow = new System.Windows.Forms.Label();
            this.numericUpDownOneRowWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownOneRowHeight = new System.Windows.Forms.NumericUpDown();
            this.labelTwoRow = new System.Windows.Forms.Label();
            this.numericUpDownTwoRowWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTwoRowHeight = new System.Windows.Forms.NumericUpDown();
            this.labelThreeRow = new System.Windows.Forms.Label();
            this.numericUpDownThreeRowWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownThreeRowHeight = new System.Windows.Forms.NumericUpDown();
            this.labelFont = new System.Windows.Forms.Label();
            this.buttonFont = new System.Windows.Forms.Button();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.buttonFontColor = new System.Windows.Forms.Button();
            this.labelInt32Type = new System.Windows.Forms.Label();
            this.comboBoxInt32Type = new System.Windows.Forms.ComboBox();
            this.labelEnumType = new System.Windows.Forms.Label();
            this.comboBoxEnumType = new System.Windows.Forms.ComboBox();
            this.buttonResetFeatures = new System.Windows.Forms.Button();
            this.tabPageGroupColors = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelGroupColors = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonResetGroupColors = new System.Windows.Forms.Button();
            this.tabPageSocketServer = new System.Windows.Forms.TabPage();
            this.labelPortNumber = new System.Windows.Forms.Label();
            this.numericUpDownPortNumber = new System.Windows.Forms.NumericUpDown();
            this.labelHeartBeat = new System.Windows.Forms.Label();
            this.numericUpDownHeartBeat = new System.Windows.Forms.NumericUpDown();
            this.buttonResetSocketServer = new System.Windows.Forms.Button();
            this.buttonResetAll = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageDashboard.SuspendLayout();
            this.tabPageFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGaugeWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGaugeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOneRowWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOneRowHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwoRowWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwoRowHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreeRowWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreeRowHeight)).BeginInit();
            this.tabPageGroupColors.SuspendLayout();
            this.tabPageSocketServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeartBeat)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageDashboard);
            this.tabControl1.Controls.Add(this.tabPageFeatures);
            this.tabControl1.Controls.Add(this.tabPageGroupColors);
            this.tabControl1.Controls.Add(this.tabPageSocketServer);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(420, 330);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageDashboard
            // 
            this.tabPageDashboard.Controls.Add(this.labelRunColor);
            this.tabPageDashboard.Controls.Add(this.buttonRunColor);
            this.tabPageDashboard.Controls.Add(this.labelEditColor);
            this.tabPageDashboard.Controls.Add(this.buttonEditColor);
            this.tabPageDashboard.Controls.Add(this.buttonResetDashboard);
            this.tabPageDashboard.Location = new System.Drawing.Point(4, 22);
            this.tabPageDashboard.Name = "tabPageDashboard";
            this.tabPageDashboard.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDashboard.Size = new System.Drawing.Size(412, 304);
            this.tabPageDashboard.TabIndex = 0;
            this.tabPageDashboard.Text = "Dashboard";
            this.tabPageDashboard.UseVisualStyleBackColor = true;
            // 
            // labelRunColor
            // 
            this.labelRunColor.AutoSize = true;
            this.labelRunColor.Location = new System.Drawing.Point(16, 20);
            this.labelRunColor.Name = "labelRunColor";
            this.labelRunColor.Text = "Run background colour";
            // 
            // buttonRunColor
            // 
            this.buttonRunColor.Location = new System.Drawing.Point(180, 15);
            this.buttonRunColor.Name = "buttonRunColor";
            this.buttonRunColor.Size = new System.Drawing.Size(75, 23);
            this.buttonRunColor.TabIndex = 0;
            this.buttonRunColor.Click += new System.EventHandler(this.buttonRunColor_Click);
            // 
            // labelEditColor
            // 
            this.labelEditColor.AutoSize = true;
            this.labelEditColor.Location = new System.Drawing.Point(16, 50);
            this.labelEditColor.Name = "labelEditColor";
            this.labelEditColor.Text = "Edit background colour";
            // 
            // buttonEditColor
            // 
            this.buttonEditColor.Location = new System.Drawing.Point(180, 45);
            this.buttonEditColor.Name = "buttonEditColor";
            this.buttonEditColor.Size = new System.Drawing.Size(75, 23);
            this.buttonEditColor.TabIndex = 1;
            this.buttonEditColor.Click += new System.EventHandler(this.buttonEditColor_Click);
            // 
            // buttonResetDashboard
            // 
            this.buttonResetDashboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetDashboard.Location = new System.Drawing.Point(16, 272);
            this.buttonResetDashboard.Name = "buttonResetDashboard";
            this.buttonResetDashboard.Size = new System.Drawing.Size(90, 23);
            this.buttonResetDashboard.TabIndex = 2;
            this.buttonResetDashboard.Text = "Reset page";
            this.buttonResetDashboard.Click += new System.EventHandler(this.buttonResetDashboard_Click);
            // 
            // tabPageFeatures
            // 
            this.tabPageFeatures.Controls.Add(this.labelWidth);
            this.tabPageFeatures.Controls.Add(this.labelHeight);
            this.tabPageFeatures.Controls.Add(this.labelGauge);
            this.tabPageFeatures.Controls.Add(this.numericUpDownGaugeWidth);
            this.tabPageFeatures.Controls.Add(this.numericUpDownGaugeHeight);
            this.tabPageFeatures.Controls.Add(this.labelOneRow);
            this.tabPageFeatures.Controls.Add(this.numericUpDownOneRowWidth);
            this.tabPageFeatures.Controls.Add(this.numericUpDownOneRowHeight);
            this.tabPageFeatures.Controls.Add(this.labelTwoRow);
            this.tabPageFeatures.Controls.Add(this.numericUpDownTwoRowWidth);
            this.tabPageFeatures.Controls.Add(this.numericUpDownTwoRowHeight);
            this.tabPageFeatures.Controls.Add(this.labelThreeRow);
            this.tabPageFeatures.Controls.Add(this.numericUpDownThreeRowWidth);
            this.tabPageFeatures.Controls.Add(this.numericUpDownThreeRowHeight);
            this.tabPageFeatures.Controls.Add(this.labelFont);
            this.tabPageFeatures.Controls.Add(this.buttonFont);
            this.tabPageFeatures.Controls.Add(this.labelFontColor);
            this.tabPageFeatures.Controls.Add(this.buttonFontColor);
            this.tabPageFeatures.Controls.Add(this.labelInt32Type);
            this.tabPageFeatures.Controls.Add(this.comboBoxInt32Type);
            this.tabPageFeatures.Controls.Add(this.labelEnumType);
            this.tabPageFeatures.Controls.Add(this.comboBoxEnumType);
            this.tabPageFeatures.Controls.Add(this.buttonResetFeatures);
            this.tabPageFeatures.Location = new System.Drawing.Point(4, 22);
            this.tabPageFeatures.Name = "tabPageFeatures";
            this.tabPageFeatures.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFeatures.Size = new System.Drawing.Size(412, 304);
            this.tabPageFeatures.TabIndex = 1;
            this.tabPageFeatures.Text = "Features";
            this.tabPageFeatures.UseVisualStyleBackColor = true;
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(180, 10);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Text = "Width";
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(260, 10);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Text = "Height";
            // 
            // labelGauge
            // 
            this.labelGauge.AutoSize = true;
            this.labelGauge.Location = new System.Drawing.Point(16, 33);
            this.labelGauge.Name = "labelGauge";
            this.labelGauge.Text = "Gauge size";
            // 
            // numericUpDownGaugeWidth
            // 
            this.numericUpDownGaugeWidth.Location = new System.Drawing.Point(180, 30);
            this.numericUpDownGaugeWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownGaugeWidth.Name = "numericUpDownGaugeWidth";
            this.numericUpDownGaugeWidth.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownGaugeWidth.TabIndex = 0;
            this.numericUpDownGaugeWidth.ValueChanged += new System.EventHandler(this.numericUpDownGaugeWidth_ValueChanged);
            // 
            // numericUpDownGaugeHeight
            // 
            this.numericUpDownGaugeHeight.Location = new System.Drawing.Point(260, 30);
            this.numericUpDownGaugeHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownGaugeHeight.Name = "numericUpDownGaugeHeight";
            this.numericUpDownGaugeHeight.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownGaugeHeight.TabIndex = 1;
            this.numericUpDownGaugeHeight.ValueChanged += new System.EventHandler(this.numericUpDownGaugeHeight_ValueChanged);
            // 
            // labelOneRow
            // 
            this.labelOneRow.AutoSize = true;
            this.labelOneRow.Location = new System.Drawing.Point(16, 59);
            this.labelOneRow.Name = "labelOneRow";
            this.labelOneRow.Text = "1-row size";
            // 
            // numericUpDownOneRowWidth
            // 
            this.numericUpDownOneRowWidth.Location = new System.Drawing.Point(180, 56);
            this.numericUpDownOneRowWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownOneRowWidth.Name = "numericUpDownOneRowWidth";
            this.numericUpDownOneRowWidth.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownOneRowWidth.TabIndex = 2;
            this.numericUpDownOneRowWidth.ValueChanged += new System.EventHandler(this.numericUpDownOneRowWidth_ValueChanged);
            // 
            // numericUpDownOneRowHeight
            // 
            this.numericUpDownOneRowHeight.Location = new System.Drawing.Point(260, 56);
            this.numericUpDownOneRowHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownOneRowHeight.Name = "numericUpDownOneRowHeight";
            this.numericUpDownOneRowHeight.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownOneRowHeight.TabIndex = 3;
            this.numericUpDownOneRowHeight.ValueChanged += new System.EventHandler(this.numericUpDownOneRowHeight_ValueChanged);
            // 
            // labelTwoRow
            // 
            this.labelTwoRow.AutoSize = true;
            this.labelTwoRow.Location = new System.Drawing.Point(16, 85);
            this.labelTwoRow.Name = "labelTwoRow";
            this.labelTwoRow.Text = "2-row size";
            // 
            // numericUpDownTwoRowWidth
            // 
            this.numericUpDownTwoRowWidth.Location = new System.Drawing.Point(180, 82);
            this.numericUpDownTwoRowWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownTwoRowWidth.Name = "numericUpDownTwoRowWidth";
            this.numericUpDownTwoRowWidth.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownTwoRowWidth.TabIndex = 4;
            this.numericUpDownTwoRowWidth.ValueChanged += new System.EventHandler(this.numericUpDownTwoRowWidth_ValueChanged);
            // 
            // numericUpDownTwoRowHeight
            // 
            this.numericUpDownTwoRowHeight.Location = new System.Drawing.Point(260, 82);
            this.numericUpDownTwoRowHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownTwoRowHeight.Name = "numericUpDownTwoRowHeight";
            this.numericUpDownTwoRowHeight.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownTwoRowHeight.TabIndex = 5;
            this.numericUpDownTwoRowHeight.ValueChanged += new System.EventHandler(this.numericUpDownTwoRowHeight_ValueChanged);
            // 
            // labelThreeRow
            // 
            this.labelThreeRow.AutoSize = true;
            this.labelThreeRow.Location = new System.Drawing.Point(16, 111);
            this.labelThreeRow.Name = "labelThreeRow";
            this.labelThreeRow.Text = "3-row size";
            // 
            // numericUpDownThreeRowWidth
            // 
            this.numericUpDownThreeRowWidth.Location = new System.Drawing.Point(180, 108);
            this.numericUpDownThreeRowWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownThreeRowWidth.Name = "numericUpDownThreeRowWidth";
            this.numericUpDownThreeRowWidth.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownThreeRowWidth.TabIndex = 6;
            this.numericUpDownThreeRowWidth.ValueChanged += new System.EventHandler(this.numericUpDownThreeRowWidth_ValueChanged);
            // 
            // numericUpDownThreeRowHeight
            // 
            this.numericUpDownThreeRowHeight.Location = new System.Drawing.Point(260, 108);
            this.numericUpDownThreeRowHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownThreeRowHeight.Name = "numericUpDownThreeRowHeight";
            this.numericUpDownThreeRowHeight.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownThreeRowHeight.TabIndex = 7;
            this.numericUpDownThreeRowHeight.ValueChanged += new System.EventHandler(this.numericUpDownThreeRowHeight_ValueChanged);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(16, 145);
            this.labelFont.Name = "labelFont";
            this.labelFont.Text = "Font";
            // 
            // buttonFont
            // 
            this.buttonFont.Location = new System.Drawing.Point(180, 140);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(200, 23);
            this.buttonFont.TabIndex = 8;
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // labelFontColor
            // 
            this.labelFontColor.AutoSize = true;
            this.labelFontColor.Location = new System.Drawing.Point(16, 175);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Text = "Font colour";
            // 
            // buttonFontColor
            // 
            this.buttonFontColor.Location = new System.Drawing.Point(180, 170);
            this.buttonFontColor.Name = "buttonFontColor";
            this.buttonFontColor.Size = new System.Drawing.Size(75, 23);
            this.buttonFontColor.TabIndex = 9;
            this.buttonFontColor.Click += new System.EventHandler(this.buttonFontColor_Click);
            // 
            // labelInt32Type
            // 
            this.labelInt32Type.AutoSize = true;
            this.labelInt32Type.Location = new System.Drawing.Point(16, 205);
            this.labelInt32Type.Name = "labelInt32Type";
            this.labelInt32Type.Text = "Int32 command control";
            // 
            // comboBoxInt32Type
            // 
            this.comboBoxInt32Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInt32Type.Location = new System.Drawing.Point(180, 202);
            this.comboBoxInt32Type.Name = "comboBoxInt32Type";
            this.comboBoxInt32Type.Size = new System.Drawing.Size(150, 21);
            this.comboBoxInt32Type.TabIndex = 10;
            this.comboBoxInt32Type.SelectedIndexChanged += new System.EventHandler(this.comboBoxInt32Type_SelectedIndexChanged);
            // 
            // labelEnumType
            // 
            this.labelEnumType.AutoSize = true;
            this.labelEnumType.Location = new System.Drawing.Point(16, 235);
            this.labelEnumType.Name = "labelEnumType";
            this.labelEnumType.Text = "Enum command control";
            // 
            // comboBoxEnumType
            // 
            this.comboBoxEnumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnumType.Location = new System.Drawing.Point(180, 232);
            this.comboBoxEnumType.Name = "comboBoxEnumType";
            this.comboBoxEnumType.Size = new System.Drawing.Size(150, 21);
            this.comboBoxEnumType.TabIndex = 11;
            this.comboBoxEnumType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnumType_SelectedIndexChanged);
            // 
            // buttonResetFeatures
            // 
            this.buttonResetFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetFeatures.Location = new System.Drawing.Point(16, 272);
            this.buttonResetFeatures.Name = "buttonResetFeatures";
            this.buttonResetFeatures.Size = new System.Drawing.Size(90, 23);
            this.buttonResetFeatures.TabIndex = 12;
            this.buttonResetFeatures.Text = "Reset page";
            this.buttonResetFeatures.Click += new System.EventHandler(this.buttonResetFeatures_Click);
            // 
            // tabPageGroupColors
            // 
            this.tabPageGroupColors.Controls.Add(this.flowLayoutPanelGroupColors);
            this.tabPageGroupColors.Controls.Add(this.buttonResetGroupColors);
            this.tabPageGroupColors.Location = new System.Drawing.Point(4, 22);
            this.tabPageGroupColors.Name = "tabPageGroupColors";
            this.tabPageGroupColors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGroupColors.Size = new System.Drawing.Size(412, 304);
            this.tabPageGroupColors.TabIndex = 2;
            this.tabPageGroupColors.Text = "Group colours";
            this.tabPageGroupColors.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelGroupColors
            // 
            this.flowLayoutPanelGroupColors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelGroupColors.AutoScroll = true;
            this.flowLayoutPanelGroupColors.Location = new System.Drawing.Point(6, 6);
            this.flowLayoutPanelGroupColors.Name = "flowLayoutPanelGroupColors";
            this.flowLayoutPanelGroupColors.Size = new System.Drawing.Size(400, 260);
            this.flowLayoutPanelGroupColors.TabIndex = 0;
            // 
            // buttonResetGroupColors
            // 
            this.buttonResetGroupColors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetGroupColors.Location = new System.Drawing.Point(16, 272);
            this.buttonResetGroupColors.Name = "buttonResetGroupColors";
            this.buttonResetGroupColors.Size = new System.Drawing.Size(90, 23);
            this.buttonResetGroupColors.TabIndex = 1;
            this.buttonResetGroupColors.Text = "Reset page";
            this.buttonResetGroupColors.Click += new System.EventHandler(this.buttonResetGroupColors_Click);
            // 
            // tabPageSocketServer
            // 
            this.tabPageSocketServer.Controls.Add(this.labelPortNumber);
            this.tabPageSocketServer.Controls.Add(this.numericUpDownPortNumber);
            this.tabPageSocketServer.Controls.Add(this.labelHeartBeat);
            this.tabPageSocketServer.Controls.Add(this.numericUpDownHeartBeat);
            this.tabPageSocketServer.Controls.Add(this.buttonResetSocketServer);
            this.tabPageSocketServer.Location = new System.Drawing.Point(4, 22);
            this.tabPageSocketServer.Name = "tabPageSocketServer";
            this.tabPageSocketServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSocketServer.Size = new System.Drawing.Size(412, 304);
            this.tabPageSocketServer.TabIndex = 3;
            this.tabPageSocketServer.Text = "Socket server";
            this.tabPageSocketServer.UseVisualStyleBackColor = true;
            // 
            // labelPortNumber
            // 
            this.labelPortNumber.AutoSize = true;
            this.labelPortNumber.Location = new System.Drawing.Point(16, 20);
            this.labelPortNumber.Name = "labelPortNumber";
            this.labelPortNumber.Text = "Port number";
            // 
            // numericUpDownPortNumber
            // 
            this.numericUpDownPortNumber.Location = new System.Drawing.Point(180, 17);
            this.numericUpDownPortNumber.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPortNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPortNumber.Name = "numericUpDownPortNumber";
            this.numericUpDownPortNumber.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownPortNumber.TabIndex = 0;
            this.numericUpDownPortNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPortNumber.ValueChanged += new System.EventHandler(this.numericUpDownPortNumber_ValueChanged);
            // 
            // labelHeartBeat
            // 
            this.labelHeartBeat.AutoSize = true;
            this.labelHeartBeat.Location = new System.Drawing.Point(16, 50);
            this.labelHeartBeat.Name = "labelHeartBeat";
            this.labelHeartBeat.Text = "Client heartbeat (ms)";
            // 
            // numericUpDownHeartBeat
            // 
            this.numericUpDownHeartBeat.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownHeartBeat.Location = new System.Drawing.Point(180, 47);
            this.numericUpDownHeartBeat.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numericUpDownHeartBeat.Name = "numericUpDownHeartBeat";
            this.numericUpDownHeartBeat.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownHeartBeat.TabIndex = 1;
            this.numericUpDownHeartBeat.ValueChanged += new System.EventHandler(this.numericUpDownHeartBeat_ValueChanged);
            // 
            // buttonResetSocketServer
            // 
            this.buttonResetSocketServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetSocketServer.Location = new System.Drawing.Point(16, 272);
            this.buttonResetSocketServer.Name = "buttonResetSocketServer";
            this.buttonResetSocketServer.Size = new System.Drawing.Size(90, 23);
            this.buttonResetSocketServer.TabIndex = 2;
            this.buttonResetSocketServer.Text = "Reset page";
            this.buttonResetSocketServer.Click += new System.EventHandler(this.buttonResetSocketServer_Click);
            // 
            // buttonResetAll
            // 
            this.buttonResetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResetAll.Location = new System.Drawing.Point(12, 352);
            this.buttonResetAll.Name = "buttonResetAll";
            this.buttonResetAll.Size = new System.Drawing.Size(90, 23);
            this.buttonResetAll.TabIndex = 1;
            this.buttonResetAll.Text = "Reset all";
            this.buttonResetAll.Click += new System.EventHandler(this.buttonResetAll_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(276, 352);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(357, 352);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // SettingsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 387);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonResetAll);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.tabControl1.ResumeLayout(false);
            this.tabPageDashboard.ResumeLayout(false);
            this.tabPageDashboard.PerformLayout();
            this.tabPageFeatures.ResumeLayout(false);
            this.tabPageFeatures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGaugeWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGaugeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOneRowWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOneRowHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwoRowWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTwoRowHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreeRowWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreeRowHeight)).EndInit();
            this.tabPageGroupColors.ResumeLayout(false);
            this.tabPageSocketServer.ResumeLayout(false);
            this.tabPageSocketServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPortNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeartBeat)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageDashboard;
        private System.Windows.Forms.Label labelRunColor;
        private System.Windows.Forms.Button buttonRunColor;
        private System.Windows.Forms.Label labelEditColor;
        private System.Windows.Forms.Button buttonEditColor;
        private System.Windows.Forms.Button buttonResetDashboard;
        private System.Windows.Forms.TabPage tabPageFeatures;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelGauge;
        private System.Windows.Forms.NumericUpDown numericUpDownGaugeWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownGaugeHeight;
        private System.Windows.Forms.Label labelOneRow;
        private System.Windows.Forms.NumericUpDown numericUpDownOneRowWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownOneRowHeight;
        private System.Windows.Forms.Label labelTwoRow;
        private System.Windows.Forms.NumericUpDown numericUpDownTwoRowWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownTwoRowHeight;
        private System.Windows.Forms.Label labelThreeRow;
        private System.Windows.Forms.NumericUpDown numericUpDownThreeRowWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownThreeRowHeight;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Button buttonFont;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.Button buttonFontColor;
        private System.Windows.Forms.Label labelInt32Type;
        private System.Windows.Forms.ComboBox comboBoxInt32Type;
        private System.Windows.Forms.Label labelEnumType;
        private System.Windows.Forms.ComboBox comboBoxEnumType;
        private System.Windows.Forms.Button buttonResetFeatures;
        private System.Windows.Forms.TabPage tabPageGroupColors;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGroupColors;
        private System.Windows.Forms.Button buttonResetGroupColors;
        private System.Windows.Forms.TabPage tabPageSocketServer;
        private System.Windows.Forms.Label labelPortNumber;
        private System.Windows.Forms.NumericUpDown numericUpDownPortNumber;
        private System.Windows.Forms.Label labelHeartBeat;
        private System.Windows.Forms.NumericUpDown numericUpDownHeartBeat;
        private System.Windows.Forms.Button buttonResetSocketServer;
        private System.Windows.Forms.Button buttonResetAll;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        #endregion
    }
}
