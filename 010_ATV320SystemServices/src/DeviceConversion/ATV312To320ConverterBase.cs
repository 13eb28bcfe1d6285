/*
 * Converts drive parameters from a saved ATV31/ATV312 parameter model into the parameters of an
 * ATV320 device. The constructor finds the "RAM" configuration of the saved "DeviceParameters"
 * model passed in the arguments. It pairs that with the "RAM" configuration of the first
 * sub-device's "DeviceParameters" model. Derived classes implement DoConvert, set CurrentFunction
 * and call the copy helpers. The helpers write each target parameter's "Value" attribute from
 * displayed text, from an enumeration index looked up in a table, or from the raw string. The
 * helpers that read the source return false when either configuration was not found, while
 * SetParameterValue needs only the target. Outcomes go to the conversion logger, and out-of-range
 * values are also recorded in the shared ConversionConstants.OutOfRangeParam dictionary.
 */
using RENLAVO.SysDev.System;
using ATH2xxSystemServices.DeviceConversion;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;
using System.Globalization;
using RENLAVO.SysDev.Architecture;
using System;
using ATV320SystemServices.Properties;

namespace ATV320SystemServices.DeviceConversion
{
    #region Converter Base

    /// <summary>
    /// Base Class for ATV312-ATV320 drive device Converter
    /// </summary>
    internal abstract class ATV312To320ConverterBase
    {
        #region Fields

        /// <summary>
        /// System Device Variable
        /// </summary>
        private readonly IDeviceBrick systemDevice = null;

        /// <summary>
        /// Source and Destination Configuration
        /// </summary>
        IConfiguration _srcConfiguration = null;
        IConfiguration _destConfiguration = null;

        /// <summary>
        /// Holds MessageLogger object to log messages
        /// </summary>
        IDeviceConversionLogger _messageLogger = null;

        /// <summary>
        /// CurrentFunction name performing param copy
        /// </summary>
        string _functionName = null;


        /// <summary>
        /// Name of the attribute holding a parameter's value; each source read and target write in
        /// this class looks up this name.
        /// </summary>
        readonly string Value = "Value";

        /// <summary>
        /// Holds the parameter method call arguments
        /// </summary>
        object[] arguments = null;


        /// <summary>
        /// Holds the psa(LIA->LAC) dictionary
        /// </summary>
        Dictionary<string, string> psa_Dictionary = new Dictionary<string, string> { { "NO", "0" }, { "AI1", "1" }, { "AI2", "2" }, { "AI3", "3" }, { "PSA", "4" }, { "AIV1", "16" }, { "OCR", "129" }, { "RFR", "130" }, { "OTR", "132" }, { "OPR", "139" }, { "UPDT", "160" }, { "UPDH", "161" }, { "LCC", "163" }, { "MDB", "164" }, { "NET", "167" } };
        /// <summary>
        /// Used instead of psa_Dictionary only when the parameter id equals Param_LAC, for example
        /// "L2" gives index 1.
        /// </summary>
        Dictionary<string, string> lac_Dictionary = new Dictionary<string, string> { { "L1", "0" }, { "L2", "1" }, { "L3", "2" } };
        /// <summary>
        /// Pairs INR displayed text with its target index: CopyParameterFromDisplayedValue looks up
        /// by key ("0.1" gives "1"), while CopyValueToTarget searches by value to get the step back
        /// as a number.
        /// </summary>
        Dictionary<string, string> inr_Dictionary = new Dictionary<string, string> { { "0.01", "0" }, { "0.1", "1" }, { "1", "2" } };

        /// <summary>
        /// Holds the list of parameters converted in current function
        /// </summary>
        List<string> fnParams = new List<string>(); 

        #endregion

        #region Abstract method
        /// <summary>
        /// Perform the conversion of module/parameters.
        /// </summary>
        /// <returns></returns>
        public abstract object[] DoConvert();

