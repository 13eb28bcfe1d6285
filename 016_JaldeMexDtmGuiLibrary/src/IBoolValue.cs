namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A boolean parameter's value.
   /// </summary>
   public interface IBoolValue
   {
      bool GetValueBool();

      ErrorItem SetValueBool(bool value);
   }
}
