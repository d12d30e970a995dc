/*
 * Shows a decimal event feature either as a stacked name, value text and progress bar, or as a
 * gauge, switchable from a context menu or through skin settings. ProcessMessage decodes each
 * message through ProtocolXmlTranslator and assigns Value, which updates only the presentation
 * that FeatureLayout currently selects. setupFeatureLayout shows the chosen controls and, in bar
 * mode, computes the scale that Value uses, so it must run before readings arrive. The gauge needs
 * both range ends, so a feature without a range stays in bar mode and its gauge menu entry is
 * disabled.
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
    public class UserControlEventDouble : UserControlBaseEvent
    {
        private ValuePresentationType featureLayout = ValuePresentationType.GAUGE;
        /// <summary>
        /// pbar_offset and pbar_factor are written only by setupFeatureLayout in bar mode with a
        /// range, and read only by Value in that same case.
        /// </summary>
        private double pbar_offset;
        private double pbar_factor;

        /// <summary>
        /// Holds the type context menu, which is created with this container, so Dispose releases
        /// it.
        /// </summary>
        private IContainer components = null;
        private ProgressBar progressBarValue;
        private Label labelValueWithUnit;
        private Label labelName;
        private TableLayoutPanel tableLayoutPanel1;
        private UserControlGauge userControlGauge1;
        private ContextMenuStrip contextMenuStripType;
        private ToolStripMenuItem typeToolStripMenuItem;
        private ToolStripMenuItem textAndBarToolStripMenuItem;
        private ToolStripMenuItem gaugeToolStripMenuItem;

        /// <summary>
        /// Every accepted assignment reruns setupFeatureLayout, even when the layout is unchanged,
        /// so the labels and bar scale are refreshed as well.
        /// </summary>
        public ValuePresentationType FeatureLayout
        {
            get { return featureLayout; }
            set
            {
                // GAUGE is dropped without a range, because setupFeatureLayout reads both range
                // ends with .Value for the gauge; bar mode is always accepted.
                if (RangeAvailable || value != ValuePresentationType.GAUGE)
                {
                    featureLayout = value;
                    setupFeatureLayout();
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


        private double value;
        /// <summary>
        /// setupFeatureLayout does not replay the stored reading, so after a layout switch the bar
        /// label shows its placeholder until the next reading.
        /// </summary>
        public double Value
        {
            get { return value; }

            set
            {
                this.value = value;
                if (FeatureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR)
                {
                    // With no range, ValueFormat is empty, which double.ToString treats as the
                    // general format.
                    labelValueWithUnit.Text = value.ToString(ValueFormat) + " " + feature.Unit;

                    if (RangeAvailable)
                    {
                        // Maps the range onto the bar's 0..100 scale: for a range of -50..150, the
                        // factor is 0.5 and the offset is 50, so a reading of 50 gives 50. A
                        // reading outside the range is clamped to 0..100, which ProgressBar
                        // accepts.
                        progressBarValue.Value = (int)Math.Max(0, Math.Min(100, pbar_factor * (value + pbar_offset)));
                    }
                }
                else if (FeatureLayout == ValuePresentationType.GAUGE)
                {
                    // The gauge receives the raw reading; its own range was set up in
                    // setupFeatureLayout.
                    userControlGauge1.FeatureValue = this.value;
                }
            }
        }
        
        private string valueFormat;
        private EventDouble feature;

        /// <summary>
        /// Used by both the bar label and the gauge; a null or empty input is replaced by a format
        /// derived from the larger range end.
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
                        // Example: range -50..150 gives magnitude 150, log10 about 2.18, floor 2,
                        // precision 6 and format F6.
                        int precision = 8 - (int)Math.Floor(maxorder);
                        // Precision outside 1..8 falls to E5: a magnitude of 1e9 gives 8 - 9 = -1,
                        // and 0.5 gives floor(-0.30) = -1, so 8 + 1 = 9.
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
                        // Without a range no digit count can be derived, so the format stays
                        // empty.
                        valueFormat = "";
                    }
                }
            }
        }

        public override Feature GetFeature()
        {
            return feature;
        }

        /// <summary>
        /// A rejected message leaves Value unchanged; an accepted sample is cast to
        /// FeatureSampleDouble, so the translator must return that type for this feature.
        /// </summary>
        public override void ProcessMessage(List<Byte> msg)
        {
            FeatureSample fs;
            if (ProtocolXmlTranslator.TryProcessEventMsg(msg, feature, out fs))
            {
                Value = ((FeatureSampleDouble)fs).Value;
            }
        }

        /// <summary>
        /// Returns the table panel that fills the control, rather than the control itself.
        /// </summary>
        public override Control GetBaseContainer()
        {
            return tableLayoutPanel1;
        }

        /// <summary>
        /// Only SkinSettingsEventDouble carries a layout, and it is applied before the base
        /// settings; a stored GAUGE is dropped when the feature has no range.
        /// </summary>
        public override void ApplySkinSettings(SkinSettings settings, bool setLocation = true)
        {
            if (settings is SkinSettingsEventDouble)
            {
                SkinSettingsEventDouble s = (SkinSettingsEventDouble)settings;
                FeatureLayout = s.LayoutType;
            }
            base.ApplySkinSettings(settings, setLocation);
        }

        /// <summary>
        /// Round-trips with ApplySkinSettings: the base look plus the current layout.
        /// </summary>
        public override SkinSettings GetSkinSettings()
        {
            SkinSettingsEventDouble g = new SkinSettingsEventDouble();
            // The base fills in the shared look settings on the object passed in.
            LoadBaseSkinSettings(g);

            g.LayoutType = FeatureLayout;
            return g;
        }

        /// <summary>
        /// The tooltip goes on the table's own name label in bar mode and on the gauge's label
        /// otherwise.
        /// </summary>
        public override void UpdateToolTip()
        {
            base.UpdateToolTip();
            if (FeatureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR)
            {
                toolTip1.SetToolTip(labelName, ToolTipString);
            }
            else
            {
                toolTip1.SetToolTip(userControlGauge1.labelName, ToolTipString);
            }
        }

        public UserControlEventDouble(FeatureContext featureContext, EventDouble feature)
        {
            this.FeatureContext = featureContext;
            this.feature = feature;
            // Must run before InitializeComponent and before any layout is set up, because
            // setupFeatureLayout passes ValueFormat to the gauge.
            this.ValueFormat = feature.ValueFormat; // default value format
            InitializeComponent();
            // Range features start as a gauge; the others are forced to bar mode and the gauge
            // entry is disabled, since the setter would refuse GAUGE anyway.
            if (RangeAvailable)
            {
                FeatureLayout = ValuePresentationType.GAUGE;
            }
            else
            {
                gaugeToolStripMenuItem.Enabled = false;
                FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;
            }
            // Places the type submenu in the edit-mode menu inherited from the base class, so the
            // layout can be switched there.
            this.contextMenuStrip_EditMode.Items.Add(typeToolStripMenuItem);
            setupFeatureLayout();
            

            // The default skin matching the starting layout is applied, and it can reassign
            // FeatureLayout only if it is a SkinSettingsEventDouble.
            if (FeatureLayout == ValuePresentationType.GAUGE)
            {
                ApplySkinSettings(DefaultGaugeSkinSettings, false);
            }
            else
            {
                ApplySkinSettings(Default2RowSkinSettings, false);
            }
            // Runs last so the tooltip lands on the name label of the final layout.
            UpdateToolTip();
        }

        /// <summary>
        /// Only the bar branch sets the scale that Value uses; only the gauge branch hands the
        /// range and format to the gauge.
        /// </summary>
        private void setupFeatureLayout()
        {
            // GUI items
            gaugeToolStripMenuItem.Checked = featureLayout == ValuePresentationType.GAUGE;
            textAndBarToolStripMenuItem.Checked = featureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR;

            if (featureLayout == ValuePresentationType.HORIZONTAL_VALUE_BAR)
            {
                // Percent widths of 100 and 0 give the whole panel to one column.
                this.tableLayoutPanel1.ColumnStyles[0].Width = 100;
                this.tableLayoutPanel1.ColumnStyles[1].Width = 0;

                labelName.Visible = true;
                labelValueWithUnit.Visible = true;
                progressBarValue.Visible = true;
                userControlGauge1.Visible = false;
                
                if (RangeAvailable)
                {
                    progressBarValue.Minimum = 0;
                    progressBarValue.Maximum = 100;
                    // Recomputed on each switch to bar mode from the current range ends.
                    pbar_factor = 100.0 / (feature.RangeMax.Value - feature.RangeMin.Value);
                    pbar_offset = -feature.RangeMin.Value;
                }
                else
                {
                    // Without a range, the third row holding the bar shrinks to its content and
                    // the bar is hidden, leaving the name and value.
                    this.tableLayoutPanel1.RowStyles[2].SizeType = SizeType.AutoSize;
                    progressBarValue.Visible = false;

                }

                labelName.Text = feature.Name;
                // Placeholder shown until Value is next set in bar mode.
                labelValueWithUnit.Text = "??? " + feature.Unit;

            }
            else if (featureLayout== ValuePresentationType.GAUGE)
            {
                this.tableLayoutPanel1.ColumnStyles[0].Width = 0;
                this.tableLayoutPanel1.ColumnStyles[1].Width = 100;

                labelName.Visible = false;
                labelValueWithUnit.Visible = false;
                progressBarValue.Visible = false;
                userControlGauge1.Visible = true;

                // Both .Value reads need a range, which the FeatureLayout setter ensures before
                // this branch is reached.
                userControlGauge1.SetupFeature(feature.Name, feature.Unit, ValueFormat, feature.RangeMin.Value, feature.RangeMax.Value);
            }

        }

        /// <summary>
        /// Both menu handlers go through FeatureLayout, so choosing Gauge is ignored without a
        /// range.
        /// </summary>
        private void typeBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureLayout = ValuePresentationType.HORIZONTAL_VALUE_BAR;
        }

        private void typeGaugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureLayout = ValuePresentationType.GAUGE;
        }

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
        /// three rows; setupFeatureLayout later narrows one column to 0 percent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.progressBarValue = new ProgressBar();
            this.labelValueWithUnit = new Label();
            this.labelName = new Label();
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
            // progressBarValue
            // 
            this.progressBarValue.Dock = DockStyle.Fill;
            this.progressBarValue.Location = new Point(3, 161);
            this.progressBarValue.Name = "progressBarValue";
            this.progressBarValue.Size = new Size(333, 74);
            this.progressBarValue.Style = ProgressBarStyle.Continuous;
            this.progressBarValue.TabIndex = 5;
            // 
            // labelValueWithUnit
            // 
            this.labelValueWithUnit.AutoSize = true;
            this.labelValueWithUnit.Dock = DockStyle.Fill;
            this.labelValueWithUnit.Location = new Point(3, 79);
            this.labelValueWithUnit.Name = "labelValueWithUnit";
            this.labelValueWithUnit.Size = new Size(333, 79);
            this.labelValueWithUnit.TabIndex = 4;
            this.labelValueWithUnit.Text = "value unit";
            this.labelValueWithUnit.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.Location = new Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(333, 79);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "name";
            this.labelName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.labelValueWithUnit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.progressBarValue, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.userControlGauge1, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new Size(679, 238);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // userControlGauge1
            // 
            this.userControlGauge1.Dock = DockStyle.Fill;
            this.userControlGauge1.FeatureValue = 0D;
            this.userControlGauge1.Location = new Point(342, 3);
            this.userControlGauge1.Name = "userControlGauge1";
            this.tableLayoutPanel1.SetRowSpan(this.userControlGauge1, 3);
            this.userControlGauge1.Size = new Size(334, 232);
            this.userControlGauge1.TabIndex = 6;
            // 
            // contextMenuStripType
            // 
            this.contextMenuStripType.Items.AddRange(new ToolStripItem[] {
            this.typeToolStripMenuItem});
            this.contextMenuStripType.Name = "contextMenuStrip1";
            this.contextMenuStripType.Size = new Size(100, 26);
            // 
            // typeToolStripMenuItem
            // 
            this.typeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.textAndBarToolStripMenuItem,
            this.gaugeToolStripMenuItem});
            this.typeToolStripMenuItem.Name = "typeToolStripMenuItem";
            this.typeToolStripMenuItem.Size = new Size(99, 22);
            this.typeToolStripMenuItem.Text = "Type";
            // 
            // textAndBarToolStripMenuItem
            // 
            this.textAndBarToolStripMenuItem.Name = "textAndBarToolStripMenuItem";
            this.textAndBarToolStripMenuItem.Size = new Size(108, 22);
            this.textAndBarToolStripMenuItem.Text = "Bar";
            this.textAndBarToolStripMenuItem.Click += new EventHandler(this.typeBarToolStripMenuItem_Click);
            // 
            // gaugeToolStripMenuItem
            // 
            this.gaugeToolStripMenuItem.Name = "gaugeToolStripMenuItem";
            this.gaugeToolStripMenuItem.Size = new Size(108, 22);
            this.gaugeToolStripMenuItem.Text = "Gauge";
            this.gaugeToolStripMenuItem.Click += new EventHandler(this.typeGaugeToolStripMenuItem_Click);
            // 
            // UserControlEventDouble
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserControlEventDouble";
            this.Padding = new Padding(9);
            this.Size = new Size(697, 256);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStripType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
