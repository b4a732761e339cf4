// Stand-in for the SFTP server service ValteMexSftpServer.exe. It does no SSH itself: it installs
// through the ServiceControl stand-in, and serves the remoting interface that SftpServerController
// reaches (log messages, settings reloads, bound addresses, user export and import).
namespace ValteMex.Sftp.Server
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Serialization.Formatters;
    using System.ServiceProcess;
    using System.Threading;
    using ValteMex.Sftp.Shared;

    [RunInstaller(true)]
    public class ServerInstaller : Installer
    {
        public ServerInstaller()
        {
            Installers.Add(new ServiceInstaller
            {
                ServiceName = SftpConstants.SERVER_NAME,
                DisplayName = SftpConstants.SERVER_DISPLAY_NAME,
                Description = SftpConstants.SERVER_DESC,
            });
        }
    }

    public class RemotingServer : MarshalByRefObject, ISftpServerRemotingInterface
    {
        private readonly List<LogMessageSink> _sinks = new List<LogMessageSink>();
        private readonly Guid _sessionId = Guid.NewGuid();
        private readonly string _startMessage;
        private Timer _reloadTimer;
        private FileSystemWatcher _watcher;

        public RemotingServer(int port)
        {
            _startMessage = "Server started, listening for its clients on port " + port + ".";
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// A sink that attaches is sent the start message; the server starts before any sink can attach.
        /// </summary>
        public void Attach(LogMessageSink sink)
        {
            lock (_sinks)
            {
                if (IsAttached(sink))
                    return;
                _sinks.Add(sink);
            }
            ThreadPool.QueueUserWorkItem(_ => Send(sink, s => s.SendLogMessage(DateTime.Now, LogMessageType.General, SessionType.Unknown, _startMessage)));
        }

        public void Detach(LogMessageSink sink)
        {
            lock (_sinks)
                _sinks.RemoveAll(s => ReferenceEquals(s, sink));
        }

        public bool IsAttached(LogMessageSink sink)
        {
            lock (_sinks)
                return _sinks.Exists(s => ReferenceEquals(s, sink));
        }

        public bool TestConnection()
        {
            return true;
        }

        public List<IPAddress> BoundAddresses
        {
            get
            {
                return (SftpServerSettings.ReadSettings().BindingAddresses ?? new string[0])
                    .Where(a => a.Trim().Length > 0)
                    .Select(a => IPAddress.Parse(a.Split('/')[0].Trim()))
                    .ToList();
            }
        }

        public Guid ServerSessionId
        {
            get { return _sessionId; }
        }

        public void ReattachAfterDisconnect(LogMessageSink sink)
        {
            Attach(sink);
        }

        public object CallMethod(string methodName, string[] parms)
        {
            SftpServerSettings settings = SftpServerSettings.ReadSettings();
            switch (methodName)
            {
                case "ExportUsers":
                    return settings.Users == null ? new string[0] : settings.Users.GetUsernames().ToArray();
                case "ImportUsers":
                    if (settings.Users == null)
                        settings.Users = new SftpUsers();
                    foreach (string entry in parms)
                    {
                        int colon = entry.IndexOf(':');
                        settings.Users.Add(entry.Substring(0, colon), entry.Substring(colon + 1));
                    }
                    new SftpServerController().SetSettings(settings);
                    Log("Imported " + parms.Length + " users.");
                    return true;
                default:
                    return null;
            }
        }

        private void Log(string message)
        {
            ForEachSink(s => s.SendLogMessage(DateTime.Now, LogMessageType.General, SessionType.Unknown, message));
        }

        private void ForEachSink(Action<LogMessageSink> call)
        {
            LogMessageSink[] sinks;
            lock (_sinks)
                sinks = _sinks.ToArray();
            foreach (LogMessageSink sink in sinks)
                Send(sink, call);
        }

        // A sink whose call fails is dropped.
        private void Send(LogMessageSink sink, Action<LogMessageSink> call)
        {
            try
            {
                call(sink);
            }
            catch (Exception)
            {
                Detach(sink);
            }
        }

        /// <summary>
        /// Reads the settings again SETTINGS_RELOAD_WAIT milliseconds after the file's last change.
        /// </summary>
        public void WatchSettings()
        {
            string path = SftpConstants.GetFullPathToSettings();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            _reloadTimer = new Timer(_ => Reload());
            _watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
            FileSystemEventHandler changed = (s, e) => _reloadTimer.Change((int)SftpConstants.SETTINGS_RELOAD_WAIT, Timeout.Infinite);
            _watcher.Changed += changed;
            _watcher.Created += changed;
            _watcher.EnableRaisingEvents = true;
        }

        private void Reload()
        {
            try
            {
                SftpServerSettings.ReadSettings();
            }
            catch (Exception ex)
            {
                Log("Settings could not be read: " + ex.Message);
                return;
            }
            Log("Settings reloaded.");
            ForEachSink(s => s.NotifyReload(DateTime.Now));
        }
    }

    public static class Program
    {
        public static int Main()
        {
            foreach (ushort port in SftpConstants.CHANNEL_NUMS)
            {
                TcpChannel channel;
                try
                {
                    var props = new Hashtable();
                    props["port"] = port;
                    props["rejectRemoteRequests"] = true;
                    var server = new BinaryServerFormatterSinkProvider();
                    server.TypeFilterLevel = TypeFilterLevel.Full;
                    channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), server);
                }
                catch (SocketException)
                {
                    continue;
                }
                ChannelServices.RegisterChannel(channel, false);
                var source = new RemotingServer(port);
                source.WatchSettings();
                RemotingServices.Marshal(source, "ILogMessageSource", typeof(ISftpServerRemotingInterface));
                Thread.Sleep(Timeout.Infinite);
            }
            Console.Error.WriteLine("No free port among SftpConstants.CHANNEL_NUMS.");
            return 1;
        }
    }
}
