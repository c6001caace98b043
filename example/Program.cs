// Example host program: checks the licence with RGLic and shows the activation wizard when the product is not
// registered; with the argument "deactivate" it shows the deactivation wizard instead.
using System;
using System.Windows.Forms;
using RG.Licensing;
using RG.Licensing.Activation;

namespace RGLic.Example
{
	internal static class Program
	{
		internal const uint KeyID = 1001u;
		internal const int ProgramID = 7;
		internal const string ProductName = "RGLic Example";
		internal const string LocalKey = "EXAMPLE-LOCAL-INITIAL-KEY";
		internal const string NetworkKey = "EXAMPLE-NETWORK-INITIAL-KEY";

		[STAThread]
		internal static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			if (args.Length > 0 && args[0] == "deactivate")
			{
				Application.Run(new DeactivationForm(KeyID, LocalKey, ProgramID, ProductName));
				return;
			}
			LicenseChecker checker = new LicenseChecker(KeyID, ProductName, ProgramID, LocalKey, NetworkKey);
			checker.CheckLicense(false, false);
			Console.WriteLine(checker.ToString());
			if (!checker.IsRegistered)
				Application.Run(new ActivationForm(checker, KeyID, LocalKey, ProgramID, ProductName, 30, false, true, "http://vendor.example/purchase"));
			checker.Close();
		}
	}
}
