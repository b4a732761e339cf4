/*
 * Implements the COM event interface _IwodSSHDComEvents as a sink that hands each incoming call to
 * a delegate. It keeps one public delegate field per event, plus the connection cookie. Each
 * interface method checks its own field and, if a handler is set, calls it with the same arguments
 * in the same order. Otherwise it returns at once and leaves every ref argument as the caller
 * passed it in. The constructor starts all fields at null and the cookie at 0, so events are
 * ignored until code in this assembly assigns a delegate.
 */
namespace wodSSHDComLIB
{
    /// <summary>
    /// FHidden hides the type from type library browsers. ClassInterfaceType.None stops a class
    /// interface from being generated, so COM reaches this object only through _IwodSSHDComEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IwodSSHDComEvents_SinkHelper : _IwodSSHDComEvents
    {
        
        /// <summary>
        /// Each delegate field serves exactly one interface method of the same name. A null field
        /// means that event is ignored, and assigning a field is the only way to attach a handler.
        /// </summary>
        public _IwodSSHDComEvents_ConnectingEventHandler m_ConnectingDelegate;
        
        public _IwodSSHDComEvents_LoginPasswordEventHandler m_LoginPasswordDelegate;
        
        public _IwodSSHDComEvents_DisconnectedEventHandler m_DisconnectedDelegate;
        
        public _IwodSSHDComEvents_StateChangedEventHandler m_StateChangedDelegate;
        
        public _IwodSSHDComEvents_ReceivedEventHandler m_ReceivedDelegate;
        
        public _IwodSSHDComEvents_ServiceRequestEventHandler m_ServiceRequestDelegate;
        
        public _IwodSSHDComEvents_ServiceStartEventHandler m_ServiceStartDelegate;
        
        public _IwodSSHDComEvents_SftpListDirEventHandler m_SftpListDirDelegate;
        
        public _IwodSSHDComEvents_SftpDownloadFileEventHandler m_SftpDownloadFileDelegate;
        
        public _IwodSSHDComEvents_SftpUploadFileEventHandler m_SftpUploadFileDelegate;
        
        public _IwodSSHDComEvents_SftpRemoveDirEventHandler m_SftpRemoveDirDelegate;
        
        public _IwodSSHDComEvents_SftpDeleteFileEventHandler m_SftpDeleteFileDelegate;
        
        public _IwodSSHDComEvents_SftpMakeDirEventHandler m_SftpMakeDirDelegate;
        
        public _IwodSSHDComEvents_SftpRenameEventHandler m_SftpRenameDelegate;
        
        public _IwodSSHDComEvents_PortBindRequestEventHandler m_PortBindRequestDelegate;
        
        public _IwodSSHDComEvents_PortForwardRequestEventHandler m_PortForwardRequestDelegate;
        
        public _IwodSSHDComEvents_PortForwardConnectEventHandler m_PortForwardConnectDelegate;
        
        public _IwodSSHDComEvents_LoginPubkeyEventHandler m_LoginPubkeyDelegate;
        
        public _IwodSSHDComEvents_CryptoInformationEventHandler m_CryptoInformationDelegate;
        
        public _IwodSSHDComEvents_PortForwardDisconnectEventHandler m_PortForwardDisconnectDelegate;
        
        public _IwodSSHDComEvents_SftpListDirDataEventHandler m_SftpListDirDataDelegate;
        
        public _IwodSSHDComEvents_SftpFileTransferDataEventHandler m_SftpFileTransferDataDelegate;
        
        public _IwodSSHDComEvents_LoginGSSAPIEventHandler m_LoginGSSAPIDelegate;
        
        public _IwodSSHDComEvents_SftpProgressEventHandler m_SftpProgressDelegate;
        
        /// <summary>
        /// Starts at 0 in the constructor. The event provider stores here the cookie that Advise
        /// returned for this sink, and passes it to Unadvise when the sink is removed.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// With no handler, action keeps the value the server passed in, so the server's default
        /// decides whether the connection goes ahead.
        /// </summary>
        public void Connecting(SSHUser user, ref SSHActions action)
        {
            // The null test is what makes an unhandled event a no-op; calling a null delegate
            // would throw instead.
            if((this.m_ConnectingDelegate != null))
            {
                this.m_ConnectingDelegate(user, ref action);
                return;
            }
        }
        
        /// <summary>
        /// login and password reach the handler by value, so only action can be changed to accept
        /// or refuse the attempt.
        /// </summary>
        public void LoginPassword(SSHUser user, string login, string password, ref SSHActions action)
        {
            if((this.m_LoginPasswordDelegate != null))
            {
                this.m_LoginPasswordDelegate(user, login, password, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Notification only: no argument is passed by reference, so nothing the handler does flows
        /// back through this call.
        /// </summary>
        public void Disconnected(SSHUser user)
        {
            if((this.m_DisconnectedDelegate != null))
            {
                this.m_DisconnectedDelegate(user);
                return;
            }
        }
        
        /// <summary>
        /// The handler receives newState before oldState, in the same order as the interface, so a
        /// handler written with the two swapped would misread every transition.
        /// </summary>
        public void StateChanged(SSHUser user, SSHStates newState, SSHStates oldState)
        {
            if((this.m_StateChangedDelegate != null))
            {
                this.m_StateChangedDelegate(user, newState, oldState);
                return;
            }
        }
        
        /// <summary>
        /// serviceIndex and byteCount are by value, so the handler learns of incoming data but
        /// cannot change the count reported.
        /// </summary>
        public void Received(SSHUser user, int serviceIndex, int byteCount)
        {
            if((this.m_ReceivedDelegate != null))
            {
                this.m_ReceivedDelegate(user, serviceIndex, byteCount);
                return;
            }
        }
        
        public void ServiceRequest(SSHUser user, int serviceIndex, ref SSHServiceTypes serviceType, ref string servicePath, ref SSHActions action)
        {
            if((this.m_ServiceRequestDelegate != null))
            {
                // The handler may overwrite serviceType, servicePath and action. All three are ref
                // parameters, so any change goes back to the server.
                this.m_ServiceRequestDelegate(user, serviceIndex, ref serviceType, ref servicePath, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Unlike ServiceRequest, every argument here is by value, so the service type and name can
        /// no longer be changed at this point.
        /// </summary>
        public void ServiceStart(SSHUser user, int serviceIndex, SSHServiceTypes serviceType, string serviceName)
        {
            if((this.m_ServiceStartDelegate != null))
            {
                this.m_ServiceStartDelegate(user, serviceIndex, serviceType, serviceName);
                return;
            }
        }
        
        /// <summary>
        /// relativePath is read-only for the handler, while resolvedPath and action are by
        /// reference. A handler can therefore map the client's path to another location and also
        /// decide whether to allow the listing.
        /// </summary>
        public void SftpListDir(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            if((this.m_SftpListDirDelegate != null))
            {
                this.m_SftpListDirDelegate(user, relativePath, ref resolvedPath, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Same shape as SftpListDir: an unhandled call leaves resolvedPath and action exactly as
        /// the server supplied them.
        /// </summary>
        public void SftpDownloadFile(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            if((this.m_SftpDownloadFileDelegate != null))
            {
                this.m_SftpDownloadFileDelegate(user, relativePath, ref resolvedPath, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Same shape as SftpDownloadFile; the resolvedPath a handler leaves behind is the one the
        /// server is handed back.
        /// </summary>
        public void SftpUploadFile(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            if((this.m_SftpUploadFileDelegate != null))
            {
                this.m_SftpUploadFileDelegate(user, relativePath, ref resolvedPath, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Same shape as the other SFTP path events, with resolvedPath and action by reference.
        /// </summary>
        public void SftpRemoveDir(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            if((this.m_SftpRemoveDirDelegate != null))
            {
                this.m_SftpRemoveDirDelegate(user, relativePath, ref resolvedPath, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Same shape as the other SFTP path events, with resolvedPath and action by reference.
        /// </summary>
        public void SftpDeleteFile(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            if((this.m_SftpDeleteFileDelegate != null))
            {
                this.m_SftpDeleteFileDelegate(user, relativePath, ref resolvedPath, ref action);
                return;
            }
        }
        
        /// <summary>
        /// Same shape as the other SFTP path events, with resolvedPath and action by reference.
        /// </summary>
        public void SftpMakeDir(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            if((this.m_SftpMakeDirDelegate != null))
            {
                this.m_SftpMakeDirDelegate(user, relativePath, ref resolvedPath, ref action);
                return;
            }
        }
        
        public void SftpRename(SSHUser user, string relativePath, ref string resolvedPath, ref string newName, ref SSHActions action)
        {
            if((this.m_SftpRenameDelegate != null))
            {
                // newName is also passed by reference, so a handler can change the rename target
                // as well as the resolved source path.
                this.m_SftpRenameDelegate(user, relativePath, ref resolvedPath, ref newName, ref action);
                return;
            }
        }
        
        /// <summary>
        /// bindAddress and bindPort are by reference, so a handler can move the requested bind to
        /// another address or port before setting action.
        /// </summary>
        public void PortBindRequest(SSHUser user, ref string bindAddress, ref int bindPort, ref SSHActions action)
        {
            if((this.m_PortBindRequestDelegate != null))
            {
                this.m_PortBindRequestDelegate(user, ref bindAddress, ref bindPort, ref action);
                return;
            }
        }
        
        /// <summary>
        /// remoteHost and remotePort are by reference, letting a handler redirect the forward
        /// target as well as allow or deny it.
        /// </summary>
        public void PortForwardRequest(SSHUser user, ref string remoteHost, ref int remotePort, ref SSHActions action)
        {
            if((this.m_PortForwardRequestDelegate != null))
            {
                this.m_PortForwardRequestDelegate(user, ref remoteHost, ref remotePort, ref action);
                return;
            }
        }
        
        /// <summary>
        /// At connect time the host and port are by value; only action can be changed.
        /// </summary>
        public void PortForwardConnect(SSHUser user, string remoteHost, int remotePort, ref SSHActions action)
        {
            if((this.m_PortForwardConnectDelegate != null))
            {
                this.m_PortForwardConnectDelegate(user, remoteHost, remotePort, ref action);
                return;
            }
        }
        
        /// <summary>
        /// The public key is passed as a string by value; the handler's verdict returns only
        /// through action.
        /// </summary>
        public void LoginPubkey(SSHUser user, string login, string publicKey, ref SSHActions action)
        {
            if((this.m_LoginPubkeyDelegate != null))
            {
                this.m_LoginPubkeyDelegate(user, login, publicKey, ref action);
                return;
            }
        }
        
        /// <summary>
        /// This event reports its decision through a bool accept rather than an SSHActions value,
        /// so a handler sets true or false here instead of an action.
        /// </summary>
        public void CryptoInformation(SSHUser user, string protocol, string remoteName, string serverToClient, string clientToServer, string keys, ref bool accept)
        {
            if((this.m_CryptoInformationDelegate != null))
            {
                this.m_CryptoInformationDelegate(user, protocol, remoteName, serverToClient, clientToServer, keys, ref accept);
                return;
            }
        }
        
        /// <summary>
        /// Notification only: host and port are by value and there is no action parameter.
        /// </summary>
        public void PortForwardDisconnect(SSHUser user, string remoteHost, int remotePort)
        {
            if((this.m_PortForwardDisconnectDelegate != null))
            {
                this.m_PortForwardDisconnectDelegate(user, remoteHost, remotePort);
                return;
            }
        }
        
        /// <summary>
        /// Unlike the other SFTP events, there is no action parameter here; a handler's only
        /// outgoing path is the dirData array.
        /// </summary>
        public void SftpListDirData(SSHUser user, ref System.Array dirData, bool namesOnly)
        {
            if((this.m_SftpListDirDataDelegate != null))
            {
                // dirData is passed by reference, so a handler may replace the array itself and not
                // just its contents. namesOnly is passed through unchanged.
                this.m_SftpListDirDataDelegate(user, ref dirData, namesOnly);
                return;
            }
        }
        
        public void SftpFileTransferData(SSHUser user, ref System.Array fileData)
        {
            if((this.m_SftpFileTransferDataDelegate != null))
            {
                // fileData is passed by reference here as well, so the array the handler leaves in
                // place is the one the server sees.
                this.m_SftpFileTransferDataDelegate(user, ref fileData);
                return;
            }
        }
        
        /// <summary>
        /// tokenData is passed as a string by value; as with the other login events, only action is
        /// returned.
        /// </summary>
        public void LoginGSSAPI(SSHUser user, string login, string tokenData, ref SSHActions action)
        {
            if((this.m_LoginGSSAPIDelegate != null))
            {
                this.m_LoginGSSAPIDelegate(user, login, tokenData, ref action);
                return;
            }
        }
        
        /// <summary>
        /// All four ints are forwarded unchanged and not combined. If a handler treats each Lo/Hi
        /// pair as one 64-bit value, it must cast Lo through uint so a negative Lo does not
        /// sign-extend. For example, Hi 1 and a Lo of 705,032,704 give 4,294,967,296 + 705,032,704
        /// = 5,000,000,000.
        /// </summary>
        public void SftpProgress(SSHUser user, int positionLo, int positionHi, int totalLo, int totalHi)
        {
            if((this.m_SftpProgressDelegate != null))
            {
                this.m_SftpProgressDelegate(user, positionLo, positionHi, totalLo, totalHi);
                return;
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. The
        /// explicit assignments match the default values C# would give these fields anyway.
        /// </summary>
        internal _IwodSSHDComEvents_SinkHelper()
        {
            // The cookie stays 0 until a real value from Advise is stored here.
            this.m_dwCookie = 0;
            this.m_ConnectingDelegate = null;
            this.m_LoginPasswordDelegate = null;
            this.m_DisconnectedDelegate = null;
            this.m_StateChangedDelegate = null;
            this.m_ReceivedDelegate = null;
            this.m_ServiceRequestDelegate = null;
            this.m_ServiceStartDelegate = null;
            this.m_SftpListDirDelegate = null;
            this.m_SftpDownloadFileDelegate = null;
            this.m_SftpUploadFileDelegate = null;
            this.m_SftpRemoveDirDelegate = null;
            this.m_SftpDeleteFileDelegate = null;
            this.m_SftpMakeDirDelegate = null;
            this.m_SftpRenameDelegate = null;
            this.m_PortBindRequestDelegate = null;
            this.m_PortForwardRequestDelegate = null;
            this.m_PortForwardConnectDelegate = null;
            this.m_LoginPubkeyDelegate = null;
            this.m_CryptoInformationDelegate = null;
            this.m_PortForwardDisconnectDelegate = null;
            this.m_SftpListDirDataDelegate = null;
            this.m_SftpFileTransferDataDelegate = null;
            this.m_LoginGSSAPIDelegate = null;
            this.m_SftpProgressDelegate = null;
        }
    }
}
