/*
 * Adds a public IsActive flag to a standard WinForms tab page.
 */
using System.Windows.Forms;

namespace ServiceTool.GUI
{
    class TabPageEx : TabPage
    {
        public bool IsActive;
    }
}
