using System;
using System.Text;
using System.Threading;
using Ekc;
using System.Windows.Forms;
using log4net;

namespace RG.Licensing
{
	#region Class LicenseChecker
	/// <summary>
	/// Class LicenseChecker.
	/// </summary>
	public class LicenseChecker
	{
		#region Static Fields

		/// <summary>
		/// The logger.
		/// </summary>
		internal static readonly ILog logger = LogManager.GetLogger(typeof(LicenseChecker));

		#endregion

		#region Fields

		/// <summary>
		/// The key ID
		/// </summary>
		internal uint keyId;

		/// <summary>
		/// Local license
		/// </summary>
		internal string localKey;

		/// <summary>
		/// Network license
		/// </summary>
		internal string networkKey;

		/// <summary>
		/// EKC product name
		/// </summary>
		internal string productName;

		/// <summary>
		/// EKC product ID
		/// </summary>
		internal int programId;

		/// <summary>
		/// Key check against KeyCenter
		/// </summary>
		internal KeyCheck keyValidator;

		/// <summary>
		/// If the product is registered
		/// </summary>
		internal bool registeredFlag;

		/// <summary>
		/// If license key has a valid format and HaspID
		/// </summary>
		internal bool validFlag;

		/// <summary>
		/// If the product is a trial version
		/// </summary>
		internal bool hasExpiry;

		/// <summary>
		/// Days left before trial expires
		/// </summary>
		internal int remainingDays;

		/// <summary>
		/// Trial period in days
		/// </summary>
		internal int maxDays;

		/// <summary>
		/// Message comes from EKC
		/// </summary>
		internal string lastMessage;

		/// <summary>
		/// Hardware method
		/// </summary>
		internal int hardwareDays;

		/// <summary>
		/// Network server index
		/// </summary>
		internal int serverIndex;

		/// <summary>
		/// Indicates if keycenter is present
		/// </summary>
		internal bool serverOpened;

		/// <summary>
		/// Checker thread
		/// </summary>
		internal Thread poolThread;

		/// <summary>
		/// Pooling flag loop
		/// </summary>
		internal bool pollingActive;

		/// <summary>
		/// Floating flag
		/// </summary>
		internal bool isFloating;

		/// <summary>
		/// Sleep flag
		/// </summary>
		internal bool floatingReleased;

		/// <summary>
		/// Have license flag
		/// </summary>
		internal bool licenseHeld;

		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseChecker"/> class.
		/// </summary>
		/// <param name="keyID">EKC key system ID.</param>
		/// <param name="productName">EKC product name.</param>
		/// <param name="programID">EKC product ID.</param>
		/// <param name="initialLicenseKeyLocal">Local EKC license key.</param>
		/// <param name="initialLicenseKeyNetwork">Network EKC license key.</param>
		public LicenseChecker(uint keyID, string productName, int programID, string initialLicenseKeyLocal, string initialLicenseKeyNetwork)
		{
			this.keyId = keyID;
			this.productName = productName;
			this.programId = programID;
			this.localKey = initialLicenseKeyLocal;
			this.networkKey = initialLicenseKeyNetwork;
			this.registeredFlag = false;
			this.validFlag = false;
			this.hardwareDays = 0;
			this.serverIndex = 0;
			this.serverOpened = false;
		}

		#endregion

		#region Methods

		#region Public

		#region CheckLicense

