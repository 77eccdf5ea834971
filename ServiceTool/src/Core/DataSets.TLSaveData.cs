/*
 * Builds the display rows for one pump view by appending rows to the anzeigen table, one fixed
 * 26-item array per row, and returns the next free row number. The rows follow a set order: an
 * equipment header, operating data chosen by pump type and control mode, status flags, counters,
 * interface-module rows, master and slave error histories, values recorded at the error, and error
 * counters. Which rows appear depends on corePump and on the CANPumptype, CANRegelart,
 * InterfaceModule and InfraRedServiceRight members as they are at call time, so those must be set
 * before the call. The class-level row member is overwritten for each new row and is left holding
 * the last row added.
 */
using System;
using ServiceTool.Util;

namespace ServiceTool.Core
{
    internal partial class DataSets : IDisposable
    {
        /// <summary>
        /// Appends the rows for this view to the anzeigen table, starting at RowIndex, and returns
        /// the index the next row should get. Each added row takes the current index in its
        /// seventeenth item, so rows stay numbered without gaps in the order they are added. Moving
        /// a block or a condition changes the index of every row after it. Example: RowIndex 40
        /// with two rows added gives 42.
        /// </summary>
        private int FillSaveData2Anzeigen_TL(int RowIndex)
        {
            // index is the method's only counter. Each row receives its current value, and it is
            // incremented right after, so the value returned is RowIndex plus the number of rows
            // added. Nothing limits RowIndex, so whatever value arrives becomes the first row's
            // number.
            int index = RowIndex;
            // Text holds a text key that goes into the fourteenth item of a later row. Every path
            // below assigns it before a row uses it, so the empty start value is never written
            // into the table.
            string Text = "";
            // The same header parameter is added twice, with subindex 1 and 2. Only the first
            // row's text key depends on the pump type.
            if (corePump.CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                Text = "445";
            }
            else
            {
                // Every pump type other than Doublepump takes this key, SinglePumpe included, as
                // does any value outside the named members.
                Text = "67";
            }
            // NewRow only creates a row that follows the table's columns. The row is not part of
            // anzeigen until Rows.Add runs, so each entry needs both steps in this order.
            row = anzeigen.NewRow();
            // Every row is built as a 26-item array that fills all columns of anzeigen in order. A
            // shorter or longer array would no longer match the table's columns, so keep all 26
            // items.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 9730, 1, 1, 0, 0, 1, 3, 3, 3, "Equipment-Nummer", Text, 1, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
            };
            // Rows.Add appends at the end of the table, so table order is the order of these calls
            // and always matches the numbering in the seventeenth item.
            anzeigen.Rows.Add(row);
            // Incrementing right after each Add keeps every row's number exactly one more than the
            // number of the row added before it.
            index++;
            row = anzeigen.NewRow();
            // The second header row differs from the first in its subindex (2 instead of 1), in
            // its fixed text key 446, and in a 1 in the nineteenth item, the slot that also holds
            // 1 on the slave rows further down.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 9730, 2, 1, 0, 0, 1, 3, 3, 3, "Equipment-Nummer", "446", 1, 54, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // str1 and num1 are set again before each "H soll" row, so the master, slave and total
            // blocks never reuse each other's values.
            string str1;
            // Neither str1 nor num1 gets a starting value. The compiler accepts this because every
            // read of them comes after an assignment in the same branch.
            int num1;
            // Only SinglePumpe and Doublepump get operating data rows. Any other CANPumptype value
            // skips straight to the status rows below.
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                // The section header uses 65535 as its parameter number, as every section header
                // in this method does, and has 2, 4 in the fifteenth and sixteenth items and 5000
                // in the twenty-first. Statistik, Fehlerhistorie, Daten vor dem Fehler and
                // Fehlerzähler follow the same pattern.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter", "204", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                str1 = "85";
                num1 = 4;
                // str1 starts as key 85 with num1 4. The Steller branch changes only the key to
                // 86, because num1 is 4 either way.
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    str1 = "86";
                    num1 = 4;
                }
                row = anzeigen.NewRow();
                // Under Steller this row gets key 86 but still reads 8264 with factor 0.01, so
                // only the text key depends on the mode. At that factor a raw 1234 becomes 12.34.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", str1, 4, num1, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                // A control mode gets at most one of the three actual-value rows. Every mode other
                // than Steller and PID reads 8330. PID reads 8256 with the same 32767/32768 pair
                // as "H soll". Steller shows speed (8323) instead.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller && CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    // This row reads 8330 with factor 0.1, so a raw 456 becomes 45.6. It is the
                    // only actual-value row for modes other than Steller and PID.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                else if (CANRegelart == PumpEnums.CANRegelarten.PID)
                {
                    // In PID mode this row reads 8256 with the same 4, 4 in the fifteenth and
                    // sixteenth items as the single-pump "H soll" row, where the 8330 row above
                    // uses 3, 1.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8256, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, index, -1, 0, 1, 5000, 0, 0, 0, 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                else if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    // The speed row reads subindex 1 of 8323 with factor 1, so the raw value is
                    // kept unscaled. Its twenty-first item is 3000, where the pressure rows use
                    // 5000.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, index, -1, 0, 1, 3000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // Flow (8328) is left out only under Steller. This matches the Steller speed
                // row above, which takes its place in that mode.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller)
                {
                    // At factor 0.1 a raw 25 becomes 2.5. In PID mode this row still follows the
                    // 8256 actual-value row, so a single pump in PID mode gets both.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, index, -1, 0, 1, 10, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // These values are read as 32-bit values, so the upper limit is uint.MaxValue
                // instead of 65535. At a factor of 0.001, a raw 12345 is shown as 12.345.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, index, -1, 0, 1, 100000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, index, -1, 0, 1, 2000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                // U Phase is read as a 16-bit value with upper limit 65535 and factor 1, unlike
                // the three 32-bit rows around it. It also uses subindex 1, while P1, I Phase and
                // W use subindex 0.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, index, -1, 0, 1, 230, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                // W reads 8467, while the master and slave blocks of a double pump read 8468 for
                // the same label. At factor 0.1 a raw 150 becomes 15.0.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, index, -1, 0, 1, 20, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                // After this increment, a single pump in a mode other than Steller and PID has
                // added ten rows in all: two equipment rows, then the header, H soll, H ist, Q and
                // four electrical rows. RowIndex 0 therefore stands at 10 here.
                index++;
            }
            else if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                // The double-pump branch builds three blocks in turn: master, slave and total.
                // Each block opens with its own 65535 header row, with keys 205, 206 and 207.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter Master", "205", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                str1 = "85";
                num1 = 4;
                // The key is chosen as in the single-pump block: 85 by default and 86 under
                // Steller, with num1 staying at 4.
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    num1 = 4;
                    str1 = "86";
                }
                row = anzeigen.NewRow();
                // In the double-pump blocks, num1 goes into the fifteenth item and the sixteenth
                // is 0. In the single-pump block the order is 4 followed by num1. Keep each layout
                // as it is when editing either copy.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", str1, num1, 0, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                // This is not an else-if chain with a PID branch. Under PID neither this condition
                // nor the Steller one below holds, so the master block gets no actual-value row.
                // Master and slave blocks never add a Q row.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller && CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // Steller adds the speed row with subindex 1. The slave block reads the same
                // parameter with subindex 2.
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, index, -1, 0, 1, 3000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // The master rows use subindex 1 and the slave rows use subindex 2 of the same
                // parameters (8339, 8340, 8338, 8468). The total block further down reads the
                // separate single-value parameters with subindex 0.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8339, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Master)", "92", 5, 12, index, -1, 0, 1, 100000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8340, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Master)", "93", 5, 13, index, -1, 0, 1, 2000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Master)", "94", 3, 14, index, -1, 0, 1, 230, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8468, 1, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Master)", "95", 5, 15, index, -1, 0, 1, 20, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                // By this point the master block has added 7 rows: header, H soll, one
                // actual-value or speed row, and four electrical rows. Under PID it has added 6,
                // because that middle row is missing.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter Slave", "206", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                str1 = "85";
                num1 = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    num1 = 4;
                    str1 = "86";
                }
                row = anzeigen.NewRow();
                // The trailing space in "H soll " is part of the label and sets this row apart
                // from the master row's label.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll ", str1, num1, 0, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                if (CANRegelart != PumpEnums.CANRegelarten.Steller && CANRegelart != PumpEnums.CANRegelarten.PID)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // Of the rows in this block, only this one has "(Slave)" in its label apart from
                // the four electrical rows. The slave "H ist" keeps the master's plain label.
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8323, 2, 65535, 0, 0, 1, 2, 2, 2, "N ist (Slave)", "88", 3, 5, index, -1, 0, 1, 3000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // The slave electrical rows read the same four parameters as the master rows, with
                // subindex 2 and their own text keys 97 to 100.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8339, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Slave)", "97", 5, 12, index, -1, 0, 1, 100000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8340, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Slave)", "98", 5, 13, index, -1, 0, 1, 2000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8338, 2, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Slave)", "99", 3, 14, index, -1, 0, 1, 230, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8468, 2, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Slave)", "100", 5, 15, index, -1, 0, 1, 20, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter Gesamt", "207", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                // The total block has no row at all for Steller. Its "H soll" always uses text
                // key "85" and does not follow str1.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", "85", 4, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                    // Inside the non-Steller branch, PID takes the 8256 row and every other mode
                    // takes the 8330 row, so the total block always has exactly one actual-value
                    // row here.
                    if (CANRegelart != PumpEnums.CANRegelarten.PID)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[26]
                        {
                            null, 25, 1, 8330, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                        };
                        anzeigen.Rows.Add(row);
                        index++;
                    }
                    else if (CANRegelart == PumpEnums.CANRegelarten.PID)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[26]
                        {
                            null, 25, 1, 8256, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, index, -1, 0, 1, 5000, 0, 0, 0, 0, 1
                        };
                        anzeigen.Rows.Add(row);
                        index++;
                    }
                    // This is the only flow row the double-pump branch can add. It appears only in
                    // the total block and never under Steller.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, index, -1, 0, 1, 10, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // These three rows repeat the single-pump P1, I Phase and W rows with subindex 0.
                // There is no total U Phase row.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, index, -1, 0, 1, 100000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, index, -1, 0, 1, 2000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, index, -1, 0, 1, 20, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                // After this increment the double-pump branch has added 18 rows under Steller
                // (master 7, slave 7, total 4), 19 under PID (6, 6, 7), and 22 in any other mode
                // (7, 7, 8).
                index++;
            }
            // From here on, several rows share one parameter and subindex and differ in the
            // eighteenth item (0, 1, 2, ...). For example, 8272 appears with 0 through 4. Rows
            // with -1 there stand for the whole value.
            row = anzeigen.NewRow();
            // Pumpe reads part 1 of 8274. The "Fehlertyp" row for older revisions reads the same
            // 8274 as a whole value, with -1 in the eighteenth item.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe", "4", 2, 40, index, 1, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // IF-Modul is always listed. The InterfaceModule checks further down do not affect
            // this row.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8310, 0, 6, 0, 0, 1, 2, 2, 2, "IF-Modul", "102", 2, 49, index, -1, 0, 0, 2, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // str2 is chosen by pump type only. Any type other than SinglePumpe gets the
            // double-pump text key.
            string str2 = "";
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                str2 = "104";
            }
            else
            {
                str2 = "105";
            }
            row = anzeigen.NewRow();
            // Betriebsbereit reads part 0 of 8280. Its slave counterpart reads part 1 of the same
            // parameter with subindex 0, not a subindex 2 read like the slave operating data.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit", str2, 2, 43, index, 0, 0, 0, 3, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // This slave row is added for single pumps too. Only the "Fehler Slave" row further
            // down depends on the pump type.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit (Slave)", "106", 2, 43, index, 1, 1, 0, 3, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // Schlüssel and Extern Aus both have 44 in the sixteenth item but read different
            // parameters: 8795 as a whole value and 8266 part 1.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8795, 0, 1, 0, 0, 1, 2, 2, 2, "Schlüssel", "72", 2, 44, index, -1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8266, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Aus", "108", 2, 44, index, 1, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // The lower and upper control-limit rows are parts 0 and 1 of 8272 and are always
            // added, whatever the setpoint signal type or interface module.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Untere Regelgrenze", "115", 2, 43, index, 0, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Obere Regelgrenze", "116", 2, 43, index, 1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // The two setpoint rows are added only when the setpoint signal type is not the enum's
            // default value. The CAN block below adds rows for the same 8272 flags 2 and 3 again,
            // so with CAN both pairs can appear.
            if (corePump.PumpSetpointSignalType != default(PumpEnums.SetpointSignalType))
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint out of range", "117", 2, 43, index, 2, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint difference", "118", 2, 43, index, 3, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // Q ermittelbar, part 4 of 8272, is added for every setpoint signal type. On a pump
            // with the default type, the 8272 parts present at this point are therefore 0, 1 and
            // 4.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Q ermittelbar", "119", 2, 55, index, 4, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // Drehrichtung reads part 0 of 8292 with upper limit 1. Displayorientierung reads 8797
            // as a whole value.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8292, 0, 1, 0, 0, 1, 2, 2, 2, "Drehrichtung", "121", 2, 52, index, 0, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8797, 0, 1, 0, 0, 1, 2, 2, 2, "Displayorientierung", "122", 2, 53, index, -1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            // The status rows from Pumpe through this one add 11 rows, or 13 when the two setpoint
            // rows are included.
            index++;

            // The MVIE checks in this method decide which rows are kept or dropped. Some rows are
            // added only for MVIE (8737, 8744) and others only for every other family. An MVIE
            // pump therefore gets "Reduced Max Speed" where other families get "Pressure
            // Correction".
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                // Extern Off Mode and Interrupted Operation read whole values. Interrupted
                // Operation uses factor 0.01, so a raw 250 becomes 2.5.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8985, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Off Mode", "339", 2, 72, index, -1, 1, 0, 1, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8716, 0, 65535, 0, 0, 0.01, 2, 2, 2, "Interrupted Operation", "338", 2, 73, index, -1, 1, 0, 50, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                // Master and Slave are parts 0 and 1 of 8995. Both have 1 in the nineteenth item,
                // as every row in this non-MVIE group does.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Master", "110", 2, 48, index, 0, 1, 0, 255, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Slave", "111", 2, 48, index, 1, 1, 0, 255, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // Pumpenart is one of the few rows with 1 in the eighth item. The address rows in the
            // CAN block share that value.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8302, 0, 6, 0, 1, 1, 2, 2, 2, "Pumpenart", "123", 2, 46, index, -1, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8257, 0, 255, 0, 0, 1, 2, 2, 2, "Regelung", "53", 2, 47, index, -1, 0, 0, 6, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8757, 0, 1, 0, 0, 1, 2, 2, 2, "External Setpoint Signal Type", "342", 2, 66, index, -1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // External Setpoint Sensor Value reads subindex 2 of 8309, while the rows around it
            // use subindex 0.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8309, 2, 255, 0, 0, 1, 2, 2, 2, "External Setpoint Sensor Value", "343", 2, 67, index, -1, 0, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8311, 0, 1, 0, 0, 1, 2, 2, 2, "Actual Value Sensor Source", "347", 2, 68, index, -1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8301, 0, 1, 0, 0, 1, 2, 2, 2, "Base Load Pump", "357", 2, 61, index, -1, 1, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8737, 0, 1, 0, 0, 1, 2, 2, 2, "Reduced Max Speed", "358", 2, 40, index, -1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }

            // This condition is the exact opposite of the one before, so every pump gets exactly
            // one of the two rows for 8737 and 8739. Both use 40 in the sixteenth item.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8739, 0, 1, 0, 0, 1, 2, 2, 2, "Pressure Correction", "359", 2, 40, index, -1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }

            // SSM and SBM are parts 0 and 1 of 8304. They appear for every pump family and
            // interface module.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SSM", "", 2, 44, index, 0, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SBM", "", 2, 44, index, 1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;

            // The pump-exchange interval row is left out for MVIE. The "Nächster Pumpentausch" row
            // further down follows the same rule.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8994, 0, 1, 0, 0, 1, 2, 2, 2, "Pumpentauschintervall", "126", 2, 7, index, -1, 1, 1, 24, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // "Lokalbetrieb" is left out only when the interface module is Zadn. The
            // error-snapshot section repeats this rule for "Pumpenklemmen".
            if (InterfaceModule != PumpEnums.InterfaceModule.Zadn)
            {
                // Lokalbetrieb reads part 4 of 8278. Parts 0 to 3 of 8278 come from the CAN and
                // PLR blocks further down.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, index, 4, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
            {
                // Zero Flow Delay Time is the second row that only MVIE gets, after Reduced Max
                // Speed.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8744, 0, 255, 0, 0, 1, 2, 2, 2, "Zero Flow Delay Time", "360", 2, 8, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }

            // The three PID tuning rows appear only in PID mode. This condition reads
            // corePump.CANRegelart, while the operating-data blocks above use CANRegelart.
            if (corePump.CANRegelart == PumpEnums.CANRegelarten.PID)
            {
                // Kp uses 4 and 54 in the fifteenth and sixteenth items, and Ti and Td use 3 and
                // 8. All three use factor 0.01, so a raw 150 becomes 1.5.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8721, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Kp", "361", 4, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8722, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Ti", "362", 3, 8, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8723, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Td", "363", 3, 8, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // DP-Modus is added for single pumps too. It has 1 in the nineteenth item, like the
            // slave rows.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8981, 0, 1, 0, 0, 1, 2, 2, 2, "DP-Modus", "81", 2, 60, index, -1, 1, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // Betriebsstunden reads 8449 as a 32-bit value with factor 1. The two running-time
            // rows after it read subindexes 1 and 2 of 8451 and are added for every pump type.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8449, 0, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Betriebsstunden", "178", 5, 0, index, -1, 0, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8451, 1, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Betriebszeit Master", "179", 5, 0, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8451, 2, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Betriebszeit Slave", "180", 5, 0, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Statistik", "21", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // Text is reused as the text key of the next row. It is set again before each use, so
            // a value left from an earlier block never carries over.
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                Text = "377";
            }
            else
            {
                Text = "376";
            }
            // Master starts use subindex 1 of 8472 with key Text. Slave starts use subindex 2 with
            // the fixed key 378, and are added for single pumps as well.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8472, 1, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Pumpenstarts", Text, 5, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8472, 2, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Pumpenstarts Slave", "378", 5, 54, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // Both rows for operation in addition read 8452: subindex 1 for one pump and subindex
            // 2 for two pumps.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8452, 1, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Additionsberieb 1 Pumpe", "181", 5, 7, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8452, 2, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Additionsbetrieb 2 Pumpen", "182", 5, 7, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // The text keys for the single and double pump differ for both power-on and pump-kick
            // counters. The slave rows always use their own fixed keys.
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                Text = "183";
            }
            else
            {
                Text = "314";
            }
            // The Netzein rows have 3, 3, 3 in the tenth to twelfth items, like the
            // equipment-number header and the pump-kick rows. Nearly every other row here uses 2,
            // 2, 2.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8464, 1, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Master)", Text, 3, 0, index, -1, 0, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8464, 2, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Slave)", "184", 3, 0, index, -1, 1, 1, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;

            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                // Text is assigned here only inside the non-MVIE branch. For MVIE it keeps the
                // Netzein key, but no row reads Text again before the next assignment at the
                // error-history header.
                if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
                {
                    Text = "185";
                }
                else
                {
                    Text = "140";
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8465, 1, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Master)", Text, 3, 0, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8465, 2, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Slave)", "186", 3, 0, index, -1, 1, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // The next pump-kick row is shown only while PumpReadyForOperation is exactly 0, and
            // never for MVIE.
            if (corePump.PumpReadyForOperation == 0 && corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                // This row reads 8786 as a 16-bit value with factor 1 and 19 in the sixteenth
                // item, the only row in this method with that value.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8786, 0, 65535, 0, 0, 1, 2, 2, 2, "Nächster Pumpenkick", "379", 3, 19, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }

            // Zero-flow detection is listed only for non-MVIE pumps in DruckKonstant mode.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE && corePump.CANRegelart == PumpEnums.CANRegelarten.DruckKonstant)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8469, 0, 65535, 0, 0, 1, 2, 2, 2, "Zero flow detection", "383", 3, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }

            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8993, 0, 65535, 0, 0, 1, 2, 2, 2, "Nächster Pumpentausch", "382", 3, 7, index, -1, 1, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // str2 is cleared and chosen again here. Doublepump and every other non-single type
            // get key 112.
            str2 = "";
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                str2 = "23";
            }
            else
            {
                str2 = "112";
            }

            // Fehler (EP/Master) reads subindex 1 of 8386. For a non-single pump, the slave row
            // below reads subindex 2 of the same parameter.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8386, 1, 255, 0, 0, 1, 2, 2, 2, "Fehler (EP/Master)", str2, 2, 45, index, -1, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            if (CANPumptype != PumpEnums.CANPumptype.SinglePumpe)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8386, 2, 255, 0, 0, 1, 2, 2, 2, "Fehler Slave", "113", 2, 45, index, -1, 1, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // PumpRevisionNumber is widened to double before comparing. The limit
            // 1.0099999904632568 is the float value closest to 1.01, so a revision stored as the
            // float 1.01 counts as 1.01 or later. Below it, only the single "Fehlertyp" row from
            // 8274 is added. From it on, master and slave error types come from 8388 with
            // subindexes 1 and 2.
            if ((double)corePump.PumpRevisionNumber < 1.0099999904632568)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", "114", 2, 51, index, -1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            else
            {
                // str3 is 114 for any type other than Doublepump and 340 for Doublepump. In this
                // branch the slave error-type row is added for every type, single pumps included.
                string str3 = "114";
                if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
                {
                    str3 = "340";
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8388, 1, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", str3, 2, 65, index, -1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8388, 2, 255, 0, 0, 1, 2, 2, 2, "Errortype Slave", "341", 2, 65, index, -1, 1, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // The CAN block chooses one of two address rows. When an IF-module address is active,
            // it uses 9240 subindex 1, and the fifteenth item depends on whether the revision is
            // exactly 1.0 (1) or not (4). Otherwise it uses 9216.
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                // Any address value above 0 picks the IF-module row. 0 or a negative value falls
                // back to CAN-Adresse, 9216 subindex 0.
                if (corePump.PumpActivateIfModuleAddress > 0)
                {
                    // This is an exact floating-point comparison, so only a revision that is
                    // exactly 1.0 takes the first branch. A revision such as 1.001 takes the else
                    // branch.
                    if ((double)corePump.PumpRevisionNumber == 1.0)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[26]
                        {
                            null, 25, 1, 9240, 1, 64, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 1, 70, index, -1, 0, 1, 1, 0, 0, "", 0, 1
                        };
                        anzeigen.Rows.Add(row);
                        index++;
                    }
                    else
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[26]
                        {
                            null, 25, 1, 9240, 1, 64, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 4, 70, index, -1, 0, 1, 1, 0, 0, "", 0, 1
                        };
                        anzeigen.Rows.Add(row);
                        index++;
                    }
                }
                else
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 9216, 0, 64, 0, 1, 1, 2, 2, 2, "CAN-Adresse", "124", 2, 70, index, -1, 0, 1, 1, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                // The CAN rows from here read separate parts of shared values: 8276 parts 0, 1, 3
                // and 5, 8272 parts 2 and 3, and 8278 parts 1 to 3. The part is given in the
                // eighteenth item.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Busstatus", "107", 2, 44, index, 0, 0, 0, 1, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, index, 2, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, index, 3, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Busklemmen", "133", 2, 44, index, 1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, index, 2, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, index, 3, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 9219, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Autobetrieb", "131", 2, 8, index, -1, 0, 1, 5, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Module Auto Safety", "128", 2, 44, index, 1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelung", "367", 2, 71, index, 5, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Externes Sensor", "129", 2, 44, index, 3, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                // 9243 subindexes 1 to 4 each become their own row, labelled A, C, E and F.
                row = anzeigen.NewRow();
                // The four value rows differ only in subindex, label and text key (368 to 371).
                // All use upper limit 255 with factor 1.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 9243, 1, 255, 0, 0, 1, 2, 2, 2, "Value A", "368", 2, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 9243, 2, 255, 0, 0, 1, 2, 2, 2, "Value C", "369", 2, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 9243, 3, 255, 0, 0, 1, 2, 2, 2, "Value E", "370", 2, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 9243, 4, 255, 0, 0, 1, 2, 2, 2, "Value F", "371", 2, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                // Pump function and Pump location have 7 in the fifteenth item. No other row in
                // this method uses that value there.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2, "Pump function", "389", 7, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2, "Pump location", "390", 7, 54, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            if (InterfaceModule == PumpEnums.InterfaceModule.PLR)
            {
                row = anzeigen.NewRow();
                // With PLR, the first row reads part 0 of 8278. The other three rows use a long
                // name string as their text key, where the rest of the table uses numeric strings.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR geregelt", "132", 2, 44, index, 0, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "External sensor", "m_IR_FAST_external_sensor", 2, 46, index, 3, 0, 0, 0, 0, 0, 0, 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                // These two rows repeat 8272 parts 2 and 3 for PLR with 23 in the sixteenth item,
                // so with a non-default setpoint signal type the same parts also appear in the
                // status section.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint out of range", "m_IR_FAST_Setpoint_out_of_range", 2, 23, index, 2, 0, 0, 0, 0, 0, 0, 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Setpoint difference", "m_IR_FAST_Setpoint_difference", 2, 23, index, 3, 0, 0, 0, 0, 0, 0, 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // This header's text key depends on the pump type. The slave history header below is
            // always added, whatever the pump type.
            if (corePump.CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                Text = "24";
            }
            else
            {
                Text = "439";
            }
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerhistorie", Text, 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // The error history has 16 entries, read from subindexes 1 to 16 of 8416. With
            // InfraRedServiceRight, each entry is followed by an operating-hours row from 8428
            // with the same subindex. The section is then 16 or 32 rows long, plus the header.
            int index118 = 0;
            while (index118 < 16)
            {
                row = anzeigen.NewRow();
                // Labels are built from the loop counter plus one, so the first pass gives "Fehler
                // 1" on subindex 1 and the last gives "Fehler 16" on subindex 16. Every entry
                // shares key 23.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8416, index118 + 1, 255, 0, 0, 1, 2, 2, 2, "Fehler " + (index118 + 1).ToString(), "23", 2, 45, index, -1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                // InfraRedServiceRight is checked on every pass. If it changes while the list is
                // being built, the number of rows will not match the pattern above.
                if (this.InfraRedServiceRight)
                {
                    row = anzeigen.NewRow();
                    // The operating-hours rows have 0, 2, 2 in the tenth to twelfth items where
                    // the error rows have 2, 2, 2. They use 3, 52 in the fifteenth and sixteenth
                    // items.
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8428, index118 + 1, 255, 0, 0, 1, 0, 2, 2, "Betriebsstunden " + (index118 + 1).ToString(), "", 3, 52, index, -1, 0, 1, 0, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                ++index118;
            }
            // If InfraRedServiceRight stays set, a master header at index 200 is followed by rows
            // 201 to 232, so this slave header takes 233. If it is clear, the slave header takes
            // 217.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerhistorie Slave", "208", 2, 4, index, -1, 1, 1, 5000, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // This is the same 16-entry layout for the slave, using 8417 and 8429. The
            // eighteenth-from-last flag is set to 1 on these rows, as on the other slave rows.
            int index120 = 0;
            // Together with the master history, these two sections add 34 rows when
            // InfraRedServiceRight is false and 66 when it is true, headers included.
            while (index120 < 16)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8417, index120 + 1, 255, 0, 0, 1, 2, 2, 2, "Fehler " + (index120 + 1).ToString(), "23", 2, 45, index, -1, 1, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                if (this.InfraRedServiceRight)
                {
                    row = anzeigen.NewRow();
                    // The slave hours label reads "Fehler Betriebsstunden" plus the entry number,
                    // unlike the master's "Betriebsstunden" plus the number. Both read the
                    // subindex equal to that number.
                    row.ItemArray = new object[26]
                    {
                        null, 25, 1, 8429, index120 + 1, 255, 0, 0, 1, 0, 2, 2, "Fehler Betriebsstunden " + (index120 + 1).ToString(), "", 3, 52, index, -1, 1, 1, 0, 0, 0, "", 0, 1
                    };
                    anzeigen.Rows.Add(row);
                    index++;
                }
                ++index120;
            }
            // From here on the rows hold values recorded when the error occurred. Most carry a
            // help text in the twenty-fourth item. Keep that text in the same place when editing
            // these rows.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Daten vor dem Fehler", "25", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // The recorded actual value reads 8400 with the same 32767/32768 pair and factor 0.01
            // as the live PID row, not the 8330 form.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8400, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, index, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Hist - System Actual Capacity\" as it was when the Error occurred.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // The recorded control mode uses the 32767/32768 pair with factor 1, and 1, 47 in the
            // fifteenth and sixteenth items. The live Regelung row uses 255 and 2, 47.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8401, 0, 32767, 32768, 0, 1, 2, 2, 2, "Regelung", "53", 1, 47, index, -1, 0, 0, 0, 0, 0,
                "This Parameter contains the value of System Control Mode as it was when the Error occurred.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            // P min. and P max. use factor 0.01, so a raw 350 becomes 3.5.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8403, 0, 65535, 0, 0, 0.01, 2, 2, 2, "P min.", "", 3, 1, index, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Estimated Pressure Range Min (System)\" as it was when the Error occurred.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8404, 0, 65535, 0, 0, 0.01, 2, 2, 2, "P max.", "", 3, 1, index, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Estimated Pressure Range Max (System)\" as it was when the Error occurred.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8405, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "", 3, 10, index, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Estimated Flow Range (System)\" as it was when the Error occurred.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8407, 0, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, index, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of one of the subindexes of Par 2083h - Speed (DP/MP) as it was when the Error occurred. The subindex is dependent on where the error occurred and can be found in Par 20DAh - Error Value Location.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // Set-pressure and phase-voltage snapshots are added only when the revision is not
            // exactly 1.0. The text key follows the control mode recorded with the error, not the
            // current one.
            if ((double)corePump.PumpRevisionNumber != 1.0)
            {
                Text = "";
                // Any CANFehlerRegelart other than Steller, including values outside the enum,
                // gets key "85".
                if (corePump.CANFehlerRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    Text = "86";
                }
                else
                {
                    Text = "85";
                }
                row = anzeigen.NewRow();
                // The recorded setpoint reads 8412 as a plain 16-bit value with upper limit 65535
                // and 0 in the seventh item, unlike the live "H soll" rows, which carry 32767 and
                // 32768.
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8412, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H soll", Text, 4, 4, index, -1, 0, 1, 0, 0, 0,
                    "This Parameter contains the value of one of the subindexes of Par 2083h - Speed (DP/MP) as it was when the Error occurred. The subindex is dependent on where the error occurred and can be found in Par 20DAh - Error Value Location.", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            row = anzeigen.NewRow();
            // The recorded P1 is a 32-bit read at factor 0.001 and is added for every revision,
            // while the rows around it depend on the revision.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8408, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, index, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of one of the subindexes of Par 2093h - Power Rating (DP/MP) as it was when the Error occurred. The subindex is dependent on where the error occurred and can be found in Par 20DAh - Error Value Location.", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // This repeats the revision test above, so a revision of exactly 1.0 gets neither the
            // recorded H soll nor the recorded U Phase.
            if ((double)corePump.PumpRevisionNumber != 1.0)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8413, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, index, -1, 0, 1, 230, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                // Fehlerort is the only error-snapshot row left out for MVIE, and one of the few
                // rows with a German help text in the twenty-fourth item.
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8410, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerort", "192", 2, 61, index, -1, 0, 0, 0, 0, 0, "Fehlerhafte Pumpe", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // The five 8258 rows differ only in the eighteenth item (0 to 4). This picks one part
            // of the same value for each row.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe Ein/Aus", "4", 2, 40, index, 0, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern off", "108", 2, 40, index, 1, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern max.", "192", 2, 40, index, 2, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern min.", "109", 2, 40, index, 3, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern On", "191", 2, 40, index, 4, 0, 0, 1, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // The 8411 rows also share one value and differ in the eighteenth item. Which of them
            // appear depends on the interface module: Zadn drops item 5, PLR adds item 0, CAN adds
            // items 1 to 3, and item 6 is always added.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, index, 4, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // With Zadn the 8411 rows here are Lokalbetrieb and Intern geregelt only. With CAN
            // there are six: parts 4, 5, 1, 2, 3 and 6.
            if (InterfaceModule != PumpEnums.InterfaceModule.Zadn)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpenklemmen", "130", 2, 44, index, 5, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            if (InterfaceModule == PumpEnums.InterfaceModule.PLR)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR controlled", "132", 2, 43, index, 0, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus clamps", "133", 2, 44, index, 1, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, index, 2, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, index, 3, 0, 0, 0, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            // Intern geregelt, part 6, is always the last 8411 row, whatever the interface module.
            row = anzeigen.NewRow();
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Intern geregelt", "137", 2, 43, index, 6, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // For a double pump, the header label contains tab characters that separate the master
            // and slave columns. The single-pump header has no tabs.
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerzähler\tMaster\tSlave", "207", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            else
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[26]
                {
                    null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerzähler", "28", 2, 4, index, -1, 0, 1, 5000, 0, 0, "", 0, 1
                };
                anzeigen.Rows.Add(row);
                index++;
            }
            row = anzeigen.NewRow();
            // The counter row reads part 6 of 8441 with key 28 for every pump type. Only the
            // header above it changes with the pump type.
            row.ItemArray = new object[26]
            {
                null, 25, 1, 8441, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerzähler", "28", 2, 54, index, 6, 0, 0, 0, 0, 0, "", 0, 1
            };
            anzeigen.Rows.Add(row);
            index++;
            // This is one past the last row added. The caller can pass it as the next RowIndex.
            return index;
        }
    }
}
