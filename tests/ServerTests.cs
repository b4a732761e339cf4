using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;
using ValteMex.Sftp.Shared;

namespace ValteMex.Sftp.Tests
{
    /// <summary>
    /// The server jobs, through SftpServerController, with the stand-in server as its own process.
    /// Each test leaves the server stopped and uninstalled.
    /// </summary>
    public class ServerTests : SettingsFileGuard
    {
        private readonly SftpServerController _controller = new SftpServerController();
        private readonly List<string> _messages = new List<string>();

        public ServerTests()
        {
            var users = new SftpUsers();
            users.Add("alice", "secret");
            _controller.SetSettings(new SftpServerSettings
            {
                BindingAddresses = new[] { "127.0.0.1", "::1" },
                RootDirectory = "/tmp/sftp_root",
                Users = users,
            });
        }

        /// <summary>
        /// Stop and Uninstall are called even if the test installed nothing.
        /// CommandsOnAServerThatIsNotInstalledReturnFalse shows they return false in that case.
        /// </summary>
        public override void Dispose()
        {
            _controller.Stop();
            _controller.Uninstall();
            base.Dispose();
        }

        /// <summary>
        /// The condition is checked at once and then every 100 ms. The method returns true as soon
        /// as the condition holds, and false once more than the given number of seconds has passed.
        /// With 15 seconds that is about 150 tries.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        private void Listen()
        {
            _controller.LogMessage += (stamp, type, session, message) => { lock (_messages) _messages.Add(message); };
        }

        private int CountStartMessages()
        {
            lock (_messages)
                return _messages.Count(m => m.StartsWith("Server started"));
        }

        [Fact]
        public void InstallThenUninstall()
        {
            Assert.False(_controller.IsInstalled);
            Assert.True(_controller.Install());
            Assert.True(_controller.IsInstalled);
            Assert.False(_controller.Install());
            Assert.True(_controller.Uninstall());
            Assert.False(_controller.IsInstalled);
        }

        [Fact]
        public void CommandsOnAServerThatIsNotInstalledReturnFalse()
        {
            Assert.False(_controller.Start());
            Assert.False(_controller.Stop());
            Assert.False(_controller.Uninstall());
            Assert.False(_controller.IsRunning);
        }

        [Fact]
        public void StartThenStop()
        {
            _controller.Install();
            Assert.True(_controller.Start());
            Assert.True(_controller.IsRunning);
            Assert.False(_controller.Start());
            Assert.True(_controller.Stop());
            Assert.False(_controller.IsRunning);
            Assert.False(_controller.Stop());
        }

        [Fact]
        public void RunningServerSendsItsLogAndBoundAddresses()
        {
            Listen();
            _controller.Install();
            _controller.Start();
            // The server sends its start message to every sink that attaches, so one start message
            // shows the controller's sink is attached. The addresses checked next come from the
            // constructor's settings.
            Assert.True(WaitFor(() => CountStartMessages() == 1, 15));
            Assert.Equal(new[] { "127.0.0.1", "::1" }, _controller.BoundAddressStrings);
        }

        [Fact]
        public void SetSettingsWhileRunningFiresSettingsReloaded()
        {
            var reloads = 0;
            _controller.SettingsReloaded += stamp => Interlocked.Increment(ref reloads);
            Listen();
            _controller.Install();
            _controller.Start();
            Assert.True(WaitFor(() => CountStartMessages() == 1, 15));

            SftpServerSettings settings = _controller.GetSettings();
            settings.PortNumber = 2200;
            // SetSettings rewrites the settings file. Each change restarts the server's reload
            // timer, and once the wait is over the server reads the file and sends NotifyReload,
            // which the controller raises as SettingsReloaded.
            _controller.SetSettings(settings);
            Assert.True(WaitFor(() => reloads == 1, 20));
        }

        [Fact]
        public void ExportAndImportUsers()
        {
            Listen();
            _controller.Install();
            _controller.Start();
            Assert.True(WaitFor(() => CountStartMessages() == 1, 15));

            Assert.Equal(new[] { "alice" }, (string[])_controller.CallMethod("ExportUsers", null));
            // ImportUsers splits each entry at its first colon only, so "bob:pw:with:colons" gives
            // user bob with password "pw:with:colons". ExportUsers ignores its arguments, so
            // passing null is fine.
            Assert.Equal(true, _controller.CallMethod("ImportUsers", new[] { "bob:pw:with:colons", "carol:x" }));
            Assert.True(_controller.GetSettings().Users.Validate("bob", "pw:with:colons"));
            // The export is sorted before the comparison because its order is not fixed.
            Assert.Equal(new[] { "alice", "bob", "carol" }, ((string[])_controller.CallMethod("ExportUsers", null)).OrderBy(u => u));
            Assert.Null(_controller.CallMethod("NoSuchMethod", null));
            Assert.True(WaitFor(() => { lock (_messages) return _messages.Contains("Imported 2 users."); }, 5));
        }

        [Fact]
        public void RestartIsNoticedAndTheSinkReattached()
        {
            Listen();
            _controller.Install();
            _controller.Start();
            Assert.True(WaitFor(() => CountStartMessages() == 1, 15));
            _controller.Stop();
            _controller.Start();
            // The restarted server sends a start message only to a sink that attaches to it, so a
            // second start message shows that the controller reattached.
            Assert.True(WaitFor(() => CountStartMessages() == 2, 20));

            // a watchdog call still queued when the manager is disposed is skipped
            object manager = typeof(SftpServerController).GetField("_remotingManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_controller);
            ((IDisposable)manager).Dispose();
            // Nothing is asserted here: the test passes if the callback, invoked with null state,
            // throws nothing. If _remotingManager or TimerCallback is renamed, the reflection
            // lookup returns null and the test fails.
            manager.GetType().GetMethod("TimerCallback", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { null });
        }
    }
}
