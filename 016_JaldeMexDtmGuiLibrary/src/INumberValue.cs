namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A numeric parameter's value.
   /// </summary>
   public interface INumberValue
   {
   }
}
