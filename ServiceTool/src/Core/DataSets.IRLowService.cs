/*
 * Adds three fixed rows to the anzeigen table and numbers them consecutively from the caller's
 * starting index. Each row is made by NewRow, filled by assigning a 26-value ItemArray, and then
 * appended with Rows.Add. The pump type held in Pumpentyp chooses one string value of the second
 * row, while the other two rows never vary. The method returns the index after the last row added,
 * so the next caller can keep numbering from there.
 */
namespace ServiceTool.Core
{
    using System.Windows.Forms;
    using ServiceTool.Util;
    using static ServiceTool.Util.PumpEnums;

    internal partial class DataSets : System.IDisposable
    {
        /// <summary>
        /// The result is always RowIndex plus three: for RowIndex 5 the rows carry 5, 6 and 7 as
        /// their seventeenth value, and 8 is returned.
        /// </summary>
        private int FillServiceDataAnzeigenIRSlow(int RowIndex)
        {
            // i is the running row number. It is written into each row and incremented after each
            // Rows.Add, so rows and numbers stay in the same order.
            int i = RowIndex;
            string IR = "";

            // The row field is shared state that is reused for every row. NewRow returns a
            // detached row with the table's schema, and the row joins the table only at Rows.Add.
            this.row = this.anzeigen.NewRow();
            // Values are positional, so their order must match the table's column order. An array
            // longer than the column count makes this assignment throw, and a value that cannot
            // convert to its column's type fails as well.
            this.row.ItemArray = new object[] { 
                                                  null, 
                                                  0x1b, 
                                                  1, 
                                                  0x72, 
                                                  0, 
                                                  0xff, 
                                                  0, 
                                                  0, 
                                                  1, 
                                                  2, 
                                                  2, 
                                                  2, 
                                                  "Fehlerzähler", 
                                                  "28", 
                                                  2, 
                                                  0x36, 
                                                  i, 
                                                  6, 
                                                  0, 
                                                  0, 
                                                  0, 
                                                  0, 
                                                  0, 
                                                  "", 
                                                  0, 
                                                  0
                                              };
            // Adding before the next NewRow matters because the next NewRow overwrites the shared
            // field, and a row left unadded would be lost.
            this.anzeigen.Rows.Add(this.row);
            i++;
            // Only this row depends on pump type: a Doublepump gets "210" and any other type gets
            // "29". The first and third rows use fixed strings "28" and "211".
            if (this.Pumpentyp == Pumptype.Doublepump)
            {
                IR = "210";
            }
            else
            {
                IR = "29";
            }
            this.row = this.anzeigen.NewRow();
            this.row.ItemArray = new object[] { 
                                                  null, 
                                                  0x1c, 
                                                  1, 
                                                  0x35, 
                                                  1, 
                                                  1, 
                                                  0, 
                                                  0, 
                                                  1, 
                                                  2, 
                                                  2, 
                                                  2, 
                                                  "Gesamtstunden (Master)", 
                                                  IR, 
                                                  4, 
                                                  0x3b, 
                                                  i, 
                                                  -1, 
                                                  0, 
                                                  1, 
                                                  0, 
                                                  0, 
                                                  0, 
                                                  "", 
                                                  0, 
                                                  0
                                              };
            this.anzeigen.Rows.Add(this.row);
            i++;
            // The third row, labelled Slave, is added for every pump type, including pumps that
            // are not a Doublepump.
            this.row = this.anzeigen.NewRow();
            this.row.ItemArray = new object[] { 
                                                  null, 
                                                  0x1c, 
                                                  1, 
                                                  0x36, 
                                                  2, 
                                                  1, 
                                                  0, 
                                                  0, 
                                                  1, 
                                                  2, 
                                                  2, 
                                                  2, 
                                                  "Gesamtstunden (Slave)", 
                                                  "211", 
                                                  4, 
                                                  0x3b, 
                                                  i, 
                                                  -1, 
                                                  1, 
                                                  1, 
                                                  0, 
                                                  0, 
                                                  0, 
                                                  "", 
                                                  0, 
                                                  0
                                              };
            this.anzeigen.Rows.Add(this.row);
            i++;
            // At this point i equals RowIndex plus three, one step past the last number written.
            return i;
        }
    }
}
