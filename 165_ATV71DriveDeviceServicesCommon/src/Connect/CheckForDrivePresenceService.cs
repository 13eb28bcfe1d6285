using System;
using System.Threading;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATV71Dtm.Drive.DeviceServices.Common.Connect
{
    /// <summary>
    /// Service "CheckForDrivePresence": asks the drive for its identifier at the start and at each
    /// check interval, and ends when the drive does not answer (empty identifier) or answers with
    /// another identifier than at the start. Its result: { drive still present, last identifier }.
    /// </summary>
    public abstract class CheckForDrivePresenceService : AsynchronousServiceLoop
    {
        #region Constants

        private const string _ServiceId = "CheckForDrivePresence";

        #endregion Constants

        #region Fields

        /// <summary>
        /// The device the drive is reached through.
        /// </summary>
        protected readonly DeviceBrick m_systemDevice;

        /// <summary>
        /// Longest time (ms) one identifier request may take; longer counts as no answer.
        /// </summary>
        protected int m_TimeOutValue = Timeout.Infinite;

        private string driveIdentifier;
        private string lastDriveIdentifier;
        private bool isDrivePresent;

        #endregion Fields

        protected CheckForDrivePresenceService(IServiceOwner serviceOwner)
            : base(_ServiceId, serviceOwner)
        {
            m_systemDevice = (DeviceBrick)serviceOwner;
        }

        #region Checks

        /// <summary>
        /// Time between two checks, in milliseconds.
        /// </summary>
        public abstract int GetCheckInterval();

        /// <summary>
        /// The identifier the drive gives; empty when it does not answer.
        /// </summary>
        public abstract string GetDriveIdentifier();

        #endregion Checks

        #region AsynchronousServiceLoop

        public override bool BeforeRun(params object[] arguments)
        {
            ChangeWaitTime(GetCheckInterval());
            driveIdentifier = RequestDriveIdentifier();
            return base.BeforeRun(arguments);
        }

        protected override void DoOneStep()
        {
            lastDriveIdentifier = RequestDriveIdentifier();
            isDrivePresent = lastDriveIdentifier.Length != 0 && lastDriveIdentifier == driveIdentifier;
            if (!isDrivePresent)
            {
                Stop();
            }
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { isDrivePresent, lastDriveIdentifier };
        }

        #endregion AsynchronousServiceLoop

        /// <summary>
        /// Asks for the identifier, waiting at most m_TimeOutValue for the answer.
        /// </summary>
        private string RequestDriveIdentifier()
        {
            string identifier = string.Empty;
            Func<string> request = GetDriveIdentifier;
            IAsyncResult answer = request.BeginInvoke(null, null);
            if (answer.AsyncWaitHandle.WaitOne(m_TimeOutValue))
            {
                identifier = request.EndInvoke(answer) ?? string.Empty;
            }
            return identifier;
        }
    }
}
