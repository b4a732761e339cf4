/*
 * Creates, removes and checks a per-user Task Scheduler task that launches this executable at the
 * current user's logon with the highest run level. Each public method connects to the local
 * scheduler and finds the task in the root folder by a name built from the current Windows
 * account. ScheduleLoginTask reuses an existing definition, strips any action or trigger lacking
 * the expected ID and type, and re-registers it, while IsLoginTaskScheduled checks the same
 * settings field by field. Scheduling and unscheduling wrap failures in TaskSchedulerException,
 * but the check returns false instead.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Principal;
using Interop.Taskschd;

namespace ScpServerTray
{
	internal static class TaskSchedulerHelper
	{
		
		#region Constants

		/// <summary>
		/// Ends with a space because GetTaskName appends the account name directly.
		/// </summary>
		private const string STARTUP_TASK_NAME = "ValteMex SCP Server Tray App Startup Task ";
		/// <summary>
		/// Fixed IDs mark the action and trigger this class owns, so reruns can find and keep them
		/// while dropping others.
		/// </summary>
		private const string EXEC_ACTION_ID = "ValteMex SCP Tray Exec Action";
		private const string TRIGGER_ID = "ValteMex SCP Tray Trigger";

		#endregion

		#region Public Methods

		/// <summary>
		/// Uses the Task Scheduler library to schedule our login task.
		/// </summary>
		public static void ScheduleLoginTask()
		{
			try
			{
				TaskSchedulerClass ts = new TaskSchedulerClass();
				ts.Connect(null, null, null, null); // Local machine with no creds is all that's supported, using the current user.

				ITaskFolder rootFolder = ts.GetFolder("\\");
				IRegisteredTask task = null;
				// The name match is exact and case-sensitive, and each Windows account gets its
				// own task.
				foreach (IRegisteredTask t in rootFolder.GetTasks(0))
				{
					if (t.Name.Equals(GetTaskName()))
					{
						task = t;
						break;
					}
				}

				ITaskDefinition definition = null;
				// Editing an existing definition rather than a new one keeps any settings this
				// method does not touch.
				if (task == null)
				{
					definition = ts.NewTask(0U);
				}
				else
				{
					definition = task.Definition;
				}

				// Set on every run, so an existing task is raised to the highest run level too.
				definition.Principal.RunLevel = _TASK_RUNLEVEL.TASK_RUNLEVEL_HIGHEST;
				
				IExecAction execAction = null;
				if (definition.Actions.Count > 0)
				{
					var actionsToRemove = new System.Collections.Generic.List<int>();
					int i = 1;
					foreach (IAction action in definition.Actions)
					{
						if (action.Id.Equals(EXEC_ACTION_ID) && action.Type == _TASK_ACTION_TYPE.TASK_ACTION_EXEC)
						{
							execAction = action as IExecAction;
						}
						else
						{
							actionsToRemove.Add(i);
						}
						++i;
					}

					// Indices start at 1 to match the 1-based collection, and removing from the
					// highest down keeps earlier positions valid: with actions at 1, 2 and 3 where
					// 2 is ours, removal goes 3 then 1.
					actionsToRemove.Reverse();
					foreach (int j in actionsToRemove)
					{
						definition.Actions.Remove(j);
					}
				}
				// Also when none of the existing actions was ours.
				if (execAction == null)
				{
					execAction = definition.Actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC) as IExecAction;
				}
				execAction.Path = GetExePath();
				execAction.Id = EXEC_ACTION_ID;
				// The working directory is derived from the path just set, so the launched
				// executable starts in its own folder.
				execAction.WorkingDirectory = System.IO.Path.GetDirectoryName(execAction.Path);

				ILogonTrigger logonTrigger = null;
				if (definition.Triggers.Count > 0)
				{
					var triggersToRemove = new System.Collections.Generic.List<int>();
					int i = 1;
					foreach (ITrigger trigger in definition.Triggers)
					{
						// Same filtering as for actions: only a logon trigger carrying TRIGGER_ID
						// survives.
						if (trigger.Id.Equals(TRIGGER_ID) && trigger.Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON)
						{
							logonTrigger = trigger as ILogonTrigger;
						}
						else
						{
							triggersToRemove.Add(i);
						}
						++i;
					}

					triggersToRemove.Reverse();
					foreach (int j in triggersToRemove)
					{
						definition.Triggers.Remove(j);
					}
				}
				if (logonTrigger == null)
				{
					logonTrigger = definition.Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON) as ILogonTrigger;
				}
				logonTrigger.Id = TRIGGER_ID;
				logonTrigger.UserId = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
				// IsLoginTaskScheduled compares against this exact string, so both must change
				// together.
				logonTrigger.Delay = "PT15S"; // 15 seconds

				// CREATE_OR_UPDATE overwrites a same-named task, and the interactive-token logon
				// runs it in the user's session without storing a password.
				task = rootFolder.RegisterTask(GetTaskName(), definition.XmlText, (int)(_TASK_CREATION.TASK_CREATE_OR_UPDATE), logonTrigger.UserId, null, _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN, null);
				task.Enabled = true;
			}
			catch (Exception ex)
			{
				// Any COM or lookup failure surfaces as one exception type, with the original kept
				// as InnerException.
				throw new TaskSchedulerException("Error communicating with Task Scheduler.", ex);
			}
		}

		/// <summary>
		/// Uses the Task Scheduler library to unschedule our login task.
		/// </summary>
		public static void UnscheduleLoginTask()
		{
			try
			{
				TaskSchedulerClass ts = new TaskSchedulerClass();
				ts.Connect(null, null, null, null); // Local machine with no creds is all that's supported, using the current user.

				ITaskFolder rootFolder = ts.GetFolder("\\");
				IRegisteredTask task = null;
				foreach (IRegisteredTask t in rootFolder.GetTasks(0))
				{
					if (t.Name.Equals(GetTaskName()))
					{
						task = t;
						break;
					}
				}

				// A missing task is not an error, so unscheduling twice is harmless.
				if (task != null)
				{
					rootFolder.DeleteTask(task.Name, 0);
				}
			}
			catch (Exception ex)
			{
				throw new TaskSchedulerException("Error Communicating with Task Scheduler.", ex);
			}
		}

		/// <summary>
		/// Verifies our login task scheduling action, useful as a check for the installer.
		/// </summary>
		public static bool IsLoginTaskScheduled()
		{
			// Each check mirrors a value ScheduleLoginTask writes, and the first mismatch returns
			// false.
			try
			{
				TaskSchedulerClass ts = new TaskSchedulerClass();
				ts.Connect(null, null, null, null); // Local machine with no creds is all that's supported, using the current user.

				ITaskFolder rootFolder = ts.GetFolder("\\");
				IRegisteredTask task = null;
				foreach (IRegisteredTask t in rootFolder.GetTasks(0))
				{
					if (t.Name.Equals(GetTaskName()))
					{
						task = t;
						break;
					}
				}

				if (task == null)
				{
					return false; // Not installed if we don't have it
				}

				if (!task.Enabled)
				{
					return false;
				}

				ITaskDefinition definition = task.Definition;

				if (definition.Principal.RunLevel != _TASK_RUNLEVEL.TASK_RUNLEVEL_HIGHEST)
				{
					return false;
				}

				// Exactly one action and one trigger are required, matching the cleanup done when
				// scheduling; index 1 is the only item in these 1-based collections.
				if (definition.Actions.Count != 1)
				{
					return false;
				}

				if (!definition.Actions[1].Id.Equals(EXEC_ACTION_ID))
				{
					return false;
				}

				if (definition.Actions[1].Type != _TASK_ACTION_TYPE.TASK_ACTION_EXEC)
				{
					return false;
				}

				IExecAction execAction = definition.Actions[1] as IExecAction;
				if (execAction == null)
				{
					return false;
				}

				// Paths compare case-insensitively, and a moved executable makes the task count as
				// not scheduled.
				if (!execAction.Path.Equals(GetExePath(), StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}

				if (!execAction.Id.Equals(EXEC_ACTION_ID))
				{
					return false;
				}

				if (!execAction.WorkingDirectory.Equals(Path.GetDirectoryName(execAction.Path), StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}

				if (definition.Triggers.Count != 1)
				{
					return false;
				}

				ILogonTrigger logonTrigger = definition.Triggers[1] as ILogonTrigger;
				if (logonTrigger == null)
				{
					return false;
				}
				
				if (!logonTrigger.Id.Equals(TRIGGER_ID, StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}

				if (!WindowsIdentity.GetCurrent().Name.Equals(logonTrigger.UserId, StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}

				// Ordinal, case-sensitive comparison against the delay string written by
				// ScheduleLoginTask.
				if (!"PT15S".Equals(logonTrigger.Delay))
				{
					return false;
				}

				// It's all good
				return true;
			}
			catch (Exception) // No need to handle an exception as a reason to break the program
			{
				// Any failure, including an unreachable scheduler, reads as not scheduled instead
				// of propagating.
				return false;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Gets the path to the executable.
		/// </summary>
		private static string GetExePath()
		{
			// Location of the assembly holding this class, normalised to a full path for both the
			// exec action and the path check.
			string location = typeof(TaskSchedulerHelper).Assembly.Location;
			return Path.GetFullPath(location);
		}

		/// <summary>
		/// Returns the task name we'll use.
		/// </summary>
		private static string GetTaskName()
		{
			return STARTUP_TASK_NAME + System.Security.Principal.WindowsIdentity.GetCurrent().Name.Replace('\\', '_');
		}

		#endregion

	}

    /// <summary>
    /// Wraps Task Scheduler failures from the scheduling methods, and the protected constructor
    /// supports deserialization under the Serializable attribute.
    /// </summary>
    [Serializable]
    public class TaskSchedulerException : ApplicationException
    {
	    public TaskSchedulerException()
	    {
	    }

	    public TaskSchedulerException(string message) : base(message)
	    {
	    }

	    public TaskSchedulerException(string message, Exception inner) : base(message, inner)
	    {
	    }

	    protected TaskSchedulerException(
	      SerializationInfo info,
	      StreamingContext context)
		    : base(info, context)
	    {
	    }
    }

}
