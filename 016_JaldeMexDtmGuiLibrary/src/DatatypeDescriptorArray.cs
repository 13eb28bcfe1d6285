namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// An array of elements of one simple datatype (datatypeID).
   /// </summary>
   public class DatatypeDescriptorArray : DatatypeDescriptor
   {
      public int Length;

      public DatatypeDescriptorArray(string elementDatatypeID, int length)
      {
         this.datatypeID = elementDatatypeID;
         this.Length = length;
      }

      public override string SimpleTypeName
      {
         get { return "Array"; }
      }
   }
}
