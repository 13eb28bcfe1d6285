namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A value state that replaces a parameter data's own one when the icon weighs several parameters.
   /// </summary>
   public class StatesOverride
   {
      public ValueState ValueStateOverride;
   }
}
