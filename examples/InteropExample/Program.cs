/*
 * Wires three handlers to the component through its wodSSHDCom interface, then plays the same
 * calls twice, once with all three and once without SftpListDir, and prints each result so the
 * runs can be compared. Each handler reports its decision through its ref action argument.
 */
using System;
using System.IO;
using wodSSHDComLIB;
using wodSSHDComLIB.StandIn;

namespace InteropExample
{
    /// <summary>
    /// Handles the SSH server component's events through Interop.wodSSHDComLIB: one user may log in
    /// with its password, and listed paths are mapped under a root folder.
    /// </summary>
    public static class Program
    {
        private const string Root = "/srv/sftp";

        private static void OnConnecting(SSHUser user, ref SSHActions action)
        {
            // Every incoming connection is allowed.
            action = SSHActions.Allow;
        }

        private static void OnLoginPassword(SSHUser user, string login, string password, ref SSHActions action)
        {
            // One fixed login and password pair is allowed and everything else is denied, with
            // exact, case-sensitive comparison.
            action = login == "alice" && password == "alice-secret" ? SSHActions.Allow : SSHActions.Deny;
        }

        private static void OnSftpListDir(SSHUser user, string relativePath, ref string resolvedPath, ref SSHActions action)
        {
            // The leading slash is trimmed because Path.Combine drops Root when the second part is
            // rooted. On a system whose separator is '/', "/incoming" becomes "incoming", which
            // gives "/srv/sftp/incoming".
            resolvedPath = Path.Combine(Root, relativePath.TrimStart('/'));
            action = SSHActions.Allow;
        }

        private static void Play(wodSSHDComStandIn server)
        {
            var user = new SSHUserStandIn();
            string resolved;
            Console.WriteLine("  Connecting: {0}", server.Connect(user));
            Console.WriteLine("  LoginPassword alice/alice-secret: {0}", server.PasswordLogin(user, "alice", "alice-secret"));
            Console.WriteLine("  LoginPassword alice/wrong: {0}", server.PasswordLogin(user, "alice", "wrong"));
            Console.WriteLine("  SftpListDir /incoming: {0}", server.ListDir(user, "/incoming", out resolved));
            Console.WriteLine("  resolved path: {0}", resolved);
        }

        public static void Main()
        {
            using (var server = new wodSSHDComStandIn())
            {
                // Start and the event subscriptions go through the interface, while State is read
                // from the concrete object.
                wodSSHDCom component = server;
                component.Start(2222);
                Console.WriteLine("Component: {0}", server.State);

                component.Connecting += OnConnecting;
                component.LoginPassword += OnLoginPassword;
                component.SftpListDir += OnSftpListDir;
                Console.WriteLine("With three handlers:");
                Play(server);

                // Removing this handler alone leaves Connecting and LoginPassword in place for the
                // second run.
                component.SftpListDir -= OnSftpListDir;
                Console.WriteLine("Without the SftpListDir handler:");
                Play(server);

                component.Stop();
                Console.WriteLine("Component: {0}", server.State);
            }
        }
    }
}
