/*
 * Shared character constants for range markers and separators, plus the service identifier used
 * when an attribute reports a value change.
 */
using System;
using ParametersManager;

namespace ParametersManager.Valorizations.Attributes
{
  public class AttributsConstants
  {
    public const char RANGE_ALLOWED = '+';
    
    public const char RANGE_FORBIDDEN = '-';
    
    public const char RANGE_RANGEVALUES_START = '[';
    
    public const char RANGE_RANGEVALUES_END = ']';
    
    public const char RANGE_SETVALUES_START = '{';
    
    public const char RANGE_SETVALUES_END = '}';

    public static char[] rangeValueSep = { ';' };

    public static char[] setValueSep = { '§' };

    /// <summary>
    /// Attribute.NotifyValueChanged passes this id to ExecuteInternalService.
    /// </summary>
    public const String PARAMETERS_MANAGER_SERVICES_ID = @"ParametersManagerServices";

  }
}
