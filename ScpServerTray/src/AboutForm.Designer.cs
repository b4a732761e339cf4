namespace ScpServerTray
{
    partial class AboutForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblVersion;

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
	        this.lblVersion = new System.Windows.Forms.Label();
	        this.SuspendLayout();
	        // 
	        // lblVersion
	        // 
	        this.lblVersion.AutoSize = true;
	        this.lblVersion.BackColor = System.Drawing.Color.Transparent;
	        this.lblVersion.ForeColor = System.Drawing.Color.White;
	        this.lblVersion.Location = new System.Drawing.Point(291, 182);
	        this.lblVersion.Name = "lblVersion";
	        this.lblVersion.Size = new System.Drawing.Size(59, 13);
	        this.lblVersion.TabIndex = 0;
	        this.lblVersion.Text = "Version {0}";
	        // 
	        // AboutForm
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.BackgroundImage = global::ScpServerTray.Properties.Resources.scp_server_splash;
	        this.ClientSize = new System.Drawing.Size(415, 213);
	        this.Controls.Add(this.lblVersion);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	        this.Name = "AboutForm";
	        this.ShowInTaskbar = false;
	        this.Text = "AboutForm";
	        this.TopMost = true;
	        this.ResumeLayout(false);
	        this.PerformLayout();
        }

        #endregion

    }
}
