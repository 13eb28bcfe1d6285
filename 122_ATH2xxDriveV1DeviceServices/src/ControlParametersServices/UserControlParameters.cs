using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;


namespace ATH2xxDriveV1DeviceServices.ControlParametersServices
{
    /// <summary>
    /// Holds one parameter's code, value, last error, error message and lock status for a user
    /// control. Every member is typed object, so callers must cast the values they read back.
    /// </summary>
    public class UserControlParameters
    {
        /// <summary>
        /// Each field is read and written only through its matching public property, with no checks
        /// or conversion.
        /// </summary>
        private object paramCode; /// <summary>Parameter code in the parameter model </summary>      
        private object paramValue; /// <summary>Parameter value</summary>      
        private object paramValueLastError; /// <summary>Last error associated with the parameter value </summary>      
        private object paramValueLastErrorMessage; /// <summary>Last error message</summary>             
        private object paramLockStatus; /// <summary>Lock status of the parameter</summary>

        /// <summary>
        /// All members start as null until a caller sets them.
        /// </summary>
        public UserControlParameters()
        {
        }
        /// <summary>
        /// Parameter id
        /// </summary>
        public object ParameterCode
        {
            get
            {
                return paramCode;
            }
            set
            {
                paramCode = value;
            }
        }
        /// <summary>
        /// Parameter value
        /// </summary>
        public object ParameterValue
        {
            get
            {
                return paramValue;
            }
            set
            {
                paramValue = value;
            }
        }
        /// <summary>
        /// Parameter error 
        /// </summary>
        public object LastError
        {
            get
            {
                return paramValueLastError;
            }
            set
            {
                paramValueLastError = value;
            }
        }
        /// <summary>
        /// Parameter last error message
        /// </summary>
        public object LastErrorMessage
        {
            get
            {
                return paramValueLastErrorMessage;
            }
            set
            {
                paramValueLastErrorMessage = value;
            }
        }
        /// <summary>
        /// Parameter lock status  
        /// </summary>
        public object ParameterLockStatus
        {
            get
            {
                return paramLockStatus;
            }
            set
            {
                paramLockStatus = value;
            }
        }

        /// <summary>
        /// parameter values last error values
        /// </summary>
        public enum LastErrorCodes
        {
            /// <summary>
            /// the requested parameter is not known by parameter manager
            /// </summary>
            ParameterDoesNotExists,
            /// <summary>
            /// the requested parameter is read only
            /// </summary>
            ParameterIsReadOnly,
            /// <summary>
            /// The last two members are declared without summaries: a value outside the allowed
            /// range, and an empty value.
            /// </summary>
            ParameterValueisOutOfRange,
            ParameterValueisEmpty
        }
    }
}
