/*
 * Dims the screen behind a derived dialog by opening a borderless window over it and fading that
 * window in on a WinForms timer. ShowShadow sets up that window, makes it this dialog's owner, and
 * fills it either with a grayscale snapshot of the screen (GrayScaleImage) or with a solid color.
 * It then starts _shadowTimer, whose Tick handler raises the opacity one step at a time,
 * lengthening each interval as the window grows more opaque. CloseShadow closes the window.
 * WndProc separately decides whether the dialog can be dragged by its title bar.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// DialogShadowTopForm.cs : abstract base class for a shadow mode enabled form.
    /// It also supports a flag to control the movable behavior of the
    /// form.
    /// </summary>
    public abstract class DialogShadowTopForm : Form
    {
        /// <summary>
        /// Read by WndProc on each hit-test message; false (the default) stops title-bar dragging.
        /// </summary>
        private bool _formMoveable;
        /// <summary>
        /// How the screen behind the dialog is shaded.
        /// </summary>
        public enum ShadowMode
        {
            /// <summary>
            /// Fills the shadow window with the solid GreyOutModeBaseColor.
            /// </summary>
            Darken,
            /// <summary>
            /// Fills the shadow window with a grayscale capture of the screen area it covers.
            /// </summary>
            GreyOut
        }

        /// <summary>
        /// The active shadow mode.
        /// </summary>
        ShadowMode _activeShadowMode = ShadowMode.GreyOut;
        /// <summary>
        /// Timer to tune the animation of the shadow effect.
        /// </summary>
        System.Windows.Forms.Timer _shadowTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Borderless window that does the shading; ShowShadow makes it the owner of this dialog.
        /// </summary>
        Form _shadowForm = new Form();
        Color _greyOutModeBaseColor = Color.Black;
        /// <summary>
        /// Milliseconds before the first fade step, then the base milliseconds between steps.
        /// </summary>
        int _timerInitWait = 1000, _timerInterval = 10;
        /// <summary>
        /// Extra milliseconds per tick, scaled by the shadow's current opacity.
        /// </summary>
        int _timerIntervalSlowDownByOpacityFactor = 150;
        /// <summary>
        /// Opacity added per tick, and the level at which fading stops.
        /// </summary>
        float _opacityStep = 0.05f, _opacityMax = 0.7f;
        /// <summary>
        /// Size of the shadow form. This can be altered in a derived class.
        /// </summary>
        public Size ShadowSize = new Size(int.MaxValue, int.MaxValue);
        /// <summary>
        /// Set its value to <b>true</b> for <u>movable</u> (title
        /// bar) form behavior.
        /// </summary>
        public bool FormMoveable
        {
            get { return _formMoveable; }
            set { _formMoveable = value; }
        }
        public ShadowMode ActiveShadowMode
        {
            get { return _activeShadowMode; }
            set { _activeShadowMode = value; }
        }
        public Color GreyOutModeBaseColor
        {
            get { return _greyOutModeBaseColor; }
            set { _greyOutModeBaseColor = value; }
        }
        public int TimerInitWait
        {
            get { return _timerInitWait; }
            set 
            {
                // Negative waits are stored as 0; the same clamp applies to the two interval
                // setters below.
                if (value < 0)
                {
                    _timerInitWait = 0;
                }
                else
                {
                    _timerInitWait = value;
                }
            }
        }
        public int TimerInterval
        {
            get { return _timerInterval; }
            set 
            {
                if (value < 0)
                {
                    _timerInterval = 0;
                }
                else
                {
                    _timerInterval = value; 
                }
            }
        }
        public int TimerIntervalSlowDownByOpacityFactor
        {
            get { return _timerIntervalSlowDownByOpacityFactor; }
            set 
            {
                if (value < 0)
                {
                    _timerIntervalSlowDownByOpacityFactor = 0;
                }
                else
                {
                    _timerIntervalSlowDownByOpacityFactor = value; 
                }
            }
        }
        public float OpacityStep
        {
            get { return _opacityStep; }
            set 
            {
                // A negative step is replaced by 0.01, not 0, and steps above 1 are capped at 1.
                if (value < 0.0f)
                {
                    _opacityStep = 0.01f;
                }
                else
                {
                    if (value > 1.0f)
                    {
                        _opacityStep = 1.0f;
                    }
                    else
                    {
                        _opacityStep = value;
                    }
                } 
            }
        }
        public float OpacityMax
        {
            get { return _opacityMax; }
            set 
            {
                // Clamps the target opacity into the range 0 to 1.
                if (value < 0.0f)
                {
                    _opacityMax = 0.0f;
                }
                else
                {
                    if (value > 1.0f)
                    {
                        _opacityMax = 1.0f;
                    }
                    else
                    {
                        _opacityMax = value;
                    }
                }
            }
        }
        /// <summary>
        /// Modifies all pixels in an Image to be gray-scale.
        /// </summary>
        private Image GrayScaleImage(Image image)
        {
            ImageAttributes attributes = new ImageAttributes();
            // Standard luma weights: each output R, G and B equals 0.299R + 0.587G + 0.114B, and
            // alpha passes unchanged. For example, pure red (255, 0, 0) becomes about (76, 76,
            // 76).
            float[][] colorMatrixElements = {
                                                new float[]{0.299f, 0.299f, 0.299f, 0, 0},
                                                new float[]{0.587f, 0.587f, 0.587f, 0, 0},
                                                new float[]{0.114f, 0.114f, 0.114f, 0, 0},
                                                new float[]{0,      0,      0,      1, 0},
                                                new float[]{0,      0,      0,      0, 1}
                                            };
            ColorMatrix clrMatrix = new ColorMatrix(colorMatrixElements);
            attributes.SetColorMatrix(clrMatrix);
            // Creates a new ARGB bitmap of the same size and resolution, so the input image is
            // left unchanged.
            Bitmap result = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            Graphics grp = Graphics.FromImage(result);
            grp.DrawImage(image, new Rectangle(0, 0, result.Width, result.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            grp.Dispose();
            attributes.Dispose();
            return result;
        }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (!FormMoveable)
            {
                // 0x84 is WM_NCHITTEST. A result of 2 (HTCAPTION, the title bar) is rewritten to 1
                // (HTCLIENT), so pressing on the caption no longer starts a drag.
                if (m.Msg == 0x84 && (int)m.Result == 2)
                {
                    m.Result = (IntPtr)1;
                }
            }
        }
        public void ShowShadow()
        {
            _shadowForm.TopMost = false;
            _shadowForm.ShowInTaskbar = false;
            _shadowForm.FormBorderStyle = FormBorderStyle.None;
            _shadowForm.Opacity = 0;
            // Owned forms stay above their owner, which keeps the dialog in front of the shade.
            this.Owner = _shadowForm;
            this.TopMost = false;
            _shadowForm.Show();
            // The window is shown before it is positioned and sized. Its opacity is still 0, so
            // nothing appears yet.
            _shadowForm.Location = Screen.GetBounds(new Rectangle(-1073741824, 1073741823, int.MaxValue, int.MaxValue)).Location;
            _shadowForm.Size = new Size(ShadowSize.Width, ShadowSize.Height - 5);
            switch (ActiveShadowMode)
            {
                case DialogShadowTopForm.ShadowMode.GreyOut:
                    // Captures the screen beneath the shadow window's bounds. The window is fully
                    // transparent at this point, so the capture shows what lies behind it.
                    Bitmap image = new Bitmap(_shadowForm.Width, _shadowForm.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.CopyFromScreen(_shadowForm.Location, new Point(0, 0), _shadowForm.Size);
                    }
                    _shadowForm.BackgroundImage = GrayScaleImage(image);
                    break;
                case DialogShadowTopForm.ShadowMode.Darken:
                    _shadowForm.BackColor = GreyOutModeBaseColor;
                    break;
                default:
                    break;
            }
            // The first tick waits TimerInitWait. After that, shadowTimer_Tick replaces the
            // interval on every tick.
            _shadowTimer.Interval = TimerInitWait;
            _shadowTimer.Tick += new EventHandler(shadowTimer_Tick);
            _shadowTimer.Enabled = true;
        }
        public void CloseShadow()
        {
            _shadowForm.Close();
        }
        private void shadowTimer_Tick(object sender, EventArgs e)
        {
            // The interval is computed from the opacity before this tick's step. With the
            // defaults, the first tick after the wait uses 10 + 0 = 10 ms, and at opacity 0.5 it
            // uses 10 + 75 = 85 ms, so the fade slows as it darkens.
            _shadowTimer.Interval = TimerInterval + (int)(_shadowForm.Opacity * TimerIntervalSlowDownByOpacityFactor);
            _shadowForm.Opacity += OpacityStep;
            // Stops once OpacityMax is reached or passed. With the defaults (step 0.05, max 0.7),
            // that takes about 14 ticks.
            if (_shadowForm.Opacity >= OpacityMax)
            {
                _shadowTimer.Enabled = false;
            }
        }
    }
}
