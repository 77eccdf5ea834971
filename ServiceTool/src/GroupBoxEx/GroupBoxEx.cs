using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ServiceTool.GroupBoxEx
{
    /// <summary>
    /// A GroupBox that draws a two-tone border in BorderColor, with a gap left for the caption
    /// text.
    /// </summary>
    internal class GroupBoxEx : GroupBox
    {
        /// <summary>
        /// Color use for draw group box border.</summary>
        private Color borderColor;

        /// <summary>
        /// Color used for draw group box border.</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                // Invalidate forces a repaint so a color change shows at once.
                Invalidate();
            }
        }

        /// <summary>
        /// Create a new instance of Groupbox extesions.</summary>
        public GroupBoxEx()
        {
            borderColor = Color.Black;
        }

        /// <summary>
        /// Override default paint procedure of group box.</summary>
        /// <param name="e">Arguments paint</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, so these lines are drawn on top of the default frame.
            base.OnPaint(e);

            Graphics g = e.Graphics;

            // Each edge is drawn twice, a light line and a dark line offset by one pixel, to give
            // a sunken look.
            Pen border = new Pen(ControlPaint.Light(borderColor, 1));
            // Dark with a percentage of 0 is passed as is, so how dark the shade comes out depends
            // on ControlPaint.
            Pen borderdark = new Pen(ControlPaint.Dark(borderColor, 0));

            Rectangle oClientRectangle = ClientRectangle;

            // Caculate text size what's need to draw.
            Size szText = Size.Ceiling
                (g.MeasureString(Text, Font, oClientRectangle.Width, new StringFormat()));

            // Left pad to write text.
            int nTextPosX = 8;

            // Adjust position of client rectangle to draw text.
            oClientRectangle.X += nTextPosX;

            // Caculate position of border, (because the border is not draw at 0, 0).
            int nLineYLocation = FontHeight / 2;

            // Line on left border from top to bottom.
            g.DrawLine(border, 1, nLineYLocation, 1, Height - 1);
            // The dark line ends one pixel earlier (Height - 2) so it does not overwrite the light
            // bottom line.
            g.DrawLine(borderdark, 0, nLineYLocation, 0, Height - 2);

            // Line on bottom of Group box.
            g.DrawLine(border, 0, Height - 1, Width, Height - 1);
            g.DrawLine(borderdark, 0, Height - 2, Width - 1, Height - 2);

            // Line on up of Group box, left text border.
            g.DrawLine(borderdark, 0, nLineYLocation - 1, nTextPosX, nLineYLocation - 1);
            g.DrawLine(border, 1, nLineYLocation, nTextPosX, nLineYLocation);

            // Line on up of Group box, right text border.
            g.DrawLine(borderdark, nTextPosX + szText.Width, nLineYLocation - 1, Width - 2, nLineYLocation - 1);
            g.DrawLine(border, nTextPosX + szText.Width, nLineYLocation, Width - 1, nLineYLocation);

            // Line right border from top to bottom.
            g.DrawLine(border, Width - 1, nLineYLocation - 1, Width - 1, Height - 1);
            g.DrawLine(borderdark, Width - 2, nLineYLocation, Width - 2, Height - 2);
        }
    }
}