		/// <summary>
		/// Checks the license.
		/// </summary>
		/// <param name="hardwareLicense">if set to <c>true</c> [hardware license].</param>
		/// <param name="networkLicense">if set to <c>true</c> [network license].</param>
		/// <returns></returns>
		public bool CheckLicense(bool hardwareLicense, bool networkLicense)
		{
			serverOpened = false;
			validFlag = true;
			registeredFlag = false;
			hasExpiry = false;
			remainingDays = 0;
			maxDays = 0;
			lastMessage = string.Empty;

			if (hardwareLicense == true)
			{
				hardwareDays = 30; // Hardware method
			}
			else
			{
				hardwareDays = 0; // Simulates no existance of HASP
			}

			string licenseKey;
			if (networkLicense == true)
			{
				licenseKey = networkKey;
				serverIndex = 1; //It is set to 1. Do not change.
			}
			else
			{
				licenseKey = localKey;
				serverIndex = 0; //It is set to 0. Do not change.
			}

			//Check HASP key and read the protected memory
			keyValidator = new KeyCheck(keyId, programId, 0, hardwareDays, licenseKey, Application.ExecutablePath);

			if (networkLicense == true)
			{
				keyValidator.SrvIdx = serverIndex;
				if (keyValidator.OpenKeySrv(serverIndex))
				{
					serverOpened = true; //KeyCenter is present.
					if (keyValidator.NetKeyConnect("NETKEY.INI"))
					{
						validFlag = keyValidator.InitLicKey();
						if (validFlag)
						{
							keyValidator.UpdateLimitKey();
							if (keyValidator.IsRegistered())
							{
								if ((keyValidator.GetKeyProperties()) && (keyValidator.MaxDay > 0) && (keyValidator.MaxDay < 999))
								{
									hasExpiry = true; //Trial version is detected.
									maxDays = keyValidator.MaxDay; //Trial period is in days.
									remainingDays = keyValidator.DayLeft; //Calculated days left.
								}

								/**
								 * IMPORTANT: it is important to understand the next sequence!
								 * Number users has to be above 0 and the license record
								 * has to be 1-string device allocation.
								 * */
								if (hasExpiry && (remainingDays > 0))
								{
									if (keyValidator.NetKeyLogin(productName, "", 1))
									{
										registeredFlag = true; //Number users allocation. 1-string device allocation is successfull.
									}
								}

								/**
								 * IMPORTANT: it is important to understand the next sequence!
								 * Number users has to be above 0 and the license record
								 * has to be 1-string device allocation.
								 * */
								if (!hasExpiry)
								{
									if (keyValidator.NetKeyLogin(productName, "", 1))
									{
										registeredFlag = true; //Number users allocation. 1-string device allocation is successfull.
									}
								}

							}
						}
					}
				}
			}
			else
			{
				if (keyValidator.OpenKeySrv(serverIndex))
				{
					serverOpened = true; //KeyCenter is present.
					validFlag = keyValidator.InitLicKey();
					if (validFlag)
					{
						keyValidator.UpdateLimitKey();
						registeredFlag = keyValidator.IsRegistered() & keyValidator.KeyType == 1; //Entitlement is in place.

						if ((keyValidator.GetKeyProperties()) && (keyValidator.MaxDay > 0) && (keyValidator.MaxDay < 999))
						{
							hasExpiry = true; //Trial version is detected.
							maxDays = keyValidator.MaxDay; //Trial period is in days.
							remainingDays = keyValidator.DayLeft; //Calculated days left.
						}
					}
				}
			}

			lastMessage = keyValidator.ErrStr;

			return registeredFlag;
		}

		#endregion

		#region RemakeLicense

		/// <summary>
		/// Will redefine client application EKC license.
		/// Only works when network license is present.
		/// Allocated string is freed before redefining new license.
		/// Can/should be used in order to fix broken license issue.
		/// </summary>
		public bool RemakeLicense()
		{
			if (!serverOpened)
				return false;

			Boolean rc = keyValidator.RemakeLicense();
			lastMessage = keyValidator.ErrStr;

			return rc;
		}

		#endregion

		#region StartPooling

		/// <summary>
		/// Starts the pooling.
		/// </summary>
		public void StartPooling(bool isFloating)
		{
			this.isFloating = isFloating;

			if ((poolThread != null) && pollingActive)
				return;

			pollingActive = true;
			poolThread = new Thread(new ThreadStart(Run));
			poolThread.Start();
		}

		#endregion

		#region StopPooling

		/// <summary>
		/// Stops the pooling.
		/// </summary>
		public void StopPooling()
		{
			pollingActive = false;
			if (poolThread != null)
			{
				poolThread.Abort();
				poolThread.Join();
			}
			poolThread = null;
		}

		#endregion

		#region Run

		/// <summary>
		/// Runs this instance.
		/// </summary>
		private void Run()
		{
			/*
			 * Loop until we've been flagged to stop from the outside world with StopPooling().
			 */
			licenseHeld = false;
			while (pollingActive)
			{
				if (isFloating)
				{
					if (serverIndex == 1)
					{
						if(!floatingReleased)
							licenseHeld = keyValidator.CheckKey() & keyValidator.IsLoggedIn & validFlag & keyValidator.KeyType == 2;
						else
							licenseHeld = false;
						if(!licenseHeld && !floatingReleased)
						{
							keyValidator.NetKeyLogout();
							keyValidator.NetKeyDisconnect();
							floatingReleased = true;
						}
					}
				}
				else
				{
					if (serverIndex == 0)
					{
						switch (hardwareDays)
						{
							case 0:
								licenseHeld = IsValid & keyValidator.CheckKey() & keyValidator.KeyType == 1;
								break;
							case 30:
								licenseHeld = keyValidator.CheckKey() & keyValidator.KeyType == 1;
								break;
						}
					}
				}

				/**
				 * Wait for the milliseconds number set in pollInterval field...
				 * */
				Thread.Sleep(pollInterval);
			}
		}

