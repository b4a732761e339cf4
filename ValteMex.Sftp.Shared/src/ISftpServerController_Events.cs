/*
 * COM dispatch event interface that delivers log messages and settings-reload notifications to COM
 * clients under dispatch ids 0 and 1.
 */
namespace ValteMex.Sftp.Shared
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("90E725D9-07F6-4587-8695-6EECE225F81B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISftpServerController_Events
    {
        [DispId(0)]
        void LogMessage(LogMessageType msgType, SessionType sessionType, String message);

        [DispId(1)]
        void SettingsReloaded(DateTime reloadTime);
    }
}
