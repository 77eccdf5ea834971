/*
 * Appends one fixed set of entries to the contextMenu table for the current pump, each entry a
 * 26-element object array placed into a fresh row. FillContextMenuItemsIRSlow reuses the shared
 * row field for every entry. For each one it calls NewRow, assigns ItemArray, adds the row with
 * Rows.Add and then increments a local counter, so rows land in exactly the order written. Some
 * entries are added only for certain values of corePump.PumpenFamilie, and within a family only
 * for certain values of corePump.PumpMotorgroeße. The method returns how many rows it appended,
 * which is one past the last position stored in element 16.
 */
using System;
using System.Windows.Forms;
using static ServiceTool.Util.PumpEnums;
using ServiceTool.Core;

namespace ServiceTool.Core
{
    partial class DataSets: IDisposable
    {
        /// <summary>
        /// The returned count depends only on the two corePump values. Any family other than the
        /// two tested gets 39 rows. PumpenFamilie.Stratos gets 39 + 1 + 11 plus the motor-size
        /// rows: 63 for size 0, 56 for Mg33, 55 for Mg43, 54 for Mg53 or Mg63, and 51 for any other
        /// size. PumpenFamilie.TOPE gets 39 + 5 plus 3 for size 0 or Mg33, so 47 or 44. There is no
        /// try/catch, so a failing Rows.Add propagates and leaves every earlier row in the table.
        /// </summary>
        private int FillContextMenuItemsIRSlow()
        {
            // Starts at 0 whatever contextMenu already holds, so element 16 counts positions
            // within this call only, not within the table. The same variable is also the returned
            // count.
            int row_index = 0;
            // NewRow gives a row with contextMenu's schema that is not yet part of the table. The
            // row field is overwritten here and for every later entry, so after the method returns
            // it refers to the last row added.
            row = contextMenu.NewRow();
            // Several positions are the same in every row of this method: element 0 is null, 1 is
            // 50, 9 to 11 are 2, 21 and 22 are 0, and 23 is an empty string. Only these first two
            // rows carry 32768 in element 6 and 3000 in element 20.
            row.ItemArray = new object[] { null, 50, 3, 16, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "Sollwert einstellen...", "138", 2, 0, row_index, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
            // Rows.Add appends at the end, so the table order is the order of these statements.
            contextMenu.Rows.Add(row);
            // The increment comes after Add. If Add throws, the counter is not advanced, and
            // element 16 of the rows already added still matches their order.
            row_index++;


            // Differs from the previous row only in element 3 (22 instead of 16) and element 8 (1
            // instead of 0.01). Element 8 is 0.01 in no other row.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 22, 0, 32767, 32768, 0, 1, 2, 2, 2, "Sollwert einstellen...", "138", 2, 0, row_index, -1, 0, 1, 3000, 0, 0, "", 0, 0 };
            contextMenu.Rows.Add(row);
            row_index++;

            // Starts a group of three or four rows that share element 3 = 80 and all other
            // numbers. They differ only in the text at element 12, element 13 ("146" here, empty
            // in the others) and element 24, which is 5 here, then 1, 2 and, for
            // PumpenFamilie.Stratos, 3.
            row = contextMenu.NewRow();
            row.ItemArray = new object[]
            {
                null,50,3,80,0,12,0,5,1,2,2,2,"Steller","146",2,47,row_index,-1,0,0,6,0,0,"",
                5,
                0
            };
            contextMenu.Rows.Add(row);
            row_index++;


            // Element 24 = 1 distinguishes this entry from the other rows of the element-3 = 80
            // group.
            row = contextMenu.NewRow();
            row.ItemArray = new object[]
            {
                null,50,3,80,0,12,0,5,1,2,2,2,"Δp-c",string.Empty,2,47,row_index,-1,0,0,6,0,0,"",
                1,
                0
            };
            contextMenu.Rows.Add(row);
            row_index++;


            // Element 24 = 2. The optional fourth entry below takes 3, so values within the group
            // are not in ascending order of position.
            row = contextMenu.NewRow();
            row.ItemArray = new object[]
            {
                null,50,3,80,0,12,0,5,1,2,2,2,"Δp-v",string.Empty,2,47,row_index,-1,0,0,6,0,0,"",
                2,
                0
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // corePump is first dereferenced here; if it is null, the NullReferenceException comes
            // after five rows were already added. The optional row shifts element 16 of every
            // later row by one: the following "Ein" row gets 6 for PumpenFamilie.Stratos and 5
            // otherwise.
            if (corePump.PumpenFamilie == PumpenFamilie.Stratos)
            {
                // Added only for PumpenFamilie.Stratos, with element 24 = 3 to follow the 1 and 2
                // of the two entries above.
                row = contextMenu.NewRow();
                row.ItemArray = new object[]
            {
                null,50,3,80,0,12,0,5,1,2,2,2,"Δp-T",string.Empty,2,47,row_index,-1,0,0,6,0,0,"",
                3,
                0
            };
                contextMenu.Rows.Add(row);
                row_index++;
            }

            // Rows with element 3 = 81 come in pairs keyed by element 4 (0, 8, 9, 10, 6, then
            // later 1 and 2). Within a pair only the text, element 13 and element 24 differ: "Ein"
            // has 1 and "Aus" 0. Element 25 repeats element 3 here, as in most rows further down.
            // This pair is the only place element 17 is 0 rather than -1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 0, 255, 0, 1, 1, 2, 2, 2, "Ein", "147", 4, 40, row_index, 0, 0, 0, 1, 0, 0, "",
                1,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Partner of the previous row. It is the same apart from the text, element 13 and
            // element 24 = 0.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 0, 255, 0, 1, 1, 2, 2, 2, "Aus", "148", 4, 40, row_index, 0, 0, 0, 1, 0, 0, "",
                0,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;


            // The pair with element 4 = 8 uses element 15 = 41 and element 20 = 2. Both values are
            // unique to this pair.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 8, 255, 0, 1, 1, 2, 2, 2, "Hand", "232", 4, 41, row_index, -1, 0, 0, 2, 0, 0, "",
                0,
                81 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Element 24 = 1 is the only difference from the previous row apart from the text and
            // element 13.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 8, 255, 0, 1, 1, 2, 2, 2, "GLT", "223", 4, 41, row_index, -1, 0, 0, 2, 0, 0, "",
                1,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;




            // The pairs for element 4 = 9 and 10 use 1 in element 5 instead of 255. Here the 0
            // option comes first and the 1 option second, the reverse of the first pair.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 9, 1, 0, 1, 1, 2, 2, 2, "Aus", "148", 4, 44, row_index, -1, 0, 0, 0, 0, 0, "",
                
                0,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Same numbers as the previous row except element 24 = 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 9, 1, 0, 1, 1, 2, 2, 2, "Ein", "147", 4, 44, row_index, -1, 0, 0, 0, 0, 0, "",
                
                1,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;
         

            // The element 4 = 10 pair uses element 15 = 48. Like the element 4 = 9 pair, it has 0
            // in element 20.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 10, 1, 0, 1, 1, 2, 2, 2, "gesperrt", "151", 4, 48, row_index, -1, 0, 0, 0, 0, 0, "",
                0,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;
            // Same as the previous row apart from the text, element 13 and element 24 = 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 10, 1, 0, 1, 1, 2, 2, 2, "frei", "152", 4, 48, row_index, -1, 0, 0, 0, 0, 0, "",
                
                1,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;



            // From here on, every entry on element 3 = 81 has 0 in element 7 instead of 1 and 3 in
            // element 20, as do the later 83, 84, 226, 224 and 245 rows.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 6, 255, 0, 0, 1, 2, 2, 2, "inaktiv", "150", 4, 44, row_index, -1, 0, 0, 3, 0, 0, "",
                
                0,
                81 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Partner with element 24 = 1. The order is again 0 first, then 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 6, 255, 0, 0, 1, 2, 2, 2, "aktiv", "149", 4, 44, row_index, -1, 0, 0, 3, 0, 0, "",
                
                1,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;


            // A single entry with element 4 = 4 and no partner, carrying element 24 = 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 4, 255, 0, 0, 1, 2, 2, 2, "Setzen", "165", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
               
                1,
                81
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // The only row in the method with 1 in element 2 instead of 3. It shares element 3 =
            // 150 with the next row but has element 4 = 1 and element 24 = 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 1, 150, 1, 32767, 0, 0, 1, 2, 2, 2, "Histogramm anzeigen", "172", 2, 0, row_index, -1, 0, 0, 0, 0, 0, "",
                
                1,
                150 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Same element 3 as the previous row, but with element 2 = 3, element 4 = 0 and
            // element 24 = 0.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 150, 0, 32767, 0, 0, 1, 2, 2, 2, "Histogramm löschen", "173", 2, 0, row_index, -1, 0, 0, 0, 0, 0, "",
                
                0,
                150 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Starts a run of nine rows with the same text, each on its own element 3 (144 to 149,
            // then 50 to 52) repeated in element 25. All nine carry 65535 in element 5 and 1 in
            // element 19. Element 14 is 4 for 144 to 147, 3 for 148 and 149, and 10 for 50 to 52.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 144, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 4, 0, row_index, -1, 0, 1, 0, 0, 0, "",
                
                0,
                144 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Element 18 is 1 here. Across the run it is 0 for 144, 146, 148 and 50, and 1 for
            // 145, 147, 149, 51 and 52.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 145, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 4, 0, row_index, -1, 1, 1, 0, 0, 0, "",
               
                0,
                145 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 146, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 4, 0, row_index, -1, 0, 1, 0, 0, 0, "",
                
                0,
                146 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 147, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 4, 0, row_index, -1, 1, 1, 0, 0, 0, "",
               
                0,
                147 
            };
            contextMenu.Rows.Add(row);
            row_index++;


            // Element 14 changes to 3 for element 3 = 148 and 149.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 148, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 3, 0, row_index, -1, 0, 1, 0, 0, 0, "",
                
                0,
                148 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 149, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 3, 0, row_index, -1, 1, 1, 0, 0, 0, "",
                
                0,
                149 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Element 14 is 10 for the last three rows of the run, on element 3 = 50, 51 and 52.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 50, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 10, 0, row_index, -1, 0, 1, 0, 0, 0, "",
                
                0,
                50 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 51, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 10, 0, row_index, -1, 1, 1, 0, 0, 0, "",
                
                0,
                51 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 52, 0, 65535, 0, 0, 1, 2, 2, 2, "Löschen", "173", 10, 0, row_index, -1, 1, 1, 0, 0, 0, "",
                
                0,
                52 
            };
            contextMenu.Rows.Add(row);
            row_index++;


            // Two single entries on element 3 = 12288 and 12289. Unlike the run above, they carry
            // element 24 = 1 and element 18 = 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 12288, 0, 65535, 0, 0, 1, 2, 2, 2, "quittieren", "174", 3, 0, row_index, -1, 1, 1, 0, 0, 0, "",
                
                1,
                12288 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 12289, 0, 65535, 0, 0, 1, 2, 2, 2, "quittieren", "174", 3, 0, row_index, -1, 1, 1, 0, 0, 0, "",
                
                1,
                12289 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Element 3 = 81 returns here, so the 81 entries sit in two separate runs of the
            // table. These pairs use element 4 = 1 and 2, with 1 first and 0 second.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 1, 255, 0, 0, 1, 2, 2, 2, "frei", "152", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                1,
                81 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Partner of the previous row with element 24 = 0.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 1, 255, 0, 0, 1, 2, 2, 2, "gesperrt", "151", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                0,
                81 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Same layout as the element 4 = 1 pair, now for element 4 = 2.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 2, 255, 0, 0, 1, 2, 2, 2, "frei", "152", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                1,
                81 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 81, 2, 255, 0, 0, 1, 2, 2, 2, "gesperrt", "151", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                0,
                81 
            };
            contextMenu.Rows.Add(row);
            row_index++;
            
            // Pairs on element 3 = 83, keyed by element 4 = 0 and 2, each listing the 1 option
            // before the 0 option.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 83, 0, 255, 0, 0, 1, 2, 2, 2, "Addition", "171", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                1,
                83 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Partner with element 24 = 0 on the same element 3 and 4.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 83, 0, 255, 0, 0, 1, 2, 2, 2, "Haupt/Reserve", "170", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                0,
                83 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // Second pair on element 3 = 83, using element 4 = 2.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 83, 2, 255, 0, 0, 1, 2, 2, 2, "Sammel", "222", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                1,
                83 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 83, 2, 255, 0, 0, 1, 2, 2, 2, "Einzel", "221", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                0,
                83 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // A single entry on element 3 = 84 with element 24 = 1.
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 84, 0, 255, 0, 0, 1, 2, 2, 2, "Tausch", "154", 4, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                1,
                84 
            };
            contextMenu.Rows.Add(row);
            row_index++;
            
