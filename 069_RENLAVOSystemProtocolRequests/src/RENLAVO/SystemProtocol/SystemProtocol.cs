/*
 * Protocol level "IOC" that registers its requests, counts the users of one shared connection and
 * runs requests one at a time. Most requests are wrapped in IOCTransactionWrapper, which gates
 * each one through StartIOCRequest and FinishIOCRequest and flags a timeout through
 * OnTimeoutChange. CanConnect and CanDisconnect keep a reference count, so only the first user
 * connects and only the last one disconnects. OnConnected starts the polling and heartbeat loops
 * with the addresses. OnDisconnected stops the loops and resets the state, and WaitForLoopsEnd
 * lets the next connection wait for the stopped loops. Security requests send their frames through
 * SendRequestCallback, which passes them down the sub-protocol chain and back up.
 */
using System;
using System.Threading;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.SystemProtocol.Requests;
using RENLAVO.SystemProtocol.Requests.Connection;
using RENLAVO.SystemProtocol.Requests.Messaging;
using RENLAVO.SystemProtocol.Requests.FileTransfert;
using RENLAVO.SystemProtocol.Requests.Messaging.Command;
using RENLAVO.SystemProtocol.Requests.Messaging.Monitoring;
using RENLAVO.SystemProtocol.Requests.Messaging.Identification;
using ZallanexSecurity;
using CALSecureCommunication.Handshake_Access;

namespace RENLAVO.SystemProtocol
{
    public class SystemProtocol : Protocol, IServiceOwner, IAsynchronousServiceLauncher
    {
        const string PROTOCOL_ID = "IOC";
        /// <summary>
        /// A single instance is given to every security request registered below.
        /// </summary>
        public ModbusSecurityManager SecurityManager = new ModbusSecurityManager();
        readonly SendPolling pollingLoop;
        readonly SendHeartbeat heartBeatLoop;
        readonly IServicesManager servicesManager;

        /// <summary>
        /// Set on connect and cleared on disconnect; volatile so that reads from other threads see
        /// the latest value without a lock.
        /// </summary>
        public volatile byte currentAddress;
        /// <summary>
        /// A byte, so after 255 it wraps to 0.
        /// </summary>
        byte transactionId;
        public readonly SocketIdsManagement socketIdManagement;
        /// <summary>
        /// Starts signalled, so the first StartIOCRequest passes. Each pass consumes the signal
        /// until FinishIOCRequest or OnDisconnected sets it again.
        /// </summary>
        AutoResetEvent canExecuteSystemRequest;
        /// <summary>
        /// Reference count of users: CanConnect raises it, and CanDisconnect and OnConnectionFailed
        /// lower it.
        /// </summary>
        uint openedConnections;
        /// <summary>
        /// While true, CanAcceptRequest accepts requests even with no open connection, so requests
        /// issued by the secure connect or disconnect service can go through.
        /// </summary>
        bool ConnectDisconnectInProgress;
        /// <summary>
        /// Set when the secure connection service refuses a connection, and cleared by
        /// OnDisconnected or OnSecureConnectFailed.
        /// </summary>
        bool secureConnectionFailed;
        bool connected;
        /// <summary>
        /// Local timeout flag; while it is true, wrappers send nothing.
        /// </summary>
        bool connectionCancelled;
        // Set once the polling and heartbeat loops of the last connection have ended (they end
        // after their current step). A new connection waits for them: a loop of the closed
        // connection that goes on into the next one takes its answers or puts it into timeout.
        readonly ManualResetEvent pollingEnded = new ManualResetEvent(true);
        readonly ManualResetEvent heartbeatEnded = new ManualResetEvent(true);
        /// <summary>
        /// Maximum wait for each loop, in milliseconds, so WaitForLoopsEnd blocks for at most 10 s
        /// in total.
        /// </summary>
        const int LOOPS_END_TIMEOUT = 5000;

