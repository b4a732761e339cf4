/*
 * Shows a borderless, topmost about box with the assembly version in its label, centred on its
 * parent and closed by any click on the form.
 */
using System;
using System.Windows.Forms;

namespace ScpServerTray
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            lblVersion.Text = string.Format("Version {0}", this.GetType().Assembly.GetName().Version);
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            this.Close();
        }
    }
}
