/*
 * Builds the rows of the anzeigen table for one pump configuration by appending fixed 26-value
 * arrays, in a set order, through the shared row member. Which rows appear depends on CANPumptype,
 * CANRegelart, InterfaceModule and two values read from corePump, so those must hold the wanted
 * configuration before the call. One counter, i, runs through every append: its current value is
 * written into each row and, at the end, into insterted_columns, which is also returned. Rows fall
 * into groups by the second value of each array, from measured values per pump up to
 * interface-module rows and a closing row added in every case.
 */
using System;
using ServiceTool.Util;
using WeifenLuo.WinFormsUI.Docking;

namespace ServiceTool.Core
{
    internal partial class DataSets : IDisposable
    {
        /// <summary>
        /// Returns the number of rows this call appended, not the table's total; anzeigen is not
        /// cleared first, so earlier rows stay and are not counted. Example: a single pump with
        /// nonzero CANRegelart, an Analog module and a revision below 1.01 gets 8 measured rows, 8
        /// common rows, 2 Extern rows, one Fehler and one Fehlertyp row, and then the later groups,
        /// ending with i at 42.
        /// </summary>
        private int FillAnzeigenDataTableIRFast()
        {
            // i is the zero-based position of the next row among those this call adds; it goes
            // into the seventeenth value of each array before the increment, so the rows carry 0,
            // 1, 2 and so on in the order they are added.
            int i = 0;
            // s and svar are set just before each H soll row; s1 is only set on the Fehlertyp path
            // for revisions of 1.01 and above.
            string s;
            int svar;
            string s1;
            // Only SinglePumpe and Doublepump get measured-value rows; any other CANPumptype goes
            // straight to the common rows with i still 0.
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                // Hsoll Kennziffer 85 Geber
                svar = 4;
                // s starts as "85" and becomes "86" when CANRegelart is zero; svar ends as 4 on
                // both paths.
                s = "85";
                if (CANRegelart == 0)
                {
                    svar = 4;
                    s = "86";
                }
                //H soll
                row = anzeigen.NewRow();
                // Every array holds 26 values in column order; setting ItemArray with more values
                // than the table has columns throws, and the leading null leaves the first column
                // at its default or generated value instead of setting it. In this single-pump row
                // s goes into the fourteenth slot and svar into the sixteenth.
                row.ItemArray = (new object[] { null, 0, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", s, 4, svar, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Exactly one of H ist and N ist follows H soll here, so the single-pump block is
                // always 8 rows: H soll, H ist or N ist, Q, P1, I Phase, U Phase, W and T Medium.
                if (CANRegelart != 0)
                {
                    //H ist
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 0, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                else
                {
                    // N ist
                    row = anzeigen.NewRow();
                    // N ist uses 1 as its fifth value and 1 rather than 0.1 as its ninth, so it
                    // differs from H ist in more than the fourth value and label.
                    row.ItemArray = (new object[] { null, 0, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, i, -1, 0, 1, 3000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // Q
                row = anzeigen.NewRow();
                // Q appears only in the single-pump block and in block three of the double pump,
                // never in the master or slave blocks.
                row.ItemArray = (new object[] { null, 0, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, i, -1, 0, 1, 10, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // P1
                row = anzeigen.NewRow();
                // uint.MaxValue is boxed as a uint while the other limits in these arrays are
                // boxed ints, so the sixth column has to be of a type that can store both; the
                // same holds for the I Phase and W rows.
                row.ItemArray = (new object[] { null, 0, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // I Phase
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 0, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // U Phase
                row = anzeigen.NewRow();
                // U Phase uses the same fourth value, 8338, in the single-pump row and in both
                // double-pump blocks; only the fifth value, 1 here and in the master block, 2 in
                // the slave block, and the label change.
                row.ItemArray = (new object[] { null, 0, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, i, -1, 0, 1, 230, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // W
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 0, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // T Medium
                row = anzeigen.NewRow();
                // T Medium is the only measured-value row with a nonzero eighth value, 273, and it
                // appears in the same form in block three of the double pump.
                row.ItemArray = (new object[] { null, 0, 1, 8352, 0, 65535, 0, 273, 0.1, 2, 2, 2, "T Medium", "91", 3, 16, i, -1, 0, 1, 2900, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            else if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                // Hsoll Kennziffer 85 Geber
                svar = 4;
                s = "85";
                if (CANRegelart == 0)
                {
                    svar = 4;
                    s = "86";
                }
                //H soll
                row = anzeigen.NewRow();
                // Double-pump rows with second value 1 come first; H soll and H ist here keep 0 as
                // their fifth value, while the P1, I Phase, U Phase and W rows of this block use
                // 1.
                row.ItemArray = (new object[] { null, 1, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", s, svar, 0, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // The two separate CANRegelart tests add H ist when it is nonzero and N ist when
                // it is zero, so block one has six rows either way: H soll, one of those two, P1,
                // I Phase, U Phase and W.
                if (CANRegelart != 0)
                {
                    //H ist
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 1, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                if (CANRegelart == 0)
                {
                    // N ist
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 1, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, i, -1, 0, 1, 3000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // P1
                row = anzeigen.NewRow();
                // P1, I Phase and W here use 8339, 8340 and 8468 instead of the single-pump 8336,
                // 8337 and 8467, with fifth value 1; the slave rows below reuse these fourth
                // values with fifth value 2, so the pair of fourth and fifth values separates
                // master from slave.
                row.ItemArray = (new object[] { null, 1, 1, 8339, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Master)", "92", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // I Phase
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 1, 1, 8340, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Master)", "93", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // U Phase
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 1, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Master)", "94", 3, 14, i, -1, 0, 1, 230, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // W
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 1, 1, 8468, 1, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Master)", "95", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;

                // Hsoll Kennziffer 85 Geber
                svar = 4;
                s = "85";
                if (CANRegelart == 0)
                {
                    svar = 4;
                    s = "86";
                }
                //H soll
                row = anzeigen.NewRow();
                // The label here has a trailing space, "H soll ", so it is not string-equal to the
                // other H soll labels.
                row.ItemArray = (new object[] { null, 2, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll ", s, svar, 0, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                if (CANRegelart != 0)
                {
                    //H ist
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 2, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                if (CANRegelart == 0)
                {
                    // N ist
                    row = anzeigen.NewRow();
                    // In block two only N ist carries the Slave suffix and fifth value 2; H ist
                    // keeps fifth value 0 and the same label as in block one.
                    row.ItemArray = (new object[] { null, 2, 1, 8323, 2, 65535, 0, 0, 1, 2, 2, 2, "N ist (Slave)", "88", 3, 5, i, -1, 0, 1, 3000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // P1
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 2, 1, 8339, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Slave)", "97", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // I Phase
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 2, 1, 8340, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Slave)", "98", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 });

                anzeigen.Rows.Add(row);
                i++;
                // U Phase
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 2, 1, 8338, 2, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Slave)", "99", 3, 14, i, -1, 0, 1, 230, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // W
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 2, 1, 8468, 2, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Slave)", "100", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;

                // Block three adds H soll and H ist only when CANRegelart is nonzero, and this H
                // soll uses the fixed "85", 4 and 4 instead of s and svar. Block three is then 7
                // rows with a nonzero CANRegelart and 5 with zero, so the whole double-pump
                // section is 19 or 17 rows.
                if (CANRegelart != 0)
                {
                    //H soll
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 3, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", "85", 4, 4, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                    //H ist
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 3, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, i, -1, 0, 1, 5000, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }
                // Q
                row = anzeigen.NewRow();
                // From here block three repeats the single-pump Q, P1, I Phase, W and T Medium
                // rows with second value 3, leaving out U Phase.
                row.ItemArray = (new object[] { null, 3, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, i, -1, 0, 1, 10, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // P1
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 3, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, i, -1, 0, 1, 100000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // I Phase
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 3, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, i, -1, 0, 1, 2000, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // W
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 3, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, i, -1, 0, 1, 20, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // T Medium
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 3, 1, 8352, 0, 65535, 0, 273, 0.1, 2, 2, 2, "T Medium", "91", 3, 16, i, -1, 0, 1, 2900, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Pumpe
            row = anzeigen.NewRow();
            // Rows with second value 4 are added for every configuration, starting with these
            // eight: Pumpe, Betriebsart, Schlüssel, Betriebsbereit, Betriebsbereit (Slave),
            // Master, Slave and IF-Modul.
            row.ItemArray = (new object[] { null, 4, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe", "4", 2, 40, i, 1, 0, 0, 1, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Betriebsart
            row = anzeigen.NewRow();
            // Betriebsart shares fourth value 8272 with several rows of the next group; the
            // eighteenth value keeps them apart, 6 here, and 0 on Untere Regelgrenze up to 5 on H
            // ermittelbar.
            row.ItemArray = (new object[] { null, 4, 1, 8272, 0, 1, 0, 1, 1, 2, 2, 2, "Betriebsart", "103", 2, 42, i, 6, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Schlüssel
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 4, 1, 8795, 0, 1, 0, 0, 1, 2, 2, 2, "Schlüssel", "72", 2, 44, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Betriebsbereit
            string id;
            // Every type other than SinglePumpe, not just Doublepump, gets "105".
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                id = "104";
            }
            else
            {
                id = "105";
            }
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 4, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit", id, 2, 43, i, 0, 0, 0, 3, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Betriebsbereit (Slave)
            row = anzeigen.NewRow();
            // Betriebsbereit and its Slave row match in every value except the label, the
            // fourteenth value, the counter and the eighteenth and nineteenth values, which are 0
            // and 0 against 1 and 1.
            row.ItemArray = (new object[] { null, 4, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit (Slave)", "106", 2, 43, i, 1, 1, 0, 3, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Master
            row = anzeigen.NewRow();
            // Master and Slave likewise share 8995 and differ, besides label, fourteenth value and
            // counter, only in the eighteenth value, 0 and 1.
            row.ItemArray = (new object[] { null, 4, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Master", "110", 2, 48, i, 0, 1, 0, 255, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Slave
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 4, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Slave", "111", 2, 48, i, 1, 1, 0, 255, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // InterfaceModul
            row = anzeigen.NewRow();
            // IF-Modul is added for every InterfaceModule value, including one that matches none
            // of the module tests further down.
            row.ItemArray = (new object[] { null, 4, 1, 8310, 0, 6, 0, 0, 1, 2, 2, 2, "IF-Modul", "102", 2, 49, i, -1, 0, 0, 2, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Extern Aus and Extern Min are added only for an Analog module and share 8266, with
            // eighteenth values 1 and 3.
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                // Extern Aus
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 4, 1, 8266, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Aus", "108", 2, 44, i, 1, 0, 0, 1, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Extern Min
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 4, 1, 8266, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Min", "109", 2, 44, i, 3, 0, 0, 1, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Fehler (EP/Master)
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                // id is reused from the Betriebsbereit row: "23" for a single pump, "112" for
                // every other type.
                id = "23";
            }
            else
            {
                id = "112";
            }
            row = anzeigen.NewRow();
            // Both error rows use 8386, with fifth value 1 on this row and 2 on the slave row.
            row.ItemArray = (new object[] { null, 4, 1, 8386, 1, 255, 0, 0, 1, 2, 2, 2, "Fehler (EP/Master)", id, 2, 45, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // The slave error row is added for every type other than SinglePumpe, including a type
            // that is neither single nor double, which then gets it without any measured rows
            // above.
            if (CANPumptype != PumpEnums.CANPumptype.SinglePumpe)
            {
                // Fehler Slave
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 4, 1, 8386, 2, 255, 0, 0, 1, 2, 2, 2, "Fehler Slave", "113", 2, 45, i, -1, 1, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // The revision decides between one Fehlertyp row that reuses the Pumpe row's 8274 and
            // two rows on 8388; a revision stored as 1.01f is not below the literal and takes the
            // two-row path.
            if (corePump.PumpRevisionNumber < 1.01f)
            {
                // Fehlertyp
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 4, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", "114", 2, 51, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            else
            {
                // Fehlertyp
                s1 = "114";
                // s1 becomes "340" only for Doublepump; a single pump and any other type keep
                // "114". The following "Errortype Slave" row is added for every pump type on this
                // path, unlike the Fehler Slave row above.
                if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
                {
                    s1 = "340";
                }
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 4, 1, 8388, 1, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", s1, 2, 65, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Fehlertyp
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 4, 1, 8388, 2, 255, 0, 0, 1, 2, 2, 2, "Errortype Slave", "341", 2, 65, i, -1, 1, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Untere Regelgrenze
            row = anzeigen.NewRow();
            // Group 5 rows all use 8272 except Drehrichtung, on 8292, and Displayorientierung, on
            // 8797; among the 8272 rows the eighteenth value runs from 0 to 5 without repeats.
            row.ItemArray = (new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Untere Regelgrenze", "115", 2, 43, i, 0, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Obere Regelgrenze
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Obere Regelgrenze", "116", 2, 43, i, 1, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // The Analog-only rows fill eighteenth values 2 and 3; CAN and PLR add rows with the
            // same labels and values later in group 6 instead, and since InterfaceModule has one
            // value per call, at most one such pair is added.
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                // Sollwert außerhalb Grenzen
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, i, 2, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Soll-Istabweichung
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, i, 3, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Q ermittelbar
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Q ermittelbar", "119", 2, 55, i, 4, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // H ermittelbar
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 5, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "H ermittelbar", "120", 2, 55, i, 5, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Drehrichtung
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 5, 1, 8292, 0, 1, 0, 0, 1, 2, 2, 2, "Drehrichtung", "121", 2, 52, i, 0, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Drehrichtung
            row = anzeigen.NewRow();
            // The two Drehrichtung rows are identical, label and "121" included, except for the
            // counter and the eighteenth and nineteenth values, 0 and 0 against 1 and 1.
            row.ItemArray = (new object[] { null, 5, 1, 8292, 0, 1, 0, 0, 1, 2, 2, 2, "Drehrichtung", "121", 2, 52, i, 1, 1, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Displayorientierung
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 5, 1, 8797, 0, 1, 0, 0, 1, 2, 2, 2, "Displayorientierung", "122", 2, 53, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Pumpenart
            row = anzeigen.NewRow();
            // Group 7 starts here for every configuration; 0-10V and SBM inside it are the
            // Analog-only rows.
            row.ItemArray = (new object[] { null, 7, 1, 8302, 0, 6, 0, 1, 1, 2, 2, 2, "Pumpenart", "123", 2, 46, i, -1, 0, 0, 1, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Regelung
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 7, 1, 8257, 0, 255, 0, 0, 1, 2, 2, 2, "Regelung", "53", 2, 47, i, -1, 0, 0, 6, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                // 0-10V
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 7, 1, 8757, 0, 1, 0, 0, 1, 2, 2, 2, "0-10V", "", 2, 44, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Auto Nacht
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 7, 1, 8745, 0, 1, 0, 1, 1, 2, 2, 2, "Auto Nacht", "73", 2, 48, i, -1, 0, 0, 1, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Doppelpumpenbetrieb
            row = anzeigen.NewRow();
            // Doppelpumpenbetrieb is added for single pumps as well, since no pump-type test
            // surrounds it.
            row.ItemArray = (new object[] { null, 7, 1, 8981, 0, 1, 0, 0, 1, 2, 2, 2, "Doppelpumpenbetrieb", "81", 2, 60, i, -1, 1, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // SSM
            row = anzeigen.NewRow();
            // SSM and SBM share 8304 and differ in the eighteenth value, 0 and 1.
            row.ItemArray = (new object[] { null, 7, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SSM", "", 2, 44, i, 0, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                // SBM
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 7, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SBM", "", 2, 44, i, 1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Lokalbetrieb
            row = anzeigen.NewRow();
            // The 8278 rows are spread over several groups and conditions with eighteenth values 0
            // LON/PLR geregelt, 1 Busklemmen, 2 Bus-Sollwertvorgabe, 3 Bus-Regelungsartvorgabe, 4
            // Lokalbetrieb, 5 Pumpenklemmen, 6 Externe Sollwertvorgabe and 7 Intern geregelt, so
            // no two of them share a value.
            row.ItemArray = (new object[] { null, 7, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, i, 4, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Pumpentauschintervall
            row = anzeigen.NewRow();
            // Group 8 holds these two interval rows for every configuration and two more for an
            // Analog module.
            row.ItemArray = (new object[] { null, 8, 1, 8994, 0, 1, 0, 0, 1, 2, 2, 2, "Pumpentauschintervall", "126", 2, 7, i, -1, 1, 1, 24, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // Pumpenkickintervall
            row = anzeigen.NewRow();
            // Pumpenkickintervall is the group-8 row with 1 as its seventh value and 1 as its
            // fifteenth, where the others use 0 and 2.
            row.ItemArray = (new object[] { null, 8, 1, 8785, 0, 127, 1, 0, 1, 2, 2, 2, "Pumpenkickintervall", "127", 1, 7, i, -1, 0, 1, 24, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                // Pumpenklemmen
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 8, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpenklemmen", "130", 2, 44, i, 5, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Externe Sollwertvorgabe
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 8, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Externe Sollwertvorgabe", "136", 2, 44, i, 6, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // The CAN block adds 15 rows with second value 6: one address row, then Busstatus
            // through Pump location.
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                // CAN-Adresse
                if (corePump.PumpActivateIfModuleAddress > 0)
                {
                    // Only a revision exactly equal to 1 gets 1 in the fifteenth slot; every other
                    // revision, just above or below 1 included, gets 4.
                    if (corePump.PumpRevisionNumber == 1)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = (new object[] { null, 6, 1, 9240, 1, 64, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 1, 70, i, -1, 0, 1, 1, 0, 0, "", 0, 0 });
                        anzeigen.Rows.Add(row);
                        i++;
                    }
                    else
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = (new object[] { null, 6, 1, 9240, 1, 64, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 4, 70, i, -1, 0, 1, 1, 0, 0, "", 0, 0 });
                        anzeigen.Rows.Add(row);
                        i++;
                    }
                }
                else
                {
                    // CAN-Adresse
                    row = anzeigen.NewRow();
                    row.ItemArray = (new object[] { null, 6, 1, 9216, 0, 64, 0, 1, 1, 2, 2, 2, "CAN-Adresse", "124", 2, 70, i, -1, 0, 1, 1, 0, 0, "", 0, 0 });
                    anzeigen.Rows.Add(row);
                    i++;
                }

                // Busstatus
                row = anzeigen.NewRow();
                // Busstatus shares 8276 with Module Auto Safety below and with the PLR row
                // Externes Sensor; their eighteenth values are 0, 1 and 3.
                row.ItemArray = (new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Busstatus", "107", 2, 44, i, 0, 0, 0, 1, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Sollwert außerhalb Grenzen
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, i, 2, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, i, 3, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Busklemmen
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Busklemmen", "133", 2, 44, i, 1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Bus-Sollwertvorgabe
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, i, 2, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Bus-Regelungsartvorgabe
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, i, 3, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Autobetrieb
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9219, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Autobetrieb", "131", 2, 8, i, -1, 0, 1, 5, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Module Auto Safety
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Module Auto Safety", "128", 2, 44, i, 1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value A
                row = anzeigen.NewRow();
                // Value A, C, E and F share 9243 and use fifth values 1 to 4 with "368" to "371";
                // the Modbus and BACnet block maps the same fifth values and strings to the labels
                // A, C, D and E.
                row.ItemArray = (new object[] { null, 6, 1, 9243, 1, 255, 0, 0, 1, 2, 2, 2, "Value A", "368", 2, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value C
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 2, 255, 0, 0, 1, 2, 2, 2, "Value C", "369", 2, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value E
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 3, 255, 0, 0, 1, 2, 2, 2, "Value E", "370", 2, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value F
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 4, 255, 0, 0, 1, 2, 2, 2, "Value F", "371", 2, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Pump function
                row = anzeigen.NewRow();
                // In the CAN block Pump function and Pump location use 7 as their fifteenth value
                // and 0 as their sixteenth; the Modbus and BACnet copies use 54 there.
                row.ItemArray = (new object[] { null, 6, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2, "Pump function", "389", 7, 0, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Pump location
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2, "Pump location", "390", 7, 0, i, -1, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;

            }
            // PLR adds four rows, including its own copies of the Sollwert außerhalb Grenzen and
            // Soll-Istabweichung rows with the same values as the CAN copies.
            if (InterfaceModule == PumpEnums.InterfaceModule.PLR)
            {
                // LON/PLR geregelt
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR geregelt", "132", 2, 44, i, 0, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Externes Sensor
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Externes Sensor", "129", 2, 44, i, 3, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Sollwert außerhalb Grenzen
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, i, 2, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, i, 3, 0, 0, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }

            // Modbus and BACnet add the same seven rows: an address row on 9240, four rows on 9243
            // and the two pump rows.
            if (InterfaceModule == PumpEnums.InterfaceModule.Modbus || InterfaceModule == PumpEnums.InterfaceModule.BACnet )
            {
                // IF Modul adress
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9240, 1, 255, 0, 0, 1, 2, 2, 2, "IF Modul adress", "364", 2, 0, i, -1, 0, 1, 0, 0, 0, 0, 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value A
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 1, 255, 0, 0, 1, 2, 2, 2, "Value A", "368", 2, 40, i, -1, 0,1, 0, 0, 0, 0, 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value C
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 2, 255, 0, 0, 1, 2, 2, 2, "Value C", "369", 2, 40, i, -1, 0,1, 0, 0, 0, 0, 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value D
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 3, 255, 0, 0, 1, 2, 2, 2, "Value D", "370", 2, 40, i, -1, 0,1, 0, 0, 0, 0, 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Value E
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 9243, 4, 255, 0, 0, 1, 2, 2, 2, "Value E", "371", 2, 40, i, -1, 0,1, 0, 0, 0, 0, 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Pump function
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2, "Pump function", "389", 7, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
                // Pump location
                row = anzeigen.NewRow();
                row.ItemArray = (new object[] { null, 6, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2, "Pump location", "390", 7, 54, i, -1, 0, 1, 0, 0, 0, "", 0, 0 });
                anzeigen.Rows.Add(row);
                i++;
            }
            // Intern geregelt is added for every configuration and always last, so it carries the
            // highest counter value written by this call.
            row = anzeigen.NewRow();
            row.ItemArray = (new object[] { null, 6, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Intern geregelt", "137", 2, 44, i, 7, 0, 0, 0, 0, 0, "", 0, 0 });
            anzeigen.Rows.Add(row);
            i++;
            // After the last increment i equals the number of rows added; it is stored in
            // insterted_columns before being returned, so the field and the return value match.
            insterted_columns = i;
            return insterted_columns;
        }

    }
}
