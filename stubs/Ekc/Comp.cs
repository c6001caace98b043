// Stand-in for the ElecKey activation components (Ekc.Comp), a commercial engine that no package registry serves.
// It stands for the key device and the ElecKey activation server, which are licence servers, so it always refuses:
// opening and closing a key connection and reading the initial licence key succeed; finding, activating,
// reactivating or transferring a licence answer false, and ErrStr says why.
using System;

namespace Ekc.Comp
{
	public enum TAgentStartup { Manual, Automatic }

	public enum TKeyLocation { Default, Specified }

	public enum TRegIDFormat { Q16W4 }

	public enum TActiveKeyType { Local, Network }

	public enum DActivationMode { amActivation, amReactivation }

	public class KeyValue
	{
	}

	public class LocalKey
	{
		public TAgentStartup AgentStartup { get; set; }
		public string InitLicenseKey { get; set; }
		public uint KeyID { get; set; }
		public uint KeyIDEx1 { get; set; }
		public TKeyLocation KeyLocation { get; set; }
		public KeyValue KeyValue { get; set; }
		public int ModuleID { get; set; }
		public int ProgramID { get; set; }
		public TRegIDFormat RegIDFormat { get; set; }
	}

	public class NetworkKey : LocalKey
	{
		public string ServerAddress { get; set; }
		public string ServerAddress2 { get; set; }
		public string ServerAddress3 { get; set; }
		public string ServerAddress4 { get; set; }
		public string ServerHost { get; set; }
		public string ServerHost2 { get; set; }
		public string ServerHost3 { get; set; }
		public string ServerHost4 { get; set; }
		public int ServerPort { get; set; }
		public int ServerPort2 { get; set; }
		public int ServerPort3 { get; set; }
		public int ServerPort4 { get; set; }
		public int TimeOut { get; set; }
	}

	public class KeyConnection
	{
		public KeyConnection()
		{
			this.ErrStr = string.Empty;
		}

		public string AppPath { get; set; }
		public LocalKey LocalKey { get; set; }
		public NetworkKey NetworkKey { get; set; }
		public string ErrStr { get; internal set; }

		public bool Open(TActiveKeyType keyType)
		{
			this.ErrStr = string.Empty;
			return true;
		}

		public bool Close(TActiveKeyType keyType)
		{
			this.ErrStr = string.Empty;
			return true;
		}
	}

	public class AutoActivation
	{
		public DActivationMode ActivationMode { get; internal set; }
	}

	public class KeyActivation
	{
		public KeyActivation()
		{
			this.AutoActivation = new AutoActivation();
			this.ErrStr = string.Empty;
		}

		public string ActivationWebServiceURL { get; set; }
		public KeyConnection KeyConnection { get; set; }
		public TActiveKeyType ActiveKeyType { get; set; }
		public AutoActivation AutoActivation { get; internal set; }
		public string ErrStr { get; internal set; }

		public bool InitLicKey()
		{
			this.ErrStr = string.Empty;
			return true;
		}

		public bool IsRegistered() { return Refuse("the product is not registered on this computer"); }

		public bool GetActivationStatus(string activationKey) { return Refuse("activation key " + activationKey + " is not known to the activation server"); }

		public bool AutoActivateLicense(string activationKey) { return Refuse("activation of " + activationKey + " refused"); }

		public bool AutoReactivateLicense(string activationKey) { return Refuse("reactivation of " + activationKey + " refused"); }

		public bool AutoTransferLicense(string activationKey) { return Refuse("transfer of " + activationKey + " refused"); }

		internal bool Refuse(string reason)
		{
			this.ErrStr = "ElecKey stand-in: " + reason + ".";
			return false;
		}
	}
}
