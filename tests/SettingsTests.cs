/*
 * Checks that SftpServerSettings and SftpUsers keep their values and rules when they are written
 * to the settings file and read back through SftpServerController. Most tests call SetSettings and
 * then GetSettings. The others write raw XML to SettingsPath through ReadFile, so they can feed in
 * content that SetSettings never writes. The file path comes from the SettingsFileGuard base
 * class, which every test here shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ValteMex.Sftp.Shared;

namespace ValteMex.Sftp.Tests
{
    public class SettingsTests : SettingsFileGuard
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own controller,
        /// but all of them read and write the same SettingsPath file.
        /// </summary>
        private readonly SftpServerController _controller = new SftpServerController();

        [Fact]
        public void EverySettingAndTheUsersSurviveARoundTrip()
        {
            var users = new SftpUsers();
            users.Add("alice", "secret");
            users.Add("bob", "other");
            var settings = new SftpServerSettings
            {
                BindingAddresses = new[] { "127.0.0.1", "::1" },
                BlockedAddresses = new[] { "10.0.0.0/8", "fe80::/10" },
                PortNumber = 2222,
                RootDirectory = "/tmp/sftp_root",
                AllowScp = false,
                AllowSftp = true,
                AllowFileOverwrite = false,
                AutoRenameOnOverwrite = false,
                AllowedOps = AllowedOperationFlags.UploadFile | AllowedOperationFlags.RemoveDir,
                PreferredProtocolVersion = 3,
                ClientAliveInterval = 60,
                Users = users,
            };

            _controller.SetSettings(settings);
            SftpServerSettings read = _controller.GetSettings();

            Assert.Equal(settings.BindingAddresses, read.BindingAddresses);
            Assert.Equal(settings.BlockedAddresses, read.BlockedAddresses);
            Assert.Equal(2222, read.PortNumber);
            Assert.Equal("/tmp/sftp_root", read.RootDirectory);
            Assert.False(read.AllowScp);
            Assert.True(read.AllowSftp);
            Assert.False(read.AllowFileOverwrite);
            Assert.False(read.AutoRenameOnOverwrite);
            Assert.Equal(AllowedOperationFlags.UploadFile | AllowedOperationFlags.RemoveDir, read.AllowedOps);
            Assert.Equal(3, read.PreferredProtocolVersion);
            Assert.Equal(60, read.ClientAliveInterval);
            // The names are sorted before comparing, because the test does not rely on the order
            // GetUsernames returns.
            Assert.Equal(new[] { "alice", "bob" }, read.Users.GetUsernames().OrderBy(u => u));
            Assert.True(read.Users.Validate("alice", "secret"));
            // A correct name with another user's password must fail, which shows that each user
            // keeps its own stored password.
            Assert.False(read.Users.Validate("bob", "secret"));
        }

        [Fact]
        public void AddressRules()
        {
            Assert.True(SftpServerSettings.ValidateAddresses(null));
            // Blank and whitespace entries pass, and a prefix is allowed from 0 up to 32 for IPv4
            // and up to 128 for IPv6.
            Assert.True(SftpServerSettings.ValidateAddresses(new[] { "192.168.1.1", "::1", "", "  ", "10.0.0.0/0", "10.0.0.0/32", "fe80::/128" }));
            // A prefix one past the width of its family is rejected, 33 here and 129 below.
            // Negative, repeated and non-numeric prefixes are rejected as well.
            Assert.False(SftpServerSettings.ValidateAddresses(new[] { "10.0.0.0/33" }));
            Assert.False(SftpServerSettings.ValidateAddresses(new[] { "fe80::/129" }));
            Assert.False(SftpServerSettings.ValidateAddresses(new[] { "10.0.0.0/-1" }));
            Assert.False(SftpServerSettings.ValidateAddresses(new[] { "10.0.0.0/8/1" }));
            Assert.False(SftpServerSettings.ValidateAddresses(new[] { "10.0.0.0/x" }));
            // One bad entry makes the whole list fail, even when the others are valid.
            Assert.False(SftpServerSettings.ValidateAddresses(new[] { "127.0.0.1", "not-an-address" }));

            var settings = new SftpServerSettings();
            // The setter throws instead of storing a bad list, and the message holds the rejected
            // entries joined by commas.
            var ex = Assert.Throws<ArgumentOutOfRangeException>(() => settings.BindingAddresses = new[] { "1.2.3.4", "bad" });
            Assert.Contains("1.2.3.4,bad", ex.Message);
            Assert.Throws<ArgumentOutOfRangeException>(() => settings.BlockedAddresses = new[] { "300.1.1.1" });
            // Both failed assignments left the default binding list in place.
            Assert.Equal(new[] { "0.0.0.0", "::" }, settings.BindingAddresses);
        }

        /// <summary>
        /// Overwrites the settings file with the given text and reads it back, so GetSettings sees
        /// exactly this XML.
        /// </summary>
        private SftpServerSettings ReadFile(string xml)
        {
            File.WriteAllText(SettingsPath, xml);
            return _controller.GetSettings();
        }

        [Fact]
        public void ReadErrorPaths()
        {
            // GetSettings refuses a port of 70000, which is above 65535, and a relative root
            // directory; both surface as FormatException.
            Assert.Throws<FormatException>(() => ReadFile("<Settings><PortNumber>70000</PortNumber></Settings>"));
            Assert.Throws<FormatException>(() => ReadFile("<Settings><RootDirectory>relative/dir</RootDirectory></Settings>"));

            // The unclosed element makes the file malformed XML, yet no exception is thrown. Every
            // setting falls back to its default, so the 2222 inside is ignored and Users is null.
            SftpServerSettings broken = ReadFile("<Settings><PortNumber>2222</Settings>");
            Assert.Equal(22, broken.PortNumber);
            Assert.Equal(AllowedOperationFlags.All, broken.AllowedOps);
            Assert.Null(broken.Users);

            SftpServerSettings noOps = ReadFile("<Settings><AllowScp>nonsense</AllowScp></Settings>");
            // A well-formed file with no AllowedOps element yields only DownloadFile and ListDir,
            // unlike the All of the unreadable file above. A boolean that cannot be parsed leaves
            // AllowScp at its default of true.
            Assert.Equal(AllowedOperationFlags.DownloadFile | AllowedOperationFlags.ListDir, noOps.AllowedOps);
            Assert.True(noOps.AllowScp);
        }

        [Fact]
        public void PasswordsAreStoredSaltedAndOldHashesStillValidate()
        {
            var users = new SftpUsers();
            users.Add("alice", "secret");
            users.Add("bob", "secret");
            // An absolute root is given, because reading rejects a relative one.
            _controller.SetSettings(new SftpServerSettings { RootDirectory = "/tmp", Users = users });
            // Takes the text of each user element from the raw file, in document order.
            string[] stored = XDocument.Load(SettingsPath).Root.Element("Users").Elements("user").Select(u => u.Value).ToArray();
            // Two users with the same password must store different text, which shows that each
            // entry gets its own salt.
            Assert.NotEqual(stored[0], stored[1]);
            // The new stored form must also differ from the old-format value used for the legacy
            // user below.
            Assert.DoesNotContain("5en6G6MezRroT3XKqkdPOmY/BfQ=", stored);
            Assert.True(_controller.GetSettings().Users.Validate("bob", "secret"));

            // An entry in the old single-value form must still validate against its password and
            // reject any other password.
            SftpUsers old = ReadFile("<Settings><Users><user username=\"old\">5en6G6MezRroT3XKqkdPOmY/BfQ=</user></Users></Settings>").Users;
            Assert.True(old.Validate("old", "secret"));
            Assert.False(old.Validate("old", "other"));
        }

        [Fact]
        public void UsersAddValidateRemove()
        {
            var users = new SftpUsers();
            users.Add("carol", "pw1");
            // Adding a name that already exists replaces its password instead of adding a second
            // entry, so only the new password validates.
            users.Add("carol", "pw2");
            Assert.Equal(1, users.Count);
            Assert.False(users.Validate("carol", "pw1"));
            Assert.True(users.Validate("carol", "pw2"));
            Assert.False(users.Validate("dave", "pw2"));
            // Removing a name that is not present does nothing and does not throw.
            users.Remove("dave");
            users.Remove("carol");
            Assert.False(users.ContainsUser("carol"));
            Assert.False(users.Validate("carol", "pw2"));
        }
    }
}
