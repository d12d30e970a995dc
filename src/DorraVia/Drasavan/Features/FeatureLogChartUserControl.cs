/*
 * Plots the samples of chosen feature logs as curves over time on one ZedGraph pane. UpdateList
 * detaches from the logs shown so far, keeps only enabled logs with int, double or bool samples,
 * attaches to their added and cleared events and draws once. After that each event reaches
 * Log_Changed, which does nothing unless IsUpdating is set and moves the redraw onto the control's
 * thread when raised elsewhere. Each redraw rebuilds every curve from the whole sample log, with
 * bool samples drawn as 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// ZedGraph chart with one curve over time per enabled number or bool log (bool as 0/1).
    /// </summary>
    public class FeatureLogChartUserControl : UserControl
    {
        /// <summary>
        /// Curves take colours by their index, wrapping around, so the ninth log (index 8) gets 8 %
        /// 8 = 0 and is blue again.
        /// </summary>
        private static readonly Color[] curveColors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Black };

        /// <summary>
        /// The exact set of logs this control has handlers on; UpdateList has to detach from these
        /// before replacing the list, or old logs would keep calling Log_Changed.
        /// </summary>
        private List<FeatureLog> shownLogs = new List<FeatureLog>();
        private ZedGraphControl zedGraphControl1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// While true the chart redraws as samples arrive.
        /// </summary>
        public bool IsUpdating { get; set; }

        public FeatureLogChartUserControl()
        {
            InitializeComponent();

            GraphPane pane = this.zedGraphControl1.GraphPane;
            pane.Title.Text = "";
            pane.XAxis.Title.Text = "Time";
            // A Date axis reads X values as XDate day numbers, which redraw supplies, and the
            // format shows only the time of day.
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Format = "HH:mm:ss";
            pane.YAxis.Title.Text = "Value";
        }

        public void UpdateList(List<FeatureLog> logs)
        {
            foreach (FeatureLog log in this.shownLogs)
            {
                // Both handlers are removed so that a log passed again to UpdateList is not
                // attached twice and does not redraw twice per sample.
                log.LogDataAddedEvent -= this.Log_Changed;
                log.LogClearedEvent -= this.Log_Changed;
            }
            this.shownLogs = new List<FeatureLog>();
            foreach (FeatureLog log in logs)
            {
                // Disabled logs and logs of any other sample type, text included, are neither
                // shown nor attached to.
                if (log.Enabled && (log.FeatureSampleType == typeof(FeatureSampleInt) ||
                    log.FeatureSampleType == typeof(FeatureSampleDouble) || log.FeatureSampleType == typeof(FeatureSampleBool)))
                {
                    log.LogDataAddedEvent += this.Log_Changed;
                    log.LogClearedEvent += this.Log_Changed;
                    this.shownLogs.Add(log);
                }
            }
            // This redraw runs whatever IsUpdating is, so a new selection shows even while live
            // updates are off.
            this.redraw();
        }

        private void Log_Changed(object sender, EventArgs e)
        {
            // While off, arriving samples still go into the logs and appear at the next redraw.
            if (!this.IsUpdating)
                return;
            // The event may be raised on a thread other than the control's; BeginInvoke queues the
            // redraw there without blocking the raiser.
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)this.redraw);
            else
                this.redraw();
        }

        private void redraw()
        {
            GraphPane pane = this.zedGraphControl1.GraphPane;
            // Curves are cleared and rebuilt from the full SampleLog, so each redraw costs time in
            // proportion to all samples kept so far.
            pane.CurveList.Clear();
            for (int i = 0; i < this.shownLogs.Count; i++)
            {
                PointPairList points = new PointPairList();
                foreach (FeatureSample sample in this.shownLogs[i].SampleLog)
                    points.Add(new XDate(sample.TimeStamp), sampleValue(sample));
                // The legend entry is the log's name, and SymbolType.None draws the line without
                // point markers.
                pane.AddCurve(this.shownLogs[i].Name, points, curveColors[i % curveColors.Length], SymbolType.None);
            }
            // AxisChange rescales the axes to the new points; Invalidate then asks for a repaint.
            this.zedGraphControl1.AxisChange();
            this.zedGraphControl1.Invalidate();
        }

        /// <summary>
        /// true maps to 1 and false to 0; a sample of any other type maps to 0.
        /// </summary>
        private static double sampleValue(FeatureSample sample)
        {
            if (sample is FeatureSampleInt)
                return ((FeatureSampleInt)sample).Value;
            if (sample is FeatureSampleDouble)
                return ((FeatureSampleDouble)sample).Value;
            if (sample is FeatureSampleBool)
                return ((FeatureSampleBool)sample).Value ? 1 : 0;
            return 0;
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
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.Size = new System.Drawing.Size(600, 300);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // FeatureLogChartUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zedGraphControl1);
            this.Name = "FeatureLogChartUserControl";
            this.Size = new System.Drawing.Size(600, 300);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
