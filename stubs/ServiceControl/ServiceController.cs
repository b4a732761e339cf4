// Stand-in for the Windows service control manager as System.ServiceProcess reaches it (Mono on
// Linux has none). A service is an exe run under mono; its registration and the id of the process
// it runs in are files in one machine-wide folder, so that any later ServiceController finds them.
namespace System.ServiceProcess
{
    using System.Collections;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// The values are Windows' own.
    /// </summary>
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        Running = 4,
    }

    public class ServiceController : IDisposable
    {
        internal static readonly string Folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ServiceControl");

        private readonly string _name;

        public ServiceController(string name)
        {
            _name = name;
        }

        internal static string RegistrationFile(string name)
        {
            return Path.Combine(Folder, name + ".service");
        }

        private string PidFile
        {
            get { return Path.Combine(Folder, _name + ".pid"); }
        }

        /// <summary>
        /// Throws InvalidOperationException for a service that is not registered, as Windows does.
        /// </summary>
        public SafeHandle ServiceHandle
        {
            get
            {
                if (!File.Exists(RegistrationFile(_name)))
                    throw new InvalidOperationException("Service " + _name + " was not found on computer '.'.");
                return new SafeWaitHandle(IntPtr.Zero, false);
            }
        }

        public ServiceControllerStatus Status
        {
            get { return GetProcess() != null ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped; }
        }

        // The process that Start began, while it lives; else null.
        private Process GetProcess()
        {
            try
            {
                Process p = Process.GetProcessById(int.Parse(File.ReadAllText(PidFile)));
                return p.HasExited ? null : p;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Start()
        {
            string exe = File.ReadAllText(RegistrationFile(_name));
            var info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            File.WriteAllText(PidFile, Process.Start(info).Id.ToString());
        }

        public void Stop()
        {
            Process p = GetProcess();
            if (p != null)
            {
                p.Kill();
                p.WaitForExit(5000);
            }
            File.Delete(PidFile);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Registers the service under ServiceName with the path of the assembly being installed.
    /// </summary>
    public class ServiceInstaller : Installer
    {
        public string ServiceName { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            Directory.CreateDirectory(ServiceController.Folder);
            File.WriteAllText(ServiceController.RegistrationFile(ServiceName), Context.Parameters["assemblypath"]);
        }

        public override void Uninstall(IDictionary savedState)
        {
            File.Delete(ServiceController.RegistrationFile(ServiceName));
        }

        public override void Rollback(IDictionary savedState)
        {
            Uninstall(savedState);
        }
    }
}
