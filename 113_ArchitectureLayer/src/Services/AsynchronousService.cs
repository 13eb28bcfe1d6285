using System.Threading;
using KernelInterfaces.Architecture;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Service run on its own thread by the services manager: BeforeRun on the caller's thread,
    /// then Run on the service thread until it ends or is stopped, then AfterRun, whose result goes
    /// to the launcher.
    /// </summary>
    public abstract class AsynchronousService : Service
    {
        private volatile bool stopRequired;
        private volatile bool pauseRequired;
        private volatile bool paused;
        private readonly ManualResetEvent wakeUp = new ManualResetEvent(false);
        private ManualResetEvent pausedEvent;
        private IMessageExecutor messageExecutor;

        protected AsynchronousService(string serviceId, IServiceOwner serviceOwner) : base(serviceId, serviceOwner)
        {
        }

        public IMessageExecutor MessageExecutor
        {
            get { return messageExecutor; }
            set { messageExecutor = value; }
        }

        /// <summary>
        /// Checks and takes the arguments; the service does not run when it returns false.
        /// </summary>
        public virtual bool BeforeRun(params object[] arguments)
        {
            return true;
        }

        /// <summary>
        /// Result of the run, handed to the launcher. interupted is true when the run was stopped.
        /// </summary>
        public virtual object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[0];
        }

        /// <summary>
        /// The work of the service, on the service thread.
        /// </summary>
        protected abstract void Run(params object[] arguments);

        /// <summary>
        /// Asks the run to end; a loop ends after its current step.
        /// </summary>
        public void Stop()
        {
            stopRequired = true;
            wakeUp.Set();
        }

        protected bool StopRequired
        {
            get { return stopRequired; }
        }

        internal bool Paused
        {
            get { return paused || pauseRequired; }
        }

        internal void Pause(ManualResetEvent evtPaused)
        {
            pausedEvent = evtPaused;
            pauseRequired = true;
        }

        internal void Continue()
        {
            pauseRequired = false;
            wakeUp.Set();
        }

        /// <summary>
        /// Runs the service; returns true when it was stopped before its end.
        /// </summary>
        internal bool Execute(object[] arguments)
        {
            stopRequired = false;
            pauseRequired = false;
            wakeUp.Reset();
            isRunning = true;
            try
            {
                Run(arguments);
            }
            finally
            {
                isRunning = false;
            }
            return stopRequired;
        }

        /// <summary>
        /// Waits for the given time, less when a stop is asked, and as long as a pause lasts.
        /// Returns false when a stop is asked.
        /// </summary>
        protected bool Wait(int milliseconds)
        {
            if (!stopRequired)
            {
                wakeUp.WaitOne(milliseconds);
                wakeUp.Reset();
            }
            while (pauseRequired && !stopRequired)
            {
                paused = true;
                if (pausedEvent != null)
                {
                    pausedEvent.Set();
                    pausedEvent = null;
                }
                wakeUp.WaitOne();
                wakeUp.Reset();
            }
            paused = false;
            return !stopRequired;
        }
    }

    /// <summary>
    /// Asynchronous service that runs DoOneStep again and again, with a wait between the steps,
    /// until it is stopped.
    /// </summary>
    public abstract class AsynchronousServiceLoop : AsynchronousService
    {
        private const int _DEFAULT_WAIT_TIME = 1000;

        private volatile int waitTime = _DEFAULT_WAIT_TIME;

        protected AsynchronousServiceLoop(string serviceId, IServiceOwner serviceOwner) : base(serviceId, serviceOwner)
        {
        }

        /// <summary>
        /// Time between two steps, in milliseconds.
        /// </summary>
        public void ChangeWaitTime(int timeBetweenSteps)
        {
            waitTime = timeBetweenSteps;
        }

        /// <summary>
        /// Gets the time between two steps, in milliseconds.
        /// </summary>
        public int WaitTime
        {
            get { return waitTime; }
        }

        protected virtual void DoOneStep()
        {
        }

        protected override void Run(params object[] arguments)
        {
            while (!StopRequired)
            {
                DoOneStep();
                if (!Wait(waitTime))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Asynchronous service that runs OnRun once.
    /// </summary>
    public abstract class AsynchronousServiceSingle : AsynchronousService
    {
        protected AsynchronousServiceSingle(string serviceId, IServiceOwner serviceOwner) : base(serviceId, serviceOwner)
        {
        }

        protected virtual void OnRun(params object[] arguments)
        {
        }

        protected override void Run(params object[] arguments)
        {
            OnRun(arguments);
        }
    }
}
