namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The bool interface a ParameterDataConnector hands out: setting the value also pushes the
   /// parameter's value state to the icon.
   /// </summary>
   public class ConnectorBoolValue : IBoolValue
   {
      private ParameterData parameterData;
      private IDtmControlIconStatus iconStatus;
      private IBoolValue boolValue;

      public ConnectorBoolValue(ParameterData parameterData, IDtmControlIconStatus iconStatus, IBoolValue boolValue)
      {
         this.parameterData = parameterData;
         this.iconStatus = iconStatus;
         this.boolValue = boolValue;
      }

      public bool GetValueBool()
      {
         return boolValue != null && boolValue.GetValueBool();
      }

      public ErrorItem SetValueBool(bool value)
      {
         if (boolValue == null)
            return new ErrorItem(Localized.IBoolValue_interface_is_not_supported);

         ErrorItem ret = boolValue.SetValueBool(value);
         if (ret == null && iconStatus != null)
            iconStatus.SetValueState(parameterData, parameterData.ValueState);
         return ret;
      }
   }
}
