/*
 * The contract that sub-controls use to read, check and write a parameter; ParameterData
 * implements it. Values pass as the control's string, and failures come back as an ErrorItem, with
 * null meaning success.
 */
namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A parameter as the controls see it: its texts, its value (as the control's string), states and
   /// datatype.
   /// </summary>
   public interface IParameterData
   {
      /// <summary>
      /// Only checks the input and reports whether it differs from the applied value and which
      /// state it would have. SetControlString is the call that stores it.
      /// </summary>
      ErrorItem CheckUserInput(string userInput, out bool isChangedForApply, out ValueState valueStateTemp);
      ErrorItem SetControlString(string controlText);
      string GetAccess();
      string GetControlString();
      string GetDescription();
      string GetLabel();
      string GetLastValueString();
      string GetUnit();
      bool IsValueChanged();
      int ParameterHandle { get; }
      string ParameterID { get; }
      ParameterDataState ParameterDataState { get; }
      ToolTipState ToolTipState { get; }
      ValueState ValueState { get; }
      IComplexDatatype GetDatatypeInterface();
      string GetDatatypeSimplified(out bool isSimple);
      IBoolValue GetBoolValueInterface();
      INumberValue GetNumberValueInterface();
      IBaseRaw GetRawInterface();
      IStringValue GetStringValueInterface();
      ParameterDataProperties GetParameterDataProperties();
      /// <summary>
      /// On failure these return an error and leave the out value null; the same index or name
      /// gives the same element data.
      /// </summary>
      ErrorItem GetArrayParameterData(int index, out IParameterData iParameterData);
      ErrorItem GetSubParameterData(string elementName, out IParameterData iParameterData);
      DatatypeDescriptor GetComplexDatatype();
      bool VarTypeStatus { get; }
      void SetStatesOverride(StatesOverride statesOverride);
   }
}
