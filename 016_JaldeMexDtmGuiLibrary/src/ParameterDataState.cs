namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// State of a parameter data.
   /// </summary>
   public enum ParameterDataState
   {
      Ok = 0
   }
}
