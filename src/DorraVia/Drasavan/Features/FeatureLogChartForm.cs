/*
 * Shows a window that keeps two feature log lists, one for events and one for commands, above a
 * panel of charts. Callers add features, feed each incoming serial message through ProcessMessage,
 * and remove or clear logs per device; each list filters and records samples itself. When either
 * list reports a change, every chart is handed that list's logs, so the charts follow whichever
 * list changed last. The File menu saves the enabled logs of both lists to an XML or CSV file
 * through FeatureLogFileManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    public class FeatureLogChartForm : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private FeatureLogLogUserControl ucLogEvents;
        private FeatureLogLogUserControl ucLogCommands;
        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanelCharts;
        private FeatureLogChartUserControl featureLogChartUserControl1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveLogToolStripMenuItem;
        private ToolStripMenuItem saveLogAsCsvToolStripMenuItem;
        public FeatureLogChartForm()
        {
            InitializeComponent();

            // These subscriptions must come after InitializeComponent, because the log controls do
            // not exist before it runs.
            this.ucLogEvents.ChangedEvent += this.UcLogEvents_ChangedEvent;
            this.ucLogCommands.ChangedEvent += this.UcLogCommands_ChangedEvent;
        }

        private void updateChartsFromEvtLogList()
        {
            // The cast in the foreach requires every control in the chart panel to be a
            // FeatureLogChartUserControl.
            foreach (FeatureLogChartUserControl ctr in this.tableLayoutPanelCharts.Controls)
                ctr.UpdateList(this.ucLogEvents.FeatureLogs);

        }
        private void updateChartsFromCmdLogList()
        {
            // Hands the charts only the command logs; the event list's logs are not passed with
            // them.
            foreach (FeatureLogChartUserControl ctr in this.tableLayoutPanelCharts.Controls)
                ctr.UpdateList(this.ucLogCommands.FeatureLogs);

        }

        private void UcLogCommands_ChangedEvent(object sender, EventArgs e)
        {
            this.updateChartsFromCmdLogList();
        }

        private void UcLogEvents_ChangedEvent(object sender, EventArgs e)
        {
            this.updateChartsFromEvtLogList();
        }

        /// <summary>
        /// Command is checked before Event, and a feature of neither type is not logged anywhere.
        /// </summary>
        public void Add(Feature feature, EllaVan.SerialConnection.SerialDevice serialDevice)
        {
            if (feature is Command)
            {
                this.ucLogCommands.Add(feature, serialDevice);                
            }
            else if (feature is Event)
            {
                this.ucLogEvents.Add(feature, serialDevice);                
            }
        }

        /// <summary>
        /// Each control supplies its own feature, together with the serial device from its
        /// FeatureContext.
        /// </summary>
        public void Add(List<UserControlBaseFeature> ucList)
        {
            // Add features to log
            foreach (UserControlBaseFeature ctr in ucList)
                this.Add(ctr.GetFeature(), ctr.FeatureContext.SerialDevice);
        }

        /// <summary>
        /// Both lists get every message; each list and its logs decide, through their device and
        /// enabled checks, which logs take a sample.
        /// </summary>
        public void ProcessMessage(List<byte> msg, EllaVan.SerialConnection.SerialDevice device)
        {
            this.ucLogEvents.ProcessMessage(msg, device);
            this.ucLogCommands.ProcessMessage(msg, device);
        }

        public void Remove(EllaVan.SerialConnection.SerialDevice serialDevice)
        {
            this.ucLogEvents.Remove(serialDevice);
            this.ucLogCommands.Remove(serialDevice);
        }

        public void Clear()
        {
            this.ucLogEvents.Clear();
            this.ucLogCommands.Clear();
        }

        /// <summary>
        /// Opens a save dialog filtered to .xml, and cancelling does nothing. On success the text
        /// overwrites any existing file; a write failure is shown, with the inner exception's
        /// message when there is one.
        /// </summary>
        private void saveLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                Filter = "Log Files|*.xml",
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string xmlString = "";
                if (this.buildLogXml(out xmlString))
                {
                    try
                    {
                        using (StreamWriter outputFile = new StreamWriter(saveFileDialog1.FileName))
                        {
                            outputFile.Write(xmlString);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex.InnerException != null)
                            MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message);
                        else
                            MessageBox.Show("Exception: " + ex.Message + Environment.NewLine);
                    }
                }
                else
                {
                    // Building failed, so the text the manager left in the out string is shown
                    // instead of being saved.
                    MessageBox.Show(xmlString);
                }
            }
        }

        /// <summary>
        /// Returns the manager's result. xml holds whatever text the manager produced, used as the
        /// file content on success or as a message on failure.
        /// </summary>
        private bool buildLogXml(out string xml)
        {
            xml = "";
            FeatureLogCollection logCollection = this.buildFeatureLogCollection();

            return FeatureLogFileManager.FeatureLogToXmlString(logCollection, out xml);
        }

        /// <summary>
        /// Disabled logs are skipped, and event logs come before command logs in the collection.
        /// </summary>
        private FeatureLogCollection buildFeatureLogCollection()
        {
            // Collect the enabled logs
            FeatureLogCollection logCollection = new FeatureLogCollection();
            foreach (FeatureLog log  in this.ucLogEvents.FeatureLogs)
            {
                if (log.Enabled == true)
                    logCollection.FeatureLogs.Add(log);
            }
            foreach (FeatureLog log in this.ucLogCommands.FeatureLogs)
            {
                if (log.Enabled == true)
                    logCollection.FeatureLogs.Add(log);
            }
            return logCollection;
        }

        /// <summary>
        /// Works like the XML save, but is filtered to .csv and built through
        /// FeatureLogToCsvString.
        /// </summary>
        private void saveLogAsCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                Filter = "Log Files|*.csv",
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string csvString = "";
                // Same flow as the XML save. On failure the out string is shown to the user.
                if (this.buildLogsToCsv(out csvString))
                {
                    try
                    {
                        using (StreamWriter outputFile = new StreamWriter(saveFileDialog1.FileName))
                        {
                            outputFile.Write(csvString);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex.InnerException != null)
                            MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message);
                        else
                            MessageBox.Show("Exception: " + ex.Message + Environment.NewLine);
                    }
                }
                else
                {
                    MessageBox.Show(csvString);
                }
            }
        }

        private bool buildLogsToCsv(out string csv)
        {
            csv = "";
            // Uses the same collection of enabled logs as the XML save, so both files hold the
            // same logs.
            FeatureLogCollection logCollection = this.buildFeatureLogCollection();

            return FeatureLogFileManager.FeatureLogToCsvString(logCollection, out csv);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip created in InitializeComponent; it is disposed only
            // when disposing is true.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureLogChartForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ucLogEvents = new DorraVia.Drasavan.Features.FeatureLogLogUserControl();
            this.ucLogCommands = new DorraVia.Drasavan.Features.FeatureLogLogUserControl();
            this.tableLayoutPanelCharts = new System.Windows.Forms.TableLayoutPanel();
            this.featureLogChartUserControl1 = new DorraVia.Drasavan.Features.FeatureLogChartUserControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogAsCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelCharts.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.ucLogEvents, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucLogCommands, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelCharts, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 34);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1130, 510);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ucLogEvents
            // 
            this.ucLogEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLogEvents.Location = new System.Drawing.Point(3, 3);
            this.ucLogEvents.Name = "ucLogEvents";
            this.ucLogEvents.Size = new System.Drawing.Size(559, 174);
            this.ucLogEvents.TabIndex = 6;
            this.ucLogEvents.Title = "Event Logging";
            // 
            // ucLogCommands
            // 
            this.ucLogCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLogCommands.Location = new System.Drawing.Point(568, 3);
            this.ucLogCommands.Name = "ucLogCommands";
            this.ucLogCommands.Size = new System.Drawing.Size(559, 174);
            this.ucLogCommands.TabIndex = 7;
            this.ucLogCommands.Title = "Command Logging";
            // 
            // tableLayoutPanelCharts
            // 
            this.tableLayoutPanelCharts.ColumnCount = 1;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelCharts, 2);
            this.tableLayoutPanelCharts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCharts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCharts.Controls.Add(this.featureLogChartUserControl1, 0, 0);
            this.tableLayoutPanelCharts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCharts.Location = new System.Drawing.Point(3, 183);
            this.tableLayoutPanelCharts.Name = "tableLayoutPanelCharts";
            this.tableLayoutPanelCharts.RowCount = 1;
            this.tableLayoutPanelCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 324F));
            this.tableLayoutPanelCharts.Size = new System.Drawing.Size(1124, 324);
            this.tableLayoutPanelCharts.TabIndex = 8;
            // 
            // featureLogChartUserControl1
            // 
            this.featureLogChartUserControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.featureLogChartUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.featureLogChartUserControl1.IsUpdating = true;
            this.featureLogChartUserControl1.Location = new System.Drawing.Point(3, 3);
            this.featureLogChartUserControl1.Name = "featureLogChartUserControl1";
            this.featureLogChartUserControl1.Size = new System.Drawing.Size(1118, 318);
            this.featureLogChartUserControl1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(10, 10);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1130, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveLogToolStripMenuItem,
            this.saveLogAsCsvToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveLogToolStripMenuItem
            // 
            this.saveLogToolStripMenuItem.Name = "saveLogToolStripMenuItem";
            this.saveLogToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.saveLogToolStripMenuItem.Text = "Save log as xml";
            this.saveLogToolStripMenuItem.Click += new System.EventHandler(this.saveLogToolStripMenuItem_Click);
            // 
            // saveLogAsCsvToolStripMenuItem
            // 
            this.saveLogAsCsvToolStripMenuItem.Name = "saveLogAsCsvToolStripMenuItem";
            this.saveLogAsCsvToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.saveLogAsCsvToolStripMenuItem.Text = "Save log as csv";
            this.saveLogAsCsvToolStripMenuItem.Click += new System.EventHandler(this.saveLogAsCsvToolStripMenuItem_Click);
            // 
            // FeatureLogChartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 554);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FeatureLogChartForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Logging and Charts";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelCharts.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
