/*
 * Synchronous service registered as DeviceConfigureScope. Its only job in execution is to capture
 * the ScopeInterfaceAttributes passed on the first call, and it reports { true, "" } on every
 * call. The constructor keeps the owner as a DeviceBrick unless it is a SystemDeviceBrick.
 * ScopeInterfaceAttrs exposes whatever the first DoExecute stored.
 */
using ATH2xxDriveV1DeviceServices;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using ArchitectureLayer.Services;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using ATH2xxDriveV1DeviceServices.Properties;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace ATH2xxDriveV1DeviceServices.Scope
{
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class DeviceConfigureScopeDateV1 : SynchronousService
    {
       
        #region Constants

        protected const string SERVICE_ID = "DeviceConfigureScope";
        
        #endregion

        #region Fields

        /// <summary>
        /// Null when the owner is a SystemDeviceBrick or is not a DeviceBrick at all.
        /// </summary>
        protected readonly DeviceBrick deviceBrick;

        private Dictionary<double, int> samplingRateValues = new Dictionary<double, int>();
        private ScopeInterfaceAttributes scopeInterfaceAttrs;

        /// <summary>
        /// Latches after the first DoExecute, so the first argument of later calls is ignored.
        /// </summary>
        protected bool bInitialized = false;

        protected const int NUMBER_OF_CHANNELS = 4;
        private readonly Dictionary<int, IParameter> channelsParameters = new Dictionary<int, IParameter>();
        #endregion

        #region Properties

        /// <summary>
        /// Null until DoExecute has run once.
        /// </summary>
        public ScopeInterfaceAttributes ScopeInterfaceAttrs
        {
            get { return this.scopeInterfaceAttrs; }
        }

        #endregion

        #region Constructors

        public DeviceConfigureScopeDateV1(IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            if (! (serviceOwner is RENLAVO.SysDev.Architecture.SystemDeviceBrick))
            {
                DeviceBrick pDeviceBrick = serviceOwner as DeviceBrick;

                if (pDeviceBrick != null)
                {
                    this.deviceBrick = pDeviceBrick;
                }
            }
        }

        #endregion

        #region Service implementation
        /// <summary>
        /// Always allows execution, without calling the base check.
        /// </summary>
        public override bool BeforeExecute()
        {
            return true;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            if (!this.bInitialized)
            {
                // The flag below is set even if this cast yields null, so a wrong first argument
                // leaves the attributes null for the life of the service.
                this.scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;
                this.bInitialized = true;
            }


           return new object[] { true , string.Empty };
        }

        /// <summary>
        /// Does nothing and does not call the base EndExecute.
        /// </summary>
        public override void EndExecute()
        {
        }
        #endregion

    }
}
