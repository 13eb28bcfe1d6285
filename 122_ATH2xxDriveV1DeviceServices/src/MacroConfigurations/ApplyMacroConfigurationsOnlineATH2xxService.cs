using System;
using System.Text;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using Tools.Xml;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Tools;
using ParametersManager.Valorizations.Groups;
using System.Xml;
using System.Text.RegularExpressions;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using System.Globalization;

namespace ATH2xxDriveV1DeviceServices.MacroConfigurations
{
	/// <summary>
	/// Apply macro configurations onlineservice
	/// </summary>
	//service d'apply macro config pour drive
	[DefaultService(true)]
	public class ApplyMacroConfigurationsOnlineATH2xxService : SynchronousService
	{
		#region Nested types
		/// <summary>
		/// Service's arguments.
		/// </summary>
		public enum ServiceArg
		{
			/// <summary>
			/// Device
			/// </summary>
			Device,

			/// <summary>
			/// Hierarchy 
			/// </summary>
			Hierarchy,

			/// <summary>
			/// Version
			/// </summary>
			Version
		}
		#endregion

		#region Constants
		/// <summary>
		/// Service id.
		/// </summary>
        public const string _ServiceId = "ApplyMacroConfigurationsOnlineService";
		#endregion

		#region Members
		/// <summary>
		/// Instantiate a new apply macro configuration online service
		/// </summary>
		/// <param name="serviceOwner">The device owner of this service.</param>
		public ApplyMacroConfigurationsOnlineATH2xxService(IArchitectureElement serviceOwner)
			: base(ApplyMacroConfigurationsOnlineATH2xxService._ServiceId, serviceOwner)
		{
		}
		#endregion

		#region Private constants
		private const string _MacroConfigurationsModelIdParametersManagerName = "DeviceParameters";
		private const string _MacroConfigurationsXmlNodeName = "Group";
		private const string _MacroConfigurationsLabelXmlAttributeName = "label";
		private const string _MacroConfigurationsSelectedXmlAttributeName = "selected";
		private const string _MacroConfigurationsIdXmlAttributeName = "groupId";

        private const string _MacroConfigurationsCurrentVersion = "1.0.0.0";
        private const string _MacroConfigurationsTriggerTargetAttribute = "Value";
        private const string _MacroConfigurationsTriggerModbusAddressAttribute = "mbAddress";

		/// <summary>
		/// The schema path is resolved against the data directory and used to validate the
		/// hierarchy XML while it is read.
		/// </summary>
		private const string _MacroConfigurationsXsdPath = @".\data\Schemas\DtmFmk\DeviceDomain\SystemDevice\DD.SysDev.SGH.xsd";

        //ERROR MESSAGES
		private const string _FunctionNameDoExecute = "DoExecute";
		/// <summary>
		/// Format arguments are, in order, class, function, the count found and the count expected.
		/// </summary>
		private const string _ErrorMsgBadArgumentsCountForFunction = "{0}-{1} : Bad arguments count : found {2} and should be {3}.";
		#endregion

		#region SendCommunicationService methods
		/// <summary>
		/// Do the job of the service.
		/// </summary>
		/// <param name="arguments">Service arguments</param>
		/// <returns>Always null.</returns>
		protected override object[] DoExecute(params object[] arguments)
		{
			//// Get all arguments
			IDeviceBrick lDevice = (IDeviceBrick)arguments[(int)ServiceArg.Device];
            // Arguments are positional and indexed by ServiceArg; a wrong order or type throws
            // InvalidCastException.
            string hierarchyPath = (string)arguments[(int)ServiceArg.Hierarchy];
            Version xmlVersion = (Version)arguments[(int)ServiceArg.Version];

            IParametersManagerPort parametersManagerPort = lDevice.ParametersManager;

            // A device without a parameters manager or without the DeviceParameters model is
            // skipped silently, and the service still returns null.
            if (parametersManagerPort != null)
            {
                IModel lParametersManagerModel = parametersManagerPort.GetModel(_MacroConfigurationsModelIdParametersManagerName);

                if (lParametersManagerModel != null)
                {
                    // Read Xml document
                    XmlReader reader = Tools.Xml.Reading.CreateXmlReader(hierarchyPath, false, false, true,
                        new string[] { kernel.GetFullAbsoluteDataPath(null, ApplyMacroConfigurationsOnlineATH2xxService._MacroConfigurationsXsdPath) });

                    // Start reading the document
                    reader.Read();

                    // Configure the macro configurations
                    new MacroConfigurationsXmlLoader(new MacroConfigurationsXmlReaderContext(lDevice, xmlVersion, lParametersManagerModel)).Read(reader);
                }
            }

			return null;
		}
		#endregion
        /// <summary>
        /// Holds state shared by every nested group loader: the device, the file version, the model
        /// and one element copier.
        /// </summary>
        private class MacroConfigurationsXmlReaderContext
        {
            /// <summary>
            /// My device
            /// </summary>
            private readonly IDeviceBrick device;

