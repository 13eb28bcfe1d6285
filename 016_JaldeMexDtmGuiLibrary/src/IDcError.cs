namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Shows the error of a control (empty text: no error).
   /// </summary>
   public interface IDcError
   {
      void SetError(string text);
   }
}
