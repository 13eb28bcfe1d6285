/*
 * Gives other bricks a single port onto the functions manager. The interface lists the calls, and
 * FunctionsProvider carries out each one by calling the method of the same name on the
 * FunctionsManagerBrick that owns it, with the arguments unchanged, and returning its result. The
 * port keeps no state besides that brick reference, which the constructor sets once. Every dialog
 * box, function run and function state therefore lives in the brick.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using GUILibraryInterfaces.DialogBox;

namespace DD.FM.Architecture
{
    /// <summary>
    /// Port of the functions manager: opens dialog and message boxes, runs functions by id and
    /// keeps the state of the functions.
    /// </summary>
    public interface IFunctionsProvider : IFunctionalPort
    {
        /// <summary>
        /// The extra arguments arrive as a params array, so callers may list them inline, and the
        /// port passes that array on to the brick.
        /// </summary>
        object[] DisplayComplexDialogBox(string dialogBoxId, params object[] userData);

        object[] DisplayComplexDialogBoxNoBorder(string dialogBoxId, params object[] userData);

        MsgBt DisplayMessageDialogBox(MsgConf settings, List<string> messages);

        object[] DisplayFileDialogBox(FileDialogSettings fileDialogSettings);

        bool ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher);

        void EnableFunctions(params string[] functionIds);

        void DisableFunctions(params string[] functionIds);

        /// <summary>
        /// ChangeFunctionState and GetFunctionState name the same state by model id, service id and
        /// attribute path; the value goes in as a string and comes back as an object.
        /// </summary>
        void ChangeFunctionState(string functionModelId, string serviceId, string attributePath, string value);

        object GetFunctionState(string functionModelId, string serviceId, string attributePath);

        void EnableNotifications(bool enable);
    }

    /// <summary>
    /// The functions manager port: hands every call to its brick.
    /// </summary>
    public class FunctionsProvider : FunctionalPort, IFunctionsProvider
    {
        /// <summary>
        /// Typed as FunctionsManagerBrick so the forwards can reach the brick's own methods without
        /// a cast, although the base class is given the same owner.
        /// </summary>
        private readonly FunctionsManagerBrick functionsManagerBrick;

        public FunctionsProvider(FunctionsManagerBrick owner)
            : base(owner)
        {
            functionsManagerBrick = owner;
        }

        /// <summary>
        /// The port holds no resource of its own, only its owner brick, so releasing it has nothing
        /// to free.
        /// </summary>
        protected override void DoRelease()
        {
        }

        public object[] DisplayComplexDialogBox(string dialogBoxId, params object[] userData)
        {
            return functionsManagerBrick.DisplayComplexDialogBox(dialogBoxId, userData);
        }

        public object[] DisplayComplexDialogBoxNoBorder(string dialogBoxId, params object[] userData)
        {
            return functionsManagerBrick.DisplayComplexDialogBoxNoBorder(dialogBoxId, userData);
        }

        public MsgBt DisplayMessageDialogBox(MsgConf settings, List<string> messages)
        {
            return functionsManagerBrick.DisplayMessageDialogBox(settings, messages);
        }

        public object[] DisplayFileDialogBox(FileDialogSettings fileDialogSettings)
        {
            return functionsManagerBrick.DisplayFileDialogBox(fileDialogSettings);
        }

        public bool ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher)
        {
            return functionsManagerBrick.ExecuteFunctionId(functionId, launcher);
        }

        public void EnableFunctions(params string[] functionIds)
        {
            functionsManagerBrick.EnableFunctions(functionIds);
        }

        public void DisableFunctions(params string[] functionIds)
        {
            functionsManagerBrick.DisableFunctions(functionIds);
        }

        public void ChangeFunctionState(string functionModelId, string serviceId, string attributePath, string value)
        {
            functionsManagerBrick.ChangeFunctionState(functionModelId, serviceId, attributePath, value);
        }

        public object GetFunctionState(string functionModelId, string serviceId, string attributePath)
        {
            return functionsManagerBrick.GetFunctionState(functionModelId, serviceId, attributePath);
        }

        public void EnableNotifications(bool enable)
        {
            functionsManagerBrick.EnableNotifications(enable);
        }
    }
}
