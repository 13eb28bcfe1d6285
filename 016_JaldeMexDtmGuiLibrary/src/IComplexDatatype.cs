namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Gives the datatype of a parameter (by handle).
   /// </summary>
   public interface IComplexDatatype
   {
      ErrorItem GetParameterComplexDatatype(int parameterHandle, out DatatypeDescriptor datatype);

      ErrorItem GetDatatypeSimplified(int parameterHandle, out string simplified, out bool isSimple);
   }
}
