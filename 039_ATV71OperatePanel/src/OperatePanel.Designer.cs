using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DD.FM.Architecture;
using System.Drawing;
using System.ComponentModel;
using ATV71OperateCommonUtilities;
using GUILibrary.Controls.WindowsForms;
using GUILibraryInterfaces.Controls.WindowsForms;

namespace ATV71OperatePanel
{
    public partial class OperatePanel
    {
        public const string _ParamSelectDialogId = "ATV71ParamSelectDialog";

        #region IDS
        const string _FunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string settingParameterControlValueID = "SettingParam_";
        private const String settingParameterControlID = "Setting_";
        private string MonitoringGroup = "OperateMonitoringSupportedParameters";
        private string SettingGroup = "ParametersListDataSources.TVPS3.0GridSettings";
        private const String monitoringParameterControlID = "Monitoring_";
        private const String IOParameterControlID = "IOTerminal_";
        private List<string> safetyParams = new List<string>();
        #endregion IDS

        #region Exposed API
        public OperatePanel()
        {
            InitializeComponent();

        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            if (hmiPresenter == null)
            {
                hmiPresenter = new ATV71OperatePanelHMIPresenter(id, this);
            }
            return hmiPresenter;
        }

        public override void SetKernel(ArchitectureLayer.Architecture.IKernel kernel)
        {
            base.SetKernel(kernel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializePanel();
            layoutDestroyed = false;
        }

        private void InitializeMonitoringPanel()
        {
            MonitoringPanel.Tag = Tag.ToString();
            object MonitoringParamInfoList = hmiPresenter.SendGetInfoRequest("InitializeMonitoringPanel");
            if (MonitoringParamInfoList != null)
            {
                Dictionary<String, ParameterControlInfo> monitoringParamInfoList = (Dictionary<string, ParameterControlInfo>)MonitoringParamInfoList;

                foreach (KeyValuePair<String, ParameterControlInfo> pair in monitoringParamInfoList)
                {
                    AddMonitoringParameterToPanel(pair.Value);
                }
            }
        }

        private void InitializeSettingPanel()
        {
            object SettingparamInfoList = hmiPresenter.SendGetInfoRequest("InitializeSettingPanel");
            if (SettingparamInfoList != null)
            {
                Dictionary<String, ParameterControlInfo> settingParamInfoList = (Dictionary<string, ParameterControlInfo>)SettingparamInfoList;
                //Fill the Panel
                foreach (KeyValuePair<String, ParameterControlInfo> pair in settingParamInfoList)
                {
                    AddSettingParameterToPanel(pair.Value);
                }
            }
        }

        private void RetrieveSafetyParams()
        {
            object safetyParamsInfo = hmiPresenter.SendGetInfoRequest("GetSafetyParamData");
            if (safetyParamsInfo != null)
                safetyParams = (List<string>)safetyParamsInfo;
        }

        private void InitializeIOPanel()
        {
            object IOParamInfoList = hmiPresenter.SendGetInfoRequest("InitializeIOPanel");
            if (IOParamInfoList != null)
            {
                Dictionary<String, ParameterControlInfo> IOParamInfoListInfo = (Dictionary<string, ParameterControlInfo>)IOParamInfoList;
                //Fill the Panel
                foreach (KeyValuePair<String, ParameterControlInfo> pair in IOParamInfoListInfo)
                {
                    AddIOParameterToPanel(pair.Value);
                }
            }
        }

        /// <summary>
        /// Initialize methods called one time
        /// </summary>
        private void InitializeData()
        {
            lockObj = new object();
            object result = hmiPresenter.SendGetInfoRequest("Initialize");
            if (result != null)
            {
                userIsObserver = (bool)result;
                if (userIsObserver)
                {
                    MonitoringAddButton.Enabled = false;
                    SettingAddButton.Enabled = false;
                }

            }
            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
        }

        /// <summary>
        /// Register events.
        /// </summary>
        private void RegisterEvents()
        {
            SettingPanel.ControlRemoved += new ControlEventHandler(SettingPanel_ControlRemoved);
            MonitoringPanel.ControlRemoved += new ControlEventHandler(Monitoring_ControlRemoved);
        }

        /// <summary>
        /// Initialize the Panel
        /// </summary>
        private void InitializePanel()
        {
            InitializeData();
            InitializeMonitoringPanel();
            InitializeSettingPanel();
            RetrieveSafetyParams();
            InitializeIOPanel();
            RegisterEvents();
        }

        private void UpdateMonitoringParameterInPanel(ParameterControlInfo paramInfo)
        {
            string monitoringParamCntrlID = monitoringParameterControlID + paramInfo.paramCodeText;
            parameterControl monitoringParamCntrl = MonitoringPanel.Controls[monitoringParamCntrlID] as parameterControl;
            monitoringParamCntrl.ParamValueText = paramInfo.paramValue;
            if (userIsObserver)
                monitoringParamCntrl.removeControl.Enabled = false;
        }

        private void UpdateIOParameterInPanel(ParameterControlInfo paramInfo)
        {
            lock (lockObj)
            {
                if (!userIsObserver)
                {
                    string IOParamCntrlID = IOParameterControlID + paramInfo.paramCodeText;
                    if (IOPanel.Controls.ContainsKey(IOParamCntrlID))
                    {
                        LITerminalParameterControl IOParamCntrl = IOPanel.Controls[IOParamCntrlID] as LITerminalParameterControl;
                        if (paramInfo.paramAssignmentRemoved == false)
                        {
                            IOParamCntrl.ParamAssignmentText = paramInfo.paramAssignment;
                            IOParamCntrl.ParamActivationLabelText = paramInfo.paramAssignmentState;
                            if (paramInfo.paramAssignmentState == Properties.Resources.ACTIVE_STATE)
                            {
                                IOParamCntrl.LIActiveStatus.BackColor = Color.LawnGreen;
                            }
                            else
                            {
                                IOParamCntrl.LIActiveStatus.BackColor = Color.Gray;
                            }
                        }
                        else
                        {
                            RemoveIOParameterFromPanel(IOParamCntrl);
                        }
                    }
                    else
                    {
                        AddIOParameterToPanel(paramInfo);
                    }
                }
            }
        }

        private void UpdateSettingParameterInPanel(ParameterControlInfo paramInfo)
        {
            string settingParamCntrlID = settingParameterControlID + paramInfo.paramCodeText;
            SettingParameterControl settingParamCntrl = SettingPanel.Controls[settingParamCntrlID] as SettingParameterControl;
            string settingParamCntrlValueID = settingParameterControlValueID + paramInfo.paramCodeText;
            if (settingParamCntrl.Controls.ContainsKey(settingParamCntrlValueID))
            {

                if (settingParamCntrl.Controls[settingParamCntrlValueID] is ComboBox)
                {
                    var grp = settingParamCntrl.Controls[settingParamCntrlValueID] as ComboBox;
                    grp.Items.Clear();
                    foreach (string val in paramInfo.EnumItems)
                    {
                        grp.Items.Add(val);
                    }

                    var selectItem = (settingParamCntrl.Controls[settingParamCntrlValueID] as ComboBox).SelectedItem = paramInfo.paramValue;
                    if (!userIsObserver)
                    {
                        var ReadOnly = (settingParamCntrl.Controls[settingParamCntrlValueID] as ComboBox).Enabled = !paramInfo.paramReadOnly;
                    }
                }
                else if (settingParamCntrl.Controls[settingParamCntrlValueID] is SpinEditControl)
                {
                    (settingParamCntrl.Controls[settingParamCntrlValueID] as SpinEditControl).Value = paramInfo.paramValue;
                    if (!userIsObserver)
                    {
                        (settingParamCntrl.Controls[settingParamCntrlValueID] as SpinEditControl).Enabled = !paramInfo.paramReadOnly;
                    }
                }
            }
        }


        private void AddIOParameterToPanel(ParameterControlInfo paramInfo)
        {
            if (this.InvokeRequired)
            {
                UpdateUIHandler d = new UpdateUIHandler(AddIOParameterToPanel);
                this.Invoke(d, new object[] { paramInfo });
            }
            else
            {
                string IOParamCntrlID = IOParameterControlID + paramInfo.paramCodeText;

                if (!IOPanel.Controls.ContainsKey(IOParamCntrlID) && paramInfo.paramAssignmentRemoved == false)
                {
                    LITerminalParameterControl IOParamCntrl = new LITerminalParameterControl();
                    IOParamCntrl.Name = IOParamCntrlID;
                    IOParamCntrl.ParamCodeText = paramInfo.paramCodeText;
                    IOParamCntrl.ParamLongLabelText = paramInfo.paramLongLabelText;
                    IOParamCntrl.ParamAssignmentText = paramInfo.paramAssignment;
                    IOParamCntrl.ParamActivationLabelText = paramInfo.paramAssignmentState;
                    if (IOParamCntrl.ParamActivationLabelText == Properties.Resources.ACTIVE_STATE)
                    {
                        IOParamCntrl.LIActiveStatus.BackColor = Color.LawnGreen;
                    }
                    else
                    {
                        IOParamCntrl.LIActiveStatus.BackColor = Color.Gray;
                    }
                    IOPanel.Controls.Add(IOParamCntrl);
                }
            }
        }

        /// <summary>
        /// Adding Setting parameter control to FlowLayout panel
        /// </summary>
        /// <param name="paramInfo"></param>
        private void AddSettingParameterToPanel(ParameterControlInfo paramInfo)
        {
            string settingParameterControlID_0 = settingParameterControlID + paramInfo.paramCodeText;

            if (!SettingPanel.Controls.ContainsKey(settingParameterControlID_0))
            {
                SettingParameterControl SettingParamCntrl = new SettingParameterControl();
                SettingParamCntrl.Name = paramInfo.Id;
                SettingParamCntrl.ParamCodeText = paramInfo.paramCodeText;
                SettingParamCntrl.ParamLongLabelText = paramInfo.paramLongLabelText;


                if (paramInfo.ValueControlType == ValueControlType.Combobox)
                {
                    System.Windows.Forms.ComboBox comboBox = new System.Windows.Forms.ComboBox();
                    comboBox.Name = settingParameterControlValueID + paramInfo.paramCodeText;
                    comboBox.DropDownStyle = ComboBoxStyle.Simple;
                    foreach (String item in paramInfo.EnumItems)
                    {
                        comboBox.Items.Add(item);
                    }
                    comboBox.Enabled = !paramInfo.paramReadOnly;
                    comboBox.SelectedItem = paramInfo.paramValue;
                    comboBox.GotFocus += new EventHandler(cmbBox_GotFocus);
                    comboBox.KeyDown += new KeyEventHandler(cmbBox_KeyDown);
                    comboBox.SelectionChangeCommitted += new EventHandler(cmbBox_SelectionChangeCommitted);
                    comboBox.Validated += new EventHandler(cmbBox_Validated);
                    comboBox.Enter += new EventHandler(cmbBox_Enter);
                    comboBox.Location = new System.Drawing.Point(225, 5);
                    comboBox.Size = new System.Drawing.Size(85, 20);
                    if (userIsObserver)
                    {
                        comboBox.Enabled = false;
                    }
                    SettingParamCntrl.Controls.Add(comboBox);
                }
                else if (paramInfo.ValueControlType == ValueControlType.NumericUpDown)
                {
                    SpinEditControl spinEditControl = new SpinEditControl();
                    spinEditControl.Name = settingParameterControlValueID + paramInfo.paramCodeText;
                    spinEditControl.Enabled = !paramInfo.paramReadOnly;
                    spinEditControl.Value = paramInfo.paramValue;
                    SpinEditExt txtID = spinEditControl.Controls[0] as SpinEditExt;
                    if (txtID != null)
                    {
                        txtID.Visible = false;
                        txtID.KeyDown += new KeyEventHandler(spinEdit_KeyDown);
                    }
                    spinEditControl.OnIncrement += new EventHandler<EventArgs<string>>(numUpDown_OnIncrement);
                    spinEditControl.OnDecrement += new EventHandler<EventArgs<string>>(numUpDown_OnDecrement);
                    spinEditControl.Enter += new EventHandler(numUpDown_Enter);
                    var a = spinEditControl.Controls[1] as GUILibrary.Controls.WindowsForms.PSTextBox;
                    if (a != null)
                    {
                        a.KeyDown += new KeyEventHandler(SettingPsTextValue_KeyDown);
                    }
                    spinEditControl.Validated += new EventHandler(numUpDown_Validated);
                    spinEditControl.Location = new System.Drawing.Point(225, 5);
                    if (userIsObserver)
                    {
                        spinEditControl.Enabled = false;
                    }
                    SettingParamCntrl.Controls.Add(spinEditControl);
                }
                if (userIsObserver)
                {
                    SettingParamCntrl.RemoveButton.Enabled = false;
                }
                SettingPanel.Controls.Add(SettingParamCntrl);
            }
            else
            {
                UpdateSettingParameterInPanel(paramInfo);
            }
        }

        private void cmbBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmbBox_Validated(sender, e);
        }

