/*
 * Polls whether a drive answers on the Modbus link by producing an identifier string. BeforeRun
 * opens the communication tools' connection when needed and AfterRun closes it again. In between,
 * GetDriveIdentifier first reads once, from the topology parameter model, whether the drive is in
 * standard mode. If it is, it returns a fixed string without any traffic. Otherwise it calls the
 * identification communication service at address 1 and joins three returned values. An empty
 * string means the protocols manager was in timeout or no usable answer came back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ATV71Dtm.Drive.DeviceServices.Common.Connect;
using ArchitectureLayer.Architecture.Attributes;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ParametersManager.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;

namespace ATV71ModbusSystemServices.Connect
{
    /// <summary>
    /// Class managing the overload of the system service CheckForDrivePresence.
    /// </summary>
    [DefaultService(false)]
    
    internal class CheckForDrivePresence : CheckForDrivePresenceService
    {

        /// <summary>
        /// Polling period in ms returned by GetCheckInterval.
        /// </summary>
        private const int _CHECK_INTERVAL = 1000;
        protected const int REQUEST_TIME_OUT = 3000;
        /// <summary>
        /// Stored into the base class's m_TimeOutValue by the constructor, giving 10000 ms against
        /// the 3000 ms per identification request.
        /// </summary>
        protected const int THREAD_TIME_OUT = 10000;
        private const string _ZallanexIdentificationServiceId = "ZALLANEX_IDENTIFICATION";
        /// <summary>
        /// Enum identifying data for a Zallanex Identification service.
        /// </summary>
        enum eZallanexIdentification
        {
            /// <summary>
            /// The vendor.
            /// </summary>
            vendor,
            /// <summary>
            /// The reference.
            /// </summary>
            reference,
            /// <summary>
            /// The version.
            /// </summary>
            version,
        }

        /// <summary>
        /// Formatted with the kernel's domain id to locate the system device parameter model brick.
        /// </summary>
        private const string TOPOLOGY_PROVIDER_PATH =
               "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private enum StandardMode { None=0, Yes, No };
        private bool isStandardMode;
        /// <summary>
        /// Stays None until the standard-mode attribute has been read. After that it is cached for
        /// the life of the service, so the attribute is read at most once.
        /// </summary>
        private StandardMode standardModeStatus;
        ParametersManagerBrick systemBrick;

        /// <summary>
        /// The communication service tools object
        /// </summary>
        private ServiceTools communicationServiceTools;

        /// <summary>
        /// Tells AfterRun to disconnect. BeforeRun sets it after opening a connection.
        /// </summary>
        private bool bConnected = true;

        /// <summary>
        /// Constructor with owner.
        /// </summary>
        /// <param name="serviceOwner">
        /// The service owner, expected to be a <see cref="DD.SysDev.Architecture.IDeviceBrick"/>.
        /// </param>
        public CheckForDrivePresence(IServiceOwner serviceOwner)
           : base(serviceOwner)
        {
            // Tools dedicated to this service, whose ConnectionId is passed with every
            // identification request.
            communicationServiceTools = new ServiceToolsModbusATV71("CheckForDrivePresence", serviceOwner as IDeviceBrick);
            m_TimeOutValue = THREAD_TIME_OUT;
        }

        /// <summary>
        /// Connects only when not already connected, then defers to the base BeforeRun.
        /// </summary>
        public override bool BeforeRun(params object[] arguments)
        {
           if (!communicationServiceTools.IsConnected)
           {
               communicationServiceTools.Connect();
               bConnected = true;
           }
            return base.BeforeRun(arguments);
        }

        /// <summary>
        /// Disconnects while the flag is set and clears it, so a second AfterRun does nothing until
        /// BeforeRun sets it again.
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
           if (bConnected)
           {
               communicationServiceTools.Disconnect();
               bConnected = false;
           }
            return base.AfterRun(interupted, arguments);
        }

        /// <summary>
        /// Returns the check interval to test the drive(in ms).
        /// </summary>
        /// <returns>The interval.</returns>
        public override int GetCheckInterval()
        {
            return _CHECK_INTERVAL;
        }

        /// <summary>
        /// Gets the drive identifier.
        /// </summary>
        /// <returns>The drive identifier.</returns>
        public override string GetDriveIdentifier()
        {
            string result = string.Empty;
            // While the protocols manager reports a timeout, nothing is read and the empty string
            // is returned.
            if (!m_systemDevice.protocolsManager.IsInTimeout())
            {
                // If Kernel is null the status stays None, which is not Yes, so the identification
                // request is used instead.
                if (Kernel != null && standardModeStatus.Equals(StandardMode.None))
                {
                    if (systemBrick == null)
                        systemBrick = Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(TOPOLOGY_PROVIDER_PATH, this.Kernel.DomainId));
                    // Walks Topology, System_Current, Drive_Current and Drive_Identification down
                    // to the Drive_IsStandardMode attribute.
                    var iAtr = systemBrick.GetModel("Topology")
                        .GetConfiguration("System_Current")
                        .GetSubConfiguration("Drive_Current")
                        .GetParameter("Drive_Identification")
                        .GetAttribute("Drive_IsStandardMode");

                    // The match ignores case, so "yes" also selects standard mode. Any other value
                    // caches No.
                    if (iAtr.AsString().Equals("YES", StringComparison.OrdinalIgnoreCase)) standardModeStatus = StandardMode.Yes;
                    else standardModeStatus = StandardMode.No;                    
                }
                if (standardModeStatus.Equals(StandardMode.Yes))
                    result = "ATV71";
                else
                {
                    IProtocolsManagerPort pmc = m_systemDevice.protocolsManager;
                    const string serviceId = _ZallanexIdentificationServiceId;
                       byte slaveAddress = 0x01;
                       // Arguments are the connection id, slave address 1 and the 3000 ms request
                       // timeout.
                       object[] serviceResult = pmc.ExecuteCommunicationService(serviceId,
                          new object[]
                          {
                             this.communicationServiceTools.ConnectionId,
                             slaveAddress, REQUEST_TIME_OUT
                          });

                    Trace.WriteLine("+++ Atv71CheckForDrivePresence : drive Identifier got");
                    if (serviceResult != null)
                    {
                        // Element 6 must exist, so results of up to six elements leave the
                        // identifier empty.
                        if (serviceResult.Length > 6)
                        {
                            List<string[]> objects = (List<string[]>)serviceResult[6];
                            // Each entry's element 1 holds the value, and the enum gives the
                            // positions (vendor 0, reference 1, version 2). For example, entries
                            // [a,V], [b,R], [c,N] give "R/N/V".
                            result = new StringBuilder(objects[(int)eZallanexIdentification.reference][1])
                                .Append("/").Append(objects[(int)eZallanexIdentification.version][1])
                                .Append("/").Append(objects[(int)eZallanexIdentification.vendor][1])
                                .ToString();
                        }
                    }
                    else
                    {
                        Trace.WriteLine("+++ Atv71CheckForDrivePresence : TIMEOUT");
                    }
                }
            }
            // Logged on every call, including when the result is empty.
            Trace.WriteLine("+++ Atv71CheckForDrivePresence : drive Identifier = " + result);

            return result;
        }
   }
}
