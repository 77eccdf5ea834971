using System;
using System.Windows.Forms;

namespace ServiceTool.Core
{
    /// <summary>
    /// Help: a right click on a tool-strip item notes its help number (the item's Tag, the id of
    /// its text), and OpenHelp shows the text for a number.
    /// </summary>
    class lorrobex_help
    {
        public static void ButtonNotice(object sender, MouseEventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null && item.Tag != null)
            {
                Globals.ButtonHelpNumber = Convert.ToInt16(item.Tag);
            }
        }

        /// <summary>Number 0 is the program's own help: its name and version.</summary>
        public static void OpenHelp(uint helpNumber)
        {
            string text = helpNumber == 0
                ? Localization.GetAppLocalString("0") + " v. " + Globals.Version()
                : Localization.GetAppLocalString(helpNumber);
            MessageBox.Show(text, Localization.GetAppLocalString("508"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
