using System.Windows.Forms;

namespace ServiceTool
{
    public delegate void USBDetectorEventHandler(object sender, USBDetectorEventArgs e);

    /// <summary>
    /// The hidden window whose handle receives the system's device-change messages; it hands
    /// every message to the USBDetector.
    /// </summary>
    internal class USBDetectorForm : Form
    {
        private readonly USBDetector detector;

        public USBDetectorForm(USBDetector detector)
        {
            this.detector = detector;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0;
            Size = new System.Drawing.Size(0, 0);
        }

        protected override void SetVisibleCore(bool value)
        {
            CreateHandle();
            base.SetVisibleCore(false);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            detector.WndProc(ref m);
        }
    }
}
