/*
 * Supports a data-fetch loop that drives a ToolStripProgressBar and formats the values it reads.
 * ReInitToolStripProgressBar sets the bar's Maximum from the parameter count before a fetch, and
 * CountUpProgressBar then advances the bar by one per step without passing Maximum. ReInit sets
 * only Maximum and leaves Value alone, so resetting Value is up to the caller. GetDecimalPlaces
 * chooses a numeric format string and the matching decimal count for showing one parameter's
 * value.
 */
using System;
using System.Windows.Forms;
using ServiceTool.Util;

namespace ServiceTool.Core
{
    class GetDataHelpers
    {
        /// <summary>
        /// A null progressbar makes this a no-op. Otherwise parameters must be non-null and
        /// non-empty, because element 0 is read. Only when that element is in GUIFolderID 25 is
        /// corePump consulted and a fixed extra added: IRFast links use CANPumptype (+32 for a
        /// double pump, +16 otherwise), and other links use Pumpentype (+52 or +36). For example,
        /// 10 parameters on a non-IRFast link with a double pump give a Maximum of 62. A null first
        /// entry or any other folder gives Length + 1.
        /// </summary>
        public static void ReInitToolStripProgressBar(Parameter[] parameters, ToolStripProgressBar progressbar, CorePump corePump)
        {
            if (progressbar != null)
            {
                if (parameters[0] != null)
                {
                    //Check if Data from main Page
                    if (parameters[0].GUIFolderID == 25)
                    {
                        if (corePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRFast)
                        {
                            if (corePump.CANPumptype == PumpEnums.CANPumptype.Doublepump)
                                progressbar.Maximum = parameters.Length + 32;
                            else
                                progressbar.Maximum = parameters.Length + 16;
                        }
                        else
                        {
                            if (corePump.Pumpentype == PumpEnums.Pumptype.Doublepump)
                                progressbar.Maximum = parameters.Length + 52;
                            else
                                progressbar.Maximum = parameters.Length + 36;
                        }
                    }
                    else
                    {
                        progressbar.Maximum = parameters.Length + 1;
                    }
                }
                else
                    progressbar.Maximum = parameters.Length + 1;
            }
        }
              

        /// <summary>
        /// Value stops at Maximum, so surplus calls are ignored instead of reaching the ProgressBar
        /// setter, which rejects values above Maximum.
        /// </summary>
        public static void CountUpProgressBar(ToolStripProgressBar progressbar)
        {
            if (progressbar != null && progressbar.Value < progressbar.Maximum)
            {
                progressbar.Value = progressbar.Value + 1;
            }
        }

        /// <summary>
        /// Decimal place assignment for some parameters
        /// </summary>
        /// <param name="prm">parameter to evaluate</param>
        /// <param name="listViewresult">value of the parameter to evaluate</param>
        /// <returns>string for decimal place reduction</returns>
        public static string GetDecimalPlaces(Parameter prm, double listViewresult, ref int nachkommastellen)
        {
            // The default is one decimal. The checks below run in sequence and each match
            // overwrites both outputs, so the last match wins, and nachkommastellen always equals
            // the digit in the returned format.
            string leList = "f1";
            nachkommastellen = 1;

            // Two decimals apply only for values strictly between -2 and 2: 1.5 gives "f2", while
            // 2.0 keeps "f1".
            if (prm.CanParameter == 0x2211 && listViewresult < 2 && listViewresult > -2)
            { leList = "f2"; nachkommastellen = 2; }

            // For these two codes, values above 1 are shown without decimals.
            if (prm.CanParameter == 0x2212 || prm.CanParameter == 0x2213)
            {
                if (listViewresult > 1)
                {
                    leList = "f0";
                    nachkommastellen = 0;
                }
            }

            // Non-zero values below 1, negatives included, get three decimals, so -5 gives "f3".
            // Exactly 0 and exactly 1 match neither branch and keep "f1".
            if (prm.CanParameter == 0x2212 || prm.CanParameter == 0x2213)
            {
                if (listViewresult < 1 && listViewresult != 0)
                {
                    leList = "f3";
                    nachkommastellen = 3;
                }
            }

            // The lists from here on force whole numbers regardless of the value. None of their
            // codes appear in the value-dependent checks above, so the order between those checks
            // and these lists does not change any result.
            if (prm.CanParameter == 0x2090 || prm.CanParameter == 0x2093)
            { leList = "f0"; nachkommastellen = 0; }

            if (prm.CanParameter == 0x2322 || prm.CanParameter == 0x220C || prm.CanParameter == 0x2321 ||
                prm.CanParameter == 0x2101 || prm.CanParameter == 0x2104 ||
                prm.CanParameter == 0x2251 || prm.CanParameter == 0x2112 || prm.CanParameter == 0x2228 ||
                prm.CanParameter == 0x2238 || prm.CanParameter == 0x2208 || prm.CanParameter == 0x2400 ||
                prm.CanParameter == 0x2418 || prm.CanParameter == 0x241B || prm.CanParameter == 0x2403 ||
                prm.CanParameter == 0x2103 || prm.CanParameter == 0x2118 || prm.CanParameter == 0x2110 ||
                prm.CanParameter == 0x2111 || prm.CanParameter == 0x2102 || prm.CanParameter == 0x2602 ||
                prm.CanParameter == 0x2083 || prm.CanParameter == 0x20D7 || prm.CanParameter == 0x2092 ||
                prm.CanParameter == 0x2252 || prm.CanParameter == 0x20DD || prm.CanParameter == 0x20D8)
            { leList = "f0"; nachkommastellen = 0; }
            if (prm.CanParameter == 0xE2 || prm.CanParameter == 0xF0 ||
                prm.CanParameter == 0xF2)
            { leList = "f0"; nachkommastellen = 0; }//f0

            if (prm.CanParameter == 0x003E || prm.CanParameter == 0x003C || prm.CanParameter == 0x0030 ||
                prm.CanParameter == 0x0031 || prm.CanParameter == 0x003B || prm.CanParameter == 0x0038 ||
                prm.CanParameter == 0x0037 || prm.CanParameter == 0x003F || prm.CanParameter == 0x38FF ||
                prm.CanParameter == 0x31FF || prm.CanParameter == 0x3FFF || prm.CanParameter == 0x0090 ||
                prm.CanParameter == 0x0091 || prm.CanParameter == 0x0092 || prm.CanParameter == 0x0093 ||
                prm.CanParameter == 0x0094 || prm.CanParameter == 0x0095 || prm.CanParameter == 0x0034 ||
                prm.CanParameter == 0x0032 || prm.CanParameter == 0x0033 || prm.CanParameter == 0x0080 ||
                prm.CanParameter == 0x0081 || prm.CanParameter == 0x0087 || prm.CanParameter == 0x0088 ||
                prm.CanParameter == 0x0085 || prm.CanParameter == 0x0086 || prm.CanParameter == 0x0089 ||
                prm.CanParameter == 0x008A || prm.CanParameter == 0x0035 || prm.CanParameter == 0x0036 ||
                prm.CanParameter == 0x0016 || prm.CanParameter == 0x0022 || prm.CanParameter == 0x0017 || prm.CanParameter == 0x0023)
            { leList = "f0"; nachkommastellen = 0; }

            // The result is meant as a standard numeric format string such as "f0" or "f3".
            return leList;
        }
    }
}
