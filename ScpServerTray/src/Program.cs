/*
 * Runs MainForm on an STA thread only when this process is the first to create the named mutex.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ScpServerTray
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			bool ownsMutex;
			// ownsMutex is true only if this call created the mutex, and the using block keeps it
			// open while the form runs, so later launches see it already exists.
			using (Mutex mutex = new Mutex(false, "ValteMexSCPServerTrayApp", out ownsMutex))
			{
				if (ownsMutex)
				{
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					Application.Run(new MainForm());
				}
				else
				{
					// Already running
					MessageBox.Show("ValteMex SCP Server is already running.");
				}
			}
		}
	}
}
