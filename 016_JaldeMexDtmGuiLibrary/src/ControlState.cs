namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// State of a control towards its parameter data; a higher value is the worse state.
   /// </summary>
   public enum ControlState
   {
      CS_OK = 0,
      CS_PARAMETER_ID_IS_NOT_SET,
      CS_PARAMETER_ID_IS_UNDEFINED,
      CS_DATATYPE_DO_NOT_FIT,
      CS_DATATYPE_NOT_SUPPORTED,

      Normal = CS_OK,
      Ok = CS_OK,
      Blocked = CS_DATATYPE_DO_NOT_FIT,
      InputError = CS_DATATYPE_NOT_SUPPORTED,
      Error = CS_DATATYPE_NOT_SUPPORTED
   }
}
