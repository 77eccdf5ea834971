using ServiceTool.Core;

namespace ServiceTool
{
    /// <summary>Edits the equipment number (0x2602, master or slave by subindex), four bytes.</summary>
    public class SetEquipmentNUmber : NumberEditor
    {
        public SetEquipmentNUmber(CorePump corepump, GetData getdata) : base(corepump, getdata)
        {
            nupValue.Maximum = uint.MaxValue;
            Text = lblParameter.Text = Localization.GetAppLocalString("446");
        }

        protected override int VarType { get { return 5; } }
    }
}
