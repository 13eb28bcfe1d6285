/*
 * Shows a drive's device parameters in a grid panel and keeps that grid tied to the drive's
 * parameters manager. On load it sets the manager's GridLoaded flag and sorts each RAM
 * configuration parameter into one of two groups: those that become read-only while the motor
 * runs, and those that stay writable. Parameters named in the always-read-only list go into
 * neither group. It also links three objects to forced-local, motor-running and editing-mode state
 * values. Before a cell enters edit mode it can show a safety popup and report that editing has
 * started, and when editing ends it reports the end and refreshes the grid. Unload unregisters
 * links, empties the lists and clears the GridLoaded flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExtGUILibrary.Panels;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ATV71Dtm.Services.Common;
using Ps2ParametersManager;
using ATV71Dtm.Drive.DeviceServices.Common;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools.ParametersManager;
using ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping;
using GUIDeviceLibrary.SafetyPopup;
using static GUILibraryInterfaces.Common.PropertyModel;
using static DD.FM.Architecture.SafetyParams;


namespace DriveGridPanel
{
  /// <summary>
  /// The ordering rules are that OnLoad needs kernel and base.Linker to be ready after base.OnLoad,
  /// and the safety dictionaries are only filled once the DATA_SOURCE_PMPORT_MODELID property has
  /// been set.
  /// </summary>
  public class RsxDeviceGridPanel : GridPanel
  {
    #region Private Constant

    private const string _PMID_SYSTEMDEVICEMODULE_EXTRADATAPM = @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

    /// <summary>
    /// Each path template takes kernel.DomainId in place of {0} through String.Format before it is
    /// resolved.
    /// </summary>
    private const string _ForcedLocalPath =
      @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#DeviceStates|PRM#ForcedLocal|ATB#value";

    private const string _MotorRunningPath =
      @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#DeviceStates|PRM#MotorRunning|ATB#value";

    private const string _EditingModePath =
      @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode";

    private const string _RefreshStatePath =
      @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#RefreshFunctionStatus|ATB#value";
    
    /// <summary>
    /// SetReadOnlyStateOfParameters reads this attribute as a string and compares it with "ONLINE".
    /// </summary>
    private const string _ConnexionStatusPath = @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

    /// <summary>
    /// Formatted with the domain id, this gives the element id used to fetch the
    /// Ps2ParametersManagerBrick in OnLoad.
    /// </summary>
    private const string _PMID_DRIVEDEVICEMODULE_PM = @"{0}#DEV#Drive#DeviceModule.CD.ParameterModel";

    /// <summary>
    /// This path is relative to the parameters manager brick, not to the kernel, so it is passed to
    /// pm.GetElement without formatting.
    /// </summary>
    private const string _RamConfigurationPath = @"MDL#DeviceParameters|CFG#RAM";

    private const string _VALUE_COLUMN_ID = "CurrentValue";

    #endregion

    #region Private Variables

    /// <summary>
    /// Placeholder objects that serve only as keys for Linker.RegisterLink and UnRegisterLink, so
    /// the same instances must be used in both calls.
    /// </summary>
    private object forcedLocalObject;

    private object motorRunningObject;

    private object editingModeObject;

    private bool forcedLocalValue;

    private bool motorRunningValue;

    private readonly List<string> columnValueList;

    private ATV71Dtm.Services.Common.ParametersManagerTools.ParametersWritableState parametersWritableState;

    /// <summary>
    /// Parameter ids whose readonly attribute is changed only when the connection status reads
    /// "ONLINE".
    /// </summary>
    private List<string> Readonly_OFFLINE_Parameters;

    private readonly List<string> readonlyAttributesInRunningMode;

    /// <summary>
    /// Mnemonic lists and the matching parameter lists are filled together in OnLoad, so entry n of
    /// a mnemonic list belongs to entry n of its parameter list.
    /// </summary>
    private readonly List<string> RunningList_Not_RO;
    private readonly List<string> RunningList_RO;
    private List<IParameter> RunningList_RO_Parameters;
    private List<IParameter> RunningList_Not_RO_Parameters;

    /// <summary>
    /// Mnemonics that are never added to either running list, whatever their safety type.
    /// </summary>
    private readonly List<string> _AlwaysReadOnly_Parameters;

    /// <summary>
    /// Holds the safety messages, keyed by parameter id, that OnBeforeStateTransition shows before
    /// editing begins.
    /// </summary>
    private SafetyMessages m_safetyMsgs = new SafetyMessages();

    // The drive's parameters manager, whose GridLoaded flag follows this grid, and the data set
    // given by the DATA_SOURCE_DATASET property.
    private Ps2ParametersManagerBrick pm;
    private string dataSetId;
    #endregion

    public delegate void UpdateGrid(object objectId, object newValue);

    public RsxDeviceGridPanel()
      : base()
    {
      this.RunningList_Not_RO = new List<string>();
      this.RunningList_RO = new List<string>();
      this.RunningList_Not_RO_Parameters = new List<IParameter>();
      this.RunningList_RO_Parameters = new List<IParameter>();

      List<string> _modeSwithParam = new List<string>();
      _modeSwithParam.Add("L1A");
      _modeSwithParam.Add("L2A");
      _modeSwithParam.Add("L3A");
      _modeSwithParam.Add("L4A");
      _modeSwithParam.Add("L5A");
      _modeSwithParam.Add("L6A");
      _modeSwithParam.Add("L7A");
      _modeSwithParam.Add("L8A");
      _modeSwithParam.Add("L9A");
      _modeSwithParam.Add("L10A");
      _modeSwithParam.Add("L11A");
      _modeSwithParam.Add("L12A");
      _modeSwithParam.Add("L13A");
      _modeSwithParam.Add("L14A");
      _modeSwithParam.Add("AI1A");
      _modeSwithParam.Add("AI1R");
      _modeSwithParam.Add("AI2A");
      _modeSwithParam.Add("AI2R");
      _modeSwithParam.Add("AI3A");
      _modeSwithParam.Add("AI3R");
      _modeSwithParam.Add("AI4A");
      _modeSwithParam.Add("BDR");
      _modeSwithParam.Add("ADRC");
      _modeSwithParam.Add("TUS");
      _modeSwithParam.Add("FRD");
      _modeSwithParam.Add("RSMS");
      _modeSwithParam.Add("RSM");
      _modeSwithParam.Add("IDM");
      _modeSwithParam.Add("LFM");
      _modeSwithParam.Add("TRM");
      _modeSwithParam.Add("NSL");
      _modeSwithParam.Add("PPN");
      _modeSwithParam.Add("ERCO");
      _modeSwithParam.Add("JMUL");
      _modeSwithParam.Add("JEST");
      _modeSwithParam.Add("ECSS");
      _modeSwithParam.Add("ECAA");
      _modeSwithParam.Add("CIO3");
      _modeSwithParam.Add("IPAE");
      _modeSwithParam.Add("IPAD");
      _modeSwithParam.Add("ERR");
      _modeSwithParam.Add("PRFL");

      // The local list is assigned directly, so this field and the list built above are the same
      // instance.
      this._AlwaysReadOnly_Parameters = _modeSwithParam;

      this.forcedLocalObject = new object();
      this.motorRunningObject = new object();
      this.editingModeObject = new object();
      columnValueList = new List<string> { _VALUE_COLUMN_ID };

      Readonly_OFFLINE_Parameters = new List<string>();
      Readonly_OFFLINE_Parameters.Add("RSA");
      Readonly_OFFLINE_Parameters.Add("LFA");
      Readonly_OFFLINE_Parameters.Add("TRA");
      Readonly_OFFLINE_Parameters.Add("IDA");

      this.readonlyAttributesInRunningMode = new List<string>();
      this.readonlyAttributesInRunningMode.Add("PRT");
      this.readonlyAttributesInRunningMode.Add("PTCL");
      this.readonlyAttributesInRunningMode.Add("SAT");

      this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    }

    #region OnLoad 

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Turn on GridLoad function.
      pm = kernel.ElementsProvider.GetElement<Ps2ParametersManagerBrick>(string.Format(_PMID_DRIVEDEVICEMODULE_PM, kernel.DomainId));
      // Unload sets this back to false, which keeps the flag in step with the grid's lifetime.
      pm.GridLoaded = true;

      IConfiguration RamSafetyConfigurations = this.pm.GetElement(_RamConfigurationPath) as IConfiguration;
      foreach (IParameter parameter in RamSafetyConfigurations.GetParameters())
      {
        // Example: "SAT" is in readonlyAttributesInRunningMode, so it joins RunningList_RO even if
        // it is not a safety parameter. "L1A" is in the always-read-only list, so it joins neither
        // list.
        string mnemo = ATV71Dtm.Drive.DeviceServices.Common.Tools.ParametersManager.ParametersManagerTools._GetParameterMnemo(parameter);
        ATV71Dtm.Drive.DeviceServices.Common.ParametersManagerTools.ParameterSafetyType safeType = pm.GetSafetyType(mnemo);
        // A parameter goes to the read-only-while-running list if it is a safety parameter or is
        // named in readonlyAttributesInRunningMode; anything else not in the always-read-only list
        // goes to the writable list, so every RAM parameter lands in at most one of the two groups.
        if (safeType == ATV71Dtm.Drive.DeviceServices.Common.ParametersManagerTools.ParameterSafetyType.SafetyParameter || this.readonlyAttributesInRunningMode.Contains(mnemo))
        {
          if (!_AlwaysReadOnly_Parameters.Contains(mnemo))
          {
            this.RunningList_RO.Add(mnemo);
            this.RunningList_RO_Parameters.Add(parameter);
          }
        }
        else if (!_AlwaysReadOnly_Parameters.Contains(mnemo))
        {
          this.RunningList_Not_RO.Add(mnemo);
          this.RunningList_Not_RO_Parameters.Add(parameter);
        }
      }

      // Each link's path is built with the current domain id, so the kernel must be set before
      // OnLoad runs.
      base.Linker.RegisterLink(forcedLocalObject, String.Format(_ForcedLocalPath, kernel.DomainId));
      base.Linker.RegisterLink(motorRunningObject, String.Format(_MotorRunningPath, kernel.DomainId));
      base.Linker.RegisterLink(editingModeObject, String.Format(_EditingModePath, kernel.DomainId));
    }

    public override void Unload()
    {
      // Linker may be null here, so the unregister calls are skipped and only the list and flag
      // cleanup below runs.
      if (base.Linker != null)
      {
        base.Linker.UnRegisterLink(forcedLocalObject);
        base.Linker.UnRegisterLink(motorRunningObject);
      }

      // OnLoad only appends to these lists, so clearing them lets a later OnLoad start from empty
      // lists instead of adding duplicates.
      RunningList_Not_RO.Clear();
      RunningList_RO.Clear();
      RunningList_Not_RO_Parameters.Clear();
      RunningList_RO_Parameters.Clear();

      // Turn off GridLoad function when closed the device grid..
      if (pm != null)
        pm.GridLoaded = false;

      base.Unload();
    }

    #endregion  

    #region SetReadOnlyStateOfParameters

    private void SetReadOnlyStateOfParameters(List<IParameter> paramList, bool GatingState)
    {
      foreach (IParameter param in paramList)
      {
        IAttribute rso_attribute = param.GetAttribute("readonly");

        if (Readonly_OFFLINE_Parameters.Contains(param.Id))
        {
          IAttribute connectionstate_attribute = ElementPath.GetExistingAttribute(String.Format(_ConnexionStatusPath, this.kernel.DomainId), kernel);
          if (connectionstate_attribute != null && connectionstate_attribute.AsString().Equals("ONLINE") && rso_attribute != null)
          {
            rso_attribute.ChangeFrom(this, GatingState);
          }
        }
        else
        {
          if (rso_attribute != null)
          {
            rso_attribute.ChangeFrom(this, GatingState);
          }
        }
      }
    }

    #endregion

    #region OnBeforeStateTransition, OnAfterStateTransition

    /// <summary>
    /// Acts only when a cell is entering edit mode (StateValue true) with an attribute attached.
    /// Leaving edit mode is handled in OnAfterStateTransition.
    /// </summary>
    protected override void OnBeforeStateTransition(object sender, ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping.StateTransitionEventArgs e)
    {
      if ((e.CellState == CellStates.Edit) && (e.StateValue) && (e.Attribute != null))
      {
        if (e.Attribute.Parent != null)
        {
          string parentId = e.Attribute.Parent.Id;

          // The lookup uses the id of the attribute's parent, meaning the parameter, not the
          // attribute itself.
          if (m_safetyMsgs.SafetyParameters.ContainsKey(parentId))
          {
            SafetyPopupWindow safetyWindow = new SafetyPopupWindow(m_safetyMsgs.SafetyParameters[parentId], ePopupButtonType.OK);

            DialogResult result = safetyWindow.ShowDialog(this);

            // Any dialog result other than OK, such as closing the window, cancels the edit.
            if (result != System.Windows.Forms.DialogResult.OK)
            {
              e.Cancel = true;
            }
          }
        }

        // Editing start is reported only for edits that were not cancelled, so start and end
        // notifications stay paired.
        if (!e.Cancel)
        {
          EditingAttributeData editingData = EditingAttributeData._GetEditingAttributeData(kernel);
          if (editingData != null)
          {
            editingData.NotifyAttributeEditingStart(e.Attribute);
          }
        }
      }

      // The base handler runs last, so it sees any cancellation set above.
      base.OnBeforeStateTransition(sender, e);
    }

    protected override void OnAfterStateTransition(object sender, StateTransitionEventArgs e)
    {
      // The base transition is applied before editing end is reported, so the refresh below shows
      // the committed state.
      base.OnAfterStateTransition(sender, e);

      if ((e.CellState == CellStates.Edit) && (!e.StateValue) && (e.Attribute != null))
      {
        EditingAttributeData editingData = EditingAttributeData._GetEditingAttributeData(kernel);
        if (editingData != null)
        {
          editingData.NotifyAttributeEditingEnd(e.Attribute);
          // The refresh happens only when editing data is found; otherwise the end of the edit
          // passes without a redraw.
          base.Refresh();
        }
      }
    }

    #endregion

    #region SetPropertyValue, UpdatePropertyValue

    /// <summary>
    /// Handles the two data-source properties before passing every property on to the base class.
    /// UpdatePropertyValue does the same work after the base call and returns the base result.
    /// </summary>
    public override void SetPropertyValue(string propertyName, object propertyValue)
    {
      switch (propertyName)
      {
        case "DATA_SOURCE_PMPORT_MODELID":
          // Unboxing throws if propertyValue is null or not a KeyValuePair<IParametersManagerPort,
          // string>, so callers must pass exactly that type.
          var property = (KeyValuePair<IParametersManagerPort, string>)propertyValue;

          // An empty or null model id, or a missing port, leaves the safety dictionaries as they
          // were.
          if ((property.Key != null) && (!string.IsNullOrEmpty(property.Value)))
          {
            IModel model = property.Key.GetModel(property.Value);
            m_safetyMsgs.FillSafetyDictionaries(model);
          }
          break;
        case "DATA_SOURCE_DATASET":
          dataSetId = (string)propertyValue;
          break;
      }

      base.SetPropertyValue(propertyName, propertyValue);
    }

    public override bool UpdatePropertyValue(string propertyName, object propertyValue)
    {
      // The base update runs first, so the safety dictionaries are refreshed even when it returns
      // false.
      bool value = base.UpdatePropertyValue(propertyName, propertyValue);

      switch (propertyName)
      {
        case "DATA_SOURCE_PMPORT_MODELID":
          var property = (KeyValuePair<IParametersManagerPort, string>)propertyValue;

          if ((property.Key != null) && (!string.IsNullOrEmpty(property.Value)))
          {
            IModel model = property.Key.GetModel(property.Value);
            m_safetyMsgs.FillSafetyDictionaries(model);
          }
          break;
        case "DATA_SOURCE_DATASET":
          dataSetId = (string)propertyValue;
          break;
      }

      return value;
    }

    #endregion

    #region InitializeComponent

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "RsxDeviceGridPanel";
      this.PSBackColor.AttributeName = "";
      this.PSBackColor.AttributeType = "";
      this.PSBackColor.Operation = default(OperationValue);
      this.PSVisible.AttributeName = "";
      this.PSVisible.AttributeType = "";
      this.PSVisible.Operation = default(OperationValue);
      this.PSWidgetIdentifer.AttributeName = "";
      this.PSWidgetIdentifer.AttributeType = "";
      this.PSWidgetIdentifer.Operation = default(OperationValue);
      this.Size = new System.Drawing.Size(1327, 594);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
