/*
 * Refreshes a drive's configuration from the device and keeps the status bar and settings panel up
 * to date. BeforeExecute looks up the progress bar, the operation label, the settings panel label
 * and the topology's standard-mode attribute. LaunchUpload then runs the base class transfer under
 * the downLoadInProgress lock. While the transfer runs, it hides several device view tabs if the
 * drive is not in standard mode and locked-mode continuation is off. After a successful transfer
 * it reads the CAL secure channel policy, and at the end of each call it copies Conf1 into RAM
 * through the model copier.
 */
using System;
using System.Windows.Forms;

using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Tools;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Connect
{
  internal class RefreshConfigurationDriveV1 : ATH2xxDriveV1DeviceServices.Common.UploadConfService 
  {
    private const string SERVICE_ID = "RefreshConfigurationDevice";
    private const string ACTION_ID = "RefreshParams";
    /// <summary>
    /// Index 1 is the copy source and index 2 the copy destination at the end of LaunchUpload;
    /// index 0 is not read here.
    /// </summary>
    private static readonly string[] _DEVICE_CONFIG = { "Conf0", "Conf1", "RAM" };

    private const string _ATTRIBUTE_USERFSVALUE = "UserFactoryValue";
    private const string _ATTRIBUTE_VALUE = "Value";

    private const string PROGRESSBARVALUE_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";
    private Int16Attribute progressBarValueAttribute = null;

    private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
    private StringAttribute currentOperationLabelAttribute = null;

    private const string SETTINGSPANELSTATUS_LABEL = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#SettingPanelStatus";
    private StringAttribute settingsPanelStatusLabelAttribute = null;

    /// <summary>
    /// Kept as a field and reused across calls, so LaunchUpload resets it before registering the
    /// attribute pair again.
    /// </summary>
    private readonly ParametersManagerElementCopier modelCopier = new ParametersManagerElementCopier();
    /// <summary>
    /// Read in LaunchUpload before the transfer and again in the finally block; while it is null,
    /// no tabs are hidden.
    /// </summary>
    private IAttribute isStandardModeAttr = null;

    public RefreshConfigurationDriveV1(IDeviceBrick serviceOwner)
      :base(SERVICE_ID, ACTION_ID, serviceOwner)
    {
    }

    public override bool BeforeExecute()
    {
      // Without a system device brick the attributes keep their previous values, which are null on
      // first use, and the base check still runs.
      if (systemDeviceBrick != null)
      {
        progressBarValueAttribute = (Int16Attribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(PROGRESSBARVALUE_PATH);
        currentOperationLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(CURRENTOPERATION_LABEL);
        settingsPanelStatusLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(SETTINGSPANELSTATUS_LABEL);

        IModel topologyModel = systemDeviceBrick.ParametersManager.GetModel("Topology");
        isStandardModeAttr = topologyModel.GetConfiguration("System_Current").GetSubConfiguration("Drive_Current").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
      }
      return base.BeforeExecute();
    }

    protected override object[] LaunchUpload(object[] arguments)
    {
      // Set back to true on every call so a false from an earlier call does not carry over. Only
      // an explicit false bool in arguments[0] turns it off; null, an empty array or a non-bool
      // first item leave it true.
      updateAtvLogicDataWhileRefresh = true;

      if (arguments != null && arguments.Length > 0 && arguments[0] is bool && (bool)arguments[0] == false)
      {
        updateAtvLogicDataWhileRefresh = false;
      }
      object[] transferResult = null;
      // When downLoadInProgress is null no transfer runs and transferResult stays null, but the
      // Conf1 to RAM copy below still happens.
      if (downLoadInProgress != null)
      {
        // Serializes the refresh with any other code that locks the same object.
        lock (downLoadInProgress)
        {
          // Starts as true so that, if anything throws before the locked-mode flag is read, the
          // finally block does not re-enable tabs that were never disabled.
          bool neverSwitchToPmSM = true;
          try
          {
            // Tabs are hidden only when the drive reports "NO" for standard mode and its
            // ContinueInLockedMode attribute is false.
            if (isStandardModeAttr != null && isStandardModeAttr.AsString().Equals("NO"))
            {
              IConfiguration deviceProtection_Conf = deviceModel.GetConfiguration("DeviceProtection");
              IParameter deviceProtectionPrm = deviceProtection_Conf.GetParameter("DeviceProtectionPrm");
              neverSwitchToPmSM = deviceProtectionPrm.GetAttribute("ContinueInLockedMode").AsBoolean();

              if (!neverSwitchToPmSM)
              {
                //Hide View on refresh only
                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "DEV#Drive", "ParametersListTabPage", false });

                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "DEV#Drive", "FaultTabPage", false });

                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "DEV#Drive", "MonitoringTabPage", false });

                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "System", "ScopeTabPage", false });

                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "DEV#Drive", "ATVLogic", false });

                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "DEV#Drive", "SafetyTab", false });

                kernel.ServicesManager.ExecuteInternalService(
                  "DeviceView.TabsPanel.EnableTab",
                  new object[] { "DEV#Drive", "OperateTab", false });
              }
            }

            // Scope updates stay off for the whole transfer and are turned back on in the finally
            // block, whatever the outcome.
            updateScopeDataWhileRefresh = false;
            transferResult = TransfertDeviceConfiguration(arguments);

            // Looked up again here instead of reusing the value from BeforeExecute, then stamped
            // with the local time in long time format once the transfer returns.
            settingsPanelStatusLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(SETTINGSPANELSTATUS_LABEL);
            if (settingsPanelStatusLabelAttribute != null)
            {
              DateTime theTime = DateTime.Now;
              settingsPanelStatusLabelAttribute.ChangeFromString(this, theTime.ToLongTimeString());
            }

            // refresh CAL/SecureChannelPolicy
            if (transferResult != null && transferResult.Length > 0 && (bool)transferResult[0])
            {
              // Runs only when the first item of the transfer result is true, which is taken as
              // the transfer's success flag.
              GetCALFwSecureChannelPolicy();
            }
          }
          finally
          {
            //Display View on refresh only
            updateScopeDataWhileRefresh = true;

            updateAtvLogicDataWhileRefresh = true;

            // Uses the same condition as the hiding step, so tabs are re-enabled exactly when they
            // were disabled, even after an exception.
            if (!neverSwitchToPmSM && isStandardModeAttr != null && isStandardModeAttr.AsString().Equals("NO"))
            {
              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "DEV#Drive", "ParametersListTabPage", true });

              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "DEV#Drive", "FaultTabPage", true });

              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "DEV#Drive", "MonitoringTabPage", true });

              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "System", "ScopeTabPage", true });

              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "DEV#Drive", "ATVLogic", true });

              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "DEV#Drive", "SafetyTab", true });

              kernel.ServicesManager.ExecuteInternalService(
                "DeviceView.TabsPanel.EnableTab",
                new object[] { "DEV#Drive", "OperateTab", true });
            }
          }
        }
      }
      
      // Runs after the lock is released, on every call, whether or not a transfer took place.
      modelCopier.Reset();
      
      // Registers the Value and UserFactoryValue attribute pair for the copy from Conf1 to RAM.
      modelCopier.AddAttributeToCopy(_ATTRIBUTE_VALUE, _ATTRIBUTE_USERFSVALUE);
      IConfiguration sourceConf = deviceModel.GetConfiguration(_DEVICE_CONFIG[1]);
      IConfiguration destConf = deviceModel.GetConfiguration(_DEVICE_CONFIG[2]);
      
      // If either configuration is missing from the device model, the copy is skipped without
      // error.
      if ((sourceConf != null) && (destConf != null))
      {
        modelCopier.CopyConfiguration(sourceConf, destConf);
      }
      
     return transferResult;
    }

    public override void EndExecute()
    {
      // A null title with zero counts is the sentinel that NotifyProgress treats as a reset.
      NotifyProgress(null, 0, 0);
    }

    protected override void NotifyProgress(string title, uint total, uint current)
    {
      // Reset case: clears the operation label and puts the bar back to zero.
      if (title == null && total == 0 && current == 0)
      {
        currentOperationLabelAttribute.ChangeFromString(this, String.Empty);
        progressBarValueAttribute.ChangeFromString(this, ("0"));

        return;
      }

      ushort newProgressBarValue = 0;
      // Also catches a zero total with a non-null title, which shows 100 instead of dividing by
      // zero.
      if (current >= total)
      {
        newProgressBarValue = 100;
      }
      else
      {
        // Integer percentage rounded down: current 10 of total 40 gives 1000 / 40 = 25, and 39 of
        // 40 gives 3900 / 40 = 97.
        newProgressBarValue = (ushort)((current * 100) / total);
      }

      progressBarValueAttribute.ChangeFromString(this, newProgressBarValue.ToString());
      currentOperationLabelAttribute.ChangeFromString(this, title);
    }
  }
}
