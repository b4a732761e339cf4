// Stand-in for System.Configuration.Install (Mono's AssemblyInstaller runs no installer): the
// installers of an assembly, found by [RunInstaller(true)], run with a context that names it.
namespace System.Configuration.Install
{
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Reflection;

    public class InstallContext
    {
        /// <summary>
        /// logFilePath is ignored here, whereas .NET's InstallContext stores it as the logfile
        /// parameter when the command line gives none.
        /// </summary>
        public InstallContext(string logFilePath, string[] commandLine)
        {
            Parameters = new StringDictionary();
            foreach (string arg in commandLine ?? new string[0])
            {
                string[] pair = arg.TrimStart('/', '-').Split(new[] { '=' }, 2);
                Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "true";
            }
        }

        public StringDictionary Parameters { get; private set; }
    }

    public class InstallerCollection : Collection<Installer>
    {
    }

    /// <summary>
    /// Runs its child installers in its own context.
    /// </summary>
    public class Installer : Component
    {
        public Installer()
        {
            Installers = new InstallerCollection();
        }

        public InstallContext Context { get; set; }

        public InstallerCollection Installers { get; private set; }

        /// <summary>
        /// Every child gets the same dictionary and a null one is not rejected, whereas .NET's
        /// Installer throws on null and keeps each child's saved state apart.
        /// </summary>
        public virtual void Install(IDictionary stateSaver)
        {
            ForEachChild(i => i.Install(stateSaver));
        }

        public virtual void Commit(IDictionary savedState)
        {
            ForEachChild(i => i.Commit(savedState));
        }

        public virtual void Uninstall(IDictionary savedState)
        {
            ForEachChild(i => i.Uninstall(savedState));
        }

        public virtual void Rollback(IDictionary savedState)
        {
            ForEachChild(i => i.Rollback(savedState));
        }

        private void ForEachChild(Action<Installer> action)
        {
            foreach (Installer child in Installers)
            {
                child.Context = Context;
                action(child);
            }
        }
    }

    public class AssemblyInstaller : Installer
    {
        private readonly string _path;
        private readonly string[] _commandLine;

        /// <summary>
        /// UseNewContext stays false here and fileName is kept as given, whereas .NET's constructor
        /// sets UseNewContext to true and stores the full path.
        /// </summary>
        public AssemblyInstaller(string fileName, string[] commandLine)
        {
            _path = fileName;
            _commandLine = commandLine;
        }

        public bool UseNewContext { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            Load();
            base.Install(stateSaver);
        }

        public override void Commit(IDictionary savedState)
        {
            Load();
            base.Commit(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            Load();
            base.Uninstall(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            Load();
            base.Rollback(savedState);
        }

        // Creates one of each public Installer type of the assembly that is marked [RunInstaller(true)].
        private void Load()
        {
            if (UseNewContext || Context == null)
                Context = new InstallContext(null, _commandLine);
            Context.Parameters["assemblypath"] = _path;
            Installers.Clear();
            foreach (Type type in Assembly.LoadFrom(_path).GetExportedTypes())
            {
                var attr = type.GetCustomAttribute<RunInstallerAttribute>();
                if (typeof(Installer).IsAssignableFrom(type) && !type.IsAbstract && attr != null && attr.RunInstaller)
                    Installers.Add((Installer)Activator.CreateInstance(type));
            }
        }
    }
}
