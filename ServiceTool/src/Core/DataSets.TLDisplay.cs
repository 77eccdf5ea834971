/*
 * Fills the anzeigen DataTable with the display rows for control mode TL, appending one 26-element
 * ItemArray per row. Which rows are added depends on class state read during the call: CANPumptype
 * (single or double pump), CANRegelart (DpTemperatur, PID or another mode), InterfaceModule, and
 * the corePump properties PumpenFamilie, PumpRevisionNumber, PumpSetpointSignalType,
 * PumpActivateIfModuleAddress and CANRegelart. Pump-specific rows come first, followed by general
 * blocks in a fixed order, so that state must be set before the call. The shared row field is
 * reused for every row, and the running counter written into each row becomes both the stored
 * insterted_columns value and the return value.
 */
using System;
using ServiceTool.Util;

namespace ServiceTool.Core
{
   internal partial class DataSets : IDisposable
     {
        // Anzeigen-Tabelle für die Regelungsart TL
        private int FillAnzeigenDataTable_TL()
        {
            // Running count of rows appended in this call. Each row stores the current value at
            // zero-based element 16 before the increment, so the first row holds 0 and the last
            // holds the final count minus one. Worked example: a single pump in a mode other than
            // DpTemperatur or PID, not MVIE, revision at least 1.010, setpoint type not Pressure
            // and InterfaceModule None ends at 45. That is 7 pump rows, 6 general, 4 non-MVIE, 1
            // error, 2 error type, 8 in the unit 5 block, 12 in unit 7 and 5 in unit 8.
            int i = 0;

            // A CANPumptype that is neither SinglePumpe nor Doublepump skips both pump branches,
            // and the table then starts directly with the general unit 4 rows.
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                #region Die einzelne Pumpe
                //Sollwert
                string VoltageRawValue = "85";
                // DpTemperatur changes only the string placed in this row; Precision is 4 in both
                // cases.
                int Precision = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    VoltageRawValue = "86";
                    Precision = 4;
                }

                row = anzeigen.NewRow();
                // Zero-based element 16 of every row is the counter i. DataRow.ItemArray throws
                // ArgumentException if the array is longer than the table's column count, so the
                // anzeigen layout must provide at least 26 columns in this order for every row in
                // the method.
                row.ItemArray = new object[] { null, 0, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", VoltageRawValue, 4,				Precision,i,-1,0,1  ,5000,0,0,	"",0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                //Istwert
                if (CANRegelart != PumpEnums.CANRegelarten.DpTemperatur && CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    // The first test is false only for DpTemperatur or PID. The else-if then picks
                    // PID, so PID gets the 8256 variant of H ist and DpTemperatur gets no H ist
                    // row at all.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 0, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }

                //Istwert Abweichung K
                else if (CANRegelart == PumpEnums.CANRegelarten.PID)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 0, 1, 8256, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, i, -1, 0, 1, 5000, 0, 0, 0, 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }

                // (n)Istwert
                if (CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    // The fifth element is 1 here, while most single-pump rows pass 0 there.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 0, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, i, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }

                // Q is skipped only for DpTemperatur. Single-pump totals are therefore 7 rows for
                // PID or any other mode, and 6 for DpTemperatur (H soll, N ist, P1, I Phase, U
                // Phase, W).
                if (CANRegelart != PumpEnums.CANRegelarten.DpTemperatur)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 0, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, i, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }

                // These four rows are added for a single pump in every control mode.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, i, -1, 0, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                #endregion
            }

            else if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                #region Die Zwillingspumpe

