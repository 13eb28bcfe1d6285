/*
 * Wraps a ParameterData behind the IParameterData interface and passes most calls straight through
 * to it. It also keeps an optional icon-status object up to date as values are read and written.
 * After a successful CheckUserInput or SetControlString, and on every GetControlString or
 * ValueState read, it reports the parameter's value state to that icon status. The bool-value
 * interface is handed out wrapped in a ConnectorBoolValue that is built once and then reused.
 */
using System;


namespace JaldeMex.DtmGuiLibrary
{
   public class ParameterDataConnector : IParameterData
   {
      /// <summary>
      /// Target of every forwarded call; it is also the key passed to SetValueState.
      /// </summary>
      private ParameterData parameterData;
      /// <summary>
      /// May be null, in which case no value state is reported anywhere in this class.
      /// </summary>
      private IDtmControlIconStatus iconStatus;
      /// <summary>
      /// Built lazily by GetBoolValueInterface and returned on every later call.
      /// </summary>
      IBoolValue bvi;

      public ParameterDataConnector(ParameterData parameterData, IDtmControlIconStatus iconStatus)
      {
         this.parameterData = parameterData;
         this.iconStatus = iconStatus;
      }

      #region IParameterData Members

      /// <summary>
      /// The check runs first. Only when it returns no error is the state computed for the checked
      /// input (valueStateTemp) reported, not the parameter's stored ValueState.
      /// </summary>
      public ErrorItem CheckUserInput(string userInput, out bool isChangedForApply, out ValueState valueStateTemp)
      {
         ErrorItem ret = parameterData.CheckUserInput(userInput, out isChangedForApply, out valueStateTemp);

         // On an error the icon is left alone, so the caller reports the error itself.
         if (ret == null && iconStatus != null)
         {
            iconStatus.SetValueState(parameterData, valueStateTemp);
         }

         return ret;
      }

      /// <summary>
      /// The text is written first, and the state reported is whatever ParameterData holds after
      /// that write.
      /// </summary>
      public ErrorItem SetControlString(string controlText)
      {
         ErrorItem ret = parameterData.SetControlString(controlText);

         if (ret == null && iconStatus != null)
         {
            iconStatus.SetValueState(parameterData, parameterData.ValueState);
         }

         return ret;
      }

      public string GetAccess()
      {
         return parameterData.GetAccess();
      }

      /// <summary>
      /// Each read also refreshes the icon, so showing a value keeps its status icon current.
      /// </summary>
      public string GetControlString()
      {
         string s = parameterData.GetControlString();

         if (iconStatus != null)
         {
            iconStatus.SetValueState(parameterData, parameterData.ValueState);
         }

         return s;
      }

      public string GetDescription()
      {
         return parameterData.GetDescription();
      }

      public string GetLabel()
      {
         return parameterData.GetLabel();
      }

      public string GetLastValueString()
      {
         return parameterData.GetLastValueString();
      }

      public string GetUnit()
      {
         return parameterData.GetUnit();
      }

      public bool IsValueChanged()
      {
         return parameterData.IsValueChanged();
      }

      public System.Int32 ParameterHandle
      {
         get { return parameterData.ParameterHandle; }
      }

      public string ParameterID
      {
         get
         {
            return parameterData.ParameterID;
         }
      }


      public ParameterDataState ParameterDataState
      {
         get
         {
            return parameterData.ParameterDataState;
         }
      }

      public ToolTipState ToolTipState
      {
         get
         {
            return parameterData.ToolTipState;
         }
      }


      /// <summary>
      /// Reading this property also reports the state it returns to the icon status.
      /// </summary>
      public ValueState ValueState
      {
         get
         {
            ValueState v = parameterData.ValueState;

            if (iconStatus != null)
            {
               iconStatus.SetValueState(parameterData, v);
            }

            return v;
         }

      }

      public IComplexDatatype GetDatatypeInterface()
      {
         return parameterData.GetDatatypeInterface();
      }

      public string GetDatatypeSimplified(out bool isSimple)
      {
         return parameterData.GetDatatypeSimplified(out isSimple);
      }

      /// <summary>
      /// The wrapper gets the parameter, the icon status and the underlying bool interface, so bool
      /// access goes through the same connector path.
      /// </summary>
      public IBoolValue GetBoolValueInterface()
      {
         // Only the first call creates the wrapper; later calls return the same instance.
         if (bvi == null)
         {
            bvi = new ConnectorBoolValue(parameterData, iconStatus, parameterData.GetBoolValueInterface());
         }
         return bvi;
      }

      public INumberValue GetNumberValueInterface()
      {
         return parameterData.GetNumberValueInterface();
      }

      public IBaseRaw GetRawInterface()
      {
         return parameterData.GetRawInterface();
      }

      public IStringValue GetStringValueInterface()
      {
         return parameterData.GetStringValueInterface();
      }

      public ParameterDataProperties GetParameterDataProperties()
      {
         return parameterData.GetParameterDataProperties();
      }

      public ErrorItem GetArrayParameterData(int index, out IParameterData iParameterData)
      {
         return parameterData.GetArrayParameterData(index, out iParameterData);
      }

      public ErrorItem GetSubParameterData(string elementName, out IParameterData iParameterData)
      {
         return parameterData.GetSubParameterData(elementName, out iParameterData);
      }

      public DatatypeDescriptor GetComplexDatatype()
      {
         return parameterData.GetComplexDatatype();
      }

      public bool VarTypeStatus
      {
         get
         {
            return parameterData.VarTypeStatus;
         }
      }

      public void SetStatesOverride(StatesOverride statesOverride)
      {
         parameterData.SetStatesOverride(statesOverride);
      }
      #endregion
   }
}
