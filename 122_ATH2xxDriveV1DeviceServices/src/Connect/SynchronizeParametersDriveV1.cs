/*
 * Polls a device's RAM parameters in rotating batches and writes the values read back into the
 * parameter model. BeforeExecute runs compatibility monitoring, splits the RAM configuration's
 * parameters into groups of at most 24 addresses taken from each mbAddress attribute, and clears
 * the suspendDuringFCS flag. Each DoExecute call reads one group with a NonConsecutiveRead request
 * and moves on to the next group for the following call, wrapping at the end. It skips the read
 * while the flag is true, which is how StopAndGoParameterSynchro sets it. EndExecute drops the
 * groups so the next BeforeExecute rebuilds them.
 */
using System;
using System.Resources;
using System.Collections;
using System.Collections.Generic;

using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using RENLAVO.ProtMgr.Architecture;

using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Connect
{
  [DefaultServiceAttribute(true)]
  public class SynchronizeParametersDriveV1 : SynchronousService
  {
    #region Fields
    private const string SERVICE_ID="ParametersSynchro";
    private const string ACTION_ID="SynchroParams";

    private IProtocolsManagerPort protocolsManager;

    private DeviceBrick currentDevice;
    private DeviceBrick systemDevice;

    private IParameter suspendDuringFCSParam;
    private IAttribute suspendDuringFCS;

    private List<ATH2xxDriveV1DeviceServices.Common.ParamsAddresses> paramsGroups;
    /// <summary>
    /// Index of the group the next DoExecute reads; reset to 0 in BeforeExecute and EndExecute.
    /// </summary>
    private int currentGroupToUpdate;

    #endregion Fields

    #region Constructor

    public SynchronizeParametersDriveV1(IDeviceBrick serviceOwner)
      :base(SERVICE_ID, serviceOwner)
    {
      protocolsManager = serviceOwner.ProtocolsManager;

      DeviceBrick device = serviceOwner as DeviceBrick;
      if (device != null)
      {
        currentDevice = device;
      }

      if (currentDevice != null)
      {
        DeviceBrick device2 = GetRootDevice(currentDevice) as DeviceBrick;
        if (device2 != null)
        {
          systemDevice = device2;
        }
      }
      
      string path = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#suspendDuringFCS";
      // Looked up in the root device's extra data; null when no root device was found.
      suspendDuringFCSParam = systemDevice?.extraDataParametersManager.GetElement(path) as IParameter;
    }

    #endregion Constructor

    #region Methods

    protected IDeviceBrick GetRootDevice(DeviceBrick deviceBrick)
    {
      IDeviceBrick hostDevice = deviceBrick;
      // The self-parent check stops the walk at a device that lists itself as its parent, so the
      // loop cannot run forever.
      while (hostDevice.ParentDevice != null && hostDevice.ParentDevice != hostDevice)
      {
        hostDevice = hostDevice.ParentDevice;
      }
      return hostDevice;
    }

    #region Override Service

    public override bool BeforeExecute()
    {
      paramsGroups = new List<ATH2xxDriveV1DeviceServices.Common.ParamsAddresses>();
      currentGroupToUpdate = 0;

      //Compatibility management
      ATH2xxDriveV1DeviceServices.Common.CompatibilityMonitoring compatibilityMonitoring = new ATH2xxDriveV1DeviceServices.Common.CompatibilityMonitoring(currentDevice);
      compatibilityMonitoring.LaunchCompatibilityMonitoring();

      // BeforeExecute reports false when the device has no parameters manager or no RAM
      // configuration.
      return Initialize();
    }
    
    private bool Initialize()
    {
      bool configFound = false;
      IParametersManagerPort pm = currentDevice.ParametersManager;
      if (pm != null)
      {
        IConfiguration conf = pm.GetElement("MDL#DeviceParameters|CFG#RAM") as IConfiguration;
        if (conf != null)
        {
          IList<IParameter> parameters = conf.GetParameters();
          InitializeAddresses(parameters);
          
          configFound = true;
        }
      }
      suspendDuringFCS = suspendDuringFCSParam.GetAttribute("value");
      // Cleared at the start of each run so polling begins unsuspended, whatever an earlier Stop
      // left behind.
      suspendDuringFCS.ChangeFrom(this, false);
      return configFound;
    }

    private void InitializeAddresses(IList<IParameter> parameters)
    {
      const int groupSize = 24;
      int pendingParams = parameters.Count;
      int indexInGroup = 0;
      // Each array is sized from the count still pending. For example, 50 parameters give groups
      // of 24, 24 and 2, because pending is 50, then 26, then 2 when each new array is made.
      ushort[] addresses = InitializeNewTab(pendingParams, groupSize);
      IParameter[] groupParameters = new IParameter[addresses.Length];

      foreach (IParameter parameter in parameters)
      {
        // A full group is stored only when the next parameter arrives, so the last group is added
        // after the loop.
        if (indexInGroup == groupSize)
        {
          paramsGroups.Add(new ATH2xxDriveV1DeviceServices.Common.ParamsAddresses(addresses, groupParameters));
          addresses = InitializeNewTab(pendingParams, groupSize);
          groupParameters = new IParameter[addresses.Length];
          indexInGroup = 0;
        }
        // Position i in a group holds both the address and its parameter, which DoExecute relies
        // on to match read results back to parameters.
        ushort address = ((UInt16Attribute)parameter.GetAttribute("mbAddress")).Value;
        addresses[indexInGroup] = address;
        groupParameters[indexInGroup] = parameter;
        indexInGroup++;
        pendingParams--;
      }

      if (indexInGroup > 0)
      {
        paramsGroups.Add(new ATH2xxDriveV1DeviceServices.Common.ParamsAddresses(addresses, groupParameters));
      }
    }

    private ushort[] InitializeNewTab(int pendingParam, int maxSize)
    {
      ushort[] tab = null;
      if (pendingParam >= maxSize)
      {
        tab = new ushort[maxSize];
      }
      else
      {
        tab = new ushort[pendingParam];
      }
      return tab;
    }

    protected override object[] DoExecute(params object[] arguments)
    {
      object[] result = new object[] {true};
      suspendDuringFCS = suspendDuringFCSParam.GetAttribute("value");
      if (!suspendDuringFCS.AsBoolean())
      {
        // Wraps around: with three groups, successive calls read groups 0, 1, 2, 0, 1 and so on.
        if (currentGroupToUpdate == paramsGroups.Count)
        {
          currentGroupToUpdate = 0;
        }
        ATH2xxDriveV1DeviceServices.Common.ParamsAddresses group = paramsGroups[currentGroupToUpdate];
        currentGroupToUpdate++;

        object[] res = protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", new object[] { (byte)1, (byte)0, ACTION_ID, group.Addresses });
        // A null response is the only case that makes the result false; a response that reports
        // failure still returns true.
        if (res == null)
        {
          result = new object[] { false };
        }

        // Expects res[0] to be the overall success flag and res[1] to hold one [ok, value] pair
        // per requested address, in request order.
        if (res != null && res.Length ==2 && (bool)res[0]==true)
        {
          object[] data = (object[])res[1];
          for (int i = 0; i < data.Length; i++)
          {
            object[] p = (object[])data[i];
            if (p != null && p.Length == 2)
            {
              // Only entries flagged ok are written; failed or malformed entries leave their
              // parameters unchanged.
              if ((bool)p[0])
              {
                IParameter param = group.GetParameter(i);
                ushort newValue = (ushort)p[1];
                ChangeParamValue(param, newValue, currentDevice);
              }
              else
              {
                IParameter param = group.GetParameter(i);
              }
            }
          }
        }
      }
      return result;
    }

    public override void EndExecute()
    {
      // Empties the list so the next run rebuilds the groups from the current RAM configuration.
      paramsGroups.Clear();
      currentGroupToUpdate = 0;
    }
    #endregion Override Service

        #endregion Methods

    private void ChangeParamValue(IParameter paramToChange, ushort newValue, IDeviceBrick changeOwner)
    {
      IAttribute paramEditingAttribute = paramToChange.GetAttribute("editing");

      // A parameter whose editing attribute is true keeps its value, so a polled read does not
      // replace an edit in progress.
      if (!paramEditingAttribute.AsBoolean())
      {                    
        IAttribute paramValAttr = paramToChange.GetAttribute("Value");
        paramValAttr.ChangeFrom(changeOwner, newValue);
      }
    }
  }
}
