/*
 * Declares the managed side of a COM SSH server component. It has delegate types for the callbacks
 * the component raises and a wrapper class whose methods and events the runtime forwards to the
 * COM object. A program creates wodSSHDComClass, attaches handlers to its events and calls Start,
 * Stop or Pause. Many callbacks take ref parameters, so a handler answers the server by assigning
 * to them, for example a resolved path or the action to take. The marshaler copies those values
 * back when the handler returns.
 */
namespace wodSSHDComLIB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of what COM sees, so they exist only for
    /// managed subscribers. ServiceType, ServicePath and Action are in/out, so a handler can change
    /// the requested service and its path, and the caller reads back whatever the handler assigned.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_ServiceRequestEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [In] int ServiceIndex, [In, Out] ref SSHServiceTypes ServiceType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ServicePath, [In, Out] ref SSHActions Action);

    /// <summary>
    /// All four parameters are input only, so this handler can observe the service that is starting
    /// but cannot change it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_ServiceStartEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [In] int ServiceIndex, [In] SSHServiceTypes ServiceType, [MarshalAs(UnmanagedType.BStr)] [In] string ServiceName);

    /// <summary>
    /// The Sftp path events share one shape. RelativePath is read-only input, while ResolvedPath (a
    /// BSTR) and Action are in/out, so the handler may overwrite either before returning.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpDeleteFileEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out] ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpDownloadFileEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out] ref SSHActions Action);

    /// <summary>
    /// FileData is passed by reference as an Array, so the handler may modify or replace the buffer
    /// and the resulting array is marshaled back to the caller.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpFileTransferDataEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [Out, In] ref Array FileData);

    /// <summary>
    /// DirData works the same way as FileData and may be filled or replaced by the handler, while
    /// NamesOnly is input only.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpListDirDataEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [Out, In] ref Array DirData, [In] bool NamesOnly);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpListDirEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out] ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpMakeDirEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out] ref SSHActions Action);

    /// <summary>
    /// Position and total each arrive as a pair of 32-bit ints labelled Lo and Hi rather than as a
    /// single 64-bit value.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpProgressEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [In] int PositionLo, [In] int PositionHi, [In] int TotalLo, [In] int TotalHi);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpRemoveDirEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out] ref SSHActions Action);

    /// <summary>
    /// Rename adds NewName as a further in/out BSTR beside ResolvedPath, so a handler may change
    /// both the source path and the target name.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpRenameEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string NewName, [In, Out] ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_SftpUploadFileEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [MarshalAs(UnmanagedType.BStr)] [In] string RelativePath, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [In, Out] ref SSHActions Action);

    /// <summary>
    /// Both states are input only, so this handler sees the transition but cannot alter it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_StateChangedEventHandler([MarshalAs(UnmanagedType.Interface)] [In] SSHUser User, [In] SSHStates NewState, [In] SSHStates OldState);

    /// <summary>
    /// ComImport with this Guid makes constructing the class create the registered COM object.
    /// ComSourceInterfaces names the event interface whose connection points back the events below,
    /// and its string ends in the double null that the attribute's list format expects.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B1ACEA20-274F-4DE0-AEC6-BBD3DD88D0E0")]
    [ComSourceInterfaces("wodSSHDComLIB._IwodSSHDComEvents\0\0")]
    public class wodSSHDComClass : IwodSSHDCom, wodSSHDCom, _IwodSSHDComEvents_Event
    {
        /// <summary>
        /// Port is optional and marshaled as a VARIANT, so a call without it passes a
        /// missing-argument value rather than a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Start([In, Optional, MarshalAs(UnmanagedType.Struct)] object Port);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        /// <summary>
        /// DispId -552 is the standard COM dispatch id for an About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void About();
        /// <summary>
        /// The state text comes back from COM as a BSTR and is converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string StateText(SSHStates StateID);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();
        /// <summary>
        /// The runtime wires each extern event: adding a handler connects it to the COM event
        /// source, and removing it disconnects it.
        /// </summary>
        public virtual extern event _IwodSSHDComEvents_ConnectingEventHandler Connecting;
        public virtual extern event _IwodSSHDComEvents_LoginPasswordEventHandler LoginPassword;
        public virtual extern event _IwodSSHDComEvents_DisconnectedEventHandler Disconnected;
        public virtual extern event _IwodSSHDComEvents_StateChangedEventHandler StateChanged;
        public virtual extern event _IwodSSHDComEvents_ReceivedEventHandler Received;
        public virtual extern event _IwodSSHDComEvents_ServiceRequestEventHandler ServiceRequest;
        public virtual extern event _IwodSSHDComEvents_ServiceStartEventHandler ServiceStart;
        public virtual extern event _IwodSSHDComEvents_SftpListDirEventHandler SftpListDir;
        public virtual extern event _IwodSSHDComEvents_SftpDownloadFileEventHandler SftpDownloadFile;
        public virtual extern event _IwodSSHDComEvents_SftpUploadFileEventHandler SftpUploadFile;
        public virtual extern event _IwodSSHDComEvents_SftpRemoveDirEventHandler SftpRemoveDir;
        public virtual extern event _IwodSSHDComEvents_SftpDeleteFileEventHandler SftpDeleteFile;
        public virtual extern event _IwodSSHDComEvents_SftpMakeDirEventHandler SftpMakeDir;
        public virtual extern event _IwodSSHDComEvents_SftpRenameEventHandler SftpRename;
        public virtual extern event _IwodSSHDComEvents_PortBindRequestEventHandler PortBindRequest;
        public virtual extern event _IwodSSHDComEvents_PortForwardRequestEventHandler PortForwardRequest;
        public virtual extern event _IwodSSHDComEvents_PortForwardConnectEventHandler PortForwardConnect;
        public virtual extern event _IwodSSHDComEvents_LoginPubkeyEventHandler LoginPubkey;
        public virtual extern event _IwodSSHDComEvents_CryptoInformationEventHandler CryptoInformation;
        public virtual extern event _IwodSSHDComEvents_PortForwardDisconnectEventHandler PortForwardDisconnect;
        public virtual extern event _IwodSSHDComEvents_SftpListDirDataEventHandler SftpListDirData;
        public virtual extern event _IwodSSHDComEvents_SftpFileTransferDataEventHandler SftpFileTransferData;
        public virtual extern event _IwodSSHDComEvents_LoginGSSAPIEventHandler LoginGSSAPI;
        public virtual extern event _IwodSSHDComEvents_SftpProgressEventHandler SftpProgress;
    }
}
