using System.Windows.Forms;
using System.Xml.Serialization;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ArchitectureLayer.Architecture;

namespace GUIDeviceLibrary.TopologyPanel.TopologyControl
{
    /// <summary>
    /// Passed to ITopologyControl.SetTopologyMode. It tells whether topological settings are
    /// applied while creating or while modifying.
    /// </summary>
    public enum TopologyEditionMode 
    { 
        /// <summary>
        /// Topological settings are applied in a creation mode
        /// </summary>
        Creation,

        /// <summary>
        /// Topological settings are applied in a modification mode
        /// </summary>
        Modification
    }

    /// <summary>
    /// Event Occurs when a main device parameter has been changed
    /// </summary>
    public delegate void MainDeviceParameterValueChangedHandler();
}
