using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// The drive parameters of a sketch view, by code: the Value attributes of the RAM configuration of the
    /// domain's DeviceParameters model, read, stepped, converted and written through ParametersManagerServices.
    /// </summary>
    public class SketchviewParameters
    {
        private const string ModelPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string ParametersManagerServicesId = "ParametersManagerServices";

        private readonly IKernel kernel;
        private readonly IConfiguration ram;

        public SketchviewParameters(IKernel kernel)
        {
            this.kernel = kernel;
            ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(ModelPath, kernel.DomainId));
            IModel model = brick != null ? brick.GetModel("DeviceParameters") : null;
            ram = model != null ? model.GetConfiguration("RAM") : null;
        }

        /// <summary>The Value attribute of the parameter in RAM; null when the model has no such parameter.</summary>
        public IAttribute ValueAttribute(string code)
        {
            IParameter param = ram != null && code != null ? ram.GetParameter(code) : null;
            return param != null ? param.GetAttribute("Value") : null;
        }

        /// <summary>The text of an attribute of the parameter (LongLabel, UnitLabel ...); empty when it has none.</summary>
        public string Text(string code, string attributeId)
        {
            IParameter param = ram != null && code != null ? ram.GetParameter(code) : null;
            IAttribute attribute = param != null ? param.GetAttribute(attributeId) : null;
            return attribute != null ? attribute.AsString() : string.Empty;
        }

        public bool IsEnumeration(string code)
        {
            return ValueAttribute(code) is IEnumerableAttribute;
        }

        /// <summary>The displayed values of an enumeration; null for another parameter.</summary>
        public Collection<string> EnumItems(string code)
        {
            IEnumerableAttribute enumeration = ValueAttribute(code) as IEnumerableAttribute;
            return enumeration != null ? new Collection<string>(new List<string>(enumeration.GetPossibleDisplayedValues())) : null;
        }

        /// <summary>False when the parameter is missing or its "readonly" attribute is set.</summary>
        public bool IsEditable(string code)
        {
            IParameter param = ram != null && code != null ? ram.GetParameter(code) : null;
            IAttribute readOnly = param != null ? param.GetAttribute("readonly") : null;
            return param != null && (readOnly == null || !readOnly.AsBoolean());
        }

        public string GetDisplayedValue(string code)
        {
            return PMService(PMServicesType.ReadValue, code, null);
        }

        /// <summary>The displayed value followed by the parameter's unit, when it has one.</summary>
        public string GetValueWithUnit(string code)
        {
            return WithUnit(code, GetDisplayedValue(code));
        }

        /// <summary>The value (given with or without unit) followed by the parameter's unit, when it has one.</summary>
        public string WithUnit(string code, string value)
        {
            string unit = Text(code, "UnitLabel");
            value = IsEnumeration(code) ? value : Utilities.GetValueWithoutUnit(value);
            return string.IsNullOrEmpty(unit) || IsEnumeration(code) ? value : value + " " + unit;
        }

        /// <summary>Whether the displayed value (with or without unit) is one the parameter takes.</summary>
        public bool IsValueInRange(string code, string value)
        {
            return true.ToString() == PMService(PMServicesType.IsValueInRangeOfAttribute, code, Utilities.GetValueWithoutUnit(value));
        }

        public string GetEditModeValue(string code)
        {
            return PMService(PMServicesType.GetEditModeValueOfAttribute, code, null);
        }

        public string GetIncrementedEditModeValue(string code, string value)
        {
            return PMService(PMServicesType.GetEditModeIncrementedValue, code, Utilities.GetValueWithoutUnit(value));
        }

        public string GetDecrementedEditModeValue(string code, string value)
        {
            return PMService(PMServicesType.GetEditModeDecrementedValue, code, Utilities.GetValueWithoutUnit(value));
        }

        public string GetCodeOfEnumeration(string code, string displayedValue)
        {
            IEnumerableAttribute enumeration = ValueAttribute(code) as IEnumerableAttribute;
            return enumeration != null ? enumeration.GetCodeValueFromDisplayedValue(displayedValue) : null;
        }

        public string GetMinimumEditModeValue(string code)
        {
            return RangeLimit(code, true);
        }

        public string GetMaximumEditModeValue(string code)
        {
            return RangeLimit(code, false);
        }

        /// <summary>
        /// Writes the displayed value (an item of an enumeration, or a number with or without its unit) when it is
        /// in the parameter's range; false when it is refused.
        /// </summary>
        public bool Write(string code, string value)
        {
            IAttribute attribute = ValueAttribute(code);
            if (attribute == null || value == null || !IsEditable(code))
            {
                return false;
            }
            if (attribute is IEnumerableAttribute)
            {
                return attribute.ChangeFromDisplayedString(this, value);
            }
            object[] result = kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { PMServicesType.CheckAndChangeFromAttribute, attribute, Utilities.GetValueWithoutUnit(value), this });
            return result != null && result.Length > 0 && true.Equals(result[0]);
        }

        private string RangeLimit(string code, bool minimum)
        {
            IAttribute attribute = ValueAttribute(code);
            if (attribute != null && attribute.Range != null)
            {
                foreach (IValueRange range in attribute.Range.AllowedValues)
                {
                    NumericRange numeric = range as NumericRange;
                    if (numeric != null)
                    {
                        return Convert.ToString(minimum ? numeric.MinValue : numeric.MaxValue, CultureInfo.CurrentCulture);
                    }
                }
            }
            return null;
        }

        private string PMService(PMServicesType type, string code, string value)
        {
            IAttribute attribute = ValueAttribute(code);
            if (attribute == null)
            {
                return null;
            }
            object[] result = kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { type, attribute, value });
            return result != null && result.Length > 0 && result[0] != null ? Convert.ToString(result[0], CultureInfo.CurrentCulture) : null;
        }
    }
}
