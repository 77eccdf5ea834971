/*
 * Fills the anzeigen table with a fixed, ordered list of 34 rows, each built with NewRow, given a
 * 26-value ItemArray and then attached with Rows.Add. Two class members are shared by every block:
 * the anzeigen table, which supplies the schema for NewRow, and the row field, which is reassigned
 * for each block and still holds the last added row after the method returns. A local counter
 * stamps each row with its index in the seventeenth array slot and is raised after every Add. The
 * caller uses the returned next free index to chain further fills. The first five rows carry 35 in
 * the second slot and the remaining 29 carry 40.
 */
using System;
using System.Data;


#pragma warning disable 1591

namespace ServiceTool.Core {
    internal partial class DataSets : IDisposable
    {
        /// <summary>
        /// Appends a fixed list of developer rows to the display table and returns the index one
        /// past the last row written. The table must already exist with its columns set up before
        /// this is called, otherwise NewRow throws. Each row stores its own index, so the caller
        /// passes the first free index and continues from the returned value. Example: called with
        /// 10, this writes rows 10 through 43 (34 rows) and returns 44.
        /// </summary>
        private int FillDeveloperDataAnzeigenSlow(int RowIndex)
        {
            // A working copy of the start index. It is increased once after every Add, so at any
            // point it is the index the next row will get.
            int Rowindex = RowIndex;

            // NewRow only builds a row that matches the table's schema. The row does not appear in
            // the table until Rows.Add is called, so filling ItemArray before the Add means the
            // table never holds a half-filled row.
            row = this.anzeigen.NewRow();

            // Every array in this method keeps the same 26-slot order: a null, the 35 or 40 value,
            // constants, two address bytes, the scale value in the ninth slot, the label in the
            // thirteenth, the format and sixteenth bytes, the row index, -1, two flag bytes and
            // the help text in the twenty-fourth slot. The null passes no value for the first
            // column, so that column keeps what the table gives a new row by default. ItemArray
            // throws if the array holds more values than the table has columns, and the row is
            // then never added.
            row.ItemArray = new object[] {
                            null,
                            35,
                            1,
                            (byte)226,
                            (byte)11,
                            (byte)255,
                            (byte)0,
                            (byte)0,
                            1,
                            3,
                            3,
                            (0x03),
                            "Pumpentyp",
                            "",
                            (byte)2,
                            (byte)0,
                            (Rowindex),
                            -1,
                            (byte)0,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // The row enters the table here, in call order, so the table order matches the order
            // of the blocks in this method. The counter is then increased so the next block writes
            // the next index.
            this.anzeigen.Rows.Add(row);
            // Rowindex was boxed into the array when the array was built, so raising it here does
            // not change the row just added. Called with 10, that row keeps 10 and the next block
            // reads 11. In the default unchecked context, a start of int.MaxValue would wrap the
            // counter to int.MinValue.
            Rowindex++;

            // This row carries a help text. It says the EEPROM is partly erased at the next
            // power-on of the module: operating hours counters, operating counters, the Q
            // histogram, consumption, error counters and error history are cleared. All settings
            // return to factory values. Production data such as production date, serial number,
            // pump type and manufacturer are kept. Where the help text is empty (""), the row
            // simply has no help text.
            row = this.anzeigen.NewRow();
            // Only the address pair 224/0 and the fifteenth slot (0 rather than 2) set this row
            // apart from the first one, apart from the label and help text. If the help text
            // column has a MaxLength, a string longer than that makes this assignment throw before
            // Add runs.
            row.ItemArray = new object[] {
                            null,
                            35,
                            1,
                            (byte)224,
                            (byte)00,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Eeprom löschen",
                            "",
                            (byte)0,
                            (byte)0,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "Dadurch wird der Inhalt des EEPROMS nach dem nächsten Einschalten des Moduls (Netzein) teilweise gelöscht. Es werden nur die Betriebsstundenzähler, die Betriebszähler, das Q-Histogramm, der Verbrauch, die Fehlerzähler und die Fehlerhistorie gelöscht. Zusätzlich werden alle Einstellwerte auf Werkseinstellung gesetzt. Alle Fertigungsdaten wie z.B. Fertigungsdatum, Seriennummer, Pumpentyp und Hersteller bleiben erhalten.",
                            0,0};
            // An exception from Add leaves the method before the counter moves. Rows added by
            // earlier blocks stay in the table, because nothing here removes them again.
            this.anzeigen.Rows.Add(row);
            // The counter has now moved twice, so with a start of 10 it reads 12 for the next
            // block.
            Rowindex++;

            // Shares its address pair with the "Hersteller" row further down but differs in the
            // second value and in several later flags. Searching by address alone can therefore
            // match more than one row.
            row = this.anzeigen.NewRow();
            // The fifteenth and sixteenth slots, 3 and 79, match the later "Hersteller" row
            // exactly. In the nineteenth and twentieth slots this row has 1 and 1, while that row
            // has 0 and 0.
            row.ItemArray = new object[] {
                            null,
                            35,
                            1,
                            (byte)226,
                            (byte)28,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Hersteller vorgeben",
                            "",
                            (byte)3,
                            (byte)79,
                            (Rowindex),
                            -1,
                            (byte)1,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 12.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // Uses a different first address byte from the rows around it. The address pair is
            // copied into the row as given, so it must match the pump exactly.
            row = this.anzeigen.NewRow();
            // The second address byte is 0 here, and the two flag bytes after -1 are 0 and 1, the
            // same as most rows below.
            row.ItemArray = new object[] {
                            null,
                            35,
                            1,
                            (byte)241,
                            (byte)0,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Drehzahl vorgeben",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // This is the fourth row added, index 13 for a start of 10.
            this.anzeigen.Rows.Add(row);
            // The counter now reads the start plus four.
            Rowindex++;

            // The address pair 246/1 belongs to this row alone in this method.
            row = this.anzeigen.NewRow();
            // This is the last row with 35 in the second slot. Every block after it changes that
            // value to 40 and otherwise keeps the same slot layout.
            row.ItemArray = new object[] {
                            null,
                            35,
                            1,
                            (byte)246,
                            (byte)1,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Drehzahlregler disable",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // This is the fifth row, index 14 for a start of 10, and the last one added with 35.
            this.anzeigen.Rows.Add(row);
            // The next block takes the start plus five.
            Rowindex++;

            // From here on, every row has 40 in the second position, while the rows above have 35.
            // The same address pair can appear under both values, as the two "Pumpentyp" rows do.
            row = this.anzeigen.NewRow();
            // The address byte 226 followed by a running second byte is shared by most of the rows
            // below. Here the pair is 226/1 and the sixteenth slot is 5.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)01,
                            (byte)255,
                            (byte)0,
                            (byte)0,
                            1,
                            3,
                            3,
                            (0x03),
                            "Drehzahl",
                            "",
                            (byte)3,
                            (byte)5,
                            (Rowindex),
                            -1,
                            (byte)0,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // This is the first row with 40, index 15 for a start of 10.
            this.anzeigen.Rows.Add(row);
            // The counter moves to the start plus six.
            Rowindex++;

            // The ninth value here is the double 0.001 instead of the int 1. The array therefore
            // mixes boxed int and double in that position, and the column type decides how each is
            // stored. Changing a scale factor means editing that position only.
            row = this.anzeigen.NewRow();
            // The pairing of 0.001 in the ninth slot with 13 in the sixteenth occurs in exactly
            // three rows: this one, "Strom in Bit (Slave)" and "Zwischenkreisstrom". A change to
            // one of them may need the same change in the other two.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)2,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            0.001,
                            3,
                            3,
                            (0x03),
                            "Strom in Bit",
                            "",
                            (byte)3,
                            (byte)13,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 16.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/3, which follows directly on from the previous row's 226/2.
            row = this.anzeigen.NewRow();
            // The sixteenth slot is 14, the same as in "Zwischenkreisspannung" further down. The
            // scale stays at the integer 1.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)3,
                            (byte)255,
                            (byte)0,
                            (byte)0,
                            1,
                            3,
                            3,
                            (0x03),
                            "Spannung in Bit",
                            "",
                            (byte)3,
                            (byte)14,
                            (Rowindex),
                            -1,
                            (byte)0,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 17.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/4.
            row = this.anzeigen.NewRow();
            // The sixteenth slot is 12, a value shared with "Leistung Motor" and "Leistung Motor
            // (Slave)".
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)4,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Zwischenkreisleistung",
                            "",
                            (byte)3,
                            (byte)12,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 18.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // Scale factor 0.1. The same factor is used for the module temperature row below.
            row = this.anzeigen.NewRow();
            // The sixteenth slot is 6 here and in "Modultemperatur" as well. The two rows differ
            // only in the second address byte (5 against 6) and the label.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)5,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            0.1,
                            3,
                            3,
                            (0x03),
                            "T medium",
                            "",
                            (byte)3,
                            (byte)6,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 19.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/6.
            row = this.anzeigen.NewRow();
            // The layout matches "T medium" slot for slot except for the address byte and the
            // label.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)6,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            0.1,
                            3,
                            3,
                            (0x03),
                            "Modultemperatur",
                            "",
                            (byte)3,
                            (byte)6,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 20.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/7, and the sixteenth slot is 0.
            row = this.anzeigen.NewRow();
            // The scale is the integer 1 and the flag bytes are 0 and 1, so this row follows the
            // most common pattern in the method.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)7,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Istwert H",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 21.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/8. The next row jumps to 226/10.
            row = this.anzeigen.NewRow();
            // Apart from the address byte and the label, this array is identical to the "Istwert
            // H" array.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)8,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Istwert Q",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 22.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/10, and no row in this method uses 226/9.
            row = this.anzeigen.NewRow();
            // The label holds the character ö. It is kept as written because DataTable string
            // columns store Unicode text.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)10,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Motorgröße",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 23.
            this.anzeigen.Rows.Add(row);
            Rowindex++;


            // Same address pair as the first "Pumpentyp" row but with 40 in the second position.
            // Both rows are added, so the table holds two rows with this label.
            row = this.anzeigen.NewRow();
            // Besides the second slot (40 against 35), the fifteenth slot also differs from the
            // earlier "Pumpentyp" row: 3 here against 2 there.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)11,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Pumpentyp",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 24.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // Slave counterpart of "Strom in Bit": it has the same scale and the same format byte.
            // It differs from the master row in the address byte and in the value written just
            // after the -1 entry.
            row = this.anzeigen.NewRow();
            // The address pair 226/14 is used only by this row. Its sixteenth slot of 13 groups it
            // with the two other 0.001 rows.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)14,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            0.001,
                            3,
                            3,
                            (0x03),
                            "Strom in Bit (Slave)",
                            "",
                            (byte)3,
                            (byte)13,
                            (Rowindex),
                            -1,
                            (byte)01,
                            (byte)01,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 25.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/15. The next row skips to 226/17.
            row = this.anzeigen.NewRow();
            // This row follows the common pattern: scale 1, sixteenth slot 0, and flag bytes 0 and
            // 1.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)15,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Nachtabsenkung",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 26.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/17.
            row = this.anzeigen.NewRow();
            // This is the third row with 0.001 and 13, after "Strom in Bit" and its slave row.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)17,
                            (byte)255,
                            (byte)0,
                            (byte)0,
                            0.001,
                            3,
                            3,
                            (0x03),
                            "Zwischenkreisstrom",
                            "",
                            (byte)3,
                            (byte)13,
                            (Rowindex),
                            -1,
                            (byte)0,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 27.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/18.
            row = this.anzeigen.NewRow();
            // The sixteenth slot of 14 matches "Spannung in Bit", and the scale is the integer 1.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)18,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Zwischenkreisspannung",
                            "",
                            (byte)3,
                            (byte)14,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 28.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The help text here and in the next row is a format hint shown to the user, not help
            // prose. The value after the -1 entry is 0 here, as in the other rows that also carry
            // a 0 in the value just before the first plain 0.
            row = this.anzeigen.NewRow();
            // The sixteenth slot is 76, and the next row uses 77 at address 226/21. Both the
            // address bytes and these values are consecutive.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)20,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Software Datum",
                            "",
                            (byte)3,
                            (byte)76,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)00,
                            0,
                            0,0,
                            "Tag.Monat",
                            0, 0};
            // With a start of 10, this row carries index 29.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/21.
            row = this.anzeigen.NewRow();
            // The twentieth slot is 0 here, as in "Software Datum". The short help text is stored
            // the same way as the long one in the "Eeprom löschen" row.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)21,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Software Jahr",
                            "",
                            (byte)3,
                            (byte)77,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)00,
                            0,
                            0,0,
                            "Jahr",
                            0,0};
            // With a start of 10, this row carries index 30.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/23, and the next row takes 226/24.
            row = this.anzeigen.NewRow();
            // This row follows the common pattern with scale 1 and sixteenth slot 0.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)23,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "ADC Ergebnis",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 31.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/24. The sixteenth slot of 12 matches
            // "Zwischenkreisleistung".
            row = this.anzeigen.NewRow();
            // The slave variant that follows differs from this array in the address byte, the
            // label and the nineteenth slot.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)24,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Leistung Motor",
                            "",
                            (byte)3,
                            (byte)12,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 32.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The nineteenth slot is 1 in exactly four rows: the three labelled "(Slave)" and
            // "Hersteller vorgeben". Every other row has 0 there.
            row = this.anzeigen.NewRow();
            // The address pair is 226/25, one past the master row's 226/24.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)25,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Leistung Motor (Slave)",
                            "",
                            (byte)3,
                            (byte)12,
                            (Rowindex),
                            -1,
                            (byte)01,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 33.
            this.anzeigen.Rows.Add(row);
            Rowindex++;
           