            /// <summary>
            /// Version of Xml imported file
            /// </summary>
            private Version version;

            /// <summary>
            /// The parameters manager model of the device
            /// </summary>
            private readonly IModel parametersManagerModel;

            /// <summary>
            /// Parameters manager element copier
            /// </summary>
            private readonly ParametersManagerElementCopier modelCopier = new ParametersManagerElementCopier();


            /// <summary>
            /// Initializes a new instance of the <see cref="MacroConfigurationsXmlReaderContext"/> class.
            /// </summary>
            /// <param name="myDevice">The device.</param>
            /// <param name="myXmlVersion">My XML version.</param>
            /// <param name="myModel">My model.</param>
            public MacroConfigurationsXmlReaderContext(IDeviceBrick myDevice, Version myXmlVersion, IModel myModel)
            {
                device = myDevice;
                version = myXmlVersion;
                parametersManagerModel = myModel;
            }

            /// <summary>
            /// Gets the device.
            /// </summary>
            /// <value>The device.</value>
            public IDeviceBrick Device
            {
                get { return device; }
            }

            /// <summary>
            /// Gets the XML version.
            /// </summary>
            /// <value>The XML version.</value>
            public Version XmlVersion
            {
                get { return version; }
            }

            /// <summary>
            /// Gets my model copier.
            /// </summary>
            /// <value>My model copier.</value>
            public ParametersManagerElementCopier MyModelCopier
            {
                get { return modelCopier; }
            }

            /// <summary>
            /// Gets my model.
            /// </summary>
            /// <value>My model.</value>
            public IModel MyParametersManagerModel
            {
                get { return parametersManagerModel; }
            }

            /// <summary>
            /// Gets the element corresponding to the path given.
            /// </summary>
            /// <param name="elementPath">The path of the element within the model.</param>
            /// <returns>
            /// The element if found, null otherwise.
            /// </returns>
            public IElement GetElement(string elementPath)
            {
                return this.parametersManagerModel.GetChild(elementPath);
            }
        }


        /// <summary>
        /// Reads the label and selected attributes that every Group node carries.
        /// </summary>
        private class BaseXmlLoader : CustomNodeContextualReader<MacroConfigurationsXmlReaderContext>
        {
            private const string _NodeLabelAttributeName = "label";
            private const string _NodeSelectedAttributeName = "selected";

            private string myLabel;
            private bool isSelected;

            public BaseXmlLoader(string myNodeName, MacroConfigurationsXmlReaderContext myContext)
                : base(myNodeName, myContext)
            {
            }

            protected string MyLabel
            {
                get { return this.myLabel; }
            }

            protected bool IsSelected
            {
                get { return this.isSelected; }
            }

            protected override void ReadRoot()
            {
                this.myLabel = GetAttributeValue(_NodeLabelAttributeName);
                string sIsSelected = GetAttributeValue(_NodeSelectedAttributeName);
                // A missing, empty or non-boolean selected attribute leaves the group unselected
                // (false).
                if (!string.IsNullOrEmpty(sIsSelected))
                {
                    bool.TryParse(sIsSelected, out this.isSelected);
                }
            }
        }


        /// <summary>
        /// Handles one Group node. Nested Group children are created through the provider, so the
        /// whole tree is walked recursively.
        /// </summary>
        private class MacroConfigurationsXmlLoader : BaseXmlLoader
        {
            /// <summary>
            /// Macro configuration node name
            /// </summary>
            public const string _NodeName = "Group";

            /// <summary>
            /// Group identifier attribute name
            /// </summary>
            private const string _NodeMacroConfigurationsIdAttributeName = "groupId";

            /// <summary>
            /// Provider of the child group readers.
            /// </summary>
            private readonly MacroConfigurationsXmlLoaderProvider macroConfigurationsXmlLoaderProvider;

