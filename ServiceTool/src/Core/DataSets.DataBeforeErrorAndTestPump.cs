/*
 * Appends display rows to the shared anzeigen table: one group for the values before the error and
 * one for the pump test. Each method starts at the caller's RowIndex, writes a running counter
 * into the seventeenth element of each new row and returns the next free index, so calls can be
 * chained to number rows without gaps. Which rows appear depends on corePump (control mode,
 * revision, pump family) and on the class's InterfaceModule and CANPumptype values. Both methods
 * reuse the class-level row field as a scratch reference for each new row before adding it.
 */
using System;
using ServiceTool.Util;
using System.Windows.Forms;
using System.Timers;

namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// Adds the pre-error rows with fixed layouts and returns RowIndex plus the number added.
        /// For example, with RowIndex 10, no CAN control mode, revision 1, a Stratos pump and no
        /// interface module, it adds Regelung, H min., H max., Q, N ist, P1, T med, Fehlerort, the
        /// five 8402 rows, Lokalbetrieb and Intern geregelt, which is 15 rows numbered 10 to 24,
        /// and returns 25.
        /// </summary>
        private int AddDatenvordemFehler2Anzeigen(int RowIndex)
        {
            // ctr must be incremented after every Rows.Add so the seventeenth element stays
            // consecutive and the return value equals the next unused index.
            int ctr = RowIndex;
            // The H ist row is added only when corePump has a CAN control mode, so every later
            // index moves up by one when it is present.
            if (corePump.CANRegelart != PumpEnums.CANRegelarten.None) {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 20, 1, 8400, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 20, 1, 8401, 0, 32767, 32768, 0, 1, 2, 2, 2, "Regelung", "53", 2, 75, ctr, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 20, 1, 8403, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H min.", "", 3, 1, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 20, 1, 8404, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H max.", "", 3, 1, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 20, 1, 8405, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "", 3, 10, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 20, 1, 8407, 0, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            // H soll is skipped for revision 1. Its fourteenth element is "86" when
            // CANFehlerRegelart is None and "85" otherwise, so it reads CANFehlerRegelart rather
            // than the CANRegelart tested above.
            if (corePump.PumpRevisionNumber != 1) {
                string Pumpsoll = "";
                if (corePump.CANFehlerRegelart == PumpEnums.CANRegelarten.None) {
                    Pumpsoll = "86";
                } else {
                    Pumpsoll = "85";
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 20, 1, 8412, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H soll", Pumpsoll, 4, 4, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            row = anzeigen.NewRow();
            // This is the only row whose sixth element is uint.MaxValue, so it is stored as a
            // boxed uint, while the other rows use int literals there.
            row.ItemArray = new object[] { null, 20, 1, 8408, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            if (corePump.PumpRevisionNumber != 1) {
                row = anzeigen.NewRow();
                // U Phase, also skipped for revision 1, is the only row here with 230 in the
                // twenty-first element instead of 0 or 1.
                row.ItemArray = new object[] { null, 20, 1, 8413, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, ctr, -1, 0, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            // T med is added only for the Stratos family, and Fehlerort below is added for every
            // family except MVIE, so a Stratos pump gets both rows.
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos) {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 20, 1, 8409, 0, 65535, 0, 0, 0.1, 2, 2, 2, "T med", "91", 3, 16, ctr, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE) {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 20, 1, 8410, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerort", "192", 2, 61, ctr, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            row = anzeigen.NewRow();
            // These five rows share the fourth value 8402 and differ only in label, text key and
            // the eighteenth element, which counts 0 to 4, where the single-value rows above use
            // -1.
            row.ItemArray = new object[] { null, 22, 1, 8402, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe Ein/Aus", "4", 2, 40, ctr, 0, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 22, 1, 8402, 0, 255, 0, 0, 1, 2, 2, 2, "Extern off", "108", 2, 40, ctr, 1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 22, 1, 8402, 0, 255, 0, 0, 1, 2, 2, 2, "Extern max.", "194", 2, 40, ctr, 2, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 22, 1, 8402, 0, 255, 0, 0, 1, 2, 2, 2, "Extern min.", "109", 2, 40, ctr, 3, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 22, 1, 8402, 0, 255, 0, 0, 1, 2, 2, 2, "Extern On", "193", 2, 40, ctr, 4, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            // The 8411 rows follow the same scheme as the 8402 rows, with their own eighteenth
            // values. Lokalbetrieb and Intern geregelt are always added, with 4 and 6.
            row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, ctr, 4, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            // Interface-module rows: any module other than None adds Pumpenklemmen (5), PLR also
            // adds one row (0) and CAN also adds three rows (1 to 3), so a CAN module adds four
            // rows here in all.
            if (InterfaceModule != PumpEnums.InterfaceModule.None) {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpenklemmen", "130", 2, 44, ctr, 5, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            if (InterfaceModule == PumpEnums.InterfaceModule.PLR) {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR controlled", "132", 2, 43, ctr, 0, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN) {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus clamps", "133", 2, 44, ctr, 1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, ctr, 2, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, ctr, 3, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 22, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Intern geregelt", "137", 2, 43, ctr, 6, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            // The caller uses this value as the RowIndex for the next group of rows.
            return ctr;
        }

        /// <summary>
        /// Adds the pump-test rows and returns RowIndex plus 5, or plus 7 when the SBM rows are
        /// included. The three test rows and the first SSM row are always added.
        /// </summary>
        private int AddTestPumpe2Anzeigen(int RowIndex) {
            int ctr = RowIndex;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 23, 3, 9969, 1, 255, 0, 0, 1, 3, 3, 3, "Wicklung", "195", 2, 28, ctr, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 23, 3, 9969, 2, 255, 0, 0, 1, 3, 3, 3, "GLT Test", "196", 2, 28, ctr, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 23, 1, 9969, 3, 255, 0, 0, 1, 3, 3, 3, "Elektronik Test", "197", 2, 28, ctr, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            // laufgradstring picks the text key for the first contact row of each pair: "198" or
            // "201" for a single pump and "199" or "202" for any other CANPumptype.
            string laufgradstring = "";
            if (CANPumptype == ServiceTool.Util.PumpEnums.CANPumptype.SinglePumpe) {
                laufgradstring = "198";
            } else {
                laufgradstring = "199";
            }
            row = anzeigen.NewRow();
            // The two SSM-Kontakt rows share the fourth value 9970 and differ in the eighth
            // element (1 and 3), the eighteenth (0 and 1) and the twenty-fifth (1 and 3).
            row.ItemArray = new object[] { null, 23, 3, 9970, 0, 255, 0, 1, 1, 3, 3, 3, "SSM-Kontakt", laufgradstring, 2, 28, ctr, -1, 0, 0, 0, 0, 0, "", 1, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 23, 3, 9970, 0, 255, 0, 3, 1, 3, 3, 3, "SSM-Kontakt", "200", 2, 28, ctr, -1, 1, 0, 0, 0, 0, "", 3, 0 };
            anzeigen.Rows.Add(row);
            ctr++;
            // SBM rows: a Stratos pump gets them only with the Analog interface module, while
            // every other family always gets them. For example, a Stratos pump with a CAN module
            // stops after five rows.
            if (corePump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos) {
                if (InterfaceModule == PumpEnums.InterfaceModule.Analog) {
                    if (CANPumptype == ServiceTool.Util.PumpEnums.CANPumptype.SinglePumpe) {
                        laufgradstring = "201";
                    } else {
                        laufgradstring = "202";
                    }
                    row = anzeigen.NewRow();
                    // Like the SSM pair, the SBM pair uses 2 and 4 in the eighth and twenty-fifth
                    // elements, so the four contact rows take the values 1 to 4 between them.
                    row.ItemArray = new object[] { null, 23, 3, 9970, 0, 255, 0, 2, 1, 3, 3, 3, "SBM-Kontakt", laufgradstring, 2, 28, ctr, -1, 0, 0, 0, 0, 0, "", 2, 0 };
                    anzeigen.Rows.Add(row);
                    ctr++;
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 23, 3, 9970, 0, 255, 0, 4, 1, 3, 3, 3, "SBM-Kontakt", "203", 2, 28, ctr, -1, 1, 0, 0, 0, 0, "", 4, 0 };
                    anzeigen.Rows.Add(row);
                    ctr++;
                }
            } else {
                if (CANPumptype == ServiceTool.Util.PumpEnums.CANPumptype.SinglePumpe) {
                    laufgradstring = "201";
                } else {
                    laufgradstring = "202";
                }
                row = anzeigen.NewRow();
                // This is the same SBM pair as in the Stratos branch, with the same values, added
                // without the Analog check.
                row.ItemArray = new object[] { null, 23, 3, 9970, 0, 255, 0, 2, 1, 3, 3, 3, "SBM-Kontakt", laufgradstring, 2, 28, ctr, -1, 0, 0, 0, 0, 0, "", 2, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 23, 3, 9970, 0, 255, 0, 4, 1, 3, 3, 3, "SBM-Kontakt", "203", 2, 28, ctr, -1, 1, 0, 0, 0, 0, "", 4, 0 };
                anzeigen.Rows.Add(row);
                ctr++;
            }
            // The return value is the next free index, which carries on the numbering started by
            // the caller's RowIndex.
            return ctr;
        }
    }
}
