using System;
using System.Windows.Forms;
using ServiceTool.Core;

namespace ServiceTool
{
    /// <summary>
    /// The read and write code shared by the dialogs that read one pump parameter, selected by
    /// CurrentParameter and CurrentParameterSubindex, on load and write it back on OK, as
    /// SetCANAddress does: read {E0, addr, 01, idHi, idLo, sub, EF}, write {E0, addr, 03, idHi,
    /// idLo, sub, value..., EF}. Each dialog builds its own controls.
    /// </summary>
    public class ParameterEditor : Form
    {
        protected CorePump corePump;
        protected GetData getData;

        public int CurrentParameter { get; set; }

        public byte CurrentParameterSubindex { get; set; }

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
        /// Shows the raw number, as the dialog writes it back, kept within the box's limits; the
        /// box keeps its value when the pump does not answer. Parameter 0 names no row, so
        /// GetPumpValue converts no unit (0x220C would become rpm).
        /// </summary>
        protected void ReadNumber(NumericUpDown value, int varType)
        {
            string error = "";
            int errorCode = 0;
            double number = getData.GetPumpValue(Frame(0x01, new byte[0]), 1, Text, ref error, 0, ref errorCode, varType);
            if (number != -255)
            {
                value.Value = Math.Max(value.Minimum, Math.Min(value.Maximum, (decimal)number));
            }
        }

        /// <summary>Writes the number with the variable type (2: one byte, 5: four bytes), as the wizard writes its parameters.</summary>
        protected void WriteNumber(NumericUpDown value, int varType)
        {
            Parameter p = new Parameter();
            WizardHelper.AddData2Parameter(p, CurrentParameter, 0x03, -1, CurrentParameterSubindex, unchecked((int)(uint)value.Value), varType);
            Write(WizardHelper.GetControlParameterData(p, (byte)corePump.InfraRedAddress));
        }

        /// <summary>Closes without writing.</summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
    }
}
