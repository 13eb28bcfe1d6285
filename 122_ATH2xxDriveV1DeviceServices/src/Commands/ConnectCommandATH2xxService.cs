/*
 * Implements the connect command, which takes the communication lock on the drive. It first
 * acquires the protocols manager's local lock, then sends a LockUnlock request asking the device
 * to lock. It stores the lock id the device returns on the system device. The local protocol lock
 * is released in a finally block whatever happens in between. If the protocols manager cannot be
 * obtained, or the reply has no data or not exactly one item, an error dialog is shown through the
 * user-function manager found under the kernel's domain.
 */
using System;

using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;
using RENLAVO.ProtMgr.Architecture;
using System.Globalization;
using DD.FM.Architecture;


namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class ConnectCommandATH2xxService: CommandBaseATH2xxService
    {
        public const string _ServiceId = "ConnectCommandService";

        private FunctionsManagerBrick functionManager = null;
        /// <summary>
        /// This is the element path of the user-function manager, and {0} is filled with the
        /// kernel's DomainId.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";



        #region Constants
        private const string _ErrorMsgCanNotGetProtocolManager = "{0}-{1} : can not get protocol manager.";
        protected const string _ErrorMsgCommunicationAlreadyLocked = "{0}-{1} : the communication is already locked.";
        /// <summary>
        /// This lock id is sent with the lock request, before any id has been received from the
        /// device.
        /// </summary>
        private const UInt16 _UninitializedLockId = 0x0000;

        /// <summary>
        /// These constants give the layout of commResult as read below. Element 1 is itself an
        /// object array that must hold exactly one item, the lock id, at index 0.
        /// </summary>
        private const int _ServiceResultDataIndex       = 1;
        private const int _ServiceResultDataLength      = 1;
        private const int _ServiceResultDataLockIdIndex = 0;
        #endregion Constants


        #region Constructors

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public ConnectCommandATH2xxService(IArchitectureElement serviceOwner)
            : base(_ServiceId, serviceOwner)
        {
             
        }

        #endregion

        /// <summary>
        /// Resolves the function manager before each run so that error dialogs can be shown. When
        /// kernel is null, the field keeps whatever value it had before, which may be null.
        /// </summary>
        public override bool BeforeExecute()
        {
            if (kernel != null)
            {
               functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            }
            return base.BeforeExecute();
        }

        #region Methods

        protected override object[] DoExecute(params object[] arguments)
        {
            bool result = false;
            // The protocols manager is obtained through the helper from the kernel. If it is null,
            // execution goes to the final else branch, which shows the error dialog.
            IProtocolsManagerPort protocolsManager = ServiceTool.GetProtocolsManager(this.kernel);
            if (protocolsManager != null)
            {
                // While the protocols manager reports a timeout, or when LockProtocol returns
                // false, nothing is sent, no dialog appears, and result stays false.
                if (!protocolsManager.IsInTimeout())
                {
                    if (protocolsManager.LockProtocol())
                    {
                        try
                        {
                            object[] commResult = null;
                            //To lock the communication first
                            commResult = protocolsManager.ExecuteCommunicationService("LockUnlock",
                                                                         new object[] { (byte)1,
                                                                                        (byte)0,
                                                                                        "LockUnlock",
                                                                                        true,    // lock
                                                                                        _UninitializedLockId  } );
                            // When the helper rejects the reply, control goes straight to finally
                            // with result still false and no dialog shown here.
                            if( ServiceTool.CheckCommunicationServiceResult(kernel, commResult) )
                            {
                                object[] serviceResultData = (object[])commResult[_ServiceResultDataIndex];
                                if (serviceResultData != null)
                                {
                                    if( serviceResultData.Length == _ServiceResultDataLength )
                                    {
                                        // Unboxing to UInt16 throws InvalidCastException if index
                                        // 0 holds another type. That exception passes through
                                        // finally, which still releases the protocol lock.
                                        UInt16 deviceLockId = (UInt16)serviceResultData[_ServiceResultDataLockIdIndex];

                                        // If a lock id is already stored on the system device,
                                        // that id is kept and the new one is dropped. Only a
                                        // warning goes to the services manager, and result still
                                        // becomes true.
                                        if (!ServiceTool.HasLockId(SystemDevice))
                                        {
                                            ServiceTool.SetLockId(SystemDevice, deviceLockId );
                                        }
                                        else
                                        {
                                            string message = string.Format(CultureInfo.InvariantCulture,
                                                                           _ErrorMsgCommunicationAlreadyLocked,
                                                                           this.GetType().FullName,
                                                                           _FunctionNameDoExecute);
                                            if (kernel != null)
                                            {
                                                kernel.ServicesManager.NotifyError(ErrorLevel.Warning, message);
                                            }
                                        }
                                        result = true;
                                    }
                                    else
                                    {
                                        string message = string.Format(CultureInfo.InvariantCulture,
                                                                       _ErrorMsgCommunicationServiceReturnBadLength,
                                                                       this.GetType().FullName,
                                                                       _FunctionNameDoExecute);
                                        if (kernel != null)
                                        {
                                            // The function manager is looked up again here,
                                            // refreshing the value set in BeforeExecute whenever a
                                            // kernel is available.
                                            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                                        }
                                        if (functionManager != null)
                                        {
                                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1021" });
                                        }
                                    }
                                }
                                else
                                {
                                    string message = string.Format(CultureInfo.InvariantCulture,
                                                                   _ErrorMsgCanNotGetCommunicationResultData,
                                                                   this.GetType().FullName,
                                                                   _FunctionNameDoExecute);
                                    if (kernel != null)
                                    {
                                        functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                                    }
                                    if (functionManager != null)
                                    {
                                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1021" });
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // This runs on every path once LockProtocol has succeeded, including
                            // exceptions, so this command does not leave the local protocol lock
                            // held.
                            protocolsManager.ReleaseProtocolLock();
                        }
                    }
                }
            }
            else
            {
                string message = string.Format(CultureInfo.InvariantCulture,
                                               _ErrorMsgCanNotGetProtocolManager,
                                               this.GetType().FullName,
                                               _FunctionNameDoExecute);
                if (kernel != null)
                {
                    functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                }
                if (functionManager != null)
                {
                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1021" });
                }
            }

            // For example, a reply whose element 1 holds a single UInt16 yields { true }. A reply
            // whose element 1 holds two items shows the dialog and yields { false }.
            return new object[] { result };
        }

        #endregion
    }
}
