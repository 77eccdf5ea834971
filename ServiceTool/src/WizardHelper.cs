using System;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Util;

namespace ServiceTool
{
    /// <summary>
    /// Conversions between the wizard's controls, Parameter objects, pump frames and the fields
    /// of a .wsf setup file. Each control carries the Parameter it writes in its Tag.
    /// </summary>
    public static class WizardHelper
    {
        /// <summary>The write command, which is also the variable type of two-byte values.</summary>
        public const int typeByte = 3;

        /// <summary>Control-mode codes (CANRegelarten) of each family's mode list, in list order.</summary>
        private static readonly PumpEnums.CANRegelarten[] StratosModes = { PumpEnums.CANRegelarten.DpKonstant,
            PumpEnums.CANRegelarten.DpVariabel, PumpEnums.CANRegelarten.DpTemperatur, PumpEnums.CANRegelarten.Steller };
        private static readonly PumpEnums.CANRegelarten[] IleModes = { PumpEnums.CANRegelarten.DpKonstant,
            PumpEnums.CANRegelarten.DpVariabel, PumpEnums.CANRegelarten.Steller, PumpEnums.CANRegelarten.PID };
        private static readonly PumpEnums.CANRegelarten[] MvieModes = { PumpEnums.CANRegelarten.DruckKonstant,
            PumpEnums.CANRegelarten.Steller, PumpEnums.CANRegelarten.PID };

        private static PumpEnums.CANRegelarten[] Modes(PumpEnums.PumpenFamilie family)
        {
            switch (family)
            {
                case PumpEnums.PumpenFamilie.ILE: return IleModes;
                case PumpEnums.PumpenFamilie.MVIE: return MvieModes;
                default: return StratosModes;
            }
        }

        /// <summary>Fills a Parameter: number, command, bit (-1: whole value), subindex, value and variable type.</summary>
        public static void AddData2Parameter(Parameter p, int parameterNumber, int command, int bitset, int subindex, int value, int varType)
        {
            p.CanParameter = parameterNumber;
            p.CMD = (byte)command;
            p.BitsetValue = bitset;
            p.Subindexnumber = (byte)subindex;
            p.ContextMenuValue = value;
            p.VarType = varType;
        }

        public static void AddParameter2Checkbox(CheckBox control, Parameter p) { control.Tag = p; }

        public static void AddParameter2Combobox(ComboBox control, Parameter p) { control.Tag = p; }

        public static void AddParameter2NummericUpDown(NumericUpDown control, Parameter p) { control.Tag = p; }

        public static void AddParameter2RadioButton(RadioButton control, Parameter p) { control.Tag = p; }

        /// <summary>
        /// The frame that writes the parameter: {E0, addr, cmd, idHi, idLo, sub, value, EF}, the
        /// value in one byte (types 0 to 2), two (3, 4) or four (5, 6), most significant first.
        /// </summary>
        public static byte[] GetControlParameterData(Parameter p, byte irAddress)
        {
            int width = p.VarType <= 2 ? 1 : p.VarType <= 4 ? 2 : 4;
            byte[] frame = new byte[7 + width];
            frame[0] = 0xE0;
            frame[1] = irAddress;
            frame[2] = p.CMD;
            frame[3] = (byte)(p.CanParameter >> 8);
            frame[4] = (byte)p.CanParameter;
            frame[5] = p.Subindexnumber;
            for (int i = 0; i < width; i++)
            {
                frame[6 + i] = (byte)(p.ContextMenuValue >> (8 * (width - 1 - i)));
            }
            frame[frame.Length - 1] = 0xEF;
            return frame;
        }

        /// <summary>The frame that releases or locks master and slave (0x2323, bit 0 master, bit 1 slave).</summary>
        public static byte[] GetControlParameterData(bool masterEnabled, bool slaveEnabled, byte irAddress)
        {
            Parameter p = new Parameter();
            AddData2Parameter(p, 0x2323, typeByte, -1, 0, GetMemberState(masterEnabled, slaveEnabled), 1);
            return GetControlParameterData(p, irAddress);
        }

        /// <summary>The .wsf code of a control mode: its position in the family's list plus one, 0 if not listed.</summary>
        public static byte ConvertControlMode(PumpEnums.CANRegelarten mode, PumpEnums.PumpenFamilie family)
        {
            return (byte)(Array.IndexOf(Modes(family), mode) + 1);
        }

        /// <summary>The list position of a .wsf control-mode code.</summary>
        public static int ConvertControlMode2(byte controlMode)
        {
            return controlMode - 1;
        }

        /// <summary>The pump's control-mode code for a position in the family's list.</summary>
        public static byte DecodeControlMode(int selectedIndex, PumpEnums.PumpenFamilie family)
        {
            return (byte)Modes(family)[selectedIndex];
        }

        /// <summary>The .wsf setpoint: tenths, except a speed (constant speed), which is stored as it is.</summary>
        public static short ConvertSetValue(PumpEnums.CANRegelarten mode, float value)
        {
            return mode == PumpEnums.CANRegelarten.Steller ? (short)value : (short)Math.Round(value * 10);
        }

        public static bool GetBooleanFromByte(byte value) { return value == 1; }

        public static byte GetPumpState(bool on) { return on ? (byte)1 : (byte)0; }

        public static byte GetCANState(byte address) { return address; }

        /// <summary>2 for addition, 1 for main/standby operation.</summary>
        public static byte GetDPOperationState(bool addition) { return addition ? (byte)2 : (byte)1; }

        /// <summary>Bit 0: master released, bit 1: slave released.</summary>
        public static byte GetMemberState(bool masterFree, bool slaveFree)
        {
            return (byte)((masterFree ? 1 : 0) | (slaveFree ? 2 : 0));
        }

        public static byte GetpumpSwapTime(byte hours) { return hours; }

        public static byte GetpumpKickTime(byte hours) { return hours; }

        public static byte GetSSMSBMMode(int selectedIndex) { return (byte)selectedIndex; }

        /// <summary>SBM codes start at 1 for the first list entry.</summary>
        public static byte GetSBMState(int selectedIndex) { return (byte)(selectedIndex + 1); }

        /// <summary>SSM codes start at 3 for the first list entry, whatever the family's list.</summary>
        public static byte GetSSMState(int selectedIndex, PumpEnums.PumpenFamilie family) { return (byte)(selectedIndex + 3); }
    }
}
