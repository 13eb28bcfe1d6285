namespace RENLAVO.ModbusProtocol.Requests
{
    /// <summary>
    /// Kind of object the private family/function requests address.
    /// </summary>
    enum FamilyFunction
    {
        Family,
        Function
    }
}
