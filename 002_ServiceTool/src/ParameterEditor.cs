using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.GUI_Forms;

namespace ServiceTool
{
    /// <summary>
    /// Base of the dialogs that read one pump parameter, selected by CurrentParameter and
    /// CurrentParameterSubindex, on load and write it back on OK, as SetCANAddress does:
    /// read {E0, addr, 01, idHi, idLo, sub, EF}, write {E0, addr, 03, idHi, idLo, sub, value..., EF}.
    /// </summary>
    public abstract class ParameterEditor : Form
    {
        protected readonly CorePump corePump;
        protected readonly GetData getData;
        protected readonly Label lblParameter = new Label();
        protected readonly Button btnOK = new Button();
        protected readonly Button btnCancel = new Button();
        private readonly GroupBox groupBox1 = new GroupBox();

        public int CurrentParameter { get; set; }

        public byte CurrentParameterSubindex { get; set; }

        protected ParameterEditor(CorePump corepump, GetData getdata, Control valueControl)
        {
            corePump = corepump;
            getData = getdata;
            DialogLook.Apply(this);
            lblParameter.SetBounds(16, 30, 217, 23);
            valueControl.SetBounds(19, 58, 214, 21);
            groupBox1.SetBounds(5, 10, 253, 100);
            groupBox1.Controls.Add(lblParameter);
            groupBox1.Controls.Add(valueControl);
            btnOK.SetBounds(52, 118, 100, 26);
            btnCancel.SetBounds(158, 118, 100, 26);
            DialogLook.Buttons(btnOK, "39", "Img.App.FrmDflt.OK.png", btnCancel);
            btnOK.Click += (s, e) => WriteValue();
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            Controls.AddRange(new Control[] { groupBox1, btnOK, btnCancel });
            ClientSize = new Size(263, 152);
            Load += (s, e) => ReadValue();
        }

        /// <summary>The request frame: cmd, parameter and subindex, then the value bytes.</summary>
        protected byte[] Frame(byte cmd, byte[] value)
        {
            byte[] frame = new byte[7 + value.Length];
            frame[0] = 0xE0;
            frame[1] = (byte)corePump.InfraRedAddress;
            frame[2] = cmd;
            frame[3] = (byte)(CurrentParameter >> 8);
            frame[4] = (byte)CurrentParameter;
            frame[5] = CurrentParameterSubindex;
            value.CopyTo(frame, 6);
            frame[frame.Length - 1] = 0xEF;
            return frame;
        }

        /// <summary>
        /// Reads the raw number, as the editor writes it back; -255 when the pump does not answer.
        /// Parameter 0 names no row, so GetPumpValue converts no unit (0x220C would become rpm).
        /// </summary>
        protected double ReadNumber(int varType)
        {
            string error = "";
            int errorCode = 0;
            return getData.GetPumpValue(Frame(0x01, new byte[0]), 1, Text, ref error, 0, ref errorCode, varType);
        }

        /// <summary>Sends a write frame and closes with OK when the pump took it.</summary>
        protected void Write(byte[] frame)
        {
            string error = "";
            if (getData.SetPumpValue(frame, Text, ref error) >= 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected abstract void ReadValue();

        protected abstract void WriteValue();
    }

    /// <summary>
    /// A ParameterEditor for a number between limits, read and written with the variable type
    /// VarType (2: one byte, 5: four bytes), as the wizard writes its parameters.
    /// </summary>
    public abstract class NumberEditor : ParameterEditor
    {
        protected readonly NumericUpDown nupValue;

        protected NumberEditor(CorePump corepump, GetData getdata) : this(corepump, getdata, new NumericUpDown { TextAlign = HorizontalAlignment.Right })
        {
        }

        private NumberEditor(CorePump corepump, GetData getdata, NumericUpDown value) : base(corepump, getdata, value)
        {
            nupValue = value;
        }

        protected abstract int VarType { get; }

        protected override void ReadValue()
        {
            double value = ReadNumber(VarType);
            if (value != -255)
            {
                nupValue.Value = Math.Max(nupValue.Minimum, Math.Min(nupValue.Maximum, (decimal)value));
            }
        }

        protected override void WriteValue()
        {
            Parameter p = new Parameter();
            WizardHelper.AddData2Parameter(p, CurrentParameter, 0x03, -1, CurrentParameterSubindex, unchecked((int)(uint)nupValue.Value), VarType);
            Write(WizardHelper.GetControlParameterData(p, (byte)corePump.InfraRedAddress));
        }
    }
}
