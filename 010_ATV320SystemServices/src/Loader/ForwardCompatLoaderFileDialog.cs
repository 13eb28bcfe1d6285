using System.Collections.Generic;
using ATV320SystemServices.Common;
using GUILibraryInterfaces.DialogBox;

namespace ATV320SystemServices.Loader
{
    /// <summary>
    /// Question that LoaderSetTopology asks (id ForwardCompatLoaderFileId) when the drive version (VGP) of the
    /// loader file is newer than the supported ones. User data: [0] the drive's firmware version, [1] the highest
    /// supported VGP. Slot 0 of the result: 1 (Yes) to import with that VGP in place of the drive's, 0 (No).
    /// </summary>
    public class ForwardCompatLoaderFileDialog : MessageDialogBox
    {
        private const string TITLE = "Import loader file";
        private const string QUESTION = "The drive version of the loader file (firmware {0}) is not supported. Import it with the highest supported version (VGP {1})?";

        public override void SetUserData(params object[] userData)
        {
            string question = string.Format(QUESTION, userData != null && userData.Length > 0 ? userData[0] : null, userData != null && userData.Length > 1 ? userData[1] : null);
            base.SetUserData(new List<string> { question }, DialogBoxStyle.YesNo, TITLE);
            Result[0] = 0;
        }

        protected override bool ValidateDialog()
        {
            Result[0] = 1;
            return true;
        }

        protected override void CancelOrCloseDialog()
        {
            Result[0] = 0;
        }
    }
}
