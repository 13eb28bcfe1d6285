/*
 * Bit flags for range state; each member is a distinct bit, so they can be combined.
 */
using System;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
  class RangeConstants
  {
    [Flags]
    public enum RangeState
    {
      None = 0x0,
      DefaultStaticRange = 0x1,
      CheckRangeEnabled = 0x2
    }
  }
}
