/*
 * Declares the COM contract through which .NET code drives an SSH server object: the enums it
 * exchanges, the key-pair, per-user and user-collection interfaces, the server's own control
 * interface and a notification interface whose methods receive the server and the user concerned.
 * Control flows one way through IwodSSHDCom (Start, Pause, Stop) and ISSHUser (Send, Receive,
 * Disconnect). The other way it flows through IwodSSHDNotify, whose ref parameters carry an answer
 * back to the caller, most often an SSHActions value. None of these interfaces has a managed body:
 * every call goes to a COM object through the runtime's interop layer, so the declarations must
 * match the type library's layout exactly.
 */
namespace wodSSHDComLIB
{
    /// <summary>
    /// Picks the client authentication method, with authPassword, authPubkey and authGSSAPI
    /// mirroring the LoginPassword, LoginPubkey and LoginGSSAPI methods of IwodSSHDNotify.
    /// </summary>
    public enum AuthenticationsEnum
    {
        authBoth = 0,
        /// <summary>
        /// authBoth and authAny share the value 0, so they are the same value at runtime: a stored
        /// 0 keeps no trace of which name was written, and Enum.ToString may print either one.
        /// </summary>
        authAny = 0,
        authPassword = 1,
        authPubkey = 2,
        /// <summary>
        /// Values 3 and 4 have no name here, yet C# still lets any int be cast to this enum, so
        /// Enum.IsDefined is the way to reject an unnamed value.
        /// </summary>
        authGSSAPI = 5,
    }

