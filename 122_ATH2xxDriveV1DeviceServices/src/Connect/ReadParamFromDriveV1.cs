/*
 * Reads a list of parameters from the drive in one grouped raw read and copies the values read
 * into each parameter's Value attribute. It does this only when the system device's Synchronized
 * state attribute reads "YES". DoExecute walks up the parent chain to the system device and looks
 * up that attribute once, keeping it once found. It then fills an UpdateReadRawGroup with every
 * parameter that has a nonzero mbAddress, runs one update step and writes back what was read. The
 * result is a one-element array holding true, or false when the read step does not return Success;
 * when synchronization is off, nothing is read and true is returned.
 */
using ArchitectureLayer.Services;
using System;
using System.Collections.Generic;
using ATH2xxDriveV1DeviceServices.Connect;

namespace ATH2xxDriveV1DeviceServices.src.Connect
{
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class ReadParamFromDriveV1 : ArchitectureLayer.Services.SynchronousService
    {
        #region constants

        /// <summary>
        /// Passed to the base constructor as this service's id.
        /// </summary>
        private const string SERVICE_ID = "ReadSynchronizedParameter";

        #endregion
       /// <summary>
       /// Compared with plain string equality, which is case-sensitive, so a state of "yes" or
       /// "Yes" does not count as synchronized.
       /// </summary>
       private const string SynchroOn = "YES";
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick device;
        private RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice;        
        /// <summary>
        /// Kept across calls: the lookup in DoExecute runs only while this is still null.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute synchroModeAttr;
        /// <summary>
        /// Built lazily in DoExecute and set back to null at the end of each synchronized run, so
        /// each such run starts from a new group.
        /// </summary>
        private UpdateReadRawGroup scopeSettingParametersToRead;

        #region constructor of ReadParamFromDriveV1

        public ReadParamFromDriveV1(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
        }

        #endregion

        /// <summary>
        /// Climbs ParentDevice until a device has no parent or is its own parent; the second test
        /// stops the loop at a root that points to itself. The direct cast throws
        /// InvalidCastException when that root is not a SystemDeviceBrick.
        /// </summary>
        private RENLAVO.SysDev.Architecture.SystemDeviceBrick GetSystemDevice(RENLAVO.SysDev.Architecture.IDeviceBrick device_m)
        {
            RENLAVO.SysDev.Architecture.IDeviceBrick sysDevice = device_m;
            while (sysDevice.ParentDevice != null && sysDevice.ParentDevice != sysDevice)
            {
                sysDevice = sysDevice.ParentDevice;
            }
            return (RENLAVO.SysDev.Architecture.SystemDeviceBrick)(sysDevice);
        } 

        public override bool BeforeExecute()
        {
            return base.BeforeExecute();
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = new object[] { true };
            #region on retrouve les paramètres d'état de synchronization et on initialise uniquement si les paramètres ne sont  pas instanciés

            // With a null device nothing is looked up, synchroModeAttr stays null and the call
            // returns true without reading anything.
            if (synchroModeAttr == null && device != null)
            {
                //on retrouve les paramètres système
                systemDevice = GetSystemDevice(device);

                if (systemDevice != null)
                {
                    // If the attribute is not found, synchroModeAttr stays null and the lookup is
                    // tried again on the next call.
                    synchroModeAttr = systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
                }

               
            }

            #endregion

            //intialisation 
            if (scopeSettingParametersToRead == null)
            {
                // device?. hands the group a null protocols manager when there is no device.
                scopeSettingParametersToRead = new UpdateReadRawGroup(device?.ProtocolsManager, device);
            }           
            if (synchroModeAttr != null && synchroModeAttr.AsString() == SynchroOn )
            {
                // The first argument must be an IList of IParameter; `as` yields null for any
                // other type.
                System.Collections.Generic.IList<ParametersManager.Valorizations.Parameters.IParameter> parameters = arguments[0] as System.Collections.Generic.IList<ParametersManager.Valorizations.Parameters.IParameter>;

                if (scopeSettingParametersToRead != null)
                {
                    // Clearing first keeps parameters from an earlier run out of this read.
                    scopeSettingParametersToRead.ClearAllParams();
                    foreach (ParametersManager.Valorizations.Parameters.IParameter param in parameters)
                    {
                        // ajout du paramètre dans le groupe de lecture
                        ParametersManager.Valorizations.Attributes.UInt16Attribute mbAddressAttr = param.GetAttribute("mbAddress") as ParametersManager.Valorizations.Attributes.UInt16Attribute;
                        if (mbAddressAttr != null)
                        {
                            ushort mbAddress = mbAddressAttr.Value;
                            // A parameter is left out of the read, and its Value is left
                            // untouched, when its mbAddress is missing, is not a UInt16Attribute,
                            // or is 0.
                            if (mbAddress != 0)
                            {
                                scopeSettingParametersToRead.AddOneParam(param, mbAddress);
                            }
                        }

                    }

                    #region performence time measurement
                    System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                    timer.Start();
                    #endregion
                    // A failed step only turns the result to false; the loop below still copies
                    // every value that did arrive.
                    if (scopeSettingParametersToRead.PerformOnUpdateStep() == RefreshResult.Success)
                    {
                        
                    }
                    else
                    {
                        //la lecture a mal fonctionné sur l'un des paramètres
                        result[0] = false;                        
                    }

                    #region performence time measurement
                    timer.Stop();
                    timer.Reset();
                    #endregion

                    //on met à jour le ModelPm
                    foreach (ParametersManager.Valorizations.Parameters.IParameter param in scopeSettingParametersToRead.Parameters)
                    {
                        // Only parameters that have a raw value in the dictionary are updated; the
                        // others keep their current Value.
                        if (scopeSettingParametersToRead.RawParametersValuesDic.ContainsKey(param))
                        {
                            UInt16 paramValue = scopeSettingParametersToRead.RawParametersValuesDic[param];
                            ParametersManager.Valorizations.Attributes.IAttribute paramValueAttr = param.GetAttribute("Value");
                            //on passe par la couche théorique pour ne générer qu'un évènement EventValueHasChanged
                            if (paramValueAttr != null)
                            {
                                paramValueAttr.ChangeFrom(this, paramValue);
                            }
                        }
                    }
                }
                // Runs only on the synchronized path. The next synchronized call builds a new
                // group from device?.ProtocolsManager.
                scopeSettingParametersToRead.ClearAllParams();
                scopeSettingParametersToRead = null;
            }

            return result;
        }

    }
}
