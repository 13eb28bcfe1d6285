namespace GUILibrary.Panels
{
    /// <summary>
    /// A control whose properties are set by name.
    /// </summary>
    public interface IPropertyValue
    {
        void SetPropertyValue(string propertyName, object propertyValue);
    }
}
