using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace ATV71Dtm.Services.Common.ParametersManagerTools
{
    /// <summary>
    /// A parameters manager of an ATV71 device whose parameter changes mark the device's
    /// configuration (data set) modified.
    /// </summary>
    public class RsxParametersManagerBrick : ParametersManagerBrick
    {
        private const string _DATASET_STATE_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DeviceConfigurationStatus|ATB#DataSetState.Value";
        private const string _VALID_MODIFIED = "VALID_MODIFIED";

        /// <summary>
        /// True while a change of a parameter's value must not mark the data set modified.
        /// </summary>
        protected bool bInhibateAttributeValueChangedEvent;

        private IAttribute dataSetStateAttribute;

        /// <summary>
        /// Finds the data set state attribute, once the system device's models are loaded.
        /// </summary>
        protected void InitializeMembers()
        {
            if (dataSetStateAttribute == null && Kernel != null)
            {
                dataSetStateAttribute = ElementPath.GetAttribute(string.Format(_DATASET_STATE_PATH, Kernel.DomainId), Kernel);
            }
        }

        protected void SetDataSetModified()
        {
            if (dataSetStateAttribute != null)
            {
                dataSetStateAttribute.ChangeFromString(this, _VALID_MODIFIED);
            }
        }
    }
}