            protected const string _ValidVersionNumber = "1.0.0.0";
            protected const string _MacroConfigurationTriggerIdFormat = "Trigger {0}";
            protected const string _MacroConfigurationTriggerValueFormat = "Trigger {0}";

            //** GENERIC COMMUNICATION SERVICE PARAMETER **//
            protected const string _CommunicationServiceId = "IocWriteObject";
            protected const string _Action_Id = "MacroConfiguration";

            /// <summary>
            /// Value in write word format
            /// </summary>
            protected const byte _CommunicationDataCount = 1;

            /// <summary>
            /// Destination address of the message
            /// </summary>
            protected const byte _CommunicationDestinationAddress = 1;

            /// <summary>
            /// Destination protocol communication port
            /// </summary>
            protected const byte _CommunicationPortId = 0;

            private const string _ErrorMsgCanNotFindMacroConfigurationsGroup = "{0}-{1} : can not find the macro configurations group \"{2}\".";
            protected const string _ErrorMsgVersionValidityError = "{0}-{1} : This printable datas model version is not managed : \"{2}\".";
            private const string _ErrorMsgBadAttributeValueType = "{0}-{1} : can not manage the attribute \"{2}\" value type \"{3}\" for trigger \"{4}\".";
            private const string _ErrorMsgCanNotFindTriggerValueElement = "{0}-{1} : can not find the value attribute or trigger \"{2}\".";
            private const string _ErrorMsgCanNotFindTriggerTargetElement = "{0}-{1} : can not find the trigger \"{2}\" target attribute \"{3}\" for the group \"{4}\".";
            private const string _ErrorMsgCanNotFindTriggerModbusAddressElement = "{0}-{1} : can not find the trigger \"{2}\" modbus address attribute \"{3}\" for the group \"{4}\".";
            private const string _ErrorMsgCanNotConnectToDevice = "{0}-{1} : can not connect to the device \"{2}\".";
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="MacroConfigurationsXmlLoader"/> class.
            /// </summary>
            /// <param name="myContext">My context.</param>
            public MacroConfigurationsXmlLoader(MacroConfigurationsXmlReaderContext myContext)
                : base(_NodeName, myContext)
            {
                // Child readers must be registered in the constructor, before reading starts, so
                // that nested groups are visited.
                this.HasChilds = true;

                this.macroConfigurationsXmlLoaderProvider = new MacroConfigurationsXmlLoaderProvider(myContext);
                this.macroConfigurationsXmlLoaderProvider.NodeName = _NodeName;
                this.macroConfigurationsXmlLoaderProvider.MustCheckNodeName = true;
                this.RegisterChildReader(this.macroConfigurationsXmlLoaderProvider);
            }

