namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A parameter's raw value.
   /// </summary>
   public interface IBaseRaw
   {
   }
}
