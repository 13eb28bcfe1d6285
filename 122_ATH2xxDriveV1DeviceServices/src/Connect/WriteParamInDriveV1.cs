using System;
using System.Collections.Generic;
using System.Text;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.ProtMgr.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Value;
using DD.FM.Architecture;

namespace ATH2xxDriveV1DeviceServices.Connect
{
	/// <summary>
	/// Service writing synchronized parameters into the drive.
	/// </summary>
	[DefaultService(true)]
	public class WriteParamInDriveV1 : SynchronousService
	{

		#region PrivateMembers
		const string IOC_ADDRESS_ATTRIBUTE = "mbAddress";
		private const string SERVICE_ID = "WriteSynchronizedParameter";
		private readonly IDeviceBrick device;
		private readonly Common.IOCConnection iocConnection;

		private IParameter CMI_Param;
		ParametersManager.Valorizations.Attributes.IAttribute downloadStatus;

		const string CMI_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CMI";
		uint CMIaddress;
		const byte NumberOfObjects = 1;
		const byte PortId = 0;
		private readonly IProtocolsManagerPort protocolsManager;
		private readonly SystemDeviceBrick systemDevice;
		private const string ACTION_ID = "WriteSynchronizedParameter";

		const string CONFIGURATION_DOWNLOAD_PATH = "MDL#DeviceParameters|CFG#ConfDownload|PRM#DownloadStatus|ATB#Value";

		#endregion
		#region Constructors
		// constructor
		/// <summary>
		/// Constructor of service
		/// </summary>
		/// <param name="associatedDevice">Device associated to service</param>
		public WriteParamInDriveV1(IDeviceBrick associatedDevice)
			: base(WriteParamInDriveV1.SERVICE_ID, associatedDevice)
		{
			this.device = associatedDevice;
			this.systemDevice = WriteParamInDriveV1.GetSystemDevice(this.device);
			this.protocolsManager = this.device.ProtocolsManager;
			this.iocConnection = new ATH2xxDriveV1DeviceServices.Common.IOCConnection(this.device, this.protocolsManager);

			this.CMI_Param = this.device.ParametersManager.GetElement(CMI_PARAMETER_PATH) as IParameter;
			this.CMIaddress = BitConverter.ToUInt16(this.CMI_Param.GetAttribute(IOC_ADDRESS_ATTRIBUTE).AsBytes(), 0);

			this.downloadStatus = this.device.ParametersManager.GetAttribute(CONFIGURATION_DOWNLOAD_PATH);
		}
		#endregion

		/// <summary>
		/// Walks up the parents to the root device, which has to be a SystemDeviceBrick or the cast
		/// throws.
		/// </summary>
		private static SystemDeviceBrick GetSystemDevice(IDeviceBrick device_m)
		{
			IDeviceBrick current = device_m;
			while (null != current ?.ParentDevice && current.ParentDevice != current)
			{
				current = current.ParentDevice;
			}
			return (SystemDeviceBrick)current;
		}
		// Impmentation of Protected interface



		/// <summary>
		/// execute steps before DoExecute
		/// </summary>
		/// <returns></returns>
		public override bool BeforeExecute()
		{
			// Gets the function manager used to show the write-refused dialog; the path is built
			// from the kernel domain id.
			functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(
				string.Format(
					cFunctionManagerBrickPath,
					kernel.DomainId));
			return base.BeforeExecute();
		}


