/*
 * Drives MainForm by clicking its buttons with PerformClick. It checks the status label, which
 * buttons are enabled, and the side effects left in the Windows Task Scheduler root folder, the
 * registry and the saved user settings. A separate SftpServerController changes server state
 * without going through the form. OurTasks reads the scheduler directly to see what
 * TaskSchedulerHelper left behind. Dispose undoes every effect a test may leave, so each test
 * starts with no installed server, no login task and no registry key.
 */
using System.Linq;
using System.Windows.Forms;
using Interop.Taskschd;
using ScpServerTray;
using Xunit;
using ValteMex.Sftp.Shared;

namespace ValteMex.Sftp.Tests
{
    /// <summary>
    /// The tray program's jobs through MainForm, with the stand-in server and Task Scheduler.
    /// </summary>
    public class TrayTests : SettingsFileGuard
    {
        /// <summary>
        /// Changes the server without going through the form, as in the failing-start test, and
        /// cleans up in Dispose.
        /// </summary>
        private readonly SftpServerController _controller = new SftpServerController();
        private readonly MainForm _form = new MainForm();

        /// <summary>
        /// Runs after every test. It disposes the form, stops the server before uninstalling it,
        /// removes the login task and registry key even when the test never created them, and calls
        /// the base cleanup last.
        /// </summary>
        public override void Dispose()
        {
            _form.Dispose();
            _controller.Stop();
            _controller.Uninstall();
            TaskSchedulerHelper.UnscheduleLoginTask();
            RegistryHelper.RemoveRegistryKey();
            base.Dispose();
        }

        private static IRegisteredTask[] OurTasks()
        {
            // GetTasks(0) leaves out hidden tasks. Matching on the name prefix also catches a copy
            // registered under a longer name, so the single-task checks can see duplicates.
            return new TaskSchedulerClass().GetFolder("\\").GetTasks(0)
                .Where(t => t.Name.StartsWith("ValteMex SCP Server Tray App Startup Task")).ToArray();
        }

        [Fact]
        public void CommandsSetTheStateShown()
        {
            _form.Show();
            // The later tests start from this state too: nothing is installed, so only Install can
            // act.
            Assert.Equal("Not installed", _form.statusLabel.Text);
            Assert.False(_form.startButton.Enabled || _form.uninstallButton.Enabled);

            // Each click updates the label before it returns, so the asserts can follow
            // immediately.
            _form.installButton.PerformClick();
            Assert.Equal("Stopped", _form.statusLabel.Text);
            Assert.True(_form.startButton.Enabled && _form.uninstallButton.Enabled);
            Assert.False(_form.installButton.Enabled || _form.stopButton.Enabled || _form.restartButton.Enabled);

            _form.startButton.PerformClick();
            Assert.Equal("Running", _form.statusLabel.Text);
            Assert.True(_form.stopButton.Enabled && _form.restartButton.Enabled);
            Assert.False(_form.startButton.Enabled);

            // Restarting from Running must end in Running again.
            _form.restartButton.PerformClick();
            Assert.Equal("Running", _form.statusLabel.Text);

            _form.stopButton.PerformClick();
            Assert.Equal("Stopped", _form.statusLabel.Text);

            _form.uninstallButton.PerformClick();
            Assert.Equal("Not installed", _form.statusLabel.Text);
        }

        [Fact]
        public void ACommandThatFailsIsNamedInTheStatus()
        {
            _form.installButton.PerformClick();
            // Uninstalling without going through the form leaves its Start button enabled, but the
            // start it runs then fails.
            _controller.Uninstall();
            _form.startButton.PerformClick();
            // The status names the command that failed instead of showing a server state.
            Assert.Equal("Start failed", _form.statusLabel.Text);
        }

        [Fact]
        public void StartAtLoginToggle()
        {
            Assert.False(_form.startAtLoginButton.Checked);
            _form.startAtLoginButton.PerformClick();
            Assert.True(TaskSchedulerHelper.IsLoginTaskScheduled());
            // A fresh form must read the checkbox state from the scheduler, not from the first
            // form's state.
            using (var restarted = new MainForm())
                Assert.True(restarted.startAtLoginButton.Checked);

            _form.startAtLoginButton.PerformClick();
            Assert.False(TaskSchedulerHelper.IsLoginTaskScheduled());
            // Unchecking deletes the task instead of only disabling it.
            Assert.Empty(OurTasks());
        }

        [Fact]
        public void RegistryKeyWritePresentRemove()
        {
            Assert.False(RegistryHelper.IsRegistryKeyPresent());
            RegistryHelper.WriteRegistryKey();
            Assert.True(RegistryHelper.IsRegistryKeyPresent());
            RegistryHelper.RemoveRegistryKey();
            Assert.False(RegistryHelper.IsRegistryKeyPresent());
            // Removing the key a second time, when it is already absent, must not throw.
            RegistryHelper.RemoveRegistryKey();
        }

