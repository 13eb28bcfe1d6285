using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ATH2xxParametersManager;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ATH2xxEtherNetServices
{
	/// <summary>
	/// A synchronous method that returns all the input/ouput channels (1 to 6). 
	/// </summary>
	[DefaultServiceAttribute(true)]
	public class ATH2xxGetModbusTCPChannelsOnEtherNet : SynchronousService
    {
		#region Private Fields
		/// <summary>
		/// Service id.
		/// </summary>
		private const string SERVICE_ID = "GetModbusTCPChannels";

		/// <summary>
		/// The full path of the device ParameterManager brick.
		/// </summary>
		private const string DEVICE_PM_BRICK_PATH = @"ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
		#endregion Private Fields

		#region Private Properties
		/// <summary>
		/// Base device that invoke this service.
		/// </summary>
		private IDeviceBrick? deviceBrick;
		#endregion Private Properties

		#region Public Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ATH2xxGetModbusTCPChannelsOnEtherNet"/> class.
		/// </summary>
		/// <param name="serviceOwner">Service owner.</param>
		public ATH2xxGetModbusTCPChannelsOnEtherNet(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner)
		{
			// Stays null when the owner is not an IDeviceBrick; the IOScanning lookup is then
			// skipped and the service returns only the empty string.
			this.deviceBrick = serviceOwner as IDeviceBrick;
		}
		#endregion Public Constructor

		#region Public Methods

		/// <summary>
		/// Method that executes a service.
		/// </summary>
		/// <param name="arguments">Arguments of a method to be executed.</param>
		/// <returns>
		/// An array containing the result of the operation.
		/// </returns>
		protected override object[]? DoExecute(params object[] arguments)
		{
			// Callers get this single empty string whenever the parameter manager, RAM
			// configuration or IOScanning attributes cannot be resolved, because no document is
			// started.
			object[] ret = new object[] { String.Empty };
			StringBuilder? sbChannelsDocument = null;

			// to find out if it is signed or unsigned INT16/INT32 for tag properties of modbus_tcp channels
			ParametersManagerBrick? parametersManagerBrick = this.kernel?.ElementsProvider.GetElement<ParametersManagerBrick>(ATH2xxGetModbusTCPChannelsOnEtherNet.DEVICE_PM_BRICK_PATH);
			// The ATH2xx-specific brick is needed for IsParameterSigned; if the resolved brick is
			// another type, no document is built.
			ATH2xxParametersManagerBrick? ath2xxParametersManagerBrick = parametersManagerBrick as ATH2xxParametersManagerBrick;
			IModel? ath2xxDeviceParametersModel = parametersManagerBrick?.GetModel("DeviceParameters");
			IConfiguration? ath2xxRamConfiguration = ath2xxDeviceParametersModel?.GetConfiguration("RAM");

			IAttribute? reportedInAttribute = null;
			IAttribute? reportedOutAttribute = null;

			// First try to get the reported I/O attributes from the IOScanning configuration
			if (this.deviceBrick != null)
			{
				// The IOSCAN_INPARAM and IOSCAN_OUTPARAM Value attributes are written below with
				// each Modbus address, and their AsString() is then used as the parameter id of
				// that channel, so the service changes these attributes as it runs.
				IConfiguration? ioScanningConfig = this.deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("IOScanning");
				if (ioScanningConfig != null)
				{
					IParameter? inParam = ioScanningConfig.GetParameter("IOSCAN_INPARAM");
					IParameter? outParam = ioScanningConfig.GetParameter("IOSCAN_OUTPARAM");
					// Both must exist; if either is missing, both stay null and no document is
					// built.
					if (inParam != null && outParam != null)
					{
						reportedInAttribute = inParam.GetAttribute("Value");
						reportedOutAttribute = outParam.GetAttribute("Value");
					}
				}
			}

			// All four are required; otherwise the result stays the empty string.
			if (ath2xxRamConfiguration != null && reportedInAttribute != null && reportedOutAttribute != null && ath2xxParametersManagerBrick != null)
			{
				// Keyed by Modbus address and mapped to the parameter id found at that address;
				// six entries at most, one per channel.
				Dictionary<ushort, string> inputChennelLookupTable = new Dictionary<ushort, string>(6);
				Dictionary<ushort, string> outputChennelLookupTable = new Dictionary<ushort, string>(6);

				//Iterate through OMA and OCA for compatible I/O (INT, UINT, DINT, UDINT)
				ushort[] inputModbusAddresses = new ushort[6];
				ushort[] outputModbusAddresses = new ushort[6];

				// Channel n (1 to 6) reads OMA<n> for its input address and OCA<n> for its output
				// address, stored at array slot n-1.
				for (int index = 1; index <= 6; index++)
				{
					IAttribute? radInAttribute = ath2xxRamConfiguration.GetParameter("OMA" + index.ToString()).GetAttribute("Value");
                 
					if (radInAttribute != null)
					{
						// A value that is not a number or exceeds 65535 fails TryParse and leaves
						// the address at 0, so it falls into the 0 branch below; for example "abc"
						// or "70000" end up as 0.
						if (UInt16.TryParse(radInAttribute.AsString(), out ushort inComingValue) && inComingValue > 0)
						{
							// Two channels with the same address resolve it once; both slots still
							// store the address, so both emit the same parameter.
							if (!inputChennelLookupTable.ContainsKey(inComingValue))
							{
                                // If the reported attribute rejects the address, the RAM
                                // parameters are scanned for one whose mbAddress equals it, and
                                // the first match wins; if nothing matches, no entry is added.
                                if (reportedInAttribute.ChangeFrom(this, inComingValue))
                                {
                                    inputChennelLookupTable.Add(inComingValue, reportedInAttribute.AsString());
                                }
                                else
                                {
                                    foreach (IParameter parameter in ath2xxRamConfiguration.GetParameters())
									{
										IAttribute? addressAttribute = parameter.GetAttribute("mbAddress");
										if (addressAttribute != null)
										{
											// This is a plain string compare, so mbAddress must be
											// written in canonical decimal: "0100" does not match
											// address 100.
											if (addressAttribute.AsString().Equals(inComingValue.ToString()))
											{
												// A parameter without an Id is stored under a single
												// space.
												string parameterCode = parameter.Id ?? " ";
												inputChennelLookupTable.Add(inComingValue, parameterCode);
												break;
											}
										}
									}
								}
							}
							// The address is kept even when no parameter id was found for it.
							inputModbusAddresses[index - 1] = inComingValue;
						}
						else if (inComingValue == 0)
						{
							inputChennelLookupTable[0] = "Not Assigned";
							inputModbusAddresses[index - 1] = inComingValue;
						}
					}

					IAttribute? radOutAttribute = ath2xxRamConfiguration.GetParameter("OCA" + index.ToString()).GetAttribute("Value");
					if (radOutAttribute != null)
					{
						// The output side follows the same rules as the input side: a text that
						// cannot be parsed counts as 0, and a duplicate address is resolved once.
						if (UInt16.TryParse(radOutAttribute.AsString(), out ushort outComingValue) && outComingValue > 0)
						{
							if (!outputChennelLookupTable.ContainsKey(outComingValue))
							{
                                // As for inputs, a rejected address falls back to the first RAM
                                // parameter whose mbAddress string matches it.
                                if (reportedOutAttribute.ChangeFrom(this, outComingValue))
                                {
                                    outputChennelLookupTable.Add(outComingValue, reportedOutAttribute.AsString());
                                }
                                else
                                {
                                    foreach (IParameter parameter in ath2xxRamConfiguration.GetParameters())
									{
										IAttribute? addressAttribute = parameter.GetAttribute("mbAddress");
										if (addressAttribute != null)
										{
											if (addressAttribute.AsString().Equals(outComingValue.ToString()))
											{
												string parameterCode = parameter.Id ?? " ";
												outputChennelLookupTable.Add(outComingValue, parameterCode);
												break;
											}
										}
									}
								}
							}
							outputModbusAddresses[index - 1] = outComingValue;
						}
						else if (outComingValue == 0)
						{
							outputChennelLookupTable[0] = "Not Assigned";
							outputModbusAddresses[index - 1] = outComingValue;
						}
					}
				}

				// Prepare the document writer based on the decision of I/O found are havining addresses or not
				XmlWriter? channelsDocumentWriter = null;
				// Both branches open the writer with the root element; when no channel was
				// resolved, the document is closed at once and contains only an empty
				// ModbusTCPChannels root.
				if (outputChennelLookupTable.Count > 0 || inputChennelLookupTable.Count > 0)
				{
					sbChannelsDocument = this.PrePareXmlWriterForChannelBuilder(out channelsDocumentWriter);
				}
				else
				{
					sbChannelsDocument = this.PrePareXmlWriterForChannelBuilder(out channelsDocumentWriter);
					// WriteEndDocument closes the still-open root element.
					channelsDocumentWriter.WriteEndDocument();
					channelsDocumentWriter.Close();

					if (sbChannelsDocument != null)
					{
						ret[0] = sbChannelsDocument.ToString();
					}
					return ret;
				}

				// Assign iterators for reading stored values in dictionary
				string key = "";
				ushort address = 0;

				// First create attributes for Input Modbus TCP channels
				for (ushort i = 1; i <= inputModbusAddresses.Length; i++)
				{
					if (inputModbusAddresses[i-1] != 0 && inputChennelLookupTable.ContainsKey(inputModbusAddresses[i-1]))
					{
						key = inputChennelLookupTable[inputModbusAddresses[i - 1]];
						// If the key is not a RAM parameter id, or the parameter has no Value
						// attribute, the overload without a type is used: one register, INT or
						// UINT from IsParameterSigned.
						IExtendedAttribute? parameterAttribute = ath2xxRamConfiguration?.GetParameter(key)?.GetAttribute("Value");
						address = (ushort)(i);
						string inputTagId = "input_" + i.ToString();
						bool isParameterSigned = ath2xxParametersManagerBrick.IsParameterSigned(key);

						if (parameterAttribute != null)
						{
                            UpdateChannelAttributes("input", address, channelsDocumentWriter, key, inputTagId, isParameterSigned, parameterAttribute.DataType);
						}
						else
						{
                            UpdateChannelAttributes("input", address, channelsDocumentWriter, key, inputTagId, isParameterSigned);
						}
					}
					else if (inputChennelLookupTable.ContainsValue("Not Assigned"))
					{
						key = "Not Assigned";
						address = (ushort)(i);
						string inputTagId = "input_" + i.ToString();
						bool isParameterSigned = false; //for not assigned channel datatype is UINT
						UpdateChannelAttributes("input", address, channelsDocumentWriter, key, inputTagId, isParameterSigned);
					}
				}

				// Second create attributes for Output Modbus TCP channels
				for (ushort i = 1; i <= outputModbusAddresses.Length; i++)
				{
					if (outputModbusAddresses[i-1] != 0 && outputChennelLookupTable.ContainsKey(outputModbusAddresses[i-1]))
					{
						key = outputChennelLookupTable[outputModbusAddresses[i-1]];
                        // Same fallback as for inputs when the key has no Value attribute in the
                        // RAM configuration.
                        IExtendedAttribute? parameterAttribute = ath2xxRamConfiguration?.GetParameter(key)?.GetAttribute("Value");
						address = (ushort)(i);
						string outputTagId = "output_" + i.ToString();
						bool isParameterSigned = ath2xxParametersManagerBrick.IsParameterSigned(key);

						if (parameterAttribute != null)
						{
                            UpdateChannelAttributes("output", address, channelsDocumentWriter, key, outputTagId, isParameterSigned, parameterAttribute.DataType);
						}
						else
						{
                            UpdateChannelAttributes("output", address, channelsDocumentWriter, key, outputTagId, isParameterSigned);
						}
					}
					else if (outputChennelLookupTable.ContainsValue("Not Assigned"))
					{
						key = "Not Assigned";
						address = (ushort)(i);
						string outputTagId = "output_" + i.ToString();
						bool isParameterSigned = false; //for not assigned channel datatype is UINT
						UpdateChannelAttributes("output", address, channelsDocumentWriter, key, outputTagId, isParameterSigned);
					}
				}

                // End document and close channels document wrtier
                channelsDocumentWriter.WriteEndDocument();
				channelsDocumentWriter.Close();
			}

			if (sbChannelsDocument != null)
			{
				ret[0] = sbChannelsDocument.ToString();
			}

			return ret;
		}
		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Method to pre-prepare the XmlWriter and string builder for document to be written 
		/// </summary>
		/// <param name="channelsDocumentWriter"> XmlWriter to be initialized. </param>
		/// <returns> StringBuilder for channels document</returns>
		private StringBuilder PrePareXmlWriterForChannelBuilder(out XmlWriter channelsDocumentWriter)
		{
			// Create the settings for our document.
			StringBuilder sbChannelsDocument = new StringBuilder();

			// When writing to a StringBuilder, XmlWriter ignores the Encoding setting and the
			// declaration names utf-16.
			XmlWriterSettings xmlSettings = new XmlWriterSettings
			{
				Encoding = Encoding.UTF8,
				ConformanceLevel = ConformanceLevel.Auto,
				NewLineOnAttributes = true
			};

			channelsDocumentWriter = XmlWriter.Create(sbChannelsDocument, xmlSettings);

			// Write out the start of this XML file.
			channelsDocumentWriter.WriteStartDocument();
			// The root element is left open for the caller's channel elements and is closed by
			// WriteEndDocument.
			channelsDocumentWriter.WriteStartElement("ModbusTCPChannels");

			return sbChannelsDocument;
		}

		/// <summary>
		/// Method to update channel attributes for 'Input/Output' and 'Value', 'Word/DWORD' 
		/// </summary>
		/// <param name="ioType">It can be input or output </param>
		/// <param name="address">This is value needs to map when there are two values with same address</param>
		/// <param name="channelsDocumentWriter">XmlWriter to update channel attributes</param>
		/// <param name="code">It is the code in description</param>
		/// <param name="channelId">This is the tag</param>
		/// <param name="isParameterSigned">This decides the dataTypes of IEC</param>
		/// <param name="type">This decides the dataTypes based on the passed type</param>
		private static void UpdateChannelAttributes(string ioType, ushort address, XmlWriter channelsDocumentWriter, string code, string channelId, bool isParameterSigned, IDataType type)
		{
			string? dataTypeOfParameter = "Int";
			// Register types take the Word/DWORD branch regardless of signedness.
			if (type is GenericRegisterType)
			{
				dataTypeOfParameter = "Word";
			}

			// Here signedness comes from the data type itself: 16- and 32-bit signed integers, and
			// enum or mixed types over short or int.
			isParameterSigned = type is Int16Type || type is Int32Type
				|| type is EnumType<short> || type is EnumType<int>
				|| type is MixedType<short> || type is MixedType<int>;

			// Any other non-register type is treated as unsigned.
			if (!isParameterSigned && !(type is GenericRegisterType))
			{
				dataTypeOfParameter = "UInt";
			}
			
			channelsDocumentWriter.WriteStartElement("Channel");
			channelsDocumentWriter.WriteAttributeString("id", channelId);
			channelsDocumentWriter.WriteAttributeString("tag", code);
			channelsDocumentWriter.WriteAttributeString("signalType", ioType);
			channelsDocumentWriter.WriteAttributeString("address", address.ToString());
			channelsDocumentWriter.WriteAttributeString("modbusDataTypes", "holdingRegister");

			// quantity is the number of 16-bit holding registers: 1 for INT, UINT or WORD and 2
			// for DINT, UDINT or DWORD. A type that matches none of the tests below gets no
			// quantity or data type attributes.
			if ("Int".Equals(dataTypeOfParameter))
			{
				if (type is Int16Type || type is EnumType<short> || type is MixedType<short>)
				{
					channelsDocumentWriter.WriteAttributeString("quantity", "1");
					channelsDocumentWriter.WriteAttributeString("iecDataType", "INT");
					channelsDocumentWriter.WriteAttributeString("dataType", "Int");
				}

				if (type is Int32Type || type is EnumType<int> || type is MixedType<int>)
				{
					channelsDocumentWriter.WriteAttributeString("quantity", "2");
					channelsDocumentWriter.WriteAttributeString("iecDataType", "DINT");
					channelsDocumentWriter.WriteAttributeString("dataType", "DInt");
				}
			}
			else if ("UInt".Equals(dataTypeOfParameter))
			{
				if (type is UInt16Type || type is EnumType<ushort> || type is MixedType<ushort>)
				{
					channelsDocumentWriter.WriteAttributeString("quantity", "1");
					channelsDocumentWriter.WriteAttributeString("iecDataType", "UINT");
					channelsDocumentWriter.WriteAttributeString("dataType", "UInt");
				}

				if (type is UInt32Type || type is EnumType<uint> || type is MixedType<uint>)
				{
					channelsDocumentWriter.WriteAttributeString("quantity", "2");
					channelsDocumentWriter.WriteAttributeString("iecDataType", "UDINT");
					channelsDocumentWriter.WriteAttributeString("dataType", "UDInt");
				}
			}
			else
			{
				// Only register templates over 16- or 32-bit element types get a size here.
				if (type is RegisterDataTypeTemplate<short> || type is RegisterDataTypeTemplate<ushort>)
				{
					channelsDocumentWriter.WriteAttributeString("quantity", "1");
					channelsDocumentWriter.WriteAttributeString("iecDataType", "WORD");
					channelsDocumentWriter.WriteAttributeString("dataType", "Word");
				}

				if (type is RegisterDataTypeTemplate<int> || type is RegisterDataTypeTemplate<uint>)
				{
					channelsDocumentWriter.WriteAttributeString("quantity", "2");
					channelsDocumentWriter.WriteAttributeString("iecDataType", "DWORD");
					channelsDocumentWriter.WriteAttributeString("dataType", "DWord");
				}
			}

			// Every channel written by this service is marked as protected by channel assignment.
			channelsDocumentWriter.WriteAttributeString("protectedByChannelAssignment", "1");
			channelsDocumentWriter.WriteEndElement();
		}

		/// <summary>
		/// Method to update channel attributes for 'Input/Output' and 'Value', 'Word/DWORD' 
		/// </summary>
		/// <param name="ioType">It can be input or output </param>
		/// <param name="address">This is value needs to map when there are two values with same address</param>
		/// <param name="channelsDocumentWriter">XmlWriter to update channel attributes</param>
		/// <param name="code">It is the code in description</param>
		/// <param name="channelId">This is the tag</param>
		/// <param name="isParameterSigned">This decides the dataTypes of IEC</param>
		private static void UpdateChannelAttributes(string ioType, ushort address, XmlWriter channelsDocumentWriter, string code, string channelId, bool isParameterSigned)
		{
			// Always one register; this overload is used for unassigned channels and for ids
			// without a typed Value attribute.
			channelsDocumentWriter.WriteStartElement("Channel");
			channelsDocumentWriter.WriteAttributeString("id", channelId);
			channelsDocumentWriter.WriteAttributeString("tag", code);
			channelsDocumentWriter.WriteAttributeString("signalType", ioType);
			channelsDocumentWriter.WriteAttributeString("quantity", "1");
			channelsDocumentWriter.WriteAttributeString("address", address.ToString());
			channelsDocumentWriter.WriteAttributeString("modbusDataTypes", "holdingRegister");

			if (isParameterSigned)
			{
				channelsDocumentWriter.WriteAttributeString("iecDataType", "INT");
				channelsDocumentWriter.WriteAttributeString("dataType", "Int");
			}
			else
			{
				channelsDocumentWriter.WriteAttributeString("iecDataType", "UINT");
				channelsDocumentWriter.WriteAttributeString("dataType", "UInt");
			}

			channelsDocumentWriter.WriteAttributeString("protectedByChannelAssignment", "1");
			channelsDocumentWriter.WriteEndElement();
		}
		#endregion Private Methods
	}
}
