/*
 * Stops a device's scope acquisition. DoExecute sets the scope command attribute to STOP and
 * writes its parent parameter to the device through the WriteSynchronizedParameter internal
 * service. The constructor looks up that attribute once, and the first DoExecute call also keeps
 * the scope interface attributes passed as its first argument.
 */
using System;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxDriveV1DeviceServices.Scope
{
	// -------------------------------------------------------------------------
	/// <summary>
	/// Stops acquisition of a device
	/// </summary>
	// -------------------------------------------------------------------------
	[ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
	public class DeviceStopAcquisitionDataV1 : SynchronousService
	{
        protected const string SERVICE_ID = "DeviceStopAcquisition";

		#region Private Services IDs
		/// <summary>
		/// In order to write value of a parameter in EEPROM
		/// </summary>
		protected const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";
		#endregion

        /// <summary>
        /// Assigned only when the owner is not a SystemDeviceBrick; for a system device brick this
        /// field and fScopeCommandAttr stay null.
        /// </summary>
        protected readonly IDeviceBrick deviceBrick;
        private ScopeInterfaceAttributes scopeInterfaceAttrs;
        /// <summary>
        /// Set on the first DoExecute and never cleared, so later calls keep the first
        /// ScopeInterfaceAttributes; a first argument of another type leaves it null through the as
        /// cast.
        /// </summary>
        protected bool bInitialized;
        private IAttribute fScopeCommandAttr;

        public ScopeInterfaceAttributes ScopeInterfaceAttrs
        {
            get { return scopeInterfaceAttrs; }
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceStopAcquisitionDataV1"/> class.
		/// </summary>
        /// <param name="serviceOwner">The device service owner.</param>
        public DeviceStopAcquisitionDataV1(IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
		{
            if (!(serviceOwner is SystemDeviceBrick))
            {
                deviceBrick = serviceOwner;

                fScopeCommandAttr = deviceBrick.ParametersManager.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#FCMD|ATB#Value") as IAttribute;
            }
		}

		/// <summary>
		/// Before Execute.
		/// </summary>
		/// <returns></returns>
		public override bool BeforeExecute()
		{
            return true;
		}

		/// <summary>
		/// Do Execute.
		/// </summary>
		/// <param name="arguments"></param>
		/// <returns></returns>
		protected override Object[] DoExecute(params Object[] arguments)
		{
			Boolean result = false;

			if (bInitialized != true)
			{
                scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;

                bInitialized = true;
			}

            // The value is changed in the model first and written afterwards; STOP is the first
            // enum member, so its underlying value is 0.
            fScopeCommandAttr.ChangeFrom(this, DeviceScopeCommandStates.STOP);

            // If the write service is missing, result stays false. The service gets the
            // attribute's parent so the whole parameter is written, and its first result element
            // is cast to bool.
            if (deviceBrick.SynchronousServiceExists(WRITE_PARAM_SERVICE_ID) == true)
            {
                //Stops acquisition
                object[] lWriteResult = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID, deviceBrick, new object[] { fScopeCommandAttr.Parent });
                if (lWriteResult != null)
                    result = (bool)lWriteResult[0];
            }


			// Element 0 is the write outcome, element 1 an empty string.
			return new Object[] { result, String.Empty };	
		}

		/// <summary>
		/// End Execute.
		/// </summary>
		public override void EndExecute()
		{
			//nothing to do...
		}

        private enum DeviceScopeCommandStates
        {
            STOP,
            SGL,
            AUTO
        }
    }
}
