namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A sub-control of a DTM control that shows and edits a parameter data.
   /// </summary>
   public interface IDtmSubControl
   {
      ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler dscEvents);

      bool UpdateValue();

      void UpdateLanguage();

      bool DisableIfNecessary();

      void Reset();
   }
}
