namespace Tools.CyberSecurity
{
  using System;
  
  
  /// <summary>
  /// Data define the result of the CET Policy Rule.
  /// </summary>
  public class SecurityCETPolicyResult
  {
    
    
    /// <summary>
    /// Null means the rule gave no answer, which is kept separate from false.
    /// </summary>
    private Nullable<bool> connectionAllowedField;

    
    /// <summary>
    /// Null means unknown, not "no login required".
    /// </summary>
    private Nullable<bool> loginRequiredField;
    
    /// <summary>
    /// Indicate if the connection to the device is allowed by the CET policy rule.
    /// </summary>
    public Nullable<bool> ConnectionAllowed
    {
      get
      {
        return this.connectionAllowedField;
      }
      set
      {
        this.connectionAllowedField = value;
      }
    }
    
    /// <summary>
    /// Indicate if the login to the device is required by the CET policy rule.
    /// </summary>
    public Nullable<bool> LoginRequired
    {
      get
      {
        return this.loginRequiredField;
      }
      set
      {
        this.loginRequiredField = value;
      }
    }
  }
}
