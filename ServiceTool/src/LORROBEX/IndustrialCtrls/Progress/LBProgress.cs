using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORROBEX.IndustrialCtrls.Progress
{
    /// <summary>
    /// A turning wait ring: NumberOfArcs arcs in RingColor, of which WaitValue and the
    /// NumberOfTail arcs behind it are drawn in ForeColor, fading. While Rotate is set a timer
    /// moves WaitValue on by one arc every Interval milliseconds. LBProgressRenderer draws it.
    /// </summary>
    public class LBProgress : Control
    {
        private readonly Timer timer = new Timer();
        private int numberOfArcs = 12;
        private int waitValue;

        public LBProgress()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor, true);
            Renderer = new LBProgressRenderer { Progress = this };
            timer.Interval = 100;
            timer.Tick += (s, e) => WaitValue = (WaitValue + 1) % NumberOfArcs;
        }

        public LBProgressRenderer Renderer { get; set; }

        public int Interval
        {
            get { return timer.Interval; }
            set { timer.Interval = Math.Max(1, value); }
        }

        public int NumberOfArcs
        {
            get { return numberOfArcs; }
            set { numberOfArcs = Math.Max(1, value); Invalidate(); }
        }

        public int NumberOfTail { get; set; } = 10;

        public int SeparatorWidth { get; set; } = 2;

        /// <summary>Degrees of one arc: the arcs and their separators fill the circle.</summary>
        public int PieAngle
        {
            get { return 360 / NumberOfArcs - SeparatorWidth; }
        }

        public string ProgressText { get; set; }

        public Color RingColor { get; set; } = Color.White;

        public int RingThickness { get; set; } = 10;

        public bool Rotate
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; }
        }

        /// <summary>The arc at the head of the turning tail.</summary>
        public int WaitValue
        {
            get { return waitValue; }
            set { waitValue = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Renderer == null) return;
            Rectangle rc = new Rectangle(0, 0, Width - 1, Height - 1);
            Renderer.FillEmptyArcs(e.Graphics, rc);
            int tail = Math.Min(NumberOfTail, NumberOfArcs);
            for (int i = 0; i < tail; i++)
            {
                int arc = ((WaitValue - i) % NumberOfArcs + NumberOfArcs) % NumberOfArcs;
                int alpha = 255 - i * 255 / (tail + 1);
                Renderer.DrawFilledArc(e.Graphics, Color.FromArgb(alpha, ForeColor), arc * (PieAngle + SeparatorWidth), rc);
            }
            if (!string.IsNullOrEmpty(ProgressText))
            {
                Renderer.DrawText(e.Graphics, ForeColor, rc, ProgressText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
