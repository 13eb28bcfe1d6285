/*
 * Names the service requests of a parameters manager. They cover display and edit value
 * conversions, raw value transforms, range checks, increments and decrements, reads and writes,
 * group modification, apply and cancel requests, and comparison against a device.
 */
namespace ParametersManager.Services
{
    public enum PMServicesType
    {
        /// <summary>
        /// None is the first member, so it takes the value zero and is the default of any
        /// unassigned variable of this type. Later members count upward in declaration order, so
        /// inserting a member in the middle renumbers every member after it, which matters wherever
        /// these values are stored or cast as integers.
        /// </summary>
        None,
        GetDisplayModeValueOfAttribute,
        GetEditModeValueOfAttribute,
        GetEditModeIncrementedValue,
        GetEditModeDecrementedValue,
        IsValueInRangeOfAttribute,
        WriteEditModeValueToAttribute,
        OnAttributeValueChanged,
        GetDisplayModeValueFromRawValue,
        GetEditModeValueFromRawValue,
        GetRawValueFromDisplayModeValue,
        GetRawValueFromEditModeValue,
        GetPossibleValuesOfEditingAttribute,
        OnGroupMofication,
        OnApplyActionRequest,
        OnCancelActionRequest,
        GetObjectValue,
        GetValue,
        ReadValue,
        ReadDeviceValueById,
        GetStringValue,
        GetDisplayValue,
        GetEditionModeValue,
        GetEnumerationValue,
        GetEnumerationValues,
        GetEnumDisplayedValue,
        GetCodeFromDisplayedValue,
        GetDisplayedValueFromRawValue,
        GetEditedValueFromRawValue,
        TransformRawValueToDisplayedValue,
        LinkerMappingTransformation,
        GetValuesAttributesTransform,
        DDT_GET_DISPLAY_STRING,
        GetDisplayedValueFromDisplayedString,
        GetRawValueFromDisplayedValue,
        GetRawValueFromDisplayedString,
        TransformDisplayedValueToRaw,
        RawValueWithinRange,
        IncrementValue,
        IncreaseEditedValue,
        IncreaseOneStepAttributeFromOldValue,
        DecrementValue,
        DecreaseEditedValue,
        DecreaseOneStepAttributeFromOldValue,
        SetStringValue,
        StoreValue,
        StoreEditionModeValue,
        CheckAndChangeFromAttribute,
        ComparisonAgainstDevice
    }
}
