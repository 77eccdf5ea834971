using ServiceTool.Core;

namespace ServiceTool
{
    /// <summary>
    /// Edits the interrupted operation (0x220C, percent of the maximum speed, 0 to 100) or the
    /// zero-flow delay time (0x2228, 0 to 255 s), one byte each.
    /// </summary>
    public class SetInterruptedOperation : NumberEditor
    {
        public SetInterruptedOperation(CorePump corepump, GetData getdata) : base(corepump, getdata)
        {
            Text = Localization.GetAppLocalString("384");
            Load += (s, e) =>
            {
                bool interrupted = CurrentParameter == 0x220C;
                lblParameter.Text = Localization.GetAppLocalString(interrupted ? "338" : "360") + (interrupted ? " [%]:" : " [s]:");
            };
        }

        protected override int VarType { get { return 2; } }

        protected override void ReadValue()
        {
            nupValue.Maximum = CurrentParameter == 0x220C ? 100 : 255;
            base.ReadValue();
        }
    }
}