    /// <summary>
    /// Members 1 to 15 follow the SSH protocol's disconnect reason codes in the same order, and 0
    /// lies outside that range; the numbers must stay as they are for a numeric reason to keep its
    /// meaning when cast to this enum.
    /// </summary>
    public enum ExitReasonsEnum
    {
        ReasonUnknown = 0,
        ReasonHostNotAllowedToConnect = 1,
        ReasonProtocolError = 2,
        ReasonKeyExchangeFailed = 3,
        /// <summary>
        /// Kept as a named slot so that every later member keeps its number; removing it would
        /// shift nothing by itself, but renumbering around it would break the match with the
        /// protocol codes.
        /// </summary>
        ReasonReserved = 4,
        ReasonMacError = 5,
        ReasonCompessionError = 6,
        ReasonServiceNotAvailable = 7,
        ReasonProtocolVersionNotSupported = 8,
        ReasonHostKeyNotVerifiable = 9,
        ReasonConnectionLost = 10,
        ReasonDisconnectByApplication = 11,
        ReasonTooManyConnections = 12,
        ReasonAuthCancelledByUser = 13,
        ReasonNoMoreAuthMethodsAvailable = 14,
        ReasonIllegalUserName = 15,
    }

    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that IID, and the dual
    /// flags allow calls both by vtable and by IDispatch; the vtable slots follow declaration
    /// order, so adding, removing or reordering members makes early-bound calls reach the wrong
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("67E6EF70-CA03-4950-B08A-0AA2FF1B5572")]
    public interface ISSHKeyPair
    {
        /// <summary>
        /// The get_ prefix together with SpecialName marks an accessor of a property that takes an
        /// argument, which C# cannot declare as an ordinary property; for example,
        /// get_BitCount(keyType) reads the bit count of the key of that type, returned as a 16-bit
        /// short.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        short get_BitCount(SSHKeyTypes KeyType);
        /// <summary>
        /// The return value and DigestType are VARIANTs (UnmanagedType.Struct on object); an
        /// [Optional] object parameter left out of a C# call is passed as System.Type.Missing, so
        /// the digest argument may be omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        object get_FingerPrintData(SSHKeyTypes KeyType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object DigestType);
        /// <summary>
        /// BitCount is an optional VARIANT like DigestType above, so Generate can be called with
        /// the key type alone.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Generate(SSHKeyTypes KeyType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BitCount);
        /// <summary>
        /// Password is optional; Filename crosses as a BSTR, as do all strings in this namespace
        /// that carry MarshalAs BStr.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Load([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Password);
        [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save(SSHKeyTypes KeyType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Password);
        /// <summary>
        /// get_PrivateKey and set_PrivateKey share DispId 7 because they are the read and write
        /// halves of one property; through IDispatch the two are told apart by the invoke kind
        /// (property get versus property put), not by the id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        string get_PrivateKey(SSHKeyTypes KeyType);
        [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        void set_PrivateKey(SSHKeyTypes KeyType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        [System.Runtime.InteropServices.DispId(8)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        string get_PublicKey(SSHKeyTypes KeyType);
        /// <summary>
        /// PrivateKeyData also has a getter and a setter under one DispId (9); the setter takes its
        /// array as an In/Out ref SAFEARRAY, so the reference held by the caller may point at a
        /// different array once the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        System.Array get_PrivateKeyData(SSHKeyTypes KeyType);
        [System.Runtime.InteropServices.DispId(9), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        void set_PrivateKeyData(SSHKeyTypes KeyType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array ret);
        [System.Runtime.InteropServices.DispId(10), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        System.Array get_PublicKeyData(SSHKeyTypes KeyType);
        /// <summary>
        /// Two textual forms of the public key for the given type, beside get_PublicKey above; the
        /// parameter is named Type here rather than KeyType, which matters only to callers that
        /// pass arguments by name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        string get_PublicKeyOpenSSH(SSHKeyTypes Type);
        [System.Runtime.InteropServices.DispId(12)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        string get_PublicKeySSH(SSHKeyTypes Type);
    }

    /// <summary>
    /// Per-connection interface; its DispIds begin at 8, and the DispIds, like the member order,
    /// must match the type library for late-bound and early-bound calls to reach the right method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("51732A8D-F34E-4396-BE27-506ED89765B4"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ISSHUser
    {
        [System.Runtime.InteropServices.DispId(8), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Disconnect();
        /// <summary>
        /// Send takes text as a BSTR while SendData takes a VARIANT, so binary data such as a byte
        /// array goes through SendData; ServiceIndex is optional in both, and leaving it out passes
        /// Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Send([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ServiceIndex);
        [System.Runtime.InteropServices.DispId(10), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SendData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ServiceIndex);
        /// <summary>
        /// Receive returns a BSTR and ReceiveData a VARIANT; ServiceIndex and Count are both
        /// optional, so either method can be called with no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string Receive([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ServiceIndex, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Count);
        [System.Runtime.InteropServices.DispId(12)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object ReceiveData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ServiceIndex, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Count);
    }

    /// <summary>
    /// Collection of connected users, reached only through its indexer.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("388F9A64-FBC8-480D-A81F-A470CD36732D")]
    public interface ISSHUsers
    {
        /// <summary>
        /// DispId 0 is the standard id of the default member, so late-bound clients can index the
        /// collection directly; the index is a 16-bit short, which limits it to -32768 through
        /// 32767.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        SSHUser get_Item([System.Runtime.InteropServices.In] short Index);
    }

    /// <summary>
    /// FNonExtensible adds to the dual flags the promise that the object exposes through IDispatch
    /// no names beyond those described in the type library.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("4ADFBDD2-27D8-413F-907D-C33DFC24A09B"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    public interface IwodSSHDCom
    {
        /// <summary>
        /// Port is an optional VARIANT, so Start may be called with no argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Start([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Port);
        [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop();
        /// <summary>
        /// -552 is the standard dispatch id reserved for an About box method, which is why it sits
        /// outside this interface's positive numbering.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-552), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void About();
        /// <summary>
        /// Returns a BSTR describing the given SSHStates value; the same value type arrives as
        /// NewState and OldState in IwodSSHDNotify.StateChanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string StateText(SSHStates StateID);
        /// <summary>
        /// Pause carries DispId 19 even though the other ids here stop at 3, so the id cannot be
        /// inferred from position and must be kept as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Pause();
    }

    /// <summary>
    /// Each method receives the wodSSHDCom and the SSHUser it concerns; parameters passed by ref
    /// are copied back after the call, so an implementer answers by assigning to them, for example
    /// setting Action to Deny or Allow.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("0B7B28FE-1BE1-4B3B-B289-BA783EE06F43")]
    public interface IwodSSHDNotify
    {
        /// <summary>
        /// Action is a ref SSHActions: the value left in it when the method returns is what the
        /// caller reads, and a method that never assigns it hands back the value it was given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connecting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, ref SSHActions Action);
        /// <summary>
        /// Login and Password arrive as BSTRs; the answer goes back through Action, the same ref
        /// pattern used by LoginPubkey and LoginGSSAPI below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoginPassword([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Login, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Disconnected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User);
        [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StateChanged([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, SSHStates NewState, SSHStates OldState);
        [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Received([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, int ServiceIndex, int BytesCount);
        /// <summary>
        /// Besides Action, ServiceType and ServicePath are ref as well, so the implementer may
        /// change which kind of service starts and with what path before ServiceStart reports it
        /// with those values passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ServiceRequest([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, int ServiceIndex, ref SSHServiceTypes ServiceType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ServicePath, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ServiceStart([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, int ServiceIndex, SSHServiceTypes ServiceType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServiceName);
        /// <summary>
        /// Every Sftp method from here to SftpRename takes RelativePath by value and ResolvedPath
        /// by ref, so the implementer can substitute the path on which the operation acts and allow
        /// or deny it through Action in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpListDir([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(9), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpDownloadFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(10), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpUploadFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(11), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpRemoveDir([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpDeleteFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(13), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpMakeDir([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        /// <summary>
        /// Adds NewName as a ref string, so the target name of a rename can be rewritten as well as
        /// its source path.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpRename([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RelativePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ResolvedPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string NewName, ref SSHActions Action);
        /// <summary>
        /// BindIP and BindPort are ref, so the implementer may change the address and port to bind
        /// as well as allow or deny the request.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PortBindRequest([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string BindIP, ref int BindPort, ref SSHActions Action);
        /// <summary>
        /// RemoteHost and RemotePort are ref here, so the target can be rewritten; in
        /// PortForwardConnect just below they are passed by value and can only be allowed or
        /// denied.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PortForwardRequest([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string RemoteHost, ref int RemotePort, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(17), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PortForwardConnect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteHost, int RemotePort, ref SSHActions Action);
        [System.Runtime.InteropServices.DispId(18), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoginPubkey([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Login, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PublicKey, ref SSHActions Action);
        /// <summary>
        /// Accept is a ref bool rather than an SSHActions value, so this method answers with true
        /// or false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CryptoInformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Protocol, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SCcipher, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CScipher, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Keys, ref bool Accept);
        [System.Runtime.InteropServices.DispId(20), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PortForwardDisconnect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteHost, int RemotePort);
        /// <summary>
        /// DirData is an In/Out ref SAFEARRAY, so the implementer may fill it or replace the array
        /// itself; NamesOnly arrives by value beside it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpListDirData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array DirData, bool NamesOnly);
        /// <summary>
        /// FileData follows the same In/Out ref array pattern as DirData above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpFileTransferData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array FileData);
        [System.Runtime.InteropServices.DispId(23), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoginGSSAPI([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Login, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TokenData, ref SSHActions Action);
        /// <summary>
        /// If each Lo/Hi pair holds the two 32-bit halves of a 64-bit count, rebuild it as
        /// ((long)(uint)Hi &lt;&lt; 32) | (uint)Lo; for 3221225472 bytes Hi is 0 and Lo arrives as
        /// -1073741824, and casting Lo straight to long would sign-extend it into a negative total.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SftpProgress([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] wodSSHDCom Owner, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SSHUser User, int PositionLo, int PositionHi, int TotalLo, int TotalHi);
    }

    /// <summary>
    /// 1031 and 1050 are the Windows locale identifiers for German and Croatian, so those two
    /// values could be passed to CultureInfo(int); lngEnglish is 0 rather than an English locale
    /// identifier and needs handling of its own before any such conversion.
    /// </summary>
    public enum LanguageEnum
    {
        lngEnglish = 0,
        lngGerman = 1031,
        lngCroatian = 1050,
    }

    /// <summary>
    /// MonitorAll equals OnlyUploads | OnlyDownloads (1 | 2 = 3), so a test such as (value &amp;
    /// OnlyUploads) != 0 holds for both OnlyUploads and MonitorAll; the enum has no Flags
    /// attribute, but each combination still has its own name.
    /// </summary>
    public enum MonitorTransfersEnum
    {
        MonitorNone = 0,
        OnlyUploads = 1,
        OnlyDownloads = 2,
        MonitorAll = 3,
    }

    /// <summary>
    /// Values run 0 through 4 with no gaps; the default value 0 is Raw.
    /// </summary>
    public enum ProtocolsEnum
    {
        Raw = 0,
        Telnet = 1,
        SSH1 = 2,
        SSH2 = 3,
        SSHAuto = 4,
    }

    /// <summary>
    /// Deny is 0, so default(SSHActions), and so any field or variable of this type left
    /// uninitialised, means Deny.
    /// </summary>
    public enum SSHActions
    {
        Deny = 0,
        Allow = 1,
    }

    /// <summary>
    /// encAny is 0 and therefore the default; the named ciphers run from 1 to 8.
    /// </summary>
    public enum SSHEncryptions
    {
        encAny = 0,
        encDES = 1,
        enc3DES = 2,
        encAES = 3,
        encBLOWFISH = 4,
        encAES128 = 5,
        encAES192 = 6,
        encAES256 = 7,
        encCAST128 = 8,
        /// <summary>
        /// encNone is 99, far from the other values, so a check for a real cipher cannot be written
        /// as a range test such as value &lt;= encCAST128 without treating encNone on its own.
        /// </summary>
        encNone = 99,
    }

}
