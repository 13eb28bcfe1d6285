using System;
using System.Globalization;
using ATH2xxInterpreter;
using ATH2xxPersonalisation;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace ATH2xxParametersManager
{
    /// <summary>
    /// The ATH2xx drive's parameters manager: the parameter model, and the drive's parameter
    /// interpreter that converts displayed values, keeps the parameters consistent and restores
    /// the factory settings.
    /// </summary>
    public class ATH2xxParametersManagerBrick : InterpreterParametersManagerBrick
    {
        private const string _DEVICE_PARAMETERS_MODEL_ID = "DeviceParameters";
        private const string _ACTIVE_CONFIGURATION_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value";
        private const string _CONFIGURATION_ID_FORMAT = "Cfg{0}User";
        private const string _VALUE_ATTRIBUTE_ID = "Value";

        /// <summary>
        /// The interpreter of a configuration, as GetGPInstance hands it out.
        /// </summary>
        public class struct_GP
        {
            public IATH2xxInterpreter ps3Interpreter;
        }

        private bool configurationUpdateDisabled;

        private string activeConfigurationId;

        protected override ParametersManagerPort CreatePort()
        {
            return new ATH2xxParametersManagerPort(this);
        }

        /// <summary>
        /// The interpreter of the configuration named, in an array; null for an unknown
        /// configuration.
        /// </summary>
        public object[] GetGPInstance(string configurationId)
        {
            IModel model = GetModel(_DEVICE_PARAMETERS_MODEL_ID);
            if (model == null || model.GetConfiguration(configurationId) == null)
            {
                return null;
            }
            struct_GP gp = new struct_GP();
            gp.ps3Interpreter = ActiveInterpreter;
            return new object[] { gp };
        }

        /// <summary>
        /// The user configuration the drive's CNFS parameter names: Cfg0User to Cfg2User.
        /// </summary>
        public string GetActiveConfID()
        {
            if (configurationUpdateDisabled && activeConfigurationId != null)
            {
                return activeConfigurationId;
            }
            IAttribute activeConfiguration = GetAttribute(_ACTIVE_CONFIGURATION_PATH);
            int index = activeConfiguration != null ? Convert.ToInt32(activeConfiguration.AsObject(), CultureInfo.InvariantCulture) : 0;
            activeConfigurationId = string.Format(CultureInfo.InvariantCulture, _CONFIGURATION_ID_FORMAT, index);
            return activeConfigurationId;
        }

        /// <summary>
        /// While disabled (an upload writes the drive's values and files into the model), the
        /// active configuration stays the one the drive worked with before, whatever CNFS passes
        /// through.
        /// </summary>
        public void DisableConfigurationUpdate(bool disable)
        {
            if (disable && !configurationUpdateDisabled)
            {
                GetActiveConfID();
            }
            configurationUpdateDisabled = disable;
        }

        /// <summary>
        /// Empties the keypad's My Menu: no entry in any position, and none in the menu's
        /// parameter list.
        /// </summary>
        public void ResetMyMenuParameters()
        {
            IModel model = GetModel(_DEVICE_PARAMETERS_MODEL_ID);
            IGroup myMenuGroup = model != null ? model.GetGroup(PersonalisationCte.GetGroupMyMenu()) : null;
            if (myMenuGroup == null)
            {
                return;
            }
            foreach (IParameter parameter in myMenuGroup.GetParameters())
            {
                IAttribute myMenu = parameter.GetAttribute(PersonalisationCte.GetAttributeMyMenu());
                if (myMenu != null)
                {
                    myMenu.ChangeFrom(this, string.Empty);
                }
            }
            IGroup myMenuList = model.GetGroup(PersonalisationCte.GetGroupTVMenuMyMenu());
            if (myMenuList != null)
            {
                myMenuList.Clear();
            }
        }

        /// <summary>
        /// The number an enumeration code of the parameter's value stands for.
        /// </summary>
        public static int GetNumericValueForEnumCode(object code, IParameter parameter)
        {
            IAttribute value = parameter.GetAttribute(_VALUE_ATTRIBUTE_ID);
            AbstractEnumType enumType = value != null ? value.DataType as AbstractEnumType : null;
            IAttribute codeValue = null;
            if (enumType is EnumType<UInt16>)
            {
                codeValue = ((EnumType<UInt16>)enumType).GetValueByCode(Convert.ToString(code, CultureInfo.InvariantCulture));
            }
            else if (enumType is EnumType<Int16>)
            {
                codeValue = ((EnumType<Int16>)enumType).GetValueByCode(Convert.ToString(code, CultureInfo.InvariantCulture));
            }
            return Convert.ToInt32(codeValue != null ? codeValue.AsObject() : code, CultureInfo.InvariantCulture);
        }

        public bool ResetToFactorySettings()
        {
            return ActiveInterpreter.ResetToFactorySettings();
        }
    }
}
