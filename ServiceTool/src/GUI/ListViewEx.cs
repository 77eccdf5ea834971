using System.Windows.Forms;

namespace ServiceTool.GUI
{
    /// <summary>A list view that paints double buffered, so refreshed rows do not flicker.</summary>
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>A list row that carries the pump or parameter data the connect and pump views need.</summary>
    public class ListViewItemEx : ListViewItem
    {
        /// <summary>The pump type the row shows (CANPumptype or Pumptype + 1).</summary>
        public int Betrieb;
        public bool Connected2This;
        public int IrPumpAddress;
        /// <summary>The parameter's bit, -1 for the whole value.</summary>
        public int ParameterBitset = -1;
        public int SsmsbmStartvalue;

        public ListViewItemEx()
        {
        }

        public ListViewItemEx(string text, int imageIndex) : base(text, imageIndex)
        {
        }
    }
}
