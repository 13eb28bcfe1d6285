/*
 * Range made of an explicit list of values, together with their count.
 */
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
  public interface ISetRange: IValueRange
  {
    List<object> Values { get; }
    int Count { get; }
  }
}
