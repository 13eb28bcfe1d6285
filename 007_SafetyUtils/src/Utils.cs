namespace SafetyUtils
{
    /// <summary>
    /// Values of the drive's safety session (SSS) and password status (PWDS) parameters.
    /// </summary>
    public class Utils
    {
        public enum SESSION_STATUS
        {
            SESSION_INVALID = 0,
            SESSION_VALID = 1
        }

        public enum PasswordStatus
        {
            /// <summary>A safety password is set: PWDS reads 1.</summary>
            IN_PASSWORD = 1
        }
    }
}
