/*
 * Two helpers for a Windows Forms command screen: one loads '#'-separated command lines from a
 * file into a Hashtable and shows each new entry in a ComboBox and a ListView, the other validates
 * an address range typed into two text boxes.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace ServiceTool.GUI_Forms
{
    class TL_SpecialCommandHelper
    {


        /// <summary>
        /// Importieren der Befehlsliste
        /// </summary>
        public static bool LeseDateiEin(string FileName, Hashtable ht, ComboBox cb, ListView lv)
        {
            // Opened outside the try, so a missing file throws to the caller instead of returning
            // false.
            StreamReader DateiLeser = new StreamReader(FileName, Encoding.Default); //Datei...
            try
            {
                while (!DateiLeser.EndOfStream)//alle einlesen...
                {
                    string s = DateiLeser.ReadLine();
                    AddData2HashTable(s,ht, cb, lv);
                }
                DateiLeser.DiscardBufferedData();
                DateiLeser.Close();
            }
            catch
            {
                DateiLeser.Close();
                return false;
            }
            return true;
        }

        //  befehl#COMMANDO
        private static void AddData2HashTable(string data, Hashtable ht, ComboBox cb, ListView lv)
        {
            string S = data;
            // Only the first two parts count: for "a#b#c" the key is "a" and the text "b"; a line
            // with no text after '#' is skipped.
            string[] SZeile = S.Split('#');
            if (SZeile.Length < 2 || SZeile[1].Equals(string.Empty) || SZeile[1].Equals(""))
            { return; }
            try
            {
                // A repeated key keeps its first text and only shows a message.
                if (!ht.ContainsKey(SZeile[0]))
                {
                    ht.Add(SZeile[0], SZeile[1]);
                    cb.Items.Add(SZeile[1]);
                    lv.Items.Add(SZeile[1]);
                }
                else
                {
                    MessageBox.Show("Der Befehl " + SZeile[0] + " - " + SZeile[1] + "\r\nist schon in der Liste vorhanden.", "IR-Modul");
                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message.ToString(), "IR-Modul");
            }
        }

        public static bool CheckAddressRange(TextBox tbStart, TextBox tbEnd, ref int StartAdress, ref int EndAdress)
        {
            bool bResult = false;

            if (!tbStart.Text.Equals("") && !tbEnd.Text.Equals(""))//eintreag vorhanden?
            {
                // Non-numeric text throws FormatException to the caller; an odd start such as 3
                // leaves both refs unchanged.
                if (Convert.ToInt32(tbStart.Text) % 2 == 0) // überprüfen ob zahl gerade ist
                {
                    StartAdress = Convert.ToInt32(tbStart.Text);
                    EndAdress = Convert.ToInt32(tbEnd.Text);
                    // Equal bounds fail: 4 and 4 reach the refs yet the result is false.
                    if (StartAdress < EndAdress) // kleiner als end?
                    {
                        bResult = true;
                    }
                }
            }
            return bResult;
        }




    }
}