            // This row and the "0-10V" row below use the same address pair. They differ in the
            // label, the format byte and the trailing flags, so both entries are kept as separate
            // rows.
            row = this.anzeigen.NewRow();
            // The scale is 0.1, the sixteenth slot is 1 and the nineteenth slot is 1, matching the
            // other "(Slave)" rows in that slot.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)26,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            0.1,
                            3,
                            3,
                            (0x03),
                            "Differenzdruck (Slave)",
                            "",
                            (byte)3,
                            (byte)01,
                            (Rowindex),
                            -1,
                            (byte)1,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 34.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // This row repeats the address pair 226/26 just added.
            row = this.anzeigen.NewRow();
            // The sixteenth slot is 78. The twentieth slot is 0 only in the rows whose sixteenth
            // slot is 76, 77, 78, 79 or 80, except for "Hersteller vorgeben", which has 79 and a 1
            // there.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)26,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            0.1,
                            3,
                            3,
                            (0x03),
                            "0-10V",
                            "",
                            (byte)3,
                            (byte)78,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)00,
                            0,
                            0,0,
                            "",0,0};
            // With a start of 10, this row carries index 35. It sits directly after its partner
            // with the same address.
            this.anzeigen.Rows.Add(row);
            Rowindex++;


            // The address pair 226/28 also appears in the "Hersteller vorgeben" row, which has 35
            // in the second slot.
            row = this.anzeigen.NewRow();
            // The fifteenth and sixteenth slots (3, 79) match "Hersteller vorgeben". The flag
            // bytes here are 0 and 0.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)28,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Hersteller",
                            "",
                            (byte)3,
                            (byte)79,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)00,
                            0,
                            0,0,
                            "",0,0};
            // With a start of 10, this row carries index 36.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair jumps to 226/35. The next row leaves the 226 group.
            row = this.anzeigen.NewRow();
            // This row follows the common pattern with scale 1, sixteenth slot 0 and flags 0 and
            // 1.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)35,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "PLR Pumpentyp",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 37.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The first address byte is 242, one of the few rows outside the 226 group along with
            // 224, 241, 243 and 246.
            row = this.anzeigen.NewRow();
            // The label is stored as written. It is compared and shown exactly as this string
            // holds it.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)242,
                            (byte)00,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Serienummer",
                            "",
                            (byte)3,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",0,0};
            // With a start of 10, this row carries index 38.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // Unlike the neighbouring rows, this one carries 0 in the first byte after the empty
            // string and 0 in both flag bytes following the -1 entry.
            row = this.anzeigen.NewRow();
            // The address pair is 243/0, and the sixteenth slot is 80, the highest value in that
            // slot in this method.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)243,
                            (byte)0,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Fertigungsdatum",
                            "",
                            (byte)0,
                            (byte)80,
                            (Rowindex),
                            -1,
                            (byte)0,
                            (byte)0,
                            0,
                            0,0,
                            "",0, 0};
            // With a start of 10, this row carries index 39.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The help text lists the accepted combined values for this byte as given, and the
            // format byte is 2 instead of 3. The four rows from here to the end share that format
            // byte.
            row = this.anzeigen.NewRow();
            // The address pair is 226/51, back in the 226 group after the 242 and 243 rows.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)51,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Infobyte",
                            "",
                            (byte)2,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "1: ICT, 3: ICT+FT1, 7: ICT+F1+F2",
                            0,0};
            // With a start of 10, this row carries index 40.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/53, and no row here uses 226/52.
            row = this.anzeigen.NewRow();
            // The format byte is 2, as in the other rows of this closing group, and the help text
            // is empty.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)53,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Optionsschnittstelle",
                            "",
                            (byte)2,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this row carries index 41.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // The address pair is 226/54.
            row = this.anzeigen.NewRow();
            // This array differs from the previous one only in the address byte and the label.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)54,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Drehgeber",
                            "",
                            (byte)2,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0, 0,
                            "",
                            0, 0};
            // With a start of 10, this row carries index 42.
            this.anzeigen.Rows.Add(row);
            Rowindex++;

            // Last row. After its Add, the counter already points past it.
            row = this.anzeigen.NewRow();
            // The address pair is 226/55. The label holds the character ß, which is stored
            // unchanged as Unicode text.
            row.ItemArray = new object[] {
                            null,
                            40,
                            1,
                            (byte)226,
                            (byte)55,
                            (byte)255,
                            (byte)00,
                            (byte)00,
                            1,
                            3,
                            3,
                            (0x03),
                            "Kurzschlußerkennung",
                            "",
                            (byte)2,
                            (byte)00,
                            (Rowindex),
                            -1,
                            (byte)00,
                            (byte)1,
                            0,
                            0,0,
                            "",
                            0,0};
            // With a start of 10, this last row carries index 43. The row field keeps pointing at
            // it after the method returns.
            this.anzeigen.Rows.Add(row);
            // The final increment makes the result exactly the start plus 34.
            Rowindex++;
            // The returned index is the next free one, never the index of the last row written. A
            // caller that adds more rows must start from this value, or two rows will carry the
            // same index.
            return Rowindex;
        }
    }
}

#pragma warning restore 1591
