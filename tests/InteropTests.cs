using System.Collections.Generic;
using Xunit;
using wodSSHDComLIB;
using wodSSHDComLIB.StandIn;

namespace ValteMex.Sftp.Tests
{
    /// <summary>
    /// The interop library's event provider and sink helper, on the stand-in of its component.
    /// </summary>
    public class InteropTests
    {
        private readonly wodSSHDComStandIn _server = new wodSSHDComStandIn();
        private readonly SSHUser _user = new SSHUserStandIn();
        private readonly List<string> _calls = new List<string>();

        [Fact]
        public void HandlersRefResultsReachTheComponent()
        {
            wodSSHDCom component = _server;
            component.LoginPassword += (SSHUser user, string login, string password, ref SSHActions action) =>
                action = password == "right" ? SSHActions.Allow : SSHActions.Deny;
            component.SftpListDir += (SSHUser user, string path, ref string resolved, ref SSHActions action) =>
            {
                // ListDir starts resolved from the relative path, so "/a/b" comes back as
                // "/root/a/b".
                resolved = "/root" + path;
                action = SSHActions.Allow;
            };

            Assert.Equal(SSHActions.Allow, _server.PasswordLogin(_user, "alice", "right"));
            Assert.Equal(SSHActions.Deny, _server.PasswordLogin(_user, "alice", "wrong"));
            string resolvedPath;
            Assert.Equal(SSHActions.Allow, _server.ListDir(_user, "/a/b", out resolvedPath));
            Assert.Equal("/root/a/b", resolvedPath);
        }

        [Fact]
        public void TwoHandlersForOneEventAreBothCalled()
        {
            wodSSHDCom component = _server;
            // The first handler sees the Deny that Connect starts from and changes it to Allow.
            // The second handler was advised later, so it is called after the first and gets that
            // same ref value. That gives "first Deny", "second Allow", and Connect returns Allow.
            component.Connecting += (SSHUser user, ref SSHActions action) => { _calls.Add("first " + action); action = SSHActions.Allow; };
            component.Connecting += (SSHUser user, ref SSHActions action) => _calls.Add("second " + action);

            Assert.Equal(SSHActions.Allow, _server.Connect(_user));
            Assert.Equal(new[] { "first Deny", "second Allow" }, _calls);
        }

        [Fact]
        public void ARemovedHandlerIsNoLongerCalledWhileAnotherStays()
        {
            wodSSHDCom component = _server;
            _IwodSSHDComEvents_ConnectingEventHandler first = (SSHUser user, ref SSHActions action) => _calls.Add("first");
            _IwodSSHDComEvents_ConnectingEventHandler second = (SSHUser user, ref SSHActions action) => _calls.Add("second");
            component.Connecting += first;
            component.Connecting += second;
            // Removing first unadvises only the sink made for that delegate, so second is still
            // called.
            component.Connecting -= first;

            _server.Connect(_user);
            Assert.Equal(new[] { "second" }, _calls);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            wodSSHDCom component = _server;
            component.Connecting += (SSHUser user, ref SSHActions action) => { _calls.Add("connecting"); action = SSHActions.Allow; };
            component.LoginPassword += (SSHUser user, string login, string password, ref SSHActions action) => _calls.Add("login");

            // After Dispose no sink is advised, so Connect returns its starting Deny and nothing
            // is added to _calls.
            _server.Dispose();
            Assert.Equal(SSHActions.Deny, _server.Connect(_user));
            _server.PasswordLogin(_user, "alice", "pw");
            Assert.Empty(_calls);
        }
    }
}
