/*
 * Shows a dialog that reads one pump setting through GetData, lets the user edit it in a numeric
 * box, and writes it back. The caller must set CurrentParameter before the form is shown, because
 * the Load handler switches on it. The chosen read method sends a 7-byte request carrying the
 * pump's InfraRedAddress in byte 1, then sets the box range, the value, the title and the label.
 * OK switches on the same number and calls one of three TransferData overloads to build an 8- or
 * 9-byte write frame. After each write attempt the form waits 50 ms and runs the load logic again
 * to reread the value.
 */
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ServiceTool
{
    public class SetCANAddress : Form
    {
        /// <summary>
        /// Raised by btnOK_Click after the write step, whether or not the write succeeded, and also
        /// when no write was sent.
        /// </summary>
        public event SetCANAddress.DataTransfered OnDataTransfered;

        /// <summary>
        /// Selects the setting this dialog handles; each case number equals its two selector bytes
        /// read big-endian, e.g. 8785 = 34 * 256 + 81.
        /// </summary>
        private int _parameter;
        private CorePump corePump;
        private GetData getData;
        /// <summary>
        /// These captions are loaded once, when the instance is created, and reused as window
        /// titles and as the description passed to GetData.
        /// </summary>
        private string _setcanaddress = Localization.GetAppLocalString("155");
        private string _setpumpkickinterval = Localization.GetAppLocalString("127");
        private string _setbuszeit = Localization.GetAppLocalString("131");
        private string _seterrortime = Localization.GetAppLocalString("77");
        private string _setdoublepumpswaptime = Localization.GetAppLocalString("126");
        private string _setifmoduleaddress = Localization.GetAppLocalString("393");
        private IContainer components = (IContainer)null;
        private GroupBox groupBox1;
        private Label lblCANAddress;
        private NumericUpDown nupdownCAN;
        private Button btnCancel;
        private Button btnOK;
        private Label lblHinweis;
        private CheckBox checkBox1;

        public int CurrentParameter
        {
            get
            {
                return this._parameter;
            }
            set
            {
                this._parameter = value;
            }
        }

        /// <summary>
        /// The Load handler reads through corePump and getData, so both must be set here before the
        /// form is shown. UpdateGUI can run first because it only sets texts.
        /// </summary>
        public SetCANAddress(CorePump corepump, GetData getdata)
        {
            this.InitializeComponent();
            this.UpdateGUI();
            this.corePump = corepump;
            this.getData = getdata;
            this.btnCancel.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
            this.btnOK.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.OK.png");
        }

        private void UpdateGUI()
        {
            this.btnCancel.Text = Localization.GetAppLocalString("40");
            this.btnOK.Text = Localization.GetAppLocalString("39");
            this.lblCANAddress.Text = Localization.GetAppLocalString("124");
        }

        /// <summary>
        /// Closes the dialog with DialogResult.OK. The write methods call this directly after a
        /// successful write.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// An unknown CurrentParameter sends nothing but still raises OnDataTransfered. The null
        /// check skips raising the event when it has no subscribers.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            switch (this.CurrentParameter)
            {
                case 8712:
                    this.TransferData();
                    break;
                case 8785:
                    this.TransferData((byte)34, (byte)81);
                    break;
                case 8994:
                    this.TransferData((byte)35, (byte)34);
                    break;
                case 9216:
                    this.TransferData((byte)36, (byte)0);
                    break;
                case 9219:
                    this.TransferData((byte)36, (byte)3);
                    break;
                case 9240:
                    this.TransferData2((byte)36, (byte)24, (byte)1);
                    break;
            }
            if (this.OnDataTransfered == null)
                return;
            this.OnDataTransfered();
        }

        /// <summary>
        /// Builds an 8-byte write frame: byte 2 is 3 where read requests use 1, bytes 3 and 4 take
        /// the selectors, and byte 6 holds the value as a single byte. For example, a box value of
        /// 5 gives data1[6] = 5. A non-negative result from SetPumpValue counts as success and
        /// closes the dialog.
        /// </summary>
        private void TransferData(byte Byte3, byte Byte4)
        {
            string info = "";
            byte data = 0;
            byte[] data1 = new byte[8]
            {
        (byte) 224,
        (byte) 0,
        (byte) 3,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 1,
        (byte) 239
            };
            data1[1] = (byte)this.corePump.InfraRedAddress;
            data1[3] = Byte3;
            data1[4] = Byte4;
            byte[] numArray = data1;
            int index = 6;
            // The cast keeps only the low byte, so this path suits only the ranges set by the
            // matching read methods (0–127 or 0–255).
            data = (byte)this.nupdownCAN.Value;
            int num2 = (int)data;
            numArray[index] = (byte)num2;
            int val = this.getData.SetPumpValue(data1, this._setcanaddress, ref info);
            if (val >= 0)
            {
                this.btnCancel_Click((object)null, (EventArgs)null);
            }
            // Runs even after a successful close, so the box is reloaded from the pump either way.
            Thread.Sleep(50);
            this.SetCANAddress_Load((object)null, (EventArgs)null);
        }

        /// <summary>
        /// Used only for the IF module setting. Its frame layout depends on PumpRevisionNumber,
        /// matching the "off" values GetIFModuleData checks for.
        /// </summary>
        private void TransferData2(byte Byte3, byte Byte4, byte Byte5)
        {
            string info = "";
            byte[] data1 = new byte[8]
            {
        (byte) 224,
        (byte) 0,
        (byte) 3,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 1,
        (byte) 239
            };
            data1[1] = (byte)this.corePump.InfraRedAddress;
            data1[3] = Byte3;
            data1[4] = Byte4;
            data1[5] = Byte5;
            byte[] data2;
            // Revision 1.0 uses one value byte in an 8-byte frame. A checked box writes 0, which
            // GetIFModuleData reads back as off.
            if ((double)this.corePump.PumpRevisionNumber == 1.0)
            {
                if (!this.checkBox1.Checked)
                {
                    byte[] numArray = data1;
                    int index = 6;
                    byte data = 0;
                    data = (byte)this.nupdownCAN.Value;
                    int num = (int)data;
                    numArray[index] = (byte)num;
                    data2 = data1;
                }
                else
                {
                    data1[6] = (byte)0;
                    data2 = data1;
                }
            }
            else
            {
                // Other revisions add a byte for a big-endian 16-bit value in bytes 6–7. For
                // example, 300 = 0x012C gives 1 and 44.
                byte[] data3 = new byte[9]
                {
          (byte) 224,
          (byte) 0,
          (byte) 3,
          (byte) 0,
          (byte) 0,
          (byte) 0,
          (byte) 1,
          (byte) 2,
          (byte) 239
                };
                data3[1] = (byte)this.corePump.InfraRedAddress;
                data3[3] = Byte3;
                data3[4] = Byte4;
                data3[5] = Byte5;
                if (!this.checkBox1.Checked)
                {
                    short num = (short)this.nupdownCAN.Value;
                    data3[6] = (byte)((uint)num >> 8 & (uint)byte.MaxValue);
                    data3[7] = (byte)(num & (int)byte.MaxValue);
                    data2 = data3;
                }
                else
                {
                    // -1 as a short is 0xFFFF, so both bytes become 255. GetIFModuleData shows a
                    // read of -1 as off.
                    short num = (short)-1;
                    data3[6] = (byte)((int)num >> 8 & (int)byte.MaxValue);
                    data3[7] = (byte)((uint)num & (uint)byte.MaxValue);
                    data2 = data3;
                }
            }
            int val = this.getData.SetPumpValue(data2, this._setcanaddress, ref info);
            if (val >= 0)
            {
                this.btnCancel_Click((object)null, (EventArgs)null);
            }
            Thread.Sleep(50);
            this.SetCANAddress_Load((object)null, (EventArgs)null);
        }

        /// <summary>
        /// Writes the error-reset time with the fixed selectors 34 and 8 in a 9-byte frame. The
        /// value is split big-endian because its range of 10–300 from GetErrorResetData does not
        /// fit in a byte. For example, 300 gives 1 and 44.
        /// </summary>
        private void TransferData()
        {
            string info = "";
            byte[] data1 = new byte[9]
            {
        (byte) 224,
        (byte) 0,
        (byte) 3,
        (byte) 34,
        (byte) 8,
        (byte) 0,
        (byte) 1,
        (byte) 2,
        (byte) 239
            };
            data1[1] = (byte)this.corePump.InfraRedAddress;
            byte[] numArray1 = data1;
            int index1 = 6;
            byte data2 = 0;
            byte data3 = (byte)((uint)(int)this.nupdownCAN.Value >> 8 & (uint)byte.MaxValue);
            data2 = data3;
            int num1 = (int)data2;
            numArray1[index1] = (byte)num1;
            byte[] numArray2 = data1;
            int index2 = 7;
            data3 = (byte)((int)this.nupdownCAN.Value & (int)byte.MaxValue);
            int num2 = (int)data3;
            numArray2[index2] = (byte)num2;
            int val = this.getData.SetPumpValue(data1, this._setcanaddress, ref info);
            if (val >= 0)
            {
                this.btnCancel_Click((object)null, (EventArgs)null);
            }
            Thread.Sleep(50);
            this.SetCANAddress_Load((object)null, (EventArgs)null);
        }

        /// <summary>
        /// Also called after every write to reread the value. For 9240, the minimum and maximum are
        /// read before the current value. This order lets GetIFModuleMaxData compare against the
        /// new Minimum and lets CheckMinMax clamp within the final range.
        /// </summary>
        private void SetCANAddress_Load(object sender, EventArgs e)
        {
            switch (this.CurrentParameter)
            {
                case 8712:
                    this.GetErrorResetData();
                    break;
                case 8785:
                    this.GetPumpkickData();
                    break;
                case 8994:
                    this.GetPumpSwapData();
                    break;
                case 9216:
                    this.GetCANAddressData();
                    break;
                case 9219:
                    this.GetBusAutoTimeData();
                    break;
                case 9240:
                    this.checkBox1.Visible = true;
                    this.lblHinweis.Visible = false;
                    this.GetIFModuleMinData();
                    this.GetIFModuleMaxData();
                    this.GetIFModuleData();
                    break;
            }
            // lblHinweis and checkBox1 get the same localized text, so the hint and the off
            // checkbox read alike.
            this.lblHinweis.Text = this.checkBox1.Text = Localization.GetAppLocalString("148");
        }

        /// <summary>
        /// The box keeps its range from InitializeComponent (0–127). A result of -255.0 marks a
        /// failed read and leaves the box unchanged. A value of 0 shows the hint label, which
        /// InitializeComponent places over the numeric box.
        /// </summary>
        private void GetCANAddressData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            byte[] request = new byte[7]
            {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 36,
        (byte) 0,
        (byte) 0,
        (byte) 239
            };
            request[1] = (byte)this.corePump.InfraRedAddress;
            double pumpValue = this.getData.GetPumpValue(request, 1.0, this._setcanaddress, ref mDescription, 9216, ref mBitNumber, 1);
            if (pumpValue != -255.0)
                this.nupdownCAN.Value = (Decimal)pumpValue;
            this.Text = this._setcanaddress;
            if (pumpValue == 0.0)
                this.lblHinweis.Visible = true;
            else
                this.lblHinweis.Visible = false;
        }

        /// <summary>
        /// The range is set before Value is assigned, because NumericUpDown rejects a Value outside
        /// Minimum..Maximum.
        /// </summary>
        private void GetPumpSwapData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            this.nupdownCAN.Minimum = new Decimal(0);
            this.nupdownCAN.Maximum = new Decimal(127);
            byte[] request = new byte[7]
            {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 35,
        (byte) 34,
        (byte) 0,
        (byte) 239
            };
            request[1] = (byte)this.corePump.InfraRedAddress;
            double pumpValue = this.getData.GetPumpValue(request, 1.0, this._setcanaddress, ref mDescription, 8994, ref mBitNumber, 1);
            if (pumpValue != -255.0)
                this.nupdownCAN.Value = (Decimal)pumpValue;
            this.Text = this._setdoublepumpswaptime;
            if (pumpValue == 0.0)
                this.lblHinweis.Visible = true;
            else
                this.lblHinweis.Visible = false;
            this.lblCANAddress.Text = Localization.GetAppLocalString("126") + " [h]:";
        }

        /// <summary>
        /// No range is set here, so the box keeps whatever range it already has (0–127 from
        /// InitializeComponent). Unlike the CAN and swap-time reads, this read does not touch the
        /// hint label.
        /// </summary>
        private void GetPumpkickData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            byte[] request = new byte[7]
            {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 34,
        (byte) 81,
        (byte) 0,
        (byte) 239
            };
            request[1] = (byte)this.corePump.InfraRedAddress;
            double pumpValue = this.getData.GetPumpValue(request, 1.0, this._setpumpkickinterval, ref mDescription, 8785, ref mBitNumber, 1);
            if (pumpValue != -255.0)
                this.nupdownCAN.Value = (Decimal)pumpValue;
            this.Text = this._setpumpkickinterval;
            this.lblCANAddress.Text = Localization.GetAppLocalString("127") + " [h]:";
        }

        /// <summary>
        /// A maximum of 255 matches the single byte written by TransferData(36, 3). The minimum is
        /// left as it was.
        /// </summary>
        private void GetBusAutoTimeData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            this.nupdownCAN.Maximum = new Decimal(byte.MaxValue);
            byte[] request = new byte[7]
            {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 36,
        (byte) 3,
        (byte) 0,
        (byte) 239
            };
            request[1] = (byte)this.corePump.InfraRedAddress;
            double pumpValue = this.getData.GetPumpValue(request, 1.0, this._setbuszeit, ref mDescription, 9219, ref mBitNumber, 1);
            if (pumpValue != -255.0)
                this.nupdownCAN.Value = (Decimal)pumpValue;
            this.Text = this._setbuszeit;
            this.lblCANAddress.Text = Localization.GetAppLocalString("131") + " [s]:";
        }

        /// <summary>
        /// A range of 10–300 rules out 0, so the hint is hidden here. nupdownCAN_ValueChanged also
        /// never shows it for this parameter.
        /// </summary>
        private void GetErrorResetData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            this.nupdownCAN.Minimum = new Decimal(10);
            this.nupdownCAN.Maximum = new Decimal(300);
            byte[] request = new byte[7]
            {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 34,
        (byte) 8,
        (byte) 0,
        (byte) 239
            };
            request[1] = (byte)this.corePump.InfraRedAddress;
            double pumpValue = this.getData.GetPumpValue(request, 1.0, this._setbuszeit, ref mDescription, 9219, ref mBitNumber, 3);
            if (pumpValue != -255.0)
                this.nupdownCAN.Value = (Decimal)pumpValue;
            this.lblHinweis.Visible = false;
            this.Text = this._seterrortime;
            this.lblCANAddress.Text = Localization.GetAppLocalString("76") + " [s]:";
        }

        /// <summary>
        /// The two branches send the same request and differ only in the last GetPumpValue argument
        /// (3 or 4). "Off" is 0 on revision 1.0 and -1 on other revisions, matching what
        /// TransferData2 writes. When the pump reports off, the box is disabled and the checkbox is
        /// ticked.
        /// </summary>
        private void GetIFModuleData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            double currentParameter = 0.0;
            if ((double)this.corePump.PumpRevisionNumber == 1.0)
            {
                byte[] request = new byte[7]
                {
    (byte) 224,
    (byte) 0,
    (byte) 1,
    (byte) 36,
    (byte) 24,
    (byte) 1,
    (byte) 239
                };
                request[1] = (byte)this.corePump.InfraRedAddress;
                currentParameter = this.getData.GetPumpValue(request, 1.0, this._setifmoduleaddress, ref mDescription, 9240, ref mBitNumber, 3);
            }
            else
            {
                byte[] request = new byte[7]
                {
    (byte) 224,
    (byte) 0,
    (byte) 1,
    (byte) 36,
    (byte) 24,
    (byte) 1,
    (byte) 239
                };
                request[1] = (byte)this.corePump.InfraRedAddress;
                currentParameter = this.getData.GetPumpValue(request, 1.0, this._setifmoduleaddress, ref mDescription, 9240, ref mBitNumber, 4);
            }
            if (currentParameter != -255.0)
            {
                // CheckMinMax is used instead of a direct assignment because this value can fall
                // outside the bounds just read from the pump. For example, -1 with a minimum of 1
                // shows as 1.
                this.CheckMinMax(this.nupdownCAN, (Decimal)currentParameter);
                if ((double)this.corePump.PumpRevisionNumber == 1.0)
                {
                    if (currentParameter == 0.0)
                    {
                        this.nupdownCAN.Enabled = false;
                        this.checkBox1.Checked = true;
                    }
                }
                else if (currentParameter == -1.0)
                {
                    this.nupdownCAN.Enabled = false;
                    this.checkBox1.Checked = true;
                }
            }
            this.Text = this._setifmoduleaddress;
            this.lblCANAddress.Text = Localization.GetAppLocalString("364");
        }

        /// <summary>
        /// A failed read (-255.0) returns early and leaves the current Minimum in place.
        /// </summary>
        private void GetIFModuleMinData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            double num = 0.0;
            if ((double)this.corePump.PumpRevisionNumber == 1.0)
            {
                byte[] request = new byte[7]
                {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 36,
        (byte) 24,
        (byte) 2,
        (byte) 239
                };
                request[1] = (byte)this.corePump.InfraRedAddress;
                num = this.getData.GetPumpValue(request, 1.0, this._setifmoduleaddress, ref mDescription, 9240, ref mBitNumber, 3);
            }
            else
            {
                byte[] request = new byte[7]
                {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 36,
        (byte) 24,
        (byte) 2,
        (byte) 239
                };
                request[1] = (byte)this.corePump.InfraRedAddress;
                num = this.getData.GetPumpValue(request, 1.0, this._setifmoduleaddress, ref mDescription, 9240, ref mBitNumber, 4);
            }
            if (num == -255.0)
                return;
            this.nupdownCAN.Minimum = (Decimal)num;
        }

        /// <summary>
        /// If the reported maximum is below Minimum, Maximum is set equal to Minimum, so the range
        /// never inverts. For example, min 5 and max 3 give 5..5.
        /// </summary>
        private void GetIFModuleMaxData()
        {
            string mDescription = "";
            int mBitNumber = 0;
            double num = 0.0;
            if ((double)this.corePump.PumpRevisionNumber == 1.0)
            {
                byte[] request = new byte[7]
                {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 36,
        (byte) 24,
        (byte) 3,
        (byte) 239
                };
                request[1] = (byte)this.corePump.InfraRedAddress;
                num = this.getData.GetPumpValue(request, 1.0, this._setifmoduleaddress, ref mDescription, 9240, ref mBitNumber, 3);
            }
            else
            {
                byte[] request = new byte[7]
                {
        (byte) 224,
        (byte) 0,
        (byte) 1,
        (byte) 36,
        (byte) 24,
        (byte) 3,
        (byte) 239
                };
                request[1] = (byte)this.corePump.InfraRedAddress;
                num = this.getData.GetPumpValue(request, 1.0, this._setifmoduleaddress, ref mDescription, 9240, ref mBitNumber, 4);
            }
            if (num == -255.0)
                return;
            if ((Decimal)num < this.nupdownCAN.Minimum)
                this.nupdownCAN.Maximum = this.nupdownCAN.Minimum;
            else
                this.nupdownCAN.Maximum = (Decimal)num;
        }

        /// <summary>
        /// The IF module setting uses the checkbox instead of the hint, so it returns here. Any
        /// positive value hides the hint. Zero shows it only for the swap time (8994) and the CAN
        /// address (9216).
        /// </summary>
        private void nupdownCAN_ValueChanged(object sender, EventArgs e)
        {
            if (this.CurrentParameter == 9240)
                return;
            if (this.nupdownCAN.Value > new Decimal(0))
                this.lblHinweis.Visible = false;
            else if (this.CurrentParameter == 8994 || this.CurrentParameter == 9216)
                this.lblHinweis.Visible = true;
        }

        /// <summary>
        /// Clamps the value into the box's range. For example, with Minimum 1 and Maximum 10, 15
        /// becomes 10 and 0 becomes 1.
        /// </summary>
        private void CheckMinMax(NumericUpDown nup, Decimal value)
        {
            if (value < nup.Minimum)
                nup.Value = nup.Minimum;
            else if (value > nup.Maximum)
                nup.Value = nup.Maximum;
            else
                nup.Value = value;
        }

        /// <summary>
        /// Disabling the box only affects input. TransferData2 reads checkBox1.Checked directly to
        /// choose the off value.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
                this.nupdownCAN.Enabled = false;
            else
                this.nupdownCAN.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer maximum of 127 is built from Decimal bits with only the low word set.
        /// lblHinweis sits almost on top of nupdownCAN, and checkBox1 stays hidden until the IF
        /// module case shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lblCANAddress = new Label();
            this.nupdownCAN = new NumericUpDown();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblHinweis = new Label();
            this.checkBox1 = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.nupdownCAN.BeginInit();
            this.SuspendLayout();
            this.groupBox1.Controls.Add((Control)this.checkBox1);
            this.groupBox1.Controls.Add((Control)this.lblHinweis);
            this.groupBox1.Controls.Add((Control)this.lblCANAddress);
            this.groupBox1.Controls.Add((Control)this.nupdownCAN);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Font = new Font("Arial", 12f, FontStyle.Bold);
            this.groupBox1.Location = new Point(5, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(253, 117);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.lblCANAddress.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.lblCANAddress.Location = new Point(16, 47);
            this.lblCANAddress.Name = "lblCANAddress";
            this.lblCANAddress.Size = new Size(150, 38);
            this.lblCANAddress.TabIndex = 1;
            this.lblCANAddress.Text = "CAN-Adresse:";
            this.nupdownCAN.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.nupdownCAN.Location = new Point(172, 45);
            NumericUpDown nup1 = this.nupdownCAN;
            int[] bits = new int[4];
            bits[0] = (int)sbyte.MaxValue;
            Decimal num = new Decimal(bits);
            nup1.Maximum = num;
            this.nupdownCAN.Name = "nupdownCAN";
            this.nupdownCAN.Size = new Size(75, 21);
            this.nupdownCAN.TabIndex = 0;
            this.nupdownCAN.TextAlign = HorizontalAlignment.Right;
            this.nupdownCAN.ValueChanged += new EventHandler(this.nupdownCAN_ValueChanged);
            this.btnCancel.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.btnCancel.ImageAlign = ContentAlignment.TopLeft;
            this.btnCancel.Location = new Point(158, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Schließen";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.btnOK.ImageAlign = ContentAlignment.TopLeft;
            this.btnOK.Location = new Point(52, 133);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lblHinweis.BackColor = Color.White;
            this.lblHinweis.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.lblHinweis.Location = new Point(175, 47);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Size = new Size(52, 17);
            this.lblHinweis.TabIndex = 3;
            this.checkBox1.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.checkBox1.Location = new Point(172, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(75, 17);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "off";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(263, 167);
            this.Controls.Add((Control)this.btnOK);
            this.Controls.Add((Control)this.btnCancel);
            this.Controls.Add((Control)this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetCANAddress";
            this.Padding = new Padding(5, 10, 5, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CAN-Adresse einstellen...";
            this.Load += new EventHandler(this.SetCANAddress_Load);
            this.groupBox1.ResumeLayout(false);
            this.nupdownCAN.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parameterless, so subscribers learn only that OK was pressed, not the value or whether
        /// the write succeeded.
        /// </summary>
        public delegate void DataTransfered();
    }
}
