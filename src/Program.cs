using System;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Security.Principal;

namespace LaptopBuddyScanner_Console
{
    /// <summary>
    /// Laptop Buddy scanner service program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The constructor uses Localization.ServiceName, the same name the installer registers
            // and starts.
            Service1 MyService	 = new Service1();
			MyService.RunService(args);
        }
    }
}
