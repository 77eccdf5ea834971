using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// Shows the pump's EEPROM for an address range, one 16-bit word per even address: each
    /// address is written to the EEPROM-read parameter 0x262D, which then reads back the word
    /// stored there. The range must start on an even address below its end.
    /// </summary>
    public class EEPROMExplorer : Form
    {
        private const int EepromParameter = 0x262D;

        private readonly GetData getData;
        private readonly CorePump corePump;
        private readonly TextBox tbStart = new TextBox();
        private readonly TextBox tbEnd = new TextBox();
        private readonly Button btnRead = new Button();
        private readonly ListView lvData = new ListView { View = View.Details, FullRowSelect = true };

        public EEPROMExplorer(GetData getdata, CorePump pump)
        {
            getData = getdata;
            corePump = pump;
            DialogLook.Apply(this);
            Text = Localization.GetAppLocalString("176") + " EEPROM";
            Controls.Add(new Label { Text = Localization.GetAppLocalString("48") + ":", Bounds = new Rectangle(12, 15, 95, 20) });
            tbStart.SetBounds(110, 12, 70, 21);
            Controls.Add(new Label { Text = Localization.GetAppLocalString("62") + ":", Bounds = new Rectangle(190, 15, 90, 20) });
            tbEnd.SetBounds(283, 12, 70, 21);
            btnRead.SetBounds(363, 10, 95, 26);
            btnRead.Text = Localization.GetAppLocalString("176");
            btnRead.Click += (s, e) => ReadRange();
            lvData.SetBounds(12, 44, 446, 300);
            lvData.Columns.Add("Address", 120);
            lvData.Columns.Add(Localization.GetAppLocalString("9"), 200);
            Controls.AddRange(new Control[] { tbStart, tbEnd, btnRead, lvData });
            ClientSize = new Size(470, 356);
        }

        /// <summary>Lists the words of the range typed in; a range the rule refuses shows a hint.</summary>
        public void ReadRange()
        {
            int start = 0, end = 0;
            if (!TL_SpecialCommandHelper.CheckAddressRange(tbStart, tbEnd, ref start, ref end))
            {
                Globals.ShowHint(Localization.GetAppLocalString("410"), Localization.GetAppLocalString("0"), "");
                return;
            }
            lvData.Items.Clear();
            Globals.SetBusyCursor();
            for (int address = start; address < end; address += 2)
            {
                string error = "";
                int errorCode = 0;
                byte pump = (byte)corePump.InfraRedAddress;
                string text = Localization.GetAppLocalString("263");
                if (getData.SetPumpValue(new byte[] { 0xE0, pump, 0x03, 0x26, 0x2D, 0x00, (byte)(address >> 8), (byte)address, 0xEF }, Text, ref error) >= 0)
                {
                    double word = getData.GetPumpValue(new byte[] { 0xE0, pump, 0x01, 0x26, 0x2D, 0x00, 0xEF }, 1, Text, ref error, EepromParameter, ref errorCode, 4);
                    if (word != -255) text = "0x" + ((int)word & 0xFFFF).ToString("X4");
                }
                lvData.Items.Add(new ListViewItem(new[] { "0x" + address.ToString("X4"), text }));
            }
            Globals.ResetBusyCursor();
        }
    }
}
