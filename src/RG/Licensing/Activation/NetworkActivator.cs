/*
 * Runs online licence activation, reactivation and transfer against a key reached over the
 * network, through the inherited keyConnection and keyActivation objects. The constructor builds a
 * NetworkKey and hands it to keyConnection before either online method is called. Each method
 * opens the connection, runs its licence calls, closes the connection only if it was opened, and
 * builds the message text.
 */
using System;
using Ekc.Comp;

namespace RG.Licensing.Activation
{
	public class NetworkActivator : Activator
	{
		internal NetworkKey networkKey;

		/// <summary>
		/// Only the first server slot gets the caller's address and port; slots two to four keep
		/// empty hosts and addresses and port 0.
		/// </summary>
		public NetworkActivator(uint keyID, string productName, int programID, string initialLicenseKey, string serverAddress, int serverPort) : base(keyID, productName, programID, initialLicenseKey)
		{
			this.networkKey = new NetworkKey();
			this.networkKey.AgentStartup = TAgentStartup.Automatic;
			this.networkKey.InitLicenseKey = initialLicenseKey;
			this.networkKey.KeyID = keyID;
			this.networkKey.KeyIDEx1 = 0u;
			this.networkKey.KeyLocation = TKeyLocation.Specified;
			// The inherited keyValue field is read here, after the base constructor has already
			// run.
			this.networkKey.KeyValue = this.keyValue;
			this.networkKey.ModuleID = 0;
			this.networkKey.ProgramID = programID;
			this.networkKey.RegIDFormat = TRegIDFormat.Q16W4;
			this.networkKey.ServerAddress = serverAddress;
			this.networkKey.ServerAddress2 = "";
			this.networkKey.ServerAddress3 = "";
			this.networkKey.ServerAddress4 = "";
			this.networkKey.ServerHost = "";
			this.networkKey.ServerHost2 = "";
			this.networkKey.ServerHost3 = "";
			this.networkKey.ServerHost4 = "";
			this.networkKey.ServerPort = serverPort;
			this.networkKey.ServerPort2 = 0;
			this.networkKey.ServerPort3 = 0;
			this.networkKey.ServerPort4 = 0;
			this.networkKey.TimeOut = 60000;
			this.keyConnection.NetworkKey = this.networkKey;
			this.keyActivation.ActiveKeyType = TActiveKeyType.Network;
		}

		/// <summary>
		/// Result stays false unless Open, InitLicKey and GetActivationStatus all succeed. A
		/// registered key whose activation mode is amReactivation is reactivated; any other key
		/// gets a plain activation.
		/// </summary>
		public override bool ActivateOnline(string activationKey)
		{
			this.Result = false;
			if (this.keyConnection.Open(TActiveKeyType.Network))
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
				this.keyConnection.Close(TActiveKeyType.Network);
			}
			// The message is rebuilt even on success. If the activation error is "A" and the
			// connection error is "B", the message is "AB", with no separator. If the activation
			// error is blank, only the connection error is used, and it may be empty.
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
		/// A transfer is tried only on a registered key, and Result is true only when all three
		/// calls succeed.
		/// </summary>
		public override bool DeactivateOnline(string activationKey)
		{
			this.Result = false;
			if (this.keyConnection.Open(TActiveKeyType.Network))
			{
				if (this.keyActivation.InitLicKey() && this.keyActivation.IsRegistered() && this.keyActivation.AutoTransferLicense(activationKey))
				{
					this.Result = true;
				}
				this.keyConnection.Close(TActiveKeyType.Network);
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
