// Stand-in for the outside Pegasus Library: only the members that the scanner service calls.
using System.ServiceProcess;

namespace Pegasus.ServiceProcess
{
	/// <summary>
	/// A service that hands itself to the service host.
	/// </summary>
	public class ServiceExecutable : ServiceBase
	{
		/// <summary>
		/// Creates the service under the name the host and the installer use.
		/// </summary>
		/// <param name="serviceName">Name of the service.</param>
		public ServiceExecutable(string serviceName)
		{
			this.ServiceName = serviceName;
		}

		/// <summary>
		/// Runs the service in the service host until the host stops it.
		/// </summary>
		/// <param name="args">Arguments passed to the program.</param>
		public void RunService(string[] args)
		{
			ServiceBase.Run(this);
		}
	}
}
