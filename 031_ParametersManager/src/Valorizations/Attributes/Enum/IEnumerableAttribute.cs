/*
 * Lists the possible displayed values and converts between a stored code and its displayed text in
 * both directions.
 */
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes.Enum
{
  public interface IEnumerableAttribute
  {
      IEnumerable<string> GetPossibleDisplayedValues();
      string GetDisplayedValueFromCode(string code);
      string GetCodeValueFromDisplayedValue(string displayedValue);
  }
}
