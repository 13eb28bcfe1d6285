namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A simple datatype (BOOL, INT, DINT, UINT, UDINT, REAL, STRING, ...).
   /// </summary>
   public class DatatypeDescriptorSimple : DatatypeDescriptor
   {
      public DatatypeDescriptorSimple(string datatypeID)
      {
         this.datatypeID = datatypeID;
      }

      public override string SimpleTypeName
      {
         get { return datatypeID; }
      }
   }
}
