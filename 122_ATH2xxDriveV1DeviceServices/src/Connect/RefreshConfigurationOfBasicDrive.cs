/*
 * Refreshes a basic drive's configuration from the device and reports progress through the shared
 * status bar attributes. BeforeExecute looks up the progress bar and operation label before the
 * base check. LaunchUpload runs the base class transfer under the downLoadInProgress lock and then
 * stamps the settings panel label with the current time. NotifyProgress turns transfer counts into
 * a percentage, and EndExecute resets the bar and label.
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
  internal class RefreshConfigurationOfBasicDrive : ATH2xxDriveV1DeviceServices.Common.BasicUploadConfService 
  {
    private const string SERVICE_ID = "RefreshConfigurationOfBasicDevice";
    private const string ACTION_ID = "RefreshParams";
    private static readonly string[] _DEVICE_CONFIG = { "Conf0", "Conf1", "RAM" };

    private const string _ATTRIBUTE_USERFSVALUE = "UserFactoryValue";
    private const string _ATTRIBUTE_VALUE = "Value";

    private const string PROGRESSBARVALUE_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";
    private Int16Attribute progressBarValueAttribute = null;

    private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
    private StringAttribute currentOperationLabelAttribute = null;

    private const string SETTINGSPANELSTATUS_LABEL = "MDL#Environment|CFG#ApplicativeStates|ATB#SettingPanelStatus";
    private StringAttribute settingsPanelStatusLabelAttribute = null;

    private readonly ParametersManagerElementCopier modelCopier = new ParametersManagerElementCopier();
    IAttribute isStandardModeAttr = null;

    public RefreshConfigurationOfBasicDrive(IDeviceBrick serviceOwner)
      :base(SERVICE_ID, ACTION_ID, serviceOwner)
    {
    }

    public override bool BeforeExecute()
    {
      // Without a system device brick the progress attributes keep their previous values, which
      // are null on first use.
      if (systemDeviceBrick != null)
      {
        progressBarValueAttribute = (Int16Attribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(PROGRESSBARVALUE_PATH);
        currentOperationLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(CURRENTOPERATION_LABEL);

        IModel topologyModel = systemDeviceBrick.ParametersManager.GetModel("Topology");
        isStandardModeAttr = topologyModel.GetConfiguration("System_Current").GetSubConfiguration("Drive_Current").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
      }
      return base.BeforeExecute();
    }

    protected override object[] LaunchUpload(object[] arguments)
    {
      object[] transferResult = null;
      // When downLoadInProgress is null nothing is transferred and null is returned without
      // touching the settings label.
      if (downLoadInProgress != null)
      {
        // Only the transfer itself is held under the lock; the label update below runs after the
        // lock is released.
        lock (downLoadInProgress)
        {
          transferResult = TransfertDeviceConfiguration(arguments);
        }

        // Looked up on each call and set to the local time in long time format, whether or not the
        // transfer succeeded.
        settingsPanelStatusLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(SETTINGSPANELSTATUS_LABEL);
        if (settingsPanelStatusLabelAttribute != null)
        {
          DateTime theTime = DateTime.Now;
          settingsPanelStatusLabelAttribute.ChangeFromString(this, theTime.ToLongTimeString());
        }
      }
      return transferResult;
    }

    public override void EndExecute()
    {
      // A null title with zero counts is the reset sentinel handled at the top of NotifyProgress.
      NotifyProgress(null, 0, 0);
    }

    protected override void NotifyProgress(string title, uint total, uint current)
    {
      if (title == null && total == 0 && current == 0)
      {
        currentOperationLabelAttribute.ChangeFromString(this, String.Empty);
        progressBarValueAttribute.ChangeFromString(this, ("0"));

        return;
      }

      ushort newProgressBarValue = 0;
      // Covers completion and also a zero total with a non-null title, which shows 100 instead of
      // dividing by zero.
      if (current >= total)
      {
        newProgressBarValue = 100;
      }
      else
      {
        // Percentage rounded down: 5 of 8 gives 500 / 8 = 62.
        newProgressBarValue = (ushort)((current * 100) / total);
      }

      progressBarValueAttribute.ChangeFromString(this, newProgressBarValue.ToString());
      currentOperationLabelAttribute.ChangeFromString(this, title);
    }
  }
}
