/*
 * Holds the parameter-model paths for the COD, COD2, KEY, ULR, DLR, SFTY and CMI registers and the
 * password format check that the change-password flow uses on both the current and the new
 * password.
 */
namespace ATH2xxProtection
{
    /// <summary>
    /// Static members only. Each pair of paths gives a parameter's Value and its mbAddress register
    /// number.
    /// </summary>
    public class ATH2xxProtectionUtilities
    {
        #region Constants

        public const string _CODPath = @"MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#Value";
        public const string _CODPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#mbAddress";
        public const string _COD2Path = @"MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#Value";
        public const string _COD2PathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#mbAddress";
        public const string _KEYPath = @"MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#Value";
        public const string _KEYPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#mbAddress";

        public const string _ULRPath = @"MDL#DeviceParameters|CFG#RAM|PRM#ULR|ATB#Value";
        public const string _ULRPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#ULR|ATB#mbAddress";

        public const string _DLRPath = @"MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#Value";
        public const string _DLRPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#mbAddress";

        public const string _SFTYPath = @"MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#Value";
        public const string _SFTYPathAddress = @"MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#mbAddress";

        public const string _CMIPath = @"MDL#DeviceParameters|CFG#RAM|PRM#CMI|ATB#Value";
        public const string _CMIPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#CMI|ATB#mbAddress";

        public const string _ErrorMsgCanNotReadToDevice = "{0}-{1} : can not read to the device";

        public const string INFORMATION_PROVIDER_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel|";
        public const string LEVEL_VALUE_PATH = "MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value";
        #endregion

        /// <summary>
        /// Test password validity.
        /// </summary>
        /// <param name="password">string password</param>
        /// <returns>true or false</returns>
        public static bool IsValidPassword(string password)
        {
            bool result = true;
            // Null, empty or longer than four characters fails before any parsing is attempted.
            if (string.IsNullOrEmpty(password) || password.Length > 4)
            {
                result = false;
            }
            else
            {

                ushort temp;
                // TryParse with its default number style also accepts a leading sign and
                // surrounding whitespace, so "+12" or " 12" passes here, while
                // ATH2xxProtectionUnlock.IsValidPassword rejects any non-digit. Values 0 and 1 are
                // rejected: "0001" fails and "0002" passes.
                if (ushort.TryParse(password, out temp))
                {
                    if (temp <= 1)
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }        
    }
}
