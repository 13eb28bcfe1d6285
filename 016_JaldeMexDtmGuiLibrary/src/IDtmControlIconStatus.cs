namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The status icon of a DTM control: sub-controls and parameter data report their states to it.
   /// </summary>
   public interface IDtmControlIconStatus
   {
      void SetValueState(ParameterData pd, ValueState valueState);

      void SetControlState(IDtmSubControl dsc, ControlState controlState, ErrorItem errorItem);
   }
}
