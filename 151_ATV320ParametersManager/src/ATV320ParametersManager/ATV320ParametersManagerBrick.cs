using System;
using System.Globalization;
using ATH2xxInterpreter;
using ATH2xxParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace ATV320ParametersManager
{
    /// <summary>
    /// The ATV320 drive's parameters manager: the parameter model, and the drive's parameter
    /// interpreter that converts displayed values and keeps the parameters consistent.
    /// </summary>
    public class ATV320ParametersManagerBrick : InterpreterParametersManagerBrick
    {
        private const string _DEVICE_PARAMETERS_MODEL_ID = "DeviceParameters";
        private const string _RAM_CONFIGURATION_ID = "RAM";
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

        public bool IsMultiConf { get; set; }

        protected override ParametersManagerPort CreatePort()
        {
            return new ATV320ParametersManagerPort(this);
        }

        /// <summary>
        /// The interpreter of the configuration named, in an array; null for an unknown
        /// configuration.
        /// </summary>
        public object GetGPInstance(string configurationId)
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
        /// The user configuration the drive works with: Cfg0User, or in multi-configuration the one
        /// the drive's CNFS parameter names (Cfg1User, Cfg2User).
        /// </summary>
        public string GetActiveConfID()
        {
            IAttribute activeConfiguration = GetAttribute(_ACTIVE_CONFIGURATION_PATH);
            int index = IsMultiConf && activeConfiguration != null ? Convert.ToInt32(activeConfiguration.AsObject(), CultureInfo.InvariantCulture) : 0;
            return string.Format(CultureInfo.InvariantCulture, _CONFIGURATION_ID_FORMAT, index);
        }

        /// <summary>
        /// True when the parameter's value is of a mixed type (a number or a named code).
        /// </summary>
        public bool IsMixedTypeParameter(string parameterId)
        {
            IModel model = GetModel(_DEVICE_PARAMETERS_MODEL_ID);
            IParameter parameter = model != null ? model.GetConfiguration(_RAM_CONFIGURATION_ID).GetParameter(parameterId) : null;
            IAttribute value = parameter != null ? parameter.GetAttribute(_VALUE_ATTRIBUTE_ID) : null;
            return value != null && value.DataType is AbstractMixedType;
        }

        /// <summary>
        /// The raw value of the displayed value of the attribute's parameter, as the interpreter
        /// converts it.
        /// </summary>
        public string TransformDisplayedValueToRealValue(IAttribute attribute, string displayedValue)
        {
            return ActiveInterpreter.TransformDisplayedValueToRealValue(attribute.Parent.Id, displayedValue).ToString(CultureInfo.InvariantCulture);
        }
    }
}