		#endregion

		#region Close

		/// <summary>
		/// Closes the key session.
		/// The developer/operator user determines the appropriate moment
		/// to close the opened key session. The intensive key usage
		/// can be narrowed down by explicit call to Close function.
		/// But if KeySrv::CloseKeySrv() is not called the library anyway
		/// releases.
		/// </summary>
		public void Close()
		{
			if (!serverOpened)
				return;

			this.keyValidator.CloseKeySrv(this.serverIndex);
			this.lastMessage = keyValidator.ErrStr;
			serverOpened = false;
			validFlag = false;
			registeredFlag = false;
		} 

		#endregion

		#endregion

		#endregion

		#region Properties

		#region Private

		internal int pollInterval = 5000;

		#endregion

		#region Public

		#region IsValid

		/// <summary>
		/// Gets a value indicating whether this instance is valid.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
		/// </value>
		public bool IsValid
		{
			get { return validFlag; }
		}

		#endregion

		#region IsRegistered

		/// <summary>
		/// Gets a value indicating whether this instance is registered.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is registered; otherwise, <c>false</c>.
		/// </value>
		public bool IsRegistered
		{
			get { return registeredFlag; }
		}

		#endregion

		#region Expires

		/// <summary>
		/// Gets a value indicating whether this instance expires.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance expires; otherwise, <c>false</c>.
		/// </value>
		public bool Expires
		{
			get { return hasExpiry && registeredFlag; }
		}

		#endregion

		#region DaysLeft

		/// <summary>
		/// Gets the days left.
		/// </summary>
		/// <value>The days left.</value>
		public int DaysLeft
		{
			get { return remainingDays; }
		}

		#endregion

		#region TotalDays

		/// <summary>
		/// Gets the total days.
		/// </summary>
		/// <value>The total days.</value>
		public int TotalDays
		{
			get { return maxDays; }
		}

		#endregion

		#region IsTrial

		/// <summary>
		/// Gets a value indicating whether this instance is trial.
		/// </summary>
		/// <value><c>true</c> if this instance is trial; otherwise, <c>false</c>.</value>
		public bool IsTrial
		{
			get { return hasExpiry && !registeredFlag; }
		}

		#endregion

		#region Message

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message
		{
			get { return lastMessage; }
		}

		#endregion

		#region MessageCode

		/// <summary>
		/// Gets the message code.
		/// </summary>
		/// <value>The message code.</value>
		public int MessageCode { get { return keyValidator != null ? keyValidator.ErrCode : 0; }
		}

		#endregion

		#region HaveLicense

		/// <summary>
		/// Gets a value indicating whether [have license].
		/// </summary>
		/// <value><c>true</c> if [have license]; otherwise, <c>false</c>.</value>
		public bool HaveLicense
		{
			get { return licenseHeld; }
		}

		#endregion

		#endregion

		#endregion Properties

		#region Overriden methods

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(string.Format("IsValid={0}, ", IsValid));
			stringBuilder.Append(string.Format("IsRegistered={0}, ", IsRegistered));
			stringBuilder.Append(string.Format("Expires={0}, ", Expires));
			stringBuilder.Append(string.Format("DaysLeft={0}, ", DaysLeft));
			stringBuilder.Append(string.Format("TotalDays={0}, ", TotalDays));
			stringBuilder.Append(string.Format("IsTrial={0}, ", IsTrial));
			stringBuilder.Append(string.Format("Message={0}, ", Message));
			stringBuilder.Append(string.Format("HaveLicense={0}, ", HaveLicense));
			if (keyValidator != null)
			{
				stringBuilder.Append(string.Format("RegistrationID={0}, ", keyValidator.RegistrationID));
				stringBuilder.Append(string.Format("UserID={0}, ", keyValidator.UserID));
				stringBuilder.Append(string.Format("LicKeyTrans={0}, ", keyValidator.LicKeyTran));
			}
			return stringBuilder.ToString();
		}
		#endregion
	}
	#endregion
}
