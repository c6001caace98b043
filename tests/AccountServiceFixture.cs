using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using AccountService;

namespace RG.Licensing.Tests
{
	/// <summary>
	/// Starts the account service stand-in on the loopback port that the test project's App.config names.
	/// </summary>
	public class AccountServiceFixture : IDisposable
	{
		internal AccountServer server;

		/// <summary>
		/// Mono's settings provider reads the entry assembly's .config, and an xunit AppDomain has no entry assembly:
		/// hand the WebServiceUrl of this project's App.config to the library's settings as a host's .config would.
		/// </summary>
		static AccountServiceFixture()
		{
			ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/Licensing.Resources.AppSettings");
			global::Licensing.Resources.AppSettings.Instance["WebServiceUrl"] = section.Settings.Get("WebServiceUrl").Value.ValueXml.InnerText;
		}

		public AccountServiceFixture()
		{
			// The static constructor has already copied WebServiceUrl into the settings, so the
			// listener opens on the port the client will call.
			server = new AccountServer(new Uri(global::Licensing.Resources.AppSettings.Instance.WebServiceUrl).Port);
			server.Start();
		}

		public void Dispose()
		{
			// A test in FormTests stops the server itself, so Stop may run twice on one fixture.
			server.Stop();
		}

		/// <summary>
		/// Pumps the window messages until the condition holds or ten seconds pass.
		/// </summary>
		internal static bool WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Pumping lets completion events and control updates posted to this thread's message
			// loop run while the test waits.
			while (!condition() && watch.Elapsed.TotalSeconds < 10)
				Application.DoEvents();
			// Checking once more after the loop counts a condition that turned true during the
			// last pump.
			return condition();
		}
	}
}
