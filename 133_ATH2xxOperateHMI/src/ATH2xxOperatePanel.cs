/*
 * Builds a panel with three regions: monitoring parameters, setting parameters and I/O terminals,
 * each filled with controls made from info objects returned by an HMI presenter. On load,
 * Initialize asks the presenter for the current and supported parameter lists and for several code
 * groups (TDC, MBO, RPEN, FMM, DCOR, CFF1). It then resolves a functions manager that shows the
 * selection and safety dialogs. Updates pushed from the host go through SetControlValue or the
 * public group methods, which re-post themselves with BeginInvoke when called off the UI thread.
 * Editing a setting goes through Enter, GotFocus and Validated handlers, each forwarding a
 * SettingParamControlInfo to the presenter. Unload and DestroyLayout share the layoutDestroyed
 * flag, so host notifications are unlinked once per load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using ATH2xxOperateCommon;
using ATH2xxOperateHMI.Properties;
using ATH2xxOperateHMIControls;
using DD.FM.Architecture;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
namespace ATH2xxOperateHMI
{
    /// <summary>
    /// The ATH2xx Operate HMI
    /// </summary>
    public class ATH2xxOperatePanel : FunctionalPanel
    {
        #region Inner Types
        /// <summary>
        /// Dialog ids passed to the functions manager: ParameterSelection by
        /// ShowParameterSelectionDialog and SafetyWarning by the Enter handler of setting controls.
        /// </summary>
        private static class DialogIds
        {
            /// <summary>
            /// Parameter Selection Dialog
            /// </summary>
            public const string ParameterSelection = "ATH2xxOperateParamSelectionDialog";

            /// <summary>
            /// SafetyWarning Dialog
            /// </summary>
            public const string SafetyWarning = "SafetyWarningDialogId";
        }
        #endregion
        #region member variables
        /// <summary>
        /// The safety related current parameter being edited
        /// </summary>
        private string currentParameter = string.Empty;
        /// <summary>
        /// Codes returned for "TDCParametersWithLongLabel"; the TDC show/hide methods add them to
        /// or remove them from supportedSettingParameters, which changes what the Add dialog offers
        /// for settings.
        /// </summary>
        private List<string> tdcGroupParameters = new List<string>();

        /// <summary>
        /// Codes returned for "MBOParametersWithLongLabel"; the MBO show/hide methods add them to
        /// or remove them from supportedSettingParameters in the same way as the TDC list.
        /// </summary>
        private List<string> mboGroupParameters = new List<string>();
        /// <summary>
        /// Codes returned for "TDCParameters", with "DEC" skipped when filled; RemoveTDCGroup
        /// removes the setting controls whose Code is in this list, so a DEC control stays on the
        /// panel when the group is hidden.
        /// </summary>
        private List<string> tdcGroupCodes = new List<string>();
        /// <summary>
        /// Codes returned for "MBOParameters"; RemoveMBOGroup removes the setting controls whose
        /// Code is in this list.
        /// </summary>
        private List<string> mboGroupCodes = new List<string>();
        /// <summary>
        /// Codes whose setting controls EnableAndDisableRPENGroup switches through
        /// GroupPretreatments; controls with other codes are not touched.
        /// </summary>
        private List<string> rpenGroupCodes = new List<string>();
        /// <summary>
        /// Codes whose setting controls are switched by both EnableAndDisableFMMGroup and
        /// EnableAndDisableFMSGroup.
        /// </summary>
        private List<string> fmmGroupCodes = new List<string>();

        /// <summary>
        /// Codes whose setting controls EnableAndDisableDCORGroup switches through
        /// GroupPretreatments.
        /// </summary>
        private List<string> dcorGroupCodes = new List<string>();
        /// <summary>
        /// Codes whose setting controls EnableAndDisableCFF1Group switches through
        /// GroupPretreatments.
        /// </summary>
        private List<string> cff1GroupCodes = new List<string>();
        /// <summary>
        /// Bound in the constructor to the public group method of the same name, so a call from a
        /// worker thread posts itself back to the UI thread with the same arguments.
        /// </summary>
        private ShowAndHideDelegate showAndHideDelegateTDC;
        private ShowAndHideDelegate showAndHideDelegateMBO;
        private EnableAndDisableDelegate enableAndDisableDelegateRPEN;
        private EnableAndDisableDelegate enableAndDisableDelegateFMM;
        private EnableAndDisableDelegate1 enableAndDisableDelegateFMS;
        private EnableAndDisableDelegate enableAndDisableDelegateDCOR;
        private EnableAndDisableDelegate enableAndDisableDelegateCFF1;
        /// <summary>
        /// Handlers used by the update methods to re-post themselves with BeginInvoke when
        /// InvokeRequired is true.
        /// </summary>
        private readonly UpdateParameterControlDelegate updateSettingParameterControlDelegate;
        private readonly UpdateParameterControlDelegate updateMonitoringParameterControlDelegate;
        private readonly UpdateParameterControlDelegate updateIOParameterControlDelegate;
        /// <summary>
        /// Lets UpdateMonitoringLabelStatus re-post itself to the UI thread.
        /// </summary>
        private readonly UpdateStatusLabelDelegate updateStatusLabelDelegate;
        /// <summary>
        /// Set from the presenter in InitializeSettingPanel and passed to the selection dialog. The
        /// TDC and MBO methods add and remove entries on this list in place. If the presenter
        /// returns something that is not an IList&lt;string&gt;, it is null.
        /// </summary>
        private IList<string> supportedSettingParameters;
        /// <summary>
        /// Set from the presenter in InitializeMonitoringPanel and passed to the selection dialog
        /// when adding monitoring parameters; null if the reply is not an IList&lt;string&gt;.
        /// </summary>
        private IList<string> supportedMonitoringParameters;
        /// <summary>
        /// Created on the first CreateHMIPresenter call. Initialize and every handler use it, so
        /// that call has to come before OnLoad.
        /// </summary>
        private ATH2xxOperateHMIPresenter hmiPresenter;
        /// <summary>
        /// Resolved at the end of Initialize; ShowParameterSelectionDialog checks it for null and
        /// falls back to an empty selection.
        /// </summary>
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// Set in Initialize from the "UserIsObserver" reply. When true, both add buttons are
        /// disabled and new controls get no remove button and no value editing.
        /// </summary>
        private bool userIsObserver;
        /// <summary>True if the panel layout has been destroyed; false otherwise.</summary>
        private bool layoutDestroyed;
        /// <summary>
        /// Values of ap25AttributeValue that re-add long-label codes.
        /// ShowAndHideTDCParametersByAp25(true, 1) adds the TDC codes. With 2, that call leaves
        /// them alone, while ShowAndHideMBOParametersByAp25(true, 2) adds the MBO codes.
        /// </summary>
        private const int TDCGroupVisible = 1;
        private const int MBOGroupVisible = 2;
        /// <summary>Previous setting control info</summary>
        private readonly SettingParamControlInfo previousSettingControlInfo;

        /// <summary>
        /// Model "DeviceParameters" from the parameter manager. UpdateControlsEnabledState sets it
        /// on every call, and the FMM "FORCE" branch fetches it only if it is still null. Both read
        /// RAM attribute values from it.
        /// </summary>
        private IModel deviceModel;
        /// <summary>
        /// Set by EnableAndDisableFMSGroup after FMS reads as a value other than "NO" under FMM
        /// "FORCE". The next "NO" reading takes the branch that disables most of the FMM group and
        /// clears this flag again.
        /// </summary>
        private bool isFiremodeParametersReadonly;
        /// <summary>
        /// Last time-stamp string received through SetControlValue; it is written back into the
        /// settings time-stamp label when a true refresh flag arrives later.
        /// </summary>
        private string refreshTime = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ATH2xxOperatePanel()
        {
            // Creates the designer controls; the labels and flow panels used by every other method
            // exist only after this call.
            this.InitializeComponent();

            // Initialize delegates
            this.updateSettingParameterControlDelegate = this.UpdateSettingControl;
            this.updateMonitoringParameterControlDelegate = this.UpdateMonitoringControl;
            this.updateIOParameterControlDelegate = this.UpdateIOControl;
            this.updateStatusLabelDelegate = this.UpdateMonitoringLabelStatus;
            // One instance for the life of the panel; only its Code and SafetyValidated members
            // are changed afterwards, by the setting-control handlers and the unload paths.
            this.previousSettingControlInfo = new SettingParamControlInfo();
            // The group delegates point at the same public methods that use them, so BeginInvoke
            // re-enters the method on the UI thread and passes the InvokeRequired check the second
            // time.
            this.showAndHideDelegateTDC = ShowAndHideTDCParametersByAp25;
            this.showAndHideDelegateMBO = ShowAndHideMBOParametersByAp25;
            this.enableAndDisableDelegateRPEN = EnableAndDisableRPENGroup;
            this.enableAndDisableDelegateFMM = EnableAndDisableFMMGroup;
            this.enableAndDisableDelegateFMS = EnableAndDisableFMSGroup;
            this.enableAndDisableDelegateDCOR = EnableAndDisableDCORGroup;
            this.enableAndDisableDelegateCFF1 = EnableAndDisableCFF1Group;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates an HMI Presenter.
        /// </summary>
        /// <param name="id">The id for the HMI Presenter being created.</param>
        /// <returns>A valid HMI Presenter, else null.</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Later calls return the cached presenter and ignore their id argument.
            return this.hmiPresenter ?? (this.hmiPresenter = new ATH2xxOperateHMIPresenter(id, this));
        }

        /// <summary>
        /// Method to unload
        /// </summary>
        public override void Unload()
        {
            // Unload and DestroyLayout share this guard. Whichever runs first sends the unlink
            // request and clears the safety state, and the other only calls its base method.
            // OnLoad sets the flag back to false.
            if (!this.layoutDestroyed)
            {
                // unlink all controls
                this.UnlinkAllControls();
                this.layoutDestroyed = true;
                // clear objects
                this.currentParameter = string.Empty;
                // With the previous code empty and the flag false, the next Enter on any setting
                // control is treated as a new parameter, and its safety message is queried again.
                this.previousSettingControlInfo.Code = string.Empty;
                this.previousSettingControlInfo.SafetyValidated = false;
            }

            // Base unload runs whether or not the layout was already torn down.
            base.Unload();
        }

        /// <summary>
        /// This method is used to destroy the layout of the screen.
        /// </summary>
        /// <remarks>
        /// The Show Panel does not call this method since the same instance of the control
        /// may be re-used when Show is called next. This method is explicitly called by the HMI Host
        /// using the Config Screens Service.
        /// </remarks>
        public override void DestroyLayout()
        {
            // Same teardown as Unload, so the host may call either or both in any order without a
            // second unlink request.
            if (!this.layoutDestroyed)
            {
                // unlink all controls
                this.UnlinkAllControls();
                this.layoutDestroyed = true;
                // clear objects
                this.currentParameter = string.Empty;
                this.previousSettingControlInfo.Code = string.Empty;
                this.previousSettingControlInfo.SafetyValidated = false;
            }

            // Base teardown runs on every call, even when the guard above skipped the unlink.
            base.DestroyLayout();
        }

        /// <summary>
        /// Override OnLoad to perform initialization
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs before Initialize, so the framework finishes its own setup before
            // the presenter is queried.
            base.OnLoad(e);

            // Initialize dereferences hmiPresenter, so CreateHMIPresenter must have run by this
            // point.
            this.Initialize();

            // Required to restore HMI when Close/Open is performed for the same Instance of the Panel.
            this.layoutDestroyed = false;
        }

        /// <summary>
        /// Sets the control value.
        /// </summary>
        /// <param name="newValue">The new control value.</param>
        public void SetControlValue(object newValue)
        {
            // One entry point for three kinds of pushed value: a ParamControlInfo updates one
            // control, a bool switches the refresh status labels, and a string sets the last
            // refresh time stamp. Other types are ignored.
            ParamControlInfo paramControlInfo = newValue as ParamControlInfo;
            if (paramControlInfo != null)
            {
                Type paramControlInfoType = paramControlInfo.GetType();
                // Exact runtime type checks, not "is", pick the target region. A plain
                // ParamControlInfo goes to monitoring, and either I/O subtype goes to the I/O
                // panel. An instance of any other subtype updates nothing.
                if (paramControlInfoType == typeof(SettingParamControlInfo))
                {
                    this.UpdateSettingControl(paramControlInfo);
                }
                else if (paramControlInfoType == typeof(IOBitParamControlInfo) || paramControlInfoType == typeof(IOAnalogParamControlInfo))
                {
                    this.UpdateIOControl(paramControlInfo);
                }
                else if (paramControlInfoType == typeof(ParamControlInfo)) // Const
                {
                    this.UpdateMonitoringControl(paramControlInfo);
                }
            }

            // True puts the refresh texts on both status labels and restores the last time stamp
            // if one was received. False clears all three labels.
            if (newValue is bool)
            {
                //Auto refresh button click
                if ((bool)newValue)
                {
                    this.UpdateMonitoringLabelStatus("Values are refreshed cyclically");
                    this.lblSettingsPanelStatus.Text = "Values are refreshed manually. Last refresh time-stamp : ";

                    //Manual refresh first click
                    if (!refreshTime.Equals(string.Empty))
                    {
                        this.lblSettingsTimeStamp.Text = refreshTime;     //last time stamp recieved
                    }
                }
                else
                {
                    this.UpdateMonitoringLabelStatus(string.Empty);
                    this.lblSettingsPanelStatus.Text = string.Empty;
                    this.lblSettingsTimeStamp.Text = string.Empty;
                }
            }

            // A string is kept as refreshTime, so a later true flag can show it again, and it is
            // also displayed now.
            if (newValue is string)
            {
                this.refreshTime = newValue.ToString();
                this.lblSettingsTimeStamp.Text = refreshTime;
            }

        }
        #endregion
        #region Private Methods


        private void UpdateSettingsPanelStatus(string newValue)
        {
            this.lblSettingsPanelStatus.Text = newValue;
        }


        /// <summary>
        /// Sets the monitoring status text; from another thread the call is posted with BeginInvoke
        /// and returns before the label changes.
        /// </summary>
        private void UpdateMonitoringLabelStatus(string newValue)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.updateStatusLabelDelegate, newValue);
                return;
            }

            this.lblMonitoringLabelUpdate.Text = newValue;
        }

        /// <summary>
        /// Sets up the HMI.
        /// </summary>
        private void Initialize()
        {
            // The "Initialize" action is sent before any info request, so the presenter is set up
            // before it is asked for parameter lists.
            this.hmiPresenter.SendPerformActionRequest("Initialize", null);

            // determine if user is observer
            object userIsObserverInfo = this.hmiPresenter.SendGetInfoRequest("UserIsObserver");
            // A null or non-bool reply leaves userIsObserver false and the add buttons enabled.
            if (userIsObserverInfo is bool)
            {
                // Assigns and tests in one step: the field takes the reply, and the buttons are
                // disabled only when it is true.
                if (this.userIsObserver = (bool)userIsObserverInfo)
                {
                    // disable the add buttons
                    this.btnAddMonitoringParameter.Enabled = false;
                    this.btnAddSettingParameter.Enabled = false;
                }
            }

            // Populate each of the Panels with attributes.
            this.InitializeMonitoringPanel();

            // Also sets supportedSettingParameters, which the TDC and MBO methods edit, so it must
            // run before any of them is called.
            this.InitializeSettingPanel();

            this.InitializeIOPanel();
            //Tdc Group
            this.InitializeTDCParametersWithLongLabel();
            //Mbo Group
            this.InitializeMBOParametersWithLongLabel();

            // The TDCParameters and MBOParameters code lists are filled here, after the long-label
            // lists. The lists are only appended to, never cleared, so a second Initialize on the
            // same instance adds the codes again.
            this.InitializeTDCParameters();
            this.InitializeMBOParameters();
            //Pretreatments
            this.InitializeRPENParameters();
            this.InitializeFMMParameters();
            this.InitializeDCORParameters();
            this.InitializeCFF1Parameters();

            // The functions manager is looked up by an id built from the kernel's domain id;
            // dialogs can only be shown once this has run.
            this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
        }

        /// <summary>
        /// Visibility false removes TDC setting controls from the panel and TDC long-label codes
        /// from the supported list. Visibility true with ap25AttributeValue 1 only re-adds the
        /// codes to the supported list; it creates no controls. True with any other value does
        /// nothing.
        /// </summary>
        public void ShowAndHideTDCParametersByAp25(bool visibility, int ap25AttributeValue = 0)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.showAndHideDelegateTDC, visibility, ap25AttributeValue);
                return;
            }
            // The hide path runs whatever ap25AttributeValue is.
            if (visibility == false)
            {
                this.RemoveTDCGroup(this.tdcGroupCodes);
                return;
            }
            if (ap25AttributeValue == TDCGroupVisible)
            {
                foreach (string parameterCode in this.tdcGroupParameters)
                {
                    // The Contains check keeps the supported list free of duplicates when the
                    // group is shown more than once.
                    if (!supportedSettingParameters.Contains(parameterCode))
                    {
                        supportedSettingParameters.Add(parameterCode);
                    }
                }
            }
        }
        /// <summary>
        /// "NO" disables every RPEN-group control except RPEN itself, which GroupPretreatments sets
        /// to the opposite value, enabled. "YES" enables the whole group. Any other value changes
        /// nothing.
        /// </summary>
        public void EnableAndDisableRPENGroup(string rpenAttributeValue)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.enableAndDisableDelegateRPEN, rpenAttributeValue);
                return;
            }
            if (rpenAttributeValue == "NO")
            {
                this.GroupPretreatments(this.rpenGroupCodes, false, new HashSet<string>(StringComparer.Ordinal) { "RPEN" });
            }
            if (rpenAttributeValue == "YES")
            {
                this.GroupPretreatments(this.rpenGroupCodes, true, new HashSet<string>(StringComparer.Ordinal));
            }
        }
        /// <summary>
        /// "NO" disables the FMM group except FMM itself, which is enabled. "FIRE" enables the
        /// group except the six listed codes, which are disabled. "FORCE" defers to the FMS value.
        /// Other values do nothing.
        /// </summary>
        public void EnableAndDisableFMMGroup(string fmmAttributeValue)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.enableAndDisableDelegateFMM, fmmAttributeValue);
                return;
            }
            if (fmmAttributeValue == "NO")
            {
                this.GroupPretreatments(this.fmmGroupCodes, false, new HashSet<string>(StringComparer.Ordinal) { "FMM" });
            }
            if (fmmAttributeValue == "FIRE")
            {
                this.GroupPretreatments(this.fmmGroupCodes, true, new HashSet<string>(StringComparer.Ordinal) { "FMFS", "FMTN", "FMFF", "FMSB", "FMFA", "FMST" });
            }
            if (fmmAttributeValue == "FORCE")
            {
                // The RAM FMS value is read here rather than passed in, so the FORCE result
                // depends on the device model's current state.
                IAttribute AttributeFMStatus = null;
                // The FMS value is read from the RAM configuration of the device model, which is
                // fetched here when UpdateControlsEnabledState has not yet set it.
                this.deviceModel = this.deviceModel ?? this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
                AttributeFMStatus = this.deviceModel.GetConfiguration("RAM").GetParameter("FMS").GetAttribute("Value");
                // Called directly: by this point the code already runs on the UI thread, because
                // the InvokeRequired branch above has re-posted the call.
                this.EnableAndDisableFMSGroup(AttributeFMStatus.AsString(), fmmAttributeValue);
            }
        }

        /// <summary>
        /// Acts only when fmm is "FORCE", compared ordinally. Any FMS value other than "NO" enables
        /// the FMM group with FMST disabled and sets the read-only flag. A null or "NO" FMS value
        /// takes one of two branches, chosen by that flag.
        /// </summary>
        public void EnableAndDisableFMSGroup(string fmsAttributeValue, string fmm)
        {
            if ((fmm != null) && fmm.ToString().Equals("FORCE", StringComparison.Ordinal))
            {
                // Example: FMS changes from some other value to "NO". The first call leaves FMST
                // disabled and sets the flag. The "NO" call then runs the flagged branch below.
                if ((fmsAttributeValue != null) && !fmsAttributeValue.ToString().Equals("NO", StringComparison.Ordinal))
                {
                    this.GroupPretreatments(this.fmmGroupCodes, true, new HashSet<string>(StringComparer.Ordinal) { "FMST" });
                    this.isFiremodeParametersReadonly = true;
                }
                else
                { 
                    // Right after a non-"NO" reading, most of the group is disabled: only FMM,
                    // FMS, FMFB and FML end up enabled, and the flag is cleared. A second "NO"
                    // reading then falls to the else branch.
                    if (this.isFiremodeParametersReadonly)
                    {
                        this.GroupPretreatments(this.fmmGroupCodes, false, new HashSet<string>(StringComparer.Ordinal) { "FMM", "FMS","FMFB","FML" });
                        this.isFiremodeParametersReadonly = false;
                    }
                    else
                    {
                        // Same pattern as "FIRE" in EnableAndDisableFMMGroup: the group is enabled
                        // except the six listed codes.
                        this.GroupPretreatments(this.fmmGroupCodes, true, new HashSet<string>(StringComparer.Ordinal) { "FMFS", "FMTN", "FMFF", "FMSB", "FMFA", "FMST" });
                        this.isFiremodeParametersReadonly = false;
                    }
                }
            }
        }
        /// <summary>
        /// "NO" disables the DCOR group except DCOR, which is enabled. Any other value, null
        /// included, enables every control in the group.
        /// </summary>
        public void EnableAndDisableDCORGroup(string dcorAttributeValue)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.enableAndDisableDelegateDCOR, dcorAttributeValue);
                return;
            }
            if (dcorAttributeValue == "NO")
            {
                this.GroupPretreatments(this.dcorGroupCodes, false, new HashSet<string>(StringComparer.Ordinal) { "DCOR" });
                return;
            }
            this.GroupPretreatments(this.dcorGroupCodes, true, new HashSet<string>(StringComparer.Ordinal));
        }
        /// <summary>
        /// "NO" disables the CFF1 group except CFF1, which is enabled. Any other value, null
        /// included, enables every control in the group.
        /// </summary>
        public void EnableAndDisableCFF1Group(string cff1AttributeValue)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.enableAndDisableDelegateCFF1, cff1AttributeValue);
                return;
            }
            if (cff1AttributeValue == "NO")
            {
                this.GroupPretreatments(this.cff1GroupCodes, false, new HashSet<string>(StringComparer.Ordinal) { "CFF1" });
                return;
            }
            this.GroupPretreatments(this.cff1GroupCodes, true, new HashSet<string>(StringComparer.Ordinal));
        }

        /// <summary>
        /// Mirrors the TDC method. Visibility false removes MBO controls and MBO long-label codes.
        /// True with ap25AttributeValue 2 re-adds the codes to the supported list without creating
        /// controls.
        /// </summary>
        public void ShowAndHideMBOParametersByAp25(bool visibility, int ap25AttributeValue = 0)
        {
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.showAndHideDelegateMBO, visibility, ap25AttributeValue);
                return;
            }
            if (visibility == false)
            {
                this.RemoveMBOGroup(this.mboGroupCodes);
                return;
            }
            if (ap25AttributeValue == MBOGroupVisible)
            {
                foreach (string parameterCode in this.mboGroupParameters)
                {
                    if (!supportedSettingParameters.Contains(parameterCode))
                    {
                        supportedSettingParameters.Add(parameterCode);
                    }
                }
            }
        }

        /// <summary>
        /// Removes each setting control whose Code is in the given list, through
        /// RemoveSettingControl so its handlers and notifications are unlinked. The long-label list
        /// is taken from the field, not from the argument.
        /// </summary>
        private void RemoveTDCGroup(List<string> tdcGroup)
        {
            foreach (string parameterToBeRemoved in tdcGroup)
            {
                foreach (var control in this.flowLayoutPanelSettings.Controls)
                {
                    if (control != null)
                    {
                        SettingParameterControl controlToBeRemoved = control as SettingParameterControl;
                        if ((controlToBeRemoved != null) && parameterToBeRemoved.Equals(controlToBeRemoved.Code))
                        {
                            this.RemoveSettingControl(controlToBeRemoved);
                        }
                    }
                }
            }
            // Removing these codes from the supported list stops the Add dialog from offering them
            // while the group is hidden.
            foreach (string parameter in tdcGroupParameters)
            {
                if (supportedSettingParameters.Contains(parameter))
                {
                    supportedSettingParameters.Remove(parameter);
                }
            }
        }

        /// <summary>
        /// Only setting controls whose Code is in Group change; all others keep their Enabled
        /// state. Codes in excludedIds get the opposite of enableordisable. Example: a group of
        /// RPEN and one other code, false, excluded {RPEN}: the other control is disabled and RPEN
        /// is enabled.
        /// </summary>
        private void GroupPretreatments(List<string>  Group, bool enableordisable, HashSet<string> excludedIds)
        {
            foreach (var control in this.flowLayoutPanelSettings.Controls)
            {
                if (control != null)
                {
                    SettingParameterControl settingControl = control as SettingParameterControl;
                    // Membership is a List<string>.Contains lookup, so codes must match exactly,
                    // case included.
                    if ((settingControl != null) && Group.Contains(settingControl.Code))
                    {
                        if (!excludedIds.Contains(settingControl.Code))
                        {
                            settingControl.Enabled = enableordisable;
                        }
                        else
                        {
                            settingControl.Enabled = !enableordisable;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as RemoveTDCGroup, but for the MBO code list and the MBO long-label codes.
        /// </summary>
        private void RemoveMBOGroup(List<string> mboGroup)
        {
            foreach (string parameterToBeRemoved in mboGroup)
            {
                foreach (var control in this.flowLayoutPanelSettings.Controls)
                {
                    if (control != null)
                    {
                        SettingParameterControl controlToBeRemoved = control as SettingParameterControl;
                        if ((controlToBeRemoved != null) && parameterToBeRemoved.Equals(controlToBeRemoved.Code))
                        {
                            this.RemoveSettingControl(controlToBeRemoved);
                        }
                    }
                }
            }
            // Taking the codes out of the supported list hides them from the Add dialog until
            // ShowAndHideMBOParametersByAp25 puts them back.
            foreach (string parameter in mboGroupParameters)
            {
                if (supportedSettingParameters.Contains(parameter))
                {
                    supportedSettingParameters.Remove(parameter);
                }
            }
        }

        /// <summary>
        /// Initializes the monitoring panel.
        /// </summary>
        private void InitializeMonitoringPanel()
        {
            // get the list of current monitoring parameters
            IList<ParamControlInfo> currentMonitoringParameters = this.hmiPresenter.SendGetInfoRequest("GetCurrentMonitoringParameters") as IList<ParamControlInfo>;

            // If a valid list is available, then create a monitoring parameter control for each parameter and add it to the panel.
            if (currentMonitoringParameters != null)
            {
                // get an array of controls to be added
                Control[] controls = this.GetMonitoringControlsToAdd(currentMonitoringParameters);

                // add the monitoring controls to the panel
                this.flowLayoutPanelMonitoring.SuspendLayout();

                // All controls are added in one batch while layout is suspended, so the panel is
                // laid out once instead of once per control.
                this.flowLayoutPanelMonitoring.Controls.AddRange(controls);

                // ResumeLayout(false) skips the pending layout, and PerformLayout then runs a
                // single pass over the new controls.
                this.flowLayoutPanelMonitoring.ResumeLayout(false);
                this.flowLayoutPanelMonitoring.PerformLayout();
            }

            // get the list of supported monitoring parameters
            this.supportedMonitoringParameters = this.hmiPresenter.SendGetInfoRequest("GetSupportedMonitoringParameters") as IList<string>;
        }

        /// <summary>
        /// Initializes the setting panel.
        /// </summary>
        private void InitializeSettingPanel()
        {
            // get the list of current setting parameters
            IList<SettingParamControlInfo> currentSettingParameters = this.hmiPresenter.SendGetInfoRequest("GetCurrentSettingParameters") as IList<SettingParamControlInfo>;

            // If a valid list is available, then create a setting parameter control for each parameter and add it to the panel.
            if (currentSettingParameters != null)
            {
                // get an array of controls to be added
                Control[] controls = this.GetSettingControlsToAdd(currentSettingParameters);

                // add the setting controls to the panel
                this.flowLayoutPanelSettings.SuspendLayout();

                // These restored controls are not passed through UpdateControlsEnabledState. Their
                // enabled state comes from ValueControlEnabled and from later group method calls.
                this.flowLayoutPanelSettings.Controls.AddRange(controls);

                this.flowLayoutPanelSettings.ResumeLayout(false);
                // One layout pass after the batch, as in the monitoring panel.
                this.flowLayoutPanelSettings.PerformLayout();
            }

            // get the list of supported setting parameters
            this.supportedSettingParameters = this.hmiPresenter.SendGetInfoRequest("GetSupportedSettingParameters") as IList<string>;
        }

        /// <summary>
        /// Initializes the I/O Panel.
        /// </summary>
        private void InitializeIOPanel()
        {
            // A null or wrongly typed reply leaves the I/O panel empty; entries are added one by
            // one through AddIOControl, which skips duplicate ids.
            IList<IOParamControlInfo> ioParameters = this.hmiPresenter.SendGetInfoRequest("GetCurrentInputOutputTerminalParameters") as IList<IOParamControlInfo>;
            if (ioParameters != null)
            {
                // Layout is suspended on the whole panel rather than on flowLayoutPanelIO while
                // the I/O controls are added.
                this.SuspendLayout();
                foreach (IOParamControlInfo ioParamControlInfo in ioParameters)
                {
                    this.AddIOControl(ioParamControlInfo);
                }
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }
        /// <summary>
        /// Appends the presenter's TDC long-label codes; a null reply adds nothing.
        /// </summary>
        private void InitializeTDCParametersWithLongLabel()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("TDCParametersWithLongLabel") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    this.tdcGroupParameters.Add(supportedParameter);
                }
            }
        }
        /// <summary>
        /// Appends the presenter's MBO long-label codes; a null reply adds nothing.
        /// </summary>
        private void InitializeMBOParametersWithLongLabel()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("MBOParametersWithLongLabel") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    this.mboGroupParameters.Add(supportedParameter);
                }
            }
        }
        /// <summary>
        /// Collects TDC codes for RemoveTDCGroup; "DEC" is filtered out by exact comparison, so the
        /// hide path never removes a control with that code.
        /// </summary>
        private void InitializeTDCParameters()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("TDCParameters") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    if (supportedParameter!="DEC")
                    {
                        this.tdcGroupCodes.Add(supportedParameter);
                    }
                }
            }
        }
        /// <summary>
        /// Appends RPEN-group codes; unlike its neighbours this one is public, but it fills the
        /// same kind of list.
        /// </summary>
        public void InitializeRPENParameters()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("RPENParameters") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {   
                        this.rpenGroupCodes.Add(supportedParameter);

                }
            }
        }
        /// <summary>
        /// Appends FMM-group codes used by both the FMM and FMS enable methods.
        /// </summary>
        private void InitializeFMMParameters()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("FMMParameters") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    this.fmmGroupCodes.Add(supportedParameter);
                }
            }
        }
        /// <summary>
        /// Appends DCOR-group codes; a null reply leaves the group empty, so DCOR changes affect no
        /// control.
        /// </summary>
        private void InitializeDCORParameters()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("DCORParameters") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    this.dcorGroupCodes.Add(supportedParameter);
                }
            }
        }
        /// <summary>
        /// Appends CFF1-group codes; a null reply leaves the group empty, so CFF1 changes affect no
        /// control.
        /// </summary>
        private void InitializeCFF1Parameters()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("CFF1Parameters") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    this.cff1GroupCodes.Add(supportedParameter);
                }
            }
        }
        /// <summary>
        /// Appends MBO codes used by RemoveMBOGroup.
        /// </summary>
        private void InitializeMBOParameters()
        {
            IList<string> Parameters = this.hmiPresenter.SendGetInfoRequest("MBOParameters") as IList<string>;
            if (Parameters != null)
            {
                foreach (string supportedParameter in Parameters)
                {
                    this.mboGroupCodes.Add(supportedParameter);
                }
            }
        }

        #region SettingControl Events
        /// <summary>
        /// Event handler for Enter event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_Enter(object sender, CancelEventArgs e)
        {
            // Before focus enters a setting control, asks the presenter for a safety message for
            // that parameter and, if one comes back, shows the safety warning dialog. Cancelling
            // that dialog cancels the Enter event.
            SettingParameterControl settingParameterControl = sender as SettingParameterControl;

            // Controls without a code are ignored, so they never trigger a safety query.
            if (settingParameterControl != null && !string.IsNullOrEmpty(settingParameterControl.Code))
            {
                // Re-entering the parameter that is already current skips the query, so the dialog
                // does not reappear while the user stays on one control.
                if (string.IsNullOrEmpty(this.currentParameter) || !string.Equals(this.currentParameter, settingParameterControl.Code))
                {
                    // Invalidate the safety info for the previous parameter that is about to lose focus
                    previousSettingControlInfo.Code = currentParameter;

                    // The flag is reset only when there was a previous parameter; after teardown
                    // or removal the code is empty and the flag is already false.
                    if (!string.IsNullOrEmpty(previousSettingControlInfo.Code))
                    {
                        this.previousSettingControlInfo.SafetyValidated = false;
                    }

                    // initialize with the new current parameter
                    this.currentParameter = settingParameterControl.Code;

                    // Only the code is filled in; that is all the "GetSafetyMessage" action
                    // receives.
                    SettingParamControlInfo controlInfo = new SettingParamControlInfo { Code = settingParameterControl.Code };

                    // Query safety string for the current parameter
                    object ret = this.hmiPresenter.SendPerformActionRequest("GetSafetyMessage", controlInfo);

                    // A null reply means no warning is needed for this parameter, and focus enters
                    // normally.
                    if (!this.previousSettingControlInfo.SafetyValidated && ret != null)
                    {
                        object[] safetyData = ret as object[];

                        // Expected shape: a four-element array where [1] is the button options,
                        // [2] the box text and [3] a nested array. Index 0 is not read. Any other
                        // shape shows no dialog.
                        if (safetyData != null && safetyData.Length == 4)
                        {
                            string safetyPopupButtonOps = safetyData[1].ToString();
                            string safetyDemyBox = safetyData[2].ToString();

                            object[] types = safetyData[3] as object[];

                            // The nested array holds a random number, a tighten number and the
                            // safety type name, in that order; any other length shows no dialog.
                            if (types != null && types.Length == 3)
                            {
                                string randomNumber = types[0].ToString();
                                string tightenNumber = types[1].ToString();

                                // Enum.Parse throws if the third nested entry is not a name in
                                // SafetyParams.eSafetyType; the 0 argument is passed as given.
                                SafetyParams safetyParams = new SafetyParams(
                                    (SafetyParams.eSafetyType)Enum.Parse(typeof(SafetyParams.eSafetyType), types[2].ToString()),
                                    tightenNumber, 0, safetyDemyBox,
                                    safetyPopupButtonOps, randomNumber, string.Empty);

                                // Pop up the safety warning dialog
                                object[] results
                                    = this.functionManager.DisplayComplexDialogBoxNoBorder(ATH2xxOperatePanel.DialogIds.SafetyWarning, new object[] { safetyParams });

                                // Result 0 cancels the entry, and result 1 marks the warning as
                                // accepted. Other values, or a reply that is not an int, let focus
                                // enter with the flag still false.
                                if (results != null && results.Length >= 1 && results[0] is int)
                                {
                                    int result = (int)results[0];
                                    if (result == 0)
                                    {
                                        // cancel onenter
                                        this.previousSettingControlInfo.SafetyValidated = false;
                                        // A null current parameter makes the next Enter on this
                                        // same control count as a new parameter, so the warning is
                                        // shown again.
                                        this.currentParameter = null;
                                        e.Cancel = true;
                                        return;
                                    }
                                    else if (result == 1)
                                    {
                                        // The acceptance lasts until Validated or a move to
                                        // another parameter resets the flag to false.
                                        this.previousSettingControlInfo.SafetyValidated = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for GotFocus event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_GotFocus(object sender, EventArgs e)
        {
            // Each time focus arrives, the control's shown value is replaced by the presenter's
            // "GetEditModeValue" result for its code.
            SettingParameterControl settingParameterControl = sender as SettingParameterControl;

            if (settingParameterControl != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo { Code = settingParameterControl.Code };

                settingParameterControl.Value = this.hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for Validated event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_Validated(object sender, EventArgs e)
        {
            // Commits or abandons an edit when the control validates. A null control value is sent
            // as an empty string, with the value-control type so the presenter can interpret it.
            SettingParameterControl settingParameterControl = sender as SettingParameterControl;

            if (settingParameterControl != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                    {
                        Code = settingParameterControl.Code,
                        ValueControlType = settingParameterControl.ValueControlType,
                        Value = settingParameterControl.Value != null ? settingParameterControl.Value.ToString() : string.Empty
                    };

                // Determine if enter key initiated the commit
                bool isEnterKey = false;

                // determine if Escape key was pressed
                bool isEscape = false;

                // Only a KeyEventArgs carries a key; with any other EventArgs both flags stay
                // false and the value is written as a non-Enter commit.
                KeyEventArgs keyEventArgs = e as KeyEventArgs;
                if (keyEventArgs != null)
                {
                    // Keys other than Enter and Escape leave both flags false.
                    switch (keyEventArgs.KeyCode)
                    {
                        case Keys.Enter:
                            isEnterKey = true;
                            break;
                        case Keys.Escape:
                            isEscape = true;
                            break;
                    }
                }
                // Cleared before either branch, so a safety acceptance covers one edit only.
                this.previousSettingControlInfo.SafetyValidated = false;
                // Escape will restore cached numeric validated value
                if (isEscape)
                {
                    // Escape sends the restore request and assigns nothing back to the control
                    // here; the restored value can only reach it through a later update.
                    this.hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                }
                else
                {
                    // The presenter's reply replaces the control's value, so the control shows
                    // whatever value the presenter returns for the write.
                    settingParameterControl.Value = this.hmiPresenter.SendPerformActionRequest("WriteEditModeValue", new object[] { controlInfo, isEnterKey });
                }
            }
        }

        /// <summary>
        /// Event handler for NumericIncremented event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_NumericIncremented(object sender, EventArgs<string> e)
        {
            // The presenter computes the next value from the current text, and its reply replaces
            // the control value; a null value is sent as an empty string.
            SettingParameterControl settingParameterControl = sender as SettingParameterControl;

            if (settingParameterControl != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                    {
                        Code = settingParameterControl.Code,
                        Value = settingParameterControl.Value != null ? settingParameterControl.Value.ToString() : string.Empty
                    };

                settingParameterControl.Value = this.hmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for NumericDecremented event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_NumericDecremented(object sender, EventArgs<string> e)
        {
            // Mirror of the increment handler, using "GetDecrementedEditModeValue".
            SettingParameterControl settingParameterControl = sender as SettingParameterControl;

            if (settingParameterControl != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                    {
                        Code = settingParameterControl.Code,
                        Value = settingParameterControl.Value != null ? settingParameterControl.Value.ToString() : string.Empty
                    };

                settingParameterControl.Value = this.hmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for NumericNotValidatedChanged event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_NumericNotValidatedChanged(object sender, EventArgs e)
        {
            // Reports the control's NumericNotValidated state to the presenter through a set-info
            // request; nothing is written back to the control.
            SettingParameterControl settingParameterControl = sender as SettingParameterControl;

            if (settingParameterControl != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                {
                    Code = settingParameterControl.Code,
                    ControlNotValidated = settingParameterControl.NumericNotValidated
                };

                this.hmiPresenter.SendSetInfoRequest("MarkParameterValidatedStatusChanged", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for Remove event of SettingParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSettingControl_Removed(object sender, EventArgs e)
        {
            // After removal the safety state is cleared, so the next Enter on any control queries
            // its safety message again.
            this.RemoveSettingControl(sender as SettingParameterControl);
            // clear the safety related objects
            this.currentParameter = string.Empty;
            this.previousSettingControlInfo.Code = string.Empty;
            this.previousSettingControlInfo.SafetyValidated = false;
        }
        #endregion

        #region MonitoringControl Events
        /// <summary>
        /// Event handler for Remove event of MonitoringParameterControl.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnMonitoringControl_Removed(object sender, EventArgs e)
        {
            // A sender of another type is passed on as null, which RemoveMonitoringControl
            // ignores.
            this.RemoveMonitoringControl(sender as MonitoringParameterControl);
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Event handler for "Add" button click for Settings.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnAddSettingControlClick(object sender, EventArgs e)
        {
            // Get all currently added parameter controls
            List<string> currentParametersList = new List<string>(this.flowLayoutPanelSettings.Controls.Count);

            // Each existing setting control is listed as its code alone, or as "code : long label"
            // when it has a long label, formatted with the invariant culture, and handed to the
            // dialog as the current parameters.
            foreach (object ctrl in this.flowLayoutPanelSettings.Controls)
            {
                SettingParameterControl control = ctrl as SettingParameterControl;
                if (control != null)
                {
                    if (string.IsNullOrEmpty(control.LongLabel))
                    {
                        currentParametersList.Add(control.Code);
                    }
                    else
                    {
                        currentParametersList.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} : {1}", control.Code, control.LongLabel));
                    }
                }
            }

            // Display the parameter selection dialog
            IList<string> selectedParameters = this.ShowParameterSelectionDialog(this.supportedSettingParameters, currentParametersList);

            // Send request to add the selected parameter controls, which will receive info about
            // parameter's current value and metadata about how to build the info and param controls
            IList<SettingParamControlInfo> newlyAddedParameters
                = this.hmiPresenter.SendPerformActionRequest("AddSettingParameters", selectedParameters) as IList<SettingParamControlInfo>;

            // The add request is sent even when the dialog returned an empty list; a null or
            // wrongly typed reply adds nothing.
            if (newlyAddedParameters != null)
            {
                // create each selected parameter control and add it to the panel
                Control[] settingControls = this.GetSettingControlsToAdd(newlyAddedParameters);
                // Enabled states are set before the controls join the panel, so new controls
                // appear already matching the RPEN, fire-mode, damper and CFF1 settings.
                this.UpdateControlsEnabledState(settingControls);
                this.flowLayoutPanelSettings.SuspendLayout();

                this.flowLayoutPanelSettings.Controls.AddRange(settingControls);

                this.flowLayoutPanelSettings.ResumeLayout(false);
                this.flowLayoutPanelSettings.PerformLayout();
            }
        }
        /// <summary>
        /// Reloads the device model on each call. It then lists the parameter ids of four menu
        /// groups, each with "Setting_" in front, because those are compared with the new controls'
        /// Name, which is the info Id.
        /// </summary>
        private void UpdateControlsEnabledState(Control[] controls)
        {
            this.deviceModel = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
            List<string> idListMenuRunPermissive = new List<string>();
            List<string> idListMenuFireMode = new List<string>();
            List<string> idListMenuDamperControl = new List<string>();
            List<string> idListMenuComplementaryPID = new List<string>();
            // The ids come from the model groups, not from the code lists the group methods use,
            // so the two ways of switching controls can cover different sets.
            foreach (var parameterRunPermissive in this.deviceModel?.GetGroup("V19_MenuRunPermissive")?.GetParameters())
            {
                idListMenuRunPermissive.Add("Setting_" + parameterRunPermissive.Id);
            }
            foreach (var parameterFireMode in this.deviceModel?.GetGroup("V19_MenuFireMode")?.GetParameters())
            {
                idListMenuFireMode.Add("Setting_" + parameterFireMode.Id);
            }
            foreach (var parameterDamperControl in this.deviceModel?.GetGroup("V19_MenuDamperControl")?.GetParameters())
            {
                idListMenuDamperControl.Add("Setting_" + parameterDamperControl.Id);
            }
            foreach (var parameterComplementaryPID in this.deviceModel?.GetGroup("V19_MenuComplementaryPID")?.GetParameters())
            {
                idListMenuComplementaryPID.Add("Setting_" + parameterComplementaryPID.Id);
            }
            // Same six codes as in the "FIRE" branch of EnableAndDisableFMMGroup, here in their
            // "Setting_" name form.
            List<string> excludedIdList = new List<string>()
            {
                "Setting_FMFS","Setting_FMTN","Setting_FMFF","Setting_FMSB","Setting_FMFA","Setting_FMST"
            };

            // Each group's own switch parameter (RPEN, FMM, DCOR, CFF1) is left enabled by the
            // Name checks below. A lookup that yields null gives a null value: RPEN members are
            // disabled, DCOR and CFF1 members enabled, and fire-mode members left as they are.
            foreach (var control in controls)
            {
                if (idListMenuRunPermissive.Contains(control.Name) && control.Name.Equals("Setting_RPEN") == false)
                {
                    string RPENValue = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("RPEN")?.GetAttribute("Value").AsString();
                    // Members are enabled only when RAM RPEN is exactly "YES"; any other value
                    // disables them.
                    control.Enabled = (RPENValue == "YES");
                }
                if (idListMenuFireMode.Contains(control.Name) && control.Name.Equals("Setting_FMM") == false)
                {
                    string FMMValue = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("FMM")?.GetAttribute("Value").AsString();
                    // "NO" disables every fire-mode member, and "FIRE" disables only the six
                    // excluded ones. A value other than these and "FORCE" leaves Enabled
                    // unchanged.
                    if (FMMValue == "NO")
                    { 
                        control.Enabled = false;
                    }
                    else if (FMMValue == "FIRE")
                    {
                        control.Enabled = !excludedIdList.Contains(control.Name);
                    }
                    // Under "FORCE", FMS "NO" disables the six excluded members, and any other FMS
                    // value enables every fire-mode member.
                    if(FMMValue == "FORCE")
                    {
                        string FMSValue = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("FMS")?.GetAttribute("Value").AsString();
                        if(FMSValue=="NO")
                        {
                            control.Enabled= !excludedIdList.Contains(control.Name);
                        }
                        else
                        {
                            control.Enabled= true;
                        }
                    }
                }
               
                if (idListMenuDamperControl.Contains(control.Name) && control.Name.Equals("Setting_DCOR") == false)
                {
                    string DCORValue = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("DCOR")?.GetAttribute("Value").AsString();
                    // Damper members are disabled only by "NO"; any other value, null included,
                    // enables them.
                    control.Enabled = (DCORValue != "NO");
                }
                if (idListMenuComplementaryPID.Contains(control.Name) && control.Name.Equals("Setting_CFF1") == false)
                {
                    string CFF1Value = this.deviceModel?.GetConfiguration("RAM")?.GetParameter("CFF1")?.GetAttribute("Value").AsString();
                    // Complementary PID members are disabled only by "NO"; any other value, null
                    // included, enables them.
                    control.Enabled = (CFF1Value != "NO");
                }
            }
        }

        /// <summary>
        /// Event handler for "Add" button click for Monitoring.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnAddMonitoringControlClick(object sender, EventArgs e)
        {
            // Get all currently added parameter controls
            List<string> currentParameters = new List<string>(this.flowLayoutPanelMonitoring.Controls.Count);

            // Builds the current entries for monitoring the same way as for settings: code alone,
            // or "code : long label".
            foreach (object ctrl in this.flowLayoutPanelMonitoring.Controls)
            {
                MonitoringParameterControl control = ctrl as MonitoringParameterControl;
                if (control != null)
                {
                    if (string.IsNullOrEmpty(control.LongLabel))
                    {
                        currentParameters.Add(control.Code);
                    }
                    else
                    {
                        currentParameters.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} : {1}", control.Code, control.LongLabel));
                    }
                }
            }

            // Display the parameter selection dialog
            IList<string> selectedParameters = this.ShowParameterSelectionDialog(this.supportedMonitoringParameters, currentParameters);

            // Send request to add the selected parameter controls, which will receive info about
            // parameter's current value and metadata about how to build the info and param controls
            IList<ParamControlInfo> newlyAddedParameters
                = this.hmiPresenter.SendPerformActionRequest("AddMonitoringParameters", selectedParameters) as IList<ParamControlInfo>;

            // No enabled-state pass runs here; monitoring controls are added as created.
            if (newlyAddedParameters != null)
            {
                // create each selected parameter control and add it to the panel
                Control[] monitoringControls = this.GetMonitoringControlsToAdd(newlyAddedParameters);

                this.flowLayoutPanelMonitoring.SuspendLayout();

                this.flowLayoutPanelMonitoring.Controls.AddRange(monitoringControls);

                this.flowLayoutPanelMonitoring.ResumeLayout(false);
                this.flowLayoutPanelMonitoring.PerformLayout();
            }
        }

        /// <summary>
        /// Shows the parameter selection dialog which allows choosing from a list of parameters.
        /// </summary>
        /// <param name="supportedParameters">List of supported parameters to choose from.</param>
        /// <param name="currentParameters">List of currently added parameters.</param>
        /// <returns>List of chosen parameters.</returns>
        private IList<string> ShowParameterSelectionDialog(IList<string> supportedParameters, IList<string> currentParameters)
        {
            // Returns the dialog's selection, or an empty list when there is no functions manager
            // or the reply is not shaped as expected.
            object[] results;
            List<string> parameters;
            if (this.functionManager != null)
            {
                results = this.functionManager.DisplayComplexDialogBox(DialogIds.ParameterSelection, new object[] { supportedParameters, currentParameters });

                // The selection sits inside the first result, which must be an object array whose
                // first element is the list.
                if (results.Length != 0)
                {
                    object[] objects = results[0] as object[];
                    if (objects != null && objects.Length != 0)
                    {
                        // The cast needs the concrete List<string>; another IList<string>
                        // implementation is treated as no selection.
                        if ((parameters = objects[0] as List<string>) != null)
                        {
                            return parameters;
                        }
                    }
                }
            }

            return new List<string>(0);
        }

        /// <summary>
        /// Gets an array of controls to add to the monitoring panel.
        /// </summary>
        /// <param name="newlyAddedParameters">The newly added monitoring parameters.</param>
        /// <returns>An array of controls.</returns>
        private Control[] GetMonitoringControlsToAdd(IList<ParamControlInfo> newlyAddedParameters)
        {
            // create each selected parameter control and add it to the panel
            List<Control> controlsToAdd = new List<Control>(newlyAddedParameters.Count);
            // Null entries are skipped, so the array can be shorter than the input list.
            foreach (ParamControlInfo monitoringParamControlInfo in newlyAddedParameters)
            {
                if (monitoringParamControlInfo != null)
                {
                    // create the monitoring parameter control
                    MonitoringParameterControl monitoringParameterControl
                        = new MonitoringParameterControl
                            {
                                Name = monitoringParamControlInfo.Id,
                                Code = monitoringParamControlInfo.Code,
                                LongLabel = monitoringParamControlInfo.LongLabel,
                                RemoveButtonEnabled = !this.userIsObserver,
                                Value = monitoringParamControlInfo.Value
                            };

                    // hook to Remove event
                    monitoringParameterControl.ControlRemoved += this.OnMonitoringControl_Removed;

                    // Name is the info Id, which is how UpdateMonitoringControl later finds the
                    // control with ContainsKey and the Controls indexer.
                    controlsToAdd.Add(monitoringParameterControl);
                }
            }

            return controlsToAdd.ToArray();
        }

        /// <summary>
        /// Gets an array of control to add to the setting panel.
        /// </summary>
        /// <param name="newlyAddedParameters">The newly added setting parameters.</param>
        /// <returns>An array of controls.</returns>
        private Control[] GetSettingControlsToAdd(IList<SettingParamControlInfo> newlyAddedParameters)
        {
            // create each selected parameter control and add it to the panel
            List<Control> controlsToAdd = new List<Control>(newlyAddedParameters.Count);
            // Null entries are skipped. Value editing is enabled only when the info allows it and
            // the user is not an observer, and the remove button only for non-observers.
            foreach (SettingParamControlInfo settingParamControlInfo in newlyAddedParameters)
            {
                if (settingParamControlInfo != null)
                {
                    // create the setting parameter control
                    SettingParameterControl settingParameterControl
                        = new SettingParameterControl
                            {
                                Name = settingParamControlInfo.Id,
                                Code = settingParamControlInfo.Code,
                                LongLabel = settingParamControlInfo.LongLabel,
                                ValueControlType = settingParamControlInfo.ValueControlType,
                                EnumItems = settingParamControlInfo.EnumItems,
                                ValueControlEnabled = settingParamControlInfo.ValueControlEnabled && !this.userIsObserver,
                                RemoveButtonEnabled = !this.userIsObserver,
                                Value = settingParamControlInfo.Value
                            };

                    // hook up the events that need to be handled
                    settingParameterControl.Validated += this.OnSettingControl_Validated;
                    // GotFocus reloads the edit value, Enter runs the safety check, and Validated
                    // commits; RemoveSettingControl detaches the same set.
                    settingParameterControl.GotFocus += this.OnSettingControl_GotFocus;
                    settingParameterControl.Enter += this.OnSettingControl_Enter;
                    settingParameterControl.ControlRemoved += this.OnSettingControl_Removed;

                    // Numeric events are attached only for NumericUpDown controls;
                    // RemoveSettingControl checks the same type to detach them.
                    if (settingParameterControl.ValueControlType == ValueControlType.NumericUpDown)
                    {
                        settingParameterControl.NumericNotValidatedChanged += this.OnSettingControl_NumericNotValidatedChanged;
                        settingParameterControl.NumericIncremented += this.OnSettingControl_NumericIncremented;
                        settingParameterControl.NumericDecremented += this.OnSettingControl_NumericDecremented;
                    }

                    // Name is the info Id, the key UpdateSettingControl uses to find the control.
                    controlsToAdd.Add(settingParameterControl);
                }
            }

            return controlsToAdd.ToArray();
        }

        /// <summary>
        /// Adds an analog or digital IO parameter control to the I/O panel.
        /// </summary>
        /// <param name="controlInfo">An IOParameterControlInfo object that provides the data to create the control.</param>
        private void AddIOControl(IOParamControlInfo controlInfo)
        {
            // A null info or an Id already present adds nothing, so repeated initialisation does
            // not duplicate I/O controls.
            if (controlInfo != null && !this.flowLayoutPanelIO.Controls.ContainsKey(controlInfo.Id))
            {
                IOParameterControl ioparameterControl = new IOParameterControl
                    {
                        Name = controlInfo.Id,
                        Code = controlInfo.Code,
                        LongLabel = controlInfo.LongLabel,
                        AssignedValue = controlInfo.Value,
                        Visible = controlInfo.Available
                    };
                // Bit and analog infos each carry an Activated value; for any other
                // IOParamControlInfo subtype the control keeps its default activated status.
                IOBitParamControlInfo ioBitParamControlInfo;
                if ((ioBitParamControlInfo = controlInfo as IOBitParamControlInfo) != null)
                {
                    ioparameterControl.ActivatedStatus = ioBitParamControlInfo.Activated;
                }
                else
                {
                    IOAnalogParamControlInfo analogParamControlInfo;
                    if ((analogParamControlInfo = controlInfo as IOAnalogParamControlInfo) != null)
                    {
                        ioparameterControl.ActivatedStatus = analogParamControlInfo.Activated;
                    }
                }

                // Added one by one; the caller suspends layout around the loop.
                this.flowLayoutPanelIO.Controls.Add(ioparameterControl);
            }
        }

        /// <summary>
        /// Removes the specified setting parameter control.
        /// </summary>
        /// <param name="control">The SettingParameterControl to be removed.</param>
        private void RemoveSettingControl(SettingParameterControl control)
        {
            // Only a control still in the settings panel is handled, so a repeated remove for the
            // same control does nothing.
            if (control != null && this.flowLayoutPanelSettings.Controls.Contains(control))
            {
                // create a SettingParamControlInfo object to facilitate in removing the control
                SettingParamControlInfo controlInfo
                    = new SettingParamControlInfo
                        {
                            Id = control.Name,
                            Code = control.Code
                        };

                // Unsubscribe to events
                control.Validated -= this.OnSettingControl_Validated;
                control.GotFocus -= this.OnSettingControl_GotFocus;
                control.Enter -= this.OnSettingControl_Enter;
                control.ControlRemoved -= this.OnSettingControl_Removed;
                // Detaching numeric events uses the same type check as when they were attached.
                if (control.ValueControlType == ValueControlType.NumericUpDown)
                {
                    control.NumericNotValidatedChanged -= this.OnSettingControl_NumericNotValidatedChanged;
                    control.NumericIncremented -= this.OnSettingControl_NumericIncremented;
                    control.NumericDecremented -= this.OnSettingControl_NumericDecremented;
                }

                // remove the control
                if (this.flowLayoutPanelSettings.Controls.Contains(control))
                {
                    // The unlink request is sent without waiting, and the control is removed at
                    // once, before the presenter has handled it.
                    this.hmiPresenter.SendPerformActionRequestAsync("UnlinkSettingParameterNotifications", controlInfo);
                    this.flowLayoutPanelSettings.Controls.Remove(control);
                }
            }
        }

        /// <summary>
        /// Removes the specified monitoring parameter control.
        /// </summary>
        /// <param name="control">The MonitoringParameterControl to be removed.</param>
        private void RemoveMonitoringControl(MonitoringParameterControl control)
        {
            // There is no panel-membership check here; the unlink request is sent for any non-null
            // control.
            if (control != null)
            {
                // create a ParamControlInfo object to facilitate in removing the control
                ParamControlInfo controlInfo
                    = new ParamControlInfo
                        {
                            Id = control.Name,
                            Code = control.Code
                        };

                control.ControlRemoved -= this.OnMonitoringControl_Removed;

                // Sent without waiting, before the control leaves the panel.
                this.hmiPresenter.SendPerformActionRequestAsync("UnlinkMonitoringParameterNotifications", controlInfo);

                // remove the control
                this.flowLayoutPanelMonitoring.Controls.Remove(control);
            }
        }

        /// <summary>
        /// Updates the setting parameter control.
        /// </summary>
        /// <param name="controlInfo">The setting parameter control information.</param>
        private void UpdateSettingControl(ParamControlInfo controlInfo)
        {
            // Re-posts itself to the UI thread when called from a host notification thread.
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.updateSettingParameterControlDelegate, controlInfo);
                return;
            }

            SettingParamControlInfo settingParamControlInfo;
            // Infos whose Id matches no control in the settings panel are ignored, for example
            // after the control was removed.
            if ((settingParamControlInfo = controlInfo as SettingParamControlInfo) != null && this.flowLayoutPanelSettings.Controls.ContainsKey(controlInfo.Id))
            {
                SettingParameterControl settingParameterControl;
                if ((settingParameterControl = this.flowLayoutPanelSettings.Controls[controlInfo.Id] as SettingParameterControl) != null)
                {
                    // Update the enumeration items only if a change is detected
                    if (settingParameterControl.ValueControlType == ValueControlType.Combobox
                        && !Utilities.AreEnumItemsEqual(settingParameterControl.EnumItems, settingParamControlInfo.EnumItems))
                    {
                        settingParameterControl.EnumItems = settingParamControlInfo.EnumItems;
                    }
                    // A control whose value is null always takes the new value.
                    if (settingParameterControl.Value == null || settingParameterControl.Value.ToString() != settingParamControlInfo.Value)
                    {
                        // Values are compared as strings, so a value equal to the current text
                        // leaves the control alone.
                        settingParameterControl.Value = settingParamControlInfo.Value;
                    }
                    // Update the ValueControlEnabled property only if a change is detected
                    if (settingParameterControl.ValueControlEnabled != (settingParamControlInfo.ValueControlEnabled && !this.userIsObserver))
                    {
                        // Observers keep value editing off whatever the info says.
                        settingParameterControl.ValueControlEnabled = settingParamControlInfo.ValueControlEnabled && !this.userIsObserver;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the monitoring parameter control.
        /// </summary>
        /// <param name="controlInfo">The monitoring parameter control information.</param>
        private void UpdateMonitoringControl(ParamControlInfo controlInfo)
        {
            // Re-posts itself to the UI thread when needed, then sets the value on the control
            // named by the info Id, if there is one.
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.updateMonitoringParameterControlDelegate, controlInfo);
                return;
            }

            if (this.flowLayoutPanelMonitoring.Controls.ContainsKey(controlInfo.Id))
            {
                MonitoringParameterControl monitoringParameterControl;
                if ((monitoringParameterControl = this.flowLayoutPanelMonitoring.Controls[controlInfo.Id] as MonitoringParameterControl) != null)
                {
                    // The value is assigned without comparing it to the current one.
                    monitoringParameterControl.Value = controlInfo.Value;
                }
            }
        }

        /// <summary>
        /// Updates the I/O parameter control.
        /// </summary>
        /// <param name="controlInfo">The I/O parameter control information.</param>
        private void UpdateIOControl(ParamControlInfo controlInfo)
        {
            // Re-posts itself to the UI thread, then refreshes value, visibility and activated
            // status of the matching I/O control.
            if (this.InvokeRequired) // Called from different thread
            {
                this.BeginInvoke(this.updateIOParameterControlDelegate, controlInfo);
                return;
            }

            IOParamControlInfo ioControlInfo;
            if ((ioControlInfo = controlInfo as IOParamControlInfo) != null && this.flowLayoutPanelIO.Controls.ContainsKey(controlInfo.Id))
            {
                IOParameterControl ioParameterControl;
                if ((ioParameterControl = this.flowLayoutPanelIO.Controls[controlInfo.Id] as IOParameterControl) != null)
                {
                    ioParameterControl.AssignedValue = ioControlInfo.Value;
                    // Visibility follows Available on every update, so a terminal can appear or
                    // disappear at run time.
                    ioParameterControl.Visible = ioControlInfo.Available;

                    IOBitParamControlInfo ioBitParamControlInfo;
                    if ((ioBitParamControlInfo = ioControlInfo as IOBitParamControlInfo) != null)
                    {
                        ioParameterControl.ActivatedStatus = ioBitParamControlInfo.Activated;
                    }
                    else
                    {
                        IOAnalogParamControlInfo analogParamControlInfo;
                        if ((analogParamControlInfo = ioControlInfo as IOAnalogParamControlInfo) != null)
                        {
                            ioParameterControl.ActivatedStatus = analogParamControlInfo.Activated;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlinks all host to HMI parameter control notifications.
        /// </summary>
        private void UnlinkAllControls()
        {
            // A single request covers all notifications, sent without waiting; only the two
            // teardown methods call it.
            this.hmiPresenter.SendPerformActionRequestAsync("UnlinkAllParameterNotifications", null);
        }
        #endregion
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose; the base class then
            // releases the control itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// You can modify the contents of this method with the
        /// code designer, but using the code editor is recommended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATH2xxOperatePanel));
            this.splitContainerOperate = new System.Windows.Forms.SplitContainer();
            this.splitContainerOperateMonitoringIO = new System.Windows.Forms.SplitContainer();
            this.grpMonitoring = new System.Windows.Forms.GroupBox();
            this.pnlMonitoring = new System.Windows.Forms.Panel();
            this.flowLayoutPanelMonitoring = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlAddMonitoringParameter = new System.Windows.Forms.Panel();
            this.lblMonitoringLabelUpdate = new System.Windows.Forms.Label();
            this.btnAddMonitoringParameter = new System.Windows.Forms.Button();
            this.grpIO = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelIO = new System.Windows.Forms.FlowLayoutPanel();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.flowLayoutPanelSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlAddSettingParameter = new System.Windows.Forms.Panel();
            this.lblSettingsTimeStamp = new System.Windows.Forms.Label();
            this.lblSettingsPanelStatus = new System.Windows.Forms.Label();
            this.btnAddSettingParameter = new System.Windows.Forms.Button();
            this.splitContainerOperate.Panel1.SuspendLayout();
            this.splitContainerOperate.Panel2.SuspendLayout();
            this.splitContainerOperate.SuspendLayout();
            this.splitContainerOperateMonitoringIO.Panel1.SuspendLayout();
            this.splitContainerOperateMonitoringIO.Panel2.SuspendLayout();
            this.splitContainerOperateMonitoringIO.SuspendLayout();
            this.grpMonitoring.SuspendLayout();
            this.pnlMonitoring.SuspendLayout();
            this.pnlAddMonitoringParameter.SuspendLayout();
            this.grpIO.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlAddSettingParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerOperate
            // 
            resources.ApplyResources(this.splitContainerOperate, "splitContainerOperate");
            this.splitContainerOperate.Name = "splitContainerOperate";
            // 
            // splitContainerOperate.Panel1
            // 
            this.splitContainerOperate.Panel1.Controls.Add(this.splitContainerOperateMonitoringIO);
            // 
            // splitContainerOperate.Panel2
            // 
            this.splitContainerOperate.Panel2.Controls.Add(this.grpSettings);
            // 
            // splitContainerOperateMonitoringIO
            // 
            resources.ApplyResources(this.splitContainerOperateMonitoringIO, "splitContainerOperateMonitoringIO");
            this.splitContainerOperateMonitoringIO.Name = "splitContainerOperateMonitoringIO";
            // 
            // splitContainerOperateMonitoringIO.Panel1
            // 
            this.splitContainerOperateMonitoringIO.Panel1.Controls.Add(this.grpMonitoring);
            // 
            // splitContainerOperateMonitoringIO.Panel2
            // 
            this.splitContainerOperateMonitoringIO.Panel2.Controls.Add(this.grpIO);
            // 
            // grpMonitoring
            // 
            this.grpMonitoring.Controls.Add(this.pnlMonitoring);
            this.grpMonitoring.Controls.Add(this.pnlAddMonitoringParameter);
            resources.ApplyResources(this.grpMonitoring, "grpMonitoring");
            this.grpMonitoring.Name = "grpMonitoring";
            this.grpMonitoring.TabStop = false;
            // 
            // pnlMonitoring
            // 
            resources.ApplyResources(this.pnlMonitoring, "pnlMonitoring");
            this.pnlMonitoring.Controls.Add(this.flowLayoutPanelMonitoring);
            this.pnlMonitoring.Name = "pnlMonitoring";
            // 
            // flowLayoutPanelMonitoring
            // 
            resources.ApplyResources(this.flowLayoutPanelMonitoring, "flowLayoutPanelMonitoring");
            this.flowLayoutPanelMonitoring.Name = "flowLayoutPanelMonitoring";
            // 
            // pnlAddMonitoringParameter
            // 
            this.pnlAddMonitoringParameter.Controls.Add(this.lblMonitoringLabelUpdate);
            this.pnlAddMonitoringParameter.Controls.Add(this.btnAddMonitoringParameter);
            resources.ApplyResources(this.pnlAddMonitoringParameter, "pnlAddMonitoringParameter");
            this.pnlAddMonitoringParameter.Name = "pnlAddMonitoringParameter";
            // 
            // lblMonitoringLabelUpdate
            // 
            resources.ApplyResources(this.lblMonitoringLabelUpdate, "lblMonitoringLabelUpdate");
            this.lblMonitoringLabelUpdate.Name = "lblMonitoringLabelUpdate";
            // 
            // btnAddMonitoringParameter
            // 
            this.btnAddMonitoringParameter.BackgroundImage = global::ATH2xxOperateHMI.Properties.Resources.add;
            resources.ApplyResources(this.btnAddMonitoringParameter, "btnAddMonitoringParameter");
            this.btnAddMonitoringParameter.Name = "btnAddMonitoringParameter";
            this.btnAddMonitoringParameter.UseVisualStyleBackColor = true;
            this.btnAddMonitoringParameter.Click += new System.EventHandler(this.OnAddMonitoringControlClick);
            // 
            // grpIO
            // 
            this.grpIO.Controls.Add(this.flowLayoutPanelIO);
            resources.ApplyResources(this.grpIO, "grpIO");
            this.grpIO.Name = "grpIO";
            this.grpIO.TabStop = false;
            // 
            // flowLayoutPanelIO
            // 
            resources.ApplyResources(this.flowLayoutPanelIO, "flowLayoutPanelIO");
            this.flowLayoutPanelIO.Name = "flowLayoutPanelIO";
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.pnlSettings);
            this.grpSettings.Controls.Add(this.pnlAddSettingParameter);
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TabStop = false;
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.flowLayoutPanelSettings);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // flowLayoutPanelSettings
            // 
            resources.ApplyResources(this.flowLayoutPanelSettings, "flowLayoutPanelSettings");
            this.flowLayoutPanelSettings.Name = "flowLayoutPanelSettings";
            // 
            // pnlAddSettingParameter
            // 
            this.pnlAddSettingParameter.Controls.Add(this.lblSettingsTimeStamp);
            this.pnlAddSettingParameter.Controls.Add(this.lblSettingsPanelStatus);
            this.pnlAddSettingParameter.Controls.Add(this.btnAddSettingParameter);
            resources.ApplyResources(this.pnlAddSettingParameter, "pnlAddSettingParameter");
            this.pnlAddSettingParameter.Name = "pnlAddSettingParameter";
            // 
            // lblSettingsTimeStamp
            // 
            resources.ApplyResources(this.lblSettingsTimeStamp, "lblSettingsTimeStamp");
            this.lblSettingsTimeStamp.Name = "lblSettingsTimeStamp";
            // 
            // lblSettingsPanelStatus
            // 
            resources.ApplyResources(this.lblSettingsPanelStatus, "lblSettingsPanelStatus");
            this.lblSettingsPanelStatus.Name = "lblSettingsPanelStatus";
            // 
            // btnAddSettingParameter
            // 
            this.btnAddSettingParameter.BackgroundImage = global::ATH2xxOperateHMI.Properties.Resources.add;
            resources.ApplyResources(this.btnAddSettingParameter, "btnAddSettingParameter");
            this.btnAddSettingParameter.Name = "btnAddSettingParameter";
            this.btnAddSettingParameter.UseVisualStyleBackColor = true;
            this.btnAddSettingParameter.Click += new System.EventHandler(this.OnAddSettingControlClick);
            // 
            // ATH2xxOperatePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerOperate);
            this.Name = "ATH2xxOperatePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.splitContainerOperate.Panel1.ResumeLayout(false);
            this.splitContainerOperate.Panel2.ResumeLayout(false);
            this.splitContainerOperate.ResumeLayout(false);
            this.splitContainerOperateMonitoringIO.Panel1.ResumeLayout(false);
            this.splitContainerOperateMonitoringIO.Panel2.ResumeLayout(false);
            this.splitContainerOperateMonitoringIO.ResumeLayout(false);
            this.grpMonitoring.ResumeLayout(false);
            this.pnlMonitoring.ResumeLayout(false);
            this.pnlMonitoring.PerformLayout();
            this.pnlAddMonitoringParameter.ResumeLayout(false);
            this.pnlAddMonitoringParameter.PerformLayout();
            this.grpIO.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlAddSettingParameter.ResumeLayout(false);
            this.pnlAddSettingParameter.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region Delegates
        /// <summary>
        /// ATH2xx Operate HMI delegates
        /// </summary>
        private delegate void ShowAndHideDelegate(bool visibility, int ap25AttributeValue = 0);
        private delegate void EnableAndDisableDelegate(string AttributeValue);
        /// <summary>
        /// Two-string signature matching EnableAndDisableFMSGroup.
        /// </summary>
        private delegate void EnableAndDisableDelegate1(string AttributeValue,string attri);
        /// <summary>
        /// Shared by the three update methods so each can pass itself to BeginInvoke.
        /// </summary>
        private delegate void UpdateParameterControlDelegate(ParamControlInfo controlInfo);
        private delegate void UpdateStatusLabelDelegate(string newValue);
        #endregion

        #region member variables
       
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainerOperate;
        private System.Windows.Forms.SplitContainer splitContainerOperateMonitoringIO;
        private System.Windows.Forms.GroupBox grpMonitoring;
        private System.Windows.Forms.Panel pnlAddMonitoringParameter;
        /// <summary>
        /// Disabled in Initialize for observers; clicking opens the monitoring selection dialog.
        /// </summary>
        internal System.Windows.Forms.Button btnAddMonitoringParameter;
        /// <summary>
        /// Holds monitoring controls keyed by Name, which is the info Id.
        /// </summary>
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMonitoring;
        private System.Windows.Forms.GroupBox grpIO;
        /// <summary>
        /// Holds I/O controls keyed by info Id; AddIOControl uses that key to skip duplicates.
        /// </summary>
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIO;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.Panel pnlAddSettingParameter;
        /// <summary>
        /// Disabled in Initialize for observers; clicking opens the settings selection dialog.
        /// </summary>
        internal System.Windows.Forms.Button btnAddSettingParameter;
        /// <summary>
        /// Holds setting controls keyed by info Id; the group methods instead match on each
        /// control's Code.
        /// </summary>
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSettings;
        private System.Windows.Forms.Panel pnlMonitoring;
        private System.Windows.Forms.Panel pnlSettings;
        /// <summary>
        /// Set through UpdateMonitoringLabelStatus, which handles calls from other threads.
        /// </summary>
        private System.Windows.Forms.Label lblMonitoringLabelUpdate;
        /// <summary>
        /// Shows the refresh status text set by SetControlValue for a bool value.
        /// </summary>
        private System.Windows.Forms.Label lblSettingsPanelStatus;
        /// <summary>
        /// Shows the last refresh time stamp received as a string.
        /// </summary>
        private System.Windows.Forms.Label lblSettingsTimeStamp;
        #endregion
    }
}
