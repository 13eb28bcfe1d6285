/*
 * Runs the drive personalisation dialog, which has three tabs: My Menu, Visibility and Parameters.
 * All personalisation data is held by one PersonalisationHMIDataManager. BuildLayout creates that
 * manager, clears the controls and calls OnInitATV71PersoDatas, which builds the three node trees
 * and fills the My Menu grids from the manager. Each tree root is a single node object that tab
 * selection detaches and re-attaches, so every tab redraws from the manager's current lists
 * instead of keeping its own copy. Button handlers change the manager and set
 * isPersonalizationDone. ValidateDialog then updates the personalised parameters on a worker
 * thread, waits for it and calls Apply, while CancelOrCloseDialog re-hides nodes after a show
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using System.Drawing;

using ArchitectureLayer.Architecture;
using ParametersManager;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ATV71Dtm;
using DD.FM.Architecture;
using MsgConf = DD.FM.MsgConf;
using MsgIco = DD.FM.MsgIco;
using MsgBt = DD.FM.MsgBt;
using MsgStyle = DD.FM.MsgStyle;
using System.Text.RegularExpressions;
using System.Runtime;
using Ps2Interpreter;
using System.Globalization;
using ATV320Personalisation;
using System.Linq;
using System.Drawing.Drawing2D;
using Ps2ParametersManager;

namespace ATV71Personalisation
{
    public partial class ATV71PersonalisationScreen : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {
        #region fields
        /// <summary>
        /// Result codes returned by ShowModal. Ok and Cancel are written into Result[0] by
        /// ValidateDialog and CancelOrCloseDialog. mrError is returned when the dialog call throws,
        /// and mrNone when no result array comes back.
        /// </summary>
        public enum ModalResult
        {
            mrCancel = 0,
            mrOk = 1,
            mrError,
            mrNone
        }

        /// <summary>
        /// Maximum number of bytes that a short label can contain
        /// </summary>
        const int NumberOfBytesForShortLabel = 13;
        /// <summary>
        /// Maximum number of bytes that a Unit Label label can contain
        /// </summary>
        const int NumberOfBytesForUnitLabel = 3;

        /// <summary>
        /// Inclusive bounds for the divider and multiplier coefficients, checked both when a
        /// coefficient box loses focus and when Validate is clicked. A value outside the range is
        /// never written into the personalisation details. For example, a divider of 0 or 1001 is
        /// rejected and the stored divider stays unchanged.
        /// </summary>
        const ushort DIVIDER_MAXVALUE = 1000;
        const ushort DIVIDER_MINVALUE = 1;
        const ushort MULTIPLIER_MAXVALUE = 1000; 
        const ushort MULTIPLIER_MINVALUE = 1;
        /// <summary>
        /// Inclusive offset range. Offsets are parsed with the invariant culture, so the decimal
        /// separator must be '.', and "-99.99" is accepted while "-100" is rejected.
        /// </summary>
        const double OFFSET_MAXVALUE = 99.99; 
        const double OFFSET_MINVALUE = -99.99;
        /// <summary>
        /// Defaults written by the Default button. With multiplier 1, divider 1 and offset 0, the
        /// result formula (value * 1) / 1 + 0 gives back the unchanged current value.
        /// </summary>
        const short OFFSET_DEFAULT_VALUE = 0;
        const ushort DIVIDER_DEFAULT_VALUE = 1;
        const ushort MULTIPLIER_DEFAULT_VALUE = 1;
        const int NumberOfParametersThatCanBePersonalized = 15;

        /// <summary>
        /// Set from the manager's Atv71PmBrick during initialisation, after UpdateMultiConfState
        /// has run. Display and the My Menu BeforeExpand handler read its IsMultiConf and
        /// IsMultiMotor flags. It is null until then, and BeforeExpand checks for that.
        /// </summary>
        Ps2ParametersManager.Ps2ParametersManagerBrick m_ParametersManager = null;

        /// <summary>
        /// Shared between ValidateDialog and CloseDialogBox. It is false only after the user
        /// answers No to the "not all validated" prompt. CloseDialogBox then skips closing once and
        /// resets it to true, so the dialog stays open.
        /// </summary>
        private bool result = true;


        #region CONSTANTS
        public const String PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";
        /// <summary>
        /// Format string whose {0} is replaced by kernel.DomainId in SetUserData to locate the
        /// functions manager brick.
        /// </summary>
        private const String FUNCTIONS_MANAGER_BRICK_PATH = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        #endregion

        #region CTES
        /// <summary>
        /// Index of the rank column in every grid. Rank cells hold 1-based position text, and every
        /// reader subtracts 1 to get the manager's 0-based position.
        /// </summary>
        private const int cteRankColumnPos = 1;
        #endregion

        #region private fields
        int hiddenMaxSize = 820;
        /// <summary>
        /// Set to 1 whenever RemoveItemsFromVisibileList makes a hidden node visible.
        /// CancelOrCloseDialog uses it to decide whether to re-hide nodes through CancelShowAllOp,
        /// and ValidateDialog resets it to 0 after applying.
        /// </summary>
        int showAllFlag = 0;
        /// <summary>
        /// Any add, remove, reorder, show, hide or validation sets this to true. It is passed to
        /// Apply when the dialog is validated and reset to false on initialisation.
        /// </summary>
        bool isPersonalizationDone = false;
        #endregion

        /// <summary>
        /// Looked up in SetUserData. Every message box is shown only when it is non-null, so
        /// without it ValidateDialog does not ask for confirmation and parameter validation
        /// failures are not reported.
        /// </summary>
        DD.FM.Architecture.FunctionsManagerBrick functionManager;
        /// <summary>
        /// Identifier that ShowModal passes to DisplayComplexDialogBox to open this screen.
        /// </summary>
        public const string m_strScreenIdent = "ATV71PersonalisationId";

        /// <summary>
        /// Created in BuildLayout before initialisation. Nearly every handler dereferences it
        /// without a null check, so the handlers assume BuildLayout has already run.
        /// </summary>
        PersonalisationHMIDataManager m_PersonalisationParameters = null;

        /// <summary>
        /// root of my menu tree
        /// </summary>
        HMINode m_RootMyMenu = null;

        /// <summary>
        /// One root node per configuration list. Each root's ParamStatusPty.ParentName equals a
        /// grid Tag such as "HMI_Conf0", which is how add and remove find the root to redraw. Index
        /// 0 is always expanded and selected, so the list must not be empty.
        /// </summary>
        List<HMINode> myMenurootNodes = null;

        /// <summary>
        /// root of visibility tree
        /// </summary>
        HMINode m_RootVisibility = null;

        /// <summary>
        /// root of parameters tree
        /// </summary>
        HMINode m_RootParameters = null;
        /// <summary>
        /// datagrid dictionary
        /// stored each datagrid in my menu tab
        /// </summary>
        Dictionary<string, DataGridView> dataGridListMyMenu = null;

        /// <summary>
        /// start editing position
        /// </summary>
        string m_strStartEditPos;

        List<HMINode> sharedList = new List<HMINode>();
        /// <summary>
        /// Hidden visibility nodes, matched everywhere by node Text rather than by reference.
        /// AddItemToVisibleList appends every hidden node, so two nodes with the same text both
        /// appear here but only once in the list box, and removals by text drop both.
        /// </summary>
        List<HMINode> hiddenList = new List<HMINode>();

        /// <summary>
        /// my menu parameter list
        /// </summary>
        List<string> menuParamList = new List<string>();

        List<string> hiddenParamList = new List<string>();

        bool isVisibilityTreeLoaded = false;

        /// <summary>
        /// Captured from the parameter during Validate. They restore the short label after a failed
        /// validation, and they let a label equal to its default pass the length check.
        /// </summary>
        string defaultShortLabel;
        string defaultUnitLabel;

        /// <summary>
        /// Fonts derived from the visibility tree's font and rebuilt when that font changes. Bold
        /// italic marks My Menu or hidden nodes, bold marks menu (folder) nodes and regular marks
        /// plain parameters.
        /// </summary>
        Font itallicNodeFont;
        Font regularNodeFont;
        Font regularMenuFont;

        List<HMINode> selectedNodeList = new List<HMINode>();
        #endregion

        /// <summary>
        /// Ps2 interpreter to perform conversion between internal and standard value
        /// </summary>
        private IPs2Interpreter atv71Interpreter = null;

	    #region constructors
        /// <summary>
        /// InitializeComponent must run first, because the fonts below read
        /// m_treeHMIVisibility.Font and the dictionary stores the designer-created grids.
        /// </summary>
        public ATV71PersonalisationScreen()
        {
            InitializeComponent();
            dataGridListMyMenu = new Dictionary<string, DataGridView>();

            Title = Properties.Resources.PERSONALISATION_TITLE;

            // Builds the three node fonts from the visibility tree font. Each uses the constructor
            // that keeps size and family and changes only the style.
            itallicNodeFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Bold | FontStyle.Italic);
            regularNodeFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Regular);
            regularMenuFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Bold);

            m_treeHMIVisibility.FontChanged += new EventHandler(m_treeHMIVisibility_FontChanged);

            // The list box holds HMINode objects and shows their Text property.
            m_listVisible.DisplayMember = "Text";
            // The keys match each grid's Tag and the ParentName of HMIData, so code can find a
            // grid with dataGridListMyMenu[hmiData.ParentName]. An item whose ParentName is not
            // one of these three keys raises KeyNotFoundException.
            dataGridListMyMenu.Add("HMI_Conf0", this.m_dataGridViewMyMenuConf0);
            dataGridListMyMenu.Add("HMI_Conf1", this.m_dataGridViewMyMenuConf1);
            dataGridListMyMenu.Add("HMI_Conf2", this.m_dataGridViewMyMenuConf2);
            CommandBar.buttonHelp.Click += new EventHandler(buttonHelp_Click);

            // Calls the base implementation directly, so the functions manager lookup in the
            // override below does not run here.
            base.SetUserData(0);
        }

        void buttonHelp_Click(object sender, EventArgs e)
        {
            // Uses the control's Tag text as the help key, so Tag must be set before Help is
            // clicked.
            ShowHelp(Tag.ToString());
        }
        #endregion

        #region PM Initialization

        /// <summary>
        /// On Init create the menu tabbed tree.
        /// creation of datatable in desired format
        /// and receiving the custmozied parameters
        /// from the parameter manager.
        /// </summary>
        public void OnInitATV71PersoDatas()
        {
            ParameterTool.GetGroup("HMI_UserMenuGroup", kernel);
            isPersonalizationDone = false;

            // The build steps are nested. If the visibility root or the My Menu roots cannot be
            // built, nothing is filled. If only the Parameters root fails, the trees and grids
            // stay empty, but the visibility tree reference and the CustomizeAfterSelect handler
            // are still wired below.
            if ((m_RootVisibility = m_PersonalisationParameters.Build()) != null)
            {
                myMenurootNodes = m_PersonalisationParameters.BuildMyMenu();

                if (myMenurootNodes != null)
                {
                    if ((m_RootParameters = m_PersonalisationParameters.BuildParametersTabTreeViewMenu()) != null)
                    {
                        foreach (HMINode node in myMenurootNodes)
                        {
                            this.m_treeHMIMyMenu.Nodes.Add(node);
                        }
                        m_treeHMIVisibility.Nodes.Add(m_RootVisibility);
                        // Only the first configuration's tree is expanded on open. The other roots
                        // stay collapsed, and in single-configuration mode the BeforeExpand
                        // handler keeps them that way.
                        myMenurootNodes[0].ExpandAll();

                        // Display appends rows without clearing, so every grid is emptied first to
                        // avoid duplicate rows.
                        foreach (KeyValuePair<string, DataGridView> kp in dataGridListMyMenu)
                        {
                            kp.Value.Rows.Clear();
                        }

                        // The multi-configuration state must be refreshed before Display reads
                        // IsMultiConf and IsMultiMotor, because those flags decide whether one
                        // grid or all three are filled.
                        m_PersonalisationParameters.Atv71PmBrick.UpdateMultiConfState();
                        m_ParametersManager = m_PersonalisationParameters.Atv71PmBrick;
						
						// Fills the grids and menuParamList from the manager. RedrawMyMenuTree
						// below relies on the manager's lists to colour My Menu entries blue.
						Display(m_PersonalisationParameters.GetMyMenuList());
                        this.m_dataGridViewMyMenuConf0.ClearSelection();
                        this.m_dataGridViewMyMenuConf1.ClearSelection();
                        this.m_dataGridViewMyMenuConf2.ClearSelection();

                        foreach (HMINode node in myMenurootNodes)
                        {
                            RedrawMyMenuTree(node, true);
                        }
                        UpdateRemoveButtonsStates();
                        UpdateShowButtonsStates();
                        // The PCD state is loaded from the stored attribute before
                        // UpdateChannelStates copies its flags into the four check boxes.
                        m_PersonalisationParameters.UpdatePCDStateFromAttribute();
                        UpdateChannelStates();

                        m_treeHMIMyMenu.SelectedNode = myMenurootNodes[0];
                        m_tabPersonalisation.SelectedIndex = 0;

                    }

                    // Hands the visibility tree to the manager. This happens outside the innermost
                    // check, so it is done even when the Parameters tree could not be built.
                    m_PersonalisationParameters.TreeHMIVisibility = m_treeHMIVisibility;

                    m_treeHMIParameters.CustomizeAfterSelect += new TreeViewEventHandler(m_treeHMIParameters_CustomizeAfterSelect);

                }
            }
        }

        #endregion

        #region display

        /// <summary>
        /// Display the loaded datatable
        /// In desired format
        /// </summary>
        /// <param name="hmiDataDico"></param>
        void Display(Dictionary<string, List<HMIData>> hmiDataDico)
        {
            // In single-configuration mode only the "HMI_Conf0" entry is read and the other two
            // grids stay empty. In multi mode every dictionary key must also be a key of
            // dataGridListMyMenu.
            if(!(m_ParametersManager.IsMultiConf || m_ParametersManager.IsMultiMotor))
            {//single motor case
                DataGridView dataGridViewTable = dataGridListMyMenu["HMI_Conf0"]; 
                List<HMIData> hmiDataList = hmiDataDico["HMI_Conf0"];

                foreach (HMIData hmiData in hmiDataList)
                {
                    // The rank column shows the 0-based menu position plus one. For example,
                    // GetMyMenuPos() = 0 is displayed as "1", which GetSelectedList later turns
                    // back into 0.
                    dataGridViewTable.Rows.Add(new object[]
										   {
											   HMIData.BuildMyMenuText(hmiData),
											   (hmiData.GetMyMenuPos() + 1).ToString(),
										   });

                    // menuParamList collects each ident once, even if it appears in several
                    // configurations. UpdateVisibilityFontNode uses it to draw My Menu parameters
                    // blue on the Visibility tab.
                    if (!menuParamList.Contains(hmiData.GetHMIIdentName()))
                    {
                        menuParamList.Add(hmiData.GetHMIIdentName());
                    }
                }
            }
            else
            {//multi motor case
                

                foreach (KeyValuePair<string, List<HMIData>> kp in hmiDataDico)
                {

                    foreach (HMIData hmiData in kp.Value)
                    {
                        dataGridListMyMenu[kp.Key].Rows.Add(new object[]
										   {
											   HMIData.BuildMyMenuText(hmiData),
											   (hmiData.GetMyMenuPos() + 1).ToString(),
										   });

                        if (!menuParamList.Contains(hmiData.GetHMIIdentName()))
                        {
                            menuParamList.Add(hmiData.GetHMIIdentName());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// fill the parameters displayed in datagridview in parameters tab
        /// this method is called in two cases
        /// 1. once at the intilationzation of the parameter tab 
        /// 2. while clicking the apply button tab to update the parameters added for personalization
        /// Custom parameter list contains the parameters
        /// </summary>
        void FillTargetZoneOfParameterTab()
        {
            // Rebuilds the Parameters grid from PersonalizedParamDico in the dictionary's
            // enumeration order. It skips entries with address 0 or an empty id, and gives each
            // matching HMIData a fresh consecutive position. For example, three valid entries get
            // positions 0, 1 and 2 with ranks "1", "2" and "3", which the rank-based lookups match
            // through GetMyMenuPos() == rank - 1.
            int targetInsertPosition = 0;

            foreach (KeyValuePair<string, ParameterPersonalizationDetails> kp in m_PersonalisationParameters.PersonalizedParamDico)
            {
                // Only the first HMIData with the same parameter address is used, because of the
                // break below. Entries that match no HMIData produce no row and do not use up a
                // position.
                if (kp.Value.ParamAddress > 0 && !string.IsNullOrEmpty(kp.Value.ParamId))
                {
                    foreach (HMIData hmiData in m_PersonalisationParameters.ListOfPersonalizedParam)
                    {
                        if (hmiData.GetParameterAddress() == kp.Value.ParamAddress)
                        {
                            // Rewrites the stored position so positions stay gapless after
                            // removals, which keeps the displayed ranks consistent with
                            // GetMyMenuPos.
                            hmiData.UpdateParameterMenuPositionOnAdd(targetInsertPosition);
                            m_dataGridViewParameters.Rows.Add(new object[]
										   {
											   HMIData.BuildMyMenuText(hmiData),
											   (targetInsertPosition + 1).ToString(),
										   });
                            targetInsertPosition++;
                            break;
                        }
                    }
                }
            }
            //select the first row when displays own the column on tab selection
            if (m_dataGridViewParameters.Rows.Count > 0)
            {
                // Selecting the first row raises SelectionChanged, which fills the detail panel
                // for that parameter.
                m_dataGridViewParameters.Rows[0].Selected = true;
            }
        }

        #endregion

        #region Redraw

        /// <summary>
        /// The calling of this method effects all the tree nodes in the visibility tab
        /// As the root node is passed, possibility of nodes in the lower  level 
        /// will also be checked.
        /// </summary>
        /// <param name="Node"></param>
        void RedrawVisibilityTree(HMINode Node)
        {
            // Iterates over a copy because RemoveItemsFromHiddenList removes from hiddenList.
            // Removing from the list while enumerating it directly would throw.
            HMINode[] destination = new HMINode[hiddenList.Count];
            hiddenList.CopyTo(destination);

            if (m_RootVisibility.TreeView != null)
            {
                m_RootVisibility.TreeView.BeginUpdate();

                for (int i = 0; i < destination.Length; i++)
                {
                    // Entries whose data is no longer hidden are dropped by text. After a show,
                    // hiddenList keeps only what is still hidden before the tree is recoloured.
                    if (!destination[i].ParamStatusPty.IsHidden())
                    {
                        RemoveItemsFromHiddenList(destination[i]);
                    }
                }

                // Recolours the whole tree from the given node down. This runs only when the
                // visibility root is attached to a tree view, otherwise nothing is done.
                UpdateVisibilityFontNode(Node, true);

                m_RootVisibility.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// The calling of this method effects all the tree nodes in the my menu tab
        /// As the root node is passed, possibility of nodes in the lower  level 
        /// will also be checked.
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="bRecursive"></param>
        void RedrawMyMenuTree(HMINode Node, bool bRecursive)
        {
            // BeginUpdate and EndUpdate stop repainting during the recursive recolouring. A node
            // that is not in any tree view is not recoloured at all.
            if (Node.TreeView != null)
            {
                Node.TreeView.BeginUpdate();

                UpdateMyMenuNodeFont(Node, bRecursive);

                Node.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// The calling of this method effects all the tree nodes in the Parameter tab
        /// As the root node is passed, possibility of nodes in the lower  level 
        /// will also be checked.
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="bRecursive"></param>
        void RedrawParameterTabTree(HMINode Node, bool bRecursive)
        {
            if (Node.TreeView != null)
            {
                Node.TreeView.BeginUpdate();
                UpdateFontOfParameterTabTreeViewNodes(Node, bRecursive);
                Node.TreeView.EndUpdate();
            }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// check that each parameter in my menu exists in visibility list
        /// if so, disable the add button
        /// else enable the add button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnHMIMyMenuAfterSelect(Object sender, TreeViewEventArgs e)
        {
            if (GetSelectedParameter() != null)
            {
                // A full list for the selected node's configuration disables Add before any other
                // check. Then items already in that configuration's My Menu, menu (folder) nodes
                // and nodes hidden through their RAM attribute or own flag also leave Add
                // disabled.
                if (m_PersonalisationParameters.IsMyMenuListFull(GetSelectedParameter().ParentName))
                {
                    this.m_btnAdd.Enabled = false;
                    return;
                }

                HMIData hmiData = null;
                HMINode node = null;

                if ((hmiData = GetSelectedParameter()) != null)
                {
                    node = GetSelectedNode();
                    bool isNodeMenuItem = node.ParamStatusPty.IsMenuItem;

                    if (IsInMyMenu(hmiData) || hmiData.IsMenuItem || IsHMINodeHidden(node))
                    {
                        this.m_btnAdd.Enabled = false;
                        return;
                    }
                    else
                    {
                        this.m_btnAdd.Enabled = true;
                    }
                }
                else
                {
                    this.m_btnAdd.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Event handler after selecting the node in parameters tab tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_treeHMIParameters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // When the personalised list is full, Add is disabled no matter what is selected.
            // Otherwise a menu node disables Add. A parameter node is coloured green if already
            // personalised and black if not.
            if (m_PersonalisationParameters.IsPersonalizedParamListFull())
            {
                m_btnAddParameters.Enabled = false;
                return;
            }

            HMIData hmiData = null;
            if ((hmiData = GetSelectedParameter()) != null)
            {
                if (hmiData.IsMenuItem)
                {
                    m_btnAddParameters.Enabled = false;
                    e.Node.ForeColor = Color.Black;
                }
                else
                {
                    if (IsNodeIsAlreadyPersonalized(hmiData))
                    {
                        e.Node.ForeColor = Color.Green;
                    }
                    else
                    {
                        e.Node.ForeColor = Color.Black;
                    }
                    this.m_btnAddParameters.Enabled = true;
                }
            }
            else
            {
                this.m_btnAddParameters.Enabled = true;
            }

            // The green colour set just above doubles as the "already personalised" marker, so Add
            // is turned back off for such nodes even though the branch above enabled it.
            if (e.Node.ForeColor == Color.Green)
            {
                this.m_btnAddParameters.Enabled = false;
            }
        }

        void m_treeHMIParameters_CustomizeAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Colours the node from the same address test as the Parameters tree. A non-null Tag
            // must be an HMIData, or the cast throws.
            if (e.Node.Tag != null)
            {
                if (IsNodeIsAlreadyPersonalized((HMIData)e.Node.Tag))
                {
                    e.Node.ForeColor = Color.Green;
                    return;
                }
                else
                {
                    e.Node.ForeColor = Color.Black;
                }
            }
        }

        void m_treeHMIParameters_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// On add button click updates the data to collections
        /// Datagridview appending and display for the selected parameters
        /// for the my menu tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnMyMenuAddClick(Object sender, EventArgs e)
        {
            HMIData hmiData = null;

            if ((hmiData = GetSelectedParameter()) != null)
            {
                // The grid's current row count is the position of the new entry. For example, 4
                // existing rows means the item goes to position 4 and is shown with rank "5". Grid
                // and manager stay aligned only while every row mirrors a manager entry.
                int nCount = this.dataGridListMyMenu[hmiData.ParentName].Rows.Count;


                // The manager decides whether the item is accepted. Only then are menuParamList,
                // the tree colours and the grid updated. The selection clear and the changed flag
                // below run either way.
                if (m_PersonalisationParameters.Add(hmiData, nCount))
                {
                    HMINode node = GetSelectedNode();

                    if (!menuParamList.Contains((node.ParamStatusPty.GetHMIIdentName())))
                    {
                        menuParamList.Add((node.ParamStatusPty.GetHMIIdentName()));
                    }

                    // Only the root whose ParentName equals the item's configuration is redrawn,
                    // because adding to one configuration does not change the others' colours.
                    foreach (HMINode rootNode in myMenurootNodes)
                    {
                        if (rootNode.ParamStatusPty.ParentName.Equals(node.ParamStatusPty.ParentName))
                        {
                            RedrawMyMenuTree(rootNode, true);
                            break;
                        }
                    }

                    dataGridListMyMenu[hmiData.ParentName].Rows.Add(new object[]
										   {
											   HMIData.BuildMyMenuText(hmiData),
											   (nCount + 1).ToString(),											   

										   });

                    m_treeHMIMyMenu.SelectedNode = null;

                }
                // Clears the grid selection so the Remove button, which depends on a selected row,
                // does not act on a stale row.
                dataGridListMyMenu[hmiData.ParentName].ClearSelection();
                isPersonalizationDone = true;

            }
            m_btnAdd.Enabled = false;

        }

        /// <summary>
        /// On addition of any new paramerter to the list
        /// taht paramerter is appended to the last position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_btnAddParameters_Click(object sender, EventArgs e)
        {

            HMIData hmiData;
            int nCount;
            // Walks the multi-selection of the custom tree. The row count is re-read on each pass,
            // so several accepted nodes get consecutive ranks, and the whole tree is redrawn after
            // each accepted node.
            foreach (HMINode selectedNode in m_treeHMIParameters.SelectedNodes)
            {

                hmiData = selectedNode.ParamStatusPty;
                nCount = this.m_dataGridViewParameters.Rows.Count;

                if (m_PersonalisationParameters.AddToParameterTabTargetZone(hmiData, nCount))
                {
                    RedrawParameterTabTree(m_RootParameters, true);
                    this.m_dataGridViewParameters.Rows.Add(new object[]
										   {
											   HMIData.BuildMyMenuText(hmiData),
											   (nCount + 1).ToString(),											   

										   });

                    m_treeHMIParameters.SelectedNode = null;
                }

            }
            // The flag is set and Add is disabled even when no node was accepted. The selection is
            // then cleared so the next click starts from an empty selection.
            isPersonalizationDone = true;
            this.m_btnAddParameters.Enabled = false;
            UpdateButtonsStatesInParametersTab();
            m_treeHMIParameters.SelectedNodes.Clear();

        }
        #endregion

        /// <summary>
        /// After editing, verifies that the required HMI is present.
        /// Otherwise it restore to the original value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDataGridViewMyMenuCellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {

            bool bMove = false;

            DataGridView gridView = sender as DataGridView;

            if (gridView.Tag.ToString() == "HMI_Conf0")
            {
                gridView = m_dataGridViewMyMenuConf0;
            }

            if (gridView.Tag.ToString() == "HMI_Conf1")
            {

                gridView = m_dataGridViewMyMenuConf1;
            }

            if (gridView.Tag.ToString() == "HMI_Conf2")
            {

                gridView = m_dataGridViewMyMenuConf2;
            }

            // Reads the rank text that was just typed. m_strStartEditPos, saved in CellBeginEdit,
            // holds the value from before the edit.
            string text = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

            //verify the format to contain number in string only
            if (Regex.IsMatch(text, @"^\d+$"))
            {
                // The rank must be all digits, with no more digits than the list's entry count
                // has. For example, with 12 entries "3" and "12" pass the length check but "003"
                // does not. The value must then lie between 1 and the count.
                if ((text.Length) <= m_PersonalisationParameters.GetMyMenuList(gridView.Tag.ToString()).Count.ToString().Length)
                {
                    short pos = short.Parse(text);

                    if (pos > 0 && pos <= m_PersonalisationParameters.GetMyMenuList(gridView.Tag.ToString()).Count)
                    {
                        // Swaps the entry at the typed position with the entry at the original
                        // position, both converted to 0-based. For example, typing "4" on the row
                        // ranked "2" calls SwapMyMenuElement(3, 1, tag).
                        if (m_PersonalisationParameters.SwapMyMenuElement((short)(pos - 1), (short.Parse(m_strStartEditPos) - 1), gridView.Tag.ToString()))
                        {//display fields updated only when selected hmi parameter is correct
                            int i = 0;
                            bMove = true;

                            // After a successful swap, every row of the edited grid is rewritten
                            // from the manager's list in order, so both swapped rows show their
                            // new names and ranks.
                            Dictionary<string, List<HMIData>> hmiDataDico = m_PersonalisationParameters.GetMyMenuList();

                            foreach (KeyValuePair<string, List<HMIData>> kp in hmiDataDico)
                            {
                                if (kp.Key.Equals(gridView.Tag.ToString()))
                                {
                                    foreach (HMIData hmiData in kp.Value)
                                    {
                                        dataGridListMyMenu[kp.Key].Rows[i].Cells[0].Value = HMIData.BuildMyMenuText(hmiData);
                                        dataGridListMyMenu[kp.Key].Rows[i].Cells[cteRankColumnPos].Value = (hmiData.GetMyMenuPos() + 1).ToString();
                                        i++;
                                    }
                                }
                            }
                        }
                    }

                }
            }

            //If the position was not correct, restore the good one
            if (!bMove)
            {
                // Any rejected text, a failed swap or an out-of-range number puts back the rank
                // that was there when editing began.
                gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_strStartEditPos;
            }
        }

        void OnDataGridViewMyMenuCellBeginEdit(Object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView gridView = sender as DataGridView;

            // Clears selection in the other two grids so only the grid being edited has selected
            // rows. OnMyMenuRemoveClick acts on the first grid it finds with a selection.
            if (gridView.Tag.ToString() == "HMI_Conf0")
            {
                m_dataGridViewMyMenuConf1.ClearSelection();
                m_dataGridViewMyMenuConf2.ClearSelection();
            }

            if (gridView.Tag.ToString() == "HMI_Conf1")
            {
                m_dataGridViewMyMenuConf0.ClearSelection();
                m_dataGridViewMyMenuConf2.ClearSelection();
            }

            if (gridView.Tag.ToString() == "HMI_Conf2")
            {
                m_dataGridViewMyMenuConf1.ClearSelection();
                m_dataGridViewMyMenuConf0.ClearSelection();
            }

            // Saved before editing so CellEndEdit can swap from this position or restore it when
            // the new text is rejected.
            this.m_strStartEditPos = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

        }

        void OnMyMenuRemoveClick(Object sender, EventArgs e)
        {
            if (myMenurootNodes != null)
            {
                // Remove is disabled first and re-enabled only by a later row click in a grid that
                // has a selected row.
                this.m_btnRemove.Enabled = false;

                // Placeholder grid that is replaced by the first grid with selected rows, checked
                // in the order Conf0, Conf1, Conf2. Its Tag is read below, so one of the three
                // must have a selection, which the Remove button's enabling in
                // ClearGridrowSelection is tied to.
                DataGridView gridView = new DataGridView();

                if (this.m_dataGridViewMyMenuConf0.SelectedRows.Count != 0)
                {
                    int rowID = this.m_dataGridViewMyMenuConf0.SelectedRows[0].Index;
                    gridView = this.m_dataGridViewMyMenuConf0;
                }
                else if (this.m_dataGridViewMyMenuConf1.SelectedRows.Count != 0)
                {
                    int rowID = this.m_dataGridViewMyMenuConf1.SelectedRows[0].Index;
                    gridView = this.m_dataGridViewMyMenuConf1;
                }
                else if (this.m_dataGridViewMyMenuConf2.SelectedRows.Count != 0)
                {
                    int rowID = this.m_dataGridViewMyMenuConf2.SelectedRows[0].Index;
                    gridView = this.m_dataGridViewMyMenuConf2;
                }


                //Remove selected HMI Data from parameter manager list
                m_PersonalisationParameters.Remove(GetSelectedList(gridView), gridView.Tag.ToString());

                //Action for the selected parameter
                foreach(KeyValuePair<string, DataGridView> kp in dataGridListMyMenu)
                {//Empty the cells of in each data grid
                    // Every grid and menuParamList are emptied and then rebuilt by Display from
                    // the manager. After a removal the remaining entries show the positions the
                    // manager now holds, not the old row ranks.
                    kp.Value.Rows.Clear();
                    //Empty the conainer that stores the My Menu parameter name (used by visibility tree view)
                    menuParamList.Clear();
                }
                
                //Display list of parameters in the My Menu section
                Display(m_PersonalisationParameters.GetMyMenuList());

                foreach(KeyValuePair<string, DataGridView> kp in dataGridListMyMenu)
                {
                    kp.Value.ClearSelection();
                    this.m_btnRemove.Enabled = false;
                }

                // Redraws only the root of the configuration that lost entries, so its removed
                // items lose their blue My Menu colouring.
                foreach (HMINode rootNode in myMenurootNodes)
                {
                    if (rootNode.ParamStatusPty.ParentName.Equals(gridView.Tag.ToString()))
                    {
                        RedrawMyMenuTree(rootNode, true);
                        break;
                    }
                }
                
                isPersonalizationDone = true;
            }
        }

        void OnMyMenuRemoveAllClick(Object sender, EventArgs e)
        {
            if (myMenurootNodes != null)
            {
                // Empties the manager's My Menu lists, then clears all grids and menuParamList.
                // Every root is redrawn because all configurations changed.
                m_PersonalisationParameters.RemoveAll();
                foreach (KeyValuePair<string, DataGridView> kp in dataGridListMyMenu)
                {
                    kp.Value.Rows.Clear();
                    //Empty the conainer that stores the My Menu parameter name (used by visibility tree view)
                    menuParamList.Clear();
                    this.m_btnRemove.Enabled = false;
                }


                foreach (HMINode rootNode in myMenurootNodes)
                {
                    RedrawMyMenuTree(rootNode, true);
                }
                isPersonalizationDone = true;
            }
        }

        void m_btnRemoveParameters_Click(object sender, EventArgs e)
        {
            if (m_RootParameters != null)
            {
                // The selected rows' ranks are turned into 0-based indices for the manager. The
                // grid is then refilled, which renumbers the remaining parameters from position 0.
                m_PersonalisationParameters.RemoveFromParameterTabTargetZone(GetSelectedListFromParameterTabTargetZone());

                m_dataGridViewParameters.Rows.Clear();
                FillTargetZoneOfParameterTab();
                RedrawParameterTabTree(m_RootParameters, true);
                UpdateButtonsStatesInParametersTab();
                isPersonalizationDone = true;
            }
        }

        void m_btnRemoveAllParameters_Click(object sender, EventArgs e)
        {
            if ((m_RootParameters != null) && (m_dataGridViewParameters.Rows.Count > 0))
            {
                // Removes the selected rows through the manager, then empties the dictionary and
                // list directly. The refill therefore yields an empty grid, and the button update
                // disables the remove and detail controls.
                m_PersonalisationParameters.RemoveFromParameterTabTargetZone(GetSelectedListFromParameterTabTargetZone());
                m_dataGridViewParameters.Rows.Clear();
                m_PersonalisationParameters.PersonalizedParamDico.Clear();
                m_PersonalisationParameters.ListOfPersonalizedParam.Clear();
                FillTargetZoneOfParameterTab();
                RedrawParameterTabTree(m_RootParameters, true);
                UpdateButtonsStatesInParametersTab();
                isPersonalizationDone = true;
            }
        }

        void RemoveAllPersonalizedParameters(object status)
        {
            m_PersonalisationParameters.UpdatePersonalizedParametersOnRemoveAll();
        }

        void UpdateRemoveButtonsStates()
        {

            // Remove All stays enabled while any of the three configuration grids has at least one
            // row. This runs on every row state change.
            if (this.m_dataGridViewMyMenuConf0.Rows.Count <= 0 && this.m_dataGridViewMyMenuConf1.Rows.Count <= 0 && this.m_dataGridViewMyMenuConf2.Rows.Count <= 0)
            {
                this.m_btnRemoveAll.Enabled = false;
            }
            else
            {
                this.m_btnRemoveAll.Enabled = true;
            }
        }

        /// <summary>
        /// update the add and remove buttons in parameters tab
        /// </summary>
        void UpdateButtonsStatesInParametersTab()
        {
            // Remove All depends only on the grid having rows. The other buttons and the detail
            // panel depend on a row being selected.
            if (m_dataGridViewParameters.Rows.Count > 0)//1
            {//means at least 1 parameter is there
                m_btnRemoveAllParameters.Enabled = true;//1b
            }
            else
            {//no parameter in the grid view
                m_btnRemoveAllParameters.Enabled = false;//2b
            }
            if (m_dataGridViewParameters.SelectedRows.Count != 0)
            {//means a parameter is selected
                m_btnRemoveParameters.Enabled = true;//3a
                m_btnValidateParameters.Enabled = true;//3a
                m_btnDefaultParameters.Enabled = true; //3a
                UpdatePersonalizedGroupControlsStates(true);
            }
            else
            {//no parameter selected
                m_btnRemoveParameters.Enabled = false;//4
                m_btnValidateParameters.Enabled = false;//4
                m_btnDefaultParameters.Enabled = false;//4
                // With nothing selected, all detail boxes are emptied so no values from the
                // previously selected parameter remain.
                txtCurrentInternalValue.Clear();
                txtDividerCoefficient.Clear();
                txtMultiplierCoefficient.Clear();
                txtOffsetCoefficient.Clear();
                txtResultParameter.Clear();
                txtShortLabelParameter.Clear();
                txtUnitParameter.Clear();
                UpdatePersonalizedGroupControlsStates(false);
            }
        }


        /// <summary>
        /// Grouped controls to show or hide specific controls UI in parameter tab
        /// </summary>
        void UpdatePersonalizedGroupControlsStates(bool enableState)
        {
            // Enabling or disabling the panel applies to all the label, unit and coefficient boxes
            // inside it.
            m_PersonalizationPanel.Enabled = enableState;
        }

        void UpdateChannelStates()
        {
            // Each check box mirrors one bit of the PCD flag set. For example, a state of
            // KeypadProtected | ModbusProtected checks only Terminal and Modbus network and clears
            // the other two.
            PersonalisationHMIDataManager.PCDState pcdState = m_PersonalisationParameters.CurrentPCDState;

            if ((pcdState & PersonalisationHMIDataManager.PCDState.KeypadProtected) == PersonalisationHMIDataManager.PCDState.KeypadProtected)
            {
                TerminalCheckBox.Checked = true;
            }
            else
            {
                TerminalCheckBox.Checked = false;
            }

            if ((pcdState & PersonalisationHMIDataManager.PCDState.ModbusProtected) == PersonalisationHMIDataManager.PCDState.ModbusProtected)
            {
                MBNetworkCheckBox.Checked = true;
            }
            else
            {
                MBNetworkCheckBox.Checked = false;
            }

            if ((pcdState & PersonalisationHMIDataManager.PCDState.CANopenProtected) == PersonalisationHMIDataManager.PCDState.CANopenProtected)
            {
                CanOpenCheckBox.Checked = true;
            }
            else
            {
                CanOpenCheckBox.Checked = false;
            }

            if ((pcdState & PersonalisationHMIDataManager.PCDState.CommunicationProtected) == PersonalisationHMIDataManager.PCDState.CommunicationProtected)
            {
                CommunicationCheckBox.Checked = true;
            }
            else
            {
                CommunicationCheckBox.Checked = false;
            }

        }

        void UpdateShowButtonsStates()
        {
            // Show All needs at least one hidden item in the list, and Show needs at least one
            // selected item.
            if (this.m_listVisible.Items.Count > 0)
            {
                this.m_btnShowAll.Enabled = true;

            }
            else
            {
                this.m_btnShowAll.Enabled = false;
            }

            if (this.m_listVisible.SelectedItems.Count > 0)
            {
                m_btnShow.Enabled = true;
            }
            else
            {
                m_btnShow.Enabled = false;
            }
        }

        void OnDataGridViewVisibilityRowStateChanged(Object sender, EventArgs e)
        {
            UpdateShowButtonsStates();
        }

        void OnDataGridViewMyMenuRowStateChanged(Object sender, DataGridViewRowStateChangedEventArgs e)
        {
            UpdateRemoveButtonsStates();
        }

        /// <summary>
        /// On click the show button
        /// call the shownode method to show the each node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnShow(Object sender, EventArgs e)
        {
            // Showing runs in three steps. ShowNode asks the manager to show each selected node
            // and its subtree. RemoveItemsFromVisibileList then takes the now visible nodes out of
            // the list box and clears their RAM hidden attribute. RedrawVisibilityTree finally
            // prunes hiddenList and recolours the tree.
            selectedNodeList.Clear();

            if (m_RootVisibility != null)
            {
                HMINode node = null;

                foreach (object node1 in m_listVisible.SelectedItems)
                {
                    node = node1 as HMINode;
                    ShowNode(node);
                }
                RemoveItemsFromVisibileList(m_RootVisibility);
                RedrawVisibilityTree(m_RootVisibility);
                isPersonalizationDone = true;
                if (this.m_listVisible.Items.Count == 0)
                {
                    this.m_btnShowAll.Enabled = false;
                }
                this.m_btnShow.Enabled = false;
                this.m_btnHideAll.Enabled = true;
            }
        }

        void RemoveItemsFromHiddenList(HMINode node)
        {
            // Removes every hidden entry with the same text, not only this exact node instance.
            hiddenList.RemoveAll(delegate(HMINode matchNode)
            {
                return node.Text == matchNode.Text;
            });
        }

        void ShowNode(HMINode Node)
        {
            // Every hiddenList entry with the same text as the node is shown through the manager,
            // so duplicates by text are shown together.
            hiddenList.FindAll
            (
                delegate(HMINode matchNode)
                {
                    return matchNode.Text == Node.Text;
                }
            ).ForEach
            (
                delegate(HMINode node)
                {
                    m_PersonalisationParameters.Show(node);

                    // After having modified the PSwid in nodes, disable the hide for protected parameters
                    IParameter protectionParameter = null;
                    // Menu (folder) nodes are skipped, so only parameter nodes reach Param.Id. For
                    // those, the parameter named Id + "_Protect" in the protected-parameters group
                    // has its hidden attribute cleared if it was set.
                    if (node.ParamStatusPty.IsMenuItem == false)
                    {
                        if ((protectionParameter = ParameterTool.GetParameter(PersonalisationCte.HMI_PROTECTED_PARAMETERS, node.ParamStatusPty.Param.Id + "_Protect", m_PersonalisationParameters.PMBrick)) != null)
                        {
                            IAttribute isHiddenAttributeForConf0 = protectionParameter.GetAttribute(PersonalisationCte.GetAttributeHidden());
                            if ((bool)isHiddenAttributeForConf0.AsObject() == true)
                            {
                                isHiddenAttributeForConf0.ChangeFrom(this, false);
                            }
                        }
                    }
                }
            );

            // Recursing into children means showing a menu node also shows its whole subtree.
            // DoEvents keeps the window responsive during a long walk but lets other UI events run
            // in the middle of it.
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                Application.DoEvents();
                ShowNode((HMINode)Node.Nodes[i]);
            }
        }

        void RemoveItemsFromVisibileList(HMINode node)
        {
            // A node that is no longer hidden but still has a hiddenList entry with the same text
            // has just been shown. It loses its Hide flag, leaves the list box, gets its RAM
            // hidden attribute cleared and sets showAllFlag so Cancel can undo it.
            if (node.ParamStatusPty.IsHidden() == false)
            {
                if (hiddenList.Find(delegate(HMINode matchNode)
                {
                    return node.Text == matchNode.Text;
                }) != null)
                {
                    node.ParamStatusPty.Hide = false;
                    m_listVisible.Items.Remove(node);
                    HMINodeMadeVisibleHidden(node);
                    showAllFlag = 1;
                }
            }
            // Children are always visited, even when the parent was not changed.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                RemoveItemsFromVisibileList((HMINode)node.Nodes[i]);
            }
        }

        bool IsNodeHidden(HMINode node)
        {
            return !(hiddenList.Find(delegate(HMINode matchNode)
            {
                return node.Text == matchNode.Text;
            }) == null);
        }

        void OnHide(Object sender, EventArgs e)
        {
            HMINode node = null;

            // Works on the node selected in the Visibility tree, because GetSelectedNode follows
            // the active tab. Forbidden nodes are ignored entirely.
            node = GetSelectedNode();
            if (node != null)
            {
                if (false == node.ParamStatusPty.Forbidden)
                {
                    HideNode(node);
                    // A hidden parameter is no longer drawn blue as a My Menu entry. Its ident
                    // stays out of menuParamList until Display rebuilds the list on another My
                    // Menu refresh.
                    if (this.menuParamList.Contains(node.ParamStatusPty.GetHMIIdentName()))
                    {
                        menuParamList.Remove(node.ParamStatusPty.GetHMIIdentName());
                    }
                    // Walks the whole tree from the root, so the list box gains the new hidden
                    // nodes along with any already hidden.
                    AddItemToVisibleList(m_RootVisibility);
                    // With an empty list box, hiddenList is cleared so no stale entries keep nodes
                    // coloured as hidden.
                    if (this.m_listVisible.Items.Count == 0)
                    {
                        this.hiddenList.Clear();
                    }
                    RedrawVisibilityTree(m_RootVisibility);
                    isPersonalizationDone = true;
                    this.m_btnShowAll.Enabled = true;
                    this.m_btnHide.Enabled = false;
                    if (m_listVisible.Items.Count > 0)
                    {
                        this.m_btnHideAll.Enabled = true;
                    }
                    else
                    {
                        this.m_btnHideAll.Enabled = false;
                    }
                }
            }
        }

        bool IsNodeVisible(HMINode node)
        {
            return !((node.ParamStatusPty.IsMenuItem == true) || (node.ParamStatusPty.IsHidden() == true));
        }

        void HideNode(HMINode Node)
        {
            // Only nodes that are not yet hidden are passed to the manager, but children are
            // always visited, so hiding a menu hides every descendant.
            if (Node.ParamStatusPty.IsHidden() == false)
            {
                m_PersonalisationParameters.Hide(Node);
            }

            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                HideNode((HMINode)Node.Nodes[i]);
            }
        }

        void OnShowAll(Object sender, EventArgs e)
        {
            sharedList.Clear();

            if (m_RootVisibility != null)
            {
                // The list box is emptied and the manager shows everything. The tree walk then
                // clears the RAM hidden attributes and Hide flags of nodes that still had
                // hiddenList entries, and sets showAllFlag.
                m_listVisible.Items.Clear();

                m_PersonalisationParameters.ShowAll();

                RemoveItemsFromVisibileList(m_RootVisibility);
                RedrawVisibilityTree(m_RootVisibility);
                isPersonalizationDone = true;

                this.m_btnShowAll.Enabled = false;
                this.m_btnHideAll.Enabled = true;
                this.m_btnShow.Enabled = false;
            }
        }

        void OnHideAll(Object sender, EventArgs e)
        {
            
            // menuParamList is cleared as well, so after Hide All no node is drawn blue in the
            // visibility tree until My Menu is refreshed.
            sharedList.Clear();
            hiddenList.Clear();
            menuParamList.Clear();

            if (m_RootVisibility != null)
            {
                m_listVisible.Items.Clear();

                // After the manager hides everything, AddItemToVisibleList re-reads each node's
                // hidden state and refills the list box and hiddenList.
                m_PersonalisationParameters.HideAll();
                AddItemToVisibleList(m_RootVisibility);
                isPersonalizationDone = true;
                RedrawVisibilityTree(m_RootVisibility);
                hiddenMaxSize = hiddenList.Count;

                this.m_btnShowAll.Enabled = true;
                this.m_btnHideAll.Enabled = false;
            }
        }

        void AddInListItems(HMINode Node)
        {
            if (Node.ParamStatusPty.IsHidden() == true)
            {
                AddItemToVisibleList(Node);
            }
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                Application.DoEvents();
                AddInListItems((HMINode)Node.Nodes[i]);
            }
        }

        public override void BuildLayout(String context)
        {
            // The manager must exist before Clear (which calls its Clear) and before
            // OnInitATV71PersoDatas, which use it throughout. Creating it before base.BuildLayout
            // meets both needs.
            m_PersonalisationParameters = new PersonalisationHMIDataManager(kernel);

            base.BuildLayout(context);

            // Clears the trees and grids before rebuilding, so a second layout pass does not add
            // duplicate nodes or rows.
            Clear();
            OnInitATV71PersoDatas();
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            Cursor = Cursors.Default;

            // Resolves the functions manager for this domain. A missing brick leaves
            // functionManager null, which switches off the message boxes.
            this.functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(String.Format(FUNCTIONS_MANAGER_BRICK_PATH, kernel.DomainId));
        }


        protected override bool ValidateDialog()
        {
            if (ParentForm != null)
            {
                ParentForm.Cursor = Cursors.WaitCursor;
            }

            result = true;

            // Ok is recorded before any checks. A No answer below still returns false, and the
            // result flag then stops CloseDialogBox from closing.
            Result[0] = (int)ModalResult.mrOk;

            // When some personalised parameters are not validated, the user must confirm. Yes
            // continues the apply. No cancels it and keeps the dialog open.
            if (!m_PersonalisationParameters.IsAllPersonalizedParametersAreValidated())
            {
                MsgConf confirmation = new MsgConf();
                confirmation.title = Properties.Resources.PARAMETER_PERSONALIZATION;
                confirmation.iconType = MsgIco.ICO_ERROR;
                confirmation.buttonsList = MsgStyle.MB_YESNO;

                List<String> strMsg = new List<string>();

                strMsg.Add(Properties.Resources.ALL_ARE_NOT_VALIDATED);

                if (functionManager != null)
                {
                    MsgBt response = functionManager.DisplayMessageDialogBox(confirmation, strMsg);
                    if (response == MsgBt.MBR_NO)
                    {
                        result = false;
                        return result;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            // Cancel is disabled while the parameters are written and re-enabled once Apply
            // returns.
            this.CommandBar.buttonCancel.Enabled = false;

            // The update runs on a separate thread, but Join blocks the UI thread until it
            // finishes, so the work is still done before the Visibility tree is re-attached and
            // Apply runs.
            Thread UpdatePersonalizedParamsThread = new Thread(new ThreadStart(UpdatePersonalizedParameters));
            UpdatePersonalizedParamsThread.Start();
            UpdatePersonalizedParamsThread.Join();

            // Re-attaches the visibility root to its own tree view, detaching it first from
            // whichever tab's tree holds it.
            m_RootVisibility.Remove();
            m_treeHMIVisibility.Nodes.Add(m_RootVisibility);//while applying the tree visibility is not appended back

            // Commits the manager's changes. The flag tells Apply whether anything was
            // personalised in this session.
            m_PersonalisationParameters.Apply(isPersonalizationDone);
            showAllFlag = 0;

            this.CommandBar.buttonCancel.Enabled = true;

            if (ParentForm != null)
            {
                ParentForm.Cursor = Cursors.Default;
            }
            return true;
        }

        void UpdatePersonalizedParameters()
        {
            m_PersonalisationParameters.UpdatePersonalizedParameters();
        }

        protected override void CloseDialogBox()
        {
            // Closes only when the last validation was not refused. Otherwise it resets the flag
            // so the next close request works.
            if (result)
                base.CloseDialogBox();
            else
                result = true;

            isVisibilityTreeLoaded = false;
        }

        protected override void CancelOrCloseDialog()
        {
            // If any node was made visible since the last apply, every parameter node in the
            // visibility tree is marked hidden again and its configuration HMI hidden attribute is
            // set, before Cancel is reported.
            if (showAllFlag == 1)
            {
                showAllFlag = 0;
                CancelShowAllOp(m_RootVisibility);
            }

            Result[0] = (int)ModalResult.mrCancel;
        }

        void CancelShowAllOp(HMINode node)
        {
            // Menu nodes are skipped and only parameter nodes are changed. This applies to every
            // parameter node in the subtree, whether or not it was hidden before the show
            // operation.
            if (node.ParamStatusPty.IsMenuItem == false)
            {
                string id = node.ParamStatusPty.Param.Id;

                node.ParamStatusPty.Hide = true;

                // The hidden attribute is written only when the configuration HMI parameter with
                // this id exists. The node's own Hide flag is set in either case.
                IParameter configurationHmiMotor = ParameterTool.GetParameter(PersonalisationCte.GetConfigurationHMI(), id, m_PersonalisationParameters.PMBrick);
                if (configurationHmiMotor != null)
                {//set hide attribute
                    IAttribute isHiddenAttributeForConf0 = configurationHmiMotor.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    isHiddenAttributeForConf0.ChangeFrom(this, true);
                }
            }

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                CancelShowAllOp((HMINode)node.Nodes[i]);
            }
        }

        void Clear()
        {
            // Only the Conf0 grid is cleared here. The other two configuration grids are cleared
            // in OnInitATV71PersoDatas before Display fills them.
            m_treeHMIVisibility.Nodes.Clear();

            m_treeHMIMyMenu.Nodes.Clear();

            m_treeHMIParameters.Nodes.Clear();

            m_dataGridViewMyMenuConf0.Rows.Clear();

            m_listVisible.Items.Clear();

            m_dataGridViewParameters.Rows.Clear();

            if (m_PersonalisationParameters != null)
            {
                m_PersonalisationParameters.Clear();
            }
        }

        bool IsMyMenuTabActive()
        {
            if (this.m_tabPersonalisation.SelectedIndex == 0)
            {
                return true;
            }

            return false;
        }

        HMINode GetSelectedNode()
        {
            HMINode node = null;
            // Picks the tree of the active tab by comparing tab names. The cast assumes every node
            // in these trees is an HMINode.
            if (m_tabPersonalisation.SelectedTab.Name.Equals(this.m_tabMyMenu.Name))
            {
                node = (HMINode)m_treeHMIMyMenu.SelectedNode;
            }
            else if (m_tabPersonalisation.SelectedTab.Name.Equals(this.m_tabVisibility.Name))
            {
                node = (HMINode)m_treeHMIVisibility.SelectedNode;
            }
            else if (m_tabPersonalisation.SelectedTab.Name.Equals(this.m_tabParameters.Name))
            {
                node = (HMINode)m_treeHMIParameters.SelectedNode;
            }
            return node;
        }

        HMIData GetSelectedParameter()
        {
            HMINode node = null;
            if ((node = GetSelectedNode()) != null)
            {
                return node.ParamStatusPty;
            }
            else
            {
                return null;
            }
        }

        List<int> GetSelectedList(DataGridView gridView)
        {
            List<int> selectedNodes = new List<int>();

            // Turns each selected row's rank text into a 0-based index, in SelectedRows order. For
            // example, rows ranked "3" and "5" give [2, 4]. The rank cells are always written as
            // integer text by the code, so Parse succeeds.
            for (int i = 0; i < gridView.SelectedRows.Count; i++)
            {
                Int16 selectedID = Int16.Parse(gridView.SelectedRows[i].Cells[cteRankColumnPos].Value.ToString());
                selectedNodes.Add(--selectedID);
            }

            return selectedNodes;
        }

        List<int> GetSelectedListFromParameterTabTargetZone()
        {
            List<int> selectedNodes = new List<int>();

            for (int i = 0; i < m_dataGridViewParameters.SelectedRows.Count; i++)
            {
                Int16 selectedID = Int16.Parse(m_dataGridViewParameters.SelectedRows[i].Cells[cteRankColumnPos].Value.ToString());
                selectedNodes.Add(--selectedID);
            }

            return selectedNodes;
        }

        /// <summary>
        /// Adds the nodes to the visibility
        /// </summary>
        /// <param name="node"></param>
        void AddItemToVisibleList(HMINode node)
        {
            // Each node's Hide flag is first recomputed from its RAM hidden attribute and own
            // flag, so state changed outside this tab is picked up before the list box is filled.
            node.ParamStatusPty.Hide = IsHMINodeHidden(node);


            if (node.ParamStatusPty.IsHidden() == true)
            {

                // The list box gets a node only when no entry with the same text is already in
                // hiddenList. hiddenList gets every hidden node, duplicates included.
                if (hiddenList.Find(delegate(HMINode matchNode)
                {
                    return node.Text == matchNode.Text;
                }) == null)
                {
                    m_listVisible.Items.Add(node);
                }
                hiddenList.Add(node);
            }

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                AddItemToVisibleList((HMINode)node.Nodes[i]);
            }
            hiddenMaxSize = hiddenList.Count;
        }

        bool IsHMINodeHidden(HMINode node)
        {
            bool bCheck = false;
            // Parameter nodes count as hidden when the RAM group's parameter with the same id has
            // its hidden attribute set, or when the node's own flag is set. If that RAM parameter
            // is missing the result is false, even with the own flag set. Menu nodes use only
            // their own flag.
            if (!node.ParamStatusPty.IsMenuItem)
            {
                string name = node.ParamStatusPty.Param.Id;

                IParameter ram = ParameterTool.GetParameter("RAM", name, m_PersonalisationParameters.PMBrick);

                if (ram != null)
                {
                    IAttribute isHiddenAttribute = ram.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    bCheck = isHiddenAttribute.AsBoolean() | node.ParamStatusPty.IsHidden();
                }

            }
            else
            {
                bCheck = node.ParamStatusPty.IsHidden();
            }

            return bCheck;
        }

        void HMINodeMadeVisibleHidden(HMINode node)
        {
            // Clears the hidden attribute of the parameter with this id in the RAM group. Menu
            // nodes have no parameter and are left unchanged.
            if (!node.ParamStatusPty.IsMenuItem)
            {
                string id = node.ParamStatusPty.Param.Id;

                IParameter ram = ParameterTool.GetParameter("RAM", id, m_PersonalisationParameters.PMBrick);
                if (ram != null)
                {
                    IAttribute isHiddenAttribute = ram.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    isHiddenAttribute.ChangeFrom(this, false);
                }
            }
        }

        Font NewFont(Font Source, FontStyle Style)
        {
            return new Font(Source, Style);
        }

        void UpdateMyMenuNodeFont(HMINode Node, bool bRecursive)
        {
            HMINode currentNode = null;
            string ident = Node.ParamStatusPty.GetHMIIdentName();

            // A node whose text contains "LAC" has its text cleared, and both its parent and the
            // node itself are detached from the tree. The method still runs on the detached node
            // and its children afterwards.
            if (Node.Text.Contains("LAC"))
            {
                Node.Text = string.Empty;
                Node.Parent.Remove();
                Node.Remove();
            }

            // After the loop, the Hide flag is true only when some hidden entry has the same
            // ident. Each non-matching entry before a match sets it to false, and a match sets it
            // to true and stops. With no hidden entries at all, any leftover hidden flag is
            // cleared.
            if (this.hiddenList.Count != 0)
            {
                foreach (HMINode hideNode in this.hiddenList)
                {
                    if (hideNode.ParamStatusPty.GetHMIIdentName().Equals(ident))
                    {
                        Node.ParamStatusPty.Hide = true;
                        break;
                    }
                    else
                    {
                        Node.ParamStatusPty.Hide = false;
                    }
                }
            }
            else
            {//When no nodes are hidden
                if (Node.ParamStatusPty.IsHidden())
                {
                    Node.ParamStatusPty.Hide = false;
                }
            }

            // Colour precedence: a My Menu entry is blue bold italic, otherwise a hidden node is
            // gray bold italic, otherwise the node is black and bold for menus or regular for
            // parameters.
            if (IsInMyMenu(Node.ParamStatusPty))
            {
                Node.NodeFont = itallicNodeFont;
                Node.ForeColor = Color.Blue;
            }
            else if ((Node.ParamStatusPty.IsHidden()) || (IsHMINodeHidden(Node)))
            {
                Node.NodeFont = itallicNodeFont;
                Node.ForeColor = Color.Gray;
            }
            else
            {
                if (Node.ParamStatusPty.IsMenuItem)
                {
                    Node.NodeFont = regularMenuFont;
                }
                else
                {
                    Node.NodeFont = regularNodeFont;
                }
                Node.ForeColor = Color.Black;
            }
            if (bRecursive)
            {
                for (int i = 0; i < Node.Nodes.Count; i++)
                {
                    currentNode = (HMINode)Node.Nodes[i];
                    UpdateMyMenuNodeFont(currentNode, bRecursive);
                }
            }
        }

        void m_treeHMIVisibility_FontChanged(object sender, EventArgs e)
        {
            // Rebuilds the three fonts from the new font so nodes keep matching the tree's size
            // and family.
            itallicNodeFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Bold | FontStyle.Italic);
            regularNodeFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Regular);
            regularMenuFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Bold);
        }

        bool IsInMyMenu(HMIData hmiData)
        {
            // Searches only the My Menu list of the item's own configuration, so an entry in Conf1
            // does not count for the same parameter under Conf0.
            HMIData d = m_PersonalisationParameters.GetMyMenuList(hmiData.ParentName).Find(delegate(HMIData data)
            {
                return data.IsSameIdent(hmiData.GetIdentName());

            });

            return !(d == null);
        }

        void UpdateFontOfParameterTabTreeViewNodes(HMINode Node, bool bRecursive)
        {
            HMINode currentNode = null;

            // Parameters already personalised are bold italic green. Everything else is black,
            // bold for menus and regular otherwise. Bold italic and regular node fonts are created
            // anew for each node from the visibility tree font.
            if (IsNodeIsAlreadyPersonalized(Node.ParamStatusPty))
            {
                Node.NodeFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Bold | FontStyle.Italic);
                Node.ForeColor = Color.Green;
                Node.BackColor = Color.White;
            }
            else
            {
                if (Node.ParamStatusPty.IsMenuItem)
                {
                    Node.NodeFont = regularMenuFont;
                }
                else
                {
                    Node.NodeFont = NewFont(m_treeHMIVisibility.Font, FontStyle.Regular);
                }
                Node.ForeColor = Color.Black;
                Node.BackColor = Color.White;
            }
            if (bRecursive)
            {
                for (int i = 0; i < Node.Nodes.Count; i++)
                {
                    Application.DoEvents();
                    currentNode = (HMINode)Node.Nodes[i];
                    UpdateFontOfParameterTabTreeViewNodes(currentNode, bRecursive);
                }
            }
        }

        bool IsNodeIsAlreadyPersonalized(HMIData hMIData)
        {
            bool bResult = false;

            // Menu nodes have no parameter and are never personalised. For parameters, the
            // "mbAddress" attribute is compared with each personalised entry's ParamAddress, and
            // the first match returns true.
            if (hMIData.Param != null)
            {
                IParameter param = hMIData.Param;
                IExtendedAttribute secVal = param.GetAttribute("mbAddress");
                int paramaterMBAdressId = Convert.ToInt32(secVal.AsObject());
                foreach (KeyValuePair<string, ParameterPersonalizationDetails> kp in m_PersonalisationParameters.PersonalizedParamDico)
                {
                    if (kp.Value.ParamAddress == paramaterMBAdressId)
                    {
                        bResult = true;
                        return bResult;
                    }
                }
            }

            return bResult;
        }

        bool IsNodeIsAlreadyPersonalized(string nodeText)
        {
            bool bResult = false;

            foreach(KeyValuePair<string, ParameterPersonalizationDetails> kp in m_PersonalisationParameters.PersonalizedParamDico)
            {
                // Takes the node text up to two characters before the first "(" and compares it
                // with each ParamId. For example, "ABC (text)" gives "ABC", since the space before
                // the bracket is dropped too.
                if (nodeText.Substring(0, nodeText.IndexOf("(") - 1) == kp.Value.ParamId)
                {
                    bResult = true;
                    return bResult;
                }
            }

            return bResult;
        }

        void UpdateVisibilityFontNode(HMINode Node, bool bRecursive)
        {
            HMINode currentNode = null;
            // Colour precedence on the Visibility tab: a hidden parameter is gray, otherwise an
            // ident found in menuParamList is blue, otherwise the node is black. A hidden menu
            // node is not grayed itself, but its hidden state is passed on to its children below.
            if ((Node.ParamStatusPty.IsHidden() && !Node.ParamStatusPty.IsMenuItem))
            {
                Node.NodeFont = itallicNodeFont;
                Node.ForeColor = Color.Gray;
            }
            else if (menuParamList.Contains(Node.ParamStatusPty.GetHMIIdentName()))
            {
                Node.NodeFont = itallicNodeFont;
                Node.ForeColor = Color.Blue;
            }
            else
            {
                if (Node.ParamStatusPty.IsMenuItem)
                {
                    Node.NodeFont = regularMenuFont;
                }
                else
                {
                    Node.NodeFont = regularNodeFont;
                }
                Node.ForeColor = Color.Black;
            }
            if (bRecursive)
            {
                for (int i = 0; i < Node.Nodes.Count; i++)
                {
                    Application.DoEvents();
                    currentNode = (HMINode)Node.Nodes[i];
                    // Children of a hidden node are marked hidden before they are drawn, so a
                    // hidden menu grays out its whole subtree.
                    if (Node.ParamStatusPty.IsHidden())
                    {
                        currentNode.ParamStatusPty.Hide = true;
                    }
                    UpdateVisibilityFontNode(currentNode, bRecursive);
                }
            }
        }

        void OnTabPersonalisationSelected(Object sender, TabControlEventArgs e)
        {
            // All three branches first detach their tree's root with Remove and then add it again.
            // The same node objects are reused, and a TreeNode that is still in another tree
            // cannot be added.
            if (m_tabPersonalisation.SelectedTab.Name.Equals(m_tabMyMenu.Name))
            {
                if (myMenurootNodes != null)
                {

                    foreach (HMINode rootNode in myMenurootNodes)
                    {
                        rootNode.Remove();
                        this.m_treeHMIMyMenu.Nodes.Add(rootNode);
                    }
                    foreach (HMINode rootNode in myMenurootNodes)
                    {
                        RedrawMyMenuTree(rootNode, true);
                    }
                    foreach (KeyValuePair<string, DataGridView> kp in dataGridListMyMenu)
                    {
                        // The grids are cleared and refilled from the manager so reorders,
                        // removals and hides done elsewhere show up. Display appends to
                        // menuParamList without clearing it first.
                        kp.Value.Rows.Clear();
                    }
                    Display(m_PersonalisationParameters.GetMyMenuList());
                    myMenurootNodes[0].ExpandAll();
                    m_treeHMIMyMenu.SelectedNode = myMenurootNodes[0];

                    m_dataGridViewMyMenuConf0.ClearSelection();
                    m_dataGridViewMyMenuConf1.ClearSelection();
                    m_dataGridViewMyMenuConf2.ClearSelection();
                    this.m_btnRemove.Enabled = false;
                    UpdateRemoveButtonsStates();
                }
            }
            else if (m_tabPersonalisation.SelectedTab.Name.Equals(m_tabVisibility.Name))
            {
                if ((m_RootVisibility != null) && (myMenurootNodes != null))
                {

                    // Rebuilds the hidden state from scratch: the list box and hiddenList are
                    // emptied, the root's Hide flag is set if the root is hidden, and the whole
                    // tree is walked again.
                    m_RootVisibility.Remove();
                    m_treeHMIVisibility.Nodes.Add(m_RootVisibility);
                    m_listVisible.Items.Clear();
                    hiddenList.Clear();

                    if (IsHMINodeHidden(m_RootVisibility))
                    {
                        m_RootVisibility.ParamStatusPty.Hide = IsHMINodeHidden(m_RootVisibility);
                    }
                    AddItemToVisibleList(m_RootVisibility);
                    RedrawVisibilityTree(m_RootVisibility);
                    m_RootVisibility.ExpandAll();
                    UpdateShowButtonsStates();
                    // Hide All is offered only when nothing is hidden yet, and Hide waits for a
                    // node to be selected.
                    if (hiddenList.Count > 0)
                    {
                        this.m_btnHideAll.Enabled = false;
                    }
                    else
                    {
                        this.m_btnHideAll.Enabled = true;
                    }
                    this.m_btnHide.Enabled = false;
                    isVisibilityTreeLoaded = true;
                }
            }
            else if (m_tabPersonalisation.SelectedTab.Name.Equals(m_tabParameters.Name))
            {
                if (m_RootParameters != null)
                {
                    // The grid is refilled from the personalised dictionary and the first row is
                    // selected, then the tree is recoloured and the buttons updated.
                    m_RootParameters.Remove();
                    m_treeHMIParameters.Nodes.Add(m_RootParameters);
                    m_dataGridViewParameters.Rows.Clear();
                    m_RootParameters.ExpandAll();
                    m_treeHMIParameters.SelectedNode = m_RootParameters;
                    FillTargetZoneOfParameterTab();
                    RedrawParameterTabTree(m_RootParameters, true);
                    UpdateButtonsStatesInParametersTab();
                }
            }
        }

        void OnAfterSelectTreeVisibility(Object sender, TreeViewEventArgs e)
        {
            UpdateVisibilitySelectedNodeStatus();
        }

        void OnNodeVisibilityMouseClick(Object sender, TreeNodeMouseClickEventArgs e)
        {
            UpdateVisibilitySelectedNodeStatus();
        }

        void UpdateVisibilitySelectedNodeStatus()
        {
            // Hide is enabled only for a selected parameter node that is neither hidden nor
            // forbidden. Menu nodes can still be hidden with Hide All.
            HMINode node = GetSelectedNode();
            if (node != null)
            {
                if ((node.ParamStatusPty.IsHidden() == false) && (false == node.ParamStatusPty.Forbidden) && node.ParamStatusPty.IsMenuItem == false)
                {
                    m_btnHide.Enabled = true;
                }
                else
                {
                    m_btnHide.Enabled = false;
                }
            }
            else
            {
                m_btnHide.Enabled = false;
            }
        }

        public static ModalResult ShowModal(ArchitectureLayer.Architecture.IKernel kernel, Object[] userData)
        {
            // Opens the screen through the functions manager. The first element of the returned
            // array is converted to ModalResult. No manager or an empty result gives mrNone, and
            // any exception gives mrError.
            ModalResult result = ModalResult.mrNone;
            try
            {
                FunctionsManagerBrick f = DeviceTool.GetFunctionsManager(kernel);
                if (f != null)
                {
                    Object[] res = f.DisplayComplexDialogBox(m_strScreenIdent, userData);
                    if ((res != null) && (res.Length > 0))
                    {
                        result = (ModalResult)res[0];
                    }
                }
            }
            catch (Exception)
            {
                result = ModalResult.mrError;
            }
            return result;
        }

        private void ATV32PersonalisationScreen_Load(object sender, EventArgs e)
        {
            sharedList.Clear();
            hiddenList.Clear();
        }

        /// <summary>
        /// Checkbox click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCheckBox_Click(object sender, EventArgs e)
        {
            // The flag set is rebuilt from all four boxes on every click instead of toggling one
            // bit. For example, with Terminal and CANopen checked the state becomes
            // KeypadProtected | CANopenProtected, and it is stored on the manager.
            PersonalisationHMIDataManager.PCDState tempPCDState = PersonalisationHMIDataManager.PCDState.None;

            if (CommunicationCheckBox.Checked)
            {
                tempPCDState |= PersonalisationHMIDataManager.PCDState.CommunicationProtected;
            }

            if (TerminalCheckBox.Checked)
            {
                tempPCDState |= PersonalisationHMIDataManager.PCDState.KeypadProtected;
            }

            if (MBNetworkCheckBox.Checked)
            {
                tempPCDState |= PersonalisationHMIDataManager.PCDState.ModbusProtected;
            }

            if (CanOpenCheckBox.Checked)
            {
                tempPCDState |= PersonalisationHMIDataManager.PCDState.CANopenProtected;
            }

            m_PersonalisationParameters.CurrentPCDState = tempPCDState;
        }

        void m_btnDefaultParameters_Click(object sender, EventArgs e)
        {
            int nRank = 0;

            // Acts on the first selected row. Its rank minus one is the position used to find the
            // HMIData in the personalised list.
            if (m_dataGridViewParameters.SelectedRows.Count > 0)
            {
                nRank = Int16.Parse(m_dataGridViewParameters.SelectedRows[0].Cells[cteRankColumnPos].Value.ToString());

                foreach (HMIData data in m_PersonalisationParameters.GetPersonalizedParametersList())
                {
                    if (data.GetMyMenuPos() == (nRank - 1))
                    {
                        IParameter param = data.Param;
                        // The parameter's "mbAddress" attribute, as text, is the key into
                        // PersonalizedParamDico. Nothing is reset when the parameter has no entry
                        // there.
                        IExtendedAttribute secVal = param.GetAttribute("mbAddress");
                        int paramaterMBAdressId = Convert.ToInt32(secVal.AsObject());
                        if (m_PersonalisationParameters.PersonalizedParamDico.ContainsKey(paramaterMBAdressId.ToString()))
                        {
                            txtShortLabelParameter.Text = data.GetShortLabel();
                            txtUnitParameter.Text = data.GetUnitLabel();

                            // Current and result are set to the factory value. Boolean parameters
                            // instead get blank coefficient and value boxes, because no scaling
                            // applies to them.
                            string factoryValue = data.GetParameterFactoryValue(kernel).ToString();
                            if (data.IsBooleanType())
                            {
                                txtCurrentInternalValue.Text = "";
                                txtResultParameter.Text = "";
                                txtDividerCoefficient.Text = "";
                                txtMultiplierCoefficient.Text = "";
                                txtOffsetCoefficient.Text = "";
                            }
                            else
                            {
                                txtCurrentInternalValue.Text = factoryValue;
                                txtResultParameter.Text = factoryValue;
                                txtDividerCoefficient.Text = DIVIDER_DEFAULT_VALUE.ToString();
                                txtMultiplierCoefficient.Text = MULTIPLIER_DEFAULT_VALUE.ToString();
                                txtOffsetCoefficient.Text = OFFSET_DEFAULT_VALUE.ToString();
                            }

                            m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].CustomizedPrmLabel = txtShortLabelParameter.Text;
                            m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].CustomizedPrmUint = txtUnitParameter.Text;

                            int currentValue;
                            // The current value is stored only when the text parses as an integer.
                            // For example, "12.5" or a blank boolean field leaves the stored
                            // current value as it was.
                            if (int.TryParse(txtCurrentInternalValue.Text, out currentValue))
                            {
                                m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].ParameterCurrentValue = currentValue;
                            }

                            // The stored coefficients are reset to 1, 1 and 0 even for boolean
                            // parameters, and the validated flag is not changed.
                            m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].Divider = DIVIDER_DEFAULT_VALUE;
                            m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].Multiplier = MULTIPLIER_DEFAULT_VALUE;
                            m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].Offset = OFFSET_DEFAULT_VALUE;
                            break;
                        }
                    }
                }
            }
        }

        void m_btnValidateParameters_Click(object sender, EventArgs e)
        {
            int nRank = 0;
            UInt16 divider = DIVIDER_DEFAULT_VALUE;
            UInt16 multiplier = MULTIPLIER_DEFAULT_VALUE;
            double offset = 0;

            int InvalidText = 0;

            if (m_dataGridViewParameters.SelectedRows.Count > 0)
            {
                // The byte counts use ASCII encoding, which produces one byte per ordinary
                // character. The length limits of 13 and 3 therefore act as character limits for
                // plain text.
                int customShortLabelBytes = (System.Text.Encoding.ASCII.GetByteCount(txtShortLabelParameter.Text));
                int customUnitBytes = (System.Text.Encoding.ASCII.GetByteCount(txtUnitParameter.Text));

                // Same lookup as the Default button: the first selected row's rank minus one is
                // the personalised position to validate.
                nRank = Int16.Parse(m_dataGridViewParameters.SelectedRows[0].Cells[cteRankColumnPos].Value.ToString());

                foreach (HMIData data in m_PersonalisationParameters.GetPersonalizedParametersList())
                {
                    if (data.GetMyMenuPos() == (nRank - 1))
                    {
                        IParameter param = data.Param;
                        defaultShortLabel = data.GetShortLabel();
                        defaultUnitLabel = data.GetUnitLabel();

                        IExtendedAttribute secVal = param.GetAttribute("mbAddress");

                        int paramaterMBAdressId = Convert.ToInt32(secVal.AsObject());

                        MsgConf confirmation = new MsgConf();
                        confirmation.title =  Properties.Resources.PARAMETER_PERSONALIZATION;

                        List<String> strMsg = new List<string>();

                        string ShortLabel = txtShortLabelParameter.Text;
                        string Unitlabel = txtUnitParameter.Text;

                        //To find alphanumeric

                        if (!string.IsNullOrEmpty(ShortLabel))
                        {
                            // Every character of the label must be a letter, a digit or one of the
                            // manager's keyCharacters. One bad character marks the whole
                            // validation as failed.
                            foreach (char c in ShortLabel)
                            {
                                if ((!Char.IsLetterOrDigit(c)) && (!m_PersonalisationParameters.keyCharacters.Contains(c.ToString())))
                                {
                                    InvalidText = 1;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(Unitlabel))
                        {
                            // Unit characters are checked only when the unit has at most three
                            // characters. Longer units are handled by the length rule below.
                            if (Unitlabel.Length <= NumberOfBytesForUnitLabel)
                            {
                                foreach (char c in Unitlabel)
                                {
                                    if ((!Char.IsLetterOrDigit(c)) && (!m_PersonalisationParameters.keyCharacters.Contains(c.ToString())))
                                    {
                                        InvalidText = 1;
                                    }
                                }
                            }
                        }

                        if ((customShortLabelBytes > NumberOfBytesForShortLabel) || (customUnitBytes > NumberOfBytesForUnitLabel))
                        {
                            // Since && binds tighter than ||, this fails when the short label is
                            // over 13 characters and differs from its default, or when the unit is
                            // over 3 characters, differs from its default and is neither a
                            // standard unit nor a key character. For example, a 5-character unit
                            // listed in standardUnits passes.
                            if ((ShortLabel.Length > NumberOfBytesForShortLabel) && (!defaultShortLabel.Equals(ShortLabel)) || (Unitlabel.Length > NumberOfBytesForUnitLabel) && (!defaultUnitLabel.Equals(Unitlabel))
                                   && (!m_PersonalisationParameters.standardUnits.Contains(Unitlabel)) && (!m_PersonalisationParameters.keyCharacters.Contains(Unitlabel)))

                            {
                                InvalidText = 1;
                            }
                        }

                        if (m_PersonalisationParameters.PersonalizedParamDico.ContainsKey(paramaterMBAdressId.ToString()))
                        {
                            ParameterPersonalizationDetails detOfPersParams = m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()];
                            int currentValue = detOfPersParams.ParameterCurrentValue;

                            // Each coefficient is parsed and range-checked separately, and valid
                            // ones are written into the details at once. If the divider passes but
                            // the multiplier fails, the new divider is kept even though validation
                            // fails.
                            if (!data.IsBooleanType())
                            {
                                if (UInt16.TryParse(txtDividerCoefficient.Text, out divider))
                                {
                                    if ((divider >= DIVIDER_MINVALUE) && (divider <= DIVIDER_MAXVALUE))
                                    {
                                        detOfPersParams.Divider = divider;
                                    }
                                    else
                                    {
                                        InvalidText = 1;
                                    }
                                }
                                else
                                {
                                    InvalidText = 1;
                                }

                                if (UInt16.TryParse(txtMultiplierCoefficient.Text, out multiplier))
                                {
                                    if ((multiplier >= MULTIPLIER_MINVALUE) && (multiplier <= MULTIPLIER_MAXVALUE))
                                    {
                                        detOfPersParams.Multiplier = multiplier;
                                    }
                                    else
                                    {
                                        InvalidText = 1;
                                    }
                                }
                                else
                                {
                                    InvalidText = 1;
                                }

                                if (double.TryParse(txtOffsetCoefficient.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out offset))
                                {
                                    if ((offset >= OFFSET_MINVALUE) && (offset <= OFFSET_MAXVALUE))
                                    {
                                        detOfPersParams.Offset = offset;
                                    }
                                    else
                                    {
                                        InvalidText = 1;
                                    }
                                }
                                else
                                {
                                    InvalidText = 1;
                                }
                            }
                            // On failure the boxes are reset from the stored details and the entry
                            // is marked not validated. The reset happens only when the message
                            // could be shown, and the break skips the success message.
                            if (InvalidText == 1)
                            {
                                confirmation.iconType = MsgIco.ICO_ERROR;
                                confirmation.buttonsList = MsgStyle.MB_OK;
                                strMsg.Add(Properties.Resources.PARAM_VALIDATION_FAILED);
                                if (functionManager != null)
                                {
                                    functionManager.DisplayMessageDialogBox(confirmation, strMsg);
                                    if (detOfPersParams.CustomizedPrmLabel == "")
                                    {
                                        txtShortLabelParameter.Text = defaultShortLabel;
                                    }
                                    else
                                    {
                                        txtShortLabelParameter.Text = detOfPersParams.CustomizedPrmLabel.ToString();
                                    }

                                    txtUnitParameter.Text = detOfPersParams.CustomizedPrmUint.ToString();
                                    txtDividerCoefficient.Text = detOfPersParams.Divider.ToString();
                                    txtMultiplierCoefficient.Text = detOfPersParams.Multiplier.ToString();
                                    txtOffsetCoefficient.Text = detOfPersParams.Offset.ToString();
                                    txtResultParameter.Text = detOfPersParams.ParamResultValue.ToString();
                                }
                                detOfPersParams.IsValidated = false;
                                break;
                            }
                        }
                        // Reached when validation passed, or when the parameter has no details
                        // entry. In that second case the key check below does nothing.
                        confirmation.iconType = MsgIco.ICO_INFO;
                        confirmation.buttonsList = MsgStyle.MB_OK;
                        strMsg.Clear();
                        strMsg.Add(Properties.Resources.PARAM_VALIDATED);
                        if (m_PersonalisationParameters.PersonalizedParamDico.ContainsKey(paramaterMBAdressId.ToString()))
                        {
                            // Recomputes the result from the current value box and the stored
                            // coefficients, marks the entry validated and shows the confirmation.
                            UpdateParameterResultValue();
                            m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId.ToString()].IsValidated = true;
                            if (functionManager != null)
                            {
                                functionManager.DisplayMessageDialogBox(confirmation, strMsg);
                            }
                            break;
                        }
                    }
                }
                isPersonalizationDone = true;
            }
        }

        void OnParameterGridViewRowSelect(Object sender, DataGridViewCellEventArgs e)
        {
            OnSelectionOfRowInParameterDatagridView();
        }

        void OnParameterGridViewRowSelect(Object sender, EventArgs e)
        {
            OnSelectionOfRowInParameterDatagridView();
        }

        void OnSelectionOfRowInParameterDatagridView()
        {
            int nRank = 0;
            if (m_dataGridViewParameters.SelectedRows.Count > 0)
            {
                // Maps the selected rank to a personalised position, finds that parameter and its
                // details by address, and copies them into the panel. With nothing selected the
                // panel is left as it is.
                nRank = Int16.Parse(m_dataGridViewParameters.SelectedRows[0].Cells[cteRankColumnPos].Value.ToString());

                foreach (HMIData data in m_PersonalisationParameters.GetPersonalizedParametersList())
                {
                    if (data.GetMyMenuPos() == (nRank - 1))
                    {
                        string paramaterMBAdressId = data.GetParameterAddress().ToString();

                        if (m_PersonalisationParameters.PersonalizedParamDico.ContainsKey(paramaterMBAdressId))
                        {
                            ParameterPersonalizationDetails detOfPersParams = m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId];

                            // An empty customised label means none was set, so the parameter's own
                            // short label is shown instead.
                            if (detOfPersParams.CustomizedPrmLabel == "")
                            {
                                txtShortLabelParameter.Text = data.GetShortLabel();
                            }
                            else
                            {
                                txtShortLabelParameter.Text = detOfPersParams.CustomizedPrmLabel;
                            }
                            txtUnitParameter.Text = detOfPersParams.CustomizedPrmUint;
                            // Boolean parameters have no scaling, so their unit, coefficient and
                            // value boxes are blanked and disabled. Other parameters get the boxes
                            // enabled and filled from the stored details.
                            if (data.IsBooleanType())
                            {
                                txtDividerCoefficient.Text = "";
                                txtMultiplierCoefficient.Text = "";
                                txtOffsetCoefficient.Text = "";
                                txtResultParameter.Text = "";
                                txtCurrentInternalValue.Text = "";

                                txtUnitParameter.Enabled = false;
                                txtDividerCoefficient.Enabled = false;
                                txtMultiplierCoefficient.Enabled = false;
                                txtOffsetCoefficient.Enabled = false;
                                txtResultParameter.Enabled = false;
                                txtCurrentInternalValue.Enabled = false;

                            }
                            else
                            {
                                txtUnitParameter.Enabled = true;
                                txtDividerCoefficient.Enabled = true;
                                txtMultiplierCoefficient.Enabled = true;
                                txtOffsetCoefficient.Enabled = true;
                                txtResultParameter.Enabled = true;
                                txtCurrentInternalValue.Enabled = true;

                                txtDividerCoefficient.Text = detOfPersParams.Divider.ToString();
                                txtMultiplierCoefficient.Text = detOfPersParams.Multiplier.ToString();
                                txtOffsetCoefficient.Text = detOfPersParams.Offset.ToString();
                                txtResultParameter.Text = detOfPersParams.ParamResultValue.ToString();
                                txtCurrentInternalValue.Text = detOfPersParams.ParameterCurrentValue.ToString();
                            }
                            break;
                        }
                    }
                }
            }
        }

        void UpdateParameterResultValue()
        {
            int nRank = 0;
            UInt16 divider = DIVIDER_DEFAULT_VALUE;
            UInt16 multiplier = MULTIPLIER_DEFAULT_VALUE;
            double offset = 0;

            if (m_dataGridViewParameters.SelectedRows.Count > 0)
            {
                // Only the first selected row is used. Its rank minus one selects the personalised
                // parameter whose result is recomputed.
                nRank = Int16.Parse(m_dataGridViewParameters.SelectedRows[0].Cells[cteRankColumnPos].Value.ToString());

                foreach (HMIData data in m_PersonalisationParameters.GetPersonalizedParametersList())
                {
                    if (data.GetMyMenuPos() == (nRank - 1))
                    {
                        string paramaterMBAdressId = data.GetParameterAddress().ToString();

                        // The interpreter is fetched once from the active parameter set and kept
                        // for later calls.
                        if (atv71Interpreter == null)
                        {
                            atv71Interpreter = m_PersonalisationParameters.Atv71PmBrick.ActiveGP.ps2Interpreter;
                        }
                        int dec = atv71Interpreter.GetParameterNumberOfDecimal(data.Param.Id);

                        if (m_PersonalisationParameters.PersonalizedParamDico.ContainsKey(paramaterMBAdressId))
                        {
                            ParameterPersonalizationDetails detOfPersParms = m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId];
                            divider = detOfPersParms.Divider;
                            multiplier = detOfPersParms.Multiplier;
                            offset = detOfPersParms.Offset;

                            // Seeded from the stored value, but overwritten by the parse below.
                            // The result is computed only when the current value box holds a
                            // number in the current culture's format.
                            double currentValue = detOfPersParms.ParameterCurrentValue;

                            if (!(data.IsBooleanType())) 
                            {
                                if (double.TryParse(txtCurrentInternalValue.Text, out currentValue))
                                {
                                    // Computed in double arithmetic, so no integer truncation
                                    // occurs. For example, current 150, multiplier 2, divider 3
                                    // and offset 1.5 give 150 * 2 = 300, then 300 / 3 = 100, then
                                    // 100 + 1.5 = 101.5.
                                    double result = ((currentValue * multiplier) / divider) + offset;
                                    txtResultParameter.Text = result.ToString();

                                    detOfPersParms.Divider = divider;
                                    detOfPersParms.Multiplier = multiplier;
                                    detOfPersParms.Offset = offset;
                                    detOfPersParms.ParamResultValue = result;
                                    // Stores the coefficients used and the new result, and marks
                                    // the entry validated. Validate sets the same flag again right
                                    // after.
                                    detOfPersParms.IsValidated = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        void OnKeyPressInNumericTextBoxInParameterTab(Object sender, KeyPressEventArgs e)
        {
            TextBox currentTextBox = sender as TextBox;
            // Digits and backspace (character 8) are always allowed. The offset box also accepts
            // '-' and '.' so that negative and decimal offsets can be typed. Text that arrives
            // without key presses is checked only by the range tests on Leave and Validate.
            if (((!Char.IsDigit(e.KeyChar)) && (e.KeyChar != 8)))
            {
                if ((currentTextBox != null) && (currentTextBox.Name.Equals(this.txtOffsetCoefficient.Name)))
                {//to cater the offset value, since it may contain decimal and negative value
                    if((e.KeyChar != '-') && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        void OnKeyPressShortLabelInParameterTab(Object sender, KeyPressEventArgs e)
        {
            // Letters, digits and backspace always pass. Any other character passes only when it
            // is one of the manager's keyCharacters, and the rest are blocked.
            if (((!Char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != 8)))
            {
                if (m_PersonalisationParameters.keyCharacters.Contains(e.KeyChar.ToString()))
                {

                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        void OnPersonalizedParameterDetailsChanged(Object sender, EventArgs e)
        {
            // Runs when a detail box loses focus. The value is copied into the selected
            // parameter's details only when it is valid. An invalid value stays in the box without
            // being stored or reported, until Validate checks it.
            TextBox sourceTextBox = sender as TextBox;
            UInt16 divider= DIVIDER_DEFAULT_VALUE;
            UInt16 multiplier= MULTIPLIER_DEFAULT_VALUE;
            double offset = 0;
            int isValidated = 0;
            int nRank = 0;

            if (m_dataGridViewParameters.SelectedRows.Count > 0)
            {
                nRank = Int16.Parse(m_dataGridViewParameters.SelectedRows[0].Cells[cteRankColumnPos].Value.ToString());

                foreach (HMIData data in m_PersonalisationParameters.GetPersonalizedParametersList())
                {
                    if (data.GetMyMenuPos() == (nRank - 1))
                    {
                        string paramaterMBAdressId = data.GetParameterAddress().ToString();

                        if (m_PersonalisationParameters.PersonalizedParamDico.ContainsKey(paramaterMBAdressId))
                        {
                            ParameterPersonalizationDetails detOfPersParms = m_PersonalisationParameters.PersonalizedParamDico[paramaterMBAdressId];
                            // A label with only allowed characters and at most 13 characters is
                            // stored. Otherwise the previously stored label stays.
                            if (sourceTextBox.Name.Equals("txtShortLabelParameter"))
                            {
                                isValidated = 0;
                                this.txtShortLabelParameter.Text = txtShortLabelParameter.Text;

                                if (!string.IsNullOrEmpty(txtShortLabelParameter.Text))
                                {

                                    foreach (char c in txtShortLabelParameter.Text)
                                    {

                                        if ((!Char.IsLetterOrDigit(c)) && (!m_PersonalisationParameters.keyCharacters.Contains(c.ToString())))
                                        {
                                            isValidated = 1;
                                        }
                                    }


                                }

                                if ((isValidated == 0) && (this.txtShortLabelParameter.TextLength <= NumberOfBytesForShortLabel))
                                {
                                    detOfPersParms.CustomizedPrmLabel = txtShortLabelParameter.Text;
                                }
                            }

                            // Boolean parameters keep only label changes. For others, leaving any
                            // detail box, label included, clears the validated flag so the entry
                            // must be validated again.
                            if (!(data.IsBooleanType()))
                            {
                                if (sourceTextBox.Name.Equals("txtUnitParameter"))
                                {
                                    isValidated = 0;

                                    // The unit is trimmed before checking, so surrounding spaces
                                    // neither count toward the length nor fail the character test.
                                    this.txtUnitParameter.Text = txtUnitParameter.Text.Trim();
                                    if (!string.IsNullOrEmpty(txtUnitParameter.Text))
                                    {
                                        foreach (char c in txtUnitParameter.Text)
                                        {

                                            if ((!Char.IsLetterOrDigit(c)) && (!m_PersonalisationParameters.keyCharacters.Contains(c.ToString())))
                                            {
                                                isValidated = 1;
                                            }
                                        }
                                    }

                                    // Since && binds tighter than ||, a unit is stored when it has
                                    // at most 3 allowed characters, or when it is longer than 3
                                    // and listed in standardUnits. For example, "rpm" passes the
                                    // first test, and a longer standard unit passes the second
                                    // whatever its characters.
                                    if ((isValidated == 0) && (this.txtUnitParameter.TextLength <= NumberOfBytesForUnitLabel) || ((this.txtUnitParameter.TextLength > NumberOfBytesForUnitLabel) && (m_PersonalisationParameters.standardUnits.Contains(txtUnitParameter.Text))))
                                    {
                                        detOfPersParms.CustomizedPrmUint = txtUnitParameter.Text;
                                    }
                                }
                                else if (sourceTextBox.Name.Equals("txtDividerCoefficient"))
                                {
                                    // Divider and multiplier must parse as unsigned 16-bit values
                                    // within 1 to 1000, otherwise the stored coefficient is kept.
                                    if ((UInt16.TryParse(txtDividerCoefficient.Text, out divider))
                                       && (divider >= DIVIDER_MINVALUE)
                                       && (divider <= DIVIDER_MAXVALUE))
                                    {
                                        detOfPersParms.Divider = divider;
                                    }
                                }
                                else if (sourceTextBox.Name.Equals("txtMultiplierCoefficient"))
                                {
                                    if ((UInt16.TryParse(txtMultiplierCoefficient.Text, out multiplier))
                                       && (multiplier >= MULTIPLIER_MINVALUE)
                                       && (multiplier <= MULTIPLIER_MAXVALUE))
                                    {
                                        detOfPersParms.Multiplier = multiplier;
                                    }
                                }
                                else if (sourceTextBox.Name.Equals("txtOffsetCoefficient"))
                                {
                                    // The offset must parse with the invariant culture and lie
                                    // within ±99.99, otherwise the stored offset is kept.
                                    if (double.TryParse(txtOffsetCoefficient.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out offset)
                                        && (offset <= OFFSET_MAXVALUE)
                                        && (offset >= OFFSET_MINVALUE))
                                    {
                                        detOfPersParms.Offset = offset;
                                    }
                                }
                                detOfPersParms.IsValidated = false;
                            }
                        }
                    }
                }
            }
        }

        void ClearGridrowSelection(Object sender, DataGridViewCellEventArgs e)
        {
            // A click in one configuration grid clears the selection in the other two, so
            // OnMyMenuRemoveClick finds exactly one grid with a selection.
            DataGridView gridView = sender as DataGridView;

            if (gridView.Tag.ToString() == "HMI_Conf0")
            {
                m_dataGridViewMyMenuConf1.ClearSelection();
                m_dataGridViewMyMenuConf2.ClearSelection();
            }

            if (gridView.Tag.ToString() == "HMI_Conf1")
            {
                m_dataGridViewMyMenuConf0.ClearSelection();
                m_dataGridViewMyMenuConf2.ClearSelection();
            }

            if (gridView.Tag.ToString() == "HMI_Conf2")
            {
                m_dataGridViewMyMenuConf1.ClearSelection();
                m_dataGridViewMyMenuConf0.ClearSelection();
            }

            // Remove is enabled only when the clicked grid actually has a selected row, which is
            // the precondition OnMyMenuRemoveClick relies on.
            if (gridView.SelectedRows.Count != 0)
            {
                this.m_btnRemove.Enabled = true;
            }
            else
            {//disable Remove button when empty row is selected and inorder to avoid the crash while performing remove opeartion
                this.m_btnRemove.Enabled = false;
            }

        }

        private void m_treeHMIMyMenu_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // In single-configuration mode only the Conf0 grid is filled by Display. Nodes
            // belonging to Conf1 or Conf2 therefore cannot be expanded in the My Menu tree.
            if (m_ParametersManager != null && !m_ParametersManager.IsMultiConf && !m_ParametersManager.IsMultiMotor)
            {
                HMINode node = (HMINode)e.Node;
                if (node.ParamStatusPty.ParentName == "HMI_Conf1" || node.ParamStatusPty.ParentName == "HMI_Conf2")
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
