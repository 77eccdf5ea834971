/*
 * Draws parts of a pump display onto a Graphics surface: the set value, its unit and a fixed
 * symbol, each over a black-filled rectangle. Colors and font family come from the attached
 * GenericDisplay, so every draw method returns false and draws nothing until ServiceTool is set.
 * The methods are virtual, so a derived renderer can replace any one of them.
 */
using ServiceTool.Core;
using System.Drawing;
using ServiceTool.Generic;

namespace ServiceTool.Generic
{
    public class PumpRenderer
    {
        private GenericDisplay serviceTool;


        public GenericDisplay ServiceTool
        {
            get
            {
                return serviceTool;
            }

            set
            {
                serviceTool = value;
            }
        }

        /// <summary>
        /// Commas become periods, so "12,5" is shown as "12.5", drawn at 36 pixels regular in the
        /// display's set-value color.
        /// </summary>
        public virtual bool DrawSetvalue(Graphics Gr, RectangleF rc, string SetValue)
        {
            if (ServiceTool == null) { return false; }

            Color backColor = Color.Black;
            SolidBrush brush = new SolidBrush(backColor);
            Gr.FillRectangle(brush, rc);

            SetValue = SetValue.Replace(",", ".");

            Color fontColor = ServiceTool.SetvalueColor;
            Font myFont = new Font(ServiceTool.Font.Name, 36f, FontStyle.Regular, GraphicsUnit.Pixel);
            SolidBrush sbrush = new SolidBrush(fontColor);
            Gr.DrawString(SetValue, myFont, sbrush, rc);

            brush.Dispose();
            sbrush.Dispose();
            myFont.Dispose();

            return true;
        }

        /// <summary>
        /// Draws the unit text at 24 pixels bold in the display's unit color.
        /// </summary>
        public virtual bool DrawUnit(Graphics Gr, RectangleF rc, string Unit)
        {
            if (ServiceTool == null) { return false; }

            Color backColor = Color.Black;
            SolidBrush brush = new SolidBrush(backColor);
            Gr.FillRectangle(brush, rc);

            Color fontColor = ServiceTool.UnitColor;
            Font myFont = new Font(ServiceTool.Font.Name, 24f, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush sbrush = new SolidBrush(fontColor);
            Gr.DrawString(Unit, myFont, sbrush, rc);

            brush.Dispose();
            sbrush.Dispose();
            myFont.Dispose();

            return true;
        }

        /// <summary>
        /// DrawImage with a rectangle scales the symbol to fill rc.
        /// </summary>
        public virtual bool DrawStaticSymbol(Graphics Gr, RectangleF rc, Image symbol)
        {
            if (ServiceTool == null) { return false; }

            Color backColor = Color.Black;
            SolidBrush brush = new SolidBrush(backColor);
            Gr.FillRectangle(brush, rc);
            Gr.DrawImage(symbol, rc);

            brush.Dispose();

            return true;
        }

        /// <summary>
        /// Drops the display's background image reference; does nothing while no display is
        /// attached.
        /// </summary>
        public void FreeMemory()
        {
            if (ServiceTool == null) { return; }
            ServiceTool.BackgroundImage = null;
        }
    }
}
