/*
 * Suspends and resumes parameter polling by writing true or false to the suspendDuringFCS value
 * attribute in the environment states. SynchronizeParametersDriveV1 skips its reads while that
 * value is true.
 */
using System;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Connect
{
  public class StopAndGoParameterSynchro
  {
    private const string STATE = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#suspendDuringFCS|ATB#value";
    private DeviceBrick deviceBrick;
    private IAttribute parameterStopAttribute;

    public StopAndGoParameterSynchro(IDeviceBrick serviceOwner)
    {
            
      DeviceBrick device = serviceOwner as DeviceBrick;
      
      if (device != null)
      {
        deviceBrick = device;
      }
    }

    public void Stop()
    {
      // The attribute is looked up again on each call rather than kept from an earlier one.
      parameterStopAttribute = deviceBrick.extraDataParametersManager.GetAttribute(STATE);
      parameterStopAttribute.ChangeFrom(this, true);
    }

    public void Start()
    {
      parameterStopAttribute = deviceBrick.extraDataParametersManager.GetAttribute(STATE);
      parameterStopAttribute.ChangeFrom(this, false);
    }
  }
}
