namespace ATV320Personalisation
{
    using System;
    using System.Globalization;
    using ArchitectureLayer.Architecture;
    using ParametersManager.Services;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// An entry of the keypad's menus: its HMI parameter (ParamId, ValRank, Hidden), the drive parameter it shows
    /// (none for a menu), whether it is hidden, shared with another menu, and its position in My Menu (-1 when it
    /// is not there). On the ATV71 an entry of a My Menu tree belongs to one configuration (ParentName).
    /// </summary>
    public class HMIData
    {
        private IParameter hmiParam;
        private int myMenuPos = -1;
        private bool shared;

        /// <summary>Whether the entry is hidden on the keypad.</summary>
        public bool Hide { get; set; }

        /// <summary>The drive parameter the entry shows; null for a menu.</summary>
        public IParameter Param { get; set; }

        /// <summary>The configuration (HMI_Conf0 to HMI_Conf2) whose My Menu the entry is shown for.</summary>
        public string ParentName { get; set; }

        public bool IsMenuItem
        {
            get { return IsMenu(); }
        }

        /// <summary>An entry with no HMI parameter to keep its hidden state can't be hidden.</summary>
        public bool Forbidden
        {
            get { return hmiParam == null; }
        }

        /// <summary>Takes the HMI parameter, and the hidden state it holds.</summary>
        public void SetHMIParam(IParameter hmiParameter)
        {
            hmiParam = hmiParameter;
            IAttribute hidden = hmiParameter != null ? hmiParameter.GetAttribute(PersonalisationCte.GetAttributeHidden()) : null;
            Hide = hidden != null && hidden.AsBoolean();
        }

        public bool IsMenu()
        {
            return Param == null;
        }

        public bool IsHidden()
        {
            return Hide;
        }

        public bool IsShared()
        {
            return shared;
        }

        public void SetShared(bool isShared)
        {
            shared = isShared;
        }

        /// <summary>The code of the drive parameter, else the parameter the HMI parameter names.</summary>
        public string GetIdentName()
        {
            if (Param != null)
            {
                return Param.Id;
            }
            return Text(hmiParam, PersonalisationCte.GetAttributeParamId());
        }

        public bool IsSameIdent(string identName)
        {
            return GetIdentName() == identName;
        }

        public string GetHMIIdentName()
        {
            return hmiParam != null ? hmiParam.Id : string.Empty;
        }

        /// <summary>The entry's rank on the keypad (ValRank); -1 when it has none.</summary>
        public int GetRank()
        {
            int rank;
            return int.TryParse(Text(hmiParam, PersonalisationCte.GetAttributeValRank()), NumberStyles.Integer, CultureInfo.InvariantCulture, out rank) ? rank : -1;
        }

        public int GetMyMenuPos()
        {
            return myMenuPos;
        }

        public bool IsInMyMenu()
        {
            return myMenuPos >= 0;
        }

        public void AddInMyMenu(int position)
        {
            myMenuPos = position;
        }

        public void RemoveFromMyMenu()
        {
            myMenuPos = -1;
        }

        public void UpdateParameterMenuPositionOnAdd(int position)
        {
            myMenuPos = position;
        }

        public void UpdateParameterMenuPositionOnRemove(int position)
        {
            myMenuPos = -1;
        }

        /// <summary>The Modbus address of the drive parameter (mbAddress); 0 when it has none.</summary>
        public uint GetParameterAddress()
        {
            uint address;
            return uint.TryParse(Text(Param, "mbAddress"), NumberStyles.Integer, CultureInfo.InvariantCulture, out address) ? address : 0;
        }

        /// <summary>The displayed value of the drive parameter.</summary>
        public object GetParameterCurrentValue(IKernel kernel)
        {
            return ReadValue(kernel, "Value");
        }

        /// <summary>The displayed factory value of the drive parameter (its FactoryValue).</summary>
        public object GetParameterFactoryValue(IKernel kernel)
        {
            return ReadValue(kernel, "FactoryValue");
        }

        public bool IsBooleanType()
        {
            return Param != null && Param.GetAttribute("Value") is BooleanAttribute;
        }

        public string GetShortLabel()
        {
            return Text(Param, "ShortLabel");
        }

        public string GetUnitLabel()
        {
            return Text(Param, "UnitLabel");
        }

        /// <summary>"CODE (long label)", or the code alone when the parameter has no long label.</summary>
        public static string BuildMyMenuText(HMIData hmiData)
        {
            string longLabel = Text(hmiData.Param, "LongLabel");
            return string.IsNullOrEmpty(longLabel) ? hmiData.GetIdentName() : string.Format(CultureInfo.InvariantCulture, "{0} ({1})", hmiData.GetIdentName(), longLabel);
        }

        private object ReadValue(IKernel kernel, string attributeId)
        {
            IAttribute value = Param != null ? Param.GetAttribute(attributeId) : null;
            if (value == null)
            {
                return string.Empty;
            }
            object[] result = kernel.ServicesManager.ExecuteInternalService(PersonalisationHMIDataManager.PARAMETERS_MANAGER_SERVICES_ID, PMServicesType.ReadValue, value);
            return result != null && result.Length > 0 && result[0] != null ? result[0] : value.AsString();
        }

        private static string Text(IParameter parameter, string attributeId)
        {
            IAttribute attribute = parameter != null ? parameter.GetAttribute(attributeId) : null;
            return attribute != null ? attribute.AsString() : string.Empty;
        }
    }
}
