/*
 * Menu item that carries a Parameter alongside normal menu item behavior.
 */
using ServiceTool.Core;
using System.Windows.Forms;

namespace ServiceTool.GUI
{
    public class ToolStripItemEx : ToolStripMenuItem
    {
        public Parameter canParameter;

        public ToolStripItemEx()
        {
        }
    }
}
