namespace ATV71Personalisation
{
    partial class ATV71PersonalisationScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV71PersonalisationScreen));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_tabPersonalisation = new System.Windows.Forms.TabControl();
            this.m_tabMyMenu = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.m_dataGridViewMyMenuConf2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_dataGridViewMyMenuConf1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.headerTreeViewMyMenuOrganization = new System.Windows.Forms.TextBox();
            this.headerTreeViewDefaultHMI = new System.Windows.Forms.TextBox();
            this.m_dataGridViewMyMenuConf0 = new System.Windows.Forms.DataGridView();
            this.m_HMIName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_Rank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_btnRemoveAll = new System.Windows.Forms.Button();
            this.m_btnRemove = new System.Windows.Forms.Button();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_treeHMIMyMenu = new System.Windows.Forms.TreeView();
            this.m_tabVisibility = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.CommunicationCheckBox = new System.Windows.Forms.CheckBox();
            this.CanOpenCheckBox = new System.Windows.Forms.CheckBox();
            this.MBNetworkCheckBox = new System.Windows.Forms.CheckBox();
            this.TerminalCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.headerTreeViewVisibilityMyMenu = new System.Windows.Forms.TextBox();
            this.headerTreeViewVisibilityDefault = new System.Windows.Forms.TextBox();
            this.m_listVisible = new System.Windows.Forms.ListBox();
            this.m_btnShowAll = new System.Windows.Forms.Button();
            this.m_btnShow = new System.Windows.Forms.Button();
            this.m_btnHideAll = new System.Windows.Forms.Button();
            this.m_btnHide = new System.Windows.Forms.Button();
            this.m_treeHMIVisibility = new System.Windows.Forms.TreeView();
            this.m_tabParameters = new System.Windows.Forms.TabPage();
            this.m_treeHMIParameters = new TreeViewMS();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_btnValidateParameters = new System.Windows.Forms.Button();
            this.m_btnDefaultParameters = new System.Windows.Forms.Button();
            this.m_PersonalizationPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lblResult = new System.Windows.Forms.Label();
            this.lblPlusParameter = new System.Windows.Forms.Label();
            this.lblXParameter = new System.Windows.Forms.Label();
            this.txtOffsetCoefficient = new System.Windows.Forms.TextBox();
            this.txtCurrentInternalValue = new System.Windows.Forms.TextBox();
            this.txtDividerCoefficient = new System.Windows.Forms.TextBox();
            this.txtMultiplierCoefficient = new System.Windows.Forms.TextBox();
            this.txtUnitParameter = new System.Windows.Forms.TextBox();
            this.m_lblUnit = new System.Windows.Forms.Label();
            this.txtResultParameter = new System.Windows.Forms.TextBox();
            this.txtShortLabelParameter = new System.Windows.Forms.TextBox();
            this.m_lblShortLabel = new System.Windows.Forms.Label();
            this.headerPersonalization = new System.Windows.Forms.TextBox();
            this.headerDataGridViewParameters = new System.Windows.Forms.TextBox();
            this.m_dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.m_HMINameParameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_RankParameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_btnRemoveAllParameters = new System.Windows.Forms.Button();
            this.m_btnRemoveParameters = new System.Windows.Forms.Button();
            this.m_btnAddParameters = new System.Windows.Forms.Button();
            this.headerTreeViewParameters = new System.Windows.Forms.TextBox();
            this.m_tabPersonalisation.SuspendLayout();
            this.m_tabMyMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewMyMenuConf2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewMyMenuConf1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewMyMenuConf0)).BeginInit();
            this.m_tabVisibility.SuspendLayout();
            this.m_tabParameters.SuspendLayout();
            this.m_PersonalizationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tabPersonalisation
            // 
            this.m_tabPersonalisation.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_tabPersonalisation.Controls.Add(this.m_tabMyMenu);
            this.m_tabPersonalisation.Controls.Add(this.m_tabVisibility);
            this.m_tabPersonalisation.Controls.Add(this.m_tabParameters);
            resources.ApplyResources(this.m_tabPersonalisation, "m_tabPersonalisation");
            this.m_tabPersonalisation.Name = "m_tabPersonalisation";
            this.m_tabPersonalisation.SelectedIndex = 0;
            this.m_tabPersonalisation.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.m_tabPersonalisation.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnTabPersonalisationSelected);
            // 
            // m_tabMyMenu
            // 
            this.m_tabMyMenu.Controls.Add(this.label13);
            this.m_tabMyMenu.Controls.Add(this.m_dataGridViewMyMenuConf2);
            this.m_tabMyMenu.Controls.Add(this.m_dataGridViewMyMenuConf1);
            this.m_tabMyMenu.Controls.Add(this.label12);
            this.m_tabMyMenu.Controls.Add(this.label5);
            this.m_tabMyMenu.Controls.Add(this.label4);
            this.m_tabMyMenu.Controls.Add(this.label3);
            this.m_tabMyMenu.Controls.Add(this.headerTreeViewMyMenuOrganization);
            this.m_tabMyMenu.Controls.Add(this.headerTreeViewDefaultHMI);
            this.m_tabMyMenu.Controls.Add(this.m_dataGridViewMyMenuConf0);
            this.m_tabMyMenu.Controls.Add(this.m_btnRemoveAll);
            this.m_tabMyMenu.Controls.Add(this.m_btnRemove);
            this.m_tabMyMenu.Controls.Add(this.m_btnAdd);
            this.m_tabMyMenu.Controls.Add(this.m_treeHMIMyMenu);
            resources.ApplyResources(this.m_tabMyMenu, "m_tabMyMenu");
            this.m_tabMyMenu.Name = "m_tabMyMenu";
            this.m_tabMyMenu.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // m_dataGridViewMyMenuConf2
            // 
            this.m_dataGridViewMyMenuConf2.AllowUserToAddRows = false;
            this.m_dataGridViewMyMenuConf2.AllowUserToDeleteRows = false;
            this.m_dataGridViewMyMenuConf2.AllowUserToResizeRows = false;
            this.m_dataGridViewMyMenuConf2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dataGridViewMyMenuConf2.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_dataGridViewMyMenuConf2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dataGridViewMyMenuConf2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            resources.ApplyResources(this.m_dataGridViewMyMenuConf2, "m_dataGridViewMyMenuConf2");
            this.m_dataGridViewMyMenuConf2.ColumnHeadersVisible = false;
            this.m_dataGridViewMyMenuConf2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.m_dataGridViewMyMenuConf2.Name = "m_dataGridViewMyMenuConf2";
            this.m_dataGridViewMyMenuConf2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.m_dataGridViewMyMenuConf2.RowHeadersVisible = false;
            this.m_dataGridViewMyMenuConf2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridViewMyMenuConf2.Tag = "HMI_Conf2";
            this.m_dataGridViewMyMenuConf2.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnDataGridViewMyMenuCellBeginEdit);
            this.m_dataGridViewMyMenuConf2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridViewMyMenuCellEndEdit);
            this.m_dataGridViewMyMenuConf2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ClearGridrowSelection);
            this.m_dataGridViewMyMenuConf2.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.OnDataGridViewMyMenuRowStateChanged);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.FillWeight = 152.2843F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn4.FillWeight = 47.71574F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_dataGridViewMyMenuConf1
            // 
            this.m_dataGridViewMyMenuConf1.AllowUserToAddRows = false;
            this.m_dataGridViewMyMenuConf1.AllowUserToDeleteRows = false;
            this.m_dataGridViewMyMenuConf1.AllowUserToResizeRows = false;
            this.m_dataGridViewMyMenuConf1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dataGridViewMyMenuConf1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_dataGridViewMyMenuConf1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dataGridViewMyMenuConf1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            resources.ApplyResources(this.m_dataGridViewMyMenuConf1, "m_dataGridViewMyMenuConf1");
            this.m_dataGridViewMyMenuConf1.ColumnHeadersVisible = false;
            this.m_dataGridViewMyMenuConf1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.m_dataGridViewMyMenuConf1.Name = "m_dataGridViewMyMenuConf1";
            this.m_dataGridViewMyMenuConf1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.m_dataGridViewMyMenuConf1.RowHeadersVisible = false;
            this.m_dataGridViewMyMenuConf1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridViewMyMenuConf1.Tag = "HMI_Conf1";
            this.m_dataGridViewMyMenuConf1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnDataGridViewMyMenuCellBeginEdit);
            this.m_dataGridViewMyMenuConf1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridViewMyMenuCellEndEdit);
            this.m_dataGridViewMyMenuConf1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ClearGridrowSelection);
            this.m_dataGridViewMyMenuConf1.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.OnDataGridViewMyMenuRowStateChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.FillWeight = 152.2843F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn2.FillWeight = 47.71574F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // headerTreeViewMyMenuOrganization
            // 
            resources.ApplyResources(this.headerTreeViewMyMenuOrganization, "headerTreeViewMyMenuOrganization");
            this.headerTreeViewMyMenuOrganization.Name = "headerTreeViewMyMenuOrganization";
            this.headerTreeViewMyMenuOrganization.ReadOnly = true;
            // 
            // headerTreeViewDefaultHMI
            // 
            resources.ApplyResources(this.headerTreeViewDefaultHMI, "headerTreeViewDefaultHMI");
            this.headerTreeViewDefaultHMI.Name = "headerTreeViewDefaultHMI";
            this.headerTreeViewDefaultHMI.ReadOnly = true;
            // 
            // m_dataGridViewMyMenuConf0
            // 
            this.m_dataGridViewMyMenuConf0.AllowUserToAddRows = false;
            this.m_dataGridViewMyMenuConf0.AllowUserToDeleteRows = false;
            this.m_dataGridViewMyMenuConf0.AllowUserToResizeRows = false;
            this.m_dataGridViewMyMenuConf0.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dataGridViewMyMenuConf0.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_dataGridViewMyMenuConf0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dataGridViewMyMenuConf0.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            resources.ApplyResources(this.m_dataGridViewMyMenuConf0, "m_dataGridViewMyMenuConf0");
            this.m_dataGridViewMyMenuConf0.ColumnHeadersVisible = false;
            this.m_dataGridViewMyMenuConf0.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_HMIName,
            this.m_Rank});
            this.m_dataGridViewMyMenuConf0.Name = "m_dataGridViewMyMenuConf0";
            this.m_dataGridViewMyMenuConf0.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.m_dataGridViewMyMenuConf0.RowHeadersVisible = false;
            this.m_dataGridViewMyMenuConf0.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridViewMyMenuConf0.Tag = "HMI_Conf0";
            this.m_dataGridViewMyMenuConf0.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnDataGridViewMyMenuCellBeginEdit);
            this.m_dataGridViewMyMenuConf0.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridViewMyMenuCellEndEdit);
            this.m_dataGridViewMyMenuConf0.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ClearGridrowSelection);
            this.m_dataGridViewMyMenuConf0.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.OnDataGridViewMyMenuRowStateChanged);
            // 
            // m_HMIName
            // 
            this.m_HMIName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.m_HMIName.FillWeight = 152.2843F;
            resources.ApplyResources(this.m_HMIName, "m_HMIName");
            this.m_HMIName.Name = "m_HMIName";
            this.m_HMIName.ReadOnly = true;
            this.m_HMIName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_Rank
            // 
            this.m_Rank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.m_Rank.DefaultCellStyle = dataGridViewCellStyle3;
            this.m_Rank.FillWeight = 47.71574F;
            resources.ApplyResources(this.m_Rank, "m_Rank");
            this.m_Rank.Name = "m_Rank";
            this.m_Rank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_btnRemoveAll
            // 
            resources.ApplyResources(this.m_btnRemoveAll, "m_btnRemoveAll");
            this.m_btnRemoveAll.Name = "m_btnRemoveAll";
            this.m_btnRemoveAll.UseVisualStyleBackColor = true;
            this.m_btnRemoveAll.Click += new System.EventHandler(this.OnMyMenuRemoveAllClick);
            // 
            // m_btnRemove
            // 
            resources.ApplyResources(this.m_btnRemove, "m_btnRemove");
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.OnMyMenuRemoveClick);
            // 
            // m_btnAdd
            // 
            resources.ApplyResources(this.m_btnAdd, "m_btnAdd");
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.OnMyMenuAddClick);
            // 
            // m_treeHMIMyMenu
            // 
            resources.ApplyResources(this.m_treeHMIMyMenu, "m_treeHMIMyMenu");
            this.m_treeHMIMyMenu.Name = "m_treeHMIMyMenu";
            this.m_treeHMIMyMenu.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeHMIMyMenu_BeforeExpand);
            this.m_treeHMIMyMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnHMIMyMenuAfterSelect);
            // 
            // m_tabVisibility
            // 
            this.m_tabVisibility.Controls.Add(this.label9);
            this.m_tabVisibility.Controls.Add(this.label8);
            this.m_tabVisibility.Controls.Add(this.label7);
            this.m_tabVisibility.Controls.Add(this.label6);
            this.m_tabVisibility.Controls.Add(this.CommunicationCheckBox);
            this.m_tabVisibility.Controls.Add(this.CanOpenCheckBox);
            this.m_tabVisibility.Controls.Add(this.MBNetworkCheckBox);
            this.m_tabVisibility.Controls.Add(this.TerminalCheckBox);
            this.m_tabVisibility.Controls.Add(this.label1);
            this.m_tabVisibility.Controls.Add(this.headerTreeViewVisibilityMyMenu);
            this.m_tabVisibility.Controls.Add(this.headerTreeViewVisibilityDefault);
            this.m_tabVisibility.Controls.Add(this.m_listVisible);
            this.m_tabVisibility.Controls.Add(this.m_btnShowAll);
            this.m_tabVisibility.Controls.Add(this.m_btnShow);
            this.m_tabVisibility.Controls.Add(this.m_btnHideAll);
            this.m_tabVisibility.Controls.Add(this.m_btnHide);
            this.m_tabVisibility.Controls.Add(this.m_treeHMIVisibility);
            resources.ApplyResources(this.m_tabVisibility, "m_tabVisibility");
            this.m_tabVisibility.Name = "m_tabVisibility";
            this.m_tabVisibility.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // CommunicationCheckBox
            // 
            resources.ApplyResources(this.CommunicationCheckBox, "CommunicationCheckBox");
            this.CommunicationCheckBox.Name = "CommunicationCheckBox";
            this.CommunicationCheckBox.UseVisualStyleBackColor = true;
            this.CommunicationCheckBox.Click += new System.EventHandler(this.ChannelCheckBox_Click);
            // 
            // CanOpenCheckBox
            // 
            resources.ApplyResources(this.CanOpenCheckBox, "CanOpenCheckBox");
            this.CanOpenCheckBox.Name = "CanOpenCheckBox";
            this.CanOpenCheckBox.UseVisualStyleBackColor = true;
            this.CanOpenCheckBox.Click += new System.EventHandler(this.ChannelCheckBox_Click);
            // 
            // MBNetworkCheckBox
            // 
            resources.ApplyResources(this.MBNetworkCheckBox, "MBNetworkCheckBox");
            this.MBNetworkCheckBox.Name = "MBNetworkCheckBox";
            this.MBNetworkCheckBox.UseVisualStyleBackColor = true;
            this.MBNetworkCheckBox.Click += new System.EventHandler(this.ChannelCheckBox_Click);
            // 
            // TerminalCheckBox
            // 
            resources.ApplyResources(this.TerminalCheckBox, "TerminalCheckBox");
            this.TerminalCheckBox.Name = "TerminalCheckBox";
            this.TerminalCheckBox.UseVisualStyleBackColor = true;
            this.TerminalCheckBox.Click += new System.EventHandler(this.ChannelCheckBox_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // headerTreeViewVisibilityMyMenu
            // 
            resources.ApplyResources(this.headerTreeViewVisibilityMyMenu, "headerTreeViewVisibilityMyMenu");
            this.headerTreeViewVisibilityMyMenu.Name = "headerTreeViewVisibilityMyMenu";
            this.headerTreeViewVisibilityMyMenu.ReadOnly = true;
            // 
            // headerTreeViewVisibilityDefault
            // 
            resources.ApplyResources(this.headerTreeViewVisibilityDefault, "headerTreeViewVisibilityDefault");
            this.headerTreeViewVisibilityDefault.Name = "headerTreeViewVisibilityDefault";
            this.headerTreeViewVisibilityDefault.ReadOnly = true;
            // 
            // m_listVisible
            // 
            resources.ApplyResources(this.m_listVisible, "m_listVisible");
            this.m_listVisible.FormattingEnabled = true;
            this.m_listVisible.Name = "m_listVisible";
            this.m_listVisible.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listVisible.Sorted = true;
            this.m_listVisible.SelectedValueChanged += new System.EventHandler(this.OnDataGridViewVisibilityRowStateChanged);
            // 
            // m_btnShowAll
            // 
            resources.ApplyResources(this.m_btnShowAll, "m_btnShowAll");
            this.m_btnShowAll.Name = "m_btnShowAll";
            this.m_btnShowAll.UseVisualStyleBackColor = true;
            this.m_btnShowAll.Click += new System.EventHandler(this.OnShowAll);
            // 
            // m_btnShow
            // 
            resources.ApplyResources(this.m_btnShow, "m_btnShow");
            this.m_btnShow.Name = "m_btnShow";
            this.m_btnShow.UseVisualStyleBackColor = true;
            this.m_btnShow.Click += new System.EventHandler(this.OnShow);
            // 
            // m_btnHideAll
            // 
            resources.ApplyResources(this.m_btnHideAll, "m_btnHideAll");
            this.m_btnHideAll.Name = "m_btnHideAll";
            this.m_btnHideAll.UseVisualStyleBackColor = true;
            this.m_btnHideAll.Click += new System.EventHandler(this.OnHideAll);
            // 
            // m_btnHide
            // 
            resources.ApplyResources(this.m_btnHide, "m_btnHide");
            this.m_btnHide.Name = "m_btnHide";
            this.m_btnHide.UseVisualStyleBackColor = true;
            this.m_btnHide.Click += new System.EventHandler(this.OnHide);
            // 
            // m_treeHMIVisibility
            // 
            resources.ApplyResources(this.m_treeHMIVisibility, "m_treeHMIVisibility");
            this.m_treeHMIVisibility.Name = "m_treeHMIVisibility";
            this.m_treeHMIVisibility.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelectTreeVisibility);
            this.m_treeHMIVisibility.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeVisibilityMouseClick);
            // 
            // m_tabParameters
            // 
            this.m_tabParameters.Controls.Add(this.m_treeHMIParameters);
            this.m_tabParameters.Controls.Add(this.label11);
            this.m_tabParameters.Controls.Add(this.label10);
            this.m_tabParameters.Controls.Add(this.m_btnValidateParameters);
            this.m_tabParameters.Controls.Add(this.m_btnDefaultParameters);
            this.m_tabParameters.Controls.Add(this.m_PersonalizationPanel);
            this.m_tabParameters.Controls.Add(this.headerPersonalization);
            this.m_tabParameters.Controls.Add(this.headerDataGridViewParameters);
            this.m_tabParameters.Controls.Add(this.m_dataGridViewParameters);
            this.m_tabParameters.Controls.Add(this.m_btnRemoveAllParameters);
            this.m_tabParameters.Controls.Add(this.m_btnRemoveParameters);
            this.m_tabParameters.Controls.Add(this.m_btnAddParameters);
            this.m_tabParameters.Controls.Add(this.headerTreeViewParameters);
            resources.ApplyResources(this.m_tabParameters, "m_tabParameters");
            this.m_tabParameters.Name = "m_tabParameters";
            this.m_tabParameters.UseVisualStyleBackColor = true;
            // 
            // m_treeHMIParameters
            // 
            resources.ApplyResources(this.m_treeHMIParameters, "m_treeHMIParameters");
            this.m_treeHMIParameters.Name = "m_treeHMIParameters";
            this.m_treeHMIParameters.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("m_treeHMIParameters.SelectedNodes")));
            this.m_treeHMIParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_treeHMIParameters_AfterSelect);
            this.m_treeHMIParameters.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeHMIParameters_BeforeSelect);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // m_btnValidateParameters
            // 
            resources.ApplyResources(this.m_btnValidateParameters, "m_btnValidateParameters");
            this.m_btnValidateParameters.Name = "m_btnValidateParameters";
            this.m_btnValidateParameters.UseVisualStyleBackColor = true;
            this.m_btnValidateParameters.Click += new System.EventHandler(this.m_btnValidateParameters_Click);
            // 
            // m_btnDefaultParameters
            // 
            resources.ApplyResources(this.m_btnDefaultParameters, "m_btnDefaultParameters");
            this.m_btnDefaultParameters.Name = "m_btnDefaultParameters";
            this.m_btnDefaultParameters.UseVisualStyleBackColor = true;
            this.m_btnDefaultParameters.Click += new System.EventHandler(this.m_btnDefaultParameters_Click);
            // 
            // m_PersonalizationPanel
            // 
            this.m_PersonalizationPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_PersonalizationPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PersonalizationPanel.Controls.Add(this.label2);
            this.m_PersonalizationPanel.Controls.Add(this.m_lblResult);
            this.m_PersonalizationPanel.Controls.Add(this.lblPlusParameter);
            this.m_PersonalizationPanel.Controls.Add(this.lblXParameter);
            this.m_PersonalizationPanel.Controls.Add(this.txtOffsetCoefficient);
            this.m_PersonalizationPanel.Controls.Add(this.txtCurrentInternalValue);
            this.m_PersonalizationPanel.Controls.Add(this.txtDividerCoefficient);
            this.m_PersonalizationPanel.Controls.Add(this.txtMultiplierCoefficient);
            this.m_PersonalizationPanel.Controls.Add(this.txtUnitParameter);
            this.m_PersonalizationPanel.Controls.Add(this.m_lblUnit);
            this.m_PersonalizationPanel.Controls.Add(this.txtResultParameter);
            this.m_PersonalizationPanel.Controls.Add(this.txtShortLabelParameter);
            this.m_PersonalizationPanel.Controls.Add(this.m_lblShortLabel);
            resources.ApplyResources(this.m_PersonalizationPanel, "m_PersonalizationPanel");
            this.m_PersonalizationPanel.Name = "m_PersonalizationPanel";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_lblResult
            // 
            resources.ApplyResources(this.m_lblResult, "m_lblResult");
            this.m_lblResult.Name = "m_lblResult";
            // 
            // lblPlusParameter
            // 
            resources.ApplyResources(this.lblPlusParameter, "lblPlusParameter");
            this.lblPlusParameter.Name = "lblPlusParameter";
            // 
            // lblXParameter
            // 
            resources.ApplyResources(this.lblXParameter, "lblXParameter");
            this.lblXParameter.Name = "lblXParameter";
            // 
            // txtOffsetCoefficient
            // 
            resources.ApplyResources(this.txtOffsetCoefficient, "txtOffsetCoefficient");
            this.txtOffsetCoefficient.Name = "txtOffsetCoefficient";
            this.txtOffsetCoefficient.Leave += new System.EventHandler(this.OnPersonalizedParameterDetailsChanged);
            this.txtOffsetCoefficient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressInNumericTextBoxInParameterTab);
            // 
            // txtCurrentInternalValue
            // 
            resources.ApplyResources(this.txtCurrentInternalValue, "txtCurrentInternalValue");
            this.txtCurrentInternalValue.Name = "txtCurrentInternalValue";
            this.txtCurrentInternalValue.ReadOnly = true;
            // 
            // txtDividerCoefficient
            // 
            resources.ApplyResources(this.txtDividerCoefficient, "txtDividerCoefficient");
            this.txtDividerCoefficient.Name = "txtDividerCoefficient";
            this.txtDividerCoefficient.Leave += new System.EventHandler(this.OnPersonalizedParameterDetailsChanged);
            this.txtDividerCoefficient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressInNumericTextBoxInParameterTab);
            // 
            // txtMultiplierCoefficient
            // 
            resources.ApplyResources(this.txtMultiplierCoefficient, "txtMultiplierCoefficient");
            this.txtMultiplierCoefficient.Name = "txtMultiplierCoefficient";
            this.txtMultiplierCoefficient.Leave += new System.EventHandler(this.OnPersonalizedParameterDetailsChanged);
            this.txtMultiplierCoefficient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressInNumericTextBoxInParameterTab);
            // 
            // txtUnitParameter
            // 
            resources.ApplyResources(this.txtUnitParameter, "txtUnitParameter");
            this.txtUnitParameter.Name = "txtUnitParameter";
            this.txtUnitParameter.Leave += new System.EventHandler(this.OnPersonalizedParameterDetailsChanged);
            this.txtUnitParameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressShortLabelInParameterTab);
            // 
            // m_lblUnit
            // 
            resources.ApplyResources(this.m_lblUnit, "m_lblUnit");
            this.m_lblUnit.Name = "m_lblUnit";
            // 
            // txtResultParameter
            // 
            resources.ApplyResources(this.txtResultParameter, "txtResultParameter");
            this.txtResultParameter.Name = "txtResultParameter";
            this.txtResultParameter.ReadOnly = true;
            // 
            // txtShortLabelParameter
            // 
            resources.ApplyResources(this.txtShortLabelParameter, "txtShortLabelParameter");
            this.txtShortLabelParameter.Name = "txtShortLabelParameter";
            this.txtShortLabelParameter.Leave += new System.EventHandler(this.OnPersonalizedParameterDetailsChanged);
            this.txtShortLabelParameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressShortLabelInParameterTab);
            // 
            // m_lblShortLabel
            // 
            resources.ApplyResources(this.m_lblShortLabel, "m_lblShortLabel");
            this.m_lblShortLabel.Name = "m_lblShortLabel";
            // 
            // headerPersonalization
            // 
            resources.ApplyResources(this.headerPersonalization, "headerPersonalization");
            this.headerPersonalization.Name = "headerPersonalization";
            this.headerPersonalization.ReadOnly = true;
            // 
            // headerDataGridViewParameters
            // 
            resources.ApplyResources(this.headerDataGridViewParameters, "headerDataGridViewParameters");
            this.headerDataGridViewParameters.Name = "headerDataGridViewParameters";
            this.headerDataGridViewParameters.ReadOnly = true;
            // 
            // m_dataGridViewParameters
            // 
            this.m_dataGridViewParameters.AllowUserToAddRows = false;
            this.m_dataGridViewParameters.AllowUserToDeleteRows = false;
            this.m_dataGridViewParameters.AllowUserToResizeRows = false;
            this.m_dataGridViewParameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dataGridViewParameters.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_dataGridViewParameters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dataGridViewParameters.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            resources.ApplyResources(this.m_dataGridViewParameters, "m_dataGridViewParameters");
            this.m_dataGridViewParameters.ColumnHeadersVisible = false;
            this.m_dataGridViewParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_HMINameParameters,
            this.m_RankParameters});
            this.m_dataGridViewParameters.MultiSelect = false;
            this.m_dataGridViewParameters.Name = "m_dataGridViewParameters";
            this.m_dataGridViewParameters.ReadOnly = true;
            this.m_dataGridViewParameters.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.m_dataGridViewParameters.RowHeadersVisible = false;
            this.m_dataGridViewParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridViewParameters.StandardTab = true;
            this.m_dataGridViewParameters.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnParameterGridViewRowSelect);
            this.m_dataGridViewParameters.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnParameterGridViewRowSelect);
            this.m_dataGridViewParameters.SelectionChanged += new System.EventHandler(this.OnParameterGridViewRowSelect);
            // 
            // m_HMINameParameters
            // 
            this.m_HMINameParameters.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.m_HMINameParameters.FillWeight = 152.2843F;
            resources.ApplyResources(this.m_HMINameParameters, "m_HMINameParameters");
            this.m_HMINameParameters.Name = "m_HMINameParameters";
            this.m_HMINameParameters.ReadOnly = true;
            this.m_HMINameParameters.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_RankParameters
            // 
            this.m_RankParameters.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.m_RankParameters.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_RankParameters.FillWeight = 47.71574F;
            resources.ApplyResources(this.m_RankParameters, "m_RankParameters");
            this.m_RankParameters.Name = "m_RankParameters";
            this.m_RankParameters.ReadOnly = true;
            this.m_RankParameters.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_btnRemoveAllParameters
            // 
            resources.ApplyResources(this.m_btnRemoveAllParameters, "m_btnRemoveAllParameters");
            this.m_btnRemoveAllParameters.Name = "m_btnRemoveAllParameters";
            this.m_btnRemoveAllParameters.UseVisualStyleBackColor = true;
            this.m_btnRemoveAllParameters.Click += new System.EventHandler(this.m_btnRemoveAllParameters_Click);
            // 
            // m_btnRemoveParameters
            // 
            resources.ApplyResources(this.m_btnRemoveParameters, "m_btnRemoveParameters");
            this.m_btnRemoveParameters.Name = "m_btnRemoveParameters";
            this.m_btnRemoveParameters.UseVisualStyleBackColor = true;
            this.m_btnRemoveParameters.Click += new System.EventHandler(this.m_btnRemoveParameters_Click);
            // 
            // m_btnAddParameters
            // 
            resources.ApplyResources(this.m_btnAddParameters, "m_btnAddParameters");
            this.m_btnAddParameters.Name = "m_btnAddParameters";
            this.m_btnAddParameters.UseVisualStyleBackColor = true;
            this.m_btnAddParameters.Click += new System.EventHandler(this.m_btnAddParameters_Click);
            // 
            // headerTreeViewParameters
            // 
            resources.ApplyResources(this.headerTreeViewParameters, "headerTreeViewParameters");
            this.headerTreeViewParameters.Name = "headerTreeViewParameters";
            this.headerTreeViewParameters.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tabPersonalisation);
            this.Name = "ATV71PersonalisationScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Attribute;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Attribute;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Attribute;
            this.Controls.SetChildIndex(this.m_tabPersonalisation, 0);
            this.m_tabPersonalisation.ResumeLayout(false);
            this.m_tabMyMenu.ResumeLayout(false);
            this.m_tabMyMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewMyMenuConf2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewMyMenuConf1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewMyMenuConf0)).EndInit();
            this.m_tabVisibility.ResumeLayout(false);
            this.m_tabVisibility.PerformLayout();
            this.m_tabParameters.ResumeLayout(false);
            this.m_tabParameters.PerformLayout();
            this.m_PersonalizationPanel.ResumeLayout(false);
            this.m_PersonalizationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridViewParameters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl m_tabPersonalisation;
        private System.Windows.Forms.TabPage m_tabMyMenu;
        private System.Windows.Forms.TextBox headerTreeViewMyMenuOrganization;
        private System.Windows.Forms.TextBox headerTreeViewDefaultHMI;
        private System.Windows.Forms.DataGridView m_dataGridViewMyMenuConf0;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_HMIName;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_Rank;
        private System.Windows.Forms.Button m_btnRemoveAll;
        private System.Windows.Forms.Button m_btnRemove;
        private System.Windows.Forms.Button m_btnAdd;
        private System.Windows.Forms.TreeView m_treeHMIMyMenu;
        private System.Windows.Forms.TabPage m_tabVisibility;
        private System.Windows.Forms.CheckBox CommunicationCheckBox;
        private System.Windows.Forms.CheckBox CanOpenCheckBox;
        private System.Windows.Forms.CheckBox MBNetworkCheckBox;
        private System.Windows.Forms.CheckBox TerminalCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox headerTreeViewVisibilityMyMenu;
        private System.Windows.Forms.TextBox headerTreeViewVisibilityDefault;
        private System.Windows.Forms.ListBox m_listVisible;
        private System.Windows.Forms.Button m_btnShowAll;
        private System.Windows.Forms.Button m_btnShow;
        private System.Windows.Forms.Button m_btnHideAll;
        private System.Windows.Forms.Button m_btnHide;
        private System.Windows.Forms.TreeView m_treeHMIVisibility;
        private System.Windows.Forms.TabPage m_tabParameters;
        private System.Windows.Forms.Button m_btnValidateParameters;
        private System.Windows.Forms.Button m_btnDefaultParameters;
        private System.Windows.Forms.Panel m_PersonalizationPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_lblResult;
        private System.Windows.Forms.Label lblPlusParameter;
        private System.Windows.Forms.Label lblXParameter;
        private System.Windows.Forms.TextBox txtOffsetCoefficient;
        private System.Windows.Forms.TextBox txtCurrentInternalValue;
        private System.Windows.Forms.TextBox txtDividerCoefficient;
        private System.Windows.Forms.TextBox txtMultiplierCoefficient;
        private System.Windows.Forms.TextBox txtUnitParameter;
        private System.Windows.Forms.Label m_lblUnit;
        private System.Windows.Forms.TextBox txtResultParameter;
        private System.Windows.Forms.TextBox txtShortLabelParameter;
        private System.Windows.Forms.Label m_lblShortLabel;
        private System.Windows.Forms.TextBox headerPersonalization;
        private System.Windows.Forms.TextBox headerDataGridViewParameters;
        private System.Windows.Forms.DataGridView m_dataGridViewParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_HMINameParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_RankParameters;
        private System.Windows.Forms.Button m_btnRemoveAllParameters;
        private System.Windows.Forms.Button m_btnRemoveParameters;
        private System.Windows.Forms.Button m_btnAddParameters;
        private System.Windows.Forms.TextBox headerTreeViewParameters;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private TreeViewMS m_treeHMIParameters;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridView m_dataGridViewMyMenuConf2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridView m_dataGridViewMyMenuConf1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Label label13;
    }
}
