using System;
using System.IO;
using System.Text;
using System.Threading;

namespace ScannerService
{
	/// <summary>
	/// Scans this laptop and appends each scan to Scan.log in the program's folder.
	/// </summary>
	public class clsScan
	{
		/// <summary>
		/// Time between two scans, in milliseconds.
		/// </summary>
		private const int SCAN_INTERVAL = 60000;

		/// <summary>
		/// Scans the laptop once a minute until the thread is aborted.
		/// </summary>
		public void Startup()
		{
			while (true)
			{
				try
				{
					Scan();
				}
				catch (ThreadAbortException)
				{
					// do nothing
				}
				catch (Exception err)
				{
					clsError.SaveError(err);
				}
				Thread.Sleep(SCAN_INTERVAL);
			}
		}

		/// <summary>
		/// Appends the time, machine name, OS version and each ready drive's free space and size to Scan.log.
		/// </summary>
		private void Scan()
		{
			StringBuilder scan = new StringBuilder();
			scan.AppendLine(DateTime.Now + " " + Environment.MachineName + " " + Environment.OSVersion);
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				// A drive that is not ready throws when its size is read.
				if (drive.IsReady)
				{
					scan.AppendLine("\t" + drive.Name + " free " + drive.AvailableFreeSpace + " of " + drive.TotalSize + " bytes");
				}
			}
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scan.log"), scan.ToString());
		}
	}
}
