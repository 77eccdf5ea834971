using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ServiceTool.GUI
    {
    /// <summary>
    /// Panel painted white that turns into a color gradient over its lower quarter.
    /// </summary>
    class PanelEx : Panel
        {
        #region Properties

        private Color cBackgroundColor1 = ServiceTool.Core.Globals.LorrobexLightGreen;
        /// <summary>
        /// Background color 1 in the gradient
        /// </summary>
        public Color BackgroundColor1
            {
            get { return cBackgroundColor1; }
            set { cBackgroundColor1 = value; }
            }

        private Color cBackgroundColor2 = Color.White;
        /// <summary>
        /// Background color 2 in the gradient
        /// </summary>
        public Color BackgroundColor2
            {
            get { return cBackgroundColor2; }
            set { cBackgroundColor2 = value; }
            }

        private LinearGradientMode lgmGradientMode = LinearGradientMode.ForwardDiagonal;
        /// <summary>
        /// Mode for the gradient
        /// </summary>
        public LinearGradientMode GradientMode
            {
            get { return lgmGradientMode; }
            set { lgmGradientMode = value; }
            }
        #endregion

        protected override void OnPaintBackground(PaintEventArgs e)
            {
            // The gradient band starts at 75% of the client height, so a client height of 200 gives y
            // = 150. Both brushes share this rectangle so their color ramps line up.
            Rectangle rect = new Rectangle(0, (int)(this.ClientRectangle.Height * 0.75), this.ClientRectangle.Width, this.ClientRectangle.Height);
            LinearGradientBrush lgbBrush = new LinearGradientBrush(
               rect,
                this.cBackgroundColor1,
                this.cBackgroundColor2,
                this.GradientMode);
            LinearGradientBrush lgbBrushWhite = new LinearGradientBrush(
               rect,
                Color.White,
                this.cBackgroundColor2,
                this.GradientMode);

            // This order matters. The white brush fills the whole area first and the colored band
            // is painted over its lower part, so swapping them would hide the band.
            e.Graphics.FillRectangle(lgbBrushWhite, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
            e.Graphics.FillRectangle(lgbBrush, 0, (int)(this.ClientRectangle.Height * 0.75), this.ClientRectangle.Width, this.ClientRectangle.Height);
            // Clean up.
            lgbBrush.Dispose();
            lgbBrushWhite.Dispose();
            }
        }
    }
