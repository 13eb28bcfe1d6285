/*
 * Contract for a factory-settings action run against a system device brick.
 */
using RENLAVO.SysDev.Architecture;
namespace ATV320FactorySettings
{
    internal interface IFactorySettingsRequest
    {
        object[] ExecuteRequest(IDeviceBrick systemDevice);
    }
}
