namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The fixed properties of a parameter data.
   /// </summary>
   public class ParameterDataProperties
   {
      public string ParameterID;
      public string Label;
      public string Unit;
      public string Description;
      public string Access;
   }
}
