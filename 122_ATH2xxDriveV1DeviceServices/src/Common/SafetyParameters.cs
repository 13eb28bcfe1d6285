/*
 * Takes at construction a snapshot of the parameters of SafetyParameterGroup from the drive's
 * device parameter model and exposes them as a list.
 */
namespace ATH2xxDriveV1DeviceServices.Common
{
    using System.Collections.Generic;

    using ArchitectureLayer.Architecture;

    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Parameters;

    public class SafetyParameters
    {
        public IList<IParameter> Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        private IList<IParameter> parameters = new List<IParameter>();

        private const string DEVICE_PM_BRICK_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
   
        public SafetyParameters(IKernel kernel)
        {

            // The brick path and group path are fixed; the list is filled once here and later
            // model changes don't update it.
            IGroup safetyGroup = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(DEVICE_PM_BRICK_PATH).parameterManagerPort.GetElement("MDL#DeviceParameters|GRP#SafetyParameterGroup") as IGroup;

            foreach (IParameter parameter in safetyGroup.GetParameters())
            {
                this.parameters.Add(parameter);

            }
        }
    }
}
