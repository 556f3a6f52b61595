using System;
using System.IO;

namespace ScannerService
{
	/// <summary>
	/// Records the service's errors in Error.log in the program's folder.
	/// </summary>
	public class clsError
	{
		/// <summary>
		/// Appends the time and the error to Error.log.
		/// </summary>
		/// <param name="err">The error to record.</param>
		public static void SaveError(Exception err)
		{
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log"), DateTime.Now + " " + err + Environment.NewLine);
		}
	}
}
