/*
 * Keeps the kernel's tables of synchronous, asynchronous and graphical services, each registered
 * under an id (and, for the first two, also an owner), and runs them on request. Outside calls
 * first pass a gate: the kernel state manager must allow the function and tk exchanges must be
 * allowed. They then look up the service, ask an optional CheckIsServiceAuthorized service for a
 * verdict, and either run it or return an XML error string. Asynchronous services run on
 * AsynchronousServiceThread objects held in a running table with its own lock; Start adds them,
 * Stop, Pause and Continue look them up, and the thread-listener callback removes them when they
 * end. Errors and events go to the remote provider, and Release stops every thread and drops the
 * kernel and provider.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using System.Threading;
using Tools.Collection;
using KernelInterfaces.Architecture;
using ArchitectureLayer.Architecture.States;
using System.Xml;
using KernelInterfaces;
using ArchitectureLayer.Architecture.ElementsProvider;
using System.Drawing;
using System.Globalization;

namespace ArchitectureLayer.Services
{
    #region ServicesManager
    /// <summary>
    /// The instance passes itself to each AsynchronousServiceThread it creates, and passes itself
    /// as launcher when the string-based ExecuteAsynchronousService starts a service. One object
    /// therefore receives both finish notifications.
    /// </summary>
    internal class ServicesManager : IServicesManager, IThreadListener, IInternalServicesProvider, IAccessible, IAsynchronousServiceLauncher
    {
        #region Constants

        #region Error building

        /// <summary>
        /// Names used to build the XML error strings returned in place of a service result. One is
        /// an Error element whose type attribute says notSupported or cancelled. The other is the
        /// ErrorOccuredArgs element, carrying level and message attributes, sent with the
        /// KI_ErrorOccured event.
        /// </summary>
        private const string _ERROR_ELEMENT_NAME = "Error";
        private const string _ERROR_ROOT_ELEMENT_LEVEL_ATTRIBUTE_NAME = "level";
        private const string _ERROR_ROOT_ELEMENT_MESSAGE_ATTRIBUTE_NAME = "message";
        private const string _ERROR_ROOT_ELEMENT_NAME = "ErrorOccuredArgs"; 
        private const string _ERROR_TYPE_ATTRIBUTE_NAME = "type";
        private const string _ERROR_TYPE_NOTSUPPORTED_ATTRIBUTE_VALUE = "notSupported";
        private const string _ERROR_TYPE_CANCELLED_ATTRIBUTE_VALUE = "cancelled";

        #endregion

        #region Exception strings
        /// <summary>
        /// The %1 placeholder in these templates is filled with string.Replace, not string.Format,
        /// so braces in the inserted message need no escaping.
        /// </summary>
        private const string _EXCEPTION_EXECUTEINTERNALSERVICE_FAILED = "ExecuteInternalService failed : %1";
        private const string _EXCEPTION_FUNCTIONCALLNOTALLOWED_FAILED = "not allowed";
        private const int CHECK_IS_SERVICE_AUTHORIZED_RESULT_REJECTED = 0;
        private const int CHECK_IS_SERVICE_AUTHORIZED_RESULT_CANCELLED = 1;
        private const int CHECK_IS_SERVICE_AUTHORIZED_RESULT_ACCECTPED = 2;
        private const string _EXCEPTION_STARTDOMAINACTION_FAILED = "StartDomainAction failed : %1";
        private const string _EXCEPTION_STOPDOMAINACTION_FAILED = "StopDomainAction failed : %1";
        private const string ERROR_SERVICE_REGISTERED_BEGIN = "The service '";
        private const string ERROR_SERVICE_REGISTERED = "' is allready registered with this id and owner.";
        private const string ERROR_MORE_THAN_ONE = "' is not registered only one time : ";
        #endregion

        #region Graphical Services
        private const string _EXCEPTION_GETGRAPHICALSERVICE_FAILED = "GetGraphicalServiceScreen failed : %1";

        #endregion

        #endregion

        #region Attributes
        /// <summary>
        /// Registered asynchronous services, keyed by service id and then by owner. One id can be
        /// held by several owners at once.
        /// </summary>
        private DoubleDictionnary<string, IServiceOwner, AsynchronousService> registeredAsynchronousServices;
        /// <summary>
        /// Graphical services are keyed by id alone, so a second registration with the same id
        /// replaces the first. The owner lives only on the service object, where UnregisterServices
        /// checks it.
        /// </summary>
        private Dictionary<string, GraphicalService> registeredGraphicalServices;
        private DoubleDictionnary<string, IServiceOwner, SynchronousService> registeredSynchronousServices;
        /// <summary>
        /// Threads of asynchronous services that have been started, keyed like the registrations.
        /// The Start, Stop, Pause and Continue paths lock this table object itself for every read
        /// and write.
        /// </summary>
        private DoubleDictionnary<string, IServiceOwner, AsynchronousServiceThread> runningAsynchronousServices;
        private IKernel kernel = null;
        private KernelInterfaces.Techno.ITechnoLayer remoteServicesProvider = null;
        /// <summary>
        /// Second half of the gate on each gated entry point. It is false until
        /// AllowTKExchanges(true) is called, so no internal service runs through those entry points
        /// before that.
        /// </summary>
        private bool tkExchangesAllowed = false;
        /// <summary>
        /// Culture handed to each asynchronous thread when it starts. It begins as the UI culture
        /// of the thread that built the manager and is replaced by ChangeUICulture.
        /// </summary>
        private CultureInfo currentUICulture;
        /// <summary>
        /// Cached authorization service, looked up lazily by CheckServiceIsAuthorized. While none
        /// is registered it stays null and the lookup is retried on every check. Once found, the
        /// reference is kept.
        /// </summary>
        private SynchronousService checkIsServiceAuthorized;
        #endregion

        #region Constructions
        /// <summary>
        /// Services manager constructor
        /// </summary>
        /// <param name="kernelInstance">reference to the kernel</param>
        /// <param name="externalServicesProvider">remote services provider</param>
        public ServicesManager(IKernel kernelInstance, KernelInterfaces.Techno.ITechnoLayer externalServicesProvider)
        {
            registeredSynchronousServices = new DoubleDictionnary<string, IServiceOwner, SynchronousService>();
            registeredAsynchronousServices = new DoubleDictionnary<string, IServiceOwner, AsynchronousService>();
            registeredGraphicalServices = new Dictionary<string, GraphicalService>();
            runningAsynchronousServices = new DoubleDictionnary<string, IServiceOwner, AsynchronousServiceThread>();
            // Registration copies this reference into each service, and
            // RegisterAsynchronousService also reads kernel.MessageExecutor, so the kernel must be
            // set when services are registered.
            this.kernel = kernelInstance;
            this.remoteServicesProvider = externalServicesProvider;
            currentUICulture = Thread.CurrentThread.CurrentUICulture;
        }
        #endregion

        #region IServicesManager

        #region IInitializable Members
        /// <summary>
        /// Nothing to prepare here; the constructor already creates all four tables.
        /// </summary>
        public void Initialize()
        {
        }
        #endregion

        #region IReleasable Members
        public void Release()
        {
            // This object's lock is also taken by AllowTKExchanges, so Release and changes to the
            // exchange flag are serialized.
            lock (this)
            {
                // Threads are copied out first so Stop is called without the table lock held. The
                // manager is each thread's listener, and its
                // NotifyAsynchronousServiceExecutionFinished needs that lock to remove a finished
                // entry.
                List<AsynchronousServiceThread> threads = new List<AsynchronousServiceThread>();
                lock (runningAsynchronousServices)
                {
                    foreach (AsynchronousServiceThread thread in runningAsynchronousServices.Values)
                    {
                        threads.Add(thread);
                    }
                }
                foreach (AsynchronousServiceThread thread in threads)
                {
                    thread.Stop();
                }
                lock (runningAsynchronousServices)
                {
                    // Cleared only after every Stop call, whatever entries the threads may already
                    // have removed themselves.
                    runningAsynchronousServices.Clear();
                }
                // After this, any path that dereferences kernel throws. The gated entry points
                // catch that and, with the provider also null, return their failure value without
                // notifying anyone.
                kernel = null;
                remoteServicesProvider = null;
            }
        }
        #endregion

        #region IServicesManager Members
        public void AllowTKExchanges(bool allow)
        {
            lock (this)
            {
                // Every gated entry point tests this flag after the state manager check. Only the
                // write is done under this object's lock.
                tkExchangesAllowed = allow;
            }
        }

        #region Error Notifying
        public void NotifyError(ErrorLevel errorLevel, string errorMessage)
        {
            // Without a remote provider the error is dropped silently.
            if (remoteServicesProvider != null)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement rootElement = doc.CreateElement(_ERROR_ROOT_ELEMENT_NAME);
                doc.AppendChild(rootElement);
                // The level is written as the enum's integer value and the message as given, with
                // SetAttribute escaping it. The whole document is then sent as one string under
                // the KI_ErrorOccured event id.
                rootElement.SetAttribute(_ERROR_ROOT_ELEMENT_LEVEL_ATTRIBUTE_NAME, ((int)errorLevel).ToString());
                rootElement.SetAttribute(_ERROR_ROOT_ELEMENT_MESSAGE_ATTRIBUTE_NAME, errorMessage);
                remoteServicesProvider.OnEvent("KI_ErrorOccured", doc.InnerXml);
            }
        }
        #endregion

        #region Synchronous Service Management
        /// <summary>
        /// Injects the kernel into the service and stores it under its own id and owner. No
        /// duplicate check is made here; the table's indexer decides what happens when the pair
        /// already exists.
        /// </summary>
        public void RegisterSynchronousService(SynchronousService synchronousService)
        {
            string serviceId = synchronousService.Id;
            IServiceOwner owner = synchronousService.Owner;
            synchronousService.Kernel = kernel;
            registeredSynchronousServices[serviceId, owner] = synchronousService;
        }
        public void UnregisterSynchronousService(string serviceId)
        {
            // Removes the id for every owner that registered it.
            registeredSynchronousServices.RemoveAllFromFirstKey(serviceId);
        }
        public void UnregisterSynchronousService(string serviceId, IServiceOwner owner)
        {
            registeredSynchronousServices.Remove(serviceId, owner);
        }
        public bool SynchronousServiceRegistered(string serviceId, IServiceOwner owner)
        {
            return registeredSynchronousServices.ContainsKeys(serviceId, owner);
        }
        /// <summary>
        /// True only when Count for the id is exactly 1, so an id registered under two owners
        /// (count 2) returns false. The asynchronous variant below only checks that the id is
        /// present.
        /// </summary>
        public bool SynchronousServiceRegistered(string serviceId)
        {
            int nb = 0;
            bool registered = false;
            if (registeredSynchronousServices.ContainsFirstKey(serviceId))
            {
                nb = registeredSynchronousServices.Count(serviceId);
            }
            if (nb == 1)
            {
                registered = true;
            }
            return registered;
        }
        #endregion

        #region Asynchronous Service Management
        public void RegisterAsynchronousService(AsynchronousService asynchronousService)
        {
            string serviceId = asynchronousService.Id;
            IServiceOwner owner = asynchronousService.Owner;
            asynchronousService.Kernel = kernel;
            // Also hands over the kernel's message executor, so this throws if kernel is null, for
            // example after Release.
            asynchronousService.MessageExecutor = kernel.MessageExecutor;
            registeredAsynchronousServices[serviceId, owner] = asynchronousService;
        }
        public void UnregisterAsynchronousService(string serviceId)
        {
            // A running thread for the id is stopped before its registrations are removed. The
            // lookup happens under the table lock, but Stop is called after leaving it. The
            // running entry itself is not removed here.
            AsynchronousServiceThread thread = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    thread = runningAsynchronousServices.GetAloneEntry(serviceId);
                }
            }
            if (thread != null)
            {
                thread.Stop();
            }
            registeredAsynchronousServices.RemoveAllFromFirstKey(serviceId);
        }
        public void UnregisterAsynchronousService(string serviceId, IServiceOwner owner)
        {
            // Same order as above, but for one id and owner pair only; other owners' threads for
            // the id keep running.
            AsynchronousServiceThread thread = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    thread = runningAsynchronousServices[serviceId, owner];
                }
            }
            if (thread != null)
            {
                thread.Stop();
            }
            registeredAsynchronousServices.Remove(serviceId, owner);
        }
        public bool AsynchronousServiceRegistered(string serviceId, IServiceOwner owner)
        {
            return registeredAsynchronousServices.ContainsKeys(serviceId, owner);
        }
        public bool AsynchronousServiceRegistered(string serviceId)
        {
            return registeredAsynchronousServices.ContainsFirstKey(serviceId);
        }
        #endregion

        #region Graphical Service Management
        public void RegisterGraphicalService(GraphicalService graphicalService)
        {
            string serviceId = graphicalService.Id;
            graphicalService.Kernel = kernel;
            // Replaces any earlier service with the same id; the earlier one's screens are not
            // unloaded by this call.
            registeredGraphicalServices[serviceId] = graphicalService;
        }
        public GraphicalService GetRegisterGraphicalService(string serviceId)
        {
            GraphicalService graphicalService = null;
            if (registeredGraphicalServices.ContainsKey(serviceId))
            {
                graphicalService = registeredGraphicalServices[serviceId];
            }
            return graphicalService;
        }
        public void UnregisterGraphicalService(string serviceId)
        {
            // Unloads every screen of the service before dropping it. An unknown id does nothing.
            if (registeredGraphicalServices.ContainsKey(serviceId))
            {
                registeredGraphicalServices[serviceId].UnloadAllScreens();
                registeredGraphicalServices.Remove(serviceId);
            }
        }
        public bool GraphicalServiceRegistered(string serviceId)
        {
            return registeredGraphicalServices.ContainsKey(serviceId);
        }
        #endregion

        #region Common Service Management
        private void CheckRegistration(Service allreadyPresent, Service newService)
        {
        }

        /// <summary>
        /// Removes every synchronous and asynchronous registration of the owner, then each
        /// graphical service whose stored Owner is that same reference. The running thread table is
        /// not touched here.
        /// </summary>
        public void UnregisterServices(IServiceOwner owner)
        {
            // Unregister synchronous services
            registeredSynchronousServices.RemoveAllFromSecundKey(owner);
            registeredAsynchronousServices.RemoveAllFromSecundKey(owner);
            // Keys are copied first because UnregisterGraphicalService removes from the
            // dictionary, and changing a Dictionary while enumerating it throws
            // InvalidOperationException.
            List<string> ids = new List<string>(registeredGraphicalServices.Keys);
            foreach (string serviceId in ids)
            {
                // The comparison is by reference, since == on an interface type compares
                // references.
                if (registeredGraphicalServices[serviceId].Owner == owner)
                {
                    UnregisterGraphicalService(serviceId);
                }
            }
        }
        #endregion

        #region IServicesManagerEx Members

        public object[] ExecuteInternalService(string serviceId, params object[] arguments)
        {
            // A null owner makes GetInternalService pick the service by id alone.
            return ExecuteInternalService(serviceId, null, arguments);
        }

        public object[] ExecuteInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            try
            {
                // Gate: the state manager is asked first, then the flag. On refusal the caller
                // gets a one-element array holding the not-supported XML, not an exception.
                if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_ExecuteInternalService) && tkExchangesAllowed)
                {
                    return DoExecuteInternalService(serviceId,owner,arguments);
                }
                else
                {
                    string errorResult = BuildServiceNotSupportedResult().InnerXml;
                    return new object[] { errorResult };
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported as a warning and turns into an empty array, so callers
                // must check Length before reading element 0. This includes one from the service
                // itself or from an ill-typed authorization answer.
                NotifyError(ErrorLevel.Warning, _EXCEPTION_EXECUTEINTERNALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
                return new object[] { };
            }
        }

        public void EndInternalService(string serviceId, params object[] arguments)
        {
            EndInternalService(serviceId, null, arguments);
        }

        public void EndInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            try
            {
                // Uses the same function id as ExecuteInternalService for its gate. On refusal
                // nothing happens and the caller is not told.
                if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_ExecuteInternalService) && tkExchangesAllowed)
                {
                    DoEndInternalService(serviceId, owner, arguments);
                }
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_EXECUTEINTERNALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
            }
        }

        public bool InitInternalService(string serviceId, params object[] arguments)
        {
            return InitInternalService(serviceId, null, arguments);
        }

        public bool InitInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            // Stays false when the gate refuses, the service is missing, or an exception is
            // caught. Otherwise it takes the value of the service's BeforeExecute.
            bool bRes = false;
            try
            {
                if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_ExecuteInternalService) && tkExchangesAllowed)
                {
                    bRes = DoInitInternalService(serviceId, owner, arguments);
                }
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_EXECUTEINTERNALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
            }
            return bRes;
        }

        private bool DoInitInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            bool bRes = false;
            // The service is found exactly as for execution; no authorization check is made before
            // BeforeExecute.
            SynchronousService service = GetInternalService(serviceId, owner);
            if (service != null)
            {
                bRes = service.BeforeExecute();                
            }
            return bRes;
        }

        private object[] DoExecuteInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            // Every path yields an array. When the call is accepted it is whatever the service's
            // Execute returns; otherwise it is one element holding a cancelled or not-supported
            // XML string.
            object[] retVal = null;
            SynchronousService service = GetInternalService(serviceId, owner);
            if (service != null)
            {
                // Authorization is asked before every execution; a missing service never reaches
                // it.
                ServiceResult result = CheckServiceIsAuthorized(serviceId, arguments, service);
                if (result == ServiceResult.Accepted)
                {
                    retVal = service.Execute(arguments);
                }
                else if (result == ServiceResult.Cancelled)
                {
                    // Cancelled and rejected calls differ only in the type attribute of the
                    // returned Error element.
                    retVal = new object[] { BuildServiceCancelledResult().InnerXml };
                }
                else if(result == ServiceResult.Rejected)
                {
                    retVal = new object[] { BuildServiceNotSupportedResult().InnerXml };
                }
                else
                {
                    // Any other ServiceResult value is answered like a rejection.
                    retVal = new object[] { BuildServiceNotSupportedResult().InnerXml };
                }
            }
            else
            {
                retVal = new object[] { BuildServiceNotSupportedResult().InnerXml };
            }
            return retVal;
        }

        private ServiceResult CheckServiceIsAuthorized(string serviceId, object[] serviceArgs, Service serviceToLaunch)
        {
            // The result starts as Accepted and changes only when an authorization service exists
            // and the target has CheckAuthorization set. The authorizer gets the id and the
            // argument array and answers with an array. Only a true first element followed by a
            // second element can change the result: for example true with ServiceResult.Cancelled
            // yields Cancelled, while true alone, false, null or an empty array yield Accepted.
            ServiceResult result = ServiceResult.Accepted;
            if (checkIsServiceAuthorized == null)
            {
                // Looked up by its fixed id with a null owner, so it is found by id alone.
                checkIsServiceAuthorized = GetInternalService("CheckIsServiceAuthorized", null);
            }
            if (checkIsServiceAuthorized != null && serviceToLaunch.CheckAuthorization)
            {
                //check authorization
                object[] authorizationResult = checkIsServiceAuthorized.Execute(new object[] { serviceId, serviceArgs, });
                if (authorizationResult != null && authorizationResult.Length > 0)
                {
                    // The casts need a boxed bool and a boxed ServiceResult. Any other type throws
                    // InvalidCastException, which leaves this method uncaught.
                    if ((bool)authorizationResult[0])
                    {
                        if (authorizationResult.Length > 1)
                        {
                            result = (ServiceResult)authorizationResult[1];
                        }
                        else
                        {
                            result = ServiceResult.Accepted;
                        }
                    }
                    else
                    {
                        result = ServiceResult.Accepted;
                    }
                }
                else
                {
                    result = ServiceResult.Accepted;
                }            
            }
            return result;
        }

        private void DoEndInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            // A missing service is ignored; otherwise only EndExecute is called, without an
            // authorization check.
            SynchronousService service = GetInternalService(serviceId, owner);
            if (service != null)
            {
               service.EndExecute();
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IInternalServicesProvider
        /// reference. Unlike ExecuteInternalService, a gate refusal here is also reported as a
        /// warning through NotifyError.
        /// </summary>
        bool IInternalServicesProvider.GetGraphicalServiceScreen(string serviceId)
        {
            bool bRes = false;
            try
            {
                if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_GetGraphicalServiceScreen) && tkExchangesAllowed)
                {
                    bRes = DoGetGraphicalServiceScreen(serviceId);
                }
                else
                {
                    NotifyError(ErrorLevel.Warning, _EXCEPTION_GETGRAPHICALSERVICE_FAILED.Replace("%1", _EXCEPTION_FUNCTIONCALLNOTALLOWED_FAILED));
                }
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_GETGRAPHICALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
                bRes = false;
            }
            return bRes;
        }

        bool IInternalServicesProvider.GetGraphicalServiceScreen(string serviceId, out Size controlSize)
        {
            bool bRes = false;
            // The out size gets a 500 by 700 default before anything can fail. Callers receive
            // that default when the gate refuses, an exception is caught or the service is
            // missing; CreateScreen may overwrite it.
            controlSize = new Size(500, 700);
            try
            {
                if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_GetGraphicalServiceScreen) && tkExchangesAllowed)
                {
                    bRes = DoGetGraphicalServiceScreen(serviceId, out controlSize);
                }
                else
                {
                    NotifyError(ErrorLevel.Warning, _EXCEPTION_GETGRAPHICALSERVICE_FAILED.Replace("%1", _EXCEPTION_FUNCTIONCALLNOTALLOWED_FAILED));
                }
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_GETGRAPHICALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
                bRes = false;
            }
            return bRes;
        }

        string IInternalServicesProvider.ExecuteInternalService(string serviceId, string arguments)
        {
            // String-in, string-out form: the argument string becomes the only argument and
            // element 0 of the result is cast to string. A null result, an empty array or a
            // non-string first element throws here and ends in an empty string after the warning.
            try
            {
                if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_ExecuteInternalService) && tkExchangesAllowed)
                {
                    return (string)DoExecuteInternalService(serviceId, null, new object[] { arguments })[0];
                }
                else
                {
                    return BuildServiceNotSupportedResult().InnerXml;
                }
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_EXECUTEINTERNALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
                return "";
            }
        }

        private SynchronousService GetInternalService(string serviceId, IServiceOwner owner)
        {
            // An unknown id returns null. With a null owner the entry is fetched by id through
            // GetAloneEntry; with an owner, the exact id and owner pair is read.
            SynchronousService service = null;
            if (registeredSynchronousServices.ContainsFirstKey(serviceId))
            {
                if (owner == null)
                {
                    service = registeredSynchronousServices.GetAloneEntry(serviceId);
                }
                else
                {
                    service = registeredSynchronousServices[serviceId, owner];
                }
            }
            return service;
        }

        private bool DoGetGraphicalServiceScreen(string serviceId)
        {
            // Returns false for an unknown id, otherwise the result of CreateScreen.
            bool bRes = false;
            if (registeredGraphicalServices.ContainsKey(serviceId))
            {
                bRes = registeredGraphicalServices[serviceId].CreateScreen();
            }
            return bRes;
        }

        private bool DoGetGraphicalServiceScreen(string serviceId, out Size controlSize)
        {
            bool bRes = false;
            controlSize = new Size(500, 700);
            if (registeredGraphicalServices.ContainsKey(serviceId))
            {
                bRes = registeredGraphicalServices[serviceId].CreateScreen(out controlSize);
            }
            return bRes;
        }
        #endregion

        #region IInternalServicesProvider asynchronous services and lists
        bool IInternalServicesProvider.ExecuteAsynchronousService(string serviceId, string arguments)
        {
            try
            {
                // Short-circuit order matters: Start is reached only when the gate passes. The
                // manager passes itself as launcher, so the end of the run is forwarded to the
                // remote provider. The argument string becomes the single element of the params
                // array.
                return kernel.StatesManager.FunctionCanBeLaunched(Functions.IInternalServicesProvider_ExecuteInternalService) && tkExchangesAllowed
                    && Start(serviceId, this, arguments);
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_EXECUTEINTERNALSERVICE_FAILED.Replace("%1", GetExceptionMessage(ex)));
                return false;
            }
        }

        void IAsynchronousServiceLauncher.NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // Launcher callback, separate from the IThreadListener method of the same name. It
            // forwards the result to the remote provider and does not touch the running table.
            if (remoteServicesProvider != null)
            {
                remoteServicesProvider.NotifyAsynchronousServiceExecutionFinished(serviceId, owner, result);
            }
        }

        IScreen IInternalServicesProvider.GetGraphicalServiceLastScreen(string serviceId)
        {
            GraphicalService graphicalService = GetRegisterGraphicalService(serviceId);
            // Null when the id is not registered; otherwise whatever LastScreen currently holds.
            return graphicalService == null ? null : graphicalService.LastScreen;
        }

        List<string> IInternalServicesProvider.GetGraphicalServices()
        {
            return new List<string>(registeredGraphicalServices.Keys);
        }

        List<string> IInternalServicesProvider.GetSynchronousServices()
        {
            // Ids only; the same id registered by several owners is listed once by GetServicesIds.
            return GetServicesIds(registeredSynchronousServices.Values.ConvertAll(service => (Service)service));
        }

        List<string> IInternalServicesProvider.GetAsynchronousServices()
        {
            return GetServicesIds(registeredAsynchronousServices.Values.ConvertAll(service => (Service)service));
        }

        private static List<string> GetServicesIds(List<Service> services)
        {
            // Keeps the first occurrence of each id in enumeration order. For example, A (owner
            // 1), B, A (owner 2) give A, B.
            List<string> ids = new List<string>();
            foreach (Service service in services)
            {
                if (!ids.Contains(service.Id))
                {
                    ids.Add(service.Id);
                }
            }
            return ids;
        }
        #endregion

        #region IServicesManager Members

        private XmlDocument BuildServiceNotSupportedResult()
        {
            // Builds a document with one Error element typed notSupported; callers send its
            // InnerXml string as the service result.
            XmlDocument doc = new XmlDocument();
            XmlElement errorElem = doc.CreateElement(_ERROR_ELEMENT_NAME);
            doc.AppendChild(errorElem);
            errorElem.SetAttribute(_ERROR_TYPE_ATTRIBUTE_NAME, _ERROR_TYPE_NOTSUPPORTED_ATTRIBUTE_VALUE);
            return doc;
        }

        private XmlDocument BuildServiceCancelledResult()
        {
            // Same shape as the not-supported document, with the type attribute set to cancelled.
            XmlDocument doc = new XmlDocument();
            XmlElement errorElem = doc.CreateElement(_ERROR_ELEMENT_NAME);
            doc.AppendChild(errorElem);
            errorElem.SetAttribute(_ERROR_TYPE_ATTRIBUTE_NAME, _ERROR_TYPE_CANCELLED_ATTRIBUTE_VALUE);
            return doc;
        }

        public string ExecuteExternalService(string serviceId, string serviceArguments)
        {
            // Not gated by the state manager or the exchange flag. With no remote provider, such
            // as after Release, the caller gets the not-supported XML.
            if (remoteServicesProvider != null)
            {
                return remoteServicesProvider.ExecuteExternalService(serviceId, serviceArguments);
            }
            else
            {
                return BuildServiceNotSupportedResult().InnerXml;
            }
        }

        public void NotifyEvent(string eventId, string eventArguments)
        {
            // Events are dropped when there is no remote provider.
            if (remoteServicesProvider != null)
            {
                remoteServicesProvider.OnEvent(eventId, eventArguments);
            }
        }
        #endregion

        public bool Start(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments)
        {
            ServiceResult serviceResult;
            AsynchronousServiceThread serviceContainer = null;
            AsynchronousService serviceToLaunch = null;
            // Starts the id for whichever owner holds it. Checking that the id is not running and
            // adding the new thread happen under one lock, so two concurrent Starts of an id
            // cannot both create threads; the second finds it running and returns false.
            lock (runningAsynchronousServices)
            {
                if (!runningAsynchronousServices.ContainsFirstKey(serviceId)
                   && registeredAsynchronousServices.ContainsFirstKey(serviceId))
                {
                   serviceToLaunch = registeredAsynchronousServices.GetAloneEntry(serviceId);
                   // The thread is registered as running before authorization is checked.
                   // ExecuteAsynchronousService removes it again when the start does not go ahead.
                   serviceContainer = new AsynchronousServiceThread(launcher, serviceToLaunch, this, kernel);
                   // Keyed by the service's own Id and Owner, as read from the registered entry.
                   runningAsynchronousServices.Add(serviceToLaunch.Id, serviceToLaunch.Owner, serviceContainer);
                }
            }
            return ExecuteAsynchronousService(serviceToLaunch, serviceContainer, serviceId, out serviceResult, arguments);
        }

        /// <summary>
        /// Same as the overload above, but also hands back the verdict. When nothing was created
        /// because the id is unknown or already running, it returns false with serviceResult
        /// Accepted, so that refusal did not come from authorization.
        /// </summary>
        public bool Start(string serviceId, IAsynchronousServiceLauncher launcher, out ServiceResult serviceResult, params object[] arguments)
        {
            AsynchronousServiceThread serviceContainer = null;
            AsynchronousService serviceToLaunch = null;
            lock (runningAsynchronousServices)
            {
                if (!runningAsynchronousServices.ContainsFirstKey(serviceId)
                   && registeredAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    serviceToLaunch = registeredAsynchronousServices.GetAloneEntry(serviceId);
                    serviceContainer = new AsynchronousServiceThread(launcher, serviceToLaunch, this, kernel);
                    runningAsynchronousServices.Add(serviceToLaunch.Id, serviceToLaunch.Owner, serviceContainer);
                }
            }
            return ExecuteAsynchronousService(serviceToLaunch, serviceContainer, serviceId, out serviceResult, arguments);
        }

        public bool Start(string serviceId, IServiceOwner owner, IAsynchronousServiceLauncher launcher, params object[] arguments)
        {
            ServiceResult serviceResult;
            AsynchronousServiceThread serviceContainer = null;
            AsynchronousService serviceToLaunch = null;
            lock (runningAsynchronousServices)
            {
                // Owner-specific start: another owner may already run the same id, and this start
                // still proceeds.
                if (!runningAsynchronousServices.ContainsKeys(serviceId, owner)
                   && registeredAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    serviceToLaunch = registeredAsynchronousServices[serviceId, owner];
                    serviceContainer = new AsynchronousServiceThread(launcher, serviceToLaunch, this, kernel);
                    runningAsynchronousServices.Add(serviceId, owner, serviceContainer);
                }
            }
           return ExecuteAsynchronousService(serviceToLaunch, serviceContainer, serviceId, out serviceResult, arguments);                
        }
        /// <summary>
        /// A null container returns false at once. Accepted starts the thread with the current
        /// culture and returns its Start result. Cancelled returns true without running anything.
        /// Rejected returns false. Each outcome except a successful start removes running entries
        /// through RemoveAllFromFirstKey, which works by id and not only on the pair just added.
        /// </summary>
        private bool ExecuteAsynchronousService(Service serviceToLaunch, AsynchronousServiceThread serviceContainer, string serviceId, out ServiceResult serviceResult, object[] arguments)
        {
            bool bStart = false;
            serviceResult = ServiceResult.Accepted;
            if (serviceContainer != null)
            {
                // Authorization runs outside the table lock, after the new thread was already
                // listed as running.
                serviceResult = CheckServiceIsAuthorized(serviceId,arguments, serviceToLaunch);
                if (serviceResult == ServiceResult.Accepted)
                {
                    bStart = serviceContainer.Start(currentUICulture, arguments);
                    if (!bStart)
                    {
                        lock (runningAsynchronousServices)
                        {
                            runningAsynchronousServices.RemoveAllFromFirstKey(serviceId);
                        }
                    }
                }
                else if (serviceResult == ServiceResult.Cancelled)
                {
                    //Remove from running services to stop it
                    lock (runningAsynchronousServices)
                    {
                        runningAsynchronousServices.RemoveAllFromFirstKey(serviceId);
                    }
                    //Service has been cancelled => simulate execution of the service with success
                    bStart = true;
                }
                else if (serviceResult == ServiceResult.Rejected)
                {
                    lock (runningAsynchronousServices)
                    {
                        runningAsynchronousServices.RemoveAllFromFirstKey(serviceId);
                    }
                }
            }
            return bStart;
        }

        public bool Stop(string serviceId)
        {
            // Returns whether a running entry existed, as decided under the lock. Stop is called
            // after the lock is released, and the entry is not removed here.
            bool bStop = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    bStop = true;
                    service = runningAsynchronousServices.GetAloneEntry(serviceId);
                }
            }
            if (service != null)
            {
                service.Stop();
            }
            return bStop;
        }

        public bool Stop(string serviceId, IServiceOwner owner)
        {
            // Same as above, but only the exact id and owner pair is looked up.
            bool bStop = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    bStop = true;
                    service = runningAsynchronousServices[serviceId, owner];
                }
            }
            if (service != null)
            {
                service.Stop();
            }
            return bStop;
        }

        public bool Stop(string serviceId, IServiceOwner owner, ManualResetEvent evtStopped)
        {
            // The event is set here when nothing is running or Stop throws, so a caller waiting on
            // it is not left blocked. Otherwise setting it is left to the thread's Stop. The
            // return value reflects only whether the entry was found.
            bool bStop = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    bStop = true;
                    service = runningAsynchronousServices[serviceId, owner];
                }
            }
            try
            {
                if (service != null)
                {
                    service.Stop(evtStopped);
                }
                else
                {
                    evtStopped.Set();
                }
            }
            catch (Exception ex)
            {
                evtStopped.Set();
            }
            return bStop;
        }

        /// <summary>
        /// Pause all test sequencer services
        /// </summary>
        /// <returns>true if no error occured</returns>
        public bool PauseAllServices(List<string> exceptions)
        {
            // Unlike the single-service methods, Pause is called while the table lock is held. A
            // null exceptions list pauses every running service; listed ids are matched against
            // each thread's ServiceId. Already paused threads are skipped, and the result is
            // always true.
            lock (runningAsynchronousServices)
            {
                foreach (AsynchronousServiceThread service in runningAsynchronousServices.Values)
                {
                    bool isServiceInExceptions = false;
                    if (exceptions != null)
                    {
                        if (exceptions.Contains(service.ServiceId))
                        {
                            isServiceInExceptions = true;
                        }
                    }
                    if (!(service.Paused) && !isServiceInExceptions)
                    {
                        service.Pause();
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Continue all test sequencer services execution
        /// </summary>
        /// <returns>true if no error occured</returns>
        public bool ContinueAllServices()
        {
            // Continues every paused thread, including ones paused one by one before. There is no
            // exceptions list, so a service skipped by PauseAllServices is touched only if it was
            // paused some other way.
            lock (runningAsynchronousServices)
            {
                foreach (AsynchronousServiceThread service in runningAsynchronousServices.Values)
                {
                    if (service.Paused)
                    {
                        service.Continue();
                    }
                }
            }
            return true;
        }

        public bool Pause(string serviceId)
        {
            // Returns true when a running entry was found; Pause is applied afterwards, outside
            // the lock.
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    bPause = true;
                    service = runningAsynchronousServices.GetAloneEntry(serviceId);
                }
            }
            if (service != null)
            {
                service.Pause();
            }
            return bPause;
        }

        public bool Pause(string serviceId, IServiceOwner owner)
        {
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    bPause = true;
                    service = runningAsynchronousServices[serviceId, owner];
                }
            }
            if(service != null)
            {
                service.Pause();
            }
            return bPause;
        }

        public bool Pause(string serviceId, IServiceOwner owner, ManualResetEvent evtPaused)
        {
            // As with Stop, the event is set here when nothing runs or Pause throws, so a waiter
            // is released either way.
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    bPause = true;
                    service = runningAsynchronousServices[serviceId, owner];
                }
            }
            try
            {
                if (service != null)
                {
                    service.Pause(evtPaused);
                }
                else
                {
                    evtPaused.Set();
                }
            }
            catch(Exception ex)
            {
                evtPaused.Set();
            }
            return bPause;
        }

        public bool Pause(string serviceId, ManualResetEvent evtPaused)
        {
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    bPause = true;
                    service = runningAsynchronousServices.GetAloneEntry(serviceId);
                }
            }
            try
            {
                if (service != null)
                {
                    service.Pause(evtPaused);
                }
                else
                {
                    evtPaused.Set();
                }
            }
            catch (Exception ex)
            {
                evtPaused.Set();
            }
            return bPause;
        }

        public bool Continue(string serviceId)
        {
            // bPause holds whether the service was found running, as in the Pause methods.
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    bPause = true;
                    service = runningAsynchronousServices.GetAloneEntry(serviceId);
                }
            }
            if (service != null)
            {
                service.Continue();
            }
            return bPause;
        }

        public bool Continue(string serviceId, IServiceOwner owner)
        {
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    bPause = true;
                    service = runningAsynchronousServices[serviceId, owner];
                }
            }
            if (service != null)
            {
                service.Continue();
            }
            return bPause;
        }

        public bool Continue(string serviceId, IServiceOwner owner, ManualResetEvent evtContinue)
        {
            // The event is set here when nothing is running or Continue throws; otherwise setting
            // it is left to the thread's Continue.
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    bPause = true;
                    service = runningAsynchronousServices[serviceId, owner];
                }
            }
            try
            {
                if (service != null)
                {
                    service.Continue(evtContinue);
                }
                else
                {
                    evtContinue.Set();
                }
            }
            catch (Exception ex)
            {
                evtContinue.Set();
            }
            return bPause;
        }

        public bool Continue(string serviceId, ManualResetEvent evtContinue)
        {
            bool bPause = false;
            AsynchronousServiceThread service = null;
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsFirstKey(serviceId))
                {
                    bPause = true;
                    service = runningAsynchronousServices.GetAloneEntry(serviceId);
                }
            }
            try
            {
                if (service != null)
                {
                    service.Continue(evtContinue);
                }
                else
                {
                    evtContinue.Set();
                }
            }
            catch (Exception ex)
            {
                evtContinue.Set();
            }
            return bPause;
        }

        public void ChangeUICulture(CultureInfo newCulture)
        {
            // Later Starts pick up the new culture from this field, and threads already running
            // are told directly below.
            currentUICulture = newCulture;
            foreach (AsynchronousServiceThread serviceThread in runningAsynchronousServices.Values)
            {
                serviceThread.ChangeUICulture(newCulture);
            }
        }

        public CultureInfo GetUICulture()
        {
            return currentUICulture;
        }

        public bool IsRunning(string serviceId)
        {
            // For an asynchronous id, the service's own IsRunning and an entry in the running
            // table must both be true. A synchronous id uses only its own flag, and an unknown id
            // gives false. Asynchronous ids are checked first, so an id in both tables is answered
            // from the asynchronous one.
            bool isRunning = false;
            if (registeredAsynchronousServices.ContainsFirstKey(serviceId))
            {
                isRunning = registeredAsynchronousServices.GetAloneEntry(serviceId).IsRunning;
                //Register => true, but is really running ?              
                isRunning &= runningAsynchronousServices.ContainsFirstKey(serviceId);
            }
            else if (registeredSynchronousServices.ContainsFirstKey(serviceId))
            {
                isRunning = registeredSynchronousServices.GetAloneEntry(serviceId).IsRunning;
            }
            return isRunning;
        }

        #region Domain actions management
        /// <summary>
        /// Ids of domain actions in progress, guarded by the list's own lock. Whether the list is
        /// empty drives the DOMAIN_ACTIONS_STILL_RUNNING condition.
        /// </summary>
        private List<Guid> runningActions = new List<Guid>();

        public Guid StartDomainAction()
        {
            // Stays Guid.Empty when the state manager refuses or an error is caught. Otherwise a
            // new id is returned and the condition is set true again.
            Guid startedActionId = Guid.Empty;
            try
            {
                // The permission check, the add and the condition change run under one lock, so a
                // concurrent stop cannot clear the condition between them.
                lock (runningActions)
                {
                    if (kernel.StatesManager.FunctionCanBeLaunched(Functions.IServicesManager_StartDomainAction))
                    {
                        startedActionId = Guid.NewGuid();
                        runningActions.Add(startedActionId);
                        kernel.StatesManager.ChangeCondition(Conditions.DOMAIN_ACTIONS_STILL_RUNNING, true);
                    }
                }
            }
            catch(Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_STARTDOMAINACTION_FAILED.Replace("%1",GetExceptionMessage(ex)));                
            }
            return startedActionId;
        }

        public void StopDomainAction(Guid startedActionId)
        {
            try
            {
                lock (runningActions)
                {
                    // Example: start A and B. Stopping A leaves one id, so the condition stays
                    // true; stopping B empties the list and sets it false. An unknown id, or one
                    // stopped twice, changes nothing.
                    if (runningActions.Contains(startedActionId))
                    {
                        runningActions.Remove(startedActionId);
                        if (runningActions.Count < 1)
                        {
                            kernel.StatesManager.ChangeCondition(Conditions.DOMAIN_ACTIONS_STILL_RUNNING, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NotifyError(ErrorLevel.Warning, _EXCEPTION_STOPDOMAINACTION_FAILED.Replace("%1", GetExceptionMessage(ex)));
            }
        }
        #endregion

        public void ChangeWaitTimeFromAsynchronousServiceLoop(string serviceId, int timeBetweenSteps)
        {
            // Only a registered service that is an AsynchronousServiceLoop gets the new wait time;
            // other ids are ignored silently.
            if(registeredAsynchronousServices.ContainsFirstKey(serviceId) && registeredAsynchronousServices.GetAloneEntry(serviceId) is AsynchronousServiceLoop)
            {
                (registeredAsynchronousServices.GetAloneEntry(serviceId) as AsynchronousServiceLoop).ChangeWaitTime(timeBetweenSteps);
            }
        }

        #endregion

        #endregion

        #region IThreadListener Members
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner)
        {
            // Called when a thread ends. Removing the id and owner pair frees the id so a later
            // Start can create a new thread; an unknown pair is ignored.
            lock (runningAsynchronousServices)
            {
                if (runningAsynchronousServices.ContainsKeys(serviceId, owner))
                {
                    runningAsynchronousServices.Remove(serviceId, owner);
                }
            }
        }
        #endregion

        public static string GetExceptionMessage(Exception exception)
        {
            // Collects messages innermost first, recursing into InnerException before appending
            // this exception's own message, each preceded by a newline. For example, outer message
            // A wrapping inner B gives newline, B, newline, A. A null exception gives an empty
            // string.
            string messages = string.Empty;
            if(exception != null)
            {
                if(exception.InnerException != null)
                {
                    messages += GetExceptionMessage(exception.InnerException);
                }
                messages += Environment.NewLine + exception.Message;
            }
            return messages;
        }
    }
    #endregion
}
