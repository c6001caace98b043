using System.Threading;
using RG.Licensing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RG.Licensing.Tests
{
	public class LicenseCheckerTests
	{
		internal static LicenseChecker NewChecker()
		{
			return new LicenseChecker(1001u, "RGLic Test", 7, "LOCAL-INITIAL-KEY", "NETWORK-INITIAL-KEY");
		}

		[Fact]
		public void LocalCheckComesBackUnregisteredWithTheKeyMessage()
		{
			LicenseChecker checker = NewChecker();

			Assert.False(checker.CheckLicense(false, false));

			Assert.True(checker.IsValid);
			Assert.False(checker.IsRegistered);
			Assert.False(checker.Expires);
			Assert.False(checker.IsTrial);
			Assert.Equal(0, checker.DaysLeft);
			Assert.Contains("no licence properties found", checker.Message);
			Assert.Equal(101, checker.MessageCode);
			Assert.Contains("IsRegistered=False", checker.ToString());
		}

		[Fact]
		public void NetworkCheckStopsAtRegistrationBeforeLogin()
		{
			LicenseChecker checker = NewChecker();

			Assert.False(checker.CheckLicense(false, true));

			Assert.True(checker.IsValid);
			Assert.False(checker.IsRegistered);
			Assert.Equal(1, checker.serverIndex);
			Assert.Contains("product is not registered", checker.Message);
			Assert.Equal(101, checker.MessageCode);
		}

		[Fact]
		public void RemakeNeedsAnOpenedKeyAndReportsItsRefusal()
		{
			LicenseChecker checker = NewChecker();
			Assert.False(checker.RemakeLicense());
			Assert.Equal(0, checker.MessageCode);

			checker.CheckLicense(false, true);
			Assert.False(checker.RemakeLicense());
			Assert.Contains("licence cannot be remade", checker.Message);
		}

		[Fact]
		public void PollingHoldsNoLicenseAndStops()
		{
			LicenseChecker checker = NewChecker();
			checker.pollInterval = 10;
			checker.CheckLicense(false, false);

			checker.StartPooling(false);
			Thread thread = checker.poolThread;
			Thread.Sleep(100);
			Assert.False(checker.HaveLicense);
			checker.StopPooling();

			// By the time StopPooling returns, the polling thread must have ended and the field
			// been cleared.
			Assert.False(thread.IsAlive);
			Assert.Null(checker.poolThread);
		}

		[Fact]
		public void FloatingPollingReleasesTheNetworkLicenseItDoesNotHold()
		{
			LicenseChecker checker = NewChecker();
			checker.pollInterval = 10;
			checker.CheckLicense(false, true);

			checker.StartPooling(true);
			Thread.Sleep(100);
			checker.StopPooling();

			Assert.True(checker.floatingReleased);
			Assert.False(checker.HaveLicense);
		}

		[Fact]
		public void CloseEndsTheKeySession()
		{
			LicenseChecker checker = NewChecker();
			checker.CheckLicense(false, false);

			checker.Close();

			// Close leaves the checker invalid, with the server flag cleared and the message
			// emptied.
			Assert.False(checker.IsValid);
			Assert.False(checker.serverOpened);
			Assert.Equal(string.Empty, checker.Message);
		}
	}
}
