namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The tool tip of a parameter data: its state and text.
   /// </summary>
   public class ToolTipInfo
   {
      public ToolTipState StateToolTip;
      public string Text;
   }
}
