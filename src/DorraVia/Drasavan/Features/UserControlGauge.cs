using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Dial gauge used by the number event controls: the name in labelName on top, below it a
    /// half-circle scale from min (left) to max (right) with a needle at the value, and the
    /// formatted value with its unit. Drawn with GDI+ in OnPaint.
    /// </summary>
    public class UserControlGauge : UserControl
    {
        public Label labelName;
        private System.ComponentModel.IContainer components = null;

        private string unit;
        private string format;
        private double min = 0;
        private double max = 100;
        private double featureValue;

        public UserControlGauge()
        {
            InitializeComponent();
            ResizeRedraw = true;
            DoubleBuffered = true;
        }

        public double FeatureValue
        {
            get { return featureValue; }
            set
            {
                featureValue = value;
                Invalidate();
            }
        }

        public void SetupFeature(string name, string unit, string format, double min, double max)
        {
            labelName.Text = name;
            this.unit = unit;
            this.format = format;
            this.min = min;
            this.max = max;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Below the name: the half dial, then one line for the min/max marks and one for the value.
            int textHeight = Font.Height;
            int top = labelName.Bottom + 4;
            int r = Math.Min(ClientSize.Width / 2 - 6, ClientSize.Height - top - 2 * textHeight - 4);
            if (r < 1)
                return;
            // Centred vertically in the space left.
            top += (ClientSize.Height - top - r - 2 * textHeight - 4) / 2;
            PointF c = new PointF(ClientSize.Width / 2f, top + r);
            RectangleF dial = new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r);

            // The needle stays on the scale: values outside the range are drawn at its ends.
            double v = Math.Min(Math.Max(featureValue, min), max);
            double frac = max > min ? (v - min) / (max - min) : 0;

            using (Pen pen = new Pen(ForeColor, 2))
            using (Pen needle = new Pen(Color.Red, 3))
            using (Brush brush = new SolidBrush(ForeColor))
            using (StringFormat sf = new StringFormat())
            {
                g.DrawArc(pen, dial, 180, 180);
                // Ticks every tenth of the range, longer at min and max.
                for (int i = 0; i <= 10; i++)
                {
                    double a = Math.PI * (1 - i / 10.0);
                    float inner = (i == 0 || i == 10) ? r * 0.8f : r * 0.9f;
                    g.DrawLine(pen, c.X + inner * (float)Math.Cos(a), c.Y - inner * (float)Math.Sin(a),
                        c.X + r * (float)Math.Cos(a), c.Y - r * (float)Math.Sin(a));
                }

                double angle = Math.PI * (1 - frac);
                g.DrawLine(needle, c.X, c.Y, c.X + 0.85f * r * (float)Math.Cos(angle), c.Y - 0.85f * r * (float)Math.Sin(angle));

                RectangleF marks = new RectangleF(dial.Left, c.Y + 2, dial.Width, textHeight);
                sf.Alignment = StringAlignment.Near;
                g.DrawString(min.ToString(format), Font, brush, marks, sf);
                sf.Alignment = StringAlignment.Far;
                g.DrawString(max.ToString(format), Font, brush, marks, sf);

                sf.Alignment = StringAlignment.Center;
                g.DrawString(featureValue.ToString(format) + " " + unit, Font, brush,
                    new RectangleF(0, marks.Bottom, ClientSize.Width, textHeight + 2), sf);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Mono sizes an auto-size label to its text even when docked, so the height is set here.
            labelName.Height = Font.Height + 6;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelName.Location = new System.Drawing.Point(0, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(200, 21);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserControlGauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelName);
            this.Name = "UserControlGauge";
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
