/*
 * Four control kinds, numbered 0 to 3 in declaration order because no values are given.
 */
namespace GUIDeviceLibrary.TopologyPanel.TopologyControl
{
    public enum EditControlType
    {
        ComboBox,
        TextBox,
        CheckBox,
        Label
    }
}
