/*
 * Base for activators that activate or deactivate a key online. The constructor stores the key,
 * product and program identifiers. It builds a KeyActivation that is wired to a new KeyConnection
 * and the service URL. Result stays false until a subclass sets it.
 */
using System;
using Ekc.Comp;

namespace RG.Licensing.Activation
{
	public abstract class Activator
	{
		protected KeyActivation keyActivation;
		protected string message;
		protected KeyValue keyValue;
		protected KeyConnection keyConnection;
		protected bool result;
		protected uint keyID;
		protected int programID;
		protected string productName;
		protected string initialLicenseKey;
		internal const string ServiceUrl = "http://licensing.example/licensing/Service.asmx";
		
		public abstract bool ActivateOnline(string activationKey);
		
		public abstract bool DeactivateOnline(string activationKey);

		public Activator(uint keyID, string productName, int programID, string initialLicenseKey)
		{
			this.keyID = keyID;
			this.productName = productName;
			this.programID = programID;
			this.initialLicenseKey = initialLicenseKey;
			// Result starts false, so a subclass that throws or returns early still reports
			// failure.
			this.result = false;
			this.keyActivation = new KeyActivation();
			this.keyConnection = new KeyConnection();
			this.keyValue = new KeyValue();
			this.keyConnection.AppPath = "";
			this.keyActivation.ActivationWebServiceURL = ServiceUrl;
			this.keyActivation.KeyConnection = this.keyConnection;
		}

		public bool Result
		{
			get
			{
				return result;
			}

			set
			{
				result = value;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
		}
	}
}
