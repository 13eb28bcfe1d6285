/*
 * Registers named topology modules for the drive and its option board. Each module pairs a module
 * name with the path of a DeviceModuleToLoad attribute and with a TopologyConfiguration built from
 * a list of TopologyParameter entries. RegisterTopologyData appends every module to the inherited
 * topologyModulesList, calling private builder methods that each return one TopologyParameter per
 * identification attribute path, holding a list of strings for that attribute. Drive builders
 * share AddtoTopologyParameterList, and several option board builders share
 * AddtoEthSupportedOBTopologyParameterList. After registration, BeforeExecute fills the drive's
 * IsStandardMode attribute from the applicative SwitchMode state when that attribute is still
 * empty, then hands over to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace ATV320SystemServices.Common {
	/// <summary>
	/// Relies on two inherited members: topologyModulesList receives the registered modules, and
	/// systemDevice supplies the parameter managers read in BeforeExecute. The class adds no
	/// instance fields of its own; all its data lives in constants and in lists rebuilt by the
	/// builder methods.
	/// </summary>
	class ATV320GetDevicesModulesToLoad : GetDevicesModulesToLoad {

		#region Constants

		/// <summary>
		/// Path of the Identification for Drive and Communication Module
		/// </summary>
		private const string PATH_TMP_IDENTIFICATION = "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|";

		/// <summary>
		/// Path of the Identification for the Option boards
		/// </summary>
		private const string PATH_TMP_OB_IDENTIFICATION = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|";

		/// <summary>
		/// Path of the Identification for the Encoder board
		/// </summary>
		private const string PATH_TMP_EB_IDENTIFICATION = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|";

		/// <summary>
		/// Reference selected item path
		/// </summary>
		private const string REFERENCE_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference";

		/// <summary>
		/// Firmware Version Graph Path selected item path
		/// </summary>
		private const string FIRMWARE_VERSIONGP_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_VGP";

		/// <summary>
		/// Standard selected item path
		/// </summary>
		private const string STANDARD_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_IsStandardMode";

		/// <summary>
		/// Firmware Version selected item path
		/// </summary>
		private const string FIRMWARE_VERSION_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Firmware Version";

		/// <summary>
		/// DriveATV320 Name selected item path
		/// </summary>
		private const string NAME_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Name";

		/// <summary>
		/// Option Board Standard selected item path
		/// </summary>
		private const string OPTIONBOARD_STANDARD_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_IsStandardMode";

		/// <summary>
		/// Encoder board selected item path
		/// </summary>
		private const string NAME_EBSELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Name";

		/// <summary>
		/// Encoder board Standard selected Item Path
		/// </summary>
		private const string ENCODERBOARD_STANDARD_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_IsStandardMode";

		/// <summary>
		/// Drive Node
		/// </summary>
		private const string DRIVE_ATV320 = "Drive";

		/// <summary>
		/// Drive OB Node
		/// </summary>
		private const string DRIVE_ATV320OB = "ATV320OB";

		/// <summary>
		/// Path to access the DriveATV320
		/// </summary>
		private const string DriveATV320_Path =
			@"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|ATB#DeviceModuleToLoad";

		/// <summary>
		/// Path to access the DriveATV320OB
		/// </summary>
		private const string DriveATV320OB_Path =
			@"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#ATV320OB_Temp|ATB#DeviceModuleToLoad";

		/// <summary>
		/// Standard Value
		/// </summary>
		private const string STANDARD_MODE = "YES";

		/// <summary>
		/// Expert Value
		/// </summary>
		private const string EXPERT_MODE = "NO";

		/// <summary>
		/// IsCALPolicy supported selected item path
		/// </summary>
		private const string IS_CALPOLICY_SUPPORTED_SELECTED_ITEM_PATH =
			"MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_IsCALPolicySupported";

		#endregion Constants

		#region Public Methodes

		/// <summary>
		/// Holds no setup of its own and only forwards the owner to the base class; module
		/// registration happens in RegisterTopologyData.
		/// </summary>
		public ATV320GetDevicesModulesToLoad(IDeviceBrick serviceOwner)
			: base(serviceOwner) {
		}

		#endregion Public Methodes

		#region Protected Methods

		/// <summary>
		/// Adds 11 drive modules and then 16 option board modules, and finally runs BeforeExecute.
		/// Every builder is invoked right here, so each TopologyConfiguration receives a list that
		/// is already built rather than a deferred sequence.
		/// </summary>
		protected override void RegisterTopologyData() {
			// Every drive module targets DriveATV320_Path, which resolves to the
			// DeviceModuleToLoad attribute directly under Drive_Temp. The module name string is
			// the only thing that separates one drive entry from another in the list.
			topologyModulesList.Add(new TopologyModule("Drive.V1", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v1())));
			// V1 and V1Standard produce identical reference, VGP "9" and firmware lists. They
			// differ only in IsStandardMode, which is "NO" for V1 and "YES" for V1Standard.
			topologyModulesList.Add(new TopologyModule("Drive.V1Standard", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v1Standard())));
			// V2 through V6 all use GetV2SupportedReferenceList and differ only in their VGP and
			// firmware strings; for example, V2 carries "10" with "V2.9IEXX" and V6 carries "14"
			// with "V3.5IEXX".
			topologyModulesList.Add(new TopologyModule("Drive.V2", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
													    new TopologyConfiguration(DriveATV320_v2())));
			topologyModulesList.Add(new TopologyModule("Drive.V3", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v3())));
			topologyModulesList.Add(new TopologyModule("Drive.V4", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v4())));
			topologyModulesList.Add(new TopologyModule("Drive.V5", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v5())));
			topologyModulesList.Add(new TopologyModule("Drive.V6", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v6())));
			// V7 and V8 switch to GetV2SupportedReferenceListForPE. That list extends the V2 list
			// with two further references.
			topologyModulesList.Add(new TopologyModule("Drive.V7", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v7())));
			topologyModulesList.Add(new TopologyModule("Drive.V8", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v8())));
			// Both solar modules use the reference list whose entries all end in C412 and keep
			// IsStandardMode at "NO". V1Solar carries VGP "15" with "V3.6IEXX", and V2Solar
			// carries "17" with "V3.8IEXX".
			topologyModulesList.Add(new TopologyModule("Drive.V1Solar", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v1Solar())));
			topologyModulesList.Add(new TopologyModule("Drive.V2Solar", ATV320GetDevicesModulesToLoad.DriveATV320_Path,
														new TopologyConfiguration(DriveATV320_v2Solar())));

			// Option board modules target DriveATV320OB_Path, a separate DeviceModuleToLoad
			// attribute nested under ATV320OB_Temp, so the option board choice is stored apart
			// from the drive's. "None.v1" describes the case of no board: its only parameter is
			// the name "None".
			topologyModulesList.Add(new TopologyModule("None.v1", ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBEmpty_v1())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.DeviceNet.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBDevicenet_v1())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.Powerlink.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBPowerlink_v1())));
			// The three EtherNet modules share the board name "Modbus TCP - EtherNet IP". CAL
			// accepts both "NO" and "YES" for standard mode together with a CAL flag list of empty
			// and "YES". v1 has only "NO", and v1Standard has only "YES", and both use a CAL flag
			// list of empty and "NO".
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.EtherNet.CAL",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBEtherNet_CAL())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.EtherNet.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBEtherNet_v1())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.EtherNet.v1Standard",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBEtherNet_v1Standard())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.EtherCAT.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBEtherCAT_v1())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.ProfibusDPV.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBProfibusDPV_v1())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.CANopen.DaisyChain",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBCANopenDaisyChain())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.CANopen.SUBDConnector",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBCANopenSUBDConnector())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.CANopen.Terminals",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBCANopenTerminals())));
			// The three Profinet modules with board name "PROFINET - VW3A3627" follow the same
			// pattern as EtherNet. The exception is v1.Standard, which is built without any CAL
			// policy parameter. The v2 entry uses a different board name, "PROFINET - VW3A3647",
			// with the same lists as Profinet.CAL.
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.Profinet.CAL",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBProfinet_CAL())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.Profinet.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBProfinet_v1())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.Profinet.v1.Standard",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBProfinet_v1Standard())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.Profinet.v2",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBProfinet_v2())));
			topologyModulesList.Add(new TopologyModule("ATV320Dtm.OB.RS422_5V.v1",
														ATV320GetDevicesModulesToLoad.DriveATV320OB_Path,
														new TopologyConfiguration(DriveATV320OBRS4225V_v1())));

			// Runs after every module has been added, so the drive's IsStandardMode default is
			// applied once registration is complete. The bool it returns is discarded here.
			BeforeExecute();
		}

		/// <summary>
		/// Proceeds only when systemDevice is non-null and both attributes are found, and only when
		/// IsStandardMode is currently empty. A value that is already set is left unchanged.
		/// Whether or not a default was written, the result comes from base.BeforeExecute.
		/// </summary>
		public override bool BeforeExecute() {
			

			// systemDevice is cast to DeviceBrick below, so a non-null device of another type
			// would raise InvalidCastException at that cast.
			if (null != systemDevice) {
				// The mode switch is read through ExtraDataParametersManager, while the attribute
				// being defaulted lives in ParametersManager; the two values come from different
				// managers.
				IAttribute modeSwitchAttribute = ((DeviceBrick)systemDevice).ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#SwitchMode");
				// This path equals STANDARD_SELECTED_ITEM_PATH formatted with "Drive". It is
				// therefore the same attribute whose candidate values the drive modules supply
				// through AddtoTopologyParameterList.
				IAttribute isStandardModeAttribute = ((DeviceBrick)systemDevice).ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsStandardMode");
				if (null != modeSwitchAttribute && null != isStandardModeAttribute) {
					// Only an exactly empty string triggers the default, so a stored "YES" or "NO"
					// survives repeated calls.
					if (isStandardModeAttribute.AsString() == string.Empty) {
						// The comparison is exact and case-sensitive. Any other SwitchMode value,
						// including an empty one, falls to the else branch and writes "YES".
						if (modeSwitchAttribute.AsString() == "EXPERT_ONLY") {
							// Writes "NO" and passes this instance as the source of the change.
							isStandardModeAttribute.ChangeFrom(this, EXPERT_MODE);
						}
						else {
							// Writes "YES", the default whenever the switch mode is anything other
							// than "EXPERT_ONLY".
							isStandardModeAttribute.ChangeFrom(this, STANDARD_MODE);
						}
					}
				}
			}

			// Reached on every path, including when the device or an attribute is missing, so the
			// base pre-execution step is never skipped.
			return base.BeforeExecute();
		}

		#endregion Protected Methods

		#region Private Methods

		#region DriveATV320

		/// <summary>
		/// Supplies four single-path value lists in the order reference, VGP, standard mode and
		/// firmware. The standard mode list holds only "YES", which separates this entry from
		/// DriveATV320_v1.
		/// </summary>
		private IEnumerable DriveATV320_v1Standard() {
			List<string> DriveATV320_Reference = GetV1SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "9" };
			List<string> DriveATV320_IsStandardMode = new List<string> { STANDARD_MODE };
			List<string> DriveATV320_FW = new List<string> { "V2.7IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Identical to DriveATV320_v1Standard except that the standard mode list holds "NO".
		/// </summary>
		private IEnumerable DriveATV320_v1() {
			List<string> DriveATV320_Reference = GetV1SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "9" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V2.7IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Builds a fresh list on every call, so each builder owns its own instance and changes
		/// made through one module do not reach another. The entries are grouped by letter suffix:
		/// B, M2C, M3C, N4C and S6C.
		/// </summary>
		private List<string> GetV1SupportedReferenceList() {
			return new List<string> { "ATV320U02M2B", "ATV320U04M2B", "ATV320U06M2B", "ATV320U07M2B", "ATV320U11M2B",
										"ATV320U15M2B", "ATV320U22M2B", "ATV320U04N4B", "ATV320U06N4B", "ATV320U07N4B",
										"ATV320U11N4B", "ATV320U15N4B", "ATV320U22N4B", "ATV320U30N4B", "ATV320U40N4B",
										"ATV320U55N4B", "ATV320U75N4B", "ATV320D11N4B", "ATV320D15N4B", "ATV320U02M2C",
										"ATV320U04M2C", "ATV320U06M2C", "ATV320U07M2C", "ATV320U11M2C", 
										"ATV320U15M2C", "ATV320U22M2C", "ATV320U02M3C", "ATV320U04M3C", "ATV320U06M3C",
										"ATV320U07M3C", "ATV320U11M3C", "ATV320U15M3C", "ATV320U22M3C", "ATV320U30M3C",
										"ATV320U40M3C", "ATV320U55M3C", "ATV320U75M3C", "ATV320D11M3C", "ATV320D15M3C",
										"ATV320U04N4C", "ATV320U06N4C", "ATV320U07N4C", "ATV320U11N4C", "ATV320U15N4C",
										"ATV320U22N4C", "ATV320U30N4C", "ATV320U40N4C", "ATV320U55N4C", "ATV320U75N4C",
										"ATV320D11N4C", "ATV320D15N4C", "ATV320U07S6C", "ATV320U15S6C", "ATV320U22S6C",
										"ATV320U40S6C", "ATV320U55S6C", "ATV320U75S6C", "ATV320D11S6C", "ATV320D15S6C"};

		}

		/// <summary>
		/// Every entry ends in "C412"; this list is shared by DriveATV320_v1Solar and
		/// DriveATV320_v2Solar.
		/// </summary>
		private List<string> GetV1SolarSupportedReferenceList() {
			return new List<string> { "ATV320U04M2C412", "ATV320U06M2C412", "ATV320U07M2C412", "ATV320U11M2C412", "ATV320U15M2C412",
										"ATV320U22M2C412", "ATV320U30M3C412", "ATV320U40M3C412", "ATV320U55M3C412",
										"ATV320U75M3C412", "ATV320D11M3C412", "ATV320D15M3C412", "ATV320U04N4C412",
										"ATV320U06N4C412", "ATV320U07N4C412", "ATV320U11N4C412", "ATV320U15N4C412",
										"ATV320U22N4C412", "ATV320U30N4C412", "ATV320U40N4C412", "ATV320U55N4C412",
										"ATV320U75N4C412", "ATV320D11N4C412", "ATV320D15N4C412"};
		}

		/// <summary>
		/// Produces a single parameter. For example, NAME_SELECTED_ITEM_PATH formatted with
		/// "ATV320OB" becomes
		/// "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#ATV320OB_Temp|PRM#ATV320OB_Identification|ATB#ATV320OB_Name",
		/// holding the value list { "None" }.
		/// </summary>
		private IEnumerable DriveATV320OBEmpty_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "None" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		/// <summary>
		/// Builds the same single name parameter as DriveATV320OBEmpty_v1, with the value list {
		/// "DeviceNet" }.
		/// </summary>
		private IEnumerable DriveATV320OBDevicenet_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "DeviceNet" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		private IEnumerable DriveATV320OBPowerlink_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "Powerlink" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		/// <summary>
		/// The standard mode list allows both "NO" and "YES". The CAL list pairs an empty string
		/// with "YES", and it is written under the drive's identification rather than the option
		/// board's.
		/// </summary>
		private IEnumerable DriveATV320OBEtherNet_CAL() {
			List<string> DriveATV320OB_Name = new List<string> { "Modbus TCP - EtherNet IP" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE, STANDARD_MODE};
			List<string> DriveATV320_CALSupported = new List<string> { string.Empty, STANDARD_MODE };
		    return AddtoEthSupportedOBTopologyParameterList(DriveATV320OB_Name, DriveATV320_IsStandardMode, DriveATV320_CALSupported);
		}

		/// <summary>
		/// Unlike the CAL variant, this entry allows only "NO" for standard mode, and its CAL list
		/// pairs an empty string with "NO".
		/// </summary>
		private IEnumerable DriveATV320OBEtherNet_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "Modbus TCP - EtherNet IP" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_CALSupported = new List<string> { string.Empty, EXPERT_MODE };
			return AddtoEthSupportedOBTopologyParameterList(DriveATV320OB_Name, DriveATV320_IsStandardMode, DriveATV320_CALSupported);
		}

		/// <summary>
		/// Builds its list inline with a name and a standard mode parameter only, so no CAL policy
		/// path is attached to this board.
		/// </summary>
		private IEnumerable DriveATV320OBRS4225V_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "RS422 5 Volts" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			string topologyPrmPath_IsStandardMode = string.Format(ATV320GetDevicesModulesToLoad.OPTIONBOARD_STANDARD_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name, DriveATV320OB_Name));
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_IsStandardMode, DriveATV320_IsStandardMode));
			return topologyPrmList;
		}

		/// <summary>
		/// Same as DriveATV320OBEtherNet_v1 except that the standard mode list holds "YES"; the CAL
		/// list still pairs an empty string with "NO".
		/// </summary>
		private IEnumerable DriveATV320OBEtherNet_v1Standard() {
			List<string> DriveATV320OB_Name = new List<string> { "Modbus TCP - EtherNet IP" };
			List<string> DriveATV320_IsStandardMode = new List<string> { STANDARD_MODE };
			List<string> DriveATV320_CALSupported = new List<string> { string.Empty, EXPERT_MODE };
			return AddtoEthSupportedOBTopologyParameterList(DriveATV320OB_Name, DriveATV320_IsStandardMode, DriveATV320_CALSupported);
		}

		/// <summary>
		/// Produces a name-only parameter with { "EtherCAT" }, built the same way as the other
		/// single-name boards.
		/// </summary>
		private IEnumerable DriveATV320OBEtherCAT_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "EtherCAT" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		/// <summary>
		/// Produces a name-only parameter with { "Profibus DPV1" }.
		/// </summary>
		private IEnumerable DriveATV320OBProfibusDPV_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "Profibus DPV1" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		private IEnumerable DriveATV320OBPowerlink() {
			List<string> DriveATV320OB_Name = new List<string> { "Powerlink" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		/// <summary>
		/// The three CANopen builders produce name-only parameters and differ only in the board
		/// name string: "CANopen Daisy Chain", "CANopen (SUB-D connector)" and "CANopen
		/// (Terminals)".
		/// </summary>
		private IEnumerable DriveATV320OBCANopenDaisyChain() {
			List<string> DriveATV320OB_Name = new List<string> { "CANopen Daisy Chain" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		private IEnumerable DriveATV320OBCANopenSUBDConnector() {
			List<string> DriveATV320OB_Name = new List<string> { "CANopen (SUB-D connector)" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		private IEnumerable DriveATV320OBCANopenTerminals() {
			List<string> DriveATV320OB_Name = new List<string> { "CANopen (Terminals)" };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			return topologyPrmList;
		}

		/// <summary>
		/// Shares its board name with DriveATV320OBProfinet_v1 and
		/// DriveATV320OBProfinet_v1Standard. It is told apart by allowing both standard modes and
		/// by a CAL list of an empty string and "YES".
		/// </summary>
		private IEnumerable DriveATV320OBProfinet_CAL() {
			List<string> DriveATV320OB_Name = new List<string> { "PROFINET - VW3A3627" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE, STANDARD_MODE };
			List<string> DriveATV320_CALSupported = new List<string> { string.Empty, STANDARD_MODE};
			return AddtoEthSupportedOBTopologyParameterList(DriveATV320OB_Name, DriveATV320_IsStandardMode, DriveATV320_CALSupported);
		}

		/// <summary>
		/// Uses the same lists as DriveATV320OBProfinet_CAL but a different board name, so the two
		/// modules differ only in their name value.
		/// </summary>
		private IEnumerable DriveATV320OBProfinet_v2() {
			List<string> DriveATV320OB_Name = new List<string> { "PROFINET - VW3A3647" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE, STANDARD_MODE };
			List<string> DriveATV320_CALSupported = new List<string> { string.Empty, STANDARD_MODE };
			return this.AddtoEthSupportedOBTopologyParameterList(DriveATV320OB_Name, DriveATV320_IsStandardMode, DriveATV320_CALSupported);
		}

		/// <summary>
		/// Returns three parameters in the order name, standard mode, CAL policy. The first two
		/// paths are formatted with "ATV320OB", but the CAL path is formatted with "Drive". It
		/// therefore resolves to
		/// "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsCALPolicySupported",
		/// a drive attribute, even though it is listed under an option board module.
		/// </summary>
		private IEnumerable AddtoEthSupportedOBTopologyParameterList(List<string> DriveATV320OB_Name,
															List<string> DriveATV320_IsStandardMode,
															List<string> DriveATV320_CALSupported)
		{
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			string topologyPrmPath_IsStandardMode = string.Format(ATV320GetDevicesModulesToLoad.OPTIONBOARD_STANDARD_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			string topologyPrmPath_CALSupported = string.Format(ATV320GetDevicesModulesToLoad.IS_CALPOLICY_SUPPORTED_SELECTED_ITEM_PATH, DRIVE_ATV320);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name, DriveATV320OB_Name));
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_IsStandardMode, DriveATV320_IsStandardMode));
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_CALSupported, DriveATV320_CALSupported));
			return topologyPrmList;
		}

		/// <summary>
		/// Allows only "NO" for standard mode, with a CAL list of an empty string and "NO",
		/// matching DriveATV320OBEtherNet_v1 except for the board name.
		/// </summary>
		private IEnumerable DriveATV320OBProfinet_v1() {
			List<string> DriveATV320OB_Name = new List<string> { "PROFINET - VW3A3627" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_CALSupported = new List<string> { string.Empty, EXPERT_MODE };
			return AddtoEthSupportedOBTopologyParameterList(DriveATV320OB_Name, DriveATV320_IsStandardMode, DriveATV320_CALSupported);
		}

		/// <summary>
		/// Builds its list inline instead of through AddtoEthSupportedOBTopologyParameterList, so
		/// it carries a name and a "YES" standard mode but no CAL policy parameter.
		/// </summary>
		private IEnumerable DriveATV320OBProfinet_v1Standard() {
			List<string> DriveATV320OB_Name = new List<string> { "PROFINET - VW3A3627" };
			List<string> DriveATV320_IsStandardMode = new List<string> { STANDARD_MODE };
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			string topologyPrmPath_Name_1 = string.Format(ATV320GetDevicesModulesToLoad.NAME_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			string topologyPrmValue_IsStandardMode = string.Format(ATV320GetDevicesModulesToLoad.OPTIONBOARD_STANDARD_SELECTED_ITEM_PATH, DRIVE_ATV320OB);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Name_1, DriveATV320OB_Name));
			topologyPrmList.Add(new TopologyParameter(topologyPrmValue_IsStandardMode, DriveATV320_IsStandardMode));
			return topologyPrmList;
		}

		/// <summary>
		/// Uses the V2 reference list with VGP "10" and firmware "V2.9IEXX", in expert mode only.
		/// </summary>
		private IEnumerable DriveATV320_v2() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "10" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V2.9IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the V2 reference list with VGP "12" and firmware "V3.2IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v4() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "12" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.2IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the V2 reference list with VGP "13" and firmware "V3.4IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v5() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "13" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.4IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the V2 reference list with VGP "11" and firmware "V3.1IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v3() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "11" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.1IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the V2 reference list with VGP "14" and firmware "V3.5IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v6() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "14" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.5IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the C412 reference list with VGP "15" and firmware "V3.6IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v1Solar() {
			List<string> DriveATV320_Reference = GetV1SolarSupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "15" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.6IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the extended reference list with VGP "16" and firmware "V3.7IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v7() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceListForPE();
			List<string> DriveATV320_VGP = new List<string> { "16" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.7IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the extended reference list with VGP "18" and firmware "V3.9IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v8() {
			List<string> DriveATV320_Reference = GetV2SupportedReferenceListForPE();
			List<string> DriveATV320_VGP = new List<string> { "18" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.9IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}

		/// <summary>
		/// Uses the C412 reference list with VGP "17" and firmware "V3.8IEXX".
		/// </summary>
		private IEnumerable DriveATV320_v2Solar() {
			List<string> DriveATV320_Reference = GetV1SolarSupportedReferenceList();
			List<string> DriveATV320_VGP = new List<string> { "17" };
			List<string> DriveATV320_IsStandardMode = new List<string> { EXPERT_MODE };
			List<string> DriveATV320_FW = new List<string> { "V3.8IEXX" };
			return AddtoTopologyParameterList(DriveATV320_Reference, DriveATV320_VGP, DriveATV320_IsStandardMode, DriveATV320_FW);
		}
		/// <summary>
		/// Contains every entry of GetV1SupportedReferenceList in a slightly different order,
		/// followed by the M2W and N4W references. Those references keep their trailing '*' as part
		/// of the string.
		/// </summary>
		private List<string> GetV2SupportedReferenceList() {
			return new List<string> { "ATV320U02M2B", "ATV320U04M2B", "ATV320U06M2B", "ATV320U07M2B", "ATV320U11M2B",
										"ATV320U15M2B", "ATV320U22M2B", "ATV320U04N4B", "ATV320U06N4B", "ATV320U07N4B",
										"ATV320U11N4B", "ATV320U15N4B", "ATV320U22N4B", "ATV320U30N4B", "ATV320U40N4B",
										"ATV320U55N4B", "ATV320U75N4B", "ATV320D11N4B", "ATV320D15N4B", "ATV320U02M2C",
										"ATV320U04M2C", "ATV320U06M2C", "ATV320U07M2C", "ATV320U11M2C", 
										"ATV320U15M2C", "ATV320U22M2C", "ATV320U02M3C", "ATV320U04M3C", "ATV320U06M3C",
										"ATV320U07M3C", "ATV320U11M3C", "ATV320U15M3C", "ATV320U22M3C", "ATV320U30M3C",
										"ATV320U40M3C", "ATV320U55M3C", "ATV320U75M3C", "ATV320D11M3C", "ATV320D15M3C",
										"ATV320U04N4C", "ATV320U06N4C", "ATV320U07N4C", "ATV320U11N4C", "ATV320U15N4C",
										"ATV320U22N4C", "ATV320U30N4C", "ATV320U40N4C", "ATV320U07S6C", "ATV320U15S6C",
										"ATV320U22S6C", "ATV320U40S6C", "ATV320U55S6C", "ATV320U75S6C", "ATV320D11S6C",
										"ATV320D15S6C", "ATV320U55N4C", "ATV320U75N4C", "ATV320D11N4C", "ATV320D15N4C",
										"ATV320U02M2W*", "ATV320U04M2W*", "ATV320U06M2W*", "ATV320U07M2W*", "ATV320U11M2W*", 
										"ATV320U15M2W*", "ATV320U22M2W*", "ATV320U04N4W*", "ATV320U06N4W*", "ATV320U07N4W*", 
										"ATV320U11N4W*", "ATV320U15N4W*", "ATV320U22N4W*", "ATV320U30N4W*", "ATV320U40N4W*", 
										"ATV320U55N4W*", "ATV320U75N4W*"};
		}

		/// <summary>
		/// Equals GetV2SupportedReferenceList with "ATV320D18N4C" and "ATV320D22N4C" inserted
		/// before the asterisk entries; DriveATV320_v7 and DriveATV320_v8 use it.
		/// </summary>
		private List<string> GetV2SupportedReferenceListForPE() {
			return new List<string> { "ATV320U02M2B", "ATV320U04M2B", "ATV320U06M2B", "ATV320U07M2B", "ATV320U11M2B",
										"ATV320U15M2B", "ATV320U22M2B", "ATV320U04N4B", "ATV320U06N4B", "ATV320U07N4B",
										"ATV320U11N4B", "ATV320U15N4B", "ATV320U22N4B", "ATV320U30N4B", "ATV320U40N4B",
										"ATV320U55N4B", "ATV320U75N4B", "ATV320D11N4B", "ATV320D15N4B", "ATV320U02M2C",
										"ATV320U04M2C", "ATV320U06M2C", "ATV320U07M2C", "ATV320U11M2C", 
										"ATV320U15M2C", "ATV320U22M2C", "ATV320U02M3C", "ATV320U04M3C", "ATV320U06M3C",
										"ATV320U07M3C", "ATV320U11M3C", "ATV320U15M3C", "ATV320U22M3C", "ATV320U30M3C",
										"ATV320U40M3C", "ATV320U55M3C", "ATV320U75M3C", "ATV320D11M3C", "ATV320D15M3C",
										"ATV320U04N4C", "ATV320U06N4C", "ATV320U07N4C", "ATV320U11N4C", "ATV320U15N4C",
										"ATV320U22N4C", "ATV320U30N4C", "ATV320U40N4C", "ATV320U07S6C", "ATV320U15S6C",
										"ATV320U22S6C", "ATV320U40S6C", "ATV320U55S6C", "ATV320U75S6C", "ATV320D11S6C",
										"ATV320D15S6C", "ATV320U55N4C", "ATV320U75N4C", "ATV320D11N4C", "ATV320D15N4C",
										"ATV320D18N4C", "ATV320D22N4C", "ATV320U02M2W*", "ATV320U04M2W*", "ATV320U06M2W*", 
										"ATV320U07M2W*", "ATV320U11M2W*", "ATV320U15M2W*", "ATV320U22M2W*", "ATV320U04N4W*", 
										"ATV320U06N4W*", "ATV320U07N4W*", "ATV320U11N4W*", "ATV320U15N4W*", "ATV320U22N4W*", 
										"ATV320U30N4W*", "ATV320U40N4W*", "ATV320U55N4W*", "ATV320U75N4W*"};
		}


		/// <summary>
		/// Pairs each argument list with its drive identification path, in the order reference,
		/// VGP, standard mode, firmware. The caller's lists are stored as given, one parameter per
		/// path.
		/// </summary>
		private IEnumerable AddtoTopologyParameterList(List<string> DriveATV320_Reference,
													   List<string> DriveATV320_VGP,
													   List<string> DriveATV320_IsStandardMode,
													   List<string> DriveATV320_FW) {
			List<TopologyParameter> topologyPrmList = new List<TopologyParameter>();
			// Formatting with "Drive" yields
			// "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Reference".
			// The other three paths differ only in their final attribute name.
			string topologyPrmPath_Reference = string.Format(ATV320GetDevicesModulesToLoad.REFERENCE_SELECTED_ITEM_PATH, DRIVE_ATV320);
			string topologyPrmPath_VGP = string.Format(ATV320GetDevicesModulesToLoad.FIRMWARE_VERSIONGP_SELECTED_ITEM_PATH, DRIVE_ATV320);
			string topologyPrmPath_IsStandardMode = string.Format(ATV320GetDevicesModulesToLoad.STANDARD_SELECTED_ITEM_PATH, DRIVE_ATV320);
			// The resulting attribute name, "Drive_Firmware Version", contains a space. The path
			// must keep that space to address the same attribute.
			string topologyPrmPath_FW = string.Format(ATV320GetDevicesModulesToLoad.FIRMWARE_VERSION_SELECTED_ITEM_PATH, DRIVE_ATV320);
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_Reference, DriveATV320_Reference));
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_VGP, DriveATV320_VGP));
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_IsStandardMode, DriveATV320_IsStandardMode));
			topologyPrmList.Add(new TopologyParameter(topologyPrmPath_FW, DriveATV320_FW));
			return topologyPrmList;
		}

		#endregion DriveATV320

		#endregion Private Methods

	}
}
