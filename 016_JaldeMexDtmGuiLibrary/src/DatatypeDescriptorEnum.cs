namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// An enumerated datatype: its values and the label shown for each.
   /// </summary>
   public class DatatypeDescriptorEnum : DatatypeDescriptor
   {
      public int[] enumValues;
      public string[] enumValueLabels;

      public DatatypeDescriptorEnum(int[] enumValues, string[] enumValueLabels)
      {
         this.datatypeID = "Enum";
         this.enumValues = enumValues;
         this.enumValueLabels = enumValueLabels;
      }

      public override string SimpleTypeName
      {
         get { return "Enum"; }
      }
   }
}