                #region Master
                //Sollwert
                string VoltageRawValue = "85";
                // Master rows pass 1 as the second element. For the fourth values 8323, 8339,
                // 8340, 8338 and 8468 they also pass 1 as the fifth element. The slave block
                // repeats the same fourth values with 2 in both places, and with its own labels
                // and strings.
                int Precision = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    Precision = 4;
                    VoltageRawValue = "86";
                }
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", VoltageRawValue, Precision, 0, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                //Istwert
                if (CANRegelart != PumpEnums.CANRegelarten.DpTemperatur && CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    // The master block has no PID branch, so in PID mode it gets neither H ist nor
                    // N ist. It then has 5 rows instead of 6.
                    row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // (n)Istwert
                if (CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, i, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }

                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8339, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Master)", "92", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8340, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Master)", "93", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Master)", "94", 3, 14, i, -1, 0, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 1, 1, 8468, 1, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Master)", "95", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                #endregion

                #region Slave
                // The locals are reset from scratch, but CANRegelart has not changed since the
                // master block, so this yields the same string and precision as there.
                VoltageRawValue = "85";
                Precision = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    Precision = 4;
                    VoltageRawValue = "86";
                }
                //Sollwert
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll ", VoltageRawValue, Precision, 0, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                //Istwert
                if (CANRegelart != PumpEnums.CANRegelarten.DpTemperatur && CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // (n)Istwert
                if (CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    // The only slave row whose label carries "(Slave)" in the DpTemperatur case.
                    // Its fifth element is 2, whereas the master's N ist row passes 1.
                    row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8323, 2, 65535, 0, 0, 1, 2, 2, 2, "N ist (Slave)", "88", 3, 5, i, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }

                // The P1, I Phase, U Phase and W slave rows reuse the master's fourth values; only
                // the fifth element (2 instead of 1), the label and the string differ.
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8339, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Slave)", "97", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8340, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Slave)", "98", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8338, 2, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Slave)", "99", 3, 14, i, -1, 0, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow(); row.ItemArray = new object[] { null, 2, 1, 8468, 2, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Slave)", "100", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                #endregion

                #region Unit 3 (display)
                // For DpTemperatur this whole group is skipped, leaving only P1, I Phase and W (3
                // rows). Otherwise it adds H soll, one H ist variant and Q (6 rows in all).
                // Double-pump totals: 18 rows in other modes, 16 in PID (5 + 5 + 6) and 15 in
                // DpTemperatur (6 + 6 + 3).
                if (CANRegelart != PumpEnums.CANRegelarten.DpTemperatur)
                {
                    //Sollwert
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 3, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", "85", 4, 4, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;

                    //Istwert
                    if (CANRegelart != PumpEnums.CANRegelarten.PID)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] { null, 3, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                        anzeigen.Rows.Add(row);
                        i++;
                    }
                    //Istwert Abweichung K
                    else if (CANRegelart == PumpEnums.CANRegelarten.PID)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] { null, 3, 1, 8256, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, i, -1, 0, 1, 5000, 0, 0, 0, 0, 0 };
                        anzeigen.Rows.Add(row);
                        i++;
                    }

                    //Istwert Volumenstrom
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 3, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, i, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }
                //Istwert Leistung
                row = anzeigen.NewRow();
                // Unlike the single-pump list, this block adds no U Phase row, only P1, I Phase
                // and W.
                row.ItemArray = new object[] { null, 3, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                //Istwert Motorphase
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 3, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 3, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                #endregion
                #endregion
            }

            #region Unit 4 (general)
            // The six unit 4 rows from here to Extern Aus are added on every call, whatever the
            // pump type, mode, family or interface.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe", "4", 2, 40, i, 1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 8310, 0, 6, 0, 0, 1, 2, 2, 2, "IF-Modul", "102", 2, 49, i, -1, 0, 0, 2, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            string text = "";
            // Any pump type other than SinglePumpe, including one matched by neither pump branch
            // above, gets "105".
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                text = "104";
            }
            else
            {
                text = "105";
            }
            row = anzeigen.NewRow();
            // This row and the next share the fourth value 8280 and differ in element 17 (0 and 1)
            // and element 18.
            row.ItemArray = new object[] { null, 4, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit", text, 2, 43, i, 0, 0, 0, 3, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            // The slave readiness row is added even for a single pump, since it is not under a
            // pump-type test.
            row.ItemArray = new object[] { null, 4, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit (Slave)", "106", 2, 43, i, 1, 1, 0, 3, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 8795, 0, 1, 0, 0, 1, 2, 2, 2, "Schlüssel", "72", 2, 44, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 8266, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Aus", "108", 2, 44, i, 1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;
            #endregion

            // Four rows for every family except MVIE. MVIE pumps skip all of them, which lowers
            // the count by 4.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                #region Unit 4: Externer Off-Modus, Interrupted operation, Master, Slave
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 8985, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Off Mode", "339", 2, 72, i, -1, 1, 0, 1, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 5, 1, 8716, 0, 65535, 0, 0, 0.01, 2, 2, 2, "Interrupted Operation", "338", 2, 73, i, -1, 1, 0, 50, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                // Master and Slave share the fourth value 8995 and are told apart by element 17, 0
                // and 1.
                row.ItemArray = new object[] { null, 4, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Master", "110", 2, 48, i, 0, 1, 0, 255, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Slave", "111", 2, 48, i, 1, 1, 0, 255, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
                #endregion
            }

            #region Unit 4: Fehler, Errorpendingcounter
            // The text local is reused from the readiness row. Single pumps get "23"; every other
            // pump type gets "112".
            text = "";
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                text = "23";
            }
            else
            {
                text = "112";
            }
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 8386, 1, 255, 0, 0, 1, 2, 2, 2, "Fehler (EP/Master)", text, 2, 45, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Added for every pump type except SinglePumpe, matching the test used for the text
            // above.
            if (CANPumptype != PumpEnums.CANPumptype.SinglePumpe)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 8386, 2, 255, 0, 0, 1, 2, 2, 2, "Fehler Slave", "113", 2, 45, i, -1, 1, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }

            // Revision threshold. Below 1.010 one Fehlertyp row is added with the fourth value
            // 8274, the same as the Pumpe row at the start of unit 4. At 1.010 or above two rows
            // use 8388 with fifth elements 1 and 2. A revision of exactly 1.010 takes the two-row
            // branch because the test is strictly less than.
            if (corePump.PumpRevisionNumber < 1.010f)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", "114", 2, 51, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            else
            {
                // Only Doublepump switches the string to "340". The Errortype Slave row below is
                // added in this branch for every pump type, single pumps included.
                string ErrValueRawValue = "114";

                if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
                {
                    ErrValueRawValue = "340";
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 8388, 1, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", ErrValueRawValue, 2, 65, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 8388, 2, 255, 0, 0, 1, 2, 2, 2, "Errortype Slave", "341", 2, 65, i, -1, 1, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            #endregion

            #region Unit 5: Anzeigen (Minimum, Maximum, Regelart, ModellID, Motortyp, Drehrichtung)...
            // The unit 5 status rows share the fourth value 8272 and differ in element 17: 0 and 1
            // here, then 2 and 3 for the setpoint rows, then 4 for Q ermittelbar.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Untere Regelgrenze", "115", 2, 43, i, 0, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Obere Regelgrenze", "116", 2, 43, i, 1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // A Pressure setpoint signal type drops the two setpoint rows, so this block adds 6
            // rows instead of 8.
            if (corePump.PumpSetpointSignalType != PumpEnums.SetpointSignalType.Pressure)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint out of range", "117", 2, 43, i, 2, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint difference", "118", 2, 43, i, 3, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Q ermittelbar", "119", 2, 55, i, 4, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // The two Drehrichtung rows have the same label, string and fourth value. They differ
            // only in element 17 (0 and 1) and element 18 (0 and 1).
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 5, 1, 8292, 0, 1, 0, 0, 1, 2, 2, 2, "Drehrichtung", "121", 2, 52, i, 0, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 5, 1, 8292, 0, 1, 0, 0, 1, 2, 2, 2, "Drehrichtung", "121", 2, 52, i, 1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 5, 1, 8797, 0, 1, 0, 0, 1, 2, 2, 2, "Displayorientierung", "122", 2, 53, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;
            #endregion

            #region Unit 7: Anzeigen (Pumpenart, Regelung, Sollwertvorgabe, Extern Pressure, Zwillingsbetrieb)...
            // Unit 7 adds between 7 and 12 rows. There are 7 fixed rows, plus 1 if not MVIE, plus
            // 3, 2 or 0 pressure rows for other modes, PID or DpTemperatur, plus 1 for MVIE.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8302, 0, 6, 0, 1, 1, 2, 2, 2, "Pumpenart", "123", 2, 46, i, -1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8257, 0, 255, 0, 0, 1, 2, 2, 2, "Regelung", "53", 2, 47, i, -1, 0, 0, 6, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // The same family test as the unit 4 group above, so MVIE pumps get neither the
            // Master/Slave rows nor this one.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 7, 1, 8981, 0, 1, 0, 0, 1, 2, 2, 2, "Doppelpumpenbetrieb", "81", 2, 60, i, -1, 1, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Externe Sollwertvorgabe", "136", 2, 44, i, 6, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8757, 0, 1, 0, 0, 1, 2, 2, 2, "External Setpoint Signal Type", "342", 2, 66, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Setpoint and pressure sensor rows share the fourth value 8309. The setpoint row uses
            // 2 as the fifth element and the pressure row uses 1.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8309, 2, 255, 0, 0, 1, 2, 2, 2, "External Setpoint Sensor Value", "343", 2, 67, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Pressure rows depend on the mode. DpTemperatur adds none, PID adds the signal type
            // and sensor value, and any other mode also adds the sensor maximum.
            if (CANRegelart != PumpEnums.CANRegelarten.DpTemperatur)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 7, 1, 8759, 0, 1, 0, 0, 1, 2, 2, 2, "External Pressure Signal Type", "344", 2, 66, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 7, 1, 8309, 1, 255, 0, 0, 1, 2, 2, 2, "External Pressure Sensor Value", "345", 2, 67, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                if (CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 7, 1, 8760, 0, 1, 0, 0, 1, 2, 2, 2, "Extern Pressure Sensor Max Value", "346", 2, 2, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8311, 0, 1, 0, 0, 1, 2, 2, 2, "Actual Value Sensor Source", "347", 2, 68, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8301, 0, 1, 0, 0, 1, 2, 2, 2, "Base Load Pump", "357", 2, 61, i, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;


            // The one unit 7 row added only for MVIE, the reverse of the Doppelpumpenbetrieb test
            // above.
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 7, 1, 8737, 0, 1, 0, 0, 1, 2, 2, 2, "Reduced Max Speed", "358", 2, 40, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8743, 0, 255, 0, 0, 1, 2, 2, 2, "PWM-Frequenz", "456", 2, 81, i, -1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;
            #endregion

            #region Unit 8 (Anzeigen: Pressure Correction, SSM-Modus, SSM, SBM, Pumpentauschintervall, Local mode
            // The family tests in this block are complementary. Non-MVIE pumps get Pressure
            // Correction and Pumpentauschintervall, and MVIE pumps get Zero Flow Delay Time. With
            // InterfaceModule None the block therefore adds 5 rows for non-MVIE and 4 for MVIE.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8739, 0, 1, 0, 0, 1, 2, 2, 2, "Pressure Correction", "359", 2, 40, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }

            // This row and the SSM/SBM pair pass 7 as their second element even though they sit
            // under the unit 8 label. Code that reads the second element will see 7.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8755, 0, 6, 0, 0, 1, 2, 2, 2, "SSM Modus", "143", 1, 58, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SSM", "", 2, 44, i, 0, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // SSM and SBM share the fourth value 8304 and are distinguished by element 17, 0 and
            // 1.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SBM", "", 2, 44, i, 1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8994, 0, 1, 0, 0, 1, 2, 2, 2, "Pumpentauschintervall", "126", 2, 7, i, -1, 1, 1, 24, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            // Added for every interface module except None, so CAN, PLR, Modbus and BACnet all get
            // Lokalbetrieb in addition to their own block below.
            if (InterfaceModule != PumpEnums.InterfaceModule.None)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, i, 4, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8744, 0, 255, 0, 0, 1, 2, 2, 2, "Zero Flow Delay Time", "360", 2, 8, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            #endregion

            #region Unit 8 (Anzeigen: PID-Control)
            // This test reads corePump.CANRegelart, not the class-level CANRegelart used by every
            // other mode test in this method. The three PID rows therefore follow the pump
            // object's mode.
            if (corePump.CANRegelart == PumpEnums.CANRegelarten.PID)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8721, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Kp", "361", 4, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8722, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Ti", "362", 3, 8, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 8, 1, 8723, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Td", "363", 3, 8, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            #endregion

            #region Unit 6 (Anzeigen: Addresse ...)
            // The CAN block adds 13 rows: one address row chosen below, then 12 fixed rows from
            // Busstatus to Pump location.
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                // A PumpActivateIfModuleAddress of zero or less selects the CAN-Adresse row with
                // fourth value 9216. Any positive value selects an IF-Modul Adresse row with 9240.
                if (corePump.PumpActivateIfModuleAddress > 0)
                {
                    // An exact float comparison. Only a revision equal to 1.0f puts 1 in element
                    // 14; any other revision, lower or higher, puts 4. The two rows are otherwise
                    // identical.
                    if (corePump.PumpRevisionNumber == 1.0f)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] { null, 6, 1, 9240, 1, 64, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 1, 70, i, -1, 0, 1, 1, 0, 0, "", 0, 0 };
                        anzeigen.Rows.Add(row);
                        i++;
                    }
                    else
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] { null, 6, 1, 9240, 1, 64, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 4, 70, i, -1, 0, 1, 1, 0, 0, "", 0, 0 };
                        anzeigen.Rows.Add(row);
                        i++;
                    }
                }
                else
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 6, 1, 9216, 0, 64, 0, 1, 1, 2, 2, 2, "CAN-Adresse", "124", 2, 70, i, -1, 0, 1, 1, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // Busstatus, Module Auto Safety, Bus-Regelung and Externes Sensor share the fourth
                // value 8276, with element 17 set to 0, 1, 5 and 3.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Busstatus", "107", 2, 44, i, 0, 0, 0, 1, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                // These two rows reuse the fourth value 8272 with element 17 of 2 and 3, as the
                // unit 5 setpoint rows do. With CAN and a non-Pressure setpoint type, both pairs
                // appear in the table.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, i, 2, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, i, 3, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                // Busklemmen, Bus-Sollwertvorgabe and Bus-Regelungsartvorgabe join Lokalbetrieb
                // and Externe Sollwertvorgabe on the fourth value 8278. They use element 17 values
                // 1, 2 and 3, against 4 and 6 for those two.
                row.ItemArray = new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Busklemmen", "133", 2, 44, i, 1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, i, 2, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, i, 3, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 9219, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Autobetrieb", "131", 2, 8, i, -1, 0, 1, 5, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Module Auto Safety", "128", 2, 44, i, 1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelung", "367", 2, 71, i, 5, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Externes Sensor", "129", 2, 44, i, 3, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                // Pump function and Pump location are the only rows here with 7 in element 14. The
                // Modbus/BACnet block below repeats them unchanged.
                row.ItemArray = new object[] { null, 6, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2, "Pump function", "389", 7, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2, "Pump location", "390", 7, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;
            }
            #endregion

            #region Unit 6 (Anzeigen: LON-Module...)
            // The PLR block adds 5 rows. CAN, PLR and Modbus/BACnet are tested against one
            // InterfaceModule value, so at most one of the three interface blocks runs per call.
            if (InterfaceModule == PumpEnums.InterfaceModule.PLR)
            {   
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR geregelt", "132", 2, 44, i,	0, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                i++;

                row = anzeigen.NewRow();
                // From this row on, the PLR rows pass 0 rather than an empty string in element 23.
                // The table's column for that position must accept both.
                row.ItemArray = new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "External sensor", "m_IR_FAST_external_sensor",		2, 46,				i,	3,	0,	0,	0,	0,	0,	0,	0,	0 };
                anzeigen.Rows.Add(row);i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint out of range", "m_IR_FAST_Setpoint_out_of_range", 2, 23,				i,	2,	0,	0,	0,	0,	0,	0,	0,	0 };
                anzeigen.Rows.Add(row);i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint difference", "m_IR_FAST_Setpoint_difference", 2, 23,				i,	3,	0,	0,	0,	0,	0,	0,	0,	0 };
                anzeigen.Rows.Add(row);i++;
                row = anzeigen.NewRow();
                // This address row reuses the fourth value 9240 of the CAN IF-Modul Adresse row
                // but with 255 as the sixth element and 20 in element 15.
                row.ItemArray = new object[] { null, 6, 1, 9240, 1, 255, 0, 0, 1, 2, 2, 2, "IF Modul adress", "364",				2, 20,	i,	-1,	0,	0,	0,	0,	0,	0,	0,	0 }; anzeigen.Rows.Add(row); i++;
            }
            #endregion

            #region Unit 6: Eingabe: PT-Modul
            // Modbus and BACnet share one block of 7 rows: address, four values, pump function and
            // pump location.
            if (InterfaceModule == PumpEnums.InterfaceModule.Modbus || InterfaceModule == PumpEnums.InterfaceModule.BACnet)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 9240, 1, 255, 0, 0, 1, 2, 2, 2, "IF Modul adress", "364",					2, 0,		i,	-1,	0 ,1 ,0 ,0 ,0,	0,0, 0 }; anzeigen.Rows.Add(row); i++;
                row = anzeigen.NewRow();
                // The four Value rows share the fourth value 9243 and are told apart only by the
                // fifth element, 1 to 4.
                row.ItemArray = new object[] { null, 6, 1, 9243, 1, 255, 0, 0, 1, 2, 2, 2, "Value A", "368",									2, 40,		i,	-1,	0,	1,	0,	0,	0,	0,	0,	0 }; anzeigen.Rows.Add(row); i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 9243, 2, 255, 0, 0, 1, 2, 2, 2, "Value C", "369",									2, 40,		i,	-1,	0,	1,	0,	0,	0,	0,	0,	0 }; anzeigen.Rows.Add(row); i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 9243, 3, 255, 0, 0, 1, 2, 2, 2, "Value D", "370",									2, 40,		i,	-1,	0,	1,	0,	0,	0,	0,	0,	0 }; anzeigen.Rows.Add(row); i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 9243, 4, 255, 0, 0, 1, 2, 2, 2, "Value E", "371",									2, 40,		i,	-1,	0,	1,	0,	0,	0,	0,	0,	0 }; anzeigen.Rows.Add(row); i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2, "Pump function", "389",					7, 54,		i,	-1,	0, 1, 0, 0, 0, "", 0, 0 }; anzeigen.Rows.Add(row); i++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 6, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2, "Pump location", "390",					7, 54,		i,	-1,	0, 1, 0, 0, 0, "", 0, 0 }; anzeigen.Rows.Add(row); i++;
            }
            #endregion

            //Closen mit der Anzahl der eingefügten Columns für die Startfunktion
            insterted_columns = i;
            // The return value equals the stored insterted_columns, and it varies with every
            // branch above. Worked numbers: a double pump in PID mode, MVIE family, revision below
            // 1.010, Pressure setpoint type and the CAN interface returns 16 + 6 + 0 + 2 + 1 + 6 +
            // 9 + 5 + 3 + 13 = 61.
            return i;
        }
     }
}
