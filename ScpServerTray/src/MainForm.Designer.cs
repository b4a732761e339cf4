namespace ScpServerTray
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.startButton = new System.Windows.Forms.ToolStripButton();
            this.stopButton = new System.Windows.Forms.ToolStripButton();
            this.restartButton = new System.Windows.Forms.ToolStripButton();
            this.installButton = new System.Windows.Forms.ToolStripButton();
            this.uninstallButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.startAtLoginButton = new System.Windows.Forms.ToolStripButton();
            this.closeButtonMinimizesButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutButton = new System.Windows.Forms.ToolStripButton();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.logGrid = new ValteMex.Sftp.Shared.LogGrid();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.installMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uninstallMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stateTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startButton,
            this.stopButton,
            this.restartButton,
            this.installButton,
            this.uninstallButton,
            this.toolStripSeparator1,
            this.startAtLoginButton,
            this.closeButtonMinimizesButton,
            this.toolStripSeparator2,
            this.aboutButton,
            this.exitButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(840, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // startButton
            // 
            this.startButton.Image = global::ScpServerTray.Properties.Resources.Start;
            this.startButton.Name = "startButton";
            this.startButton.Text = "Start";
            this.startButton.Click += new System.EventHandler(this.Start_Click);
            // 
            // stopButton
            // 
            this.stopButton.Image = global::ScpServerTray.Properties.Resources.Stop;
            this.stopButton.Name = "stopButton";
            this.stopButton.Text = "Stop";
            this.stopButton.Click += new System.EventHandler(this.Stop_Click);
            // 
            // restartButton
            // 
            this.restartButton.Image = global::ScpServerTray.Properties.Resources.Restart;
            this.restartButton.Name = "restartButton";
            this.restartButton.Text = "Restart";
            this.restartButton.Click += new System.EventHandler(this.Restart_Click);
            // 
            // installButton
            // 
            this.installButton.Image = global::ScpServerTray.Properties.Resources.Install;
            this.installButton.Name = "installButton";
            this.installButton.Text = "Install";
            this.installButton.Click += new System.EventHandler(this.Install_Click);
            // 
            // uninstallButton
            // 
            this.uninstallButton.Image = global::ScpServerTray.Properties.Resources.Uninstall;
            this.uninstallButton.Name = "uninstallButton";
            this.uninstallButton.Text = "Uninstall";
            this.uninstallButton.Click += new System.EventHandler(this.Uninstall_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // startAtLoginButton
            // 
            this.startAtLoginButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.startAtLoginButton.CheckOnClick = true;
            this.startAtLoginButton.Name = "startAtLoginButton";
            this.startAtLoginButton.Text = "Start at login";
            this.startAtLoginButton.Click += new System.EventHandler(this.StartAtLogin_Click);
            // 
            // closeButtonMinimizesButton
            // 
            this.closeButtonMinimizesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeButtonMinimizesButton.CheckOnClick = true;
            this.closeButtonMinimizesButton.Name = "closeButtonMinimizesButton";
            this.closeButtonMinimizesButton.Text = "Close button minimizes";
            this.closeButtonMinimizesButton.Click += new System.EventHandler(this.CloseButtonMinimizes_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // aboutButton
            // 
            this.aboutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Text = "About";
            this.aboutButton.Click += new System.EventHandler(this.About_Click);
            // 
            // exitButton
            // 
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exitButton.Name = "exitButton";
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.Exit_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 438);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(840, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // logGrid
            // 
            this.logGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logGrid.Location = new System.Drawing.Point(0, 25);
            this.logGrid.Name = "logGrid";
            this.logGrid.Size = new System.Drawing.Size(840, 413);
            this.logGrid.TabIndex = 1;
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenu;
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.Show_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMenuItem,
            this.startMenuItem,
            this.stopMenuItem,
            this.restartMenuItem,
            this.installMenuItem,
            this.uninstallMenuItem,
            this.toolStripSeparator3,
            this.aboutMenuItem,
            this.exitMenuItem});
            this.contextMenu.Name = "contextMenu";
            // 
            // showMenuItem
            // 
            this.showMenuItem.Name = "showMenuItem";
            this.showMenuItem.Text = "Show";
            this.showMenuItem.Click += new System.EventHandler(this.Show_Click);
            // 
            // startMenuItem
            // 
            this.startMenuItem.Name = "startMenuItem";
            this.startMenuItem.Text = "Start";
            this.startMenuItem.Click += new System.EventHandler(this.Start_Click);
            // 
            // stopMenuItem
            // 
            this.stopMenuItem.Name = "stopMenuItem";
            this.stopMenuItem.Text = "Stop";
            this.stopMenuItem.Click += new System.EventHandler(this.Stop_Click);
            // 
            // restartMenuItem
            // 
            this.restartMenuItem.Name = "restartMenuItem";
            this.restartMenuItem.Text = "Restart";
            this.restartMenuItem.Click += new System.EventHandler(this.Restart_Click);
            // 
            // installMenuItem
            // 
            this.installMenuItem.Name = "installMenuItem";
            this.installMenuItem.Text = "Install";
            this.installMenuItem.Click += new System.EventHandler(this.Install_Click);
            // 
            // uninstallMenuItem
            // 
            this.uninstallMenuItem.Name = "uninstallMenuItem";
            this.uninstallMenuItem.Text = "Uninstall";
            this.uninstallMenuItem.Click += new System.EventHandler(this.Uninstall_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new System.EventHandler(this.About_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.Exit_Click);
            // 
            // stateTimer
            // 
            this.stateTimer.Tick += new System.EventHandler(this.StateTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 460);
            this.Controls.Add(this.logGrid);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Icon = global::ScpServerTray.Properties.Resources.sftpserver;
            this.Name = "MainForm";
            this.Text = "ValteMex SCP Server";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.ToolStrip toolStrip;
        internal System.Windows.Forms.ToolStripButton startButton;
        internal System.Windows.Forms.ToolStripButton stopButton;
        internal System.Windows.Forms.ToolStripButton restartButton;
        internal System.Windows.Forms.ToolStripButton installButton;
        internal System.Windows.Forms.ToolStripButton uninstallButton;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton startAtLoginButton;
        internal System.Windows.Forms.ToolStripButton closeButtonMinimizesButton;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton aboutButton;
        internal System.Windows.Forms.ToolStripButton exitButton;
        internal System.Windows.Forms.StatusStrip statusStrip;
        internal System.Windows.Forms.ToolStripStatusLabel statusLabel;
        internal ValteMex.Sftp.Shared.LogGrid logGrid;
        internal System.Windows.Forms.NotifyIcon notifyIcon;
        internal System.Windows.Forms.ContextMenuStrip contextMenu;
        internal System.Windows.Forms.ToolStripMenuItem showMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem startMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem stopMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem restartMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem installMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uninstallMenuItem;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        internal System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        internal System.Windows.Forms.Timer stateTimer;
    }
}
