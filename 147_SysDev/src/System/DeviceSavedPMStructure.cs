using ParametersManager.Valorizations.Model;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// A parameter model of a saved device, under its model id.
    /// </summary>
    public class DeviceSavedPMStructure
    {
        public string ModelId { get; set; }

        public IModel Model { get; set; }
    }
}
