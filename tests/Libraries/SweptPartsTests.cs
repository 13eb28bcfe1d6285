using System.Linq;
using System.Windows.Forms;
using ATH2xxSpecificErrorMessageCollection;
using ParameterSetSwitchingCommon;
using Xunit;

namespace Tests.Libraries
{
    public class SweptPartsTests
    {
        /// <summary>
        /// Single() throws when the name matches no control or several, so a renamed or duplicated
        /// control fails the test here rather than in an assert.
        /// </summary>
        private static string TextOf(Control dialog, string name)
        {
            return dialog.Controls.Find(name, true).Single().Text;
        }

        [Fact]
        public void ErrorDialogShowsTheCodeDescriptionAndTroubleshootingOfItsCode()
        {
            using (ATH2xxSpecificErrorMessageDisplay dialog = new ATH2xxSpecificErrorMessageDisplay())
            {
                // The code is passed with its "Error" prefix; the code link shows only the number
                // followed by " :".
                dialog.SetUserData("Error1008");

                Assert.Equal("1008 :", TextOf(dialog, "linkErrorCode"));
                Assert.Equal("Error", TextOf(dialog, "lblErrorMessageTitle"));
                // The expected main message keeps its leading space, so trimming the text would
                // fail this assert.
                Assert.Equal(" The password is not valid.", TextOf(dialog, "errorMessageMain"));
                Assert.Equal("Enter the correct password and try again.", TextOf(dialog, "errorMessageTroubleShooting"));
            }
        }

        [Fact]
        public void SwitchControlNameIsBuiltFromTheSetAndTheADxxNumber()
        {
            // The set gives the digit after "s" and the ADxx text gives the rest; mixed-case "Ad4"
            // is expected to give 00.
            Assert.Equal("s204SwitchControl", Utilities.BuildSxyzControlName(ParameterSet.Set2, "AD4L"));
            Assert.Equal("s100SwitchControl", Utilities.BuildSxyzControlName(ParameterSet.Set1, "Ad4"));
        }
    }
}