        public SystemProtocol(IKernel kernel, ProtocolsManagerBrick protocolManager) : base(PROTOCOL_ID, kernel, protocolManager)
        {
            this.servicesManager = kernel.ServicesManager;
            pollingLoop = new SendPolling(kernel, this);
            servicesManager.RegisterAsynchronousService(pollingLoop);
            // Starting step waits for both loops; OnConnected may shorten the heartbeat wait.
            pollingLoop.ChangeWaitTime(10);
            heartBeatLoop = new SendHeartbeat(kernel, this, pollingLoop);
            servicesManager.RegisterAsynchronousService(heartBeatLoop);
            heartBeatLoop.ChangeWaitTime(500);
            RegisterBaseRequests();
            canExecuteSystemRequest = new AutoResetEvent(true);
            socketIdManagement = new SocketIdsManagement();
            openedConnections = 0;
            currentAddress = 0;
            connectionCancelled = false;
            connected = false;
        }

        private void RegisterBaseRequests()
        {
            IOCConnectionWrapper connectRequest = new IOCConnectionWrapper(this, kernel);
            RegisterConnectRequest(connectRequest);

            Disconnection disconnectRequest = new Disconnection(kernel, this);
            IOCTransactionWrapper disconnectRequestWrapper = new IOCTransactionWrapper(disconnectRequest, pollingLoop, disconnectRequest.Id, this, kernel);
            RegisterDisconnectRequest(disconnectRequestWrapper);

            RENLAVO.SystemProtocol.Requests.ReadWrite.ReadObject readObject = new RENLAVO.SystemProtocol.Requests.ReadWrite.ReadObject(kernel, this);
            IOCTransactionWrapper readObjectWrapper = new IOCTransactionWrapper(readObject, pollingLoop, readObject.Id, this, kernel);
            RegisterRequest(readObjectWrapper);

            RENLAVO.SystemProtocol.Requests.ReadWrite.WriteObject writeObject = new RENLAVO.SystemProtocol.Requests.ReadWrite.WriteObject(kernel, this);
            IOCTransactionWrapper writeObjectWrapper = new IOCTransactionWrapper(writeObject, pollingLoop, writeObject.Id, this, kernel);
            RegisterRequest(writeObjectWrapper);

            Messaging sendMessaging = new Messaging(kernel, this);
            IOCTransactionWrapper messagingWrapper = new IOCTransactionWrapper(sendMessaging, pollingLoop, sendMessaging.Id, this, kernel);
            RegisterRequest(messagingWrapper);

            InternalMessaging readResponse = new InternalMessaging (kernel, this);
            // This wrapper is not registered itself; the messaging requests below all share it to
            // read their answers.
            IOCTransactionWrapper readResponseWrapper = new IOCTransactionWrapper(readResponse, pollingLoop, readResponse.Id, this, kernel);            

            // File-transfer transactions are wrapped one by one by RegisterTransaction.
            RegisterTransaction(new BeginDownload(kernel, this));
            RegisterTransaction(new BeginUpload(kernel, this));
            RegisterTransaction(new EndDownload(kernel, this));
            RegisterTransaction(new EndUpload(kernel, this));
            RegisterTransaction(new DownloadPacket(kernel, this));
            RegisterTransaction(new UploadPacket(kernel, this));
            RegisterRequest(new DownloadFile(kernel, this, pollingLoop));
            RegisterRequest(new UploadFile(kernel, this, pollingLoop));
            RegisterRequest(new CheckDeviceCompatibility(kernel, this, readResponseWrapper));
            RegisterRequest(new CloseSystem(kernel,this, readResponseWrapper));
            RegisterRequest(new FactorySettings(kernel, this, readResponseWrapper));
            RegisterRequest(new GetDeviceCompatibility(kernel,this, readResponseWrapper));
            RegisterRequest(new GetFileList(kernel,this, readResponseWrapper));
            RegisterRequest(new GetSystemEnumeration(kernel,this, readResponseWrapper));
            RegisterRequest(new OpenSystemDownload(kernel,this, readResponseWrapper));
            RegisterRequest(new OpenSystemUpload(kernel,this, readResponseWrapper));
            RegisterRequest(new OpenMonitoringService(kernel, this, readResponseWrapper));
            RegisterRequest(new CloseMonitoringService(kernel, this, readResponseWrapper));
            RegisterRequest(new ConfigureMonitoring(kernel, this, readResponseWrapper));
            RegisterRequest(new RefreshMonitoring(kernel, this, readResponseWrapper));
            RegisterRequest(new NonConsecutiveRead(kernel, this, readResponseWrapper));
            RegisterRequest(new LockUnlock(kernel, this, readResponseWrapper));
            RegisterRequest(new UpdateStatusAndVelocity(kernel, this, readResponseWrapper));            
            RegisterRequest(new WriteCommandAndTarget(kernel, this, readResponseWrapper));
            RegisterRequest(new GetIdenticationObjectIds(kernel, this,readResponseWrapper));
            RegisterRequest(new ReadIdentificationObject(kernel, this, readResponseWrapper));

            // Requests
            RegisterRequest(new GetSecuritySupportRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            // Each security request gets a callback to SendRequestCallback, so its frames go
            // through this protocol's sub-protocol chain.
            RegisterRequest(new GetSecurityChannelPolicyRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new GetSecurityUserPolicyRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new GetSecurityCETPolicyRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new TryHandshakeRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new TryRecallHandshakeRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new RecordGoodbyeRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new PasswordLoginRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new PasswordLoginChangeRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new PasswordLogoutRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new SetSecurityChannelPolicyRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new SetSecurityUserPolicyRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new GetAllChannelsUIDRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
            RegisterRequest(new ResetSessionRequest(kernel, this, new ZallanexSecurity.ModbusSecurityManager.SendRequestCallback(this.SendRequestCallback), SecurityManager));
        }

        /// <summary>
        /// CallBack
        /// </summary>        
        public bool SendRequestCallback(byte[] mdbSecurityRequest, out byte[] deviceReplymdbSecurityReply, byte functionCode)
        {
            // Returns true only when the physical level answered and its decapsulation gave a
            // non-null frame; on false, the out frame may be null.
            bool hasAnAnswer = false;
            object[] connectionInfo = null;
            byte[] frameToEncapsulate = mdbSecurityRequest;
            // Create the header request 
            CALSecureCommunication.SecureHeaderRequest secureHeaderRequest = new CALSecureCommunication.SecureHeaderRequest("SecureConnectionHeaderManagement", this, kernel, functionCode);
            // Get connection info of TCP_IP
            Protocol protocol = this;
            // Each lower level wraps the frame in turn. connectionInfo stays null until a
            // PhysicalProtocol is reached, so levels above it receive null.
            while (protocol.SubProtocol != null)
            {
                frameToEncapsulate = protocol.SubProtocol.EncapsulateFrame(connectionInfo, frameToEncapsulate, secureHeaderRequest);
                protocol = protocol.SubProtocol;
                if (protocol is PhysicalProtocol)
                {
                    connectionInfo = ((PhysicalProtocol)protocol).GetUserConnectionInfoAsObjects();
                }
            }                
            // The last level in the chain must be a PhysicalProtocol; any other type makes this
            // cast throw InvalidCastException.
            PhysicalProtocol physicalProtocol = (PhysicalProtocol)protocol;
            // respond to the request                          
            deviceReplymdbSecurityReply = physicalProtocol.SendEncapsulatedRequest(frameToEncapsulate);
            if (deviceReplymdbSecurityReply != null)
            {
                deviceReplymdbSecurityReply = protocol.DecapsulateFrame(deviceReplymdbSecurityReply, secureHeaderRequest);                
            }
            if (deviceReplymdbSecurityReply != null)
            {
                hasAnAnswer = true;
            }
            if (hasAnAnswer == true)
            {
                // On the way up, each level that has a parent decapsulates the frame. The topmost
                // level, which has no parent, is not asked to.
                protocol = protocol.ParentProtocol;
                if (protocol != null)
                    {
                        while (protocol.ParentProtocol != null)
                        {
                            deviceReplymdbSecurityReply = protocol.DecapsulateFrame(deviceReplymdbSecurityReply, secureHeaderRequest);
                            protocol = protocol.ParentProtocol;
                        }
                    }
                }
                    return hasAnAnswer;


        }

        /// <summary>
        /// Wraps the transaction under its own Id, so it is called by that Id like any other
        /// request.
        /// </summary>
        private void RegisterTransaction(IOCTransaction transaction)
        {
            IOCTransactionWrapper wrapper = new IOCTransactionWrapper(transaction, pollingLoop, transaction.Id, this, kernel);
            RegisterRequest(wrapper);
        }

        public void StartIOCRequest()
        {
            // Waits with no timeout; the AutoResetEvent lets exactly one waiter through for each
            // Set.
            canExecuteSystemRequest.WaitOne();
        }

        public void FinishIOCRequest()
        {
            canExecuteSystemRequest.Set();
        }

        /// <summary>
        /// Return true if a connection could be established.
        /// </summary>        
        public bool CanConnect()
        {
            bool canConnect = true;
            // The lock makes the check and the change of the count atomic with respect to
            // CanDisconnect.
            lock (this)
            {
                if (openedConnections <= 0)
                {
                    // The count is unsigned, so this branch means the count is exactly zero.
                    openedConnections = 0; // to be sure, no more than 0
                    // Secure connection
                    if (kernel.ServicesManager.SynchronousServiceRegistered("SecureConnectManagerService"))
                    {
                        ConnectDisconnectInProgress = true;
                        object[] result = kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService");
                        // If the service returns null or an empty array, canConnect stays true
                        // while the count stays 0.
                        if (result != null && result.Length != 0)
                        {
                            canConnect = (bool)result[0];
                            if (canConnect)
                            {
                                openedConnections++;                            
                            }
                            else
                            {
                                // Do not open a connection
                                secureConnectionFailed = true;
                            }
                        }
                        ConnectDisconnectInProgress = false;
                    }
                    else
                    {
                        openedConnections++;
                    }
                    
                }
                else
                {
                    // A second user gets false, so no new connection is opened, but it is counted.
                    // With two CanConnect calls, the count is 2: the first CanDisconnect returns
                    // false and leaves 1, and the second returns true and leaves 0.
                    canConnect = false;
                    openedConnections++;
                }
            }
            
            return canConnect;
        }

        /// <summary>
        /// Waits until the loops of the last connection have ended (at most LOOPS_END_TIMEOUT each).
        /// Called before a connection is opened, never from a loop.
        /// </summary>
        public void WaitForLoopsEnd()
        {
            // If a loop has not ended within its time, the method goes on anyway.
            heartbeatEnded.WaitOne(LOOPS_END_TIMEOUT);
            pollingEnded.WaitOne(LOOPS_END_TIMEOUT);
        }

        /// <summary>
        /// This method is called when a connection could not be established.
        /// </summary>
        public void OnConnectionFailed()
        {
            // Undoes the count increment from CanConnect and never goes below zero.
            if (openedConnections > 0)
            {                
                openedConnections--;                
            }
        }

        /// <summary>
        /// Return true if the connection has to be closed.
        /// </summary>        
        public bool CanDisconnect()
        {
            bool canDisconnect = true;
            lock (this)
            {
                // Only the last user, with a count of 0 or 1, gets true; the count is lowered in
                // either case.
                if (openedConnections > 1)
                {
                    canDisconnect = false;
                }
                if (openedConnections > 0)
                {
                    openedConnections--;
                }
            }
            return canDisconnect;
        }

        public byte GetCurrentSystemAddress()
        {
            return currentAddress;
        }

        public void OnConnected(byte destinationAdd, byte sourceAddress, ushort timeOut)
        {
            connected = true;
            // Clears any timeout left from an earlier connection so wrappers send again.
            OnTimeoutChange(false);
            currentAddress = sourceAddress;
            // Both loops receive the destination and source addresses, which their BeforeRun reads
            // by position.
            servicesManager.Start("IocPolling", this, new object[] { destinationAdd, sourceAddress });
            // The heartbeat period is capped at a fifth of timeOut and never raised: with a start
            // of 500, a timeOut of 2000 gives 400, while 3000 gives 600 and keeps 500.
            if (heartBeatLoop.WaitTime > (timeOut / 5))
            {
                heartBeatLoop.ChangeWaitTime(timeOut / 5);
            }
            servicesManager.Start(SendHeartbeat.SERVICE_ID, this, new object[] { destinationAdd, sourceAddress });
        }

        public void OnTimeoutChange(bool isTimeOut)
        {
            connectionCancelled = isTimeOut;
            // Also sets the shared ProtocolsManager flag, which IsAlReadyInTimeOut reads; the
            // local flag is the one read by IsOnTimeout.
            ProtocolsManager.IsInTimeout = isTimeOut;
        }

        public bool IsAlReadyInTimeOut()
        {
            return ProtocolsManager.IsInTimeout;
        }

        public bool IsOnTimeout()
        {
            return connectionCancelled;
        }

        public bool IsSecureConnectionFailed()
        {
            return secureConnectionFailed;
        }

        public void OnDisconnected()
        {
            // The connected guard makes a repeated call do nothing.
            if (connected)
            {
                // Frees a request that may be blocked in StartIOCRequest.
                canExecuteSystemRequest.Set();
                openedConnections = 0;
                connected = false;
                // Both events are reset before Stop receives them, so WaitForLoopsEnd waits for
                // these loops to end.
                heartbeatEnded.Reset();
                pollingEnded.Reset();
                servicesManager.Stop(SendHeartbeat.SERVICE_ID, this, heartbeatEnded);
                servicesManager.Stop("IocPolling", this, pollingEnded);
                socketIdManagement.ClearAll();
                currentAddress = 0;

                // Secure disconnection
                if (kernel.ServicesManager.SynchronousServiceRegistered("SecureConnectManagerService"))
                {
                    // The flag keeps CanAcceptRequest true while the secure service runs, even
                    // though the count is already 0.
                    ConnectDisconnectInProgress = true;
                    kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService", new object[] { "SecureDisconnect" });
                    ConnectDisconnectInProgress = false;
                }

                secureConnectionFailed = false;

                // The sub-protocol is told only after the loops were stopped and the state was
                // cleared.
                subProtocol.NotifyParentConnectionClosed();
            }
        }

        public void OnSecureConnectFailed()
        {
            // Unlike OnDisconnected, this leaves the connected flag, the loops and the socket
            // table unchanged.
            ConnectDisconnectInProgress = true;
            if (kernel.ServicesManager.SynchronousServiceRegistered("SecureConnectManagerService"))
            {
                kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService", new object[] { "SecureDisconnect" });
            }
            ConnectDisconnectInProgress = false;
            openedConnections = 0;
            secureConnectionFailed = false;
            subProtocol.NotifyParentConnectionClosed();
        }

        public byte GetCurrentTransactionId()
        {
            // Returns the current value and then advances it, so consecutive calls give 0, 1, 2
            // and so on.
            return transactionId++;
        }

        public byte GetHeaderVersionSize()
        {
            return 0;
        }

        public bool IsConnected()
        {
            // True when the count is above 0 or a secure connect or disconnect is running; the
            // connected field is not read.
            return CanAcceptRequest();
        }
        
        protected override bool CanAcceptRequest()
        {
            return openedConnections > 0 || ConnectDisconnectInProgress;
        }

        #region IServiceOwner members

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }

        #endregion

        #region Not overriden methods

        /// <summary>
        /// This level is never used as an encapsulating level; calls throw.
        /// </summary>
        public override byte[] DecapsulateFrame(byte[] frameToDecapsulate, Request request)
        {
            throw new NotSupportedException();
        }

        public override byte[] EncapsulateFrame(object[] connectionInfo, byte[] frameToEncapsulate, Request request)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region I have nothing to save

        public override string GetDataToSave()
        {
            return "";
        }

        public override void LoadSavedData(string dataToLoad)
        {
        }

        #endregion
    }
}