        #endregion
        #region Constructor
        /// <summary>
        /// Resets all state and sets the default ids for SA2, SA3 and LAC; the public constructor
        /// chains here first, so a derived class can overwrite those ids afterwards through the
        /// protected setters.
        /// </summary>
        private ATV312To320ConverterBase()
        {
            systemDevice = null;
            arguments = null;
            _srcConfiguration = null;
            _destConfiguration = null;
            _messageLogger = null;
            _functionName = null;
            Param_SA2 = "SA2";
            Param_SA3 = "SA3";
            Param_LAC = "LAC";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ATV312To320ConverterBase"/> class.
        /// </summary>
        public ATV312To320ConverterBase(IDeviceBrick systemDevice, object[] args, IDeviceConversionLogger logger)
            : this()
        {
            this.systemDevice = systemDevice;
            arguments = args;
            _messageLogger = logger;
            // Must run after systemDevice and arguments are assigned, because LoadConfigurations
            // reads both.
            LoadConfigurations();
            // Assigned on the shared ConversionConstants type, not on this instance, so it holds
            // for any code reading SourceDeviceType afterwards.
            ConversionConstants.SourceDeviceType = "ATV31";
            fnParams.Clear();
        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// source cfg property
        /// </summary>
        protected IConfiguration SourceConfiguration
        {
            get { return _srcConfiguration; }
        }
        /// <summary>
        /// Destination cfg property
        /// </summary>
        protected IConfiguration TargetConfiguration
        {
            get { return _destConfiguration; }
        }

        /// <summary>
        /// Message logger property
        /// </summary>
        protected IDeviceConversionLogger MessageLogger
        {
            get { return _messageLogger; }
        }

        /// <summary>
        /// Current function name property
        /// </summary>
        protected string CurrentFunction
        {
            get { return _functionName; }
            // Passed as the first argument of every log message written by the helpers; set it
            // before a group of copies so their entries carry that name.
            set { _functionName = value; }
        }

        /// <summary>
        /// Converted param list in current function property
        /// </summary>
        protected IList<string> ConvertedParamList
        {
            // Returns the live list, so changes made through it act on the same list
            // UpdateConvertedParametersList appends to.
            get { return fnParams; }
        }

        /// <summary>
        /// SA2 parameter identification property
        /// </summary>
        protected string Param_SA2
        {
            get;set;
        }
        /// <summary>
        /// SA3 parameter identification property
        /// </summary>
        protected string Param_SA3
        {
            get; set;
        }
        /// <summary>
        /// LAC parameter identification property
        /// </summary>
        protected string Param_LAC
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// Updatates the converted parameters in current function
        /// </summary>
        protected void UpdateConvertedParametersList(params string[] parameters)
        {
            // Appends only; duplicates are kept, and the list is cleared only in the constructor.
            fnParams.AddRange(parameters);
        }

        /// <summary>
        /// load source and destination configurations
        /// </summary>
        private void LoadConfigurations()
        {
            // Without the saved parameter-model list at PM_Index both configurations stay null.
            if (arguments == null || arguments.Length <= ConversionConstants.PM_Index)
            {
                return;
            }

            // The as cast gives null for an element of another type, which also leaves both
            // configurations null.
            IList<DeviceSavedPMStructure> savedPMCollection = arguments[ConversionConstants.PM_Index] as IList<DeviceSavedPMStructure>;
            if (savedPMCollection == null)
            {
                return;
            }


            IModel sourceModel = null;
            IDeviceBrick subDevice = null;
            // Only the first sub-device in the enumeration order of SubDevices.Values becomes the
            // target.
            if (systemDevice?.SubDevices?.Values != null)
            {
                foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
                {
                    subDevice = device;
                    break;
                }
            }

            if(subDevice!=null)
            {
                IModel destinationModel = subDevice.ParametersManager?.GetModel("DeviceParameters");

                foreach (var savedData in savedPMCollection)
                {
                    // The first saved entry whose ModelId is "DeviceParameters" is taken as the
                    // source model.
                    if (savedData?.ModelId == "DeviceParameters")
                    {
                        sourceModel = savedData.Model;
                        break;
                    }
                }

                if (sourceModel != null && destinationModel != null)
                {
                    IList<IConfiguration> configList = sourceModel.GetConfigurations();

                    if (configList != null)
                    {
                        foreach (IConfiguration config in configList)
                        {
                            // Only "RAM" is paired, and the target must have a configuration with
                            // the same id; otherwise the search goes on and can end with both
                            // fields still null.
                            if (config != null && config.Id.Equals("RAM"))
                            {
                                IConfiguration destinationDevparam = destinationModel.GetConfiguration(config.Id);
                                if (destinationDevparam != null)
                                {
                                    // Both fields are set together, so either both are null or
                                    // both are set.
                                    _srcConfiguration = config;
                                    _destConfiguration = destinationDevparam;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the displayed value of the atribute.
        /// </summary>
        /// <param name="targetAttribute">The target attribute.</param>
        /// <returns></returns>
        protected string GetTargetDisplayedValue(IAttribute targetAttribute)
        {
            string displayValue = string.Empty;
            // Asks the ParametersManagerServices internal service for the display text first and
            // uses the first element of the returned array when present.
            object[] args = systemDevice.Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", new object[] { ParametersManager.Services.PMServicesType.GetDisplayValue, targetAttribute });
            if (args != null && args.Length != 0 && args[0] != null)
            {
                displayValue = args[0].ToString();
            }

            // Falls back to the attribute's own display text when the service gives nothing or an
            // empty string.
            if (string.IsNullOrEmpty(displayValue))
            {
                displayValue = targetAttribute.AsDisplayedValue();
            }
            return displayValue;
        }

        /// <summary>
        /// Returns the second space-separated token of a displayed value: "50.0 Hz" gives "Hz",
        /// while "50.0" or an empty text give an empty string.
        /// </summary>
        private string GetUnitOfDisplayedValue(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
                return string.Empty;

            string numericVal = string.Empty;

            char[] delimiters = new char[] { ' ' };
            string[] parts = numericText.Split(delimiters);
            if (parts.Length > 1)
                numericVal = parts[1];

            return numericVal;
        }

        /// <summary>
        /// Gets the source device(ATV31) parameter value(Id or Index)
        /// </summary>
        /// <param name="paramId"></param>
        /// <returns></returns>
        protected string GetParameterValue(string paramId)
        {
            // Returns the raw string of the source Value attribute, or an empty string when the
            // configuration, parameter or attribute is missing; callers cannot tell these cases
            // apart from an empty value.
            if (SourceConfiguration == null)
            {
                return string.Empty;
            }

            string strParamVal = string.Empty;
            IParameter srcParameter = SourceConfiguration.GetParameter(paramId);
            if (srcParameter == null)
            {
                return strParamVal;
            }

            IExtendedAttribute srcAttb = srcParameter.GetAttribute(Value);
            if (srcAttb != null)
            {
                strParamVal = srcAttb.AsString();
            }

            return strParamVal;
        }
        /// <summary>
        /// Gets the displayed value of the attribute
        /// </summary>
        /// <param name="paramId"></param>
        /// <returns></returns>
        protected string GetSourceDisplayedValue(string paramId)
        {
            // Same lookup as GetParameterValue, but returns the displayed text, which is what the
            // logs show for the source side.
            if (SourceConfiguration == null)
            {
                return string.Empty;
            }

            string strAttbValue = string.Empty;
            IParameter srcParameter = SourceConfiguration.GetParameter(paramId);
            if (srcParameter == null)
            {
                return strAttbValue;
            }

            IExtendedAttribute srcAttb = srcParameter.GetAttribute(Value);
            if (srcAttb != null)
            {
                strAttbValue = srcAttb.AsDisplayedValue();
            }

            return strAttbValue;
        }

        /// <summary>
        /// Copies the parameter from displayed value.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        protected bool CopyParameterFromDisplayedValue(string paramId)
        {
            bool result = false;
            string displayVal = string.Empty;
            string sourceDisplayVal = string.Empty;


            // No log entry is written when a configuration is missing, whereas a missing parameter
            // on either side is logged as not existing.
            if (SourceConfiguration == null || TargetConfiguration == null)
            {
                return result;
            }

            IParameter sourceParameter = SourceConfiguration.GetParameter(paramId);
            IParameter destParameter = TargetConfiguration.GetParameter(paramId);

            if (sourceParameter == null || destParameter == null)
            {
                _messageLogger.LogMessage(_functionName, paramId, string.Empty, paramId, string.Empty, Resources.ParameterNotExist);
                return result;
            }

            // When the Value attribute is missing on either side, result stays false and a failed
            // copy is logged.
            IExtendedAttribute srcClone = sourceParameter.GetAttribute(Value);
            if (srcClone != null)
            {
                displayVal = srcClone.AsDisplayedValue();
                IExtendedAttribute destAttribute = destParameter.GetAttribute(Value);
                if (destAttribute != null)
                {
                    sourceDisplayVal = (destAttribute).AsDisplayedValue();
                    result = true;
                    // When source and target already show the same text nothing is written and the
                    // copy counts as successful.
                    if (!displayVal.Equals(sourceDisplayVal))
                    {
                        // INR is written by index: source text "0.1" looks up "1" and the target
                        // is changed from that string. For text that is not a key, TryGetValue
                        // leaves inrValue null.
                        if (paramId.Equals("INR"))
                        {
                            string inrValue = string.Empty;
                            inr_Dictionary.TryGetValue(displayVal, out inrValue);
                            result = destAttribute.ChangeFrom(this, inrValue);
                        }
                        else
                        {
                            // Other parameters are written by letting the target parse the
                            // source's displayed text.
                            result = destAttribute.ChangeFromDisplayedString(this, displayVal);
                        }
                    }
                }
            }

            string operationMsg = Resources.Success;
            if (!result)
            {
                operationMsg = Resources.CopyParamToTargetFailed;
            }
            // Both the source and the target columns of the log show the source display text, not
            // a value read back from the target.
            _messageLogger.LogMessage(_functionName, paramId, displayVal, paramId, displayVal, operationMsg);

            return result;
        }
        /// <summary>
        /// Copies the parameter by value - LAC->psa
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        protected bool CopyParameter_ByValue(string paramId)
        {
            bool result = false;
            if (TargetConfiguration == null)
            {
                return result;
            }

            IParameter destParameter = TargetConfiguration.GetParameter(paramId);

            if (destParameter == null)
            {
                return result;
            }

            // LAC uses its own table; every other parameter goes through psa_Dictionary, for
            // example "AI1" gives 1 and "OCR" gives 129.
            Dictionary<string, string> pd = psa_Dictionary;
            if (paramId.Equals(Param_LAC))
            {
                pd = lac_Dictionary;
            }


            // The raw source string must be a key of the chosen table (case-sensitive); the empty
            // string returned for a missing source never matches, so result stays false.
            string srcParamValue = GetParameterValue(paramId);
            string destDisplayVal = string.Empty;

            if (pd.ContainsKey(srcParamValue))
            {
                string number = pd[srcParamValue];
                ushort new_value = 0;
                // The table text is parsed to ushort and written as a number rather than as a
                // string.
                if (ushort.TryParse(number, out new_value))
                {

                    IExtendedAttribute destAttribute = destParameter.GetAttribute(Value);
                    // Only enumeration attributes are written; for any other attribute type result
                    // stays false.
                    if (destAttribute != null && destAttribute is IEnumerableAttribute)
                    {
                        result = destAttribute.ChangeFrom(this, new_value);
                        destDisplayVal = GetTargetDisplayedValue(destAttribute);
                    }
                }
            }

            string operationMsg = Resources.Success;
            if (!result)
            {
                operationMsg = Resources.CopyParamToTargetFailed;
            }
            // Logged on every path past the target parameter lookup, with the source display text
            // and the target text read back after the change, which is empty when nothing was
            // written.
            _messageLogger.LogMessage(_functionName, paramId, GetSourceDisplayedValue(paramId), paramId, destDisplayVal, operationMsg);

            return result;
        }

        /// <summary>
        /// function to copy a parameter - only value
        /// </summary>
        /// <returns>True if parameter value is copied successfully else False</returns>
        protected bool CopyValueToTarget(string paramId)
        {
            bool result = false;

            if (SourceConfiguration == null || TargetConfiguration == null)
            {
                return result;
            }

            string srcValue = string.Empty;
            string destDisplayVal = string.Empty;

            IParameter sourceParameter = SourceConfiguration.GetParameter(paramId);
            IParameter destParameter = TargetConfiguration.GetParameter(paramId);
            // The target INR parameter is used only to scale the logged value; when it is null no
            // step is found and the scaled part of the log stays empty.
            IParameter destParamter_INR = TargetConfiguration.GetParameter("INR");

            if (sourceParameter == null || destParameter == null)
            {
                return result;
            }

            bool isWithInRange = false;
            IExtendedAttribute srcClone = sourceParameter.GetAttribute(Value);
            IExtendedAttribute destAttb = null;

            if (srcClone != null)
            {
                srcValue = (srcClone).AsString();
                destDisplayVal = (srcClone).AsDisplayedValue();
                destAttb = destParameter.GetAttribute(Value);
                if (destAttb != null)
                {
                    // The range check only decides whether a success line is logged; the value is
                    // written either way and result reflects that write.
                    isWithInRange = this.IsInAllowedRange(destAttb, paramId, srcValue, paramId, srcValue);
                    result = destAttb.ChangeFromString(this, srcValue);
                }
            }
            //update log
            if (isWithInRange)
            {
                // Scales the written raw value by the current INR step for the log: with INR index
                // "1" the step is 0.1, so raw 500 with display "50.0 Hz" is logged as 500(50 Hz).
                double speedRef = 0.0;
                string speedSRValue = destAttb.AsString();
                string displayVal = GetTargetDisplayedValue(destAttb);
                string unit = GetUnitOfDisplayedValue(displayVal);

                double.TryParse(speedSRValue, out speedRef);

                double inrValue = 0.0;
                string value = string.Empty;
                string unitSelection = string.Empty;

                // Finds the INR text whose index equals the current value of the target INR
                // attribute; when none matches, unitSelection and value stay empty.
                foreach (var item in inr_Dictionary)
                {
                    string pattern = item.Value;
                    string actualRef = (destParamter_INR?.GetAttribute(Value)?.AsObject())?.ToString();
                    if (pattern.Equals(actualRef))
                    {
                        unitSelection = item.Key;
                        break;
                    }
                }


                // Parsed with the invariant culture, so "0.01" reads the same whatever the current
                // locale.
                if (double.TryParse(unitSelection, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out inrValue))
                {
                    value = (speedRef * inrValue).ToString();
                }
                string logMsg = speedSRValue;
                // When raw and displayed text are equal only the raw value is logged.
                if (!speedSRValue.Equals(displayVal))
                    logMsg = speedSRValue + "(" + value + " " + unit + ")";
                _messageLogger.LogMessage(_functionName, paramId, destDisplayVal, paramId, logMsg, Resources.Success);
            }
            return result;
        }

        /// <summary>
        /// function to copy a parameter
        /// </summary>
        /// <returns>True if parameter is copied successfully else False</returns>
        protected bool CopyParameterToTarget(string paramId)
        {
            bool result = false;

            if (SourceConfiguration == null || TargetConfiguration == null)
            {
                return result;
            }

            string srcValue = string.Empty;
            string destDisplayVal = string.Empty;

            IParameter sourceParameter = SourceConfiguration.GetParameter(paramId);
            IParameter destParameter = TargetConfiguration.GetParameter(paramId);

            if (sourceParameter == null || destParameter == null)
            {
                return result;
            }

            // Same flow as CopyValueToTarget without INR scaling: the value is written regardless
            // of range, and a success line is logged only when it is in range.
            bool isWithInRange = false;
            IExtendedAttribute srcClone = sourceParameter.GetAttribute(Value);
            IExtendedAttribute destAttb = null;

            if (srcClone != null)
            {
                srcValue = (srcClone).AsString();
                destDisplayVal = (srcClone).AsDisplayedValue();
                destAttb = destParameter.GetAttribute(Value);
                if (destAttb != null)
                {
                    isWithInRange = this.IsInAllowedRange(destAttb, paramId, srcValue, paramId, srcValue);
                    result = destAttb.ChangeFromString(this, srcValue);
                }
            }

            //update log
            if (isWithInRange)
            {
                string displayVal = GetTargetDisplayedValue(destAttb);
                string destValue = destAttb.AsString();
                string logMsg = destValue;
                // Logs "raw(display)" when the two differ, e.g. 500 with display "50.0 Hz" gives
                // 500(50.0 Hz).
                if (!destValue.Equals(displayVal))
                    logMsg = destValue + "(" + displayVal + ")";
                _messageLogger.LogMessage(_functionName, paramId, destDisplayVal, paramId, logMsg, Resources.Success);
            }
            return result;
        }

        /// <summary>
        /// Sets the parameter value.
        /// </summary>
        protected bool SetParameterValue(string destParamId, string destParamValue, string srcParamId, string srcParamValue)
        {
            bool result = false;

            if (TargetConfiguration == null)
            {
                return result;
            }

            // A null or empty target id or value returns false without any log entry.
            if (string.IsNullOrEmpty(destParamId) || string.IsNullOrEmpty(destParamValue))
            {
                return result;
            }


            bool isWithInRange = false;
            string oldParamValue = string.Empty;
            string displayVal = string.Empty;
            IParameter destParameter_r = TargetConfiguration.GetParameter(destParamId);
            if (destParameter_r != null)
            {
                IExtendedAttribute attribute = destParameter_r.GetAttribute(Value);
                if (attribute != null)
                {
                    // The range check gets an empty source id and value, so an out-of-range
                    // message carries only the target side.
                    isWithInRange = this.IsInAllowedRange(attribute, destParamId, destParamValue, string.Empty, string.Empty);
                    result = attribute.ChangeFromString(this, destParamValue);
                    // Read after ChangeFromString, so oldParamValue holds the value now in the
                    // target.
                    oldParamValue = attribute.AsString();
                    displayVal = GetTargetDisplayedValue(attribute);
                }
            }
            if (isWithInRange)
            {
                string operationMsg = Resources.Success;
                // Without a source id the entry is logged with TargetValueSet instead of Success,
                // marking a value set directly on the target.
                if (string.IsNullOrEmpty(srcParamId))
                {
                    operationMsg = Resources.TargetValueSet;
                }

                string logMsg = oldParamValue;
                if (!oldParamValue.Equals(displayVal))
                    logMsg = oldParamValue + "(" + displayVal + ")";
                _messageLogger.LogMessage(_functionName, srcParamId, srcParamValue, destParamId, logMsg, operationMsg);
            }

            return result;
        }

        /// <summary>
        /// Tests the value only against the first entry of the attribute's allowed values; with no
        /// range or an empty list it counts as in range. Out-of-range ids are recorded once in
        /// ConversionConstants.OutOfRangeParam, keeping the first value seen, and every occurrence
        /// is logged with the formatted ValueNotInRange text.
        /// </summary>
        private bool IsInAllowedRange(IExtendedAttribute iAttribute, string destParamId, string destParamValue, string srcParamId, string srcValue)
        {
            bool withIn = true;
            // check for the range and report error
            if (iAttribute.Range != null && iAttribute.Range.AllowedValues.Count > 0)
            {
                withIn = iAttribute.Range.AllowedValues[0].IsInRange(destParamValue);
            }
            if (!withIn)
            {
                if (!ConversionConstants.OutOfRangeParam.ContainsKey(destParamId))
                {
                    ConversionConstants.OutOfRangeParam.Add(destParamId, destParamValue);
                }

                string message = string.Format(Resources.ValueNotInRange, destParamValue);
                _messageLogger.LogMessage(_functionName, srcParamId, srcValue, destParamId, string.Empty, message);

            }
            return withIn;
        }
    }

    #endregion

}
