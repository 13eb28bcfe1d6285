using ArchitectureLayer.Services;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using log4net;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;

namespace ATV71SystemCommonServices.CommonIdentification
{
    /// <summary>
    /// Base of the identification services of the system device: the drive is asked for its
    /// identification (vendor, reference, version) on a connection the service opens when none is
    /// open, and the logical topology of the system device holds what is expected of it.
    /// </summary>
    public abstract class IdentificationService : SynchronousService
    {
        #region Constants

        public const string _DtmCommunicationDebugLoggerId = "Dtm.Communication";

        /// <summary>
        /// The drive's identification in the logical topology.
        /// </summary>
        protected const string _DriveIdentificationPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#";

        /// <summary>
        /// Indexes of the identification the drive gives.
        /// </summary>
        protected const int _VendorIndex = 0;
        protected const int _ReferenceIndex = 1;
        protected const int _VersionIndex = 2;

        /// <summary>
        /// Register of the type of the option card in slot 1.
        /// </summary>
        protected const ushort _OptionCardTypeAddress = 6002;

        #endregion Constants

        #region Fields

        private readonly ILog communicationDebugLogger = LogManager.GetLogger(_DtmCommunicationDebugLoggerId);

        #endregion Fields

        protected IdentificationService(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        #region Properties

        /// <summary>
        /// Communication tools of the service; set by the service for its protocol.
        /// </summary>
        protected ServiceToolsModbus CommunicationServiceTools { get; set; }

        protected ILog CommunicationDebugLogger
        {
            get { return communicationDebugLogger; }
        }

        #endregion Properties

        #region Specialisation for factory

        /// <summary>
        /// The drive's identification: vendor, reference, version; null when it does not answer.
        /// </summary>
        protected abstract string[] ZallanexIdentification();

        #endregion Specialisation for factory

        /// <summary>
        /// Asks the drive for its identification, on the open connection or on one opened for the
        /// time of the request; null when the drive can not be reached or does not answer.
        /// </summary>
        protected string[] IdentifyDrive()
        {
            string[] identification = null;
            bool connectedHere = !CommunicationServiceTools.IsConnected;
            if (CommunicationServiceTools.IsConnected || CommunicationServiceTools.Connect())
            {
                try
                {
                    identification = ZallanexIdentification();
                    if (identification != null)
                    {
                        Identified(identification);
                    }
                }
                finally
                {
                    if (connectedHere)
                    {
                        CommunicationServiceTools.Disconnect();
                    }
                }
            }
            return identification;
        }

        /// <summary>
        /// Runs on the connection, once the drive gave its identification.
        /// </summary>
        protected virtual void Identified(string[] identification)
        {
        }

        /// <summary>
        /// An attribute of the drive's identification in the logical topology.
        /// </summary>
        protected IAttribute GetDriveIdentificationAttribute(string attributeId)
        {
            return ((IDeviceBrick)Owner).ParametersManager.GetAttribute(_DriveIdentificationPath + attributeId);
        }
    }
}
