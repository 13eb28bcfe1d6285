namespace SafetyFunctions
{
    /// <summary>
    /// Define delegates for safety dialog - Custom popup update function
    /// </summary>
    public delegate void ItemToBeUpdatedDelegate();
}
