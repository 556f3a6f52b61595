using System;
using System.Threading;

using Pegasus.ServiceProcess;

using LaptopBuddyScanner_Console.Resources;

namespace LaptopBuddyScanner_Console
{
	/// <summary>
	/// Windows service for the Laptop Buddy scanner.
	/// Establishes what process is called when the service is started, paused, continued, or stopped.
	/// </summary>
	public class Service1 : ServiceExecutable
	{
		private Thread thread;

		/// <summary>
		/// Name of the service.
		/// </summary>
		public static string MYSERVICE_NAME {get {return Localization.ServiceName;}}

		/// <summary>
		/// Custom display name for the LB Scanner service.
		/// </summary>
		public static string MYSERVICE_DISPLAYNAME {get {return Localization.ServiceDisplayName;}}

		/// <summary>
		/// Description explaining the purpose of a custom service.
		/// </summary>
		public static string MYSERVICE_DESCRIPTION {get {return Localization.ServiceDescription;}}

		/// <summary>
		/// Constructor for the Service1 class.  Provides initialization for the service.
		/// </summary>
		public Service1() : base(Localization.ServiceName)
		{   
			// Allows pausing and continuing the service process.
			this.CanPauseAndContinue = true; 
		}

		/// <summary>
		/// Called when a service is executed.  This event specifies what process should be run when the service starts.
		/// For the Laptop Buddy Scanner Service, it runs the Startup() method of the clsScan class on a new thread.
		/// </summary>
		/// <param name="args">Arguments passed to the service when it starts.</param>
		protected override void OnStart(string[] args)
		{   
			// Only failures creating or starting the thread are caught here; exceptions thrown
			// inside Startup occur on the worker thread and never reach this block.
			try
			{
				// The scan runs on its own thread so OnStart returns to the Service Control
				// Manager without waiting for it.
				thread = new Thread(new ScannerService.clsScan().Startup);
				thread.Start();
			}
			catch (ThreadAbortException)
			{   
				// do nothing
 			}
			catch (Exception err)
			{
                ScannerService.clsError.SaveError(err);    
			}
		}

		/// <summary>
		/// When implemented in a derived class, executes when a Stop command is sent to the service by the Service Control Manager (SCM).  Specifies actions to take when a service stops running.
		/// </summary>
		protected override void OnStop()
		{
			try
			{
                // abort the worker thread
                if (thread != null && thread.IsAlive)
                {
                    // A paused worker is resumed first, as the abort only reaches a running thread.
                    if ((thread.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
                    {
                        thread.Resume();
                    }
                    // Abort raises ThreadAbortException inside the worker, not here, so the
                    // catches below see only failures of the call itself.
                    thread.Abort();
                }
            }
            catch (ThreadAbortException)
            {   
                // do nothing
            }
            catch (Exception err)
            {
                ScannerService.clsError.SaveError(err);
            }
            finally
            {   
                // Checked again so the worker is aborted even when the first attempt threw;
                // clearing the field means a later stop finds nothing to abort.
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();           
                }
                // cleanup
                thread = null;
            }
		}


		/// <summary>
		/// When implemented in a derived class, executes when a Pause command is sent to the service by the Service Control Manager (SCM).  Specifies actions to take when a service pauses.
		/// </summary>
		protected override void OnPause() 
		{ 
			try
			{   
				// If no start has run, thread is null and the resulting exception is passed to
				// SaveError.
				thread.Suspend();
			}
			catch (ThreadAbortException)
			{   
				// do nothing
 			}
			catch (Exception err)
			{
                ScannerService.clsError.SaveError(err);    
			}
		}

		/// <summary>
		/// When implemented in a derived class, OnContinue runs when a Continue command is sent to the service by the Service Control Manager (SCM). Specifies actions to take when a service resumes normal functioning after being paused.
		/// </summary>
		protected override void OnContinue() 
		{
			try
			{   
				// Resume applies only to a thread suspended by OnPause; otherwise it throws and
				// the error is recorded.
				thread.Resume();
			}
			catch (ThreadAbortException)
			{   
				// do nothing
 			}
			catch (Exception err)
			{
                ScannerService.clsError.SaveError(err);    
			}
		}
	}
}