            #endregion
            /// <summary>
            /// Reads the specified drive Xml macro configuration node with all its group
            /// </summary>
            protected override void ReadRoot()
            {
                base.ReadRoot();
                string myGroupIdentifier = GetAttributeValue(_NodeMacroConfigurationsIdAttributeName);
                // The group is looked up before the selection check. A selected group whose id is
                // not in the model is skipped.
                IGroup group = base.Context.MyParametersManagerModel.GetGroup(myGroupIdentifier);
                // Only selected groups push values to the drive; unselected ones are still read
                // for their children.
                if (this.IsSelected == true && group != null)
                {
                    bool isConnected = false;
                    try
                    {
                        // Triggers are numbered from 1 upward with no gaps; the loop stops at the
                        // first missing number, so after "Trigger 1", "Trigger 2" a missing
                        // "Trigger 3" ends it even if "Trigger 4" exists.
                        int iTriggerNumber = 1;
                        string sTriggerId = String.Format(CultureInfo.InvariantCulture, _MacroConfigurationTriggerIdFormat, iTriggerNumber);
                        IParameter trigger = group.GetParameter(sTriggerId);
                        //loop on trigger of the group
                        while (trigger != null)
                        {
                            // Both formats produce the same name, so the value attribute is looked
                            // up on the group under the same "Trigger n" name as the parameter.
                            string sTriggerValue = String.Format(CultureInfo.InvariantCulture, _MacroConfigurationTriggerValueFormat, iTriggerNumber);
                            IAttribute triggerValue = group.GetAttribute(sTriggerValue);
                            //Get the trigger data
                            if (triggerValue != null)
                            {
                                byte[] triggerData = GetAttributeData(triggerValue);
                                //check if value is correctly read 
                                if (triggerData != null)
                                {
                                    //check that link or target is available
                                    if (trigger.GetAttribute(_MacroConfigurationsTriggerTargetAttribute) != null)
                                    {
                                        IAttribute modbusAddressAttribute = trigger.GetAttribute(_MacroConfigurationsTriggerModbusAddressAttribute);
                                        if (modbusAddressAttribute != null)
                                        {
                                            // Only UInt16 Modbus addresses are handled; a trigger
                                            // with any other address type, like one with no value,
                                            // target or data, is skipped without error.
                                            if (modbusAddressAttribute is UInt16Attribute)
                                            {
                                                ushort modbusAddress = ((UInt16Attribute)modbusAddressAttribute).Value;
                                                // The connection is opened once for the first
                                                // trigger that can be sent and then reused for the
                                                // rest of the group.
                                                if (isConnected == false)
                                                {
                                                    object[] result = null;
                                                    //Connect manually to device (no history for macro configuration)
                                                    result = base.Context.Device.ProtocolsManager.Connect();

                                                    //Check result
                                                    //ProtocolsManager setup is performed during setting of properties XML data.
                                                    if (result != null && result.Length > 0 && (bool)result[0] == true)
                                                    {
                                                        //Connection OK, lock protocol
                                                        base.Context.Device.ProtocolsManager.LockProtocol();
                                                        isConnected = true;
                                                    }
                                                }
                                                if (isConnected == true)
                                                {
                                                    // Each trigger is written as one 16-bit word to
                                                    // destination 1 on port 0 at its Modbus address.
                                                    base.Context.Device.ProtocolsManager.ExecuteCommunicationService(_CommunicationServiceId,
                                                        (uint)modbusAddress, _CommunicationDestinationAddress, triggerData,
                                                        _CommunicationDataCount, _CommunicationPortId, _Action_Id);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //go to next trigger
                            iTriggerNumber++;
                            sTriggerId = String.Format(CultureInfo.InvariantCulture, _MacroConfigurationTriggerIdFormat, iTriggerNumber);
                            trigger = group.GetParameter(sTriggerId);
                        }
                    }
                    finally
                    {
                        // Disconnect and unlock run only when this group made a connection, and
                        // they run even if a write throws.
                        if (isConnected == true)
                        {
                            //Disconnect from device (no history...)
                            base.Context.Device.ProtocolsManager.Disconnect();

                            //Unlock protocol
                            base.Context.Device.ProtocolsManager.ReleaseProtocolLock();
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the value as 2 bytes, big-endian, for example 0x0102 becomes {0x01, 0x02}.
            /// Any type other than Int16 or a short-based enum returns null, so the trigger is
            /// skipped.
            /// </summary>
            protected byte[] GetAttributeData(IAttribute attribute)
            {
                byte[] data = null;

                if (attribute is Int16Attribute)
                {
                    data = BitConverter.GetBytes(((Int16Attribute)attribute).Value);

                }
                else if (attribute is global::ParametersManager.Valorizations.Attributes.Enum.EnumAttribute<short>)
                {
                    data = BitConverter.GetBytes((Int16)attribute.AsObject());
                }
                if (data != null)
                {
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(data);
                    }
                }

                return data;
            }


            #region Nested class MacroConfigurationsXmlLoaderProvider

            /// <summary>
            /// Provides a new instance of MacroConfigurationsXmlLoader.
            /// </summary>
            public class MacroConfigurationsXmlLoaderProvider : ContextualDynamicReaderProviderBase<MacroConfigurationsXmlReaderContext>
            {
                #region Constructors

                /// <summary>
                /// Initializes a new instance of the <see cref="MacroConfigurationsXmlLoaderProvider"/> class.
                /// </summary>
                /// <param name="loadingContext">A Hierarchy XML loading context.</param>
                public MacroConfigurationsXmlLoaderProvider(MacroConfigurationsXmlReaderContext loadingContext)
                    : base(loadingContext)
                {
                    // Lets the provider keep its reader between child nodes.
                    this.AllowPersistentReader = true;
                }

                #endregion

                /// <summary>
                /// When overridden in a derived class, creates a new reader.
                /// </summary>
                /// <returns>The new reader</returns>
                protected override CustomNodeReader CreateReader()
                {
                    return new MacroConfigurationsXmlLoader(ReaderContext);
                }
            }

            #endregion
        }
    }
}