		/// <summary>
		/// does the whole work. executes a service
		/// </summary>
		/// <param name="arguments">Arguments of service: parameters or lists of parameters to write</param>
		/// <returns>0 index - return result</returns>
		protected override object[] DoExecute(params object[] arguments)
		{
			try
			{
				IAttribute synchroStatus = systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
				//First check if device is connected
				if ((synchroStatus.AsString() == "YES") )
				{
					// Clears the result from any earlier call before this batch starts.
					this.iocConnection.Reset();
					for (int i = 0; i < arguments.Length; i++)
					{
						// If arguments is IParameter then download only one parameter
						if (arguments[i] is IParameter)
						{
							IParameter param = arguments[i] as IParameter;
							UInt16Attribute ioc = param.GetAttribute(IOC_ADDRESS_ATTRIBUTE) as UInt16Attribute;
							if (ioc != null)
							{
								ushort iocAdd = ioc.Value;

								if (iocAdd != 0)
								{
									// DESTINATION ADDRESS IS 1 FOR SYNCHRO
									this.iocConnection.DestinationAddress = 1; //Setting communication address to converter
									// BRH0 to BRH2 are never written. A single parameter is saved
									// to EEPROM only when it is the last argument and its write
									// succeeded.
									if ((BRHBits.Contains(param.Id) == false) && (DownloadOneParameter(param, iocAdd)) && (i == arguments.Length - 1))
										SaveToEEPROM();
								}
								else
								{
									// parameter with address 0 should be ignore by design
									this.iocConnection.OperationResult[0] = true;
								}
							}
						}
						// Download List if arguments is a list of parameter
						if (arguments[i] is List<IParameter>)
						{
							// Every parameter in a list is written, whether earlier ones failed or
							// not, and one save to EEPROM follows for the whole list.
							foreach (IParameter param in (List<IParameter>)arguments[i])
							{
								UInt16Attribute ioc = param.GetAttribute(IOC_ADDRESS_ATTRIBUTE) as UInt16Attribute;
								if (ioc != null)
								{
									ushort iocAdd = ioc.Value;
									if (iocAdd != 0)
									{
										// DESTINATION ADDRESS IS 1 FOR SYNCHRO
										this.iocConnection.DestinationAddress = 1; //Setting communication address to converter
										this.DownloadOneParameter(param, iocAdd);
									}
								}
								else
								{
									// parameter without IOC address is ignored
									this.iocConnection.OperationResult[0] = true;
								}
							}
							SaveToEEPROM();
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return this.iocConnection.OperationResult;
		}
		/// <summary>
		/// Saves parameters to EEPROM by writing the CMI command
		/// </summary>
		/// <returns></returns>
		public bool SaveToEEPROM()
		{
			bool IsCMIWritable = false;
			// The two bytes written to CMI are the command to save to non-volatile memory.
			byte[] saveCommand = new byte[] { 0, 2 };
			object[] writeResult = null;
			byte systemDevAdd = this.iocConnection.DestinationAddress;
			// Skipped while the protocol is in timeout, and then false is returned.
			if (!protocolsManager.IsInTimeout())
			{
				if (this.protocolsManager.LockProtocol())
				{
					try
					{
						writeResult = this.protocolsManager.ExecuteCommunicationService("IocWriteObject", CMIaddress, (byte)NumberOfObjects, saveCommand,
                                                                                 systemDevAdd, (byte)PortId, ACTION_ID);
					}
					finally
					{
						this.protocolsManager.ReleaseProtocolLock();
					}
				}
			}

			// Success only when the first element of the reply is true.
			if (writeResult != null && (bool)writeResult[0] == true)
				IsCMIWritable = (bool)writeResult[0];
			return IsCMIWritable;
		}



		private bool DownloadOneParameter(IParameter parameterToDownload, ushort iocAddress)
		{
			ParameterData newParam = new ParameterData(iocAddress); // Prepare data before sending
			IAttribute attribute = parameterToDownload.GetAttribute("Value"); // Get Value Attribute from param
			newParam.ValueFromAttribute(attribute);//Append IOC Address with param value from param attribute
			this.WriteParameter(newParam);//Sending data to converter
			return newParam.Success;
		}
		private List<string> BRHBits = new List<string>() { "BRH0", "BRH1", "BRH2" };
		private FunctionsManagerBrick functionManager;
		private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

		/// <summary>
		/// Writes one word to the drive; Success stays false if the protocol is in timeout or
		/// locked.
		/// </summary>
		private void WriteParameter(ParameterData parameterData) // Prepare IOC send data
		{
			parameterData.Success = false;
			// convert addres from ParameyerData in form of ushort to   byte[]
			byte[] data = BitConverter.GetBytes(parameterData.Value); // convert data to array of byte
			// BitConverter gives little-endian bytes on Windows; reversing sends the high byte
			// first, as the device reads words. For example, 0x1234 goes out as 12 34.
			Array.Reverse(data); // tricky solution - data sends by word not by byte 
			byte systemDevAdd = this.iocConnection.DestinationAddress;
			if (!protocolsManager.IsInTimeout())

			{
				if (this.protocolsManager.LockProtocol())
				{
					try
					{
						object[] result = this.protocolsManager.ExecuteCommunicationService("IocWriteObject", parameterData.ParameterAddress, (byte)NumberOfObjects, data,
                                                                               systemDevAdd, (byte)PortId, ACTION_ID);
						bool success = this.iocConnection.CheckError(result, "Write parameter at " + parameterData.ParameterAddress.ToString() + " failed");
                        // If param is not downloadable then cat not be overwritten, display error message below
						if (!success && !protocolsManager.IsInTimeout())
						    {
                            IAttribute attribute = device?.ParentDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsCALPolicySupported");
                            functionManager?.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1010", attribute?.AsString() });
                            }
						parameterData.Success = success;
					}
					finally
					{
						this.protocolsManager.ReleaseProtocolLock();

					}
				}
			}
		}
	}
}
