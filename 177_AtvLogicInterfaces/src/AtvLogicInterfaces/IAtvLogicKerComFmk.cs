using System.Collections.Generic;
using DD.FM;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;

namespace AtvLogicInterfaces
{
    /// <summary>
    /// Communication between the ATV Logic kernel (AtvLogicMain) and its communication framework (AtvLogicComFmk).
    /// </summary>
    public interface IAtvLogicKerComFmk
    {
        /// <summary>
        /// Display a complex dialog box.
        /// </summary>
        /// <param name="panelId">ID of the panel to be open.</param>
        /// <param name="userData">Userdatas used for a specific panel.</param>
        /// <returns>Userdatas available from the UI.</returns>
        object[] DisplayDialogBox(string panelId, params object[] userData);

        /// <summary>
        /// Display a message box.
        /// </summary>
        /// <param name="settings">Settings linked to the message box to display.</param>
        /// <param name="textLinesList">The text lines to display in the popup.</param>
        /// <returns>The button the user clicked on.</returns>
        MsgBt DisplayMessageDialogBox(MsgConf settings, List<string> textLinesList);

        /// <summary>
        /// Display a file dialog box.
        /// </summary>
        /// <param name="fileDialogSettings">Information about the file dialog settings.</param>
        /// <returns>UserDatas available from the UI.</returns>
        object[] DisplayFileDialogBox(FileDialogSettings fileDialogSettings);

        /// <summary>
        /// Get the parameter model of the drive.
        /// </summary>
        /// <returns>The parameters manager brick.</returns>
        ParametersManagerBrick GetParametersManager();
    }
}
