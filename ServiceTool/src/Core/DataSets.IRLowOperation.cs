/*
 * Appends the operating rows for this pump variant to the anzeigen table, one row per setting,
 * numbering them consecutively from the caller's starting index. It returns the next free index so
 * the caller can continue the sequence with further rows. Each row is built in the shared row
 * field, which this method overwrites. The control mode sets the first row's values, and the pump
 * family decides whether the Auto Nacht row is included.
 */
using System;
using System.Windows.Forms;
using ServiceTool.Util;
using ServiceTool.Properties;


namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        private int FillBedienenDataTableIRLow(int RowIndex)
        {
            // Rd is the running row number. It is written into element 16 of every row and
            // incremented after each add, so rows get consecutive numbers.
            int Rd = RowIndex;
            // These are the defaults for every control mode except Steller; only the Bedienen1 row
            // uses them.
            string klappe = "138";
            int positionX=16;
            float schrittweite = 0.1f;
            int nachkomma = 1;

            // Steller changes positionX from 16 to 22, schrittweite from 0.1 to 1 and nachkomma
            // from 1 to 5. klappe is "138" in both branches.
            if (Regelart==PumpEnums.Regelarten.Steller)
            {
                klappe = "138";
                positionX=22;
                schrittweite = 1f;
                nachkomma = 5;
            }
            #region füllen

            #region Bedienen1
            row = anzeigen.NewRow();
            // This is the only row whose array takes values from the variables above; they go into
            // elements 3, 8, 12, 13 and 15.
            row.ItemArray = new object[] { null, 10, 0x1, positionX, 0, 32767, 32768, 0, schrittweite, 3, 3, 3, klappe, klappe, 4, nachkomma, Rd, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Bedienen1

            #region Regelung
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 80, 0, 1, 0, 1, 1, 3, 3, 3, "Regelung", "53", 2, 47, Rd, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Regelung

            #region Pumpe
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 0, 255, 0, 0, 1, 3, 3, 3, "Pumpe", "4", 2, 40, Rd, -1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Pumpe

            #region Modul
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 8, 6, 0, 0, 1, 3, 3, 3, "Modul", "220", 2, 41, Rd, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Modul

            #region 0-10V
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 9, 1, 0, 1, 1, 3, 3, 3, "0-10V", "", 2, 44, Rd, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion 0-10V

            #region Nacht
            // The ILE family skips this row, so 12 rows are added instead of 13, and every later
            // row gets a number one lower.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 10, 0x1, 81, 10, 1, 0, 1, 1, 3, 3, 3, "Auto Nacht", "73", 2, 48, Rd, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                Rd++;
            }
            #endregion Nacht

            #region Schlüssel
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 6, 255, 0, 0, 1, 3, 3, 3, "Schlüssel", "72", 2, 44, Rd, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Schlüssel

            #region Master
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 1, 255, 0, 0, 1, 3, 3, 3, "Master", "10", 4, 48, Rd, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion

            #region Slave
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 2, 255, 0, 0, 1, 3, 3, 3, "Slave", "11", 4, 48, Rd, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Slave

            #region Betrieb
            row = anzeigen.NewRow();
            // 0x53 is 83 in hex, the same value the SSM row uses; the two rows differ in element
            // 4, which is 0 here and 2 there.
            row.ItemArray = new object[] { null, 10, 0x1, 0x53, 0, 255, 0, 0, 1, 3, 3, 3, "Betrieb", "14", 2, 60, Rd, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Betrieb

            #region SSM
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 83, 2, 255, 0, 0, 1, 3, 3, 3, "SSM", "", 2, 64, Rd, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion SSM

            #region Tausch
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 84, 0, 255, 0, 0, 1, 3, 3, 3, "Tausch", "141", 2, 54, Rd, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion

            #region Werkseinstellung
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 10, 0x1, 81, 4, 255, 0, 0, 1, 3, 3, 3, "Werkseinstellung", "144", 2, 54, Rd, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            Rd++;
            #endregion Werkseinstellung

            #endregion
            // For example, with RowIndex 5 and a non-ILE pump, 13 rows are numbered 5 to 17 and 18
            // is returned; with an ILE pump, 17 is returned.
            return Rd;
        }
    }
}
