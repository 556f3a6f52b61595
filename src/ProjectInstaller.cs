using System; 
using System.Diagnostics;
using System.Collections; 

using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

using LaptopBuddyScanner_Console.Resources;

namespace LaptopBuddyScanner_Console
{
 	/// <summary>
 	/// RunInstaller(true) lets installutil and setup projects find this class and run its
 	/// installers.
 	/// </summary>
 	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{   
		private System.ComponentModel.IContainer components = null;
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
		private System.ServiceProcess.ServiceInstaller serviceInstaller1;

		/// <summary>
		/// Constructor for the ProjectInstaller class.
		/// </summary>
		public ProjectInstaller()
		{   
			// Sets the LocalSystem account with no credentials and Automatic start, so the service
			// also starts at each boot.
			InitializeComponent();
		}

		/// <summary>
		/// Installation process. Starts the scanner service after it is installed.
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver) 
		{ 
			// Runs both child installers first, so the service exists under this name before Start
			// is called.
			base.Install(stateSaver);
			ServiceController sc = new ServiceController(Localization.ServiceName);

			// A start failure is not rethrown, so the installation still succeeds and the failure
			// only reaches the event log.
			try 
			{
				// If the service throws an exception on Start() it means that it did not
				// install properly. For example if the service already exists.
				sc.Start();
			}
			catch (Exception ex) 
			{
				// Write to the event log that the service did not install correctly.
                try
                {
                    // Any failure while logging is swallowed so it cannot turn the start failure
                    // into an install failure.
                    string sSource    = Localization.LaptopBuddyServiceInstaller;
                    string sLog       = Localization.ApplicationEventLogName;
                    
                    if(!EventLog.SourceExists(sSource))
                    {
                        EventLog.CreateEventSource(sSource,sLog);
                    }

                    // ... and create them in the event log
                    EventLog eventLog  =new EventLog();

                    eventLog.Source    =sSource;
                    eventLog.WriteEntry
                        (string.Format(Localization.ServiceInstallerErrorMessage,
                        ex.Message),EventLogEntryType.Error);
                }
                catch (Exception)
                {
                }
			}
			finally
			{
				// cleanup
				sc.Dispose();
			}
		}
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{   
			if( disposing )
			{   
				if(components != null)
				{   
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Initializes process account, startup type, and description settings for the service.
		/// </summary>
		private void InitializeComponent()
		{   
			this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

			// 
			// serviceProcessInstaller1
			// 
			this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller1.Password = null;
			this.serviceProcessInstaller1.Username = null;

			// 
			// serviceInstaller1
			// 
			this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			this.serviceInstaller1.Description = Localization.ServiceDescription;
			this.serviceInstaller1.DisplayName = Localization.ServiceDisplayName;
			this.serviceInstaller1.ServiceName = Localization.ServiceName;
			
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
																					  this.serviceProcessInstaller1,
																					  this.serviceInstaller1});
		}
	}
}
