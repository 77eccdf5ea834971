using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORROBEX.IndustrialCtrls.Knobs
{
    public delegate void KnobChangeValue(object sender, LBKnobEventArgs e);

    public delegate void KnobButtonChangeState(object sender, LBKnobEventArgs e);

    public class LBKnobEventArgs : EventArgs
    {
        public float Value;
        public LBKnob.KnobButtonState State;
    }

    /// <summary>
    /// A knob turned with the mouse. Its scale runs over 270 degrees from MinValue (lower left)
    /// to MaxValue (lower right); Value moves in StepValue steps and stays between
    /// MinPossibleValue and MaxValue. Pressing the button and dragging turns it, raising
    /// KnobChangeValue on each new value; pressing and releasing raise KnobButtonChangeState.
    /// </summary>
    public class LBKnob : Control
    {
        public enum KnobButtonState { Normal, Pressed }

        public enum KnobStyle { Circular }

        private const float StartAngle = 135f;
        private const float SweepAngle = 270f;

        private float minValue;
        private float maxValue = 100f;
        private float minPossibleValue;
        private float value;
        private float stepValue = 1f;

        public event KnobChangeValue KnobChangeValue;
        public event KnobButtonChangeState KnobButtonChangeState;

        public LBKnob()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor, true);
        }

        public float MinValue
        {
            get { return minValue; }
            set { minValue = value; Invalidate(); }
        }

        public float MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Invalidate(); }
        }

        /// <summary>The lowest value the knob can be turned to; MinValue is where its scale starts.</summary>
        public float MinPossibleValue
        {
            get { return minPossibleValue; }
            set { minPossibleValue = value; }
        }

        public float StepValue
        {
            get { return stepValue; }
            set { stepValue = value; }
        }

        public float Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public float IndicatorOffset { get; set; }
        public Color IndicatorColor { get; set; } = Color.White;
        public Color KnobColor { get; set; } = Color.Firebrick;
        public Color ScaleColor { get; set; } = Color.Maroon;
        public KnobButtonState State { get; set; }
        public KnobStyle Style { get; set; }

        /// <summary>Draws the knob; the default one when null.</summary>
        public LBKnobRenderer Renderer { get; set; }

        /// <summary>
        /// The value at a point of the control: its angle on the scale, snapped to StepValue
        /// steps from MinValue and kept between MinPossibleValue and MaxValue.
        /// </summary>
        public float ValueAt(Point p)
        {
            double angle = Math.Atan2(p.Y - Height / 2.0, p.X - Width / 2.0) * 180 / Math.PI;
            double fromStart = ((angle - StartAngle) % 360 + 360) % 360;
            if (fromStart > SweepAngle)
            {
                // In the gap below the knob: the nearer end of the scale.
                fromStart = fromStart - SweepAngle < (360 - SweepAngle) / 2 ? SweepAngle : 0;
            }
            float raw = minValue + (float)(fromStart / SweepAngle) * (maxValue - minValue);
            if (stepValue > 0)
            {
                raw = minValue + (float)Math.Round((raw - minValue) / stepValue) * stepValue;
                raw = (float)Math.Round(raw, 4);
            }
            return Math.Max(Math.Max(minPossibleValue, minValue), Math.Min(maxValue, raw));
        }

        /// <summary>Degrees of a value on the scale, for drawing.</summary>
        public float AngleOf(float v)
        {
            float span = maxValue - minValue;
            float share = span <= 0 ? 0 : Math.Max(0, Math.Min(1, (v - minValue) / span));
            return StartAngle + share * SweepAngle;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            State = KnobButtonState.Pressed;
            RaiseButtonState();
            TurnTo(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (State == KnobButtonState.Pressed) TurnTo(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (State != KnobButtonState.Pressed) return;
            State = KnobButtonState.Normal;
            RaiseButtonState();
        }

        private void TurnTo(Point p)
        {
            float v = ValueAt(p);
            if (v == value) return;
            Value = v;
            KnobChangeValue?.Invoke(this, new LBKnobEventArgs { Value = value, State = State });
        }

        private void RaiseButtonState()
        {
            KnobButtonChangeState?.Invoke(this, new LBKnobEventArgs { Value = value, State = State });
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            (Renderer ?? LBKnobRenderer.Default).Draw(e.Graphics, this);
        }
    }

    /// <summary>Draws an LBKnob: the scale, the knob and its indicator.</summary>
    public class LBKnobRenderer
    {
        public static readonly LBKnobRenderer Default = new LBKnobRenderer();

        public virtual void Draw(Graphics g, LBKnob knob)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(knob.Width, knob.Height) - 2;
            RectangleF scale = new RectangleF((knob.Width - size) / 2, (knob.Height - size) / 2, size, size);
            using (Pen pen = new Pen(knob.ScaleColor, 3))
            {
                g.DrawArc(pen, scale, knob.AngleOf(knob.MinValue), knob.AngleOf(knob.MaxValue) - knob.AngleOf(knob.MinValue));
            }
            RectangleF body = RectangleF.Inflate(scale, -size / 8, -size / 8);
            using (Brush brush = new SolidBrush(knob.State == LBKnob.KnobButtonState.Pressed ? ControlPaint.Dark(knob.KnobColor) : knob.KnobColor))
            {
                g.FillEllipse(brush, body);
            }
            double rad = knob.AngleOf(knob.Value) * Math.PI / 180;
            float radius = body.Width / 2 + knob.IndicatorOffset;
            float cx = knob.Width / 2f + (float)Math.Cos(rad) * radius;
            float cy = knob.Height / 2f + (float)Math.Sin(rad) * radius;
            using (Brush brush = new SolidBrush(knob.IndicatorColor))
            {
                g.FillEllipse(brush, cx - 4, cy - 4, 8, 8);
            }
        }
    }
}
