namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// State of a parameter's value; a higher value is the worse state.
   /// </summary>
   public enum ValueState
   {
      PV_UNDEFINED = 0,
      PV_VALUE_CHANGED,
      PV_VALUE_OUT_OF_RANGE,
      PV_VALUE_OR_SYNTAX_ERROR
   }
}
