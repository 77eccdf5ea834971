using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.GUI;

namespace ServiceTool.Core
{
    /// <summary>
    /// Application-wide state, protocol constants and small helpers that every part of the
    /// program reads.
    /// </summary>
    public static class Globals
    {
        public enum BrandTypes { Navitas = 1, Calmera = 2 }

        /// <summary>Celsius is the metric system; American shows feet, Fahrenheit and US units.</summary>
        public enum ConversionUnits { Celsius = 0, American = 1 }

        /// <summary>High bytes and full numbers of CAN parameters the pump explorer treats specially.</summary>
        public enum CanParameter { CANADRESSE = 0x24, PUMPE_LAUFZEITEN = 0x26F2, PUMPE_SPERRZEITEN = 0x26F1, SOFTWARE = 0x26F0 }

        /// <summary>Low bytes under CanParameter.CANADRESSE: 0x2400 pump address, 0x2418 IF-module address.</summary>
        public enum CanAdresse { ADRESSE_PUMPE = 0x00, ADRESSE_MODUL = 0x18 }

        public enum CanStatistics { STARTS = 1 }

        /// <summary>IRFast variable types (the parameterSize column): 1, 2 or 4 value bytes.</summary>
        public enum DataTypes { BOOLEAN = 1, UINT16 = 3, UINT32 = 5 }

        /// <summary>IR-low variable types of the context-menu rows.</summary>
        public enum Datatype { FLAGS8 = 0, UINT8 = 1, ENUM8 = 2, UINT16 = 3, FLAGS16 = 4 }

        /// <summary>IR-low registers of the setpoint and of the actuator speed (SetValueExplorer writes 16 and 22).</summary>
        public enum IRLowSetValueAdr { SETVALUE = 16, SUPPLYSIGNAL = 22 }

        /// <summary>
        /// Tree-node ids of OperationExplorer, i.e. the folder ids of the parameter rows: each is
        /// the folder whose rows the name speaks of (EEPROM 40 holds 0x262D, IFModul 6 the IF-module
        /// rows, Fehlerhistorie 15 the error history, labelled by text 24).
        /// </summary>
        public enum NodeId
        {
            Pumpe = 4, IFModul = 6, Hardware = 7, HardwareOption = 8, Software = 10, Motor = 11, SoftwareSlave = 12,
            Hardware1Compare = 13, Fehlerhistorie = 15, AddModul = 17, ProgrammBibliothek = 19, CANAddress = 29,
            SpeedAdjust = 37, EEPROM = 40, Einstellungen = 50
        }

        /// <summary>
        /// Byte positions in IR telegrams: fast {E0, addr, cmd, idHi, idLo, sub, data...},
        /// slow {E1, addr, param, len, data...}.
        /// </summary>
        public enum ProtocollBytes
        {
            LLADDRESSIRLOW = 2, VALUETOKENADDRESSIRLOW = 4, DATABYTE = 6, LLTOKENLENGHTIRLOW = 6, COMMANDBYTE = 7
        }

        public const byte IRSlowSOF = 0xE1;
        public const byte IRSlowEOF = 0xEF;
        public const byte IREOF = 0xEF;
        public const short WizardFileVersion = 1;

        public static readonly Color LorrobexLightGreen = Color.FromArgb(204, 232, 207);

        public static string ApplicationPath = Data.Helper.HelperMethods.GetApplicationDirectory().TrimEnd('\\', '/');
        public static string ComPortName = "";
        public static string SaveFilePath = "";
        public static string EquipmentNumber = "";
        public static string PumpNameGlobal = "";
        public static string AuftragsNummer = "";
        public static string Name = "";
        public static string Einbaustelle = "";
        public static string Beschreibung = "";

        public static int BrandType;
        public static int StickSoftwareVersion;
        public static int IrFastPumps;
        public static int IrSlowPumps;
        public static int ContinuesIntervall = 5000;
        public static short ButtonHelpNumber;
        public static ConversionUnits ProgramUnits;

        public static bool ButtonCylceScan;
        public static bool CylceScan;
        public static bool ContinuesGetting;
        public static bool DebugUiMode;
        public static bool Developer;
        public static bool DongleInserted;
        public static bool Factory;
        public static bool FactoryModeEntered;
        public static bool GenericMode;
        public static bool HasWrittenHeader;
        public static bool InfraRedDeveloperRight;
        public static bool InfraRedFactoryRight;
        public static bool InfraRedServiceRight;
        public static bool LockIrFast;
        public static bool LockIrSlow;
        public static bool LogStarted;
        public static bool StartSoftwareUpdate;
        public static bool TlFactoryMode;

        /// <summary>The pumps the connect view found, kept while the pump view is open.</summary>
        public static ConnectedPumpList ConnectedPumps = new ConnectedPumpList();

        /// <summary>Whether the last scan found a pump on either link.</summary>
        public static bool IsPumpFound()
        {
            return IrFastPumps > 0 || IrSlowPumps > 0;
        }

        /// <summary>A file name under the save folder: name, date and time, extension.</summary>
        public static string GenerateFilename(string name, string extension)
        {
            return name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + extension;
        }

        public static byte SetBit(byte value, byte bit, bool set)
        {
            return set ? (byte)(value | (1 << bit)) : (byte)(value & ~(1 << bit));
        }

        public static string Version()
        {
            return typeof(Globals).Assembly.GetName().Version.ToString();
        }

        /// <summary>Every pump error lights the red LED.</summary>
        public static bool ShowRedLed(int errorCode)
        {
            return errorCode > 0;
        }

        public static void SetBusyCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void ResetBusyCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        private static string HintText(string text, string heading)
        {
            return string.IsNullOrEmpty(heading) ? text : heading + ":\r\n" + text;
        }

        public static DialogResult ShowHint(string text, string caption, string heading)
        {
            return MessageBox.Show(HintText(text, heading), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowHint2(string text, string caption, string heading)
        {
            return MessageBox.Show(HintText(text, heading), caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowHint3(string text, string caption, string heading)
        {
            return MessageBox.Show(HintText(text, heading), caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }

    /// <summary>The list behind Globals.ConnectedPumps.</summary>
    public class ConnectedPumpList
    {
        private readonly List<ListViewItemEx> _items = new List<ListViewItemEx>();

        public int ItemsCount { get { return _items.Count; } }

        public void Reset() { _items.Clear(); }

        public void Add(ListViewItemEx item) { _items.Add(item); }

        public ListViewItemEx Out(int index) { return _items[index]; }
    }
}
