namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Edits the raw value of a parameter data of any datatype, as its control string.
   /// </summary>
   public class dscRaw : dscTextBox
   {
      public override void UpdateLanguage()
      {
         this.Enabled = dc.CalculateEnableForAccess(iParameterData) && iParameterData.GetRawInterface() != null;
      }
   }
}
