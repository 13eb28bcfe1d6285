namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Credentials a login or password dialog hands to its presenter (user name, password, new
    /// password), and the error of the last attempt the presenter hands back.
    /// </summary>
    public class CredentialInformation
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string NewPassword { get; set; }

        public string ErrorInfo { get; set; }
    }
}
