using ServiceTool.Core;

namespace ServiceTool
{
    /// <summary>Edits one of the IF module's values A to E (0x241B, subindex 1 to 4), one byte each.</summary>
    public class SetIFModuleValues : NumberEditor
    {
        public SetIFModuleValues(CorePump corepump, GetData getdata) : base(corepump, getdata)
        {
            nupValue.Maximum = 255;
            Text = Localization.GetAppLocalString("102");
            Load += (s, e) => lblParameter.Text = Localization.GetAppLocalString((367 + CurrentParameterSubindex).ToString()) + ":";
        }

        protected override int VarType { get { return 2; } }
    }
}
