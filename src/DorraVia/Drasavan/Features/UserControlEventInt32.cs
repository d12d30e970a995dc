/*
 * Shows an integer event feature either as a stacked name, value text and progress bar, or as a
 * gauge, chosen at construction by whether the feature has both range ends and later switchable
 * from a context menu or skin settings. ProcessMessage decodes each message through
 * ProtocolXmlTranslator and assigns Value, which updates only the presentation FeatureLayout
 * currently selects. setupFeatureLayout shows the chosen controls and, in bar mode, sets the
 * offset and bar limits that Value relies on; in gauge mode it hands the gauge its range and a
 * format derived from the range magnitude. GetSkinSettings and ApplySkinSettings carry the layout
 * choice in SkinSettingsEventInt.
 */
using EllaVan.Features.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraVia.Drasavan;
using DorraVia.Drasavan.Features;
using DorraVia.ProtocolTranslator;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Only one presentation is visible at a time; the other one's controls are hidden, not
    /// removed.
    /// </summary>
    public class UserControlEventInt32 : UserControlBaseEvent
    {
        private string valueFormat;

        private EventInt32 feature;
        /// <summary>
        /// The negated lower range end, set by setupFeatureLayout in bar mode with a range and
        /// added by Value to each reading.
        /// </summary>
        private int offset;
        private int value;
        // Gui
        private Label labelName;
        private Label labelValueWithUnit;
        private ProgressBar progressBarValue;
        private TableLayoutPanel tableLayoutPanel1;
        private UserControlGauge userControlGauge1;
        private ContextMenuStrip contextMenuStripType;
        private ToolStripMenuItem typeToolStripMenuItem;
        private ToolStripMenuItem textAndBarToolStripMenuItem;
        private ToolStripMenuItem gaugeToolStripMenuItem;
        private IContainer components = null;

        /// <summary>
        /// Passed only to the gauge; the bar label formats with feature.ValueFormat directly.
        /// </summary>
        private string ValueFormat
        {
            get { return valueFormat; }
            set
            {
                valueFormat = value;
                if (valueFormat == null || valueFormat == string.Empty)
                {
                    if (RangeAvailable)
                    {
                        double maxmagnitude = Math.Abs(feature.RangeMax.Value);
                        double minmagnitude = Math.Abs(feature.RangeMin.Value);
                        if (minmagnitude > maxmagnitude)
                        {
                            maxmagnitude = minmagnitude;
                        }
                        double maxorder = Math.Log10(maxmagnitude); // max order (i.e. log_10(100) --> 2=1+1)
                        // Example: range -10..30 gives magnitude 30, log10 about 1.48, floor 1,
                        // precision 7 and format F7 for the gauge.
                        int precision = 8 - (int)Math.Floor(maxorder);
                        // Precision outside 1..8 falls to E5: a magnitude of 1e9 gives 8 - 9 = -1.
                        if (precision > 0 && precision < 9)
                        {
                            valueFormat = "F" + precision;
                        }
                        else
                        {
                            valueFormat = "E5";
                        }
                    }
                    else
                    {
                        // Without a range no digit count can be derived, and no gauge is set up to
                        // use one.
                        valueFormat = "";
                    }
                }
            }
        }

        public ValuePresentationType FeatureLayout
        {
            get { return featureLayout; }
            set
            {
                // As in the decimal widget, a request for GAUGE without a range is ignored,
                // because setupFeatureLayout needs both range ends for the gauge.
                if (RangeAvailable || value != ValuePresentationType.GAUGE)
                {
                    featureLayout = value;
                    setupFeatureLayout();
                }
            }
        }

        /// <summary>
        /// setupFeatureLayout does not replay the stored reading, so after a switch to bar mode the
        /// label shows its placeholder until the next reading.
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                if (FeatureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR)
                {
                    // With an empty feature format, int.ToString gives plain integer text.
                    labelValueWithUnit.Text = Value.ToString(feature.ValueFormat) + " " + feature.Unit;
                    // The sum is taken as long so a reading plus offset cannot overflow int before
                    // clamping; without a range only the label changes.
                    if (RangeAvailable)
                    {
                        // The offset shifts the range so that its lower end lands on 0: for a
                        // range of -10..30, the bar covers 0..40 and a reading of 5 shows as 15. A
                        // reading outside the range is clamped to the ends of the bar.
                        progressBarValue.Value = (int)Math.Max(progressBarValue.Minimum, Math.Min(progressBarValue.Maximum, (long)this.value + offset));
                    }
                }
                else if (FeatureLayout == ValuePresentationType.GAUGE)
                {
                    // The gauge takes the reading as a double; its scale was set in
                    // setupFeatureLayout.
                    userControlGauge1.FeatureValue=this.value;
                }
            }
        }

        /// <summary>
        /// A feature with only one range end counts as having no range.
        /// </summary>
        public bool RangeAvailable
        {
            get { return feature.RangeMin.HasValue && feature.RangeMax.HasValue; }
        }

        /// <summary>
        /// Bar mode sets offset and the bar limits; gauge mode passes the name, unit, derived
        /// format and range to the gauge.
        /// </summary>
        private void setupFeatureLayout()
        {
            // GUI items
            gaugeToolStripMenuItem.Checked = featureLayout == ValuePresentationType.GAUGE;
            textAndBarToolStripMenuItem.Checked = featureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR;

            if (featureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR)
            {
                this.tableLayoutPanel1.ColumnStyles[0].Width = 100;
                this.tableLayoutPanel1.ColumnStyles[1].Width = 0;
                
                labelName.Visible = true;
                labelValueWithUnit.Visible = true;
                progressBarValue.Visible = true;
                userControlGauge1.Visible = false;
                
                if (RangeAvailable)
                {
                    offset = -feature.RangeMin.Value;

            
                    progressBarValue.Minimum = 0;
                    // Maximum is the range width, so each unit of reading moves the bar by one
                    // step.
                    progressBarValue.Maximum = feature.RangeMax.Value + offset;
                    // The bar starts empty after each switch until Value sets it.
                    progressBarValue.Value = 0;
                }
                else
                {
                    // Without a range, the bar row shrinks to its content and the bar is hidden.
                    this.tableLayoutPanel1.RowStyles[2].SizeType = SizeType.AutoSize;
                    progressBarValue.Visible = false;

                }

                labelName.Text = feature.Name;
                // Placeholder until the next reading arrives in bar mode.
                labelValueWithUnit.Text = "??? " + feature.Unit;
                
            }
            else if (featureLayout == ValuePresentationType.GAUGE)
            {
                // Percent widths of 0 and 100 give the whole panel to the gauge column.
                this.tableLayoutPanel1.ColumnStyles[0].Width = 0;
                this.tableLayoutPanel1.ColumnStyles[1].Width = 100;

                labelName.Visible = false;
                labelValueWithUnit.Visible = false;
                progressBarValue.Visible = false;
                userControlGauge1.Visible = true;

                

                // Only reached with a range present, because the setter blocks GAUGE otherwise;
                // with no range these .Value calls throw.
                userControlGauge1.SetupFeature(feature.Name, feature.Unit, ValueFormat, feature.RangeMin.Value, feature.RangeMax.Value);

            }

        }



        public UserControlEventInt32(FeatureContext featureContext ,EventInt32 feature)
        {
            this.FeatureContext = featureContext;
            this.feature = feature;
            // Set before InitializeComponent so that the first setupFeatureLayout run, triggered
            // by FeatureLayout, already has the derived gauge format.
            this.ValueFormat = feature.ValueFormat; // default value format
            InitializeComponent();
            // Range features start as a gauge; without a range the gauge entry is disabled and bar
            // mode is forced.
            if (RangeAvailable)
            {
                FeatureLayout = ValuePresentationType.GAUGE;
            }
            else
            {
                gaugeToolStripMenuItem.Enabled = false;
                FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;
            }
            this.contextMenuStrip_EditMode.Items.Add(typeToolStripMenuItem);
            // FeatureLayout already ran setupFeatureLayout; this repeats it after the menu entry
            // is added to the edit-mode menu.
            setupFeatureLayout();

            // The default skin for the starting layout can change FeatureLayout only if it is a
            // SkinSettingsEventInt.
            if (FeatureLayout == ValuePresentationType.GAUGE)
            {
                ApplySkinSettings(DefaultGaugeSkinSettings, false);
            }
            else
            {
                ApplySkinSettings(Default2RowSkinSettings, false);
            }
            // Runs last so the tooltip lands on the final layout's name label.
            UpdateToolTip();

        }


        /// <summary>
        /// A rejected message leaves Value unchanged; an accepted sample is cast to
        /// FeatureSampleInt.
        /// </summary>
        public override void ProcessMessage(List<Byte> msg)
        {
            FeatureSample fs;
            if (ProtocolXmlTranslator.TryProcessEventMsg(msg, feature, out fs))
            {
                Value = ((FeatureSampleInt)fs).Value;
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

        /// <summary>
        /// Only SkinSettingsEventInt carries a layout, and it is applied before the base settings;
        /// a stored GAUGE is dropped when the feature has no range.
        /// </summary>
        public override void ApplySkinSettings(SkinSettings settings, bool setLocation = true)
        {
            if (settings is SkinSettingsEventInt)
            {
                SkinSettingsEventInt s = (SkinSettingsEventInt)settings;
                FeatureLayout = s.LayoutType;
            }
            base.ApplySkinSettings(settings, setLocation);
        }

        /// <summary>
        /// Counterpart of ApplySkinSettings: the base look plus the current layout.
        /// </summary>
        public override SkinSettings GetSkinSettings()
        {
            SkinSettingsEventInt g = new SkinSettingsEventInt();
            LoadBaseSkinSettings(g);

            g.LayoutType = FeatureLayout;
            return g;
        }

        //GUI

        public override void UpdateToolTip()
        {
            base.UpdateToolTip();
            // The tooltip goes on the table's name label in bar mode and on the gauge's label
            // otherwise.
            if (FeatureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR)
            {
                toolTip1.SetToolTip(labelName, ToolTipString);
            }
            else
            {
                toolTip1.SetToolTip(userControlGauge1.labelName, ToolTipString);
            }
        }

        /// <summary>
        /// The initial GAUGE is overwritten by the constructor through FeatureLayout.
        /// </summary>
        private ValuePresentationType featureLayout = ValuePresentationType.GAUGE;

        /// <summary>
        /// Both menu handlers go through FeatureLayout, so choosing Gauge is ignored without a
        /// range.
        /// </summary>
        private void textAndBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;
        }

        private void gaugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureLayout = ValuePresentationType.GAUGE;
        }

        /// <summary>
        /// Disposing the container also releases the type context menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts name, value and bar in rows 0 to 2 of column 0 and the gauge in column 1 across all
        /// rows; setupFeatureLayout sets one column to 0 percent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelName = new Label();
            this.labelValueWithUnit = new Label();
            this.progressBarValue = new ProgressBar();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.userControlGauge1 = new UserControlGauge();
            this.contextMenuStripType = new ContextMenuStrip(this.components);
            this.typeToolStripMenuItem = new ToolStripMenuItem();
            this.textAndBarToolStripMenuItem = new ToolStripMenuItem();
            this.gaugeToolStripMenuItem = new ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStripType.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.Location = new Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(269, 93);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "name";
            this.labelName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelValueWithUnit
            // 
            this.labelValueWithUnit.AutoSize = true;
            this.labelValueWithUnit.Dock = DockStyle.Fill;
            this.labelValueWithUnit.Location = new Point(3, 93);
            this.labelValueWithUnit.Name = "labelValueWithUnit";
            this.labelValueWithUnit.Size = new Size(269, 93);
            this.labelValueWithUnit.TabIndex = 1;
            this.labelValueWithUnit.Text = "value unit";
            this.labelValueWithUnit.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBarValue
            // 
            this.progressBarValue.Dock = DockStyle.Fill;
            this.progressBarValue.Location = new Point(3, 189);
            this.progressBarValue.Name = "progressBarValue";
            this.progressBarValue.Size = new Size(269, 88);
            this.progressBarValue.Style = ProgressBarStyle.Continuous;
            this.progressBarValue.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBarValue, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelValueWithUnit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.userControlGauge1, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Size = new Size(551, 280);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // userControlGauge1
            // 
            this.userControlGauge1.Dock = DockStyle.Fill;
            this.userControlGauge1.FeatureValue = 0D;
            this.userControlGauge1.Location = new Point(278, 3);
            this.userControlGauge1.Name = "userControlGauge1";
            this.tableLayoutPanel1.SetRowSpan(this.userControlGauge1, 3);
            this.userControlGauge1.Size = new Size(270, 274);
            this.userControlGauge1.TabIndex = 3;
            // 
            // contextMenuStripType
            // 
            this.contextMenuStripType.Items.AddRange(new ToolStripItem[] {
            this.typeToolStripMenuItem});
            this.contextMenuStripType.Name = "contextMenuStrip1";
            this.contextMenuStripType.Size = new Size(153, 48);
            // 
            // typeToolStripMenuItem
            // 
            this.typeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.textAndBarToolStripMenuItem,
            this.gaugeToolStripMenuItem});
            this.typeToolStripMenuItem.Name = "typeToolStripMenuItem";
            this.typeToolStripMenuItem.Size = new Size(152, 22);
            this.typeToolStripMenuItem.Text = "Type";
            // 
            // textAndBarToolStripMenuItem
            // 
            this.textAndBarToolStripMenuItem.Name = "textAndBarToolStripMenuItem";
            this.textAndBarToolStripMenuItem.Size = new Size(152, 22);
            this.textAndBarToolStripMenuItem.Text = "Bar";
            this.textAndBarToolStripMenuItem.Click += new EventHandler(this.textAndBarToolStripMenuItem_Click);
            // 
            // gaugeToolStripMenuItem
            // 
            this.gaugeToolStripMenuItem.Name = "gaugeToolStripMenuItem";
            this.gaugeToolStripMenuItem.Size = new Size(152, 22);
            this.gaugeToolStripMenuItem.Text = "Gauge";
            this.gaugeToolStripMenuItem.Click += new EventHandler(this.gaugeToolStripMenuItem_Click);
            // 
            // UserControlEventInt32
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlEventInt32";
            this.Padding = new Padding(9);
            this.Size = new Size(569, 298);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStripType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
