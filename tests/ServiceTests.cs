/*
 * Tests drive Service1 directly through TestService's public wrappers and check what it writes:
 * Scan.log and Error.log in the base directory, and the application event log. Each log test
 * deletes its file first, then polls it until the expected text appears, so only output from the
 * current run can pass. The install test first tries to start the service by name and expects the
 * installer to log that same failure as an error.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using LaptopBuddyScanner_Console.Resources;
using Xunit;

namespace LaptopBuddyScanner_Console.Tests
{
	/// <summary>
	/// Service1 with the service host's calls open to the tests.
	/// </summary>
	public class TestService : Service1
	{
		public void Start() { OnStart(new string[0]); }
		public void Pause() { OnPause(); }
		public void Continue() { OnContinue(); }
		public void End() { OnStop(); }
	}

	public class ServiceTests
	{
		private static string Fresh(string name)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
			File.Delete(path);
			return path;
		}

		private static string LogText(string path, string expected)
		{
			// Polls up to 100 times at 100 ms, about ten seconds, then returns whatever is there
			// so the assertion reports the miss; if the file never appears, the final read throws.
			for (int i = 0; i < 100 && !(File.Exists(path) && File.ReadAllText(path).Contains(expected)); i++)
			{
				Thread.Sleep(100);
			}
			return File.ReadAllText(path);
		}

		[Fact]
		public void StartScansThisMachine()
		{
			string log = Fresh("Scan.log");
			TestService service = new TestService();
			service.Start();
			try
			{
				string scan = LogText(log, Environment.MachineName);
				Assert.Contains(Environment.MachineName, scan);
				Assert.Contains("\t" + Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory) + " free ", scan);
			}
			finally
			{
				service.End();
			}
		}

		[Fact]
		public void PauseBeforeStartAndContinueWithoutPauseAreRecorded()
		{
			string log = Fresh("Error.log");
			TestService service = new TestService();
			service.Pause();
			Assert.Contains("NullReferenceException", LogText(log, "NullReferenceException"));
			service.Start();
			service.Continue();
			service.End();
			Assert.Contains("ThreadStateException", LogText(log, "ThreadStateException"));
		}

		[Fact]
		public void InstallRecordsStartFailureAsError()
		{
			// Points Mono's file-based event log at a new temp folder, so entries from earlier
			// runs cannot be found.
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
			Exception startFailure = Record.Exception(() => new ServiceController(Localization.ServiceName).Start());
			new ProjectInstaller { Context = new InstallContext() }.Install(new Hashtable());
			EventLogEntry entry = new EventLog(Localization.ApplicationEventLogName).Entries.Cast<EventLogEntry>().Last(e => e.Source == Localization.LaptopBuddyServiceInstaller);
			Assert.Equal(EventLogEntryType.Error, entry.EntryType);
			Assert.Equal(string.Format(Localization.ServiceInstallerErrorMessage, startFailure.Message), entry.Message);
		}
	}
}
