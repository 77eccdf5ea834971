/*
 * Builds the display table for pumps that predate the CU301 integration by adding rows to the
 * shared `anzeigen` DataTable through the shared `row` field. Which rows appear depends on three
 * settings: `Pumpentyp` (single, double or neither), `Regelart` (whether it is `Steller`) and
 * `corePump.PumpenFamilie` (whether it is `ILE`). Each row is built as a fixed 26-value ItemArray.
 * Its 17th slot holds a running counter, so rows are numbered in the order this method adds them.
 * The method returns how many rows it added. For example, a non-ILE single pump that is not
 * `Steller` gets 8 pump rows plus 16 common rows, which is 24.
 */
using System;
using System.Windows.Forms;
using ServiceTool.Util;

namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// Anzeigentabelle für Pumpen vor der Integration CU301
        /// </summary>
        /// <returns>Anzahl der Werte</returns>
        private int FillAnzeigenDataTableIRLow()
        {
            // Running row counter. It is written into each row (17th ItemArray slot) before being
            // incremented, so the first row added here gets 0 and the returned value equals the
            // number of rows this call added, regardless of rows already in `anzeigen`.
            int cnt = 0;
            string id = "";
            int sizeInBit;
            float fac;
            int lpm;


            // Single pump: one block of rows, all with 0 in the second slot. It has 7 rows, or 8
            // when the family is not `ILE`. If `Pumpentyp` is neither single nor double, both
            // branches are skipped and only the common rows from the end of the method are added.
            if (this.Pumpentyp == PumpEnums.Pumptype.Singlepump)  // Erstellen der Anzeigentabelle
            {
                id = "85";
                sizeInBit = 16;
                fac = 0.1f;
                lpm = 1;
                // The `Steller` case replaces all four defaults at once, so id, size, factor and
                // the 16th slot always change together: "85"/16/0.1/1 becomes "86"/22/1/5.
                if (this.Regelart == PumpEnums.Regelarten.Steller)
                {
                    id = "86";
                    sizeInBit = 22;
                    fac = 1f;
                    lpm = 5;
                }
                // `NewRow` only creates a row matching the table schema. It does not appear in
                // `anzeigen` until `Rows.Add`. Setting `ItemArray` in between fills the columns in
                // order, and the array must not have more entries than the table has columns.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, sizeInBit, 0, 32767, 32768, 0, fac, 2, 2, 2, id, id, 4, lpm, cnt, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                // Second value row, with the same switching pattern as the first: "87"/32/1/1
                // normally, "88"/34/1/5 under `Steller`. The variables are reset first, so the
                // values left over from the previous row never carry over.
                id = "87";
                sizeInBit = 32;
                fac = 1f;
                lpm = 1;
                if (this.Regelart == PumpEnums.Regelarten.Steller)
                {
                    id = "88";
                    sizeInBit = 34;
                    fac = 1f;
                    lpm = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, sizeInBit, 0, 65535, 0, 0, fac, 2, 2, 2, id, id, 3, lpm, cnt, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                // These rows use fixed literals only; `Regelart` does not affect them. The "Q" and
                // "P" rows have an empty 14th slot, whereas "I Phase", "U Phase" and "T Medium"
                // carry a text id there.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 61, 0, 65535, 0, 0, 1, 2, 2, 2, "Q", "", 3, 10, cnt, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 55, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, cnt, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 57, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "89", 5, 13, cnt, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 59, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, cnt, -1, 0, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 0, 1, 48, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "", 5, 15, cnt, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                // The "T Medium" row is left out for the `ILE` family. That is one of three places
                // where `ILE` drops a row, and every skipped row also reduces the returned count.
                if (this.corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 0, 1, 62, 0, 65535, 0, 273, 1, 2, 2, 2, "T Medium", "91", 4, 16, cnt, -1, 0, 1, 2900, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    cnt++;
                }
            }
            else if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                id = "85";
                sizeInBit = 16;
                fac = 0.1f;
                lpm = 1;
                if (this.Regelart == PumpEnums.Regelarten.Steller)
                {
                    id = "86";
                    sizeInBit = 22;
                    fac = 1f;
                    lpm = 5;
                }
                row = anzeigen.NewRow();
                // Block 1 mirrors the single pump rows in the same order, but with 1 in the second
                // slot. The ids for "I Phase" and "U Phase" also change, from "89"/"90" to
                // "93"/"94".
                row.ItemArray = new object[] { null, 1, 1, sizeInBit, 0, 32767, 32768, 0, fac, 2, 2, 2, id, id, 4, lpm, cnt, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                id = "87";
                sizeInBit = 32;
                fac = 1f;
                lpm = 1;
                if (this.Regelart == PumpEnums.Regelarten.Steller)
                {
                    id = "88";
                    sizeInBit = 34;
                    fac = 1f;
                    lpm = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 1, 1, sizeInBit, 0, 65535, 0, 0, fac, 2, 2, 2, id, id, 3, lpm, cnt, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 1, 1, 55, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, cnt, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 1, 1, 57, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "93", 5, 13, cnt, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 1, 1, 59, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "94", 3, 14, cnt, -1, 0, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 1, 1, 48, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "", 5, 15, cnt, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                if (this.corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 1, 1, 62, 0, 65535, 0, 273, 1, 2, 2, 2, "T Medium", "96", 4, 16, cnt, -1, 0, 1, 2900, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    cnt++;
                }


                // Block 2 repeats the block 1 layout with its own literals. Under `Steller` the
                // 4th slot becomes 23 and 35 here, not 22 and 34 as in block 1. Block 2 rows also
                // carry 1 in the 19th slot, where block 1 has 0.
                id = "85";
                sizeInBit = 16;
                fac = 0.1f;
                lpm = 1;
                if (this.Regelart == PumpEnums.Regelarten.Steller)
                {
                    id = "86";
                    sizeInBit = 23;
                    fac = 1f;
                    lpm = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 2, 1, sizeInBit, 0, 32767, 32768, 0, fac, 2, 2, 2, id, id, 4, lpm, cnt, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                id = "87";
                sizeInBit = 32;
                fac = 1f;
                lpm = 1;
                if (this.Regelart == PumpEnums.Regelarten.Steller)
                {
                    id = "88";
                    sizeInBit = 35;
                    fac = 1f;
                    lpm = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 2, 1, sizeInBit, 0, 65535, 0, 0, fac, 2, 2, 2, id, id, 3, lpm, cnt, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                // From here on, block 2 uses odd 4th-slot values (56, 58, 60, 49, 63), each one
                // more than its block 1 counterpart (55, 57, 59, 48, 62).
                row.ItemArray = new object[] { null, 2, 1, 56, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, cnt, -1, 1, 1, 10, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 2, 1, 58, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "98", 5, 13, cnt, -1, 1, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 2, 1, 60, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "99", 3, 14, cnt, -1, 1, 1, 230, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 2, 1, 49, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "", 5, 15, cnt, -1, 1, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;


                if (this.corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 2, 1, 63, 0, 65535, 0, 273, 1, 2, 2, 2, "T Medium", "101", 4, 16, cnt, -1, 1, 1, 2900, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    cnt++;
                }

                // Block 3 gets the "85"/"87" rows only when `Regelart` is not `Steller`, and then
                // always with the non-`Steller` values. So block 3 has 6 rows normally and 4 under
                // `Steller`.
                if (Regelart != PumpEnums.Regelarten.Steller)
                {
                    id = "85";
                    sizeInBit = 16;
                    fac = 0.1f;
                    lpm = 1;
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 3, 1, sizeInBit, 0, 32767, 32768, 0, fac, 2, 2, 2, id, id, 4, lpm, cnt, -1, 0, 1, 5000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    cnt++;

                    id = "87";
                    sizeInBit = 32;
                    fac = 1f;
                    lpm = 1;
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 3, 1, sizeInBit, 0, 65535, 0, 0, fac, 2, 2, 2, id, id, 3, lpm, cnt, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
                    anzeigen.Rows.Add(row);
                    cnt++;
                }

                // The remaining block 3 rows are added in every case. Unlike blocks 1 and 2, no
                // `ILE` check applies here.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 3, 1, 61, 0, 65535, 0, 0, 1, 2, 2, 2, "Q", "", 3, 10, cnt, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                // The 4th-slot values of the "P", "I Phase" and "W" rows in this block are fixed
                // literals. They are not derived from the values used in blocks 1 and 2.
                row.ItemArray = new object[] { null, 3, 1, 14591, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, cnt, -1, 0, 1, 10, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 3, 1, 15103, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "89", 5, 13, cnt, -1, 0, 1, 2000, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 3, 1, 12799, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "", 5, 15, cnt, -1, 0, 1, 20, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;
            }

            // Common rows for every pump type, in groups 4 and 7. There are 14 fixed rows plus 2
            // that are skipped for `ILE`, so this tail adds 14 or 16 rows. Several rows share the
            // same 4th-slot value (81, 82, 83) and differ only in the 5th slot (0, 1, 2, 6, 8, 9,
            // 10).
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 81, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe", "4", 2, 40, cnt, -1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 81, 1, 255, 0, 0, 1, 2, 2, 2, "Master", "110", 2, 48, cnt, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 81, 2, 255, 0, 0, 1, 2, 2, 2, "Slave", "111", 2, 48, cnt, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 81, 8, 6, 0, 0, 1, 2, 2, 2, "Modul", "220", 2, 41, cnt, -1, 0, 0, 2, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            // "Betriebsart" is the second row dropped for `ILE`. It sits between "Modul" and
            // "Schlüssel", so for `ILE` the rows that follow get counter values one lower.
            if (this.corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 4, 1, 82, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsart", "103", 2, 42, cnt, -1, 0, 0, 3, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 81, 6, 255, 0, 0, 1, 2, 2, 2, "Schlüssel", "72", 2, 44, cnt, -1, 0, 0, 3, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 82, 2, 255, 0, 0, 1, 2, 2, 2, "Extern Aus", "108", 2, 44, cnt, -1, 0, 0, 1, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 82, 3, 1, 0, 0, 1, 2, 2, 2, "Extern Min", "109", 2, 44, cnt, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            // Only the error row's text id depends on `Pumpentyp`: "112" for a double pump, and
            // "23" otherwise, including when the type is neither single nor double.
            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
                id = "112";
            else
                id = "23";
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 112, 0, 1, 0, 1, 1, 2, 2, 2, "Fehler", id, 2, 45, cnt, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            // The slave error row is added for every pump type, including single pumps. Its 19th
            // slot is 1, like the other slave-related rows "Master", "Slave", "Betrieb" and "SSM".
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 4, 1, 113, 0, 1, 0, 1, 1, 2, 2, 2, "Fehler (Slave)", "113", 2, 45, cnt, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            // Group 7 starts here. These rows, like the group 4 rows above, do not depend on
            // `Pumpentyp`.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 96, 0, 1, 0, 1, 1, 2, 2, 2, "Pumpenart", "123", 2, 46, cnt, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 83, 0, 255, 0, 0, 1, 2, 2, 2, "Betrieb", "14", 2, 60, cnt, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 83, 2, 255, 0, 0, 1, 2, 2, 2, "SSM", "", 2, 64, cnt, -1, 1, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 80, 0, 1, 0, 1, 1, 2, 2, 2, "Regelung", "53", 2, 47, cnt, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;


            // "Auto Nacht" is the third and last row dropped for `ILE`. For example, an `ILE`
            // double pump under `Steller` gets 6 + 6 + 4 + 14 = 30 rows.
            if (this.corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 7, 1, 81, 10, 1, 0, 1, 1, 2, 2, 2, "Auto Nacht", "73", 2, 48, cnt, -1, 0, 0, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                cnt++;
            }

            // "0-10V" is always the last row added, so its counter value is the returned count
            // minus one.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 7, 1, 81, 9, 1, 0, 1, 1, 2, 2, 2, "0-10V", "", 2, 44, cnt, -1, 0, 0, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            cnt++;

            // Rows added by this call, which is also one more than the highest counter value
            // written. For example, a non-ILE double pump that is not `Steller` gives 7 + 7 + 6 +
            // 16 = 36.
            return cnt;
        }
    }
}