        [Fact]
        public void CloseButtonHidesWhenTheSettingIsOnAndClosesWhenOff()
        {
            // CloseButtonMinimizes is saved across runs, so its value is kept here and restored in
            // finally.
            bool saved = AppSettings.Default.CloseButtonMinimizes;
            try
            {
                _form.Show();
                // The click toggles the setting, so it is clicked only when the setting is off.
                if (!_form.closeButtonMinimizesButton.Checked)
                    _form.closeButtonMinimizesButton.PerformClick();
                Assert.True(AppSettings.Default.CloseButtonMinimizes);
                _form.Close();
                // With the setting on, Close hides the form and leaves it undisposed, so it can be
                // shown again.
                Assert.False(_form.Visible);
                Assert.False(_form.IsDisposed);

                _form.Show();
                _form.closeButtonMinimizesButton.PerformClick();
                Assert.False(AppSettings.Default.CloseButtonMinimizes);
                _form.Close();
                // With the setting off, Close disposes the shown form.
                Assert.True(_form.IsDisposed);
            }
            finally
            {
                AppSettings.Default.CloseButtonMinimizes = saved;
                AppSettings.Default.Save();
            }
        }

        [Fact]
        public void LogGridShowsARowForAServerMessage()
        {
            _form.Show();
            _form.installButton.PerformClick();
            _form.startButton.PerformClick();
            // logGrid holds the DataGridView as its first child control.
            var grid = (DataGridView)_form.logGrid.Controls[0];
            // DoEvents lets queued messages run on this thread, so log rows can be added while
            // WaitFor polls up to its limit of 15.
            Assert.True(ServerTests.WaitFor(() => { Application.DoEvents(); return grid.Rows.Count > 0; }, 15));
            Assert.StartsWith("Server started", (string)grid.Rows[0].Cells["Message"].Value);
        }

        [Fact]
        public void LoginTaskIsNotScheduledWhenDisabledDelayedOtherwiseOrWithAnExtraTrigger()
        {
            TaskSchedulerHelper.ScheduleLoginTask();
            ITaskFolder folder = new TaskSchedulerClass().GetFolder("\\");
            IRegisteredTask task = OurTasks().Single();
            // A disabled task counts as not scheduled.
            task.Enabled = false;
            Assert.False(TaskSchedulerHelper.IsLoginTaskScheduled());
            task.Enabled = true;
            Assert.True(TaskSchedulerHelper.IsLoginTaskScheduled());

            ITaskDefinition definition = task.Definition;
            ((ILogonTrigger)definition.Triggers[1]).Delay = "PT30S";
            // Flag 6 is create-or-update, so this call replaces the task of the same name with the
            // edited definition.
            folder.RegisterTask(task.Name, definition.XmlText, 6, null, null, _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN, null);
            Assert.False(TaskSchedulerHelper.IsLoginTaskScheduled());

            definition = task.Definition;
            ((ILogonTrigger)definition.Triggers[1]).Delay = "PT15S";
            definition.Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON);
            folder.RegisterTask(task.Name, definition.XmlText, 6, null, null, _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN, null);
            Assert.False(TaskSchedulerHelper.IsLoginTaskScheduled());

            // Scheduling again rewrites the task, after which the check passes.
            TaskSchedulerHelper.ScheduleLoginTask();
            Assert.True(TaskSchedulerHelper.IsLoginTaskScheduled());
        }

        [Fact]
        public void SchedulingReplacesAnActionAndATriggerEditedByHand()
        {
            TaskSchedulerHelper.ScheduleLoginTask();
            IRegisteredTask task = OurTasks().Single();
            ITaskDefinition definition = task.Definition;
            // Changing the action and trigger ids shows that ScheduleLoginTask replaces
            // hand-edited entries instead of keeping them.
            definition.Actions[1].Id = "Edited";
            definition.Triggers[1].Id = "Edited";
            new TaskSchedulerClass().GetFolder("\\").RegisterTask(task.Name, definition.XmlText, 6, null, null, _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN, null);

            TaskSchedulerHelper.ScheduleLoginTask();
            Assert.True(TaskSchedulerHelper.IsLoginTaskScheduled());
        }

        [Fact]
        public void SchedulingTwiceLeavesOneTaskAndUnschedulingAMissingTaskDoesNothing()
        {
            TaskSchedulerHelper.ScheduleLoginTask();
            TaskSchedulerHelper.ScheduleLoginTask();
            Assert.Single(OurTasks());
            // The second call must replace the action, not add another one.
            Assert.Equal(1, OurTasks()[0].Definition.Actions.Count);
            TaskSchedulerHelper.UnscheduleLoginTask();
            // Unscheduling when no task exists must not throw.
            TaskSchedulerHelper.UnscheduleLoginTask();
            Assert.Empty(OurTasks());
        }
    }
}
