/*
 * Appends fixed display rows for service and developer entries to the shared anzeigen table,
 * building each one in the shared row field from anzeigen.NewRow so it carries the table's schema.
 * Both methods take the row index to start from and write the running index into the seventeenth
 * value of every row. Each returns the index after its last row, so one method's result can be
 * passed straight into the next. Apart from that index, only the service equipment number depends
 * on state, namely corePump.CANPumptype.
 */
using System;


namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// Adds nine rows and returns RowIndex + 9; starting at 5, for example, the rows get
        /// indices 5 through 13 and 14 is returned.
        /// </summary>
        private int FillServiceDataAnzeigen(int RowIndex)
        {
            int i = RowIndex;   // Variable als Zeilenindex kapseln 
            int pumptype = 27;  // Pumptyp
            string Equipmentnummer = "";

            // Fehlercounter
            row = anzeigen.NewRow();
            // Each item array holds 26 values in column order, and setting ItemArray with more
            // values than the table has columns throws, so a column change must be carried into
            // every array here. Only this row takes its second value from pumptype, and only this
            // row has 6 in the eighteenth position where the others have -1.
            row.ItemArray = new object[] { null, pumptype, 1, 8441, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerzähler", "28", 2, 54, i, 6, 00, 00, 00, 00, 00, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Gesamtstunden Master
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 28, 1, 8450, 1,   1,      0,       00,        1,        2,       2,       2,           "Gesamtstunden (Master)",   "210",  4,            59,          i,          -1,      00,       01,       00,         00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Gesamtstunden Slave
            row = anzeigen.NewRow();
            // Matches the master row except for the label, the text value and two fields: 2
            // instead of 1 in the fifth value and 01 instead of 00 in the nineteenth.
            row.ItemArray = new object[] { null, 28, 1, 8450, 2,   1,      0,      00,        1,        2,       2,       2,           "Gesamtstunden (Slave)",   "211",   4,           59,          i,          -1,      01,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Simuliere E200
            row = anzeigen.NewRow();
            // The four simulation rows share every value except the fifth (1 to 4), the label and
            // the text value, which runs from "449" to "452".
            row.ItemArray = new object[] { null, 29, 1, 9733, 1,   1,      0,       00,        1,        3,       3,       3,           "Simuliere E200 (Fehlertyp A)",     "449",  1,            54,          i,         -1,      00,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Simuliere E201
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 29, 1, 9733, 2,   1,      0,       00,        1,        3,       3,       3,           "Simuliere E201 (Fehlertyp B)",     "450",  1,             54,          i,         -1,      00,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Simuliere E202
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 29, 1, 9733, 3,   1,      0,       00,        1,        3,       3,       3,           "Simuliere E202 (Fehlertyp C )",     "451",  1,              54,          i,        -1,      00,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Simuliere E205
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 29, 1, 9733, 4,   1,      0,       00,        1,        3,       3,       3,           "Simuliere E205 (Fehlertyp F / Warnung)",  "452",  1,    54,          i,       -1,      00,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;
            

            // Equipment-Nummer:
            if (corePump.CANPumptype == ServiceTool.Util.PumpEnums.CANPumptype.Doublepump)
            {
                // The text value depends on the pump type: a Doublepump gets "445" and any other
                // type gets "67". The slave row below is added with "446" whatever the type.
                Equipmentnummer = "445";
            }
            else
            {
                Equipmentnummer = "67";
            }
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 37, 1, 9730, 1,   1,      0,       00,        1,        3,       3,       3,           "Equipment-Nummer",                 Equipmentnummer,    1,   54,    i,     -1,      00,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Equipment-Nummer Slave
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 37, 1, 9730, 2,   1,      0,       00,        1,        3,       3,       3,           "Equipment-Nummer",        "446",    1,      54,    i,     -1,      01,       01,       00,       00,               00,     "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;
            // i is now RowIndex + 9, one past the last added row.
            return i;
        }

        /// <summary>
        /// Adds three rows and returns RowIndex + 3; called with 14, it writes indices 14 to 16 and
        /// returns 17.
        /// </summary>
        private int FillDeveloperDataAnzeigen(int RowIndex)
        {
            int i = RowIndex;   // Variable als Zeilenindex kapseln 

            // EEPROM-Lesen
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 40, 1, 9773, 0,   255,    0,       00,        1,        3,       3,       3,           "EEPROM-Lesen",                    "",         4, 54, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Fertigungstest IR455
            row = anzeigen.NewRow();
            // This is the only developer row with 1 in the twentieth value and "Hex" in the
            // twenty-fourth.
            row.ItemArray = new object[] { null, 41, 1, 16777215, 0, 255, 0, 00, 1, 3, 3, 3, "Fertigungstest IR455", "", 4, 54, i, -1, 0, 1, 0, 0, 0, "Hex", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            // Demo-Modus
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 42, 1, 9732, 0, 255, 0, 0, 1, 3, 3, 3, "Demo-Modus", "", 4, 54, i, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            i++;

            return i;
        }
    }
}
