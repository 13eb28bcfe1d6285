/*
 * Keeps a drive's keypad personalisation in memory and writes it back to the parameter model. The
 * constructor reads the protectable parameter list and the fifteen personalised-parameter slots,
 * then hooks AP25 so that MBO or TDC entries can be shown or hidden through a delegate. Build
 * turns the configuration group tree into an HMINode tree through FieldGroupNode and Sort.
 * BuildMyMenu then detaches the My Menu subtree and fills m_MyMenuList, and
 * BuildParametersTabTreeViewMenu maps personalised addresses onto parameter nodes. Edits change
 * HMIData flags and lists, and Apply and UpdatePersonalizedParameters persist them.
 */
namespace ATV320Personalisation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using ArchitectureLayer.Architecture;
    using ATH2xxDriveV1DeviceServices.Download;
    using ATV320ParametersManager;
    using ATV320Personalisation.CommunicationTab;
    using ParametersManager.Architecture;
    using ParametersManager.Services;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// One instance holds the trees, lists and slot dictionary built from a single kernel. Calls
    /// must come in the order Build, BuildMyMenu, edits, then Apply, because BuildMyMenu reads
    /// m_RootVisibilityNode and Apply writes through the PCD attribute that Build looks up.
    /// </summary>
    public class PersonalisationHMIDataManager
    {
        #region Enum
        /// <summary>
        /// Bit flags read from and written to the PCD Value attribute, and several can be set at
        /// once. For example, raw 0x0042 casts to KeypadProtected | CANopenProtected. Bits not
        /// named here survive the cast and are written back unchanged by Apply.
        /// </summary>
        [Flags]
        public enum PCDState : int
        {
            None = 0x0000,
            KeypadProtected = 0x0002,
            ModbusProtected = 0x0008,
            CANopenProtected = 0x0040,
            CommunicationProtected = 0x0200
        }

        /// <summary>
        /// AP25 values tested in FieldGroupNode: 1 selects TDC handling under the TDC node and 2
        /// selects MBO handling under the I_O node. Any other value takes the general branch,
        /// including 0 from a failed parse.
        /// </summary>
        private enum AP25Value: int
        {
            TDC = 1,
            MBO = 2
        }
        #endregion

        #region Private members

        /// <summary>
        /// Top node of My Menu node.
        /// </summary>
        private HMINode m_RootMyMenu;

        /// <summary>
        /// Top node of the tree node.
        /// </summary>
        private HMINode m_RootVisibilityNode;

        /// <summary>
        /// Parameters Tab control RoothNode
        /// </summary>
        private HMINode m_RootParameters;

        /// <summary>
        /// Time Delay control node
        /// </summary>
        public HMINode tdcNode;

        /// <summary>
        /// An ordered list of the My Menu HMIData Parameters.
        /// </summary>
        private List<HMIData> m_MyMenuList;

        /// <summary>
        /// A list of HMI nodes shared between MBO and TDC.
        /// </summary>
        private List<HMINode> m_SharedList;

        /// <summary>
        /// A list of HMI nodes; leafs of the tree node.
        /// </summary>
        private List<HMINode> m_LeafList;


        /// <summary>
        /// Handler signature used on every AP25 change. It receives the MBO and TDC nodes gathered
        /// by FieldGroupNode, the first TDC node, the parsed AP25 value and the sibling indexes of
        /// the FULL, I_O, FUN and TDC nodes recorded by Build.
        /// </summary>
        public delegate void ShowHideMboTdcParametersDelegate(List<HMINode> mboParametersList, HMINode tdcNodes, List<HMINode> tdcParametersList, int ap25Value, Dictionary<string, int> mboTdcNodeIndexes);
        /// <summary>
        /// Called without a null check in Ap25Attribute_ValueChanged, so the owner has to assign it
        /// before AP25 can change.
        /// </summary>
        public ShowHideMboTdcParametersDelegate _ShowHideMboTdcParametersDelegate;

        /// <summary>
        /// Passed to nearly every ParameterTool lookup and set once in the constructor.
        /// </summary>
        private IKernel kernel;

        /// <summary>
        /// Protection bits last read from PCD by UpdatePCDStateFromAttribute, edited through
        /// CurrentPCDState and written back to PCD by Apply.
        /// </summary>
        private PersonalisationHMIDataManager.PCDState m_PcdState;

        /// <summary>
        /// Value attribute of AP25 in the device model's RAM configuration, or null when any step
        /// of that lookup is missing. When it is null, no change handler is attached and
        /// FieldGroupNode never takes its MBO or TDC branch.
        /// </summary>
        public IAttribute ap25Attribute;
        /// <summary>
        /// Value attribute of VGP in the same RAM configuration. FieldGroupNode parses it, and a
        /// null or non-numeric value parses as 0, which counts as below 18.
        /// </summary>
        public IAttribute vgpAttribute;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the list of nodes shared between MBO and TDC
        /// </summary>
        public List<HMINode> SharedList
        {
            get { return this.m_SharedList; }
            set { this.m_SharedList = value; }
        }

        /// <summary>
        /// Gets all the menu HMIData
        /// </summary>
        public List<HMINode> MenuList
        {
            get
            {
                // Filled by Sort with every menu node that has a parent. Sort appends on each
                // call, and nothing in this class empties the list.
                return this.menuList;
            }
        }

        /// <summary>
        /// Gets the parameters manager brick.
        /// </summary>
        public ParametersManagerBrick PMBrick
        {
            // Set by InitializeParameterManagerBrick during construction.
            get { return this.pmBrick; }
        }

        public PersonalisationHMIDataManager.PCDState CurrentPCDState
        {
            // Changes made here stay in memory until Apply writes them to PCD.
            get { return this.m_PcdState; }
            set { this.m_PcdState = value; }
        }

        /// <summary>
        /// First Offset Value attribute met in the constructor's slot loop.
        /// UpdatePersonalizedParameters uses it to turn every slot's displayed offset back into a
        /// raw value.
        /// </summary>
        public IAttribute OffSetRawValAttr { get; set; }
        /// <summary>
        /// The same object as PMBrick when the brick is of this derived type, otherwise null
        /// because of the as cast.
        /// </summary>
        public ATV320ParametersManagerBrick ATV320PmBrick { get; set; }
        /// <summary>
        /// Slot details keyed by Modbus address as decimal text. The constructor fills it from the
        /// device slots, and AddToParameterTabTargetZone and RemoveFromParameterTabTargetZone add
        /// and remove entries.
        /// </summary>
        public Dictionary<string, ParameterPersonalizationDetails> PersonalizedParamDico { get; set; }
        /// <summary>
        /// One group per slot found by the constructor, in slot order. UpdatePersonalizedParameters
        /// indexes it directly by slot number 0 to 14.
        /// </summary>
        public IList<IGroup> PersonalizedParamsGroupList { get; set; }
        public TreeView TreeHMIVisibility { get; set; }
        /// <summary>
        /// HMIData shown in the parameters tab target zone. Each item's My Menu position also
        /// serves as its index here, kept in step by UpdateParameterMenuPositionForParameterTab.
        /// </summary>
        public List<HMIData> ListOfPersonalizedParam { get; set; }
        #endregion


        /// <summary>
        /// Constructor of PersonalisationHMIDataManager
        /// </summary>
        /// <param name="kernel"></param>
        public PersonalisationHMIDataManager(IKernel kernel)
        {
            // The lists and dictionary are created first because the loops below and later calls
            // add to them. ProtectedParameters comes from its field initializer, which runs before
            // this body.
            this.m_MyMenuList = new List<HMIData>();
            this.m_SharedList = new List<HMINode>();
            this.m_LeafList = new List<HMINode>();
            this.ListOfPersonalizedParam = new List<HMIData>();
            this.PersonalizedParamDico = new Dictionary<string, ParameterPersonalizationDetails>();
            this.PersonalizedParamsGroupList = new List<IGroup>();
            this.kernel = kernel;

            //protected parameters are those that can be modified within the Visibility tab
            foreach (var param in ParameterTool.GetGroup("ProtectableParamterList", kernel).GetParameters())
            {
                // Each protectable parameter's Hidden attribute belongs to a parameter named with
                // the _Protect suffix. Stripping the suffix leaves the id that FieldGroupNode
                // matches against linked RAM parameters. A repeated id is stored once.
                string itemTempStr = param.GetAttribute(PersonalisationCte.GetAttributeHidden()).Parent.Id;
                itemTempStr = itemTempStr.Replace(UnderScoreProtect, "");
                if (!(this.ProtectedParameters.Contains(itemTempStr)))
                {
                    this.ProtectedParameters.Add(itemTempStr);
                }
            }

            //parameters that can be personalized
            string personalizeParamName = "PersonalizationParam";
            // addressStr lives outside the loop and keeps the previous slot's text when a parse
            // fails. In that case addressValue is 0, so the slot is still not added to the
            // dictionary.
            ParameterPersonalizationDetails customParameter = null;
            string addressStr = null; //key to the dictionary
            // Slots are the groups PersonalizationParam0 to PersonalizationParam14. A missing
            // group is skipped, and the later slots are still read.
            for (int i = 0; i < NumberOfParametersThatCanBePersonalized; i++)
            {
                customParameter = new ParameterPersonalizationDetails();
                IGroup nodeParameterGroup = ParameterTool.GetGroup(personalizeParamName + i.ToString(), kernel);
                if (nodeParameterGroup != null)
                {
                    uint addressValue = 0;
                    // A non-numeric address leaves addressValue at 0 and ParamAddress at its
                    // default.
                    if (UInt32.TryParse(nodeParameterGroup.GetParameter(ParamAddress).GetAttribute(Value).AsString(), out addressValue))
                    {
                        customParameter.ParamAddress = addressValue;
                        addressStr = addressValue.ToString();
                    }
                    string customizedPrmLabelStr = nodeParameterGroup.GetParameter(CustomizedPrmLabel).GetAttribute(Value).AsString();
                    // Labels come from fixed-size text fields, so trailing NUL characters are
                    // trimmed.
                    customParameter.CustomizedPrmLabel = customizedPrmLabelStr.Trim(new char[] { '\0' });

                    ushort divider = Convert.ToUInt16(nodeParameterGroup.GetParameter(Divider).GetAttribute(Value).AsObject());
                    customParameter.Divider = divider;

                    ushort multiplier = Convert.ToUInt16(nodeParameterGroup.GetParameter(Multiplier).GetAttribute(Value).AsObject());
                    customParameter.Multiplier = multiplier;

                    IAttribute offseAttribute = nodeParameterGroup.GetParameter(Offset).GetAttribute(Value);
                    if (this.OffSetRawValAttr == null)
                    {
                        this.OffSetRawValAttr = offseAttribute;
                    }

                    short offsetRawValue = Convert.ToInt16(offseAttribute.AsObject());
                    object[] valorization = null;
                    // A raw 0 skips the transform service and stays 0.0. Any other raw value is
                    // converted to its displayed form by the parameters manager service. An empty
                    // or null result also leaves the offset at 0.
                    if (offsetRawValue != 0)
                    {
                        valorization = kernel.ServicesManager.ExecuteInternalService(PARAMETERS_MANAGER_SERVICES_ID, PMServicesType.GetValuesAttributesTransform, offseAttribute, offsetRawValue.ToString());
                    }
                    double offset = 0;
                    if (valorization != null && valorization.Length > 0)
                    {
                        offset = Convert.ToDouble(valorization[0]);
                    }
                   
                    customParameter.Offset = offset;

                    string unitConfigStr = nodeParameterGroup.GetParameter(UnitCfg).GetAttribute(Value).AsString();                   
                    customParameter.UnitCfg = unitConfigStr;

                    short unitCfgValue = 0;
                    // A non-numeric UnitCfg parses to 0, which takes the Default branch below.
                    short.TryParse(unitConfigStr, out unitCfgValue);

                    string customizedPrmUnitStr = nodeParameterGroup.GetParameter(CustomizedPrmUint).GetAttribute(Value).AsString();
                    customParameter.CustomizedPrmUint = customizedPrmUnitStr.Trim(new char[] { '\0' });

                    // UnitCfg decoding works as follows. 64 means a free-text unit taken from
                    // CustomizedPrmUint. 128 or above indexes standardUnits at the value minus
                    // 128, so 138 gives index 10, "Hz". Anything else keeps the parameter's own
                    // unit. Values past the 28-entry list, such as 192, give an empty unit but are
                    // still typed Standard.
                    if (unitCfgValue == this.unitfgValueUnitCustomized)
                    {
                        customParameter.CustomizedPrmUint = customizedPrmUnitStr.Trim(new char[] { '\0' });
                        customParameter.UnitType = UnitType.Customized;
                    }
                    else if ( unitCfgValue >= this.unitfgValueUnitInStandrdUnitList)
                    {
                        int unitIndexInStandardUnits = unitCfgValue - this.unitfgValueUnitInStandrdUnitList;
                        if (unitIndexInStandardUnits < this.standardUnits.Count)
                        {
                            string prmUnit = this.standardUnits[unitIndexInStandardUnits];
                            customParameter.CustomizedPrmUint = prmUnit;
                        }
                        else
                        {
                            customParameter.CustomizedPrmUint = string.Empty;
                        }
                        customParameter.UnitType = UnitType.Standard;
                    }
                    else
                    {
                        customParameter.UnitType = UnitType.Default;
                    }
                    // Slots loaded from the device count as validated, so
                    // UpdatePersonalizedParameters writes them back. Only entries added through
                    // AddToParameterTabTargetZone start unvalidated.
                    customParameter.IsValidated = true;

                    //add to the dictionary
                    if (!String.IsNullOrEmpty(addressStr) && addressValue > 0 && !this.PersonalizedParamDico.ContainsKey(addressStr))
                    {
                        // Only a non-zero address that is not yet a key reaches this line. An
                        // empty slot, or a slot repeating an earlier address, stays out of the
                        // dictionary.
                        this.PersonalizedParamDico.Add(addressStr, customParameter);
                    }
                    
                    // Every found group is appended whether or not its address entered the
                    // dictionary, so the list keeps slot order.
                    PersonalizedParamsGroupList.Add(nodeParameterGroup);
                }
            }
            // The brick has to exist before the device model is read from it, and both are needed
            // before AP25 and VGP can be looked up.
            InitializeParameterManagerBrick();

            InitializeDeviceModel();

            ap25Attribute = deviceModel?.GetConfiguration("RAM")?.GetParameter("AP25")?.GetAttribute("Value");
            vgpAttribute = deviceModel?.GetConfiguration("RAM")?.GetParameter("VGP")?.GetAttribute("Value");

            // The handler is attached once per instance and runs on every later change of AP25.
            if(ap25Attribute != null)
            {
                ap25Attribute.ValueChanged += this.Ap25Attribute_ValueChanged;
            }
        }

        /// <summary>
        /// Method triggered when AP25 value changed
        /// If the selected AP25 value is 1, it will show only TDC featured Entities. if selected value is 2, it will show only MBO featured Entities.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        private void Ap25Attribute_ValueChanged(object sender, IAttribute attribute)
        {
            // AP25 is parsed with invariant culture. A value that is not an integer yields 0,
            // which the delegate receives unchanged.
            if (ap25Attribute != null)
            {
                int ap25Value = 0;
                int.TryParse(ap25Attribute.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out ap25Value);
                _ShowHideMboTdcParametersDelegate(mboParameters, tdcNode, tdcParameters, ap25Value, mboTdcnodeIndexes);
            }
        }

        /// <summary>
        /// Initialize the Parameter manager Brick instance.
        /// This instance is used to get the configurations Such as "DeviceParameters" and "V0_UIParameters" 
        /// </summary>
        private void InitializeParameterManagerBrick()
        {
            this.pmBrick = ParameterTool.GetParameterManager(kernel);
            this.ATV320PmBrick = this.pmBrick as ATV320ParametersManagerBrick;
        }

        /// <summary>
        /// Initialize the Device Model.
        /// This is used to get all the Device parameters and its configurations.
        /// </summary>
        private void InitializeDeviceModel()
        {
            // Reads the model with id DeviceParameters. deviceModel stays null if the brick lacks
            // it, and each later use of it in this class goes through null-conditional access.
            this.deviceModel = this.pmBrick.GetModel(_DEVICEPM_MODEL_ID);
        }

        /// <summary>
        /// Clear the HMIData lists.
        /// </summary>
        public void Clear()
        {
            // Empties only the shared, leaf, My Menu and personalised lists.
            // PersonalizedParamDico, mboParameters, tdcParameters, menuList and the root nodes
            // keep their contents.
            this.m_SharedList.Clear();
            this.m_LeafList.Clear();
            this.m_MyMenuList.Clear();
            this.ListOfPersonalizedParam.Clear();
        }

        #region MyMenu

        /// <summary>
        /// Initialize the MyMenu HMIData parameters.
        /// </summary>
        public void InitMyMenuParamList()
        {
            this.FieldParamListFromMyMenuList();
        }

        /// <summary>
        /// Scans the HMI configuration for the first parameter whose ValRank equals iValRank and
        /// returns its ParamId, with hidden set from its Hidden attribute. When nothing matches or
        /// the configuration is missing, it returns an empty string with hidden false. ValRank goes
        /// through Int32.Parse, so a non-numeric rank throws FormatException.
        /// </summary>
        private string GetCodeFromRank(int iValRank, out bool hidden)
        {
            string strParamId = string.Empty;
            hidden = false;

            IConfiguration HMIConfigParameters = ParameterTool.GetConfiguration(PersonalisationCte.GetConfigurationHMI(), kernel);
            if (HMIConfigParameters != null)
            {
                IAttribute attValRank = null;
                IList<IParameter> HMIConfigParametersList = HMIConfigParameters.GetParameters();
                for (int i = 0; i < HMIConfigParametersList.Count; i++)
                {
                    attValRank = HMIConfigParametersList[i].GetAttribute(PersonalisationCte.GetAttributeValRank());

                    if ((attValRank != null) && (Int32.Parse(attValRank.AsString()) == iValRank))
                    {
                        strParamId = HMIConfigParametersList[i].GetAttribute(PersonalisationCte.GetAttributeParamId()).AsString();
                        hidden = HMIConfigParametersList[i].GetAttribute(PersonalisationCte.GetAttributeHidden()).AsBoolean();

                        break;
                    }
                }
            }

            return strParamId;
        }

        /// <summary>
        /// Fill the My Menu group from the HMI My Menu entries.
        /// </summary>
        public void FieldParamListFromMyMenuList()
        {
            IGroup MyMenuGrpList = ParameterTool.GetGroup(PersonalisationCte.GetGroupTVMenuMyMenu(), kernel);
            if (MyMenuGrpList != null)
            {
                // The group is rebuilt from scratch on each call, so entries from an earlier call
                // do not linger.
                MyMenuGrpList.Clear();

                // The keys decide the final order. An entry already in m_MyMenuList uses its
                // current My Menu position, and any other visible entry gets a key counting up
                // from 100 in entry order. Example: entries with ranks 5, 7 and 9, where only rank
                // 7 is in the list at position 0, get keys 100, 0 and 101. The group order is
                // therefore rank 7, rank 5, rank 9.
                SortedDictionary<int, string> OutMyMenuDico = new SortedDictionary<int, string>();
                int iMenuPos = 100;

                for (int i = 0; i < PersonalisationCte.GetMyMenuEntryMax(); i++)
                {
                    string strMyMenuParam = String.Format("{0}{1}", PersonalisationCte.GetHmiMenuEntry(), i);
                    int intMenuEntry = 0;
                    IAttribute attMyMenu = ParameterTool.GetAttribute(PersonalisationCte.GetConfigurationMyMenuHMI(), strMyMenuParam, PersonalisationCte.GetAttributeMyMenu(), kernel);

                    // An entry blanked by ResetMyMenuEntry fails this parse and is skipped, as is
                    // a missing attribute.
                    if (int.TryParse(attMyMenu?.AsString(), out intMenuEntry))
                    {
                        bool hidden;
                        string paramId = this.GetCodeFromRank(intMenuEntry, out hidden);
                        if (paramId != string.Empty)
                        {

                            bool saved = false;
                            for (int iMyMenuListPos = 0; iMyMenuListPos < m_MyMenuList.Count; iMyMenuListPos++)
                            {
                                if (m_MyMenuList[iMyMenuListPos].GetIdentName() == paramId)
                                {
                                    // A hidden parameter is never written to the group, whether or
                                    // not it is in m_MyMenuList.
                                    if (hidden == false)
                                    {
                                        OutMyMenuDico.Add(m_MyMenuList[iMyMenuListPos].GetMyMenuPos(), paramId);
                                        saved = true;
                                    }
                                    break;
                                }
                            }

                            if ((saved == false) && (hidden == false))
                            {
                                OutMyMenuDico.Add(iMenuPos, paramId);
                                iMenuPos++;
                            }
                        }
                    }
                }

                foreach (KeyValuePair<int, string> Item in OutMyMenuDico)
                {
                    // Each id resolves to the RAM parameter of that name, which is added to the
                    // group under the same id.
                    MyMenuGrpList.AddParameter(ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), Item.Value, kernel), Item.Value);
                }
            }
        }
        #endregion

        #region Tree management : Build, Manage, GroupMenu, HMIData Parameters

        /// <summary>
        /// Build the node tree.
        /// </summary>
        /// <returns>the root node</returns>
        public HMINode Build()
        {
            // Only the shared list is cleared here. m_LeafList is cleared after the tree is built,
            // so CheckSharedElement compares leaves within a single build.
            this.m_SharedList.Clear();

            IGroup ConfGrp = ParameterTool.GetGroup(PersonalisationCte.GetGroupConfigurationTree(), kernel);
            if (ConfGrp != null)
            {
                if (this.m_RootMyMenu != null)
                {
                    this.m_RootMyMenu = null;
                }

                if (this.m_RootVisibilityNode != null)
                {
                    this.m_RootVisibilityNode = null;
                }

                // Resetting tdcNode lets FieldGroupNode record the first TDC node of the new tree.
                this.tdcNode = null;
                this.m_RootVisibilityNode = this.FieldGroupNode(ConfGrp, null);

                // Besides ordering children, Sort appends every non-root menu node to menuList.
                Sort(this.m_RootVisibilityNode);

                // The indexes are recorded only when FULL, its FUN child and FUN's TDC child all
                // exist and TDC has children. Otherwise the dictionary reaches the delegate empty.
                mboTdcnodeIndexes.Clear();

                if (this.m_RootVisibilityNode != null && this.m_RootVisibilityNode.Nodes.Count > 0 && this.m_RootVisibilityNode.Nodes[fullNodeName] != null 
                    && this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes.Count > 0 && this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[applicationFunctionNodeName] != null 
                    && this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[applicationFunctionNodeName].Nodes.Count > 0 && this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[applicationFunctionNodeName].Nodes[timeDelayControlNodeName] != null 
                    && this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[applicationFunctionNodeName].Nodes[timeDelayControlNodeName].Nodes.Count > 0)
                {
                    // Each value is the node's position among its siblings after Sort, keyed by
                    // the node's name.
                    mboTdcnodeIndexes.Add(fullNodeName, this.m_RootVisibilityNode.Nodes[fullNodeName].Index);
                    mboTdcnodeIndexes.Add(inputOutputNodeName, this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[inputOutputNodeName].Index);
                    mboTdcnodeIndexes.Add(applicationFunctionNodeName, this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[applicationFunctionNodeName].Index);
                    mboTdcnodeIndexes.Add(timeDelayControlNodeName, this.m_RootVisibilityNode.Nodes[fullNodeName].Nodes[applicationFunctionNodeName].Nodes[timeDelayControlNodeName].Index);
                }

                m_LeafList.Clear();

                // PCD is looked up only here. UpdatePCDStateFromAttribute returns None, and Apply
                // has no attribute to write to, until Build has run.
                this.pcdValAttribute = ParameterTool.GetAttribute("RAM", "PCD", "Value", kernel);
                return this.m_RootVisibilityNode;
            }

            return null;
        }

        private const string _DEVICEPM_MODEL_ID = "DeviceParameters";
        private const string ParamAddress = "ParamAddress";
        private const string Multiplier = "Multiplier";
        private const string Divider = "Divider";
        private const string Offset = "Offset";
        private const string CustomizedPrmLabel = "CustomizedPrmLabel";
        private const string CustomizedPrmUint = "CustomizedPrmUint";
        private const string UnitCfg = "UnitCfg";
        
        /// <summary>
        /// Suffix of the protection parameters. The constructor strips it and
        /// SaveVisibilityForDataHMI appends it.
        /// </summary>
        private const string UnderScoreProtect = "_Protect";

        /// <summary>
        /// Node names compared with HMINode.Name, which FieldGroupNode sets from each menu's
        /// ParameterCode. They are also the keys of mboTdcnodeIndexes.
        /// </summary>
        public const string fullNodeName = "FULL";
        public const string inputOutputNodeName = "I_O";
        public const string applicationFunctionNodeName = "FUN";
        public const string timeDelayControlNodeName = "TDC";


        /// <summary>
        /// Slot count. It is also the cap used by AddToParameterTabTargetZone,
        /// IsPersonalizedParamListFull and UpdatePersonalizedParameters.
        /// </summary>
        private const int NumberOfParametersThatCanBePersonalized = 15;       
        public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";
        public const string DEVICE_PM_BRICK_PATH = @"ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";


        /// <summary>
        /// Parameter node name that FieldGroupNode keeps out of the TDC menu when VGP is below 18.
        /// </summary>
        public const string decParameter = "DEC";

        private ParametersManager.Valorizations.Model.IModel deviceModel = null;

        private List<HMINode> menuList = new List<HMINode>();
        /// <summary>
        /// Nodes that FieldGroupNode finds in the V0_Mbo and VV13_MenuTimeDelayControl groups,
        /// deduplicated by Text. Only the delegate receives them, and nothing in this class clears
        /// them.
        /// </summary>
        public List<HMINode> mboParameters = new List<HMINode>();
        public List<HMINode> tdcParameters = new List<HMINode>();

        private IAttribute pcdValAttribute = null;
        /// <summary>
        /// Ids of RAM parameters allowed in the visibility tree, filled once by the constructor.
        /// </summary>
        private List<string> ProtectedParameters = new List<string>();
        private string Value = "Value";
        private string UnitLabel = "UnitLabel";
        private string ShortLabel = "ShortLabel";

        private string GpBasedUnit = "GpBasedUnit";
        private string UnitId = "UnitId";
        
        private string unitsConfig = "UNITS";

        private ParametersManagerBrick pmBrick;
        private int unitfgValueForDefaultUnit = 0;
        /// <summary>
        /// A unit's index in this list is stored in UnitCfg as 128 plus the index, both when slots
        /// are read and in UpdatePersonalizedParameters, so the entry order must stay fixed. Entry
        /// 0 is the empty unit.
        /// </summary>
        public readonly List<string> standardUnits = new List<string>
        {
            "", "%", "mA", "A", "mOhm", "Ohm", "V", "W", "kW", "kWh", "Hz", "kHz", "bar", "mbar", "rpm",
            "krpm", "mm", "m", "m3", "ms", "m/s", "m3/s", "s", "min", "h", "Nm", "kg", "unit"
        };

        public readonly List<string> keyCharacters = new List<string>
        {
            " ", ".", ",", ":", ";", "!", "?", "%", "/", "=", "+", "-", "_", "(", ")", "#", "\"", "&"
        };
        
        /// <summary>
        /// Filled by Build and passed to the delegate on each AP25 change.
        /// </summary>
        private Dictionary<string,int> mboTdcnodeIndexes = new Dictionary<string, int>();

        /// <summary>
        /// UnitCfg thresholds: 64 marks a free-text unit, and 128 starts the standard unit list.
        /// </summary>
        private int unitfgValueUnitCustomized = 64;
        private int unitfgValueUnitInStandrdUnitList = 128;
        private int unitfgValueBitMapUnits = 192;

        private void pcdValAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            this.UpdatePCDStateFromAttribute();
        }

        /// <summary>
        /// Update the protection code from the controller PCD Attribute
        /// </summary>
        public PersonalisationHMIDataManager.PCDState UpdatePCDStateFromAttribute()
        {
            PersonalisationHMIDataManager.PCDState pcdState = PersonalisationHMIDataManager.PCDState.None;
            if (this.pcdValAttribute != null)
            {
                // AsObject must return a boxed ushort, or the unboxing cast throws
                // InvalidCastException. The value is taken as flags without checking which bits
                // are set.
                pcdState = (PersonalisationHMIDataManager.PCDState)((ushort)this.pcdValAttribute.AsObject());
                // The handler calls this method too, so it is removed before it is added: the
                // attribute holds one subscription, which Apply removes before writing.
                this.pcdValAttribute.ValueChanged -= this.pcdValAttribute_ValueChanged;
                this.pcdValAttribute.ValueChanged += this.pcdValAttribute_ValueChanged;
            }

            // The stored state is replaced even when the attribute is missing, which resets it to
            // None.
            this.m_PcdState = pcdState;
            return pcdState;
        }

        #region Group Menu

        /// <summary>
        /// Build MyMenu node tree.
        /// </summary>
        /// <returns>the root node</returns>
        public HMINode BuildMyMenu()
        {
            IGroup myMenuGrp = null;
            IList<IParameter> myMenuParametersList = null;

            if ((myMenuGrp = ParameterTool.GetGroup(PersonalisationCte.GetGroupMyMenu(), this.kernel)) != null)
            {
                // Needs Build to have set m_RootVisibilityNode. The full configuration subtree is
                // found, removed from the visibility root's children and used as the My Menu root.
                m_RootMyMenu = m_RootVisibilityNode.FindHMI(PersonalisationCte.GetGroupFullConfigTree());
                if (m_RootMyMenu != null)
                {
                    m_RootVisibilityNode.Nodes.Remove(m_RootMyMenu);
                }

                if ((myMenuParametersList = myMenuGrp.GetParameters()) != null)
                {
                    // rank advances only for entries that resolve to a node, so positions stay
                    // contiguous. With three group entries where the second is not found, the
                    // other two get positions 0 and 1.
                    int rank = 0;
                    foreach (IParameter param in myMenuParametersList)
                    {
                        IExtendedAttribute attMyMenu = null;
                        if ((attMyMenu = param.GetAttribute(PersonalisationCte.GetAttributeMyMenu())) != null)
                        {
                            HMINode hmiNode = null;
                            string itemData = attMyMenu.AsString();

                            if (!string.IsNullOrEmpty(itemData))
                            {
                                int menuEntry = 0;
                                if (int.TryParse(attMyMenu.AsString(), out menuEntry))
                                {
                                    // With no My Menu root, the lookup yields null and the entry
                                    // is skipped.
                                    hmiNode = m_RootMyMenu?.FindHMI(menuEntry);
                                }

                                if (hmiNode != null)
                                {
                                    HMIData dataHmi = hmiNode.ParamStatusPty;
                                    dataHmi.AddInMyMenu(rank++);
                                    // m_MyMenuList is appended to, not reset, here; Clear is what
                                    // empties it.
                                    m_MyMenuList.Add(dataHmi);
                                }
                            }
                        }
                    }
                }

                return m_RootMyMenu;
            }

            return null;
        }

        /// <summary>
        /// Build the parameters tab of the drive node tree.
        /// </summary>
        /// <returns></returns>
        public HMINode BuildParametersTabTreeViewMenu()
        {
            // The configuration and monitoring menus are built as separate trees. The monitoring
            // tree is then attached as the last child of the configuration root.
            IGroup configGroup = ParameterTool.GetGroup("HmiMenu_V0_ConfigurationMenu", kernel); //configuration group
            IGroup menuGrp = ParameterTool.GetGroup("HmiMenu_V0_MenuMonitoring", kernel);       //Monitoring group

            if (configGroup != null)
            {
                if (m_RootParameters != null)
                {
                    m_RootParameters = null;
                }
                m_RootParameters = FieldGroupNode(configGroup, null);

                //look for the "Menu Monitoring" group and add it to the "Config" tree
                HMINode MenuMonitoringGroupNode = FieldGroupNode(menuGrp, null);
                m_RootParameters.Nodes.Add(MenuMonitoringGroupNode);

                //Retrieve the ADDRESS modbus value and Update the newly added dictionary
                MapPersonalizedParameterAddressToParameters(m_RootParameters);

                // Sorting runs after the mapping, so ListOfPersonalizedParam takes the order of
                // the unsorted traversal.
                Sort(m_RootParameters);

                return m_RootParameters;
            }
            return null;
        }

        /// <summary>
        /// Retrieve the ADDRESS modbus value and stores it in the configuration dietionary
        /// </summary>
        /// <param name="RootParameters_m"></param>
        public void MapPersonalizedParameterAddressToParameters(HMINode RootParameters_m)
        {
            // Walks the children of RootParameters_m depth-first; the node itself is not checked.
            // Each non-menu node whose address is a key of PersonalizedParamDico fills that
            // entry's ParamId, current value and Parameter.
            HMINode currentNode = null;
            double currentParameterValue;
            ushort divider = 1;
            ushort multiplier = 1;
            double offset = 0;
            for (int nodeIndex = 0; nodeIndex < RootParameters_m.Nodes.Count; nodeIndex++)
            {
                currentNode = (HMINode)RootParameters_m.Nodes[nodeIndex];
                if (!currentNode.ParamStatusPty.IsMenu() && currentNode.ParamStatusPty.GetParameterAddress() > 0)
                {
                    uint paramAddress = currentNode.ParamStatusPty.GetParameterAddress();
                    if (paramAddress > 0 && this.PersonalizedParamDico.ContainsKey(paramAddress.ToString()))
                    {                        
                        this.PersonalizedParamDico[paramAddress.ToString()].ParamId = currentNode.ParamStatusPty.GetIdentName();
                        // A current value that does not parse as a double leaves
                        // ParameterCurrentValue unchanged.
                        if (double.TryParse(currentNode.ParamStatusPty.GetParameterCurrentValue(this.kernel).ToString(), out currentParameterValue))
                        {
                            this.PersonalizedParamDico[paramAddress.ToString()].ParameterCurrentValue = currentParameterValue;
                        }
                        this.PersonalizedParamDico[paramAddress.ToString()].Parameter = currentNode.ParamStatusPty.Param;

                        // The scaled result is computed only the first time an HMIData is met.
                        // Example: current value 500, multiplier 2, divider 10 and offset 1.5 give
                        // 500 × 2 / 10 + 1.5 = 101.5. The arithmetic is done in double, so a
                        // divider of 0 yields infinity rather than an exception.
                        if (!this.ListOfPersonalizedParam.Contains(currentNode.ParamStatusPty))
                        {
                            this.ListOfPersonalizedParam.Add(currentNode.ParamStatusPty);
                            ParameterPersonalizationDetails customizedParam = this.PersonalizedParamDico[paramAddress.ToString()];
                            divider = customizedParam.Divider;
                            multiplier = customizedParam.Multiplier;
                            offset = customizedParam.Offset;
                            double paramResultVal = (customizedParam.ParameterCurrentValue * multiplier) / divider + offset;
                            customizedParam.ParamResultValue = paramResultVal;
                        }
                    }
                }
                // Recursing into every child, matched or not, reaches parameters nested in
                // sub-menus.
                MapPersonalizedParameterAddressToParameters(currentNode);
            }
        }

        /// <summary>
        /// Sort nodes.
        /// </summary>
        /// <param name="Parent"></param>
        private void Sort(HMINode Parent)
        {
            // Insertion sort by GetTreePosition. Each child goes before the first placed child
            // with a strictly larger position, so children with equal positions keep their order.
            // Example: positions 3, 1, 2 become [3], then [1, 3], then [1, 2, 3].
            List<HMINode> sortList = new List<HMINode>();

            HMINode SubNode = null;

            // Every menu except the root is appended to menuList, once per Sort call.
            if (Parent.ParamStatusPty.IsMenu())
            {
                if (Parent.Parent != null)
                {
                    menuList.Add(Parent);
                }
            }

            for (int i = 0; i < Parent.Nodes.Count; i++)
            {
                SubNode = Parent.Nodes[i] as HMINode;
                int pos = -1;
                for (int j = 0; j < sortList.Count; j++)
                {
                    if (SubNode != null && SubNode.GetTreePosition() < sortList[j].GetTreePosition())
                    {
                        pos = j;
                        break;
                    }
                }
                if (pos != -1)
                {
                    sortList.Insert(pos, SubNode);
                }
                else
                {
                    sortList.Add(SubNode);
                }
            }

            // The children are removed and re-added in sorted order, and the loop below then sorts
            // each subtree.
            Parent.Nodes.Clear();
            for (int i = 0; i < sortList.Count; i++)
            {
                Parent.Nodes.Add(sortList[i]);
            }

            for (int i = 0; i < Parent.Nodes.Count; i++)
            {
                if (Parent.Nodes[i] != null)
                {
                    HMINode TempNode = Parent.Nodes[i] as HMINode;
                    if (TempNode != null)
                        Sort(TempNode);
                }
            }
        }

        public void Apply()
        {
            // The order matters. Visibility is saved first, then My Menu entries 0 to count-1 get
            // ranks and the remaining entries are blanked. The My Menu group is then rebuilt from
            // those entries, and PCD is written last, just before the whole model is saved.
            this.SaveNodeVisibilityStatus(this.m_RootVisibilityNode);

            foreach (HMIData MyMenuItem in this.m_MyMenuList)
            {
                this.SaveMyMenuPosition(MyMenuItem);
            }

            // Entries past the list's length are blanked so that items removed in this session do
            // not come back when FieldParamListFromMyMenuList reads the entries.
            for (int i = this.m_MyMenuList.Count; i < PersonalisationCte.GetMyMenuEntryMax(); i++)
            {
                this.ResetMyMenuEntry(i);
            }

            this.FieldParamListFromMyMenuList();

            // Unsubscribing first keeps this write from re-entering UpdatePCDStateFromAttribute.
            // The subscription returns only when UpdatePCDStateFromAttribute is called again.
            ushort pcdState = (ushort)(int)this.CurrentPCDState;
            this.pcdValAttribute.ValueChanged -= this.pcdValAttribute_ValueChanged;
            this.pcdValAttribute.ChangeFrom(this, pcdState);
            ParameterTool.SaveDataModel(kernel);
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// Builds one node per group and recurses into subgroups. It returns Parent when one is
        /// given, otherwise the new node, so a top-level call returns the root of the new tree.
        /// </summary>
        public HMINode FieldGroupNode(IGroup NodeGrp, HMINode Parent)
        {
            HMINode node = new HMINode(NodeGrp.Id);

            if (Parent != null)
            {
                Parent.Nodes.Add(node);
            }
            else
            {
                Parent = node;
            }

            IExtendedAttribute attGrpMenuIdent = null;
            IList<IParameter> UIParamList = null;
            IList<IGroup> subGroupsList = null;

            if ((attGrpMenuIdent = NodeGrp.GetAttribute(PersonalisationCte.GetAttributeGroupMenuIdent())) != null)
            {
                string groupIdValueParam = NodeGrp.Id;
                // The HMI parameter id is the group id after its first underscore, so HmiMenu_V0_X
                // gives V0_X. With no underscore, IndexOf returns -1 and the whole id is used.
                int index = groupIdValueParam.IndexOf('_');
                string attrValue = groupIdValueParam.Substring(index + 1);

                IParameter param = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), attrValue, kernel);
                node.SetHMIParam(param);

                IAttribute Param = attGrpMenuIdent.GetProperty("ParameterCode");
                string paramName = string.Empty;
                if (Param != null)
                {
                    paramName = Param.AsString();
                }
                // Menu text is the ParameterCode followed by the menu identifier in parentheses.
                // Name holds only the code, which Build's node lookups and the FULL, I_O, FUN and
                // TDC checks rely on.
                node.Text = paramName + "( " + attGrpMenuIdent.AsString() + " )";
                node.NodeFont = new Font(SystemFonts.DefaultFont.FontFamily,
                                         SystemFonts.DefaultFont.Size,
                                         FontStyle.Bold);
                node.Tag = node.ParamStatusPty;
                node.Name = paramName;
                // The first node named TDC becomes tdcNode; Build clears it, so each build takes
                // the node of its own tree.
                if (node.Name == timeDelayControlNodeName && tdcNode == null)
                {
                    tdcNode = node;
                }
            }

            if ((UIParamList = NodeGrp.GetParameters()) != null)
            {
                foreach (IParameter param in UIParamList)
                {
                    IExtendedAttribute attIdentHMI = null;
                    bool addInFullTree = false;

                    HMINode paramHmiNode = new HMINode("Default");

                    if ((attIdentHMI = param.GetAttribute(PersonalisationCte.GetAttributeIdentHMI())) != null)
                    {
                        // Only parameters whose linked RAM id is in ProtectedParameters get a
                        // populated node. For the others, addInFullTree stays false and the node
                        // is discarded.
                        IParameter linkedRam = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), attIdentHMI.AsString(), kernel);

                        if (this.ProtectedParameters.Contains(linkedRam.Id))
                        {
                            addInFullTree = true;

                            paramHmiNode.SetHMIParam(param);
                            // Parameters under the TDC menu copy that menu's hidden state.
                            if(node.Name == timeDelayControlNodeName)
                            {
                                paramHmiNode.ParamStatusPty.Hide = node.ParamStatusPty.IsHidden();
                            }
                            paramHmiNode.Tag = paramHmiNode.ParamStatusPty;
                            paramHmiNode.SetParameters(ParameterTool.GetParameter(PersonalisationCte.GetConfigurationConf0(), attIdentHMI.AsString(), kernel));
                            paramHmiNode.Text = HMIData.BuildMyMenuText(paramHmiNode.ParamStatusPty);
                            paramHmiNode.Name = attIdentHMI.AsString();

                            // CheckSharedElement runs for every protected parameter, including
                            // those that the branches below do not place in the tree.
                            CheckSharedElement(paramHmiNode);
                        }
                    }

                    if (addInFullTree)
                    {
                        // Both groups are looked up again for each parameter, and either can be
                        // null if the device model lacks it.
                        var mboParametersGroup = this.deviceModel?.GetGroup("V0_Mbo");
                        var tdcParametersGroup = this.deviceModel?.GetGroup("VV13_MenuTimeDelayControl");

                        //if VGP is lower than 18, remove VV13_MenuTimeDelayControl_7 and leave out the DEC parameter
                        int vgpIntVal = 0;
                        int.TryParse(this.vgpAttribute?.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out vgpIntVal);

                        var addParameterToMenu = false;

                        var isLowerThanOT80  = vgpIntVal < 18;

                        // The removal changes the device model's group itself and is attempted for
                        // each protected parameter, but only the first attempt finds the entry.
                        // addParameterToMenu matters only for the TDC node step at the end of this
                        // block.
                        if(isLowerThanOT80)
                        {
                            //Remove launch on no motion from TDC
                            if (tdcParametersGroup != null && tdcParametersGroup.GetParametersByLocalId().ContainsKey("VV13_MenuTimeDelayControl_7"))
                            {
                                tdcParametersGroup.RemoveParameter("VV13_MenuTimeDelayControl_7");
                            }

                            if(paramHmiNode.Name != decParameter)
                            {
                                addParameterToMenu = true;
                            }
                        }
                        else
                        {
                            addParameterToMenu = true;
                        }

                        int ap25Value = 0;
                        int.TryParse(ap25Attribute?.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out ap25Value);

                        // Under I_O with AP25 = 2 and a non-empty V0_Mbo, every protected
                        // parameter is added to the node on the loop's first pass. Only those
                        // whose RAM id appears in V0_Mbo are also recorded in mboParameters, and a
                        // Text already listed there is not recorded again.
                        if (node.Name == inputOutputNodeName && this.ap25Attribute != null && ap25Value == (int)AP25Value.MBO)
                        {
                            foreach (var x in mboParametersGroup?.GetParametersByLocalId())
                            {
                                if(!node.Nodes.Contains(paramHmiNode))
                                {
                                    node.Nodes.Add(paramHmiNode);
                                }

                                if (ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), attIdentHMI.AsString(), kernel)?.Id == x.Value.Id)
                                {
                                    var isMboParameter = true;
                                    foreach (HMINode parameterNode in this.mboParameters)
                                    {
                                        if(parameterNode.Text == paramHmiNode.Text)
                                        {
                                            isMboParameter = false;
                                            break;
                                        }
                                    }

                                    if (!isMboParameter)
                                    {
                                        break;
                                    }
                                    this.mboParameters.Add(paramHmiNode);
                                    break;
                                }
                            }
                        }
                        else if (node.Name == timeDelayControlNodeName && this.ap25Attribute != null && ap25Value == (int)AP25Value.TDC)
                        {
                            // Under TDC with AP25 = 1, only parameters whose RAM id is in the TDC
                            // group are added to the node and recorded in tdcParameters. These are
                            // also deduplicated by Text.
                            foreach (var x in tdcParametersGroup?.GetParametersByLocalId())
                            {
                                if (ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), attIdentHMI.AsString(), kernel)?.Id == x.Value.Id)
                                {
                                    if (!node.Nodes.Contains(paramHmiNode))
                                    {
                                        node.Nodes.Add(paramHmiNode);
                                    }

                                    var isTdcParameter = true;

                                    foreach (HMINode parameterNode in this.tdcParameters)
                                    {
                                        if (parameterNode.Text == paramHmiNode.Text)
                                        {
                                            isTdcParameter = false;
                                            break;
                                        }
                                    }

                                    if (!isTdcParameter)
                                    {
                                        break;
                                    }
                                    this.tdcParameters.Add(paramHmiNode);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // In the general case, membership in either group is recorded in the
                            // matching list. The node gets the parameter only when it belongs to
                            // neither group and the node is not the TDC menu. When there is no TDC
                            // group, the parameter is always added.
                            bool belongsToGroup = false;

                            if (mboParametersGroup != null)
                            {
                                foreach (var x in mboParametersGroup?.GetParametersByLocalId())
                                {
                                    if (ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), attIdentHMI.AsString(), kernel)?.Id == x.Value.Id)
                                    {
                                        belongsToGroup = true;

                                        var isMboParameter = true;
                                        foreach (HMINode parameterNode in this.mboParameters)
                                        {
                                            if (parameterNode.Text == paramHmiNode.Text)
                                            {
                                                isMboParameter = false;
                                                break;
                                            }
                                        }

                                        if (!isMboParameter)
                                        {
                                            break;
                                        }

                                        this.mboParameters.Add(paramHmiNode);
                                        break;
                                    }
                                }
                            }

                            if (tdcParametersGroup != null)
                            {
                                foreach (var x in tdcParametersGroup?.GetParametersByLocalId())
                                {
                                    if (ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), attIdentHMI.AsString(), kernel)?.Id == x.Value.Id)
                                    {
                                        belongsToGroup = true;

                                        var isTdcParameter = true;
                                        foreach (HMINode parameterNode in this.tdcParameters)
                                        {
                                            if (parameterNode.Text == paramHmiNode.Text)
                                            {
                                                isTdcParameter = false;
                                                break;
                                            }
                                        }

                                        if (!isTdcParameter)
                                        {
                                            break;
                                        }

                                        this.tdcParameters.Add(paramHmiNode);
                                        break;
                                    }
                                }

                                if (!belongsToGroup
                                && !node.Nodes.Contains(paramHmiNode)
                                && timeDelayControlNodeName != node.Name)
                                {
                                    node.Nodes.Add(paramHmiNode);
                                }
                            }
                            else
                            {
                                node.Nodes.Add(paramHmiNode);
                            }
                        }

                        // Whichever branch ran, a TDC menu parameter is then added to tdcNode
                        // unless its Text is already there or it is DEC with VGP below 18. tdcNode
                        // is never null here, because a TDC-named node sets it on creation when it
                        // is still null. Parameters of a later TDC-named node therefore go to the
                        // first one.
                        if(timeDelayControlNodeName == node.Name
                        && addParameterToMenu)
                        {
                            var add = true;
                            foreach(HMINode tdcNodes in this.tdcNode.Nodes)
                            {
                                if(tdcNodes.Text == paramHmiNode.Text)
                                {
                                    add = false;
                                    break;
                                }
                            }

                            if(add)
                            {
                                this.tdcNode.Nodes.Add(paramHmiNode);
                            }
                        }
                    }
                }
            }

            // Subgroups are built after the group's own parameters, and each is attached under
            // this node.
            if ((subGroupsList = NodeGrp.GetSubgroups()) != null)
            {
                foreach (IGroup group in subGroupsList)
                {
                    FieldGroupNode(group, node);
                }
            }
            return Parent;
        }

        /// <summary>
        /// Positions are list indexes, so only 0 to count-1 are valid.
        /// </summary>
        public bool IsValidPos(int iPos)
        {
            return ((iPos >= 0) && (iPos < this.m_MyMenuList.Count));
        }

        /// <summary>
        /// Items are found by their stored My Menu position and then swapped at the same list
        /// indexes, which keeps each position equal to its index. Example: swapping 0 and 2 in [A,
        /// B, C] gives A position 2 and C position 0, and the list becomes [C, B, A].
        /// </summary>
        public bool SwapMyMenuElement(int iSwapPos1, int iSwapPos2)
        {
            if (IsValidPos(iSwapPos1) && IsValidPos(iSwapPos2))
            {
                HMIData MyMenuItem_1 = null;
                HMIData MyMenuItem_2 = null;

                if ((MyMenuItem_1 = GetMyMenuParam(iSwapPos1)) != null)
                {
                    if ((MyMenuItem_2 = GetMyMenuParam(iSwapPos2)) != null)
                    {
                        MyMenuItem_1.AddInMyMenu(iSwapPos2);
                        MyMenuItem_2.AddInMyMenu(iSwapPos1);

                        m_MyMenuList.RemoveAt(iSwapPos2);
                        m_MyMenuList.Insert(iSwapPos2, MyMenuItem_1);

                        m_MyMenuList.RemoveAt(iSwapPos1);
                        m_MyMenuList.Insert(iSwapPos1, MyMenuItem_2);

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rejects menus, items already present and a full list. Positions stay equal to list
        /// indexes only if iMyMenuPos is the current count, which is what GetMenuPosition returns.
        /// </summary>
        public bool Add(HMIData Param, int iMyMenuPos)
        {
            if (!Param.IsMenu() && !this.m_MyMenuList.Contains(Param)
                && this.m_MyMenuList.Count < PersonalisationCte.GetMyMenuEntryMax())
            {
                Param.AddInMyMenu(iMyMenuPos);
                this.m_MyMenuList.Add(Param);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the next free position, which is the current item count. The list is created in
        /// the constructor.
        /// </summary>
        public int GetMenuPosition()
        {
            int iMenuPos = 0;

            if (m_MyMenuList != null)
            {
                return m_MyMenuList.Count;
            }

            return iMenuPos;
        }

        public bool AddToParameterTabTargetZone(HMIData Param, int iMyMenuPos)
        {
            // Caps the list at fifteen items and skips menus and items already listed.
            if (!Param.IsMenu() && !this.ListOfPersonalizedParam.Contains(Param) && this.ListOfPersonalizedParam.Count < NumberOfParametersThatCanBePersonalized)
            {
                double paramCurrentValAsDouble = 0;
                // New entries start with identity scaling (divider 1, multiplier 1, offset 0), so
                // the result equals the current value. They also start unvalidated:
                // UpdatePersonalizedParameters skips them, and
                // IsAllPersonalizedParametersAreValidated returns false until IsValidated becomes
                // true.
                ParameterPersonalizationDetails customizedParam = new ParameterPersonalizationDetails();

                customizedParam.CustomizedPrmLabel = Param.GetShortLabel();
                customizedParam.CustomizedPrmUint = Param.GetUnitLabel();
                customizedParam.Divider = 1;
                customizedParam.Multiplier = 1;
                customizedParam.Offset = 0;
                customizedParam.ParamAddress = Param.GetParameterAddress();
                if(double.TryParse(Param.GetParameterCurrentValue(kernel).ToString(), out paramCurrentValAsDouble))
                {
                    customizedParam.ParameterCurrentValue = paramCurrentValAsDouble;
                    customizedParam.ParamResultValue = paramCurrentValAsDouble;
                }
               
                customizedParam.ParamId = Param.GetIdentName();
                customizedParam.Parameter = Param.Param;
                customizedParam.IsValidated = false;

                string paramsAddress = Param.GetParameterAddress().ToString();

                Param.UpdateParameterMenuPositionOnAdd(iMyMenuPos);

                // The address is the key. If it is already present, neither the dictionary nor the
                // list changes, yet the method still returns true after the position update above.
                if (!this.PersonalizedParamDico.ContainsKey(paramsAddress))
                {
                    this.PersonalizedParamDico.Add(paramsAddress, customizedParam);
                    this.ListOfPersonalizedParam.Add(Param);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Positions are sorted and looked up by their original values, because renumbering waits
        /// until every item is removed. Example: removing [2, 0] from four items removes the items
        /// at positions 0 and 2, and the remaining two then become 0 and 1.
        /// </summary>
        public void Remove(List<int> ListData)
        {
            HMIData MyMenuItem = null;

            ListData.Sort();

            foreach (int iData in ListData)
            {
                if ((MyMenuItem = GetMyMenuParam(iData)) != null)
                {
                    MyMenuItem.RemoveFromMyMenu();
                    m_MyMenuList.Remove(MyMenuItem);
                }
            }

            UpdateMyMenuPositions();
        }

        public void RemoveFromParameterTabTargetZone(List<int> ListData)
        {
            HMIData MyMenuItem = null;

            ListData.Sort();

            foreach (int iData in ListData)
            {
                if ((MyMenuItem = GetPersonalizedParam(iData)) != null)
                {
                    // The key comes from the parameter's mbAddress attribute converted to int.
                    // Removing it also blanks the matching slot groups through
                    // UpdatePersonalizedParameterOnRemove.
                    int paramAddress = Convert.ToInt32(MyMenuItem.Param.GetAttribute("mbAddress").AsObject());

                    if (this.PersonalizedParamDico.ContainsKey(paramAddress.ToString()))
                    {
                        this.PersonalizedParamDico.Remove(paramAddress.ToString());
                        this.UpdatePersonalizedParameterOnRemove(paramAddress);
                    }

                    if(this.ListOfPersonalizedParam.Contains(MyMenuItem))
                    {
                        this.ListOfPersonalizedParam.Remove(MyMenuItem);
                    }
                    
                    MyMenuItem.UpdateParameterMenuPositionOnRemove(iData);
                }
            }

            // The parameter tab list is renumbered through AddInMyMenu, the same position field
            // that My Menu uses.
            this.UpdateParameterMenuPositionForParameterTab();
        }

        /// <summary>
        /// Update the positions of My Menu param list.
        /// </summary>
        private void UpdateMyMenuPositions()
        {
            // Renumbers from 0 in list order, so each position equals its index again after
            // removals.
            int iMyMenuPos = 0;

            foreach (HMIData MyMenuItem in m_MyMenuList)
            {
                MyMenuItem.AddInMyMenu(iMyMenuPos++);
            }
        }

        private void UpdateParameterMenuPositionForParameterTab()
        {
            int iMyMenuPos = 0;

            foreach (HMIData MyMenuItem in this.ListOfPersonalizedParam)
            {
                MyMenuItem.AddInMyMenu(iMyMenuPos++);
            }
        }

        /// <summary>
        /// Remove all HMIData from My Menu param list
        /// </summary>
        private void ClearMyMenuList()
        {
            // Used by HideAll. The renumbering after the clear does nothing, since the list is
            // then empty.
            for (int i = 0; i < m_MyMenuList.Count; i++)
            {
                m_MyMenuList[i].RemoveFromMyMenu();
            }

            m_MyMenuList.Clear();
            UpdateMyMenuPositions();
        }

        /// <summary>
        /// Removes one item and renumbers the rest; Hide uses it for parameters that are in My
        /// Menu.
        /// </summary>
        private void Remove(HMIData MyMenuItem)
        {
            MyMenuItem.RemoveFromMyMenu();
            m_MyMenuList.Remove(MyMenuItem);
            UpdateMyMenuPositions();
        }

        /// <summary>
        /// Return a list of all HMIData My Menu elements.
        /// </summary>
        /// <returns>A list of HMIData elements</returns>
        public List<HMIData> GetMyMenuList()
        {
            // Returns the list object itself, so changes made by callers reach Apply.
            return m_MyMenuList;
        }

        /// <summary>
        /// Return a list of all personalized HMIData elements.
        /// </summary>
        /// <returns>A list of HMIData elements</returns>
        public List<HMIData> GetPersonalizedParametersList()
        {
            return this.ListOfPersonalizedParam;
        }

        /// <summary>
        /// Remove all HMIData from My Menu param list
        /// </summary>
        public void RemoveAll()
        {
            // No renumbering is needed, because the list ends up empty.
            foreach (HMIData MyMenuItem in m_MyMenuList)
            {
                MyMenuItem.RemoveFromMyMenu();
            }
            m_MyMenuList.Clear();
        }

        /// <summary>
        /// Linear search by stored position, returning null when no item holds that position.
        /// </summary>
        private HMIData GetMyMenuParam(int iIdent)
        {
            foreach (HMIData MyMenuItem in m_MyMenuList)
            {
                if (MyMenuItem.GetMyMenuPos() == iIdent)
                {
                    return MyMenuItem;
                }
            }
            return null;
        }

        public HMIData GetPersonalizedParam(int iIdent)
        {
            foreach (HMIData MyMenuItem in this.ListOfPersonalizedParam)
            {
                if (MyMenuItem.GetMyMenuPos() == iIdent)
                {
                    return MyMenuItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Pre-order walk that writes each node's hidden flag, starting with the node passed in.
        /// </summary>
        private void SaveNodeVisibilityStatus(HMINode Node)
        {
            //	save
            this.SaveVisibilityForDataHMI(Node.ParamStatusPty);

            HMINode SubNode = null;
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                SubNode = Node.Nodes[i] as HMINode;
                if (SubNode != null)
                    SaveNodeVisibilityStatus(SubNode);
            }
        }

        /// <summary>
        /// Accepts an object and casts it to HMINode, so any other argument throws
        /// InvalidCastException.
        /// </summary>
        private void ProcessNodeHandle(object node)
        {
            HMINode currentNode = (HMINode)node;
            SaveNodeVisibilityStatus(currentNode);
        }

        private void SaveVisibilityForDataHMI(HMIData hmiData)
        {
            IParameter linkedParam = null;
            // Writes IsHidden as text to the Hidden attribute of the matching HMI configuration
            // parameter, when that parameter exists.
            if ((linkedParam = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(),
                                                          hmiData.GetHMIIdentName(), this.pmBrick)) != null)
            {
                linkedParam.GetAttribute(PersonalisationCte.GetAttributeHidden()).ChangeFromString(this,
                                                                                                   hmiData.IsHidden().ToString());
            }

            if (!hmiData.IsMenu())
            {
                // For parameters, the same flag also goes to the _Protect-suffixed entry in the
                // protected-parameter configuration. These are the names the constructor strips
                // back to ids.
                string protectedParam = hmiData.GetIdentName() + UnderScoreProtect;
                if ((linkedParam = ParameterTool.GetParameter(PersonalisationCte.HMI_PROTECTED_PARAMETERS,
                                                              protectedParam, this.pmBrick)) != null)
                {
                    linkedParam.GetAttribute(PersonalisationCte.GetAttributeHidden()).ChangeFromString(this, hmiData.IsHidden().ToString());
                }
            }
        }

        private void SaveMyMenuPosition(HMIData hmiData)
        {
            IParameter linkedParam = null;
            // The entry named from the menu entry prefix and the item's position receives the
            // item's rank. FieldParamListFromMyMenuList later reads entries back as ranks through
            // GetCodeFromRank.
            string paramName = String.Format("{0}{1}", PersonalisationCte.GetHmiMenuEntry(), hmiData.GetMyMenuPos());
            if ((linkedParam = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationMyMenuHMI(), paramName, this.kernel)) != null)
            {
                linkedParam.GetAttribute(PersonalisationCte.GetAttributeMyMenu()).ChangeFromString(this, hmiData.GetRank().ToString());
            }
        }

        private void ResetMyMenuEntry(int iPosition)
        {
            IParameter linkedParam = null;
            string paramName = String.Format("{0}{1}", PersonalisationCte.GetHmiMenuEntry(), iPosition);
            if ((linkedParam = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationMyMenuHMI(), paramName, this.kernel)) != null)
            {
                // An empty value makes the entry fail the integer parse on the next read, so the
                // entry is skipped.
                linkedParam.GetAttribute(PersonalisationCte.GetAttributeMyMenu()).ChangeFromString(this, "");
            }
        }

        /// <summary>
        /// Collects the other shared nodes that can share CheckedNode's ident name, keeping at most
        /// one per parent name and skipping parentless nodes. Example: with copies under parents
        /// named P, P and Q, the result holds the first P copy and the Q copy.
        /// </summary>
        public List<HMINode> GetSharedItems(HMINode CheckedNode)
        {
            List<HMINode> sharedItems = new List<HMINode>();

            foreach (HMINode CurrentNode in this.m_SharedList)
            {
                if (CurrentNode.CanBeShared(CheckedNode.ParamStatusPty.GetIdentName()) && CurrentNode != CheckedNode)
                {
                    // We check if parent don't have the same parent (we need to display just 1 windows (MBO or TDO))
                    bool SameParentTest = false;
                    foreach (HMINode Node in sharedItems)
                    {
                        if ((Node.Parent != null) && (CurrentNode.Parent != null))
                        {
                            if (CurrentNode.Parent.Name == Node.Parent.Name)
                            {
                                SameParentTest = true;
                            }
                        }
                    }

                    if (SameParentTest == false && (CurrentNode.Parent != null))
                    {
                        sharedItems.Add(CurrentNode);
                    }
                }
            }

            return sharedItems;
        }

        /// <summary>
        /// Compares the new leaf with every leaf met so far in this build. On a match, both are
        /// flagged shared and added to m_SharedList, and an earlier leaf is added only once thanks
        /// to IsShared. The new leaf is then recorded whether or not it matched.
        /// </summary>
        private void CheckSharedElement(HMINode Node)
        {
            string strIdentName = Node.ParamStatusPty.GetIdentName();
            bool shared = false;

            foreach (HMINode Item in m_LeafList)
            {
                if (Item.CanBeShared(strIdentName))
                {
                    shared = true;

                    if (!Item.IsShared())
                    {
                        Item.SetShared(true);
                        m_SharedList.Add(Item);
                    }
                }
            }

            if (shared)
            {
                Node.SetShared(true);
                m_SharedList.Add(Node);
            }

            m_LeafList.Add(Node);
        }




        #endregion
        #endregion

        #region Visibility management

        /// <summary>
        /// Takes the parameter out of My Menu first. Then, only if it is not hidden yet, it applies
        /// the invisible look and hides every not-yet-hidden shared copy returned by
        /// GetSharedItems, so hiding one copy hides its counterparts.
        /// </summary>
        public void Hide(HMINode Node)
        {
            if (Node.ParamStatusPty.IsInMyMenu())
            {
                Remove(Node.ParamStatusPty);
            }

            if (!Node.ParamStatusPty.IsHidden())
            {
                Node.SetInvisibleAspect(false);

                if (Node.IsShared())
                {
                    List<HMINode> Items = null;

                    if ((Items = GetSharedItems(Node)) != null)
                    {
                        foreach (HMINode Item in Items)
                        {
                            if (!Item.ParamStatusPty.IsHidden())
                            {
                                Hide(Item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the invisible look from the visibility root and empties My Menu, matching Hide,
        /// which removes each hidden parameter from My Menu.
        /// </summary>
        public void HideAll()
        {
            m_RootVisibilityNode.SetInvisibleAspect(true);
            ClearMyMenuList();
        }

        /// <summary>
        /// Menus and parameters call SetVisibleAspect with different flags. Every ancestor that is
        /// an HMINode then has Hide cleared, so the menu path of a shown parameter is unhidden too.
        /// </summary>
        public void Show(HMINode Node)
        {
            if (Node.ParamStatusPty.IsMenu())
            {
                Node.SetVisibleAspect(true);
            }
            else
            {
                Node.SetVisibleAspect(false);
            }

            HMINode ParentNode = Node;
            while (ParentNode.Parent is HMINode)
            {
                ParentNode = ((HMINode)ParentNode.Parent);
                ParentNode.ParamStatusPty.Hide = false;
            }
        }

        public void ShowAll()
        {
            // Applies the menu form of the visible look at the root and leaves My Menu unchanged.
            m_RootVisibilityNode.SetVisibleAspect(true);
        }

        #endregion

        /// <summary>
        /// Download the default configuration on request.
        /// </summary>
        /// <param name="kernel_m">Provides access to the application ServicesManager</param>
        public static void DownloadConfiguration(IKernel kernel_m)
        {
            // The buffer holds 3 descriptors × 2 entities × 4 bytes = 24 bytes. The column count
            // of 4 is also the length of each record written below.
            int numberOfColumnFields = 4;
            int numberOfLineFields = 3;
            int numberOfEntityFields = 2;

            int byteArraySize = numberOfColumnFields * numberOfLineFields * numberOfEntityFields;
            Byte[] emptyValues = new byte[byteArraySize];

            Byte[] mappingDescriptors = new byte[3];
            mappingDescriptors[0] = 18;
            mappingDescriptors[1] = 19;
            mappingDescriptors[2] = 23;

            int emptyValuesByteArrayIndex = 0;
            // Each record is two zero bytes, a value from mappingDescriptors and the entity index
            // 0 or 1. The first record is 0, 0, 18, 0 and the second is 0, 0, 18, 1.
            for (Byte mappingDescriptor = 0; mappingDescriptor < numberOfLineFields; mappingDescriptor++)
            {
                for (Byte entityByte = 0; entityByte < numberOfEntityFields; entityByte++)
                {
                    emptyValues[emptyValuesByteArrayIndex++] = 0;
                    emptyValues[emptyValuesByteArrayIndex++] = 0;
                    emptyValues[emptyValuesByteArrayIndex++] = mappingDescriptors[mappingDescriptor];
                    emptyValues[emptyValuesByteArrayIndex++] = entityByte;
                }
            }

            DownloadFileService.DownloadFiles(emptyValues, kernel_m);
            
        }

        internal bool IsMyMenuListFull()
        {
            return this.m_MyMenuList.Count >= PersonalisationCte.GetMyMenuEntryMax();
        }

        internal bool IsPersonalizedParamListFull()
        {
            return this.ListOfPersonalizedParam.Count >= NumberOfParametersThatCanBePersonalized;
        }

        internal bool IsAllPersonalizedParametersAreValidated()
        {
            // Returns true for an empty dictionary, and false as soon as any entry is unvalidated,
            // such as one just added through AddToParameterTabTargetZone.
            bool result = true;
            foreach (KeyValuePair<string, ParameterPersonalizationDetails> pair in this.PersonalizedParamDico)
            {
                if (!pair.Value.IsValidated)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }



        internal void UpdatePersonalizedParameters()
        {
            // Rewrites every slot. First each slot is reset, then validated entries fill slots 0,
            // 1, 2 and onward in the dictionary's enumeration order, so a removed or unvalidated
            // entry leaves no gap. It indexes PersonalizedParamsGroupList from 0 to 14 and expects
            // all fifteen groups.
            int paramcounter = 0;
            byte unitConfig = 0x40;
            IList<IGroup> customGroupList = this.PersonalizedParamsGroupList;
            for (int i = 0; i < NumberOfParametersThatCanBePersonalized; ++i)
            {
                customGroupList[i].GetParameter(ParamAddress).GetAttribute(Value).ChangeFrom(this, 0);
                customGroupList[i].GetParameter(CustomizedPrmLabel).GetAttribute(Value).ChangeFrom(this, string.Empty);
                customGroupList[i].GetParameter(CustomizedPrmUint).GetAttribute(Value).ChangeFrom(this, string.Empty);
                customGroupList[i].GetParameter(Divider).GetAttribute(Value).ChangeFrom(this, 1);
                customGroupList[i].GetParameter(Multiplier).GetAttribute(Value).ChangeFrom(this, 1);
                customGroupList[i].GetParameter(Offset).GetAttribute(Value).ChangeFrom(this, 0);
                // Reset slots get UnitCfg 0, which the constructor decodes as the parameter's own
                // unit.
                unitConfig = 0;
                customGroupList[i].GetParameter(UnitCfg).GetAttribute(Value).ChangeFrom(this, unitConfig);

            }
            foreach (KeyValuePair<string, ParameterPersonalizationDetails> pair in this.PersonalizedParamDico)
            {
                // Stops once fifteen slots have been written.
                if (paramcounter >= NumberOfParametersThatCanBePersonalized)
                {
                    return;
                }
                if (pair.Value != null && pair.Value.IsValidated)
                {
                    // The address goes through text to ushort, so a value above 65535 throws
                    // OverflowException.
                    ushort paramAddress = Convert.ToUInt16(pair.Value.ParamAddress.ToString());
                    string customizedPrmLabel = pair.Value.CustomizedPrmLabel;
                    string customizedPrmUnit = pair.Value.CustomizedPrmUint != null ? pair.Value.CustomizedPrmUint : "" ;
                    string unitLabel = string.Empty;
                    string shortLabel = string.Empty;

                    IParameter paramRal = pair.Value.Parameter;
                    if (paramRal != null)
                    {
                        IExtendedAttribute unitLabelAttribute = paramRal.GetAttribute(this.UnitLabel);
                        if (unitLabelAttribute != null)
                        {
                            unitLabel = unitLabelAttribute.AsString();
                        }

                        IExtendedAttribute shortLabelAttribute = paramRal.GetAttribute(this.ShortLabel);
                        // A label equal to the parameter's own ShortLabel is stored as empty.
                        if (shortLabelAttribute != null && shortLabelAttribute.AsString().Equals(customizedPrmLabel))
                        {
                            customizedPrmLabel = string.Empty;
                        }
                    }

                    customGroupList[paramcounter].GetParameter(ParamAddress).GetAttribute(Value).ChangeFrom(this, paramAddress);
                    customGroupList[paramcounter].GetParameter(CustomizedPrmLabel).GetAttribute(Value).ChangeFrom(this, customizedPrmLabel);
                    customGroupList[paramcounter].GetParameter(CustomizedPrmUint).GetAttribute(Value).ChangeFrom(this, customizedPrmUnit);
                    customGroupList[paramcounter].GetParameter(Divider).GetAttribute(Value).ChangeFrom(this, pair.Value.Divider);
                    customGroupList[paramcounter].GetParameter(Multiplier).GetAttribute(Value).ChangeFrom(this, pair.Value.Multiplier);
                    // The offset is held as a displayed value and converted back to a raw short
                    // through the ATV320 brick. The first Offset attribute read is used as the
                    // scale for all slots. A zero offset is a raw 0 (as the constructor reads it);
                    // if the conversion fails to parse, the last stored OffsetRawValue is written
                    // unchanged.
                    if (pair.Value.Offset != 0 && this.OffSetRawValAttr != null)
                    {
                        var attr = this.OffSetRawValAttr;
                        string offsetString = pair.Value.Offset.ToString();
                        string offsetRawValue = this.ATV320PmBrick.TransformDisplayedValueToRealValue(attr, offsetString);
                        short offsetRawValueShort = 0;
                        bool result = short.TryParse(offsetRawValue, out offsetRawValueShort);
                        if (result)
                        {
                            pair.Value.OffsetRawValue = offsetRawValueShort;
                        }

                    }
                    else if (pair.Value.Offset == 0)
                    {
                        pair.Value.OffsetRawValue = 0;
                    }
                    
                    customGroupList[paramcounter].GetParameter(Offset).GetAttribute(Value).ChangeFrom(this, pair.Value.OffsetRawValue);
                    
                    unitConfig = 0x40;

                    // UnitCfg encoding mirrors the constructor: 0x40 (64) for free text, 0x80 plus
                    // the standardUnits index for a listed unit, and 0 when the unit equals the
                    // parameter's UnitLabel. Example: "Hz" is index 10, giving 0x8A (138). An
                    // empty unit is index 0, giving 0x80, unless UnitLabel is also empty, which
                    // gives 0.
                    if (this.standardUnits.Contains(customizedPrmUnit))
                    {
                        unitConfig = 0x80;
                        int unitConfigTemp = 0x80;
                        int unitIndexInList = this.standardUnits.IndexOf(customizedPrmUnit);
                        unitConfig = (byte)(unitConfigTemp + unitIndexInList);

                    }
                    else if (customizedPrmUnit == string.Empty)
                    {
                        //Custom unit is an empty string, we want to notify the firmware that the parameter should have no unit
                        unitConfig = 0x80;
                    }

                    if (customizedPrmUnit.Equals(unitLabel))
                    {
                        unitConfig = 0;
                    }

                    customGroupList[paramcounter].GetParameter(UnitCfg).GetAttribute(Value).ChangeFrom(this, unitConfig);

                    paramcounter++;
                }
            }
        }
        internal void UpdatePersonalizedParameterOnRemove(int parameterAddress)
        {
            ushort paramAddress = 0;
            string customizedPrmLabel = string.Empty;
            string CustomizedPrmUnit = string.Empty;
            int divider = 1;
            int multiplier = 1;
            int offset = 0;
            // Every slot whose stored address matches when compared as text is reset to address 0,
            // empty texts, divider and multiplier 1 and offset 0. UnitCfg is left as it was.
            foreach (IGroup paramRalGroup in this.PersonalizedParamsGroupList)
            {
                if (paramRalGroup.GetParameter(ParamAddress).GetAttribute(Value).ToString() == parameterAddress.ToString())
                {
                    paramRalGroup.GetParameter(ParamAddress).GetAttribute(Value).ChangeFrom(this, paramAddress);
                    paramRalGroup.GetParameter(CustomizedPrmLabel).GetAttribute(Value).ChangeFrom(this, customizedPrmLabel);
                    paramRalGroup.GetParameter(CustomizedPrmUint).GetAttribute(Value).ChangeFrom(this, CustomizedPrmUnit);
                    paramRalGroup.GetParameter(Divider).GetAttribute(Value).ChangeFrom(this, divider);
                    paramRalGroup.GetParameter(Multiplier).GetAttribute(Value).ChangeFrom(this, multiplier);
                    paramRalGroup.GetParameter(Offset).GetAttribute(Value).ChangeFrom(this, offset);
                }
            }
        }

        internal void UpdatePersonalizedParametersOnRemoveAll()
        {
            ushort paramAddress = 0;
            string customizedPrmLabel = string.Empty;
            string CustomizedPrmUnit = string.Empty;
            int divider = 1;
            int multiplier = 1;
            int offset = 0;
            // Applies the same reset as UpdatePersonalizedParameterOnRemove to every slot, again
            // leaving UnitCfg unchanged.
            foreach (IGroup paramRalGroup in this.PersonalizedParamsGroupList)
            {
                paramRalGroup.GetParameter(ParamAddress).GetAttribute(Value).ChangeFrom(this, paramAddress);
                paramRalGroup.GetParameter(CustomizedPrmLabel).GetAttribute(Value).ChangeFrom(this, customizedPrmLabel);
                paramRalGroup.GetParameter(CustomizedPrmUint).GetAttribute(Value).ChangeFrom(this, CustomizedPrmUnit);
                paramRalGroup.GetParameter(Divider).GetAttribute(Value).ChangeFrom(this, divider);
                paramRalGroup.GetParameter(Multiplier).GetAttribute(Value).ChangeFrom(this, multiplier);
                paramRalGroup.GetParameter(Offset).GetAttribute(Value).ChangeFrom(this, offset);
            }
        }
    }
}
