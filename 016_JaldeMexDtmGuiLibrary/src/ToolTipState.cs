namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// What the tool tip of a parameter tells: nothing special, its limits, or a custom text.
   /// </summary>
   public enum ToolTipState
   {
      Normal = 0,
      TT_MIN,
      TT_MAX,
      TT_MIN_MAX,
      TT_MIN_MAX_TEXT,
      TT_TEXT_CUSTOM
   }
}
