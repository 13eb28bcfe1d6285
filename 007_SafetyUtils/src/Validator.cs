/*
 * Accepts a password only when it has 1 to 5 characters that parse as a nonzero ushort.
 */
namespace SafetyUtils
{
    public class Validator
    {
        public static bool IsValidPassword(string password) {

            bool isValid = true;
            if (string.IsNullOrEmpty(password) || password.Length > 5)
            {

                isValid = false;

            }
            else
            {
                ushort value = 0;
                // A five-digit value above 65535, such as 99999, passes the length test but fails
                // here.
                var parseStatus = ushort.TryParse(password, out value);
                if (parseStatus)
                {
                    if (value <= 0)
                    {
                        isValid = false;

                    }
                }
                else {
                    isValid = false;
                }

            }
            return isValid;
        }
    }
}
