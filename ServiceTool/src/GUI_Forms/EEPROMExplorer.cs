/*
 * A form that lists pump EEPROM words. btnRead_Click checks the range typed into the two text
 * boxes. Then, for each address, it sends a write of the address and a matching read of the result
 * through GetData, always to the pump at the CorePump's infrared address.
 */
using System;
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
        /// <summary>
        /// Same value as the 0x26, 0x2D bytes in both frames, and passed to GetPumpValue as the
        /// parameter of the read.
        /// </summary>
        private const int EepromParameter = 0x262D;

        private readonly GetData getData;
        private readonly CorePump corePump;
        private Label lblStart;
        private TextBox tbStart;
        private Label lblEnd;
        private TextBox tbEnd;
        private Button btnRead;
        private ListView lvData;
        private ColumnHeader chAddress;
        private ColumnHeader chValue;

        public EEPROMExplorer(GetData getdata, CorePump pump)
        {
            this.InitializeComponent();
            // UpdateGUI only touches controls, so it must run after InitializeComponent, and it
            // overwrites the placeholder texts set there.
            this.UpdateGUI();
            this.getData = getdata;
            this.corePump = pump;
        }

        private void UpdateGUI()
        {
            this.Text = Localization.GetAppLocalString("176") + " EEPROM";
            this.lblStart.Text = Localization.GetAppLocalString("48") + ":";
            this.lblEnd.Text = Localization.GetAppLocalString("62") + ":";
            this.btnRead.Text = Localization.GetAppLocalString("176");
            this.chValue.Text = Localization.GetAppLocalString("9");
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            int start = 0, end = 0;
            if (!TL_SpecialCommandHelper.CheckAddressRange(this.tbStart, this.tbEnd, ref start, ref end))
            {
                Globals.ShowHint(Localization.GetAppLocalString("410"), Localization.GetAppLocalString("0"), "");
                return;
            }
            this.lvData.Items.Clear();
            Globals.SetBusyCursor();
            // The end address is exclusive: start 0x0010 and end 0x0016 read 0x0010, 0x0012 and
            // 0x0014.
            for (int address = start; address < end; address += 2)
            {
                string error = "";
                int errorCode = 0;
                byte pump = (byte)this.corePump.InfraRedAddress;
                string text = Localization.GetAppLocalString("263");
                // The address goes into the frame high byte first, e.g. 0x01A4 as 0x01 then 0xA4,
                // and the read is only sent if this write returns zero or more.
                if (this.getData.SetPumpValue(new byte[] { 0xE0, pump, 0x03, 0x26, 0x2D, 0x00, (byte)(address >> 8), (byte)address, 0xEF }, this.Text, ref error) >= 0)
                {
                    double word = this.getData.GetPumpValue(new byte[] { 0xE0, pump, 0x01, 0x26, 0x2D, 0x00, 0xEF }, 1, this.Text, ref error, EepromParameter, ref errorCode, 4);
                    // A result of -255 keeps the fallback text; otherwise only the low 16 bits are
                    // shown, e.g. 4660 gives 0x1234.
                    if (word != -255) text = "0x" + ((int)word & 0xFFFF).ToString("X4");
                }
                // A row is added for every address, failed reads included, so the list always has
                // one row per step.
                this.lvData.Items.Add(new ListViewItem(new[] { "0x" + address.ToString("X4"), text }));
            }
            Globals.ResetBusyCursor();
        }

        private void InitializeComponent()
        {
            this.lblStart = new Label();
            this.tbStart = new TextBox();
            this.lblEnd = new Label();
            this.tbEnd = new TextBox();
            this.btnRead = new Button();
            this.lvData = new ListView();
            this.chAddress = new ColumnHeader();
            this.chValue = new ColumnHeader();
            this.SuspendLayout();
            this.lblStart.Location = new Point(12, 15);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new Size(95, 20);
            this.lblStart.TabIndex = 0;
            this.tbStart.Location = new Point(110, 12);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new Size(70, 21);
            this.tbStart.TabIndex = 1;
            this.lblEnd.Location = new Point(190, 15);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new Size(90, 20);
            this.lblEnd.TabIndex = 2;
            this.tbEnd.Location = new Point(283, 12);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new Size(70, 21);
            this.tbEnd.TabIndex = 3;
            this.btnRead.Location = new Point(363, 10);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new Size(95, 26);
            this.btnRead.TabIndex = 4;
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            this.chAddress.Text = "Address";
            this.chAddress.Width = 120;
            this.chValue.Width = 200;
            this.lvData.Columns.AddRange(new ColumnHeader[] { this.chAddress, this.chValue });
            this.lvData.FullRowSelect = true;
            this.lvData.Location = new Point(12, 44);
            this.lvData.Name = "lvData";
            this.lvData.Size = new Size(446, 300);
            this.lvData.TabIndex = 5;
            this.lvData.View = View.Details;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(470, 356);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.tbStart);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.tbEnd);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lvData);
            this.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EEPROMExplorer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "EEPROM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
