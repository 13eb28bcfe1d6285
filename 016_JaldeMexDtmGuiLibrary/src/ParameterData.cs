/*
 * Keeps one parameter as strings: the current control string, checked against its datatype, and
 * the value given at construction as the last applied value. CheckUserInput parses the input by
 * datatype and checks the Minimum..Maximum range. SetControlString runs that check, always takes
 * the resulting state, and stores the text only when it fits. The same object serves as its own
 * datatype, bool, number, string and raw interface where the datatype allows. Array and struct
 * elements are child ParameterData objects, created once per index or name and cached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A parameter of a DTM form: its texts, datatype, current value (the control's string), the last
   /// applied value, and the states the controls' icon shows. A value outside Minimum..Maximum is taken but
   /// marked out of range; a value that does not fit the datatype is refused.
   /// </summary>
   public class ParameterData : IParameterData, IComplexDatatype, IBoolValue, INumberValue, IStringValue, IBaseRaw
   {
      /// <summary>
      /// Shared by all instances: the first object gets handle 1, the next 2, and element objects
      /// draw from the same counter.
      /// </summary>
      private static int nextHandle = 1;

      private int parameterHandle;
      private string parameterID;
      private string label;
      private DatatypeDescriptor datatype;
      /// <summary>
      /// Compared with lastValue by IsValueChanged; lastValue is set only in the constructor.
      /// </summary>
      private string value;
      private string lastValue;
      /// <summary>
      /// Stays undefined until SetControlString runs, which happens only when the constructor gets
      /// a non-null value.
      /// </summary>
      private ValueState valueState = ValueState.PV_UNDEFINED;
      private StatesOverride statesOverride;
      private ToolTipInfo toolTipInfo = new ToolTipInfo();
      /// <summary>
      /// Keyed by the suffix that is added to the ID, such as "[2]" or ".speed".
      /// </summary>
      private Dictionary<string, ParameterData> subParameterData = new Dictionary<string, ParameterData>();

      public string Unit;
      public string Description;
      /// <summary>"read" or "readwrite".</summary>
      public string Access = "readwrite";
      public double? Minimum;
      public double? Maximum;

      /// <summary>
      /// lastValue takes the given text even if the check refuses it. A refused value leaves value
      /// null with a syntax error state.
      /// </summary>
      public ParameterData(string parameterID, string label, DatatypeDescriptor datatype, string value)
      {
         this.parameterHandle = nextHandle++;
         this.parameterID = parameterID;
         this.label = label;
         this.datatype = datatype;
         this.lastValue = value;
         if (value != null)
            SetControlString(value);
      }

      public StatesOverride StatesOverride
      {
         get { return statesOverride; }
      }

      public ToolTipInfo ToolTipInfo
      {
         get { return toolTipInfo; }
      }

      #region IParameterData Members

      public ErrorItem CheckUserInput(string userInput, out bool isChangedForApply, out ValueState valueStateTemp)
      {
         // These defaults are what a refused input returns: not changed, with a syntax error
         // state.
         isChangedForApply = false;
         valueStateTemp = ValueState.PV_VALUE_OR_SYNTAX_ERROR;
         string simple = datatype == null ? null : datatype.SimpleTypeName;
         double number = 0;
         bool fits;
         // The enum case comes first. Input must be an integer listed in enumValues: with values
         // {0, 1, 3}, "3" fits and "2" does not.
         if (datatype is DatatypeDescriptorEnum)
         {
            int i;
            fits = int.TryParse(userInput, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)
               && Array.IndexOf(((DatatypeDescriptorEnum)datatype).enumValues, i) >= 0;
         }
         else if (simple == "BOOL")
         {
            bool b;
            fits = bool.TryParse(userInput, out b);
         }
         else if (simple == "REAL" || simple == "LREAL")
            fits = double.TryParse(userInput, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
         else if (simple == "STRING")
            fits = userInput != null;
         else if (datatype is DatatypeDescriptorSimple)
         {
            // Other simple types parse as a 64-bit integer. A type name starting with "U" refuses
            // negatives, so "-5" fails for UDINT but fits DINT.
            long l;
            fits = long.TryParse(userInput, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)
               && !(simple.StartsWith("U") && l < 0);
            number = l;
         }
         else
            fits = false;

         if (!fits)
            return new ErrorItem(Localized.The_value_does_not_fit_to_the_datatype + " (" + simple + ")");

         // The comparison is by string, so "1.0" against a last value of "1" counts as changed.
         isChangedForApply = userInput != lastValue;
         valueStateTemp = ValueState.PV_VALUE_CHANGED;
         // A value out of range is still accepted, since null is returned, but it is marked. With
         // Minimum 0, Maximum 10 and input "12", the state is out of range and the tooltip reads
         // "0 .. 10".
         if ((Minimum.HasValue && number < Minimum.Value) || (Maximum.HasValue && number > Maximum.Value))
         {
            valueStateTemp = ValueState.PV_VALUE_OUT_OF_RANGE;
            toolTipInfo.StateToolTip = ToolTipState.TT_MIN_MAX;
            // A missing bound formats as empty: no Minimum and Maximum 10 give " .. 10".
            toolTipInfo.Text = String.Format(CultureInfo.InvariantCulture, "{0} .. {1}", Minimum, Maximum);
         }
         else
         {
            toolTipInfo.StateToolTip = ToolTipState.Normal;
            toolTipInfo.Text = null;
         }
         return null;
      }

      public ErrorItem SetControlString(string controlText)
      {
         bool isChangedForApply;
         ValueState valueStateTemp;
         // The state is taken even on error, so a refused input keeps the old value but shows the
         // syntax error state.
         ErrorItem error = CheckUserInput(controlText, out isChangedForApply, out valueStateTemp);
         valueState = valueStateTemp;
         if (error == null)
            value = controlText;
         return error;
      }

      public string GetAccess()
      {
         return Access;
      }

      public string GetControlString()
      {
         return value;
      }

      public string GetDescription()
      {
         return Description;
      }

      public string GetLabel()
      {
         return label;
      }

      public string GetLastValueString()
      {
         return lastValue;
      }

      public string GetUnit()
      {
         return Unit;
      }

      public bool IsValueChanged()
      {
         return value != lastValue;
      }

      public int ParameterHandle
      {
         get { return parameterHandle; }
      }

      public string ParameterID
      {
         get { return parameterID; }
      }

      public ParameterDataState ParameterDataState
      {
         get { return ParameterDataState.Ok; }
      }

      public ToolTipState ToolTipState
      {
         get { return toolTipInfo.StateToolTip; }
      }

      public ValueState ValueState
      {
         get { return valueState; }
      }

      public IComplexDatatype GetDatatypeInterface()
      {
         return this;
      }

      public string GetDatatypeSimplified(out bool isSimple)
      {
         // Simple and enum datatypes count as simple. Arrays, structs and a null datatype do not,
         // and a null datatype gives a null name.
         isSimple = datatype is DatatypeDescriptorSimple || datatype is DatatypeDescriptorEnum;
         return datatype == null ? null : datatype.SimpleTypeName;
      }

      public IBoolValue GetBoolValueInterface()
      {
         // Only a simple BOOL datatype offers the bool interface; otherwise it is null.
         return (datatype is DatatypeDescriptorSimple && datatype.datatypeID == "BOOL") ? this : null;
      }

      public INumberValue GetNumberValueInterface()
      {
         bool isSimple;
         string simple = GetDatatypeSimplified(out isSimple);
         // Every simple type except BOOL and STRING counts as numeric; enums, arrays and structs
         // do not.
         return (datatype is DatatypeDescriptorSimple && simple != "BOOL" && simple != "STRING") ? this : null;
      }

      public IBaseRaw GetRawInterface()
      {
         return this;
      }

      public IStringValue GetStringValueInterface()
      {
         return (datatype is DatatypeDescriptorSimple && datatype.datatypeID == "STRING") ? this : null;
      }

      public ParameterDataProperties GetParameterDataProperties()
      {
         ParameterDataProperties p = new ParameterDataProperties();
         p.ParameterID = parameterID;
         p.Label = label;
         p.Unit = Unit;
         p.Description = Description;
         p.Access = Access;
         return p;
      }

      public ErrorItem GetArrayParameterData(int index, out IParameterData iParameterData)
      {
         iParameterData = null;
         DatatypeDescriptorArray arr = datatype as DatatypeDescriptorArray;
         // A negative index, an index of Length or more, or a datatype that is not an array gives
         // an error naming "ID[index]".
         if (arr == null || index < 0 || index >= arr.Length)
            return new ErrorItem(Localized.The_parameterID_for_this_control_is_undefined + " (" + parameterID + "[" + index + "])");
         // The element descriptor is built on every call, but only the one from the first call for
         // an index is kept in the cache.
         iParameterData = GetElement("[" + index + "]", new DatatypeDescriptorSimple(arr.datatypeID));
         return null;
      }

      public ErrorItem GetSubParameterData(string elementName, out IParameterData iParameterData)
      {
         iParameterData = null;
         DatatypeDescriptorStruct str = datatype as DatatypeDescriptorStruct;
         // A non-struct datatype gives -1, so it takes the same error path as an unknown name.
         int i = str == null ? -1 : Array.IndexOf(str.varName, elementName);
         if (i < 0)
            return new ErrorItem(Localized.The_parameterID_for_this_control_is_undefined + " (" + parameterID + "." + elementName + ")");
         iParameterData = GetElement("." + elementName, str.varDeclaration[i]);
         return null;
      }

      public DatatypeDescriptor GetComplexDatatype()
      {
         return datatype;
      }

      public bool VarTypeStatus
      {
         get { return datatype != null; }
      }

      public void SetStatesOverride(StatesOverride statesOverride)
      {
         this.statesOverride = statesOverride;
      }

      #endregion

      #region IComplexDatatype Members

      public ErrorItem GetParameterComplexDatatype(int parameterHandle, out DatatypeDescriptor datatype)
      {
         // Only this object's own handle is answered; any other handle gives a null datatype and
         // an error.
         datatype = parameterHandle == this.parameterHandle ? this.datatype : null;
         return datatype == null ? new ErrorItem(Localized.The_parameterID_for_this_control_is_undefined) : null;
      }

      public ErrorItem GetDatatypeSimplified(int parameterHandle, out string simplified, out bool isSimple)
      {
         DatatypeDescriptor dt;
         ErrorItem error = GetParameterComplexDatatype(parameterHandle, out dt);
         // The simplified name describes this object's datatype and is filled in even when the
         // handle did not match.
         simplified = GetDatatypeSimplified(out isSimple);
         return error;
      }

      #endregion

      #region IBoolValue Members

      public bool GetValueBool()
      {
         bool b;
         // A null or unparsable value reads as false.
         return bool.TryParse(value, out b) && b;
      }

      public ErrorItem SetValueBool(bool value)
      {
         // bool.ToString gives "True" or "False", which bool.TryParse in CheckUserInput accepts.
         return SetControlString(value.ToString());
      }

      #endregion

      /// <summary>
      /// An element of an array or struct parameter, made once with the datatype's empty value.
      /// </summary>
      private ParameterData GetElement(string suffix, DatatypeDescriptor elementDatatype)
      {
         ParameterData element;
         if (!subParameterData.TryGetValue(suffix, out element))
         {
            // Starting values: BOOL gives "False", STRING gives "", an enum gives its first listed
            // value, and anything else gives "0".
            string initial = elementDatatype.SimpleTypeName == "BOOL" ? false.ToString()
               : elementDatatype.SimpleTypeName == "STRING" ? String.Empty
               : elementDatatype is DatatypeDescriptorEnum ? ((DatatypeDescriptorEnum)elementDatatype).enumValues[0].ToString(CultureInfo.InvariantCulture)
               : "0";
            // The suffix extends both ID and label, for example "P1[2]". Access is copied only
            // when the element is created, so a later change to the parent's Access does not reach
            // the element.
            element = new ParameterData(parameterID + suffix, label + suffix, elementDatatype, initial);
            element.Access = Access;
            subParameterData.Add(suffix, element);
         }
         return element;
      }
   }
}
