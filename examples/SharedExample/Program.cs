/*
 * Runs a full life cycle of the server through SftpServerController: install and start, push
 * settings with two users, read them back, then stop and uninstall. Two ManualResetEvents connect
 * the controller's events to the main thread, which waits on them with timeouts. The first log
 * message is taken as the sign that the server is up, and SettingsReloaded as the sign that the
 * new settings took effect.
 */
using System;
using System.Threading;
using ValteMex.Sftp.Shared;

namespace SharedExample
{
    /// <summary>
    /// Uses ValteMex.Sftp.Shared as a caller would: installs and starts the server, writes its
    /// settings and users, reads them back, then stops and uninstalls it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var controller = new SftpServerController();
            var started = new ManualResetEvent(false);
            var reloaded = new ManualResetEvent(false);
            // Every log message sets started, so the first one to arrive releases the wait below.
            controller.LogMessage += (stamp, type, session, message) =>
            {
                Console.WriteLine("log: {0:T} {1} {2}: {3}", stamp, type, session, message);
                started.Set();
            };
            controller.SettingsReloaded += stamp => reloaded.Set();

            // Arguments are evaluated left to right, so Install always runs before Start.
            Console.WriteLine("Install: {0}, Start: {1}", controller.Install(), controller.Start());
            // WaitOne returns false if no log message arrives within 20 seconds.
            Console.WriteLine("Running: {0}, first log message: {1}", controller.IsRunning, started.WaitOne(20000));

            var users = new SftpUsers();
            users.Add("alice", "alice-secret");
            users.Add("bob", "bob-secret");
            var settings = new SftpServerSettings();
            // These are the IPv4 and IPv6 loopback addresses, so the server listens on this
            // machine only.
            settings.BindingAddresses = new[] { "127.0.0.1", "::1" };
            settings.RootDirectory = "/srv/sftp";
            settings.PortNumber = 2222;
            // The flags are combined with OR, so every operation not named here is excluded.
            settings.AllowedOps = AllowedOperationFlags.DownloadFile | AllowedOperationFlags.ListDir | AllowedOperationFlags.UploadFile;
            settings.Users = users;
            controller.SetSettings(settings);
            // This waits up to 30 seconds for the server to report that it has reloaded the
            // settings.
            Console.WriteLine("SettingsReloaded: {0}", reloaded.WaitOne(30000));

            SftpServerSettings read = controller.GetSettings();
            Console.WriteLine("BindingAddresses: {0}", String.Join(", ", read.BindingAddresses));
            Console.WriteLine("PortNumber: {0}, RootDirectory: {1}, AllowedOps: {2}", read.PortNumber, read.RootDirectory, read.AllowedOps);
            Console.WriteLine("Users: {0}", String.Join(", ", read.Users.GetUsernames()));
            Console.WriteLine("alice/alice-secret valid: {0}", read.Users.Validate("alice", "alice-secret"));
            // Another user's password is expected to fail validation for this user.
            Console.WriteLine("alice/bob-secret valid: {0}", read.Users.Validate("alice", "bob-secret"));
            Console.WriteLine("BoundAddressStrings: {0}", String.Join(", ", controller.BoundAddressStrings));
            // CallMethod takes the method name and null arguments; the cast throws
            // InvalidCastException if the result is not a string array.
            Console.WriteLine("ExportUsers: {0}", String.Join(", ", (string[])controller.CallMethod("ExportUsers", null)));

            try
            {
                // An octet of 300 exceeds 255, so the address is not valid IPv4; the catch shows
                // that the setter is expected to reject it with ArgumentOutOfRangeException.
                read.BindingAddresses = new[] { "127.0.0.1", "300.1.2.3" };
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine("Bad address: {0}", ex.Message);
            }

            // Left-to-right evaluation orders the calls as Stop, then Uninstall, then a read of
            // IsInstalled.
            Console.WriteLine("Stop: {0}, Uninstall: {1}, Installed: {2}", controller.Stop(), controller.Uninstall(), controller.IsInstalled);
        }
    }
}
