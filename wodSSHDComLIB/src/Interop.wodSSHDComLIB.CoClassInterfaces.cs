/*
 * Declares the COM-imported interfaces that .NET code uses to create the SSH server component and
 * its user, user list and key pair objects, along with the event interface the server raises. Each
 * coclass interface adds no members of its own and inherits everything from its I-prefixed
 * interface. The server interface also inherits _IwodSSHDComEvents_Event, so one reference serves
 * both for calls and for event subscriptions.
 */
namespace wodSSHDComLIB
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each carries the Guid of the interface it stands for, and CoClass names
    /// the class that "new" creates.
    /// </summary>
    [ComImport, Guid("4ADFBDD2-27D8-413F-907D-C33DFC24A09B"), CoClass(typeof(wodSSHDComClass))]
    public interface wodSSHDCom : IwodSSHDCom, _IwodSSHDComEvents_Event
    {
    }

    /// <summary>
    /// new SSHUser() builds an SSHUserClass and returns it typed as this interface; SSHUsers and
    /// SSHKeyPair below work the same way.
    /// </summary>
    [ComImport, Guid("51732A8D-F34E-4396-BE27-506ED89765B4"), CoClass(typeof(SSHUserClass))]
    public interface SSHUser : ISSHUser
    {
    }

    [ComImport, Guid("388F9A64-FBC8-480D-A81F-A470CD36732D"), CoClass(typeof(SSHUsersClass))]
    public interface SSHUsers : ISSHUsers
    {
    }

    [ComImport, Guid("67E6EF70-CA03-4950-B08A-0AA2FF1B5572"), CoClass(typeof(SSHKeyPairClass))]
    public interface SSHKeyPair : ISSHKeyPair
    {
    }

    /// <summary>
    /// Source interface: the runtime finds the event provider through ComEventInterface.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_IwodSSHDComEvents), typeof(_IwodSSHDComEvents_EventProvider))]
    public interface _IwodSSHDComEvents_Event
    {
        /// <summary>
        /// Each event has its own delegate type. Subscribing through this interface runs the
        /// matching accessor of _IwodSSHDComEvents_EventProvider. ComVisible(false) keeps this
        /// interface out of anything exported to COM.
        /// </summary>
        event _IwodSSHDComEvents_ConnectingEventHandler Connecting;
        event _IwodSSHDComEvents_LoginPasswordEventHandler LoginPassword;
        event _IwodSSHDComEvents_DisconnectedEventHandler Disconnected;
        event _IwodSSHDComEvents_StateChangedEventHandler StateChanged;
        event _IwodSSHDComEvents_ReceivedEventHandler Received;
        event _IwodSSHDComEvents_ServiceRequestEventHandler ServiceRequest;
        event _IwodSSHDComEvents_ServiceStartEventHandler ServiceStart;
        event _IwodSSHDComEvents_SftpListDirEventHandler SftpListDir;
        event _IwodSSHDComEvents_SftpDownloadFileEventHandler SftpDownloadFile;
        event _IwodSSHDComEvents_SftpUploadFileEventHandler SftpUploadFile;
        event _IwodSSHDComEvents_SftpRemoveDirEventHandler SftpRemoveDir;
        event _IwodSSHDComEvents_SftpDeleteFileEventHandler SftpDeleteFile;
        event _IwodSSHDComEvents_SftpMakeDirEventHandler SftpMakeDir;
        event _IwodSSHDComEvents_SftpRenameEventHandler SftpRename;
        event _IwodSSHDComEvents_PortBindRequestEventHandler PortBindRequest;
        event _IwodSSHDComEvents_PortForwardRequestEventHandler PortForwardRequest;
        event _IwodSSHDComEvents_PortForwardConnectEventHandler PortForwardConnect;
        event _IwodSSHDComEvents_LoginPubkeyEventHandler LoginPubkey;
        event _IwodSSHDComEvents_CryptoInformationEventHandler CryptoInformation;
        event _IwodSSHDComEvents_PortForwardDisconnectEventHandler PortForwardDisconnect;
        event _IwodSSHDComEvents_SftpListDirDataEventHandler SftpListDirData;
        event _IwodSSHDComEvents_SftpFileTransferDataEventHandler SftpFileTransferData;
        event _IwodSSHDComEvents_LoginGSSAPIEventHandler LoginGSSAPI;
        event _IwodSSHDComEvents_SftpProgressEventHandler SftpProgress;
    }
}
