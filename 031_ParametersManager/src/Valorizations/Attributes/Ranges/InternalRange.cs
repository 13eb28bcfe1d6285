using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
  /// <summary>
  /// Holds allowed and forbidden value lists; both are created empty on first read, never null to
  /// callers.
  /// </summary>
  public sealed class InternalRange
  {
    private List<IValueRange> allowedValues;

    /// <summary>
    /// Gets or sets the allowed values.
    /// </summary>
    /// <value>The allowed values.</value>
    public List<IValueRange> AllowedValues
    {
      get
      {
        if (allowedValues == null)
        {
          allowedValues = new List<IValueRange>();
        }
        return allowedValues;
      }
      set
      {
        allowedValues = value;
      }
    }

    private List<IValueRange> forbiddenValues;
		
    /// <summary>
    /// Gets or sets the forbidden values.
    /// </summary>
    /// <value>The forbidden values.</value>
    public List<IValueRange> ForbiddenValues
    {
      get
      {
        if (forbiddenValues == null)
        {
          forbiddenValues = new List<IValueRange>();
        }
        return forbiddenValues;
      }
      set
      {
        forbiddenValues = value;
      }
    }

    /// <summary>
    /// Clones this instance.
    /// </summary>
    public InternalRange Clone()
    {
      // Clone copies the lists but shares the IValueRange entries, and keeps null lists null.
      InternalRange retVal = new InternalRange();
      if (allowedValues != null)
      {
        retVal.allowedValues = new List<IValueRange>(allowedValues);
      }
      if (forbiddenValues != null )
      {
        retVal.forbiddenValues = new List<IValueRange>(forbiddenValues);
      }
      return retVal;
    }
  }
}
