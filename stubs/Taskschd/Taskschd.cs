// Stand-in for the Windows Task Scheduler's COM interop (Interop.Taskschd.dll); COM can't run here.
// Only the members TaskSchedulerHelper calls, with Windows' enum values. A registered task is one
// XML file in one machine-wide folder, written from the definition's XmlText and read back from it.
namespace Interop.Taskschd
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public enum _TASK_RUNLEVEL
    {
        TASK_RUNLEVEL_LUA = 0,
        TASK_RUNLEVEL_HIGHEST = 1,
    }

    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0,
    }

    public enum _TASK_TRIGGER_TYPE2
    {
        TASK_TRIGGER_LOGON = 9,
    }

    public enum _TASK_CREATION
    {
        TASK_CREATE_OR_UPDATE = 6,
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_INTERACTIVE_TOKEN = 3,
    }

    public interface IAction
    {
        string Id { get; set; }

        _TASK_ACTION_TYPE Type { get; }
    }

    public interface IExecAction : IAction
    {
        string Path { get; set; }

        string WorkingDirectory { get; set; }
    }

    public interface ITrigger
    {
        string Id { get; set; }

        _TASK_TRIGGER_TYPE2 Type { get; }
    }

    public interface ILogonTrigger : ITrigger
    {
        string UserId { get; set; }

        string Delay { get; set; }
    }

    public interface ITaskDefinition
    {
        Principal Principal { get; }

        TaskCollection<IAction> Actions { get; }

        TaskCollection<ITrigger> Triggers { get; }

        string XmlText { get; set; }
    }

    public interface IRegisteredTask
    {
        string Name { get; }

        ITaskDefinition Definition { get; }

        bool Enabled { get; set; }
    }

    public interface ITaskFolder
    {
        IEnumerable<IRegisteredTask> GetTasks(int flags);

        IRegisteredTask RegisterTask(string path, string xmlText, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl);

        void DeleteTask(string name, int flags);
    }

    public class Principal
    {
        public _TASK_RUNLEVEL RunLevel { get; set; }
    }

    /// <summary>
    /// A 1-based collection of a definition's actions or triggers.
    /// </summary>
    public class TaskCollection<T> : IEnumerable
    {
        private readonly List<T> _items = new List<T>();
        private readonly Func<T> _create;

        internal TaskCollection(Func<T> create)
        {
            _create = create;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index - 1]; }
        }

        /// <summary>
        /// The type argument is ignored, and Create always builds the kind passed to the
        /// constructor; the Task Scheduler creates the action or trigger of the type requested.
        /// </summary>
        public T Create(object type)
        {
            T item = _create();
            _items.Add(item);
            return item;
        }

        public void Remove(object index)
        {
            _items.RemoveAt(Convert.ToInt32(index) - 1);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    internal class ExecAction : IExecAction
    {
        public string Id { get; set; }

        public _TASK_ACTION_TYPE Type
        {
            get { return _TASK_ACTION_TYPE.TASK_ACTION_EXEC; }
        }

        public string Path { get; set; }

        public string WorkingDirectory { get; set; }
    }

    internal class LogonTrigger : ILogonTrigger
    {
        public string Id { get; set; }

        public _TASK_TRIGGER_TYPE2 Type
        {
            get { return _TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON; }
        }

        public string UserId { get; set; }

        public string Delay { get; set; }
    }

    internal class TaskDefinition : ITaskDefinition
    {
        public TaskDefinition()
        {
            Principal = new Principal();
            Actions = new TaskCollection<IAction>(() => new ExecAction());
            Triggers = new TaskCollection<ITrigger>(() => new LogonTrigger());
            Enabled = true;
        }

        public Principal Principal { get; private set; }

        public TaskCollection<IAction> Actions { get; private set; }

        public TaskCollection<ITrigger> Triggers { get; private set; }

        internal bool Enabled { get; set; }

        public string XmlText
        {
            get
            {
                return new XElement("Task",
                    new XElement("Principal", new XElement("RunLevel", Principal.RunLevel)),
                    new XElement("Settings", new XElement("Enabled", Enabled)),
                    new XElement("Triggers", Triggers.Cast<ILogonTrigger>().Select(t => new XElement("LogonTrigger",
                        new XAttribute("id", t.Id ?? ""), new XElement("UserId", t.UserId), new XElement("Delay", t.Delay)))),
                    new XElement("Actions", Actions.Cast<IExecAction>().Select(a => new XElement("Exec",
                        new XAttribute("id", a.Id ?? ""), new XElement("Command", a.Path), new XElement("WorkingDirectory", a.WorkingDirectory)))))
                    .ToString();
            }

            set
            {
                XElement task = XElement.Parse(value);
                Principal.RunLevel = (_TASK_RUNLEVEL)Enum.Parse(typeof(_TASK_RUNLEVEL), (string)task.Element("Principal").Element("RunLevel"));
                Enabled = (bool)task.Element("Settings").Element("Enabled");
                foreach (XElement el in task.Element("Triggers").Elements())
                {
                    var trigger = (ILogonTrigger)Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON);
                    trigger.Id = (string)el.Attribute("id");
                    trigger.UserId = (string)el.Element("UserId");
                    trigger.Delay = (string)el.Element("Delay");
                }
                foreach (XElement el in task.Element("Actions").Elements())
                {
                    var action = (IExecAction)Actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);
                    action.Id = (string)el.Attribute("id");
                    action.Path = (string)el.Element("Command");
                    action.WorkingDirectory = (string)el.Element("WorkingDirectory");
                }
            }
        }
    }

    internal class RegisteredTask : IRegisteredTask
    {
        private readonly string _file;

        public RegisteredTask(string file)
        {
            _file = file;
        }

        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(_file); }
        }

        /// <summary>
        /// A new copy of the stored definition on every call.
        /// </summary>
        public ITaskDefinition Definition
        {
            get { return Read(); }
        }

        public bool Enabled
        {
            get
            {
                return Read().Enabled;
            }

            set
            {
                TaskDefinition definition = Read();
                definition.Enabled = value;
                File.WriteAllText(_file, definition.XmlText);
            }
        }

        private TaskDefinition Read()
        {
            return new TaskDefinition { XmlText = File.ReadAllText(_file) };
        }
    }

    internal class TaskFolder : ITaskFolder
    {
        private readonly string _folder;

        public TaskFolder(string folder)
        {
            _folder = folder;
        }

        public IEnumerable<IRegisteredTask> GetTasks(int flags)
        {
            if (!Directory.Exists(_folder))
                return new IRegisteredTask[0];
            return Directory.GetFiles(_folder, "*.xml").Select(f => (IRegisteredTask)new RegisteredTask(f)).ToList();
        }

        /// <summary>
        /// Reads the XML into the task it registers; a task of the same name is replaced.
        /// </summary>
        public IRegisteredTask RegisterTask(string path, string xmlText, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl)
        {
            var definition = new TaskDefinition { XmlText = xmlText };
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, path + ".xml");
            File.WriteAllText(file, definition.XmlText);
            return new RegisteredTask(file);
        }

        public void DeleteTask(string name, int flags)
        {
            // Deleting a task that does not exist does nothing here, since File.Delete ignores a
            // missing file, whereas the Task Scheduler reports a file-not-found error.
            File.Delete(Path.Combine(_folder, name + ".xml"));
        }
    }

    public class TaskSchedulerClass
    {
        private static readonly string Root = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TaskScheduler");

        /// <summary>
        /// Only the local machine, as the current user, is served.
        /// </summary>
        public void Connect(object serverName, object user, object domain, object password)
        {
        }

        /// <summary>
        /// Any path yields a folder here, even one that does not exist; the Task Scheduler's
        /// GetFolder fails for a missing folder.
        /// </summary>
        public ITaskFolder GetFolder(string path)
        {
            return new TaskFolder(Path.Combine(Root, path.Trim('\\')));
        }

        public ITaskDefinition NewTask(uint flags)
        {
            return new TaskDefinition();
        }
    }
}
