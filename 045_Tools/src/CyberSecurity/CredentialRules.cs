/*
 * Defines password and PIN policy settings carried in one serializable object: two byte-backed
 * enums and a class of plain get/set properties. There is no validation and no cross-check between
 * fields. The counts and lengths are bytes, so each ranges from 0 to 255, and the password and PIN
 * modes share the PolicyMode enum.
 */
namespace Tools.CyberSecurity
{
  public enum PolicyMode : byte
  {

    NoPassword = 0,

    Simple = 1,

    Advanced = 2,

    // Names the password dialog uses: no password, and the policy whose rules it checks.
    None = NoPassword,

    /// <summary>
    /// PSS has the same value as Advanced (2), so the two compare equal, and ToString on that value
    /// may return either name; compare values, not names.
    /// </summary>
    PSS = Advanced,
  }

  public enum ApplyPolicy : byte
  {

    PasswordPolicy = 0,

    CCOTFApply = 1,

    NotApply = 2,
  }

  /// <summary>
  /// Marks the type for runtime serialization, which covers every field, including the
  /// compiler-generated backing field of ApplyPolicy.
  /// </summary>
  [System.Serializable()]
  public class CredentialRules
  {

    private PolicyMode policyModeField;

    private byte passwordHistoryField;

    private byte specialCharacterField;

    private byte numericCharactersField;

    private byte alphaCharactersField;

    private byte minimumLengthField;

    private PolicyMode pinPolicyModeField;

    private byte pinMinimumNumericCharacterField;

    private bool passwordResetRequestedField;

    private bool defaultPasswordUsedField;

    /// <summary>
    /// Stored as a byte, not a bool, so values other than 0 and 1 can be held and carried through.
    /// </summary>
    private byte pinActivatedField;

    public PolicyMode PolicyMode
    {
      get
      {
        return this.policyModeField;
      }
      set
      {
        this.policyModeField = value;
      }
    }

    public byte PasswordHistory
    {
      get
      {
        return this.passwordHistoryField;
      }
      set
      {
        this.passwordHistoryField = value;
      }
    }

    public byte SpecialCharacter
    {
      get
      {
        return this.specialCharacterField;
      }
      set
      {
        this.specialCharacterField = value;
      }
    }

    public byte NumericCharacters
    {
      get
      {
        return this.numericCharactersField;
      }
      set
      {
        this.numericCharactersField = value;
      }
    }

    public byte AlphaCharacters
    {
      get
      {
        return this.alphaCharactersField;
      }
      set
      {
        this.alphaCharactersField = value;
      }
    }

    public byte MinimumLength
    {
      get
      {
        return this.minimumLengthField;
      }
      set
      {
        this.minimumLengthField = value;
      }
    }

    public PolicyMode PinPolicyMode
    {
      get
      {
        return this.pinPolicyModeField;
      }
      set
      {
        this.pinPolicyModeField = value;
      }
    }

    public byte PinMinimumNumericCharacter
    {
      get
      {
        return this.pinMinimumNumericCharacterField;
      }
      set
      {
        this.pinMinimumNumericCharacterField = value;
      }
    }

    public bool PasswordResetRequested
    {
      get
      {
        return this.passwordResetRequestedField;
      }
      set
      {
        this.passwordResetRequestedField = value;
      }
    }

    public bool DefaultPasswordUsed
    {
      get
      {
        return this.defaultPasswordUsedField;
      }
      set
      {
        this.defaultPasswordUsedField = value;
      }
    }

    public byte PinActivated
    {
      get
      {
        return this.pinActivatedField;
      }
      set
      {
        this.pinActivatedField = value;
      }
    }

    /// <summary>
    /// Starts at PasswordPolicy, the zero value, so a new instance reads the same as one whose
    /// field was never set.
    /// </summary>
    public ApplyPolicy ApplyPolicy { get; set; } = ApplyPolicy.PasswordPolicy;
  }
}
