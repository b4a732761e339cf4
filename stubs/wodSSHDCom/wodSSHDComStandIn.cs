// Stand-in for the native SSH server component (the wodSSHDCom COM server), which can't run here:
// under Mono, new wodSSHDComClass() throws DllNotFoundException. It does no SSH. It keeps a state
// for Start / Stop / Pause, and holds one connection point for _IwodSSHDComEvents whose advised
// sinks it calls when it plays a client (connect, password login, directory listing), returning
// what the handlers left in the ref arguments. Its events go through the interop library's own
// event provider, found as the runtime finds it: from ComEventInterface on _IwodSSHDComEvents_Event.
namespace wodSSHDComLIB.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Text;

    public class wodSSHDComStandIn : wodSSHDCom, IConnectionPointContainer, IDisposable
    {
        private readonly EventsConnectionPoint _connectionPoint;
        private readonly _IwodSSHDComEvents_Event _events;

        public wodSSHDComStandIn()
        {
            _connectionPoint = new EventsConnectionPoint(this);
            var attr = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IwodSSHDComEvents_Event), typeof(ComEventInterfaceAttribute));
            _events = (_IwodSSHDComEvents_Event)Activator.CreateInstance(attr.EventProvider, this);
            State = "Stopped";
        }

        public string State { get; private set; }

        public void Start(object Port)
        {
            State = "Listening on port " + (Port ?? 22);
        }

        public void Stop()
        {
            State = "Stopped";
        }

        public void Pause()
        {
            State = "Paused";
        }

        public void About()
        {
        }

        public string StateText(SSHStates StateID)
        {
            return StateID.ToString();
        }

        /// <summary>
        /// Disposes the event provider, which unadvises every sink.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)_events).Dispose();
        }

        // The client calls: each asks the advised sinks in turn, starting from Deny.
        public SSHActions Connect(SSHUser user)
        {
            var action = SSHActions.Deny;
            foreach (_IwodSSHDComEvents sink in _connectionPoint.Sinks)
                sink.Connecting(user, ref action);
            return action;
        }

        public SSHActions PasswordLogin(SSHUser user, string login, string password)
        {
            var action = SSHActions.Deny;
            foreach (_IwodSSHDComEvents sink in _connectionPoint.Sinks)
                sink.LoginPassword(user, login, password, ref action);
            return action;
        }

        public SSHActions ListDir(SSHUser user, string relativePath, out string resolvedPath)
        {
            var action = SSHActions.Deny;
            resolvedPath = relativePath;
            foreach (_IwodSSHDComEvents sink in _connectionPoint.Sinks)
                sink.SftpListDir(user, relativePath, ref resolvedPath, ref action);
            return action;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IwodSSHDComEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            ppCP = _connectionPoint;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public event _IwodSSHDComEvents_ConnectingEventHandler Connecting
        {
            add { _events.Connecting += value; }
            remove { _events.Connecting -= value; }
        }

        public event _IwodSSHDComEvents_LoginPasswordEventHandler LoginPassword
        {
            add { _events.LoginPassword += value; }
            remove { _events.LoginPassword -= value; }
        }

        public event _IwodSSHDComEvents_DisconnectedEventHandler Disconnected
        {
            add { _events.Disconnected += value; }
            remove { _events.Disconnected -= value; }
        }

        public event _IwodSSHDComEvents_StateChangedEventHandler StateChanged
        {
            add { _events.StateChanged += value; }
            remove { _events.StateChanged -= value; }
        }

        public event _IwodSSHDComEvents_ReceivedEventHandler Received
        {
            add { _events.Received += value; }
            remove { _events.Received -= value; }
        }

        public event _IwodSSHDComEvents_ServiceRequestEventHandler ServiceRequest
        {
            add { _events.ServiceRequest += value; }
            remove { _events.ServiceRequest -= value; }
        }

        public event _IwodSSHDComEvents_ServiceStartEventHandler ServiceStart
        {
            add { _events.ServiceStart += value; }
            remove { _events.ServiceStart -= value; }
        }

        public event _IwodSSHDComEvents_SftpListDirEventHandler SftpListDir
        {
            add { _events.SftpListDir += value; }
            remove { _events.SftpListDir -= value; }
        }

        public event _IwodSSHDComEvents_SftpDownloadFileEventHandler SftpDownloadFile
        {
            add { _events.SftpDownloadFile += value; }
            remove { _events.SftpDownloadFile -= value; }
        }

        public event _IwodSSHDComEvents_SftpUploadFileEventHandler SftpUploadFile
        {
            add { _events.SftpUploadFile += value; }
            remove { _events.SftpUploadFile -= value; }
        }

        public event _IwodSSHDComEvents_SftpRemoveDirEventHandler SftpRemoveDir
        {
            add { _events.SftpRemoveDir += value; }
            remove { _events.SftpRemoveDir -= value; }
        }

        public event _IwodSSHDComEvents_SftpDeleteFileEventHandler SftpDeleteFile
        {
            add { _events.SftpDeleteFile += value; }
            remove { _events.SftpDeleteFile -= value; }
        }

        public event _IwodSSHDComEvents_SftpMakeDirEventHandler SftpMakeDir
        {
            add { _events.SftpMakeDir += value; }
            remove { _events.SftpMakeDir -= value; }
        }

        public event _IwodSSHDComEvents_SftpRenameEventHandler SftpRename
        {
            add { _events.SftpRename += value; }
            remove { _events.SftpRename -= value; }
        }

        public event _IwodSSHDComEvents_PortBindRequestEventHandler PortBindRequest
        {
            add { _events.PortBindRequest += value; }
            remove { _events.PortBindRequest -= value; }
        }

        public event _IwodSSHDComEvents_PortForwardRequestEventHandler PortForwardRequest
        {
            add { _events.PortForwardRequest += value; }
            remove { _events.PortForwardRequest -= value; }
        }

        public event _IwodSSHDComEvents_PortForwardConnectEventHandler PortForwardConnect
        {
            add { _events.PortForwardConnect += value; }
            remove { _events.PortForwardConnect -= value; }
        }

        public event _IwodSSHDComEvents_LoginPubkeyEventHandler LoginPubkey
        {
            add { _events.LoginPubkey += value; }
            remove { _events.LoginPubkey -= value; }
        }

        public event _IwodSSHDComEvents_CryptoInformationEventHandler CryptoInformation
        {
            add { _events.CryptoInformation += value; }
            remove { _events.CryptoInformation -= value; }
        }

        public event _IwodSSHDComEvents_PortForwardDisconnectEventHandler PortForwardDisconnect
        {
            add { _events.PortForwardDisconnect += value; }
            remove { _events.PortForwardDisconnect -= value; }
        }

        public event _IwodSSHDComEvents_SftpListDirDataEventHandler SftpListDirData
        {
            add { _events.SftpListDirData += value; }
            remove { _events.SftpListDirData -= value; }
        }

        public event _IwodSSHDComEvents_SftpFileTransferDataEventHandler SftpFileTransferData
        {
            add { _events.SftpFileTransferData += value; }
            remove { _events.SftpFileTransferData -= value; }
        }

        public event _IwodSSHDComEvents_LoginGSSAPIEventHandler LoginGSSAPI
        {
            add { _events.LoginGSSAPI += value; }
            remove { _events.LoginGSSAPI -= value; }
        }

        public event _IwodSSHDComEvents_SftpProgressEventHandler SftpProgress
        {
            add { _events.SftpProgress += value; }
            remove { _events.SftpProgress -= value; }
        }

    }

    /// <summary>
    /// The one connection point: keeps the advised sinks by cookie.
    /// </summary>
    internal class EventsConnectionPoint : IConnectionPoint
    {
        private readonly SortedDictionary<int, _IwodSSHDComEvents> _sinks = new SortedDictionary<int, _IwodSSHDComEvents>();
        private readonly IConnectionPointContainer _container;
        private int _nextCookie = 1;

        public EventsConnectionPoint(IConnectionPointContainer container)
        {
            _container = container;
        }

        public _IwodSSHDComEvents[] Sinks
        {
            get { return new List<_IwodSSHDComEvents>(_sinks.Values).ToArray(); }
        }

        /// <summary>
        /// A sink that does not implement _IwodSSHDComEvents fails the cast here with
        /// InvalidCastException, where a COM connection point returns CONNECT_E_CANNOTCONNECT for
        /// it and adds nothing.
        /// </summary>
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = _nextCookie++;
            _sinks.Add(pdwCookie, (_IwodSSHDComEvents)pUnkSink);
        }

        /// <summary>
        /// A cookie that names no advised sink is ignored here, where a COM connection point
        /// returns CONNECT_E_NOCONNECTION for it.
        /// </summary>
        public void Unadvise(int dwCookie)
        {
            _sinks.Remove(dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IwodSSHDComEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = _container;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A connected client as the component hands it to the event handlers; what is sent to it is
    /// kept in Sent, and it has nothing to receive.
    /// </summary>
    public class SSHUserStandIn : SSHUser
    {
        public SSHUserStandIn()
        {
            Sent = new StringBuilder();
            Connected = true;
        }

        public bool Connected { get; private set; }

        public StringBuilder Sent { get; private set; }

        public void Disconnect()
        {
            Connected = false;
        }

        public void Send(string Text, object ServiceIndex)
        {
            Sent.Append(Text);
        }

        public void SendData(object Data, object ServiceIndex)
        {
            Sent.Append(Encoding.UTF8.GetString((byte[])Data));
        }

        public string Receive(object ServiceIndex, object Count)
        {
            return String.Empty;
        }

        public object ReceiveData(object ServiceIndex, object Count)
        {
            return new byte[0];
        }
    }
}
