/*
 * Runs one asynchronous service on a background thread. Start calls BeforeRun on the caller's
 * thread, then the new thread runs Execute and AfterRun, catching the exceptions of each and
 * reporting them as warnings to the kernel's services manager. When the run ends, the thread
 * listener is told first, the finished event is set, and then the launcher, if there is one, gets
 * AfterRun's result. Stop, Pause and Continue are passed on to the service, whose Wait calls act
 * on them.
 */
using System;
using System.Globalization;
using System.Threading;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// One run of an asynchronous service on its own thread. At its end the services manager and
    /// the launcher are told, the launcher with the result of AfterRun.
    /// </summary>
    internal class AsynchronousServiceThread
    {
        private readonly IAsynchronousServiceLauncher launcher;
        private readonly AsynchronousService service;
        private readonly IThreadListener threadListener;
        private readonly IKernel kernel;
        /// <summary>
        /// Never reset, so Stop(evtStopped) called after the run has ended sets evtStopped at once.
        /// </summary>
        private readonly ManualResetEvent finished = new ManualResetEvent(false);
        private Thread thread;
        private CultureInfo uiCulture;

        public AsynchronousServiceThread(IAsynchronousServiceLauncher launcher, AsynchronousService service, IThreadListener threadListener, IKernel kernel)
        {
            this.launcher = launcher;
            this.service = service;
            this.threadListener = threadListener;
            this.kernel = kernel;
        }

        public string ServiceId
        {
            get { return service.Id; }
        }

        public bool Paused
        {
            get { return service.Paused; }
        }

        /// <summary>
        /// False when BeforeRun refuses the arguments; the thread is then not started.
        /// </summary>
        public bool Start(CultureInfo culture, object[] arguments)
        {
            uiCulture = culture;
            if (!service.BeforeRun(arguments))
            {
                return false;
            }
            thread = new Thread(() => Run(arguments));
            thread.Name = service.Id;
            // As a background thread, the service does not keep the process alive.
            thread.IsBackground = true;
            thread.CurrentUICulture = culture;
            thread.Start();
            return true;
        }

        private void Run(object[] arguments)
        {
            // Starts as true, so when Execute throws, AfterRun sees an interrupted run. When
            // AfterRun throws, result stays null and the launcher gets null.
            bool interrupted = true;
            object[] result = null;
            try
            {
                interrupted = service.Execute(arguments);
            }
            catch (Exception ex)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Error while executing service '" + service.Id + "' : " + ServicesManager.GetExceptionMessage(ex));
            }
            try
            {
                result = service.AfterRun(interrupted, arguments);
            }
            catch (Exception ex)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Error while ending service '" + service.Id + "' : " + ServicesManager.GetExceptionMessage(ex));
            }
            // The listener is told before finished is set, so whoever waits through
            // Stop(evtStopped) finds the manager already notified. The launcher may be told after
            // evtStopped is set.
            threadListener.NotifyAsynchronousServiceExecutionFinished(service.Id, service.Owner);
            finished.Set();
            if (launcher != null)
            {
                launcher.NotifyAsynchronousServiceExecutionFinished(service.Id, service.Owner, result);
            }
        }

        public void Stop()
        {
            service.Stop();
        }

        /// <summary>
        /// evtStopped is set once the run has ended.
        /// </summary>
        public void Stop(ManualResetEvent evtStopped)
        {
            service.Stop();
            // The wait happens on a pool thread, so the caller is not blocked. evtStopped is set
            // only when the run ends, which for a service that never calls Wait or checks
            // StopRequired can be never.
            ThreadPool.QueueUserWorkItem(state =>
            {
                finished.WaitOne();
                evtStopped.Set();
            });
        }

        public void Pause()
        {
            service.Pause(null);
        }

        /// <summary>
        /// evtPaused is set once the service waits in its pause.
        /// </summary>
        public void Pause(ManualResetEvent evtPaused)
        {
            // evtPaused is set only from the service's Wait, so a service that never calls Wait
            // never sets it.
            service.Pause(evtPaused);
        }

        public void Continue()
        {
            service.Continue();
        }

        public void Continue(ManualResetEvent evtContinue)
        {
            service.Continue();
            // Set at once, before the service thread has left its pause.
            evtContinue.Set();
        }

        public void ChangeUICulture(CultureInfo newCulture)
        {
            uiCulture = newCulture;
            // An InvalidOperationException from setting the culture is ignored; uiCulture keeps
            // the new value either way.
            try
            {
                if (thread != null && thread.IsAlive)
                {
                    thread.CurrentUICulture = newCulture;
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
