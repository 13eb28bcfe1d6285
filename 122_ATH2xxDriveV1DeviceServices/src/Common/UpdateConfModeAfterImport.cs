/*
 * Derives the device's configuration mode from the CHM, CNF1 and CNF2 values in the RAM
 * configuration of the DeviceParameters model and writes it to CONFMODE under ConfModeInfo. The
 * constructor only resolves the device model and protocols manager, and every attribute lookup is
 * repeated on each DoExecute call, so the attribute fields hold whatever the latest run found.
 * When the resulting mode reads as MULTI or MULTIMOTOR, a second step switches on three
 * configuration services in a separate function-module model and, when it has a current
 * configuration name, marks which one of them is checked.
 */
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.DataItems;
using ParametersManager.Valorizations.Model;
using System;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.DataItems.NumericData;
using ParametersManager.Valorizations.Configurations;

namespace ATH2xxDriveV1DeviceServices.Common
{
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class UpdateConfModeAfterImport:SynchronousService
    {
        private const string SERVICE_ID = "UpdateConfModeAfterImportService";
        private ParametersManagerBrick userPMProvider;
        /// <summary>
        /// Enabled flags of Configuration1Service, Configuration2Service and Configuration3Service,
        /// looked up again by SetConfigurationButtonsEnabled on each call.
        /// </summary>
        private IAttribute conf0EnabledAttribute;
        private IAttribute conf1EnabledAttribute;
        private IAttribute conf2EnabledAttribute;
        /// <summary>
        /// Read as the current configuration name (CNF0, CNF1 or CNF2) to choose the checked
        /// service; while it is null the checked flags are left as they are.
        /// </summary>
        private IAttribute cnfsAttribute;
        private IModel deviceModel;
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;
        private IProtocolsManagerPort protocolsManager;
        private IAttribute cnf1Attribute;
        private IAttribute cnf2Attribute;
        private IAttribute chmAttribute;

        public UpdateConfModeAfterImport(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // An owner that is not a concrete DeviceBrick leaves deviceBrick, protocolsManager and
            // deviceModel null.
            RENLAVO.SysDev.Architecture.DeviceBrick tempDevice =
                serviceOwner as RENLAVO.SysDev.Architecture.DeviceBrick;

            if (tempDevice != null)
            {
                this.deviceBrick = tempDevice;
            }
            if (deviceBrick != null)
            {
                this.protocolsManager = deviceBrick.ProtocolsManager;
                this.deviceModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            }
    
        }

    protected override object[] DoExecute(params object[] arguments)
        {
            // The lookups are repeated on every execution, so each run works on the attributes the
            // model holds at that moment.
            cnf1Attribute = deviceModel.GetConfiguration
                        ("RAM")
                            .GetParameter("CNF1").
                            GetAttribute("Value");
            cnf2Attribute = deviceModel.GetConfiguration
                        ("RAM")
                            .GetParameter("CNF2").
                            GetAttribute("Value");
            chmAttribute = deviceModel.GetConfiguration
                        ("RAM")
                            .GetParameter("CHM").
                            GetAttribute("Value");
                       
            // The as cast yields null when the attribute is not an IExtendedAttribute, and the
            // mode branches below then skip their writes.
            IExtendedAttribute confModeAttribute = deviceModel.GetConfiguration(
                                                "ConfModeInfo").GetParameter(
                                                "CONFMODE").GetAttribute(
                                                    "Value") as IExtendedAttribute;
            // If any of the three source attributes is missing, CONFMODE is not written and only
            // the MULTI check below runs.
            if (chmAttribute != null && cnf1Attribute != null && cnf2Attribute != null)
            {
                // CHM takes priority, so YES gives mode 2 whatever CNF1 and CNF2 hold. Otherwise
                // CNF1 = NO with CNF2 = NO gives 0, and any other pair, for example CNF1 = YES
                // with CNF2 = NO, gives 1. The comparisons are case-sensitive.
                if (chmAttribute.AsString().Equals("YES"))
                {
                    if (confModeAttribute != null)
                    {
                        confModeAttribute.ChangeFrom(this, 2);
                    }
                }
                else if (cnf1Attribute.AsString().Equals("NO") &&
                    cnf2Attribute.AsString().Equals("NO"))
                {
                    if (confModeAttribute != null)
                    {
                        confModeAttribute.ChangeFrom(
                            this, 0);
                    }
                }
                else
                {
                    if (confModeAttribute != null)
                    {
                        confModeAttribute.ChangeFrom(this, 1);
                    }
                }
            }

            // The mode is read back after the write, so its string form rather than the number
            // just written decides whether the configuration services are switched on.
            if (confModeAttribute.AsString().Equals("MULTI") || confModeAttribute.AsString().Equals("MULTIMOTOR"))
            {
                SetConfigurationButtonsEnabled();
            }
            // Returns true whenever execution reaches this point, whether or not anything was
            // changed.
            return new object[] { true };
          
           
        }
        /// <summary>
        /// Looks up the Status parameter of each of the three configuration services in the
        /// function-module model. It sets all three enabled flags to true, then uses the current
        /// configuration name to leave exactly one checked flag true.
        /// </summary>
        private void SetConfigurationButtonsEnabled()
        {
            // The function-module parameter brick is fetched by element name through the kernel on
            // each call; if it or its DEV#DriveFunctions model is absent, nothing is changed.
            userPMProvider = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#FunctionModule#FunctionModule.CD.ParameterModel");
            if (userPMProvider != null)
            {
                IModel userModel = userPMProvider.parameterManagerPort.GetModel("DEV#DriveFunctions");
                if (userModel != null)
                {

                    conf0EnabledAttribute = userModel.GetConfiguration("Configuration1Service").GetParameter("Status").GetAttribute("enabled");
                    conf1EnabledAttribute = userModel.GetConfiguration("Configuration2Service").GetParameter("Status").GetAttribute("enabled");
                    conf2EnabledAttribute = userModel.GetConfiguration("Configuration3Service").GetParameter("Status").GetAttribute("enabled");
                    if (conf0EnabledAttribute != null && conf1EnabledAttribute != null && conf2EnabledAttribute != null)
                    {
                        // Writes happen only when at least one flag reads False; if all three read
                        // anything else, neither the enabled nor the checked flags are touched.
                        if (conf0EnabledAttribute.AsString() == "False" || conf1EnabledAttribute.AsString() == "False" || conf2EnabledAttribute.AsString() == "False")
                        {
                            conf0EnabledAttribute.ChangeFrom(this, true);
                            conf1EnabledAttribute.ChangeFrom(this, true);
                            conf2EnabledAttribute.ChangeFrom(this, true);
                            if (cnfsAttribute != null)
                            {
                                string currentConfig = cnfsAttribute.AsString();
                                IAttribute conf0CheckAttribute = userModel.GetConfiguration("Configuration1Service").GetParameter("Status").GetAttribute("checked");
                                IAttribute conf1CheckAttribute = userModel.GetConfiguration("Configuration2Service").GetParameter("Status").GetAttribute("checked");
                                IAttribute conf2CheckAttribute = userModel.GetConfiguration("Configuration3Service").GetParameter("Status").GetAttribute("checked");
                                if (conf0CheckAttribute != null && conf1CheckAttribute != null && conf2CheckAttribute != null)
                                {
                                    // CNF0 maps to Configuration1Service, CNF1 to
                                    // Configuration2Service and CNF2 to Configuration3Service; any
                                    // other name leaves all three checked flags unchanged.
                                    if (currentConfig == "CNF0")
                                    {
                                        conf0CheckAttribute.ChangeFrom(this, true);
                                        conf1CheckAttribute.ChangeFrom(this, false);
                                        conf2CheckAttribute.ChangeFrom(this, false);
                                    }

                                    else if (currentConfig == "CNF1")
                                    {
                                        conf0CheckAttribute.ChangeFrom(this, false);
                                        conf1CheckAttribute.ChangeFrom(this, true);
                                        conf2CheckAttribute.ChangeFrom(this, false);
                                    }
                                    else if (currentConfig == "CNF2")
                                    {
                                        conf0CheckAttribute.ChangeFrom(this, false);
                                        conf1CheckAttribute.ChangeFrom(this, false);
                                        conf2CheckAttribute.ChangeFrom(this, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }            
        }
    }
}
