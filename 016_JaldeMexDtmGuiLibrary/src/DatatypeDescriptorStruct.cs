/*
 * Describes a struct with two parallel arrays: varName[i] names the element whose datatype is
 * varDeclaration[i]. ParameterData.GetSubParameterData looks up the index by name and takes the
 * datatype at that index.
 */
namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A struct: its elements' names and datatypes.
   /// </summary>
   public class DatatypeDescriptorStruct : DatatypeDescriptor
   {
      public string[] varName;
      public DatatypeDescriptor[] varDeclaration;

      public DatatypeDescriptorStruct(string[] varName, DatatypeDescriptor[] varDeclaration)
      {
         this.datatypeID = "Struct";
         this.varName = varName;
         this.varDeclaration = varDeclaration;
      }

      public override string SimpleTypeName
      {
         get { return "Struct"; }
      }
   }
}
