using RG.Licensing.Activation;
using Xunit;

namespace RG.Licensing.Tests
{
	public class ActivatorTests
	{
		/// <summary>
		/// Five groups of four letters, used by the other tests as the one well-formed key.
		/// </summary>
		internal const string Key = "ABCD-EFGH-IJKL-MNOP-QRST";

		[Fact]
		public void StandAloneActivatorIsRefusedOnlineBothWays()
		{
			StandAloneActivator activator = new StandAloneActivator(1001u, "RGLic Test", 7, "LOCAL-INITIAL-KEY");

			Assert.False(activator.ActivateOnline(Key));
			Assert.False(activator.Result);
			Assert.Equal("ElecKey stand-in: activation key " + Key + " is not known to the activation server.", activator.Message);

			Assert.False(activator.DeactivateOnline(Key));
			Assert.Equal("ElecKey stand-in: the product is not registered on this computer.", activator.Message);
		}

		[Fact]
		public void NetworkActivatorIsRefusedOnlineBothWays()
		{
			NetworkActivator activator = new NetworkActivator(1001u, "RGLic Test", 7, "NETWORK-INITIAL-KEY", "localhost", 7000);

			Assert.False(activator.ActivateOnline(Key));
			Assert.Contains("is not known to the activation server", activator.Message);

			Assert.False(activator.DeactivateOnline(Key));
			Assert.Contains("not registered", activator.Message);
		}
	}
}
