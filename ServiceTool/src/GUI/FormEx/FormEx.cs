/*
 * A form whose background is a vertical two-color gradient, painted on each paint pass before
 * normal painting and Paint handlers. Setting either color property invalidates the form, so the
 * next paint uses the new color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ServiceTool.GUI.FormEx
{
    public class FormEx : Form
    {
        #region Variable declaration
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default gradient colors: DimGray at the top, Silver at the bottom.
        /// </summary>
        private Color _backgroundcolor1 = Color.DimGray;
        private Color _backgroundcolor2 = Color.Silver;
        #endregion
        #region Constructor
        public FormEx()
        {
            InitializeComponent();
        }
        #endregion

        #region Property
        public Color BackgroundColor1
        {
            set
            {
                //Gradient start
                _backgroundcolor1 = value;
                // Invalidate queues a repaint, so OnPaint redraws the gradient with the new color.
                Invalidate();
            }
            get
            {
                return _backgroundcolor1;
            }
        }
        public Color BackgroundColor2
        {
            set
            {
                _backgroundcolor2 = value;
                Invalidate();
            }
            get
            {
                return _backgroundcolor2;
            }
        }
        #endregion

        #region Method
        //change color
        private void PaintGradientColor(Color color1, Color color2, LinearGradientMode mode)
        {
            // The brush spans the form's outer Width and Height.
            LinearGradientBrush gBrush = new LinearGradientBrush(
                new RectangleF(0, 0, Width, Height), color1, color2, mode);

            // Draws through its own Graphics from CreateGraphics, not the paint event's Graphics,
            // then disposes it and the brush.
            Graphics graphics = CreateGraphics();
            graphics.FillRectangle(gBrush, new RectangleF(
                0, 0, Width, Height));
            graphics.Dispose();
            gBrush.Dispose();
        }
        //paint change color
        protected override void OnPaint(PaintEventArgs e)
        {
            // The gradient goes first so base.OnPaint, which raises Paint, draws handlers' output
            // on top of it.
            PaintGradientColor(BackgroundColor1, BackgroundColor2,
                LinearGradientMode.Vertical);
            base.OnPaint(e);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