            // The motor-size rows all share element 3 = 226, element 4 = 1 and element 14 = 2, and
            // have an empty element 13. Element 25 is 244 in every one of them, so unlike most
            // rows it does not repeat element 3. Element 24 numbers the entries from 0 within the
            // chosen size. The rows are nested first by family, then by size.
            if (corePump.PumpenFamilie == PumpenFamilie.Stratos)
            {
                // PumpMotorgroeße is compared with the literal 0, which C# converts to the enum's
                // zero value. This branch adds twelve entries with element 24 from 0 to 11.
                if(corePump.PumpMotorgroeße == 0) { 
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 25/1-6", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    0,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 30/1-6", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    1,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 40/1-4", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    2,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 25/1-8", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    3,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 30/1-8", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    4,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 25/1-10", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    5,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 30/1-10", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    6,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 32/1-10", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    7,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 40/1-10", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    8,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 50/1-10", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    9,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 25/1-4", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    10,
                    244
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG23: 30/1-4", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    11,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                }
                else if (corePump.PumpMotorgroeße == Motorgroeße.Mg33)
                {
                    // Five entries for Mg33, with element 24 from 0 to 4. Element 24 follows the
                    // order of these statements, not the order of the numbers in the text.
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG33: 25/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    0,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG33: 30/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    1,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG33: 40/1-8", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    2,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG33: 50/1-8", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    3,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG33: 32/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    4,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                }
                else if (corePump.PumpMotorgroeße == Motorgroeße.Mg43) 
                {
                    // Four entries for Mg43, with element 24 from 0 to 3.
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG43: 40/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    0,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG43: 50/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    1,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG43: 50/1-9", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    2,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG43: 65/1-9", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    3,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                }
                else if (corePump.PumpMotorgroeße == Motorgroeße.Mg53 || corePump.PumpMotorgroeße == Motorgroeße.Mg63)
                {
                    // Mg53 and Mg63 share the same three entries, with element 24 from 0 to 2. A
                    // size matching none of the tests adds no motor-size row for this family.
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG53/63: 65/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    0,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG53/63: 80/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    1,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG53/63: 100/1-12", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    2,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                }
            }
            else if (corePump.PumpenFamilie == PumpenFamilie.TOPE)
            {
                // For PumpenFamilie.TOPE, only size 0 and Mg33 add rows, three each. Other sizes
                // add none.
                if (corePump.PumpMotorgroeße == 0)
                {
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG22: 40/1-4", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    0,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG22: 25/1-7", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    1,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG22: 30/1-7", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    2,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                }
                else if (corePump.PumpMotorgroeße == Motorgroeße.Mg33)
                {
                    // The Mg33 test in this family adds three rows whose text starts with "MG32",
                    // with element 24 from 0 to 2.
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG32: 50/1-6", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    0,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG32: 30/1-10", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    1,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                    row = contextMenu.NewRow();
                    row.ItemArray = new object[] { null, 50, 3, 226, 1, 255, 0, 0, 1, 2, 2, 2, "MG32: 40/1-7", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                    2,
                    244 
                    };
                    contextMenu.Rows.Add(row);
                    row_index++;
                }
            }
            // Added for every family and size. It is the only row with 0 in element 14. Its
            // element 16 depends on the branches above: 38 for a family that is neither of the two
            // tested, and 51 for PumpenFamilie.Stratos with size 0 (38 + 1 + 12).
            row = contextMenu.NewRow();
            row.ItemArray = new object[] { null, 50, 3, 224, 0, 255, 0, 0, 1, 2, 2, 2, "Löschen", "", 0, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                0,
                224 
            };
            contextMenu.Rows.Add(row);
            row_index++;

            // The element 3 = 245 entries depend on family only. PumpenFamilie.Stratos gets
            // eleven, with element 24 from 0 to 10, and element 25 repeats 245.
            if (corePump.PumpenFamilie == PumpenFamilie.Stratos)
            {
                // First of eleven consecutive rows that differ only in the text and in element 24.
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "LORROBEX", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                0,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Calmera", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                1,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "DRASATOR", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                2,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "RENSANEX", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                3,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Solrevan", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                4,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "LORROBEX-Z", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
                
                5,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "DRASATOR-Z", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                6,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Tervon", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                7,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                // Element 24 = 8 here. The same text appears in the PumpenFamilie.TOPE list with
                // element 24 = 3, so the same text does not mean the same value across families.
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Brennik", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                8,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Valdor", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
              
                9,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Tordara", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
             
                10,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;

            }
            else if (corePump.PumpenFamilie == PumpenFamilie.TOPE)
            {
                // PumpenFamilie.TOPE gets five entries, with element 24 renumbered 0 to 4 in the
                // order written. The first three match the first three of the other list in text
                // and number; the last two do not. Any other family gets no 245 rows.
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "LORROBEX", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                0,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Calmera", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                1,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "DRASATOR", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                2,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Brennik", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                3,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
                row = contextMenu.NewRow();
                row.ItemArray = new object[] { null, 50, 3, 245, 0, 255, 0, 0, 1, 2, 2, 2, "Valdor", "", 2, 54, row_index, -1, 0, 0, 3, 0, 0, "",
               
                4,
                245 
            };
                contextMenu.Rows.Add(row);
                row_index++;
            }
            // Because row_index went up once per Rows.Add, this is the number of rows appended by
            // this call. For example, it is 63 for PumpenFamilie.Stratos with motor size 0 and 39
            // for a family matching neither test.
            return row_index;
        }
    }
}
