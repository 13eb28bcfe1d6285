/*
 * Declares a six-value outcome enumeration and a two-value lock enumeration whose members are
 * explicitly 0 and 1.
 */
using static ATV71Dtm.Drive.DeviceServices.Common.Tools.ConfigurationTools;

namespace ATV71FactorySettings
{
    public enum ModalResult
    {
        mrCancel,
        mrOk,
        mrHelp,
        mrNone,
        mrError,
        mrCancelConfirm
    }

    public enum CSTLock
    {
        CSTLCK = 0,
        CSTULCK = 1
    }
}
