using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Service execution result enumeration
    /// </summary>
    public enum ServiceResult
    {
        /// <summary>
        /// Service rejected
        /// </summary>
        Rejected,

        /// <summary>
        /// Service cancelled
        /// </summary>
        Cancelled,

        /// <summary>
        /// Service accepted
        /// </summary>
        Accepted
    }

    /// <summary>
    /// IHM services manager interface
    /// </summary>
    public interface IServicesManager
    {
        #region notifications
        /// <summary>
        /// Notify an error
        /// </summary>
        /// <param name="errorLevel">The error level</param>
        /// <param name="errorMessage">A description oft he Error Message</param>
        void NotifyError(ErrorLevel errorLevel, string errorMessage);
        #endregion

        #region synchronous services
        /// <summary>
        /// Register a synchronous service
        /// </summary>
        /// <param name="synchronousService">Synchronous service</param>
        void RegisterSynchronousService(SynchronousService synchronousService);

        /// <summary>
        /// Unregister a synchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        void UnregisterSynchronousService(string serviceId);

        /// <summary>
        /// Unregister a synchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        void UnregisterSynchronousService(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Gets if the service is registered
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <returns>True if registered</returns>
        bool SynchronousServiceRegistered(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Gets if the service is registered
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <returns>True if registered</returns>
        bool SynchronousServiceRegistered(string serviceId);

        /// <summary>
        /// Notify the end of the service by the requester
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="arguments">Service arguments</param>
        void EndInternalService(string serviceId, params object[] arguments);

        /// <summary>
        /// Notify the end of the service by the requester
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="arguments">Service arguments</param>
        void EndInternalService(string serviceId, IServiceOwner owner, params object[] arguments);
        #endregion

        #region asynchronous services
        /// <summary>
        /// Register an asynchronous service
        /// </summary>
        /// <param name="asynchronousService">Asynchronous service</param>
        void RegisterAsynchronousService(AsynchronousService asynchronousService);

        /// <summary>
        /// Unregister an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        void UnregisterAsynchronousService(string serviceId);

        /// <summary>
        /// Unregister an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        void UnregisterAsynchronousService(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Gets if the service is registered
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <returns>True if registered</returns>
        bool AsynchronousServiceRegistered(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Gets if the service is registered
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <returns>True if registered</returns>
        bool AsynchronousServiceRegistered(string serviceId);

        /// <summary>
        /// Start an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="launcher">Services launcher used for notifications</param>
        /// <param name="arguments">Services arguments</param>
        /// <returns>True if the service is started</returns>
        bool Start(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments);

        /// <summary>
        /// Start an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="launcher">Services launcher used for notifications</param>
        /// <param name="ServiceResult">ServiceResult with error description</param>
        /// <param name="arguments">Services arguments</param>
        /// <returns>True if the service is started</returns>
        bool Start(string serviceId, IAsynchronousServiceLauncher launcher, out ServiceResult ServiceResult, params object[] arguments);

        /// <summary>
        /// Start an asynchronous service
        /// </summary>        
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="launcher">Services launcher used for notifications</param>
        /// <param name="arguments">Services arguments</param>
        /// <returns>True if the service is started</returns>
        bool Start(string serviceId, IServiceOwner owner, IAsynchronousServiceLauncher launcher, params object[] arguments);

        /// <summary>
        /// Stop an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <returns>True if the service is stopped</returns>
        bool Stop(string serviceId);

        /// <summary>
        /// Stop an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <returns>True if the service is stopped</returns>
        bool Stop(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Stop an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="evtStopped">Stopped manual event</param>
        /// <returns>True if the service command is accepted</returns>
        bool Stop(string serviceId, IServiceOwner owner, ManualResetEvent evtStopped);

        /// <summary>
        /// Stop an asynchronous service
        /// </summary>
        /// <param name="exceptions">List of services that are not paused</param>
        /// <returns>True if the service is stopped</returns>
        bool PauseAllServices(List<string> exceptions);

        /// <summary>
        /// Start an asynchronous service that is stopped
        /// </summary>
        /// <returns>True if the services are continued</returns>
        bool ContinueAllServices();

        /// <summary>
        /// Pause an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <returns>True if the service is paused</returns>
        bool Pause(string serviceId);

        /// <summary>
        /// Pause an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <returns>True if the service is paused</returns>
        bool Pause(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Pause an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="evtPaused">Paused manual event</param>
        /// <returns>True if the service command is accepted</returns>
        bool Pause(string serviceId, IServiceOwner owner, ManualResetEvent evtPaused);

        /// <summary>
        /// Pause an asynchronous service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="evtPaused">Paused manual event</param>
        /// <returns>True if the service command is accepted</returns>
        bool Pause(string serviceId, ManualResetEvent evtPaused);

        /// <summary>
        /// Start an asynchronous service that is stopped
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <returns>True if the service is running</returns>
        bool Continue(string serviceId);

        /// <summary>
        /// Start an asynchronous service that is stopped
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <returns>True if the service is running</returns>
        bool Continue(string serviceId, IServiceOwner owner);

        /// <summary>
        /// Start an asynchronous service that is stopped
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="evtContinued">Continued manual event</param>
        /// <returns>True if the service command is accepted</returns>
        bool Continue(string serviceId, IServiceOwner owner, ManualResetEvent evtContinued);

        /// <summary>
        /// Start an asynchronous service that is stopped
        /// </summary>        
        /// <param name="serviceId">Service id</param>
        /// <param name="evtContinued">Continued manual event</param>
        /// <returns>True if the service command is accepted</returns>
        bool Continue(string serviceId, ManualResetEvent evtContinued);

        /// <summary>
        /// Change the wait time of the service between each asynchronous loop
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="timeBetweenSteps">New time between steps</param>
        void ChangeWaitTimeFromAsynchronousServiceLoop(string serviceId, int timeBetweenSteps);
        #endregion

        #region graphical services
        /// <summary>
        /// Register a graphical service
        /// </summary>
        /// <param name="graphicalService">Graphical service</param>
        void RegisterGraphicalService(GraphicalService graphicalService);

        /// <summary>
        /// Unregister a graphical service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        void UnregisterGraphicalService(string serviceId);

        /// <summary>
        /// Gets a registered graphical service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        GraphicalService GetRegisterGraphicalService(string serviceId);

        /// <summary>
        /// Gets if a graphical service is registered
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <returns>True if registered</returns>
        bool GraphicalServiceRegistered(string serviceId);

        /// <summary>
        /// Unregister all services by owner
        /// </summary>
        /// <param name="owner">Service owner</param>
        void UnregisterServices(IServiceOwner owner);
        #endregion

        #region internal service management
        /// <summary>
        /// Initialize an internal service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="arguments">Service arguments</param>
        bool InitInternalService(string serviceId, params object[] arguments);

        /// <summary>
        /// Initialize an internal service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="arguments">Service arguments</param>
        bool InitInternalService(string serviceId, IServiceOwner owner, params object[] arguments);

        /// <summary>
        /// Execute an internal service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="arguments">Service arguments</param>
        object[] ExecuteInternalService(string serviceId, params object[] arguments);

        /// <summary>
        /// Execute an internal service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="arguments">Service arguments</param>
        object[] ExecuteInternalService(string serviceId, IServiceOwner owner, params object[] arguments);
        #endregion

        #region external service mangemetn
        /// <summary>
        /// Execute an external service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="serviceArguments">Service arguments</param>
        /// <returns>Service result</returns>
        string ExecuteExternalService(string serviceId, string serviceArguments);
        #endregion

        #region events
        /// <summary>
        /// Notify an event
        /// </summary>
        /// <param name="eventId">Event ID</param>
        /// <param name="eventArguments">Service arguments</param>
        void NotifyEvent(string eventId, string eventArguments);
        #endregion

        #region domain action management
        /// <summary>
        /// Start a domain action
        /// </summary>
        /// <returns>A GUID to identify the action</returns>
        Guid StartDomainAction();

        /// <summary>
        /// Stop a domain action
        /// </summary>
        /// <param name="startedActionId">Domain action id</param>
        void StopDomainAction(Guid startedActionId);
        #endregion

        /// <summary>
        /// Changes the UI culture used by the services.
        /// </summary>
        void ChangeUICulture(CultureInfo newCulture);

        /// <summary>
        /// Returns the UI culture currently used by the services.
        /// </summary>
        CultureInfo GetUICulture();

        /// <summary>
        /// Tells whether the service with this id is currently running.
        /// </summary>
        bool IsRunning(string serviceId);
    }
}
