/*
 * Gives a management program, COM clients included, one object for controlling the SFTP server:
 * reading and writing its settings, installing, uninstalling, starting and stopping its Windows
 * service, and calling the running server over .NET remoting. Each service operation opens a
 * ServiceController for the service name and checks IsInstalled first, because status calls on a
 * missing service throw. Remote calls go through GetRemoteInterface, which probes localhost ports,
 * the last working one first, and returns a proxy only after a test round trip. Subscribing to
 * either event creates one RemotingManager per controller, which keeps a callback sink attached to
 * the server.
 */
using System;
using System.Runtime.Remoting;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Configuration.Install;
using System.Collections;
using System.Runtime.InteropServices;

namespace ValteMex.Sftp.Shared
{
    [ComVisible(true), Guid("00D515CD-C0E0-4499-B424-CB98C22575E2"), ComSourceInterfaces(typeof(ISftpServerController_Events))]
    public sealed class SftpServerController
    {
        /// <summary>
        /// Created on the first event subscription and shared by both events; null until then.
        /// </summary>
        private RemotingManager _remotingManager;

        /// <summary>
        /// Event for getting log messages from the server.
        /// </summary>
        public event LogMessageHandler LogMessage
        {
            add
            {
                // Because the manager is created lazily, a controller that never subscribes never
                // attaches to the server or starts a watchdog timer.
                if (_remotingManager == null)
                    _remotingManager = new RemotingManager();
                _remotingManager.LogMessage += value;
            }
            remove
            {
                // Removing before any add does nothing, rather than creating a manager only to
                // remove from it.
                if (_remotingManager == null)
                    return;
                _remotingManager.LogMessage -= value;
            }
        }

        /// <summary>
        /// Event for watching for settings reloads (i.e. someone is editing the configuration done right now)
        /// </summary>
        public event SettingsReloadedHandler SettingsReloaded
        {
            add
            {
                if (_remotingManager == null)
                    _remotingManager = new RemotingManager();
                _remotingManager.SettingsReloaded += value;
            }
            remove
            {
                if (_remotingManager == null)
                    return;
                _remotingManager.SettingsReloaded -= value;
            }
        }

        /// <summary>
        /// Sets the SFTP server settings.  The service will automatically detect and reload the
        /// settings if it is already running.
        /// </summary>
        /// <param name="settings">Settings to write</param>
        public void SetSettings(SftpServerSettings settings)
        {
            SftpServerSettings.WriteSettings(settings);
        }

        /// <summary>
        /// Gets the current SFTP server settings.  The settings returned by
        /// this method might not match the running configuration, if the service
        /// has not been manually reloaded or restarted.  If the settings are written
        /// using the SetSettings method, the service will automatically pick up the
        /// changed settings if it is running.
        /// </summary>
        /// <returns>Current SFTP server settings</returns>
        public SftpServerSettings GetSettings()
        {
            return SftpServerSettings.ReadSettings();
        }

