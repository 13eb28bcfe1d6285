using System.Drawing;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A section heading: its text with a line beneath.
   /// </summary>
   public class Heading : Label
   {
      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
      }
   }
}