        private void cmbBox_Enter(object sender, EventArgs e)
        {
            if (!safetyCheckDone)
            {
                var cmb = sender as ComboBox;
                if (cmb != null)
                {
                    var safetyOccured = false;
                    var settingParameterCntrl = cmb.Parent as SettingParameterControl;
                    if (settingParameterCntrl != null)
                    {
                        string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                        if (currentParameter == null || currentParameter != paramCode)
                        {
                            currentParameter = paramCode;
                            var safetyMessageObj = hmiPresenter.SendPerformActionRequest("GetSafetyMessage", paramCode);
                            if (safetyMessageObj != null)
                            {
                                var safetyMsg = safetyMessageObj as object[]; ;
                                if (safetyMsg != null && safetyCheckDone == false
                                    && safetyMsg.Length == 4)
                                {
                                    var desc = safetyMsg[1].ToString();
                                    var currVal = safetyMsg[2].ToString();
                                    var safetyMessageArr = safetyMsg[3] as object[];
                                    if (safetyMessageArr != null && safetyMessageArr.Length == 3)
                                    {
                                        var presenterDialogTitle = safetyMessageArr[0].ToString();
                                        var alarmName = safetyMessageArr[1].ToString();
                                        var safetyType = (SafetyParams.eSafetyType)Enum.Parse(typeof(SafetyParams.eSafetyType), safetyMessageArr[2].ToString());
                                        var safetyParams = new SafetyParams(safetyType, alarmName, SafetyParams.ePopupButtonType.eStandardGEButton,
                                            currVal, desc, presenterDialogTitle, string.Empty);
                                        var returnValues = functionManager.DisplayComplexDialogBoxNoBorder("SafetyWarningDialogId", safetyParams);
                                        if (returnValues != null && returnValues.Length >= 1)
                                        {
                                            var buttonClicked = (int)returnValues[0];
                                            if (buttonClicked == 0)
                                            {
                                                safetyCheckDone = false;
                                                currentParameter = null;
                                                settingParameterCntrl.SettingCodeLabel.Select();
                                                cmbBox_Validated(sender, e);
                                                return;
                                            }
                                            else if (buttonClicked == 1)
                                            {
                                                safetyCheckDone = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        private void spinEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var txtbox = sender as GUILibrary.Controls.WindowsForms.SpinEditExt;
                if (txtbox != null)
                {
                    var spinEditControl = txtbox.Parent as SpinEditControl;
                    if (spinEditControl != null)
                    {
                        SettingParameterControl settingParameterCntrl = spinEditControl.Parent as SettingParameterControl;
                        if (settingParameterCntrl != null)
                        {
                            GUILibrary.Controls.WindowsForms.PSTextBox psTextValue = spinEditControl.Controls[1] as GUILibrary.Controls.WindowsForms.PSTextBox;

                            if (psTextValue != null)
                            {
                                string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                                string newValue = psTextValue.Text;

                                object[] retInfo =
                                {
                                    paramCode, newValue,true
                                };


                                hmiPresenter.SendPerformActionRequest("settingParamControl_Validated", retInfo);
                                TransferFocusToControlCode(settingParameterCntrl);
                            }
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                var txtbox = sender as GUILibrary.Controls.WindowsForms.SpinEditExt;
                if (txtbox != null)
                {
                    var spinEditControl = txtbox.Parent as SpinEditControl;
                    if (spinEditControl != null)
                    {
                        SettingParameterControl settingParameterCntrl = spinEditControl.Parent as SettingParameterControl;
                        if (settingParameterCntrl != null)
                        {
                            GUILibrary.Controls.WindowsForms.PSTextBox psTextValue = spinEditControl.Controls[1] as GUILibrary.Controls.WindowsForms.PSTextBox;
                            if (spinEditControl.previouslyValidatedValue != string.Empty && psTextValue != null)
                            {
                                string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                                string oldValue = psTextValue.Text;

                                object[] retInfo =
                                {
                                    paramCode, oldValue
                                };

                                spinEditControl.Value = spinEditControl.previouslyValidatedValue;

                                hmiPresenter.SendSetInfoRequest("esc_keydown", retInfo);
                                TransferFocusToControlCode(settingParameterCntrl);
                            }
                        }

                    }
                }

            }
        }

        private void numUpDown_Enter(object sender, EventArgs e)
        {
            var txtbox = (sender as SpinEditControl).Controls[1]; var spinedit = sender as SpinEditControl;
            SpinEditExt txtID = spinedit.Controls[0] as SpinEditExt;
            if (spinedit != null)
            {
                var settingParameterCntrl = spinedit.Parent as SettingParameterControl;
                if (settingParameterCntrl != null)
                {
                    string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                    if (currentParameter == null || currentParameter != paramCode)
                    {
                        currentParameter = paramCode;
                        var safetyMessageObj = hmiPresenter.SendPerformActionRequest("GetSafetyMessage", paramCode);
                        if (safetyMessageObj != null)
                        {
                            var safetyMsg = safetyMessageObj as object[]; ;
                            if (safetyMsg != null && safetyCheckDone == false
                                && safetyMsg.Length == 4)
                            {
                                var desc = safetyMsg[1].ToString();
                                var currVal = safetyMsg[2].ToString();
                                var safetyMessageArr = safetyMsg[3] as object[];
                                if (safetyMessageArr != null && safetyMessageArr.Length == 3)
                                {
                                    var presenterDialogTitle = safetyMessageArr[0].ToString();
                                    var alarmName = safetyMessageArr[1].ToString();
                                    var safetyType = (SafetyParams.eSafetyType)Enum.Parse(typeof(SafetyParams.eSafetyType), safetyMessageArr[2].ToString());
                                    var safetyParams = new SafetyParams(safetyType, alarmName, SafetyParams.ePopupButtonType.eStandardGEButton,
                                        currVal, desc, presenterDialogTitle, string.Empty);
                                    var returnValues = functionManager.DisplayComplexDialogBoxNoBorder("SafetyWarningDialogId", safetyParams);
                                    if (returnValues != null && returnValues.Length >= 1)
                                    {
                                        var buttonClicked = (int)returnValues[0];
                                        if (buttonClicked == 0)
                                        {
                                            safetyCheckDone = false;
                                            currentParameter = null;
                                            settingParameterCntrl.SettingCodeLabel.Select();
                                            txtID.Visible = false;
                                            numUpDown_Validated(sender, e);
                                            return;
                                        }
                                        else if (buttonClicked == 1)
                                        {
                                            safetyCheckDone = true;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        txtID.Visible = true;
                    }
                }
            }
        }

        private void setFocusToSettingPanel()
        {
            SettingPanel.Focus();
        }

        private void cmbBox_GotFocus(object sender, EventArgs e)
        {
            ComboBox cmb = sender as System.Windows.Forms.ComboBox;
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void cmbBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var cmb = sender as ComboBox;
                if (cmb != null)
                {
                    var settingParameterCntrl = cmb.Parent as SettingParameterControl;
                    if (settingParameterCntrl != null)
                    {
                        string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                        if (cmb.SelectedItem == null)
                            return;
                        string newValue = cmb.SelectedItem.ToString();

                        object[] retInfo =
                        {
                            paramCode, newValue,true
                        };

                        hmiPresenter.SendPerformActionRequest("settingParamControl_Validated", retInfo);
                        settingParameterCntrl.PenIconVisible = false;
                        TransferFocusToControlCode(settingParameterCntrl);
                    }
                }
            }
        }

        private void SettingPsTextValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var txtbox = sender as GUILibrary.Controls.WindowsForms.PSTextBox;
                if (txtbox != null)
                {
                    var spinEditControl = txtbox.Parent as SpinEditControl;
                    if (spinEditControl != null)
                    {
                        SettingParameterControl settingParameterCntrl = spinEditControl.Parent as SettingParameterControl;
                        if (settingParameterCntrl != null)
                        {
                            GUILibrary.Controls.WindowsForms.PSTextBox psTextValue = txtbox;
                            if (psTextValue != null)
                            {
                                string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                                string newValue = psTextValue.Text;

                                object[] retInfo =
                                {
                                    paramCode, newValue, true
                                };

                                hmiPresenter.SendPerformActionRequest("settingParamControl_Validated", retInfo);
                                TransferFocusToControlCode(settingParameterCntrl);
                            }
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                var txtbox = sender as GUILibrary.Controls.WindowsForms.PSTextBox;
                if (txtbox != null)
                {
                    var spinEditControl = txtbox.Parent as SpinEditControl;
                    if (spinEditControl != null)
                    {
                        SettingParameterControl settingParameterCntrl = spinEditControl.Parent as SettingParameterControl;
                        if (settingParameterCntrl != null)
                        {
                            if (spinEditControl.previouslyValidatedValue != string.Empty)
                            {
                                string paramCode = settingParameterCntrl.SettingCodeLabel.Text;
                                string oldValue = txtbox.Text;

                                object[] retInfo =
                                {
                                    paramCode, oldValue
                                };

                                spinEditControl.Value = spinEditControl.previouslyValidatedValue;

                                hmiPresenter.SendSetInfoRequest("esc_keydown", retInfo);
                                TransferFocusToControlCode(settingParameterCntrl);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tranfer focus to next control
        /// </summary>
        /// <param name="currentControl"></param>
        private void TransferFocusToNextControl(SettingParameterControl currentControl)
        {
            SettingParameterControl NextControl = (SettingParameterControl)SettingPanel.GetNextControl(currentControl, true);
            if (NextControl != null)
            {
                NextControl.Focus();
            }
        }

        /// <summary>
        /// Tranfer focus to control Code
        /// </summary>
        /// <param name="currentControl"></param>
        private void TransferFocusToControlCode(SettingParameterControl currentControl)
        {
            Label NextControl = currentControl.SettingCodeLabel;
            if (NextControl != null)
            {
                NextControl.Focus();
            }
        }

        /// <summary>
        /// Tranfer focus back to control
        /// </summary>
        /// <param name="currentControl"></param>
        private void TransferBackTheControl(SettingParameterControl currentControl,
            object sender)
        {
            Label NextControl = currentControl.SettingCodeLabel;
            if (NextControl != null)
            {
                NextControl.Focus();
            }

            if (isSafetyParam)
            {
                if (sender is ComboBox)
                {
                    var cmb = sender as ComboBox;
                    cmb.Focus();
                }
                else
                {
                    var spinEditControl = sender as SpinEditControl;
                    SpinEditExt txtID = spinEditControl.Controls[0] as SpinEditExt;
                    spinEditControl.Focus();
                    txtID.Visible = true;
                }
                isSafetyParam = false;
                safetyCheckDone = false;
            }
        }

        /// <summary>
        /// Tranfer focus to SettingPanel
        /// </summary>
        /// <param name="currentControl"></param>
        private void TransferFocusToSettingPanel(SettingParameterControl currentControl)
        {
            SettingPanel.Focus();
        }

        /// <summary>
        /// cmbBox_Validated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBox_Validated(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                var settingParameterCntrl = cmb.Parent as SettingParameterControl;
                if (settingParameterCntrl != null)
                {
                    string paramCode = settingParameterCntrl.SettingCodeLabel.Text;

                    if (cmb.SelectedItem != null)
                    {
                        string newValue = cmb.SelectedItem.ToString();
                        object[] retInfo =
                        {
                            paramCode, newValue,false
                        };
                        hmiPresenter.SendPerformActionRequest("settingParamControl_Validated", retInfo);
                        safetyCheckDone = false;
                    }
                    BeginInvoke(new UpdateComboBoxDropDownStyleDelegate(UpdateComboBoxDropDownStyle), new object[] { cmb, ComboBoxStyle.Simple });
                }
            }
        }
        //This method is provided to overcome the render problem with combobox contol, after set the DropDownStyle to List, Once combo box will lost its focus, again draw it with label.
        private void UpdateComboBoxDropDownStyle(ComboBox psComboBox, ComboBoxStyle comboBoxDropDownStyle)
        {
            if (!psComboBox.Focused)
            {
                psComboBox.DropDownStyle = comboBoxDropDownStyle;
            }
        }
        /// <summary>
        /// numUpDown_Validated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUpDown_Validated(object sender, EventArgs e)
        {
            SpinEditControl spinEditCntrl = sender as SpinEditControl;
            if (spinEditCntrl != null)
            {
                SettingParameterControl parameterControl = spinEditCntrl.Parent as SettingParameterControl;
                if (parameterControl != null)
                {
                    string paramCode = parameterControl.SettingCodeLabel.Text;
                    string newValue = spinEditCntrl.Value.ToString();

                    object[] retInfo =
                    {
                        paramCode, newValue,false
                    };



                    var result = hmiPresenter.SendPerformActionRequest("settingParamControl_Validated", retInfo);
                    (sender as SpinEditControl).Value = result != null ? result.ToString() : string.Empty;
                    SpinEditExt txtID = spinEditCntrl.Controls[0] as SpinEditExt;
                    txtID.Visible = false;
                    parameterControl.PenIconVisible = false;
                    safetyCheckDone = false;
                }
            }
        }

        /// <summary>
        /// numUpDown_OnDecrement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUpDown_OnDecrement(object sender, EventArgs<string> e)
        {
            var spinEditCntrl = sender as SpinEditControl;
            if (spinEditCntrl != null)
            {
                var settingParamCntrl = spinEditCntrl.Parent as SettingParameterControl;
                if (settingParamCntrl != null)
                {
                    string paramCode = settingParamCntrl.SettingCodeLabel.Text;
                    string newValue = spinEditCntrl.Value.ToString();

                    object[] retInfo =
                    {
                        paramCode, newValue
                    };
                    var result = hmiPresenter.SendPerformActionRequest("numUpDown_OnDecrement", retInfo);
                    spinEditCntrl.Value = result != null ? result.ToString() : string.Empty;

                    if (settingParamCntrl.PenIconVisible == spinEditCntrl.ControlValidated)
                    {
                        hmiPresenter.SendSetInfoRequest("settingParamControl_ControlValidatedChanged", new object[] { paramCode, spinEditCntrl.ControlValidated });
                    }

                    settingParamCntrl.PenIconVisible = spinEditCntrl.ControlValidated ? false : true;
                }
            }
        }

        /// <summary>
        /// numUpDown_OnIncrement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUpDown_OnIncrement(object sender, EventArgs<string> e)
        {
            var settingParamCntrl = (sender as SpinEditControl).Parent as SettingParameterControl;
            string paramCode = settingParamCntrl.SettingCodeLabel.Text;
            string newValue = (sender as SpinEditControl).Value.ToString();

            object[] retInfo =
            {
                paramCode, newValue
            };

            var result = hmiPresenter.SendPerformActionRequest("numUpDown_OnIncrement", retInfo);
            (sender as SpinEditControl).Value = result != null ? result.ToString() : string.Empty;


            var spinEditCntrl = sender as SpinEditControl;
            if (spinEditCntrl != null)
            {
                var settingParameterCntrl = spinEditCntrl.Parent as SettingParameterControl;
                if (settingParameterCntrl != null)
                {
                    if (settingParameterCntrl.PenIconVisible == spinEditCntrl.ControlValidated)
                    {
                        hmiPresenter.SendSetInfoRequest("settingParamControl_ControlValidatedChanged", new object[] { paramCode, spinEditCntrl.ControlValidated });
                    }

                    settingParameterCntrl.PenIconVisible = spinEditCntrl.ControlValidated ? false : true;
                }
            }
        }

        /// <summary>
        /// Adding Monitoring parameter control to FlowLayout panel
        /// </summary>
        /// <param name="paramInfo"></param>
        private void AddMonitoringParameterToPanel(ATV71OperateCommonUtilities.ParameterControlInfo paramInfo)
        {
            string monitoringParamCntrlID = monitoringParameterControlID + paramInfo.paramCodeText;

            if (!MonitoringPanel.Controls.ContainsKey(monitoringParamCntrlID))
            {
                parameterControl parameterCntrl = new parameterControl();
                parameterCntrl.Name = paramInfo.Id;
                parameterCntrl.ParamCodeText = paramInfo.paramCodeText;
                parameterCntrl.ParamLongLabelText = paramInfo.paramLongLabelText;
                parameterCntrl.ParamValueText = paramInfo.paramValue;
                if (userIsObserver)
                    parameterCntrl.removeControl.Enabled = false;
                MonitoringPanel.Controls.Add(parameterCntrl);
            }
            else
            {
                UpdateMonitoringParameterInPanel(paramInfo);
            }
        }

        /// <summary>
        /// Set the object Control Value
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="newValue"></param>
        public void SetControlValue(object objectId, object newValue)
        {
            if (this.InvokeRequired)
            {
                UpdateControlValue d = new UpdateControlValue(SetControlValue);
                this.BeginInvoke(d, new object[] { objectId, newValue });
            }
            else
            {
                if (newValue != null)
                {
                    if (newValue is bool)
                    {
                        if (objectId.ToString() == "ForcedLocal")
                        {
                            if ((bool)newValue)
                            {
                                SettingPanel.Enabled = true;
                            }
                            else
                            {
                                SettingPanel.Enabled = false;
                            }
                        }
                        else if (objectId.ToString() == "Synchronized")
                        {
                            if ((bool)newValue)
                            {
                                PSOperateMonitoringLabel.Visible = true;
                                PSReferershTimeStampLabel.Visible = true;
                                PSSettingOprateLabel.Visible = true;
                            }
                            else
                            {
                                PSOperateMonitoringLabel.Visible = false;
                                PSReferershTimeStampLabel.Visible = false;
                                PSSettingOprateLabel.Visible = false;
                            }
                        }

                    }
                    else if (newValue is string)
                    {
                        PSReferershTimeStampLabel.Text = (string)newValue;
                    }
                    else
                    {
                        string id = (newValue as ParameterControlInfo).Id;

                        if (MonitoringPanel.Controls.ContainsKey(id))
                        {

                            parameterControl monitoringParamCntrl = MonitoringPanel.Controls[id] as parameterControl;
                            monitoringParamCntrl.ParamValueText = (newValue as ParameterControlInfo).paramValue;
                        }
                        else if (SettingPanel.Controls.ContainsKey(id))
                        {
                            UpdateSettingParameterInPanel(newValue as ParameterControlInfo);
                        }
                        else
                        {
                            UpdateIOParameterInPanel(newValue as ParameterControlInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unregister the Events
        /// </summary>
        private void UnRegisterEvents()
        {
            foreach (var ctrl in SettingPanel.Controls)
            {
                var ctrlCast = ((SettingParameterControl)ctrl);
                if (ctrlCast != null)
                {
                    foreach (Control child in ctrlCast.Controls)
                    {
                        if (child.GetType() == typeof(ComboBox))
                        {
                            var CmbBox = ((ComboBox)child);
                            if (CmbBox != null)
                            {
                                CmbBox.GotFocus -= new EventHandler(cmbBox_GotFocus);
                                CmbBox.KeyDown -= new KeyEventHandler(cmbBox_KeyDown);
                                CmbBox.Validated -= new EventHandler(cmbBox_Validated);
                                CmbBox.Enter -= new EventHandler(cmbBox_Enter);
                                CmbBox.SelectionChangeCommitted -= new EventHandler(cmbBox_SelectionChangeCommitted);
                            }
                        }
                        if (child.GetType() == typeof(SpinEditControl))
                        {
                            var NumEditCntrl = ((SpinEditControl)child);
                            if (NumEditCntrl != null)
                            {
                                NumEditCntrl.OnIncrement -= new EventHandler<GUILibraryInterfaces.Controls.WindowsForms.EventArgs<string>>(numUpDown_OnIncrement);
                                NumEditCntrl.OnDecrement -= new EventHandler<GUILibraryInterfaces.Controls.WindowsForms.EventArgs<string>>(numUpDown_OnDecrement);
                                NumEditCntrl.Enter -= new EventHandler(numUpDown_Enter);
                                NumEditCntrl.Validated -= new EventHandler(numUpDown_Validated);
                                var a = NumEditCntrl.Controls[1] as GUILibrary.Controls.WindowsForms.PSTextBox;
                                if (a != null)
                                {
                                    a.KeyDown -= new KeyEventHandler(SettingPsTextValue_KeyDown);
                                }
                                var txtID = NumEditCntrl.Controls[0] as SpinEditExt;
                                if (txtID != null)
                                {
                                    txtID.KeyDown -= new KeyEventHandler(spinEdit_KeyDown);
                                }

                            }
                        }

                    }
                }
            }

            try
            {
                hmiPresenter.SendPerformActionRequest("ReleaseBusinessPresenter", null);
            }
            catch (Exception)
            {
            }
        }

        #region Methods to destroy the panel

        /// <summary>
        /// Called by the framework to free the panel
        /// </summary>
        public override void DestroyLayout()
        {
            if (!layoutDestroyed)
            {
                UnRegisterEvents();
                layoutDestroyed = true;
            }
            //Call Base
            base.DestroyLayout();

        }

        /// <summary>
        /// Unload the user control
        /// </summary>
        public override void Unload()
        {
            if (!layoutDestroyed)
            {
                UnRegisterEvents();
                layoutDestroyed = true;
            }
            base.Unload();

        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }
        #endregion Methods to destroy the layout

        #region Delegates

        private delegate void UpdateControlValue(object objectId, object newValue);

        public delegate void UpdateUIHandler(ATV71OperateCommonUtilities.ParameterControlInfo paramInfo);

        public delegate void ReturnControlFocus(SettingParameterControl settingParameterCntrl, object sender);

        public delegate void UpdateControlFocus(SettingParameterControl settingParameterCntrl);

        private delegate void UpdateComboBoxDropDownStyleDelegate(System.Windows.Forms.ComboBox PSComboBox, ComboBoxStyle comboBoxDropDownStyle);
        #endregion Delegates

        /// <summary>
        /// Called when a parameter control is removed from the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            hmiPresenter.SendPerformActionRequest("UnRegisterSettingParametersEvents", (e.Control as SettingParameterControl).ParamCodeText);
            currentParameter = null;
        }
        /// <summary>
        /// Called when a parameter control is removed from the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Monitoring_ControlRemoved(object sender, ControlEventArgs e)
        {
            hmiPresenter.SendPerformActionRequest("UnRegisterMonitoringParametersEvents", (e.Control as parameterControl).ParamCodeText);
        }

        /// <summary>
        /// Used to unregister a control ID. Called when a parameter control is about to removed from dictionnary of LParameters.
        /// </summary>
        /// <param name="obj">Control ID</param>
        public void UnRegisterLink(object obj)
        {
            this.Linker.UnRegisterLink(obj);
        }

        private void RemoveIOParameterFromPanel(LITerminalParameterControl IOParamCntrl)
        {
            IOPanel.Controls.Remove(IOParamCntrl);
        }

        private void MonitoringAddButton_Click(object sender, EventArgs e)
        {
            Dictionary<String, ParameterControlInfo> monitoringParamInfoList = new Dictionary<string, ParameterControlInfo>();
            DD.FM.Architecture.FunctionsManagerBrick FunctionManagerClass = null;
            if (kernel != null)
            {

                //Get Kernel DomainID
                FunctionManagerClass = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(_FunctionManagerBrickPath, kernel.DomainId));
                //Check availability of Function Manager Module
                if (FunctionManagerClass != null)
                {
                    object[] unsupportedModels = new object[2];
                    object availableMonitoringParamList = hmiPresenter.SendGetInfoRequest("GetSupportedMonitoringParameters");
                    object MonitoringParamList = hmiPresenter.SendGetInfoRequest("GetCurrentMonitoringParameters");
                    unsupportedModels[0] = availableMonitoringParamList;
                    unsupportedModels[1] = MonitoringParamList;
                    var dialogResult = FunctionManagerClass.DisplayComplexDialogBox(_ParamSelectDialogId, unsupportedModels); ;

                    List<string> monitoringParamInfoListInfo = new List<string>();
                    if (!(dialogResult[0] is int) && ((object[])(dialogResult[0]))[0] != null)
                    {
                        monitoringParamInfoListInfo = ((object[])(dialogResult[0]))[0] as List<string>;

                        if (monitoringParamInfoListInfo != null)
                        {
                            monitoringParamInfoList = hmiPresenter.SendPerformActionRequest("MonitoringAddButtonClick", monitoringParamInfoListInfo) as Dictionary<string, ParameterControlInfo>;
                        }
                    }

                    if (monitoringParamInfoList != null)
                    {
                        foreach (KeyValuePair<String, ParameterControlInfo> pair in monitoringParamInfoList)
                        {
                            AddMonitoringParameterToPanel(pair.Value);
                        }
                    }
                }
            }
        }

        private void SettingButton_Click(object sender, EventArgs e)
        {
            Dictionary<String, ParameterControlInfo> settingsParamInfoList = new Dictionary<string, ParameterControlInfo>();
            DD.FM.Architecture.FunctionsManagerBrick FunctionManagerClass = null;
            if (kernel != null)
            {

                //Get Kernel DomainID
                FunctionManagerClass = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(_FunctionManagerBrickPath, kernel.DomainId));
                //Check availability of Function Manager Module
                if (FunctionManagerClass != null)
                {
                    object[] unsupportedModels = new object[2];
                    object availableSettingParamList = hmiPresenter.SendGetInfoRequest("GetSupportedSettingParameters");
                    object SettingParamList = hmiPresenter.SendGetInfoRequest("GetCurrentSettingParameters");
                    unsupportedModels[0] = availableSettingParamList;
                    unsupportedModels[1] = SettingParamList;
                    var dialogResponse = FunctionManagerClass.DisplayComplexDialogBox(_ParamSelectDialogId, unsupportedModels);
                    List<string> settingParamInfoListInfo = new List<string>();
                    if (!(dialogResponse[0] is int) && ((object[])(dialogResponse[0]))[0] != null)
                    {
                        settingParamInfoListInfo = ((object[])(dialogResponse[0]))[0] as List<string>;

                        if (settingParamInfoListInfo != null)
                        {
                            settingsParamInfoList = hmiPresenter.SendPerformActionRequest("SettingAddButtonClick", settingParamInfoListInfo) as Dictionary<string, ParameterControlInfo>;

                        }
                    }

                    if (settingsParamInfoList != null)
                    {
                        foreach (KeyValuePair<String, ParameterControlInfo> pair in settingsParamInfoList)
                        {
                            AddSettingParameterToPanel(pair.Value);
                        }
                    }
                }
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Override dispose method to dispose the panel
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Members

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox MonitoringGroupBox;
        private System.Windows.Forms.Panel panel4;
        internal System.Windows.Forms.FlowLayoutPanel MonitoringPanel;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.Button MonitoringAddButton;
        private System.Windows.Forms.GroupBox IOGroupBox;
        internal System.Windows.Forms.FlowLayoutPanel IOPanel;
        private System.Windows.Forms.GroupBox SettingGroupBox;
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.FlowLayoutPanel SettingPanel;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button SettingAddButton;
        private System.Windows.Forms.Label PSOperateMonitoringLabel;
        private System.Windows.Forms.Label PSSettingOprateLabel;
        private System.Windows.Forms.Label PSReferershTimeStampLabel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatePanel));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.MonitoringGroupBox = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.MonitoringPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.PSOperateMonitoringLabel = new System.Windows.Forms.Label();
            this.MonitoringAddButton = new System.Windows.Forms.Button();
            this.IOGroupBox = new System.Windows.Forms.GroupBox();
            this.IOPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SettingGroupBox = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SettingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PSReferershTimeStampLabel = new System.Windows.Forms.Label();
            this.PSSettingOprateLabel = new System.Windows.Forms.Label();
            this.SettingAddButton = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.MonitoringGroupBox.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.IOGroupBox.SuspendLayout();
            this.SettingGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.SettingGroupBox);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.MonitoringGroupBox);
            this.splitContainer2.Panel2.Controls.Add(this.IOGroupBox);
            // 
            // MonitoringGroupBox
            // 
            this.MonitoringGroupBox.Controls.Add(this.panel4);
            this.MonitoringGroupBox.Controls.Add(this.panel3);
            resources.ApplyResources(this.MonitoringGroupBox, "MonitoringGroupBox");
            this.MonitoringGroupBox.Name = "MonitoringGroupBox";
            this.MonitoringGroupBox.TabStop = false;
            this.MonitoringGroupBox.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.MonitoringPanel);
            this.panel4.Name = "panel4";
            // 
            // MonitoringPanel
            // 
            resources.ApplyResources(this.MonitoringPanel, "MonitoringPanel");
            this.MonitoringPanel.Name = "MonitoringPanel";
            this.MonitoringPanel.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.PSOperateMonitoringLabel);
            this.panel3.Controls.Add(this.MonitoringAddButton);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // PSOperateMonitoringLabel
            // 
            resources.ApplyResources(this.PSOperateMonitoringLabel, "PSOperateMonitoringLabel");
            this.PSOperateMonitoringLabel.Name = "PSOperateMonitoringLabel";
            // 
            // MonitoringAddButton
            // 
            this.MonitoringAddButton.BackgroundImage = ATV71OperatePanel.Properties.Resources.add_button;
            resources.ApplyResources(this.MonitoringAddButton, "MonitoringAddButton");
            this.MonitoringAddButton.Name = "MonitoringAddButton";
            this.MonitoringAddButton.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            this.MonitoringAddButton.UseVisualStyleBackColor = true;
            this.MonitoringAddButton.Click += new System.EventHandler(this.MonitoringAddButton_Click);
            // 
            // IOGroupBox
            // 
            this.IOGroupBox.Controls.Add(this.IOPanel);
            resources.ApplyResources(this.IOGroupBox, "IOGroupBox");
            this.IOGroupBox.Name = "IOGroupBox";
            this.IOGroupBox.TabStop = false;
            this.IOGroupBox.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // IOPanel
            // 
            resources.ApplyResources(this.IOPanel, "IOPanel");
            this.IOPanel.Name = "IOPanel";
            this.IOPanel.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // SettingGroupBox
            // 
            this.SettingGroupBox.Controls.Add(this.panel2);
            this.SettingGroupBox.Controls.Add(this.panel1);
            resources.ApplyResources(this.SettingGroupBox, "SettingGroupBox");
            this.SettingGroupBox.Name = "SettingGroupBox";
            this.SettingGroupBox.TabStop = false;
            this.SettingGroupBox.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.SettingPanel);
            this.panel2.Name = "panel2";
            // 
            // SettingPanel
            // 
            resources.ApplyResources(this.SettingPanel, "SettingPanel");
            this.SettingPanel.Name = "SettingPanel";
            this.SettingPanel.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PSReferershTimeStampLabel);
            this.panel1.Controls.Add(this.PSSettingOprateLabel);
            this.panel1.Controls.Add(this.SettingAddButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            // 
            // PSReferershTimeStampLabel
            // 
            resources.ApplyResources(this.PSReferershTimeStampLabel, "PSReferershTimeStampLabel");
            this.PSReferershTimeStampLabel.Name = "PSReferershTimeStampLabel";
            // 
            // PSSettingOprateLabel
            // 
            resources.ApplyResources(this.PSSettingOprateLabel, "PSSettingOprateLabel");
            this.PSSettingOprateLabel.Name = "PSSettingOprateLabel";
            // 
            // SettingAddButton
            // 
            this.SettingAddButton.BackgroundImage = ATV71OperatePanel.Properties.Resources.add_button;
            resources.ApplyResources(this.SettingAddButton, "SettingAddButton");
            this.SettingAddButton.Name = "SettingAddButton";
            this.SettingAddButton.Tag = "HHID=DTMHelp::IDH_OPERATE_TAB;";
            this.SettingAddButton.UseVisualStyleBackColor = true;
            this.SettingAddButton.Click += new System.EventHandler(this.SettingButton_Click);
            // 
            // OperatePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Name = "OperatePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.MonitoringGroupBox.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.IOGroupBox.ResumeLayout(false);
            this.SettingGroupBox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
