/*
 * Does the same online activation, reactivation and transfer as the network variant, but for a
 * local key. The constructor installs a LocalKey on keyConnection and sets the active key type to
 * Local, so both methods must run after construction.
 */
using System;
using Ekc.Comp;

namespace RG.Licensing.Activation
{
	public class StandAloneActivator : Activator
	{
		internal LocalKey localKey;

		/// <summary>
		/// Unlike the network variant, no server address, port or timeout is set; only the key
		/// identity fields are filled.
		/// </summary>
		public StandAloneActivator(uint keyID, string productName, int programID, string initialLicenseKey) : base(keyID, productName, programID, initialLicenseKey)
		{
			this.localKey = new LocalKey();
			this.localKey.AgentStartup = TAgentStartup.Automatic;
			this.localKey.InitLicenseKey = initialLicenseKey;
			this.localKey.KeyID = keyID;
			this.localKey.KeyIDEx1 = 0u;
			this.localKey.KeyLocation = TKeyLocation.Specified;
			this.localKey.KeyValue = this.keyValue;
			this.localKey.ModuleID = 0;
			this.localKey.ProgramID = programID;
			this.localKey.RegIDFormat = TRegIDFormat.Q16W4;
			this.keyConnection.LocalKey = this.localKey;
			this.keyActivation.ActiveKeyType = TActiveKeyType.Local;
		}

		/// <summary>
		/// A registered key in amReactivation mode is reactivated; otherwise the key is activated.
		/// Result remains false when opening the connection or either check fails.
		/// </summary>
		public override bool ActivateOnline(string activationKey)
		{
			this.Result = false;
			if (this.keyConnection.Open(TActiveKeyType.Local))
			{
				if (this.keyActivation.InitLicKey() && this.keyActivation.GetActivationStatus(activationKey))
				{
					if (this.keyActivation.IsRegistered() && this.keyActivation.AutoActivation.ActivationMode == DActivationMode.amReactivation)
					{
						this.Result = this.keyActivation.AutoReactivateLicense(activationKey);
					}
					else
					{
						this.Result = this.keyActivation.AutoActivateLicense(activationKey);
					}
				}
				this.keyConnection.Close(TActiveKeyType.Local);
			}
			// The activation error text, if any, is joined directly to the connection error text;
			// otherwise the connection error alone becomes the message.
			this.message = string.Empty;
			if (this.keyActivation.ErrStr.Trim() != string.Empty)
			{
				this.message = this.keyActivation.ErrStr.Trim();
				this.message += this.keyActivation.KeyConnection.ErrStr.Trim();
			}
			else
			{
				this.message = this.keyActivation.KeyConnection.ErrStr.Trim();
			}
			return this.Result;
		}

		/// <summary>
		/// Succeeds only if the key opens, initialises, is registered and the transfer call returns
		/// true.
		/// </summary>
		public override bool DeactivateOnline(string activationKey)
		{
			this.Result = false;
			if (this.keyConnection.Open(TActiveKeyType.Local))
			{
				if (this.keyActivation.InitLicKey() && this.keyActivation.IsRegistered() && this.keyActivation.AutoTransferLicense(activationKey))
				{
					this.Result = true;
				}
				this.keyConnection.Close(TActiveKeyType.Local);
			}
			this.message = string.Empty;
			if (this.keyActivation.ErrStr.Trim() != string.Empty)
			{
				this.message = this.keyActivation.ErrStr.Trim();
				this.message += this.keyActivation.KeyConnection.ErrStr.Trim();
			}
			else
			{
				this.message = this.keyActivation.KeyConnection.ErrStr.Trim();
			}
			return this.Result;
		}
	}
}
