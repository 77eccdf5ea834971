/*
 * Appends fixed TL parameter rows to the shared anzeigen table of DataSets. Each row is a DataRow
 * filled from a 26-entry ItemArray. Both methods take a starting index and write it, counting up,
 * into the seventeenth entry of every row they add. They return the index after their last row, so
 * a caller can pass one method's result into the next and keep the numbering continuous. They
 * reuse the class-level row field as scratch, so each row is created, filled and added before the
 * next NewRow call.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using ServiceTool.Util;
using System.Windows;
using static ServiceTool.Util.PumpEnums;
using static ServiceTool.CalmeraStyle;

namespace ServiceTool.Core
{
    internal partial class DataSets : System.IDisposable
    {
        #region Service Data

        /// <summary>
        /// Füllt die anzeigen-Tabelle mit den Serviceparametern. Rückgabe ist der nächste freie Zeilenindex.
        /// </summary>
        private int FillServiceDataAnzeigen_TL(int RowIndex)
        {

            // Service_Number is both the running counter and the value stored in each row. It is
            // incremented after every Rows.Add, so the first row gets RowIndex itself.
            int Service_Number = RowIndex;
            // Only the first service row takes its second entry from this variable; the rows after
            // it pass their values as literals.
            int StatusByteValue = 0x1B;

            string EquipmentNummerLA = "";

            // NewRow is called on anzeigen so the row gets that table's schema. Assigning an
            // ItemArray longer than the table's column count throws ArgumentException, so every
            // array here must keep its 26 entries in column order.
            row = anzeigen.NewRow();
            // This row alone ends with LineEnd.SinglePumpOrMaster, and its twentieth entry is 0
            // where the following service rows have 1.
            row.ItemArray = new object[] { null, StatusByteValue, 1, 0x20F9, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerzähler", "28", 2, LineNr.doc, Service_Number, (Int32)LineEnd.SinglePumpOrMaster, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x1C, 1, 0x2102, 1, 1, 0, 0, 1, 2, 2, 2, "Gesamtstunden (Master)", "210", 4, 59, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // Master and slave rows share the same address and label stem. They differ in the
            // fifth entry (1 vs 2) and the nineteenth entry (0 vs 1), and the same pattern recurs
            // for Equipment-Nummer and Calculated Torque.
            row.ItemArray = new object[] { null, 0x1C, 1, 0x2102, 2, 1, 0, 0, 1, 2, 2, 2, "Gesamtstunden (Slave)", "211", 4, 59, Service_Number, (Int32)LineEnd.None, 1, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // The six simulation rows share address 0x2605 and select by the fifth entry: 1, 2, 3,
            // 5, 6 here, and 4 for the E205 row added last. List order therefore does not follow
            // that value.
            row.ItemArray = new object[] { null, 0x1D, 1, 0x2605, 1, 1, 0, 0, 1, 3, 3, 3, "Simuliere E200 (Fehlertyp A)", "449", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x1D, 1, 0x2605, 2, 1, 0, 0, 1, 3, 3, 3, "Simuliere E201 (Fehlertyp B)", "450", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x1D, 1, 0x2605, 3, 1, 0, 0, 1, 3, 3, 3, "Simuliere E202 (Fehlertyp C)", "451", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x1D, 1, 0x2605, 5, 1, 0, 0, 1, 3, 3, 3, "Simuliere E203 (Fehlertyp D)", "453", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x1D, 1, 0x2605, 6, 1, 0, 0, 1, 3, 3, 3, "Simuliere E204 (Fehlertyp E)", "454", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x1D, 1, 0x2605, 4, 1, 0, 0, 1, 3, 3, 3, "Simuliere E205 (Fehlertyp F / Warnung)", "452", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            // The Equipment-Nummer text is the only value chosen at run time. It is "445" when
            // corePump reports a double pump and "67" for any other pump type.
            if (corePump.CANPumptype == CANPumptype.Doublepump)
                EquipmentNummerLA = "445";
            else
                EquipmentNummerLA = "67";
            // Add or remove rows only in place, because inserting a row shifts the number of every
            // later row and the returned index. With RowIndex 10, the eleven service rows get 10
            // to 20 and the method returns 21.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x25, 1, 0x2602, 1, 1, 0, 0, 1, 3, 3, 3, "Equipment-Nummer", EquipmentNummerLA, 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // The second Equipment-Nummer row is added for every pump type, with a fixed text of
            // "446".
            row.ItemArray = new object[] { null, 0x25, 1, 0x2602, 2, 1, 0, 0, 1, 3, 3, 3, "Equipment-Nummer", "446", 1, LineNr.doc, Service_Number, (Int32)LineEnd.None, 1, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;

            // The returned value is one past the last number used, not the count of rows added.
            return Service_Number;
        }

        #endregion

        #region  Developer Data

        /// <summary>
        /// Füllt die anzeigen-Tabelle mit den Serviceparametern für den Developer. Rückgabe ist der nächste freie Zeilenindex.
        /// </summary>
        private int FillDeveloperDataAnzeigen_TL(int RowIndex)
        {
            // Same numbering scheme as the service method. With RowIndex 21, the fifteen developer
            // rows are numbered 21 to 35 and 36 is returned.
            int Service_Number = RowIndex;

            row = anzeigen.NewRow();
            // The first two developer rows have an empty seventh-from-last text and 0 in the
            // twentieth entry, unlike the 0x29 and 0x23 rows that follow.
            row.ItemArray = new object[] { null, 0x28, 1, 0x2604, 0, 255, 0, 0, 1, 3, 3, 3, "Demo-Modus", "", 4, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x28, 1, 0x262D, 0, 255, 0, 0, 1, 3, 3, 3, "EEPROM-Lesen", "", 4, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // The address entry here is 0xffffff rather than a 0x2xxx value, and the trailing text
            // is "Hex".
            row.ItemArray = new object[] { null, 0x29, 1, 0xffffff, 0, 255, 0, 0, 1, 3, 3, 3, "Fertigungstest IR455", "", 4, LineNr.doc, Service_Number, (Int32)LineEnd.None, 0, 1, 0, 0, 0, "Hex", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // This row and the next share the label "Calculated Pressure". They differ in address,
            // the ninth entry (0.01 vs 0.1), the sixteenth entry (4 vs 1) and the trailing text,
            // which is the only part that tells them apart by name.
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C0, 0, 65535, 0, 0, 0.01, 2, 2, 2, "Calculated Pressure", "", 3, 4, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "without correction", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26CA, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Calculated Pressure", "", 3, 1, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "with correction", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26CB, 0, 255, 0, 0, 1, 2, 2, 2, "Sperrzeit DP-Spitzenlast", "", 1, 8, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C9, 0, 255, 0, 0, 1, 2, 2, 2, "Motor Number", "", 1, 0, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C7, 0, 255, 0, 0, 1, 2, 2, 2, "Speed", "", 4, 5, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // The trailing comma after the last element is legal in a C# array initializer and
            // adds no entry, so this array still has 26 elements.
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C6, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Internal Setpoint", "", 3, 1, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "", 0, 0, };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C1, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Winding Temperature", "", 3, 0, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "ADC Value", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C2, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Module Temperature", "", 3, 0, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "ADC Value", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C3, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Electronic Temperature", "", 3, 0, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "ADC Value", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            // As with the other master/slave pair, the two torque rows differ only in the fifth
            // entry, the nineteenth entry and the trailing text.
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C4, 1, 65535, 0, 0, 0.1, 2, 2, 2, "Calculated Torque", "", 3, 0, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "Master", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C4, 2, 65535, 0, 0, 0.1, 2, 2, 2, "Calculated Torque", "", 3, 0, Service_Number, (Int32)LineEnd.None, 1, 1, 5000, 0, 0, "Slave", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 0x23, 1, 0x26C5, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Special Status", "", 1, 0, Service_Number, (Int32)LineEnd.None, 0, 1, 5000, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Service_Number++;
            // The caller continues numbering from this value; the fifteen rows added above must
            // stay in this order for their numbers to stay stable.
            return Service_Number;
        }

        #endregion
    }
}
