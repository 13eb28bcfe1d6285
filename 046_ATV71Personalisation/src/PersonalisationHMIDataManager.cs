/*
 * Reads the keypad personalisation out of the parameter model into HMINode trees and in-memory
 * lists, lets the dialog edit them, and writes them back. The three Build methods each walk the
 * menu group recursively with FieldGroupNode; BuildMyMenu and BuildParametersTabTreeViewMenu also
 * fill the My Menu lists and the personalized parameter list from the stored positions and ranks.
 * Every edit (Add, Remove, Swap, Hide, Show, AddToParameterTabTargetZone) changes only these trees
 * and lists, and each removal or swap renumbers what remains from 0 with no gaps. Build must run
 * before HideAll, ShowAll or Apply, because those use the visibility root and the PCD attribute
 * that only Build sets.
 */
namespace ATV71Personalisation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using ArchitectureLayer.Architecture;
    using ATV320Personalisation;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Parameters;
    using Ps2ParametersManager;

    /// <summary>
    /// The ATV71 keypad personalisation held by the drive's DeviceParameters model. The menu tree is the group
    /// HMI_UserMenuGroup (a sub group per menu, labelled by its LongLabel, holding the RAM parameters it shows). The
    /// HMI configuration keeps, for each menu and parameter of the tree, whether the keypad hides it (Hidden) and,
    /// for a personalized parameter, its rank, label, unit and scaling; each configuration HMI_Conf0 to HMI_Conf2
    /// keeps the position of the parameters of its My Menu (MyMenu, empty when the parameter is not there).
    /// Nothing is written to the model before Apply and UpdatePersonalizedParameters.
    /// </summary>
    public class PersonalisationHMIDataManager
    {
        #region Enum
        /// <summary>
        /// Flags, so CurrentPCDState can hold any combination of these bits; None is the empty
        /// combination.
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
        #endregion

        #region Constants
        private const string MENU_GROUP = "HMI_UserMenuGroup";
        private const string LONG_LABEL = "LongLabel";
        private const string PERSONALIZED_RANK = "PersonalizedRank";
        private const string CUSTOMIZED_PRM_LABEL = "CustomizedPrmLabel";
        private const string CUSTOMIZED_PRM_UNIT = "CustomizedPrmUint";
        private const string DIVIDER = "Divider";
        private const string MULTIPLIER = "Multiplier";
        private const string OFFSET = "Offset";
        private const string SHORT_LABEL = "ShortLabel";
        /// <summary>
        /// Upper limit on ListOfPersonalizedParam, checked by IsPersonalizedParamListFull before
        /// AddToParameterTabTargetZone adds anything.
        /// </summary>
        private const int NumberOfParametersThatCanBePersonalized = 15;

        /// <summary>
        /// The configurations whose My Menu the keypad shows, one per drive configuration.
        /// </summary>
        public static readonly string[] MyMenuConfigurations = { "HMI_Conf0", "HMI_Conf1", "HMI_Conf2" };
        #endregion

        #region Private members
        private readonly IKernel kernel;
        /// <summary>
        /// Set only by Build and read by HideAll, ShowAll and Apply, which dereference it without a
        /// null check.
        /// </summary>
        private HMINode m_RootVisibilityNode;
        private HMINode m_RootParameters;
        /// <summary>
        /// BuildMyMenu appends one root per configuration and only Clear empties it; Apply walks
        /// these roots to write the My Menu positions.
        /// </summary>
        private readonly List<HMINode> m_MyMenuRoots = new List<HMINode>();
        /// <summary>
        /// Created in the constructor with one list per name of MyMenuConfigurations; Clear empties
        /// the lists but keeps the keys, so any other configuration name throws
        /// KeyNotFoundException on lookup.
        /// </summary>
        private readonly Dictionary<string, List<HMIData>> m_MyMenuLists = new Dictionary<string, List<HMIData>>();
        /// <summary>
        /// The PCD attribute of the RAM configuration, looked up by Build; while it is null the PCD
        /// state reads as None and Apply writes no PCD.
        /// </summary>
        private IAttribute pcdValAttribute;
        #endregion

        #region Public properties
        public readonly List<string> standardUnits = new List<string>
        {
            "", "%", "mA", "A", "mOhm", "Ohm", "V", "W", "kW", "kWh", "Hz", "kHz", "bar", "mbar", "rpm",
            "krpm", "mm", "m", "m3", "ms", "m/s", "m3/s", "s", "min", "h", "Nm", "kg", "unit"
        };

        public readonly List<string> keyCharacters = new List<string>
        {
            " ", ".", ",", ":", ";", "!", "?", "%", "/", "=", "+", "-", "_", "(", ")", "#", "\"", "&"
        };

        public ParametersManagerBrick PMBrick { get; private set; }

        public Ps2ParametersManagerBrick Atv71PmBrick { get; private set; }

        public PCDState CurrentPCDState { get; set; }

        public TreeView TreeHMIVisibility { get; set; }

        /// <summary>
        /// The personalized parameters by address (the decimal text of their mbAddress).
        /// </summary>
        public Dictionary<string, ParameterPersonalizationDetails> PersonalizedParamDico { get; private set; }

        public List<HMIData> ListOfPersonalizedParam { get; private set; }
        #endregion

        public PersonalisationHMIDataManager(IKernel kernel)
        {
            this.kernel = kernel;
            this.PMBrick = ParameterTool.GetParameterManager(kernel);
            // Null when the parameter manager is not a Ps2ParametersManagerBrick, because of the
            // as cast.
            this.Atv71PmBrick = this.PMBrick as Ps2ParametersManagerBrick;
            this.PersonalizedParamDico = new Dictionary<string, ParameterPersonalizationDetails>();
            this.ListOfPersonalizedParam = new List<HMIData>();
            foreach (string configuration in MyMenuConfigurations)
            {
                this.m_MyMenuLists.Add(configuration, new List<HMIData>());
            }
        }

        /// <summary>
        /// Empties the My Menu roots and lists and the personalized parameters; the visibility and
        /// parameters-tab roots and the PCD attribute stay as they are.
        /// </summary>
        public void Clear()
        {
            this.m_MyMenuRoots.Clear();
            foreach (List<HMIData> myMenu in this.m_MyMenuLists.Values)
            {
                myMenu.Clear();
            }
            this.PersonalizedParamDico.Clear();
            this.ListOfPersonalizedParam.Clear();
        }

        #region Tree management

        /// <summary>
        /// Builds the visibility tree; null when the model has no menu tree.
        /// </summary>
        public HMINode Build()
        {
            IGroup menuGroup = ParameterTool.GetGroup(MENU_GROUP, this.kernel);
            // Without the menu group nothing is built, and the visibility root and PCD attribute
            // are left unchanged.
            if (menuGroup == null)
            {
                return null;
            }
            this.m_RootVisibilityNode = this.FieldGroupNode(menuGroup, null, null);
            this.pcdValAttribute = ParameterTool.GetAttribute(PersonalisationCte.GetConfigurationRAM(), "PCD", "Value", this.kernel);
            return this.m_RootVisibilityNode;
        }

        /// <summary>
        /// Builds a tree per configuration, each with the My Menu of its configuration.
        /// </summary>
        public List<HMINode> BuildMyMenu()
        {
            IGroup menuGroup = ParameterTool.GetGroup(MENU_GROUP, this.kernel);
            if (menuGroup == null)
            {
                return null;
            }
            foreach (string configuration in MyMenuConfigurations)
            {
                // Passing the configuration as parentName stamps it as ParentName on every node of
                // this tree, which Add uses to pick the right My Menu list and Apply uses to pick
                // the configuration to write.
                HMINode root = this.FieldGroupNode(menuGroup, null, configuration);
                root.Text = configuration;
                this.m_MyMenuRoots.Add(root);

                // Keyed by the stored position, so the leaves come out in position order; a later
                // leaf with the same position replaces an earlier one.
                SortedDictionary<int, HMIData> myMenu = new SortedDictionary<int, HMIData>();
                foreach (HMIData leaf in GetLeaves(root))
                {
                    int position;
                    IParameter myMenuParameter = ParameterTool.GetParameter(configuration, leaf.GetIdentName(), this.PMBrick);
                    // A missing parameter or a MyMenu text that is not an integer, such as an
                    // empty one, leaves the leaf out of the My Menu.
                    if (myMenuParameter != null && int.TryParse(myMenuParameter.GetAttribute(PersonalisationCte.GetAttributeMyMenu()).AsString(), out position))
                    {
                        myMenu[position] = leaf;
                    }
                }
                foreach (HMIData leaf in myMenu.Values)
                {
                    // Adding at the list's current count renumbers the positions contiguously:
                    // stored positions 3, 7 and 12 become 0, 1 and 2.
                    this.Add(leaf, this.m_MyMenuLists[configuration].Count);
                }
            }
            return this.m_MyMenuRoots;
        }

        /// <summary>
        /// Builds the tree of the parameters tab, with the parameters personalized in the model in their rank.
        /// </summary>
        public HMINode BuildParametersTabTreeViewMenu()
        {
            IGroup menuGroup = ParameterTool.GetGroup(MENU_GROUP, this.kernel);
            if (menuGroup == null)
            {
                return null;
            }
            this.m_RootParameters = this.FieldGroupNode(menuGroup, null, null);

            // Ranks are sorted ascending, so the personalized list is rebuilt in rank order; two
            // leaves with the same rank keep only the later one.
            SortedDictionary<int, HMIData> personalized = new SortedDictionary<int, HMIData>();
            foreach (HMIData leaf in GetLeaves(this.m_RootParameters))
            {
                int rank;
                IParameter hmiParameter = this.GetHMIParameter(leaf);
                if (hmiParameter != null && int.TryParse(hmiParameter.GetAttribute(PERSONALIZED_RANK).AsString(), out rank))
                {
                    personalized[rank] = leaf;
                }
            }
            foreach (HMIData leaf in personalized.Values)
            {
                IParameter hmiParameter = this.GetHMIParameter(leaf);
                ParameterPersonalizationDetails details = this.NewDetails(leaf);
                details.CustomizedPrmLabel = hmiParameter.GetAttribute(CUSTOMIZED_PRM_LABEL).AsString();
                details.CustomizedPrmUint = hmiParameter.GetAttribute(CUSTOMIZED_PRM_UNIT).AsString();
                // Convert throws when the attribute value cannot be converted or lies outside the
                // ushort range.
                details.Divider = Convert.ToUInt16(hmiParameter.GetAttribute(DIVIDER).AsObject(), CultureInfo.InvariantCulture);
                details.Multiplier = Convert.ToUInt16(hmiParameter.GetAttribute(MULTIPLIER).AsObject(), CultureInfo.InvariantCulture);
                details.Offset = Convert.ToDouble(hmiParameter.GetAttribute(OFFSET).AsObject(), CultureInfo.InvariantCulture);
                // The scaled value shown to the user: with current value 500, multiplier 1,
                // divider 10 and offset 2 it is 500 × 1 / 10 + 2 = 52.
                details.ParamResultValue = ((double)details.ParameterCurrentValue * details.Multiplier) / details.Divider + details.Offset;
                // Values read back from the model count as validated, so
                // IsAllPersonalizedParametersAreValidated is true right after this build.
                details.IsValidated = true;
                // The leaf's position is its index in the list before it is added, so ranks 2, 5
                // and 9 in the model become 0, 1 and 2.
                leaf.UpdateParameterMenuPositionOnAdd(this.ListOfPersonalizedParam.Count);
                // The key is the invariant decimal text of the address, the same form that
                // AddToParameterTabTargetZone and RemoveFromParameterTabTargetZone use.
                this.PersonalizedParamDico[details.ParamAddress.ToString(CultureInfo.InvariantCulture)] = details;
                this.ListOfPersonalizedParam.Add(leaf);
            }
            return this.m_RootParameters;
        }

        /// <summary>
        /// A node for the group (a menu) and its parameters and sub groups. A menu's hidden state is kept by the HMI
        /// parameter of its id, a parameter's by the HMI parameter of its code; parentName names the configuration
        /// of a My Menu tree.
        /// </summary>
        private HMINode FieldGroupNode(IGroup group, HMINode parent, string parentName)
        {
            HMINode node = new HMINode(group.Id);
            node.SetHMIParam(ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), group.Id, this.PMBrick));
            IAttribute label = group.GetAttribute(LONG_LABEL);
            // A group without a LongLabel attribute is labelled with its id.
            node.Text = label != null ? label.AsString() : group.Id;
            this.AddNode(node, parent, parentName);

            // Parameters are added before the subgroups, so GetLeaves lists a menu's own
            // parameters before those of its sub menus.
            foreach (IParameter parameter in group.GetParameters())
            {
                HMINode parameterNode = new HMINode(parameter.Id);
                parameterNode.SetHMIParam(ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), parameter.Id, this.PMBrick));
                parameterNode.SetParameters(parameter);
                parameterNode.Text = HMIData.BuildMyMenuText(parameterNode.ParamStatusPty);
                this.AddNode(parameterNode, node, parentName);
            }
            foreach (IGroup subgroup in group.GetSubgroups())
            {
                this.FieldGroupNode(subgroup, node, parentName);
            }
            return node;
        }

        private void AddNode(HMINode node, HMINode parent, string parentName)
        {
            // The root of a tree takes parentName too, which is how Apply reads back the
            // configuration from a My Menu root.
            node.ParamStatusPty.ParentName = parentName;
            node.Tag = node.ParamStatusPty;
            if (parent != null)
            {
                parent.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Depth-first, each node before its children; menu nodes are walked through but not
        /// returned.
        /// </summary>
        private static List<HMIData> GetLeaves(HMINode node)
        {
            List<HMIData> leaves = new List<HMIData>();
            if (!node.ParamStatusPty.IsMenu())
            {
                leaves.Add(node.ParamStatusPty);
            }
            foreach (TreeNode child in node.Nodes)
            {
                leaves.AddRange(GetLeaves((HMINode)child));
            }
            return leaves;
        }

        private IParameter GetHMIParameter(HMIData hmiData)
        {
            return ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), hmiData.GetIdentName(), this.PMBrick);
        }
        #endregion

        #region MyMenu

        /// <summary>
        /// The My Menu of each configuration, by configuration.
        /// </summary>
        public Dictionary<string, List<HMIData>> GetMyMenuList()
        {
            return this.m_MyMenuLists;
        }

        public List<HMIData> GetMyMenuList(string configuration)
        {
            return this.m_MyMenuLists[configuration];
        }

        public bool IsMyMenuListFull(string configuration)
        {
            return this.m_MyMenuLists[configuration].Count >= PersonalisationCte.GetMyMenuEntryMax();
        }

        /// <summary>
        /// Adds the parameter to the My Menu of its configuration at the position given; a menu, a parameter
        /// already there or a full My Menu is refused.
        /// </summary>
        public bool Add(HMIData param, int iMyMenuPos)
        {
            // Throws KeyNotFoundException when ParentName is not one of the three configurations,
            // for example for a node of the visibility tree, whose ParentName is null.
            List<HMIData> myMenu = this.m_MyMenuLists[param.ParentName];
            // Contains compares HMIData items, so the same parameter is refused even when a
            // different position is given.
            if (!param.IsMenu() && !myMenu.Contains(param) && !this.IsMyMenuListFull(param.ParentName))
            {
                param.AddInMyMenu(iMyMenuPos);
                myMenu.Add(param);
                return true;
            }
            return false;
        }

        public bool SwapMyMenuElement(int iSwapPos1, int iSwapPos2, string configuration)
        {
            List<HMIData> myMenu = this.m_MyMenuLists[configuration];
            // Positions outside the list return false and change nothing.
            if (iSwapPos1 < 0 || iSwapPos1 >= myMenu.Count || iSwapPos2 < 0 || iSwapPos2 >= myMenu.Count)
            {
                return false;
            }
            HMIData item1 = myMenu[iSwapPos1];
            myMenu[iSwapPos1] = myMenu[iSwapPos2];
            myMenu[iSwapPos2] = item1;
            // After swapping 0 and 2 in [A, B, C] the list is [C, B, A] and each item's position
            // is set again to its index.
            UpdatePositions(myMenu);
            return true;
        }

        /// <summary>
        /// Takes the entries at these positions out of the configuration's My Menu.
        /// </summary>
        public void Remove(List<int> listData, string configuration)
        {
            // Entries are matched by their current My Menu position: removing {1, 3} from
            // positions 0 to 3 keeps the items at 0 and 2, which become 0 and 1.
            Remove(this.m_MyMenuLists[configuration], delegate(HMIData item) { return listData.Contains(item.GetMyMenuPos()); });
        }

        private static void Remove(List<HMIData> myMenu, Predicate<HMIData> match)
        {
            myMenu.RemoveAll(delegate(HMIData item)
            {
                if (match(item))
                {
                    // Clearing the item's My Menu state is what makes Apply later write an empty
                    // position for it.
                    item.RemoveFromMyMenu();
                    return true;
                }
                return false;
            });
            UpdatePositions(myMenu);
        }

        public void RemoveAll()
        {
            foreach (List<HMIData> myMenu in this.m_MyMenuLists.Values)
            {
                foreach (HMIData item in myMenu)
                {
                    item.RemoveFromMyMenu();
                }
                myMenu.Clear();
            }
        }

        /// <summary>
        /// Gives every item its index as position, so positions always run 0 to Count - 1 after a
        /// removal or swap.
        /// </summary>
        private static void UpdatePositions(List<HMIData> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].AddInMyMenu(i);
            }
        }
        #endregion

        #region Personalized parameters

        public List<HMIData> GetPersonalizedParametersList()
        {
            return this.ListOfPersonalizedParam;
        }

        public bool IsPersonalizedParamListFull()
        {
            return this.ListOfPersonalizedParam.Count >= NumberOfParametersThatCanBePersonalized;
        }

        public bool IsAllPersonalizedParametersAreValidated()
        {
            foreach (ParameterPersonalizationDetails details in this.PersonalizedParamDico.Values)
            {
                if (!details.IsValidated)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Personalizes the parameter with its own label and unit and no scaling, until the user validates other
        /// ones; a menu, a parameter already personalized or a full list is refused.
        /// </summary>
        public bool AddToParameterTabTargetZone(HMIData param, int iMyMenuPos)
        {
            // The rank given is not checked against the list; only the menu, duplicate and full
            // conditions refuse.
            if (param.IsMenu() || this.ListOfPersonalizedParam.Contains(param) || this.IsPersonalizedParamListFull())
            {
                return false;
            }
            ParameterPersonalizationDetails details = this.NewDetails(param);
            details.CustomizedPrmLabel = param.GetShortLabel();
            details.CustomizedPrmUint = param.GetUnitLabel();
            // No scaling yet: the shown value is the raw current value, and Divider, Multiplier
            // and Offset keep their defaults from a new details object.
            details.ParamResultValue = details.ParameterCurrentValue;
            param.UpdateParameterMenuPositionOnAdd(iMyMenuPos);
            string address = details.ParamAddress.ToString(CultureInfo.InvariantCulture);
            if (!this.PersonalizedParamDico.ContainsKey(address))
            {
                this.PersonalizedParamDico.Add(address, details);
                this.ListOfPersonalizedParam.Add(param);
            }
            return true;
        }

        private ParameterPersonalizationDetails NewDetails(HMIData param)
        {
            int currentValue;
            ParameterPersonalizationDetails details = new ParameterPersonalizationDetails();
            details.ParamAddress = param.GetParameterAddress();
            details.ParamId = param.GetIdentName();
            // The current value is turned into invariant text and parsed as an integer; a null
            // value becomes an empty text, and that or a value like 12.5 fails the parse and
            // leaves 0.
            if (int.TryParse(Convert.ToString(param.GetParameterCurrentValue(this.kernel), CultureInfo.InvariantCulture), out currentValue))
            {
                details.ParameterCurrentValue = currentValue;
            }
            return details;
        }

        /// <summary>
        /// Takes the parameters at these ranks out of the personalized ones; the others close up.
        /// </summary>
        public void RemoveFromParameterTabTargetZone(List<int> listData)
        {
            this.ListOfPersonalizedParam.RemoveAll(delegate(HMIData item)
            {
                // The rank tested is the item's GetMyMenuPos, the value that
                // UpdateParameterMenuPositionOnAdd and UpdatePositions set for the personalized
                // list.
                if (listData.Contains(item.GetMyMenuPos()))
                {
                    this.PersonalizedParamDico.Remove(item.GetParameterAddress().ToString(CultureInfo.InvariantCulture));
                    item.UpdateParameterMenuPositionOnRemove(item.GetMyMenuPos());
                    return true;
                }
                return false;
            });
            // The remaining parameters close up: ranks 0 to 3 without 1 become 0, 1 and 2.
            UpdatePositions(this.ListOfPersonalizedParam);
        }

        /// <summary>
        /// Writes the validated personalized parameters, in their rank, into the HMI configuration; the others of
        /// the tree are no longer personalized. A label equal to the parameter's own is kept empty.
        /// </summary>
        public void UpdatePersonalizedParameters()
        {
            // Resetting every HMI parameter first is what leaves unpersonalized those no longer in
            // the dictionary.
            this.UpdatePersonalizedParametersOnRemoveAll();
            // Ranks count from 0 in the order the dictionary gives its values, only over written
            // entries: three entries with the second not validated get ranks 0 and 1.
            int rank = 0;
            foreach (ParameterPersonalizationDetails details in this.PersonalizedParamDico.Values)
            {
                IParameter hmiParameter = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), details.ParamId, this.PMBrick);
                if (details.IsValidated && hmiParameter != null)
                {
                    IAttribute shortLabel = hmiParameter.GetAttribute(SHORT_LABEL);
                    // An empty label is written when it matches the HMI parameter's ShortLabel, so
                    // an unchanged label is not stored as a customized one.
                    string label = shortLabel != null && shortLabel.AsString() == details.CustomizedPrmLabel ? string.Empty : details.CustomizedPrmLabel;
                    hmiParameter.GetAttribute(PERSONALIZED_RANK).ChangeFromString(this, (rank++).ToString(CultureInfo.InvariantCulture));
                    hmiParameter.GetAttribute(CUSTOMIZED_PRM_LABEL).ChangeFromString(this, label);
                    hmiParameter.GetAttribute(CUSTOMIZED_PRM_UNIT).ChangeFromString(this, details.CustomizedPrmUint ?? string.Empty);
                    hmiParameter.GetAttribute(DIVIDER).ChangeFrom(this, details.Divider);
                    hmiParameter.GetAttribute(MULTIPLIER).ChangeFrom(this, details.Multiplier);
                    hmiParameter.GetAttribute(OFFSET).ChangeFrom(this, details.Offset);
                }
            }
        }

        /// <summary>
        /// No parameter of the HMI configuration stays personalized.
        /// </summary>
        public void UpdatePersonalizedParametersOnRemoveAll()
        {
            // Resets every parameter of the HMI configuration, not only those of the tree: no
            // rank, label or unit, divider and multiplier 1, offset 0.
            foreach (IParameter hmiParameter in ParameterTool.GetConfiguration(PersonalisationCte.GetConfigurationHMI(), this.kernel).GetParameters())
            {
                hmiParameter.GetAttribute(PERSONALIZED_RANK).ChangeFromString(this, string.Empty);
                hmiParameter.GetAttribute(CUSTOMIZED_PRM_LABEL).ChangeFromString(this, string.Empty);
                hmiParameter.GetAttribute(CUSTOMIZED_PRM_UNIT).ChangeFromString(this, string.Empty);
                hmiParameter.GetAttribute(DIVIDER).ChangeFrom(this, (ushort)1);
                hmiParameter.GetAttribute(MULTIPLIER).ChangeFrom(this, (ushort)1);
                hmiParameter.GetAttribute(OFFSET).ChangeFrom(this, 0.0);
            }
        }
        #endregion

        #region Visibility management

        /// <summary>
        /// Hides the node; a hidden parameter leaves the My Menu of every configuration.
        /// </summary>
        public void Hide(HMINode node)
        {
            if (!node.ParamStatusPty.IsMenu())
            {
                foreach (List<HMIData> myMenu in this.m_MyMenuLists.Values)
                {
                    // Matched by ident name rather than by item, because each My Menu tree holds
                    // its own HMIData for the same parameter; the remaining entries are
                    // renumbered.
                    Remove(myMenu, delegate(HMIData item) { return item.IsSameIdent(node.ParamStatusPty.GetIdentName()); });
                }
            }
            // Hiding a menu does not touch the My Menu lists here; only the node's own aspect
            // changes.
            node.SetInvisibleAspect(false);
        }

        public void HideAll()
        {
            // Needs Build to have run; RemoveAll then empties every My Menu, since a hidden
            // parameter cannot stay in one.
            this.m_RootVisibilityNode.SetInvisibleAspect(true);
            this.RemoveAll();
        }

        /// <summary>
        /// Shows the node (a menu with the nodes below it) and the menus above it.
        /// </summary>
        public void Show(HMINode node)
        {
            // For a menu the nodes below it are shown too; for a parameter only the node itself.
            node.SetVisibleAspect(node.ParamStatusPty.IsMenu());
            // The walk stops at the top node, whose Parent is null and so not an HMINode, so every
            // menu above the node is unhidden.
            for (TreeNode parent = node.Parent; parent is HMINode; parent = parent.Parent)
            {
                ((HMINode)parent).ParamStatusPty.Hide = false;
            }
        }

        public void ShowAll()
        {
            this.m_RootVisibilityNode.SetVisibleAspect(true);
        }

        public void UpdatePCDStateFromAttribute()
        {
            // Bits of the attribute value that no PCDState member names are kept in the state as
            // they are.
            this.CurrentPCDState = this.pcdValAttribute != null ? (PCDState)Convert.ToUInt16(this.pcdValAttribute.AsObject(), CultureInfo.InvariantCulture) : PCDState.None;
        }
        #endregion

        /// <summary>
        /// Writes, when the user changed the personalisation, the hidden state of each node of the visibility tree
        /// and the My Menu position of each parameter, then the channels' protection (PCD), and asks the host to
        /// save the model.
        /// </summary>
        public void Apply(bool isPersonalizationDone)
        {
            // When false only the PCD is written before the save, so the visibility and My Menu
            // edits are not stored.
            if (isPersonalizationDone)
            {
                this.SaveNodeVisibilityStatus(this.m_RootVisibilityNode);
                foreach (HMINode root in this.m_MyMenuRoots)
                {
                    string configuration = root.ParamStatusPty.ParentName;
                    foreach (HMIData leaf in GetLeaves(root))
                    {
                        IParameter myMenuParameter = ParameterTool.GetParameter(configuration, leaf.GetIdentName(), this.PMBrick);
                        if (myMenuParameter != null)
                        {
                            // A parameter no longer in the My Menu gets an empty position, which
                            // BuildMyMenu reads back as absent.
                            myMenuParameter.GetAttribute(PersonalisationCte.GetAttributeMyMenu()).ChangeFromString(this, leaf.IsInMyMenu() ? leaf.GetMyMenuPos().ToString(CultureInfo.InvariantCulture) : string.Empty);
                        }
                    }
                }
            }
            if (this.pcdValAttribute != null)
            {
                // Cast through int to ushort, the form UpdatePCDStateFromAttribute reads back with
                // Convert.ToUInt16.
                this.pcdValAttribute.ChangeFrom(this, (ushort)(int)this.CurrentPCDState);
            }
            // Runs on both branches, so a save is asked for even when only the PCD changed.
            ParameterTool.SaveDataModel(this.kernel);
        }

        /// <summary>
        /// Walks the visibility tree depth first, writing Hidden for every menu and parameter whose
        /// HMI parameter exists under its HMI ident name.
        /// </summary>
        private void SaveNodeVisibilityStatus(HMINode node)
        {
            IParameter hmiParameter = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), node.ParamStatusPty.GetHMIIdentName(), this.PMBrick);
            if (hmiParameter != null)
            {
                hmiParameter.GetAttribute(PersonalisationCte.GetAttributeHidden()).ChangeFrom(this, node.ParamStatusPty.IsHidden());
            }
            foreach (TreeNode child in node.Nodes)
            {
                this.SaveNodeVisibilityStatus((HMINode)child);
            }
        }
    }
}
