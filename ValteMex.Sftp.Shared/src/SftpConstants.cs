/*
 * Fixed names, file locations, port numbers and timing values shared by the server's components
 * and exposed to COM; only GetFullPathToSettings computes anything.
 */
namespace ValteMex.Sftp.Shared
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    [Guid("76E721F8-579D-45fd-8F2C-DD9E6EF6F40F")]
    [ComVisible(true)]
    public static class SftpConstants
    {
        public const string SETTINGS_FILENAME = "sftp_cfg.xml";
        public const string PRIVATE_KEY_FILENAME = "sftp.rsa";

        public static string SERVER_NAME
        {
            get
            {
                return "ValteMex SFTP Server";
            }
        }

        public const string SERVER_DISPLAY_NAME = "ValteMex SFTP/SCP Server";

        public const string SERVER_DESC = "Provides SFTP and SCP services.";

        public const string SERVICE_EXE_NAME = "ValteMexSftpServer.exe";

        /// <summary>
        /// Settings live under CommonApplicationData in a "ValteMex" folder, shared by all users.
        /// </summary>
        public static string GetFullPathToSettings()
        {
            // CommonApplicationData is machine-wide rather than per-user, so every account
            // resolves the same file; with that folder at C:\ProgramData the result is
            // C:\ProgramData\ValteMex\sftp_cfg.xml. Nothing here checks that the folder or file
            // exists.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            folder = Path.Combine(folder, "ValteMex");

            return Path.Combine(folder, SETTINGS_FILENAME);
        }

        /// <summary>
        /// Ten consecutive port numbers, 27042 through 27051.
        /// </summary>
        public static readonly UInt16[] CHANNEL_NUMS = new UInt16[]
        {
            27042, 27043, 27044, 27045, 27046, 27047, 27048, 27049, 27050, 27051,
        };

        public const Double SETTINGS_RELOAD_WAIT = 10000;

        public static readonly TimeSpan WATCHDOG_INTERVAL = TimeSpan.FromSeconds(5);
    }
}
