namespace ValteMex.Sftp.Shared
{
    using System;

    /// <summary>
    /// Handles a log message sent by the server.
    /// </summary>
    public delegate void LogMessageHandler(
        DateTime stamp,
        LogMessageType msgType,
        SessionType sessionType,
        String message);
}
