namespace ValteMex.Sftp.Shared
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unknown is zero, so a default-initialised value reads as Unknown rather than as a protocol.
    /// </summary>
    [Guid("BFCBEC1D-3FDF-4ca7-A191-F486F4A01904")]
    [ComVisible(true)]
    public enum SessionType
    {
        /// <summary>
        /// The session was attempted unsuccesfully or was already closed at the time
        /// the log message was received.
        /// </summary>
        Unknown = 0,
        Scp = 1,
        Sftp = 2,
    }
}
