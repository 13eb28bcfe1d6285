namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Describes the datatype of a parameter: a simple type (BOOL, INT, REAL, STRING, ...), an enum, an
   /// array or a struct.
   /// </summary>
   public abstract class DatatypeDescriptor
   {
      public string datatypeID;

      /// <summary>The datatype reduced to one word: the simple type's name, "Enum", "Array" or "Struct".</summary>
      public abstract string SimpleTypeName { get; }
   }
}
