// Stand-in for the ElecKey key check engine (Ekc.dll), a commercial engine that no package registry serves.
// It stands for the key device and the KeyCenter network key server, which are licence servers, so it always refuses:
// opening, connecting, reading the initial licence key and closing succeed; finding, granting, logging in to,
// holding or remaking a licence answer false, and ErrStr / ErrCode say why.
using System;

namespace Ekc
{
	public class KeyCheck
	{
		internal const int NoLicense = 101;

		internal uint keyId;
		internal int programId;

		public KeyCheck(uint keyID, int programID, int moduleID, int hardwareDays, string initLicenseKey, string appPath)
		{
			this.keyId = keyID;
			this.programId = programID;
			this.ErrStr = string.Empty;
		}

		public int SrvIdx { get; set; }

		public string ErrStr { get; internal set; }

		public int ErrCode { get; internal set; }

		public int KeyType { get { return 0; } }

		public int MaxDay { get { return 0; } }

		public int DayLeft { get { return 0; } }

		public bool IsLoggedIn { get { return false; } }

		public string RegistrationID { get { return string.Empty; } }

		public string UserID { get { return string.Empty; } }

		public string LicKeyTran { get { return string.Empty; } }

		public bool OpenKeySrv(int serverIndex) { return Succeed(); }

		public bool CloseKeySrv(int serverIndex) { return Succeed(); }

		public bool NetKeyConnect(string iniFile) { return Succeed(); }

		public bool NetKeyDisconnect() { return Succeed(); }

		public bool InitLicKey() { return Succeed(); }

		public bool UpdateLimitKey() { return Refuse("no key limits to update"); }

		public bool IsRegistered() { return Refuse("product is not registered"); }

		public bool GetKeyProperties() { return Refuse("no licence properties found"); }

		public bool CheckKey() { return Refuse("no licence held"); }

		public bool RemakeLicense() { return Refuse("licence cannot be remade"); }

		public bool NetKeyLogin(string productName, string user, int count) { return Refuse("network login to " + productName + " refused"); }

		public bool NetKeyLogout() { return Refuse("not logged in"); }

		internal bool Succeed()
		{
			this.ErrCode = 0;
			this.ErrStr = string.Empty;
			return true;
		}

		internal bool Refuse(string reason)
		{
			this.ErrCode = NoLicense;
			this.ErrStr = string.Format("Key {0}, program {1}: {2} (ElecKey stand-in grants no licence).", this.keyId, this.programId, reason);
			return false;
		}
	}
}
