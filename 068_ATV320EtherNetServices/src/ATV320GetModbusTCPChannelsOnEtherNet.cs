/*
 * Builds an XML list of Modbus TCP I/O scanning channels for an ATV320 drive and returns it as the
 * single element of the service's result array. DoExecute reads six input and six output channel
 * addresses from the drive's RAM configuration. It resolves each nonzero address to a parameter
 * code, either through the device's I/O scanning parameters or by searching for a matching
 * mbAddress attribute. It then writes one Channel element per resolved channel.
 * PrePareXmlWriterForChannelBuilder opens the writer and root element that UpdateChannelAttributes
 * writes into, and DoExecute must end and close that writer before the builder's text is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ArchitectureLayer.Services;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using ATV320ParametersManager;

namespace ATV320EtherNetServices
{
    public class ATV320GetModbusTCPChannelsOnEtherNet : SynchronousService
    {
        // SERVICE IDENTIFIER
        private const string SERVICE_ID = "GetModbusTCPChannels";
        
        /// <summary>
        /// Path under which the kernel's elements provider is asked for the drive's parameters
        /// manager brick, whose "RAM" configuration supplies the channel addresses.
        /// </summary>
        private const string DEVICE_PM_BRICK_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// The owner cast to IDeviceBrick, or null when the owner is not one; when null, no input
        /// or output parameter is found, so no XML is built and the result stays an empty string.
        /// </summary>
        IDeviceBrick deviceBrick;

        public ATV320GetModbusTCPChannelsOnEtherNet(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            deviceBrick = serviceOwner as IDeviceBrick;
        }

        protected override object[] DoExecute(params Object[] arguments)
        {
            // The result defaults to string.Empty and is replaced only when a builder was created,
            // so a failed guard below still returns a one-element array.
            Object[] returnValues = { string.Empty };
            StringBuilder sb = null;

            ParametersManager.Architecture.ParametersManagerBrick pmb = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(DEVICE_PM_BRICK_PATH);
            // Null when the brick is not the ATV320 subtype; the guard below then skips all
            // channel work, because IsParameterSigned is needed for typing.
            ATV320ParametersManager.ATV320ParametersManagerBrick atv320pmb = pmb as ATV320ParametersManager.ATV320ParametersManagerBrick;

            ParametersManager.Valorizations.Configurations.IConfiguration endpointsconfiguration = pmb.GetModel("DeviceParameters").GetConfiguration("RAM");

            IAttribute inParam = null; // ATV320 input parameter used for EtherNet Modbus TCP I/O Scanning
            IAttribute outParam = null; // ATV320 output parameter used for EtherNet Modbus TCP I/O Scanning

            if (this.deviceBrick != null)
            {
                // The same "DeviceParameters" model is read here through the device brick, but
                // from its "IOScanning" configuration rather than "RAM"; its IOSCAN_INPARAM and
                // IOSCAN_OUTPARAM values are used to translate an address into a parameter code.
                ParametersManager.Valorizations.Configurations.IConfiguration config = this.deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("IOScanning");
                if (config != null)
                {
                    IParameter inParameter = config.GetParameter("IOSCAN_INPARAM");
                    IParameter outParameter = config.GetParameter("IOSCAN_OUTPARAM");
                    if (inParameter != null && outParameter != null)
                    {
                        inParam = inParameter.GetAttribute("Value");
                        outParam = outParameter.GetAttribute("Value");
                    }
                }
            }

            // All four are needed: the RAM configuration for addresses, both I/O scanning
            // attributes for translation, and the ATV320 brick for signedness; if any is missing,
            // sb stays null.
            if (endpointsconfiguration != null && inParam != null && outParam != null && atv320pmb != null)
            {
                // The dictionaries map a Modbus address to its parameter code, so an address
                // shared by several channels is resolved once. The arrays keep each channel's
                // address at index i-1, so channel i can find its code later.
                Dictionary<UInt16, string> inputaddresses = new Dictionary<ushort, string>(6);
                Dictionary<UInt16, string> outputaddresses = new Dictionary<ushort, string>(6);
                UInt16[] inadd = new UInt16[6];
                UInt16[] outadd = new UInt16[6];

                for (int i = 1; i <= 6; i++)
                {
                    // OMA1..OMA6 supply the input channel addresses; the output side reads
                    // OCA1..OCA6 the same way.
                    ParametersManager.Valorizations.Attributes.IAttribute ipref = endpointsconfiguration.GetParameter("OMA" + i).GetAttribute("Value");
                    // add iopref AsString() to hashtable with key and other iopref
                    if (ipref != null)
                    {
                        UInt16 address;
                        // A value that does not parse as an unsigned 16-bit number, for example
                        // text, a negative number or one above 65535, adds nothing, and the
                        // channel's slot keeps its default of 0.
                        bool result = UInt16.TryParse(ipref.AsString(), out address);
                        if (result)
                        {
                            if (address > 0)
                            {
                                if (!inputaddresses.ContainsKey(address))
                                {
                                    // When ChangeFrom on the input attribute returns true, the
                                    // code recorded is that attribute's string form after the
                                    // call, not the address itself.
                                    if (inParam.ChangeFrom(this, address))
                                    {
                                        inputaddresses.Add(address, inParam.AsString());
                                    }
                                    else
                                    {
                                        // Can not change first, then find parameter with mbAddress = addres and then put in pair to list of addresses
                                        foreach (ParametersManager.Valorizations.Parameters.IParameter parameter in endpointsconfiguration.GetParameters())
                                        {
                                            // The fallback takes the first parameter whose
                                            // mbAddress string equals the decimal address, e.g.
                                            // 8501 matches "8501". If none match, nothing is
                                            // added, but the slot below still records the address.
                                            if (parameter.GetAttribute("mbAddress") != null && parameter.GetAttribute("mbAddress").AsString().Equals(address.ToString()))
                                            {
                                                String id = (parameter.Id == null) ? " " : parameter.Id;
                                                inputaddresses.Add(address, id);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // The slot is written even for an address seen on an earlier
                                // channel, so two channels with address 8501 both reach one
                                // dictionary entry and produce two Channel elements with the same
                                // tag.
                                inadd[i - 1] = address;
                            }
                            else if (address == 0) // if Not Assigned
                            {
                                // The key here is 0, which no mapped address uses, and the
                                // channel's slot in inadd is set to 0. The lookup at the output
                                // stage skips slot 0 for this channel, and the "Not Assigned"
                                // branch writes it.
                                inputaddresses[0] = "Not Assigned";
                                inadd[i - 1] = address;
                            }
                        }
                    }
                    ParametersManager.Valorizations.Attributes.IAttribute opref = endpointsconfiguration.GetParameter("OCA" + i).GetAttribute("Value");
                    // add iopref AsString() to hashtable with key and other iopref
                    if (opref != null)
                    {
                        UInt16 address;
                        bool result = UInt16.TryParse(opref.AsString(), out address);
                        if (result)
                        {
                            if (address > 0)
                            {
                                if (!outputaddresses.ContainsKey(address))
                                {
                                    if (outParam.ChangeFrom(this, address))
                                    {
                                        outputaddresses.Add(address, outParam.AsString());
                                    }
                                    else
                                    {
                                        // Can not change first, then find parameter with mbAddress = addres and then put in pair to list of addresses
                                        foreach (ParametersManager.Valorizations.Parameters.IParameter parameter in endpointsconfiguration.GetParameters())
                                        {
                                            if (parameter.GetAttribute("mbAddress") != null && parameter.GetAttribute("mbAddress").AsString().Equals(address.ToString()))
                                            {
                                                String id = (parameter.Id == null) ? " " : parameter.Id;
                                                outputaddresses.Add(address, id);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Mirrors the input side; outadd[i-1] holds the output address for
                                // channel i.
                                outadd[i - 1] = address;
                            }
                            else if (address == 0) // if Not Assigned
                            {
                                outputaddresses[0] = "Not Assigned";
                                outadd[i - 1] = address;
                            }

                           
                        }
                    }

                }


                XmlWriter channelsDocumentWriter = null;
                // Both branches open the writer. With no entries at all, the document holds only
                // the root element, which WriteEndDocument closes.
                if (outputaddresses.Count > 0 || inputaddresses.Count > 0)
                {
                    sb = PrePareXmlWriterForChannelBuilder(out channelsDocumentWriter);
                }
                else
                {
                    sb = PrePareXmlWriterForChannelBuilder(out channelsDocumentWriter);
                    channelsDocumentWriter.WriteEndDocument();
                    channelsDocumentWriter.Close();
                    if (sb != null)
                        returnValues[0] = sb.ToString();
                    return returnValues;
                }

                string code = "";
                ushort channelAddress = 0;
                // Example: OMA1="8501", OMA2="0", OMA3="8501", OMA4..6 unparsable. Channels 1 and
                // 3 are written with 8501's code. Channels 2 and 4..6 have slot 0, and because key
                // 0 exists they are written as "Not Assigned". Without any "0" entry, those
                // channels would be left out.
                for (ushort i = 1; i <= inadd.Length; i++)
                {
                    if (inadd[i - 1] != 0 && inputaddresses.ContainsKey(inadd[i - 1]))
                    {
                        code = inputaddresses[inadd[i - 1]];
                        // The address attribute written is the channel number 1..6, not the Modbus
                        // address held in the slot.
                        channelAddress = i;
                        String varChannelId = "input_" + i;
                        // Signedness of the resolved code picks INT/Int or UINT/UInt in the
                        // Channel element; "Not Assigned" channels are always written as unsigned.
                        bool isParameterSigned = atv320pmb.IsParameterSigned(code);
                        UpdateChannelAttributes("input", channelAddress, channelsDocumentWriter, code, varChannelId, isParameterSigned);
                    }
                    else if (inputaddresses.ContainsValue("Not Assigned"))
                    {
                        code = "Not Assigned";
                        channelAddress = i;
                        String varChannelId = "input_" + i;
                        UpdateChannelAttributes("input", channelAddress, channelsDocumentWriter, code, varChannelId, false);
                    }
                }

                for (ushort i = 1; i <= outadd.Length; i++)
                {
                    if (outadd[i - 1] != 0 && outputaddresses.ContainsKey(outadd[i - 1]))
                    {
                        code = outputaddresses[outadd[i - 1]];
                        channelAddress = i;
                        String varChannelId = "output_" + i;
                        bool isParameterSigned = atv320pmb.IsParameterSigned(code);
                        UpdateChannelAttributes("output", channelAddress, channelsDocumentWriter, code, varChannelId, isParameterSigned);
                    }
                    else if (outputaddresses.ContainsValue("Not Assigned"))
                    {
                        code = "Not Assigned";
                        channelAddress = i;
                        String varChannelId = "output_" + i;
                        UpdateChannelAttributes("output", channelAddress, channelsDocumentWriter, code, varChannelId, false);
                    }
                }

                // WriteEndDocument closes the still-open root element, and Close flushes the
                // writer so sb holds the complete text before it is read below.
                channelsDocumentWriter.WriteEndDocument();
                channelsDocumentWriter.Close();
            } 

            if (sb != null)
                returnValues[0] = sb.ToString();
            return returnValues;
        }

        /// <summary>
        /// Creates a writer over a fresh StringBuilder, writes the XML declaration and opens the
        /// "ModbusTCPChannels" root. The writer is returned through the out parameter and the
        /// builder as the result; the caller owns the writer and must end the document and close
        /// it.
        /// </summary>
        private StringBuilder PrePareXmlWriterForChannelBuilder(out XmlWriter channelsDocumentWriter)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = System.Text.Encoding.UTF8;
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.NewLineOnAttributes = true;
            channelsDocumentWriter = XmlWriter.Create(sb, settings);
            channelsDocumentWriter.WriteStartDocument();
            channelsDocumentWriter.WriteStartElement("ModbusTCPChannels");
            return sb;
        }

        /// <summary>
        /// Writes one self-contained Channel element under the open root. The quantity of 1, the
        /// holdingRegister type and protectedByChannelAssignment of 1 are fixed, and only id, tag,
        /// signalType, address and the two data-type attributes vary per call.
        /// </summary>
        private static void UpdateChannelAttributes(string ioType, ushort address, XmlWriter channelsDocumentWriter, string code, String channelId, bool isParameterSigned)
        {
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

    }
}
