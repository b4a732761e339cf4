/*
 * Declares the managed bindings to a native SSH server component that is reached through COM. It
 * defines an IDispatch event interface whose methods the component calls back, delegate types that
 * mirror those callbacks, creatable coclasses for key pairs, the user collection and a single
 * user, and the enums passed across the boundary. The runtime supplies every method body marked
 * InternalCall and forwards each call to the COM object, so no member here holds managed logic.
 * Most events carry an SSHUser plus ref parameters, so a handler can write a decision or a
 * rewritten value back to the component before the callback returns.
 */
namespace wodSSHDComLIB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface is IDispatch-only, so each callback is invoked by its DispId and not by its
    /// position. Declaration order is therefore free, but every DispId and parameter list must
    /// match the component's type library exactly.
    /// </summary>
    [Guid("221A3E44-2F0F-4302-83B2-DC3AAA3C0372"), TypeLibType(TypeLibTypeFlags.FDispatchable), System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _IwodSSHDComEvents
    {
        /// <summary>
        /// Action is passed by reference, so the component reads back whatever SSHActions value the
        /// handler leaves in it. If the handler does not assign it, the value that came in goes
        /// back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Connecting([MarshalAs(UnmanagedType.Interface)] SSHUser User, ref SSHActions Action);
        /// <summary>
        /// ServiceIndex and BytesCount are plain ints passed by value, so a handler can only
        /// observe this event, not alter it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void Received([MarshalAs(UnmanagedType.Interface)] SSHUser User, int ServiceIndex, int BytesCount);
        /// <summary>
        /// BindIP and BindPort are ref as well as Action, so the values the handler leaves in all
        /// three travel back to the component.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PortBindRequest([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] ref string BindIP, ref int BindPort, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(16)]
        void PortForwardRequest([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] ref string RemoteHost, ref int RemotePort, ref SSHActions Action);
        /// <summary>
        /// Unlike PortForwardRequest, RemoteHost and RemotePort are by value here, so only Action
        /// can be changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(17)]
        void PortForwardConnect([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RemoteHost, int RemotePort, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        void PortForwardDisconnect([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RemoteName, int RemotePort);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Disconnected([MarshalAs(UnmanagedType.Interface)] SSHUser User);
        /// <summary>
        /// Both states arrive as SSHStates, whose numeric values come from that enum's declaration
        /// order.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void StateChanged([MarshalAs(UnmanagedType.Interface)] SSHUser User, SSHStates NewState, SSHStates OldState);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoginPassword([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Login, [MarshalAs(UnmanagedType.BStr)] string Password, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(18)]
        void LoginPubkey([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Login, [MarshalAs(UnmanagedType.BStr)] string PublicKey, ref SSHActions Action);
        /// <summary>
        /// Accept is a ref bool rather than an SSHActions value, and all five strings are input
        /// only.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(19)]
        void CryptoInformation([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Protocol, [MarshalAs(UnmanagedType.BStr)] string RemoteName, [MarshalAs(UnmanagedType.BStr)] string SCcipher, [MarshalAs(UnmanagedType.BStr)] string CScipher, [MarshalAs(UnmanagedType.BStr)] string Keys, ref bool Accept);
        /// <summary>
        /// ServiceType and ServicePath are ref, so the handler can replace the service kind and
        /// path as well as the action. ServiceStart receives its type and name by value only.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        void ServiceRequest([MarshalAs(UnmanagedType.Interface)] SSHUser User, int ServiceIndex, ref SSHServiceTypes ServiceType, [MarshalAs(UnmanagedType.BStr)] ref string ServicePath, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void ServiceStart([MarshalAs(UnmanagedType.Interface)] SSHUser User, int ServiceIndex, SSHServiceTypes ServiceType, [MarshalAs(UnmanagedType.BStr)] string ServiceName);
        /// <summary>
        /// DispId 0x18 is 24. If each Lo/Hi pair holds the low and high 32 bits, combine them as
        /// ((long)Hi &lt;&lt; 32) | (uint)Lo; for example, Hi = 1 and Lo = 0 give 4294967296. The
        /// uint cast keeps a Lo above 2^31 from sign-extending.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SftpProgress([MarshalAs(UnmanagedType.Interface)] SSHUser User, int PositionLo, int PositionHi, int TotalLo, int TotalHi);
        /// <summary>
        /// The Sftp path callbacks with DispIds 8 to 13 share one shape: RelativePath comes in by
        /// value, and the string the handler leaves in ResolvedPath goes back with Action.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        void SftpListDir([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        void SftpDownloadFile([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        void SftpUploadFile([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void SftpRemoveDir([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        void SftpDeleteFile([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        void SftpMakeDir([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, ref SSHActions Action);
        /// <summary>
        /// SftpRename also takes NewName by ref, so the handler can rewrite the target name as
        /// well.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        void SftpRename([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RelativePath, [MarshalAs(UnmanagedType.BStr)] ref string ResolvedPath, [MarshalAs(UnmanagedType.BStr)] ref string NewName, ref SSHActions Action);
        /// <summary>
        /// DispId 0x15 is 21. DirData is an [In, Out] ref Array, so the handler can fill or replace
        /// the array and the component receives the result. NamesOnly is input only.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SftpListDirData([MarshalAs(UnmanagedType.Interface)] SSHUser User, [In, Out] ref Array DirData, bool NamesOnly);
        /// <summary>
        /// DispId 0x16 is 22. FileData uses the same in-and-out array passing as SftpListDirData.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SftpFileTransferData([MarshalAs(UnmanagedType.Interface)] SSHUser User, [In, Out] ref Array FileData);
        /// <summary>
        /// DispId 0x17 is 23.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoginGSSAPI([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Login, [MarshalAs(UnmanagedType.BStr)] string TokenData, ref SSHActions Action);
    }

    /// <summary>
    /// Each delegate repeats the parameters and marshalling of the event method with the same name
    /// suffix, so a handler bound through it gets the same ref parameters. ComVisible(false) keeps
    /// these types hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_ConnectingEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, ref SSHActions Action);

    /// <summary>
    /// Accept is by ref here too, so a handler's assignment reaches the event's caller.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_CryptoInformationEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Protocol, [MarshalAs(UnmanagedType.BStr)] string RemoteName, [MarshalAs(UnmanagedType.BStr)] string SCcipher, [MarshalAs(UnmanagedType.BStr)] string CScipher, [MarshalAs(UnmanagedType.BStr)] string Keys, ref bool Accept);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_DisconnectedEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_LoginGSSAPIEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Login, [MarshalAs(UnmanagedType.BStr)] string TokenData, ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_LoginPasswordEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Login, [MarshalAs(UnmanagedType.BStr)] string Password, ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_LoginPubkeyEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string Login, [MarshalAs(UnmanagedType.BStr)] string PublicKey, ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_PortBindRequestEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] ref string BindIP, ref int BindPort, ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_PortForwardConnectEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RemoteHost, int RemotePort, ref SSHActions Action);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_PortForwardDisconnectEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] string RemoteName, int RemotePort);

    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_PortForwardRequestEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, [MarshalAs(UnmanagedType.BStr)] ref string RemoteHost, ref int RemotePort, ref SSHActions Action);

    /// <summary>
    /// This delegate has no ref parameters, matching the observe-only Received event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IwodSSHDComEvents_ReceivedEventHandler([MarshalAs(UnmanagedType.Interface)] SSHUser User, int ServiceIndex, int BytesCount);

    /// <summary>
    /// ComImport with FCanCreate lets `new SSHKeyPairClass()` create the COM object by this Guid.
    /// ClassInterfaceType.None generates no class interface, so calls go through the listed
    /// interfaces.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("AAC2875A-EAE5-47A0-B98A-7CABD2A95AEC"), ClassInterface(ClassInterfaceType.None)]
    public class SSHKeyPairClass : ISSHKeyPair, SSHKeyPair
    {
        /// <summary>
        /// SpecialName get_ and set_ methods that take a parameter are the accessors of indexed COM
        /// properties, keyed here by SSHKeyTypes. BitCount comes back as a 16-bit short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2), SpecialName]
        public virtual extern short get_BitCount(SSHKeyTypes KeyType);
        /// <summary>
        /// DigestType and the returned fingerprint are both marshalled as VARIANTs, so the result's
        /// runtime type is whatever the component returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_FingerPrintData(SSHKeyTypes KeyType, [MarshalAs(UnmanagedType.Struct), In, Optional] object DigestType);
        /// <summary>
        /// BitCount is an optional VARIANT rather than a short, unlike the value get_BitCount
        /// returns.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Generate(SSHKeyTypes KeyType, [MarshalAs(UnmanagedType.Struct), In, Optional] object BitCount);
        /// <summary>
        /// Load takes no key type, while Save needs one to choose which key to write.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.BStr)] string Filename, [MarshalAs(UnmanagedType.Struct), In, Optional] object Password);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Save(SSHKeyTypes KeyType, [MarshalAs(UnmanagedType.BStr)] string Filename, [MarshalAs(UnmanagedType.Struct), In, Optional] object Password);
        /// <summary>
        /// get_PrivateKey and set_PrivateKey share DispId 7 because a COM property's get and put
        /// use one DISPID. PrivateKeyData does the same at DispId 9.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PrivateKey(SSHKeyTypes KeyType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7), SpecialName]
        public virtual extern void set_PrivateKey(SSHKeyTypes KeyType, [MarshalAs(UnmanagedType.BStr), In] string pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PublicKey(SSHKeyTypes KeyType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9), SpecialName]
        public virtual extern Array get_PrivateKeyData(SSHKeyTypes KeyType);
        /// <summary>
        /// The setter takes the array by ref with In and Out, so the component may also write to
        /// the caller's variable.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void set_PrivateKeyData(SSHKeyTypes KeyType, [In, Out] ref Array ret);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10), SpecialName]
        public virtual extern Array get_PublicKeyData(SSHKeyTypes KeyType);
        /// <summary>
        /// PublicKeyOpenSSH and PublicKeySSH are separate string properties, at DispIds 11 and 12.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PublicKeyOpenSSH(SSHKeyTypes Type);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_PublicKeySSH(SSHKeyTypes Type);
    }

    /// <summary>
    /// The implicit values RSAkey = 0 and DSAkey = 1 are what cross the COM boundary, so members
    /// must not be reordered or inserted.
    /// </summary>
    public enum SSHKeyTypes
    {
        RSAkey,
        DSAkey
    }

    /// <summary>
    /// Values run from stNone = 0 to stSCP = 5, and ServiceRequest can overwrite one of them.
    /// </summary>
    public enum SSHServiceTypes
    {
        stNone,
        stShell,
        stExecute,
        stSubsystem,
        stPortForwarding,
        stSCP
    }

    /// <summary>
    /// Values run from Disconnected = 0 to Receiving = 5. They must keep this order to match the
    /// NewState and OldState values in StateChanged.
    /// </summary>
    public enum SSHStates
    {
        Disconnected,
        Connecting,
        Negotiating,
        Connected,
        Sending,
        Receiving
    }

    /// <summary>
    /// get_Item uses DispId 0, the default member, so late-bound clients can index the collection
    /// directly. Index is a short, so indexes above 32767 cannot be passed.
    /// </summary>
    [ComImport, Guid("A37E1515-4E65-4430-909E-5E2C5389D3E8"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SSHUsersClass : ISSHUsers, SSHUsers
    {
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SSHUser get_Item([In] short Index);
    }

    /// <summary>
    /// NoEmulation = 0, VT100Emulation = 1 and CommandLineEmulation = 2, by declaration order.
    /// </summary>
    public enum TerminalEmulationsEnum
    {
        NoEmulation,
        VT100Emulation,
        CommandLineEmulation
    }

    /// <summary>
    /// The events deliver this user type, and its methods act on the COM object behind that user.
    /// </summary>
    [ComImport, Guid("9B40B247-716E-4565-8EFC-5B552C9AB45A"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SSHUserClass : ISSHUser, SSHUser
    {
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        /// <summary>
        /// Send takes a BSTR, while SendData takes any VARIANT. In both, ServiceIndex is optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Send([MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.Struct), In, Optional] object ServiceIndex);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData([MarshalAs(UnmanagedType.Struct)] object Data, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ServiceIndex);
        /// <summary>
        /// Receive returns a BSTR, while ReceiveData returns a VARIANT. ServiceIndex and Count are
        /// both optional VARIANTs.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Receive([MarshalAs(UnmanagedType.Struct), In, Optional] object ServiceIndex, [MarshalAs(UnmanagedType.Struct), In, Optional] object Count);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ReceiveData([MarshalAs(UnmanagedType.Struct), In, Optional] object ServiceIndex, [MarshalAs(UnmanagedType.Struct), In, Optional] object Count);
    }
}
