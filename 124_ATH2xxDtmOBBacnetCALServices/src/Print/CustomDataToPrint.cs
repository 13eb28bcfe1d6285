/*
 * Builds the XML parameter table that prints the device's BACnet network settings, returned as a
 * one-element object array. DoExecute looks up the device parameters manager and takes the "RAM"
 * configuration of its "DeviceParameters" model into shared fields. It then prepares an empty
 * table, and replaces it with the GetBacnetPrintData output when at least four arguments are given
 * and the data source is "BacnetPrintData". GetBacnetPrintData writes the document-variable
 * mapping, a two-column header and one nested group. Inside that group, WriteParameter emits one
 * row per value. Any exception returns whatever result string had been assigned so far.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using ArchitectureLayer;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
namespace ATH2xxDtm.OB.Bacnet.CAL.Services.Print
{
	/// <summary>
	/// Service that builds the custom print data of the device.
	/// </summary>
	internal class CustomDataToPrint : SynchronousService
	{
		/// <summary>
		/// Set from arguments 0 to 3 on each DoExecute call that has enough arguments; title
		/// becomes both the id and the label of the generated ParameterTable.
		/// </summary>
		private bool online;
		private string title;
		private string representationId;
		private string dataSourceId;

		/// <summary>
		/// Filled in by DoExecute. When the device element is not found, deviceModel and
		/// ramConfiguration are not reassigned and keep their earlier values.
		/// </summary>
		private ParametersManagerBrick devicePm;
		private IModel deviceModel;
		private IConfiguration ramConfiguration;
		private IDeviceBrick serviceOwner;

		private Dictionary<string, DeviceParam> ioParameterList;

		/// <summary>
		/// Appended to Kernel.DomainId to form the element id passed to the elements provider.
		/// </summary>
		private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
		private const string DeviceModuleElementId = @"#DEV#Drive#DeviceModule.CD.ParameterModel";

		private const string DeviceParametersModel = "DeviceParameters";

		#region XML String Constants

		private const string _XMLELEMENT_PARAMTABLE = "ParameterTable";
		private const string _XMLELEMENT_FDTDOCVAR = "FdtDocumentVariables";
		private const string _XMLELEMENT_FDTMAPPING = "FdtMapping";
		private const string _XMLELEMENT_TABLEHEADER = "TableHeader";
		private const string _XMLELEMENT_COLUMNHEADER = "ColumnHeader";
		private const string _XMLELEMENT_NESTEDTABLE = "NestedTable";
		private const string _XMLELEMENT_PARAMETER = "Parameter";
		private const string _XMLELEMENT_ATTRIBUTE = "Attribute";

		private const string _XMLELEMENTATTRIB_ID = "id";
		private const string _XMLELEMENTATTRIB_LABEL = "label";
		private const string _XMLELEMENTATTRIB_FDTID = "fdtId";
		private const string _XMLELEMENTATTRIB_COLID = "colId";
		private const string _XMLELEMENTATTRIB_VALUE = "value";
		private const string _XMLELEMENTATTRIB_ALIGN = "align";

		private const string _XMLELEMENTATTRIB_PREFIX = "prefix";
		private const string _XMLELEMENTATTRIB_COLSPAN = "colspan";
		private const string _XMLELEMENTATTRIB_BGCOLOR = "bgcolor";
		private const string _XMLELEMENTATTRIB_FDTDESC = "descriptor";
		private const string _XMLELEMENTATTRIB_FDTDISP = "display";
		
		#endregion

		#region String Constants
		private const string Value = "Value";
		#endregion

		#region eFdtDocVariable enumeration
		/// <summary>
		/// GetFdtDocumentVariableMapping maps each value to a column id, except FdtDocVar_Unit,
		/// which yields null and so produces no mapping.
		/// </summary>
		private enum eFdtDocVariable
		{
			FdtDocVar_Name = 0,
			FdtDocVar_Descriptor,
			FdtDocVar_Display,
			FdtDocVar_Unit,
			FdtDocVar_LowerRange,
			FdtDocVar_UpperRange,
			FdtDocVar_StatusFlag
		}
		#endregion

		/// <summary>
		/// The service name.
		/// </summary>
		private const string serviceId = "CustomDataToPrint";

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomDataToPrint"/> class.
		/// </summary>
		/// <param name="serviceOwner">the service owner</param>
		public CustomDataToPrint(IDeviceBrick serviceOwner)
			: base(serviceId, serviceOwner)
		{
			this.serviceOwner = serviceOwner;
			ParametersManagerBrick parameterManager = serviceOwner.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(serviceOwner.Kernel.DomainId + SystemModuleElementId);
		}

		/// <summary>
		/// Executes the service.
		/// Args: online, title, dataSourceId, representationId
		/// </summary>
		/// <param name="arguments">the service arguments</param>
		/// <returns>the result</returns>
		protected override object[] DoExecute(params object[] arguments)
		{
			// Stays empty only if an exception is thrown before GetXmlEmptyDataTable runs, for
			// example during the element lookup; the catch then returns this empty string.
			string resultXml = string.Empty;
			// The 4 consequent arguments must be :
			// online mode/offline mode, title, dataSourceId, representationId
			// Ex : acquire, "Display title", "PkgDataSource.dataSource", "PkgDataSource.dataSource.representation"
			try
			{
				// Looked up again on every call, so rows come from the device element currently
				// registered for the domain.
				devicePm = serviceOwner.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(serviceOwner.Kernel.DomainId + DeviceModuleElementId);

				if (devicePm != null)
				{
					deviceModel = devicePm.GetModel(DeviceParametersModel);
					ramConfiguration = deviceModel.GetConfiguration("RAM");// USE "RAM" CONFIGURATION
				}

				resultXml = GetXmlEmptyDataTable();

				// At least four arguments are required; with
				// fewer, or with a data source other than "BacnetPrintData", the empty table
				// prepared above is returned.
				if (arguments != null && arguments.Length >= 4)
				{
					// A wrong argument type throws InvalidCastException, and a null first argument
					// throws on unboxing to bool; the catch then returns the empty table prepared
					// above.
					online = (bool)arguments[0];
					title = (string)arguments[1];
					dataSourceId = (string)arguments[2];
					representationId = (string)arguments[3];

					if (dataSourceId == "BacnetPrintData")
					{
						resultXml = GetBacnetPrintData();
					}
				}
			}
			catch (Exception) { return new object[] { resultXml }; }

			return new object[] { resultXml };
		}

		#region Methods

		/// <summary>
		/// Builds the XML parameter table with the network settings of the device.
		/// </summary>
		/// <returns>the XML parameter table</returns>
		private string GetBacnetPrintData()
		{
			StringBuilder sb = new StringBuilder(1024);
			using (StringWriter stringWriter = new StringWriter(sb))
			{
				using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
				{
					#region Local helper methods

					// Joins exactly four RAM parameters in dotted form, so paramNames needs at
					// least four entries; a missing parameter leaves an empty segment, e.g. 192,
					// missing, 168, 1 gives "192..168.1".
					void WriteIpBlock(string[] paramNames, string paramId, string label)
					{
						string[] vals = new string[4];
						for (int i = 0; i < 4; i++)
						{
							IParameter p = ramConfiguration.GetParameter(paramNames[i]);// USE "RAM" CONFIGURATION
							vals[i] = p != null ? p.GetAttribute(Value).AsString() : string.Empty;
						}
						WriteParameter(xmlWriter, paramId, label, $"{vals[0]}.{vals[1]}.{vals[2]}.{vals[3]}");
					}

					// Uses the displayed value rather than the raw string; a missing parameter or
					// attribute gives a null value for the row.
					void WriteSimpleParam(string paramName, string paramId, string label)
					{
						string value =
						ramConfiguration.GetParameter(paramName)?.GetAttribute(Value)?.AsDisplayedValue(); // USE "RAM" CONFIGURATION
						WriteParameter(xmlWriter, paramId, label, value);
					}

					#endregion

					try
					{
						// Basic preparation
						var mapping = new[]
						{
							new { Var = CustomDataToPrint.eFdtDocVariable.FdtDocVar_Descriptor, Name = _XMLELEMENTATTRIB_FDTDESC },
							new { Var = CustomDataToPrint.eFdtDocVariable.FdtDocVar_Display, Name = _XMLELEMENTATTRIB_FDTDISP }
						};

						// Root element. It stays open through the mapping, header and group, and
						// the last WriteEndElement in this try block closes it.
						xmlWriter.WriteStartElement(_XMLELEMENT_PARAMTABLE);
						xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, title);
						xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, title);

						xmlWriter.WriteStartElement(_XMLELEMENT_FDTDOCVAR);
						// Both listed variables map to non-empty column ids (LongLabel,
						// CurrentValue), so two FdtMapping elements are written.
						for (int i = 0; i < mapping.Length; i++)
						{
							string column = GetFdtDocumentVariableMapping(mapping[i].Var);
							if (!string.IsNullOrEmpty(column))
							{
								xmlWriter.WriteStartElement(_XMLELEMENT_FDTMAPPING);
								xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_FDTID, mapping[i].Name);
								xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, column);
								xmlWriter.WriteEndElement();
							}
						}

						xmlWriter.WriteEndElement();



						// Table header
						xmlWriter.WriteStartElement(_XMLELEMENT_TABLEHEADER);
						// These column ids must equal the colId values written by WriteParameter,
						// which is how each row value is placed in its column.
						xmlWriter.WriteStartElement(_XMLELEMENT_COLUMNHEADER);
						xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, "LongLabel");
						xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, Properties.Resources.LongLabel);
						xmlWriter.WriteEndElement();
						xmlWriter.WriteStartElement(_XMLELEMENT_COLUMNHEADER);
						xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, "CurrentValue");
						xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, Properties.Resources.CurrentValue);
						xmlWriter.WriteEndElement();
						xmlWriter.WriteEndElement();

						// Without a device model only the mapping and header are written, giving a
						// table with no rows.
						if (null != deviceModel)
						{
							// Fetched again from deviceModel before the rows are read.
							ramConfiguration = deviceModel.GetConfiguration("RAM");// USE "RAM" CONFIGURATION

							// Opens a NestedTable at level 0 and leaves it open, so the Parameter
							// elements below become its children until WriteGroupTableEnd.
							WriteGroupTable(xmlWriter, Properties.Resources.Bacnet, 0);
							string ipm = ramConfiguration.GetParameter("IPM")?.GetAttribute(Value)?.AsDisplayedValue();
							object ipmValue = ramConfiguration.GetParameter("IPM")?.GetAttribute(Value)?.AsObject();
							WriteParameter(xmlWriter, "IPassignmentmode", Properties.Resources.IPassignemntmode, ipm);
							// The raw IPM value chooses the layout. "0" selects the IPC, IPM and
							// IPG blocks, including a gateway row. Any other value, or a missing
							// parameter, selects the IPA and IPS blocks, with no gateway row.
							if (ipmValue != null &&ipmValue.ToString() == "0")
                            {
								WriteIpBlock(new[] { "IPC1", "IPC2", "IPC3", "IPC4" }, "ipaddress", Properties.Resources.IPAddress);
								WriteIpBlock(new[] { "IPM1", "IPM2", "IPM3", "IPM4" }, "subnetmask", Properties.Resources.IPMaster);
								WriteIpBlock(new[] { "IPG1", "IPG2", "IPG3", "IPG4" }, "gatewayaddress", Properties.Resources.IPGate);
							}
                            else
                            {
								WriteIpBlock(new[] { "IPA1", "IPA2", "IPA3", "IPA4" }, "ipaddress", Properties.Resources.IPAddressDHCP);
								WriteIpBlock(new[] { "IPS1", "IPS2", "IPS3", "IPS4" }, "subnetmask", Properties.Resources.IPMaskDHCP);
							}
							// Each code is used as the parameter name, the element id and the
							// resource name of the label.
							WriteSimpleParam("BAIM", "BAIM", Properties.Resources.BAIM);
							WriteSimpleParam("BAIU", "BAIU", Properties.Resources.BAIU);
							WriteSimpleParam("BATT", "BATT", Properties.Resources.BATT);
							WriteSimpleParam("BAOH", "BAOH", Properties.Resources.BAOH);
							WriteSimpleParam("BAOL", "BAOL", Properties.Resources.BAOL);
							WriteSimpleParam("APRI", "APRI", Properties.Resources.APRI);
							WriteSimpleParam("APTI", "APTI", Properties.Resources.APTI);
							WriteSimpleParam("APSI", "APSI", Properties.Resources.APSI);
							// Closes the NestedTable opened by WriteGroupTable.
							WriteGroupTableEnd(xmlWriter);
						}
						xmlWriter.WriteEndElement();
					}
					finally
					{
						// Disposing the writer flushes its output into sb before sb is read below.
						if (xmlWriter != null) xmlWriter.Dispose();
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Writes one table row: a Parameter element with two left-aligned Attribute children,
		/// whose colId values match the header column ids.
		/// </summary>
		private void WriteParameter(XmlTextWriter xmlWriter, string parameterId, string longLabel, string value)
		{
			xmlWriter.WriteStartElement(_XMLELEMENT_PARAMETER);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, parameterId);

			// The longlable
			xmlWriter.WriteStartElement(_XMLELEMENT_ATTRIBUTE);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_COLID, "LongLabel");
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_VALUE, longLabel);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ALIGN, "left");
			xmlWriter.WriteEndElement();

			xmlWriter.WriteStartElement(_XMLELEMENT_ATTRIBUTE);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_COLID, "CurrentValue");
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_VALUE, value);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ALIGN, "left");
			xmlWriter.WriteEndElement();

			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Must be paired with WriteGroupTable; every Parameter written between the two calls ends
		/// up inside that NestedTable.
		/// </summary>
		private void WriteGroupTableEnd(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteEndElement();
		}

		private void WriteGroupTable(XmlWriter xmlWriter, string label, int level)
		{
			// Indent is six no-break spaces per level, followed by ">" and two no-break spaces;
			// level 0 gives ">" plus two spaces, level 1 puts six spaces before it.
			string levelPrefix = new string('\u00A0', level * 2 * 3) + ">" + new string('\u00A0', 2);
			// ToArgb formatted as X8 yields eight hex digits AARRGGBB; Substring(2) drops the
			// alpha pair, leaving an HTML-style "#RRGGBB".
			var argbColorString = "#" + Color.LightGray.ToArgb().ToString("X8").Substring(2);

			xmlWriter.WriteStartElement(_XMLELEMENT_NESTEDTABLE);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, label);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_PREFIX, levelPrefix);
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, label);
			// Written with the invariant culture so the span is always the plain digit "3".
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_COLSPAN, 3.ToString(CultureInfo.InvariantCulture));
			xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_BGCOLOR, argbColorString);
		}

		/// <summary>
		/// Root ParameterTable with id and label "Empty" and empty FdtDocumentVariables and
		/// TableHeader children; DoExecute returns it unless the BacnetPrintData output replaces
		/// it.
		/// </summary>
		private string GetXmlEmptyDataTable()
		{
			StringBuilder sb = new StringBuilder();
			using (StringWriter stringWriter = new StringWriter(sb))
			{
				using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
				{
					xmlWriter.WriteStartElement(_XMLELEMENT_PARAMTABLE);
					xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, "Empty");
					xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, "Empty");

					xmlWriter.WriteStartElement(_XMLELEMENT_FDTDOCVAR);
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement(_XMLELEMENT_TABLEHEADER);
					xmlWriter.WriteEndElement();

					xmlWriter.WriteEndElement();
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns null for FdtDocVar_Unit or any value without a case; the caller skips null or
		/// empty results.
		/// </summary>
		private string GetFdtDocumentVariableMapping(eFdtDocVariable fdtDocVariable)
		{
			string mapping = null;
			switch (fdtDocVariable)
			{
				case eFdtDocVariable.FdtDocVar_Name:
					mapping = "Code";
					break;
				case eFdtDocVariable.FdtDocVar_Descriptor:
					mapping = "LongLabel";
					break;
				case eFdtDocVariable.FdtDocVar_Display:
					mapping = "CurrentValue";
					break;
				case eFdtDocVariable.FdtDocVar_LowerRange:
					mapping = "MinValue";
					break;
				case eFdtDocVariable.FdtDocVar_UpperRange:
					mapping = "MaxValue";
					break;
				case eFdtDocVariable.FdtDocVar_StatusFlag:
					mapping = "Modified";
					break;
			}

			return mapping;
		}
		// Reads the Device Name from PAN0..PAN7
		private string ReadDeviceName()
		{
			// Eight words give at most 16 characters; missing or unset PAN parameters read as 0
			// and contribute nothing.
			ushort[] nameArray = new ushort[8];
			bool fsTrue;

			// 8 (ushort) values that each may contain two ASCII characters (bytes).
			for (int i = 0; i < 8; i++)
				nameArray[i] = ReadUintValue("PAN" + i, out fsTrue); ;

			return GetUintToString(nameArray);
		}

		// Reads a uint (ushort ?) value from a parameters manager configuration.
		// Returns 0 in case of error.
		private ushort ReadUintValue(string paramId, out bool paramModifiedFs)
		{
			// Never set to true here. A result of 0 also comes back when the Value attribute is
			// not a UInt16Attribute, so a real 0 and a failed read look the same.
			paramModifiedFs = false;
			ushort value = 0;

			if (null != deviceModel)
			{
				IParameter targetParameter = ramConfiguration.GetParameter(paramId);// USE "RAM" CONFIGURATION
				if (null != targetParameter)
				{
					UInt16Attribute targetAttribute = targetParameter.GetAttribute(Value) as UInt16Attribute;
					if (null != targetAttribute)
						value = targetAttribute.Value;
				}
			}

			return value;
		}



		// Takes an array of ushort, each holding 2 ASCII bytes,
		// and builds a string out of that
		private string GetUintToString(ushort[] nameArray)
		{
			List<byte> TempArray = new List<byte>();

			for (int i = 0; i < nameArray.Length; i++)
			{
				// On a little-endian host GetBytes gives the low byte first, and reversing puts
				// the high byte first. For example, 0x4142 yields 'A' then 'B'. Zero bytes are
				// dropped wherever they occur.
				byte[] bits = BitConverter.GetBytes((short)nameArray[i]);
				Array.Reverse(bits);

				if (bits != null)
				{
					if (bits[0] != (byte)0x00)
						TempArray.Add(bits[0]);
					if (bits[1] != (byte)0x00)
						TempArray.Add(bits[1]);
				}
			}

			// Encoding.ASCII replaces any byte above 0x7F with '?'.
			return Encoding.ASCII.GetString(TempArray.ToArray());
		}
		#endregion
	}




}
