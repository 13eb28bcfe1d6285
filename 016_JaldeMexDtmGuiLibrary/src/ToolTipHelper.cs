using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Gives the controls of a DTM control their tool tips.
   /// </summary>
   public class ToolTipHelper
   {
      private ToolTip toolTip = new ToolTip();

      public void AddToolTip(Control control, string text)
      {
         toolTip.SetToolTip(control, text);
      }
   }
}
