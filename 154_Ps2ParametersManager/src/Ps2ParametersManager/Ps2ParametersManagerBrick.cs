using System;
using System.Globalization;
using System.Xml;
using ArchitectureLayer.Services;
using ATV71Dtm.Drive.DeviceServices.Common.ParametersManagerTools;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using Ps2Interpreter;

namespace Ps2ParametersManager
{
    /// <summary>
    /// The ATV71 drive's parameters manager: the PS2 parameter model, the configuration the
    /// parameters are edited in (Conf0 to Conf2, or the drive's RAM) with its PS2 interpreter, and
    /// the drive's multi-configuration and multi-motor state. The brick's configuration names the interpreter's GP
    /// library and its .gp file (an Interpreter element: library and file in the data folder, the library also beside the
    /// ArchitectureLayer.dll that runs); the interpreter starts with them once the models are loaded.
    /// </summary>
    public class Ps2ParametersManagerBrick : ParametersManagerBrick
    {
        private const string _CNF1_VALUE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNF1|ATB#Value";
        private const string _CNF2_VALUE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNF2|ATB#Value";
        private const string _CHM_VALUE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CHM|ATB#Value";
        private const string _SAFETY_PARAMETERS_GROUP_PATH = "MDL#DeviceParameters|GRP#SafetyParameterGroup";
        private const ushort _MULTI_MOTOR_CHM_VALUE = 1;
        private const string _XML_INTERPRETER_NODE_NAME = "Interpreter";
        private const string _XML_LIBRARY_ATTRIBUTE_NAME = "library";
        private const string _XML_FILE_ATTRIBUTE_NAME = "file";
        private const string _ERROR_INTERPRETER_NOT_STARTED = "{0} : the parameter interpreter could not start with {1}";

        /// <summary>
        /// The drive's configurations: the three stored ones and the RAM.
        /// </summary>
        public enum eConfId
        {
            CONF0 = 0,
            CONF1 = 1,
            CONF2 = 2,
            RAMCONF = 3
        }

        /// <summary>
        /// The configuration the parameters are edited in, with the interpreter of its parameter
        /// set.
        /// </summary>
        public struct struct_GP
        {
            public eConfId ConfId;
            public IPs2Interpreter ps2Interpreter;
        }

        private struct_GP activeGP;

        private string gpLibrary;

        private string gpFile;

        /// <summary>
        /// True while the model is refreshed from the drive.
        /// </summary>
        public bool refreshInProgress;

        public Ps2ParametersManagerBrick()
        {
            activeGP.ConfId = eConfId.RAMCONF;
        }

        /// <summary>
        /// True while a parameter grid shows the model.
        /// </summary>
        public bool GridLoaded { get; set; }

        public struct_GP ActiveGP
        {
            get
            {
                if (activeGP.ps2Interpreter == null)
                {
                    activeGP.ps2Interpreter = new Ps2Interpreter.Ps2Interpreter(Kernel, parameterManagerPort);
                }
                return activeGP;
            }
        }

        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            base.Loading(architectureElementConfiguration);
            XmlElement interpreter = architectureElementConfiguration.GetElementsByTagName(_XML_INTERPRETER_NODE_NAME)[0] as XmlElement;
            if (interpreter != null)
            {
                gpLibrary = interpreter.GetAttribute(_XML_LIBRARY_ATTRIBUTE_NAME);
                gpFile = interpreter.GetAttribute(_XML_FILE_ATTRIBUTE_NAME);
            }
        }

        protected override void PostInitializing()
        {
            base.PostInitializing();
            if (gpLibrary != null && !ActiveGP.ps2Interpreter.InitializePam(gpFile, gpLibrary))
            {
                Kernel.ServicesManager.NotifyError(ErrorLevel.Warning, string.Format(CultureInfo.InvariantCulture, _ERROR_INTERPRETER_NOT_STARTED, PMId, gpLibrary));
            }
        }

        protected override void Releasing()
        {
            if (gpLibrary != null)
            {
                ActiveGP.ps2Interpreter.FinalizePam();
            }
            base.Releasing();
        }

        /// <summary>
        /// True when CNF1 or CNF2 assign a second configuration, CHM not switching motors.
        /// </summary>
        public bool IsMultiConf
        {
            get { return IsMultiple() && GetValue(_CHM_VALUE_PATH) != _MULTI_MOTOR_CHM_VALUE; }
        }

        /// <summary>
        /// True when CNF1 or CNF2 assign a second configuration and CHM switches motors.
        /// </summary>
        public bool IsMultiMotor
        {
            get { return IsMultiple() && GetValue(_CHM_VALUE_PATH) == _MULTI_MOTOR_CHM_VALUE; }
        }

        /// <summary>
        /// Makes the configuration named the one the parameters are edited in; with a single
        /// configuration, Conf0.
        /// </summary>
        public void UpdateMultiConfStateAndSwitchActiveConf(eConfId confId)
        {
            activeGP.ConfId = IsMultiple() ? confId : eConfId.CONF0;
        }

        /// <summary>
        /// Brings the configuration edited in in line with the multi-configuration state: with a single
        /// configuration, a stored configuration other than Conf0 gives way to Conf0.
        /// </summary>
        public void UpdateMultiConfState()
        {
            if (!IsMultiple() && activeGP.ConfId != eConfId.RAMCONF)
            {
                activeGP.ConfId = eConfId.CONF0;
            }
        }

        /// <summary>
        /// SafetyParameter for a parameter of the model's safety parameter group.
        /// </summary>
        public ParameterSafetyType GetSafetyType(string mnemo)
        {
            IGroup safetyParameters = GetElement(_SAFETY_PARAMETERS_GROUP_PATH) as IGroup;
            return safetyParameters != null && safetyParameters.GetParameter(mnemo) != null ? ParameterSafetyType.SafetyParameter : ParameterSafetyType.NotSafetyParameter;
        }

        /// <summary>
        /// The displayed value of the real value of the attribute's parameter, as the active
        /// configuration's interpreter converts it.
        /// </summary>
        public string TransformRealValueToDisplayedValue(IAttribute attribute, string realValue)
        {
            return ActiveGP.ps2Interpreter.TransformRealValueToDisplayedValue(attribute.Parent.Id, Convert.ToInt32(realValue, CultureInfo.InvariantCulture));
        }

        private bool IsMultiple()
        {
            return GetValue(_CNF1_VALUE_PATH) > 0 || GetValue(_CNF2_VALUE_PATH) > 0;
        }

        private ushort GetValue(string path)
        {
            IAttribute value = GetAttribute(path);
            return value != null ? Convert.ToUInt16(value.AsObject(), CultureInfo.InvariantCulture) : (ushort)0;
        }
    }
}
