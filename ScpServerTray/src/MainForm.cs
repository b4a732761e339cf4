/*
 * The window polls the server controller on a timer and mirrors its state in both the toolbar and
 * the tray menu, whose items share the same click handlers. Every server command goes through
 * RunCommand, which refreshes the state afterwards and then overrides the label and icon if the
 * command reported failure. A user's close is turned into hiding when the saved setting asks for
 * it, unless Exit has set _exiting first. The real close stops the timer and the log listener and
 * hides the tray icon. Start at login prefers a scheduled task and falls back to a registry key.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ScpServerTray.Properties;
using ValteMex.Sftp.Shared;

namespace ScpServerTray
{
    /// <summary>
    /// The tray program's window: the server's log, its commands and its state. The tray icon's
    /// menu holds the same commands; without a tray, the window holds them all.
    /// </summary>
    public partial class MainForm : Form
    {
        private readonly SftpServerController _controller = new SftpServerController();

        // Set by Exit, so that closing is not turned into hiding.
        private bool _exiting;

        public MainForm()
        {
            InitializeComponent();
            // The poll runs at the watchdog's interval, converted to whole milliseconds by the
            // cast, since Timer.Interval takes an int.
            stateTimer.Interval = (int)SftpConstants.WATCHDOG_INTERVAL.TotalMilliseconds;
            closeButtonMinimizesButton.Checked = AppSettings.Default.CloseButtonMinimizes;
            // Either mechanism counts as enabled, because StartAtLogin_Click writes the registry
            // key whenever scheduling the task throws.
            startAtLoginButton.Checked = TaskSchedulerHelper.IsLoginTaskScheduled() || RegistryHelper.IsRegistryKeyPresent();
            // The commands start out correct before the window shows, even though the timer only
            // starts in OnLoad.
            UpdateState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Listening is paired with StopListening in OnFormClosed, so it lasts exactly as long
            // as the loaded window.
            logGrid.StartListening();
            stateTimer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only UserClosing is intercepted, so a Windows shutdown or Application.Exit still
            // closes the window. With the setting on, the X button hides the window, while Exit
            // closes it because _exiting is already true.
            if (!_exiting && e.CloseReason == CloseReason.UserClosing && AppSettings.Default.CloseButtonMinimizes)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            stateTimer.Stop();
            logGrid.StopListening();
            // The tray icon is hidden on close so that it does not linger in the notification area
            // after the program ends.
            notifyIcon.Visible = false;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Reads the server's state and shows it: which commands are enabled, the status label and
        /// the tray icon.
        /// </summary>
        private void UpdateState()
        {
            bool installed = _controller.IsInstalled;
            // IsRunning is asked only when the server is installed. For example, if it is
            // installed but not running, Install, Stop and Restart are disabled, Uninstall and
            // Start are enabled, and the label reads "Stopped".
            bool running = installed && _controller.IsRunning;

            installButton.Enabled = installMenuItem.Enabled = !installed;
            uninstallButton.Enabled = uninstallMenuItem.Enabled = installed;
            startButton.Enabled = startMenuItem.Enabled = installed && !running;
            stopButton.Enabled = stopMenuItem.Enabled = running;
            restartButton.Enabled = restartMenuItem.Enabled = running;

            string state = !installed ? "Not installed" : running ? "Running" : "Stopped";
            statusLabel.Text = state;
            statusLabel.Image = running ? Resources.TrayRunning : Resources.TrayStopped;
            notifyIcon.Icon = running ? Resources.sftpserver_running : Resources.sftpserver_stopped;
            notifyIcon.Text = state;
        }

        private void RunCommand(string name, Func<bool> command)
        {
            bool succeeded = command();
            // The state is refreshed first so that the failure text can overwrite it. The next
            // timer tick calls UpdateState and replaces that text again.
            UpdateState();
            if (!succeeded)
            {
                statusLabel.Text = name + " failed";
                statusLabel.Image = Resources.Error;
                notifyIcon.Icon = Resources.Error_Icon;
            }
        }

        private bool Restart()
        {
            // If Stop reports failure, Restart ends there without trying Start.
            if (!_controller.Stop())
                return false;

            // Waits at most ten seconds for the server to stop.
            for (int i = 0; i < 100 && _controller.IsRunning; i++)
                Thread.Sleep(100);

            // Start is called even when the wait ran out with the server still running, and its
            // result alone decides whether Restart succeeded.
            return _controller.Start();
        }

        private void Start_Click(object sender, EventArgs e)
        {
            RunCommand("Start", _controller.Start);
        }

        private void Stop_Click(object sender, EventArgs e)
        {
            RunCommand("Stop", _controller.Stop);
        }

        private void Restart_Click(object sender, EventArgs e)
        {
            RunCommand("Restart", Restart);
        }

        private void Install_Click(object sender, EventArgs e)
        {
            RunCommand("Install", _controller.Install);
        }

        private void Uninstall_Click(object sender, EventArgs e)
        {
            RunCommand("Uninstall", _controller.Uninstall);
        }

        private void StartAtLogin_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click fires, so Checked here holds
            // the state the user just chose.
            if (startAtLoginButton.Checked)
            {
                try
                {
                    TaskSchedulerHelper.ScheduleLoginTask();
                }
                catch (TaskSchedulerException)
                {
                    // Only a TaskSchedulerException switches to the registry key; any other
                    // exception propagates out of the handler.
                    RegistryHelper.WriteRegistryKey();
                }
            }
            else
            {
                try
                {
                    TaskSchedulerHelper.UnscheduleLoginTask();
                }
                catch (TaskSchedulerException)
                {
                }
                // The registry key is removed in every case, because either mechanism may have
                // been the one used to enable start at login.
                RegistryHelper.RemoveRegistryKey();
            }
        }

        private void CloseButtonMinimizes_Click(object sender, EventArgs e)
        {
            // The setting is saved at once, so the next OnFormClosing reads the value just chosen.
            AppSettings.Default.CloseButtonMinimizes = closeButtonMinimizesButton.Checked;
            AppSettings.Default.Save();
        }

        private void About_Click(object sender, EventArgs e)
        {
            using (var about = new AboutForm())
            {
                about.ShowDialog(this);
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            // The flag has to be set before Close, which runs OnFormClosing synchronously.
            _exiting = true;
            Close();
        }

        private void Show_Click(object sender, EventArgs e)
        {
            Show();
            // Restoring the state undoes a minimize, and Activate brings the window to the front.
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void StateTimer_Tick(object sender, EventArgs e)
        {
            // Polling keeps the commands current when the server changes state outside this
            // window.
            UpdateState();
        }
    }
}
