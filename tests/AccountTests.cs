using RG.Licensing.Info;
using Xunit;

namespace RG.Licensing.Tests
{
	public class AccountTests : AccountServiceFixture
	{
		[Fact]
		public void AccountClientGetsTheServiceAnswersSyncAndAsync()
		{
			Account account = new Account();
			Assert.Equal(global::Licensing.Resources.AppSettings.Instance.WebServiceUrl, account.Url);

			GetAccountInfoRes info = account.GetAccountInfo(ActivatorTests.Key);
			Assert.Equal(101, info.ErrorCode);
			Assert.Equal("Activation key " + ActivatorTests.Key + " not found.", info.ErrorMessage);
			UpdateAccountInfoRes update = account.UpdateAccountInfo(ActivatorTests.Key, "Ann", "Lee", "", "ann@example.org", "", "", "", "", "", "", "");
			Assert.NotEqual(0, update.ErrorCode);
			Assert.Contains("no account to update", update.ErrorMessage);

			GetAccountInfoCompletedEventArgs infoDone = null;
			UpdateAccountInfoCompletedEventArgs updateDone = null;
			account.GetAccountInfoCompleted += (s, e) => infoDone = e;
			account.UpdateAccountInfoCompleted += (s, e) => updateDone = e;
			account.GetAccountInfoAsync(ActivatorTests.Key);
			// The handler only stores its arguments, and WaitFor pumps window messages until it
			// has run, returning false after ten seconds.
			Assert.True(WaitFor(() => infoDone != null));
			Assert.Equal(101, infoDone.Result.ErrorCode);
			account.UpdateAccountInfoAsync(ActivatorTests.Key, "Ann", "Lee", "", "ann@example.org", "", "", "", "", "", "", "");
			Assert.True(WaitFor(() => updateDone != null));
			Assert.NotEqual(0, updateDone.Result.ErrorCode);
		}
	}
}
