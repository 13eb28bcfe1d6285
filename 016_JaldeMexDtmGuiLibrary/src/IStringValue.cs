namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A string parameter's value.
   /// </summary>
   public interface IStringValue
   {
   }
}
