using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer;
using DD.FM;
using DD.FM.Architecture;


namespace ATV71CommonMessageBox
{
    /// <summary>
    /// Provides method to expose dialog box functions from ATVxxCommon assembly to HMI.
    /// </summary>
    public class CommonMessageBox
    {
        #region Constants

        /// <summary>
        /// The {0} slot takes the kernel's domain id, so each domain resolves its own user
        /// functions brick rather than a shared one.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        #endregion

        /// <summary>
        /// This method Displays a Dialog Box on the screen using the settings and messages provided
        /// </summary>
        /// <param name="msgSettings">MsgConf object which sets the Dialog box settings like Title, Icons to shown etc</param>
        /// <param name="messagesList">List of messages to be displayed on the DialogBox</param>
        /// <param name="kernel">Reference to the Kernel</param>
        /// <returns> MsgBt enumeration which indicates, which button was pressed by the user</returns>
        public static MsgBt ShowModal(MsgConf msgSettings, List<string> messagesList, IKernel kernel)
        {
            // The brick is looked up fresh on every call, so the dialog always goes to the
            // functions provider of the kernel passed in.
            FunctionsManagerBrick functionsManagerBrick = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(String.Format(cFunctionManagerBrickPath, kernel.DomainId));
            return functionsManagerBrick.functionsProvider.DisplayMessageDialogBox(msgSettings, messagesList);
        }

        /// <summary>
        /// This method shows a pop up dialog box with the provided message and title on the screen
        /// </summary>
        /// <param name="title"> Title of the dialog Box</param>
        /// <param name="message">Message to be displayed on the DialogBox</param>
        /// <param name="kernel">Reference to the Kernel</param>
        public static void ShowInformation(string title, string message, IKernel kernel)
        {
            // Only an OK button is offered, so the pressed button is not needed and the result of
            // ShowModal is dropped.
            MsgConf informationSettings = new MsgConf(MsgIco.NONE, MsgStyle.STYLE_INFO, MsgBt.BT_OK, title);
            // The message is wrapped in a one-item list because ShowModal takes a list of lines.
            List<string> informationMessage = new List<string>();
            informationMessage.Add(message);
            CommonMessageBox.ShowModal(informationSettings, informationMessage,kernel);                
        }
    }
}
