using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORROBEX.IndustrialCtrls.Progress
{
    /// <summary>
    /// Draws the ring-shaped display of the attached LBProgress as separate arcs. The methods are
    /// virtual so a subclass can change the drawing, and they return false when nothing was drawn.
    /// </summary>
    public class LBProgressRenderer
    {
        private LBProgress progress;

        public LBProgress Progress
        {
            get 
            {
                return progress;
            }
            set
            {
                progress = value;
            }
        }
       

        /// <summary>
        /// Fill all arced and separators with ring color
        /// </summary>
        /// <param name="grp">graphics object to draw in</param>
        /// <param name="rc">the rectangle to draw on</param>
        public virtual bool FillEmptyArcs(Graphics grp ,Rectangle rc)
        {
            if (this.Progress == null)
            {
                return false;
            }

            // Each arc starts PieAngle + SeparatorWidth degrees after the previous one, so the
            // gaps form the separators. For example, PieAngle 20 with SeparatorWidth 10 and 12
            // arcs covers 12 * 30 = 360 degrees.
            int start = 0;

            // loop thru arcs 
            for (int i = 0; i < this.Progress.NumberOfArcs; i++)
            {
                this.DrawFilledArc(grp, this.Progress.RingColor, start, rc);
                start += this.Progress.PieAngle + this.Progress.SeparatorWidth;

            } 
            return true;

        }

        /// <summary>
        /// Draw a single arc.
        /// </summary>
        /// <param name="grp">graphics object to draw in</param>
        /// <param name="color">color to fill in</param>
        /// <param name="startAngle">start angle</param>
        /// <param name="rc">the rectangle to draw on</param>
        /// <returns></returns>
        public virtual bool DrawFilledArc(Graphics grp, Color color, int startAngle, Rectangle rc)
        {
            if (this.Progress == null)
            {
                return false;
            }

            // Arc is drawn with the following procedure:
            //   - A pie shape is drawn
            //   - another smaller pie shape is drawn
            //   - the second (smaller) pie shape is excluded (cut) from the larger one.


            Rectangle rcBounds = rc;

            // restore the rect to the usable area
            if((rcBounds.Width - 2 * this.Progress.RingThickness <1) ||  
               (rcBounds.Height - 2 * this.Progress.RingThickness <= 1))
            {
                // The ring leaves no inner area. For example, a width of 20 with RingThickness 10
                // gives 20 - 2 * 10 = 0, so no arc is drawn.
                return false;
            }

            // big pie
            System.Drawing.Drawing2D.GraphicsPath pieBig = new System.Drawing.Drawing2D.GraphicsPath ();
            pieBig.AddPie(rcBounds, startAngle, this.Progress.PieAngle);

            // small pie
            Rectangle rcSmall = new Rectangle (
                rcBounds.X + this.Progress.RingThickness,
                rcBounds.Y + this.Progress.RingThickness,
                rcBounds.Width - 2 * this.Progress.RingThickness,
                rcBounds.Height - 2 * this.Progress.RingThickness
                );

            System.Drawing.Drawing2D.GraphicsPath pieSmall = new System.Drawing.Drawing2D.GraphicsPath ();
            // The inner pie is one degree wider on each side so the cut spans the whole arc,
            // including its start and end edges.
            pieSmall.AddPie(rcSmall, startAngle-1, this.Progress.PieAngle+2);

            Region rgnBig = new Region(pieBig);
            Region rgnSmall = new Region ( pieSmall );
            // Only the band between the two ellipses remains, RingThickness pixels wide.
            rgnBig.Exclude(rgnSmall);

            SolidBrush brush = new SolidBrush(color);
            grp.FillRegion(brush, rgnBig);
            
            brush.Dispose();
            rgnSmall.Dispose();
            rgnBig.Dispose();

            pieSmall.Dispose();
            pieBig.Dispose();
            return true;

        }
        
        /// <summary>
        /// Draw text on the canvas
        /// </summary>
        /// <param name="grp">graphics object to draw in</param>
        /// <param name="color">color of the text</param>
        /// <param name="rc">the rectangle to draw on</param>
        /// <param name="Text">The text to draw</param>
        public virtual bool DrawText ( Graphics grp , Color color, Rectangle rc , string Text )
        {
            SolidBrush brush = new SolidBrush(color);

            // restore the rect to the usable area
            Rectangle rcText = new Rectangle(
                rc.X + this.Progress.RingThickness,
                rc.Y + this.Progress.RingThickness,
                rc.Width - 2 * this.Progress.RingThickness,
                rc.Height - 2 * this.Progress.RingThickness
                );
            
            // The text starts 15 pixels right of the inner edge. Its y is half the inner height,
            // measured from the top of the canvas.
            grp.DrawString(Text, this.Progress.Font, brush, rcText.X+15, rcText.Height/2);


            brush.Dispose();
            return true;
        }

    }
}
