using System.Text;
using System.Windows.Forms;
using ServiceTool.Core;

namespace ServiceTool
{
    /// <summary>
    /// Edits the pump function (0x218C) or location (0x218D) text: read with command 02, written
    /// as UTF-16 (little endian), the encoding the pump sends it in.
    /// </summary>
    public class SetPumpString : ParameterEditor
    {
        /// <summary>At most this many characters fit the stick's 64-byte reply.</summary>
        public const int MaxLength = 24;

        private readonly TextBox tbValue;

        public SetPumpString(CorePump corepump, GetData getdata) : this(corepump, getdata, new TextBox { MaxLength = MaxLength })
        {
        }

        private SetPumpString(CorePump corepump, GetData getdata, TextBox value) : base(corepump, getdata, value)
        {
            tbValue = value;
            Load += (s, e) => Text = lblParameter.Text = Localization.GetAppLocalString(CurrentParameter == 0x218C ? "389" : "390");
        }

        protected override void ReadValue()
        {
            tbValue.Text = getData.GetPumpString(Frame(0x02, new byte[0]), false);
        }

        protected override void WriteValue()
        {
            Write(Frame(0x03, Encoding.Unicode.GetBytes(tbValue.Text)));
        }
    }
}