        /// <summary>
        /// True if the SFTP service has been installed on this system
        /// </summary>
        public bool IsInstalled
        {
            get
            {
                using (ServiceController sc = new ServiceController(SftpConstants.SERVER_NAME))
                {
                    try
                    {
                        // Constructing a ServiceController does not check that the service exists;
                        // reading the handle does, and that read throws for a missing service.
                        return sc.ServiceHandle != null;
                    }
                    // happens when a service doesn't exist
                    catch (InvalidOperationException)
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// True if the server is running
        /// </summary>
        public bool IsRunning
        {
            get
            {
                try
                {
                    using (ServiceController sc = new ServiceController(SftpConstants.SERVER_NAME))
                    {
                        // Checked first because reading Status of a missing service throws; any
                        // other failure also reads as not running.
                        if (!IsInstalled)
                            return false;

                        return sc.Status == ServiceControllerStatus.Running;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        [ComVisible(false)]
        public List<IPAddress> BoundAddresses
        {
            get
            {
                // The service status is checked first, so no port probing happens while the
                // service is stopped.
                if (!IsRunning)
                    return new List<IPAddress>();

                ISftpServerRemotingInterface ri = GetRemoteInterface();
                if (ri == null)
                    return new List<IPAddress>();
                try
                {
                    return ri.BoundAddresses;
                }
                catch 
                {
                    // Every failure path returns an empty list rather than null, so callers can
                    // enumerate the result directly.
                    return new List<IPAddress>();
                }
            }
        }

        /// <summary>
        /// Utility method for getting bound addresses as strings
        /// </summary>
        public string[] BoundAddressStrings
        {
            get
            {
                List<string> s = new List<string>();
                List<IPAddress> addrs = BoundAddresses;
                if (addrs != null)
                {
                    foreach (IPAddress addr in addrs)
                        s.Add(addr.ToString());
                }
                return s.ToArray();
            }
        }

        /// <summary>
        /// Starts the SFTP server service
        /// </summary>
        /// <returns>
        /// True if the server is installed, and the Windows service 
        /// has begun its startup sequence
        /// </returns>
        public bool Start()
        {
            using (ServiceController sc = new ServiceController(SftpConstants.SERVER_NAME))
            {
                if (!IsInstalled)
                    return false;

                // Stopped issues a start and returns true without waiting for startup to finish.
                // StartPending returns true and does nothing. Running, StopPending or a paused
                // state fall through to false.
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                    return true;
                }
                else if (sc.Status == ServiceControllerStatus.StartPending)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stops the SFTP server service
        /// </summary>
        /// <returns>
        /// True if the server's Windows service is running and
        /// its shutdown sequence has begun
        /// </returns>
        public bool Stop()
        {
            using (ServiceController sc = new ServiceController(SftpConstants.SERVER_NAME))
            {
                if (!IsInstalled)
                    return false;

                // Only a running service is stopped, and Stop returns before the service has
                // finished stopping; any other status gives false.
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    sc.Stop();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Installs the SFTP service (if it hasn't been installed already).
        /// </summary>
        /// <returns></returns>
        public bool Install()
        {
            if (IsInstalled)
                return false;

            // The service executable is looked for in the same directory as this assembly.
            string installPath = GetType().Assembly.Location;
            installPath = Path.GetDirectoryName(installPath);
            installPath = Path.Combine(installPath, SftpConstants.SERVICE_EXE_NAME);

            if (!File.Exists(installPath))
                return false;

            // AssemblyInstaller runs the installer classes inside the service executable;
            // UseNewContext gives this installation its own install context.
            AssemblyInstaller inst = new AssemblyInstaller(installPath,
                new string[] { "/logfile=", "/logtoconsole=false" });
            inst.UseNewContext = true;

            // The same state dictionary goes to Install, Commit and Rollback, because Rollback
            // undoes what Install recorded in it.
            IDictionary state = new Hashtable();

            try
            {
                inst.Install(state);
                inst.Commit(state);
            }
            catch (Exception)
            {
                // undo what was registered before the failure, so a later Install can run
                try
                {
                    inst.Rollback(state);
                }
                catch (Exception)
                {
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uninstalls the SFTP service
        /// </summary>
        /// <returns>
        /// True if the SFTP service is installed, and Windows has 
        /// uninstalled it.  Note that the Windows Services control
        /// sometimes reports that the service is still installed, but 
        /// this is most likely just a stale UI issue.
        /// </returns>
        public bool Uninstall()
        {
            if (!this.IsInstalled)
                return false;

            string uninstallPath = GetType().Assembly.Location;
            uninstallPath = Path.GetDirectoryName(uninstallPath);
            uninstallPath = Path.Combine(uninstallPath, SftpConstants.SERVICE_EXE_NAME);

            if (!File.Exists(uninstallPath))
                return false;

            // make sure server is running before we try to send stop command
            if (IsRunning)
                Stop();

            // Stop above only sends the request, so uninstalling can begin while the service is
            // still shutting down.
            AssemblyInstaller inst = new AssemblyInstaller(uninstallPath,
                new string[] { "/logfile=", "/logtoconsole=false" });
            inst.UseNewContext = true;
            try
            {
                inst.Uninstall(null);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Invokes a method on the server and returns the result. The
        /// only currently supported methods are:
        /// 
        /// ExportUsers
        /// ImportUsers
        /// </summary>
        /// <param name="method">Method name (case-sensitive)</param>
        /// <param name="args">List of string arguments to pass to method</param>
        /// <returns>
        /// null if the method fails, or the method is not supported. An array of string[]
        /// for the ExportUsers method. A boolean for the ImportUsers method.
        /// </returns>
        [ComVisible(false)]
        public object CallMethod(string method, String[] args)
        {
            ISftpServerRemotingInterface ri = GetRemoteInterface();
            if (ri == null)
                return null;
            try
            {
                // Any exception from the server or the connection is reported as null, the same as
                // an unsupported method.
                return ri.CallMethod(method, args);
            }
            catch
            {
                return null;
            }
        }

        // channel numbers we enumerate when looking for the server
        private static IEnumerable<ushort> EnumerateChannels()
        {
            // Zero means no port is known, so the search walks only the fixed list. For example, a
            // remembered port P is yielded first, and if P is also in the list it is yielded again
            // in list order.
            if (_lastWorkingPort != 0)
                yield return _lastWorkingPort;

            foreach (ushort channelAttempt in SftpConstants.CHANNEL_NUMS)
                yield return channelAttempt;
        }

        /// <summary>
        /// Static, so all controllers and every RemotingManager's watchdog share one remembered
        /// port.
        /// </summary>
        private static ushort _lastWorkingPort = 0;

        internal static ISftpServerRemotingInterface GetRemoteInterface()
        {
            foreach (ushort portAttempt in SftpServerController.EnumerateChannels())
            {
                try
                {
                    // GetObject only builds a proxy and does not contact the server.
                    ISftpServerRemotingInterface ri = Activator.GetObject(typeof(ISftpServerRemotingInterface), string.Format("tcp://localhost:{0}/ILogMessageSource", portAttempt)) as ISftpServerRemotingInterface;
                    if (ri == null)
                    {
                        continue;
                    }

                    // TestConnection is the first real round trip. A dead port fails here with a
                    // RemotingException or SocketException and the loop tries the next port; other
                    // exception types reach the caller.
                    if (ri.TestConnection())
                    {
                        _lastWorkingPort = portAttempt;
                        return ri;
                    }
                }
                catch (RemotingException)
                {
                }
                catch (SocketException)
                {
                }
            }
            // No port answered, so the remembered port is cleared and the next search starts with
            // the fixed list.
            _lastWorkingPort = 0;
            return null;
        }
    }
}
