using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace RG.Licensing.Info
{
	[GeneratedCode("System.Xml", "2.0.50727.4927"), XmlType(Namespace = "http://demo.eleckey.net/"), Serializable, DesignerCategory("code"), DebuggerStepThrough]
	public class GetAccountInfoRes
	{
		private int errorCodeField;

		private string errorMessageField;

		private string productTitleField;

		private int maxActivationField;

		private int activationCountField;

		private bool activatedField;

		private bool destroyedField;

		private string firstNameField;

		private string lastNameField;

		private string companyField;

		private string emailField;

		private string phoneField;

		private string faxField;

		private string streetField;

		private string cityField;

		private string zipField;

		private string stateField;

		private string countryField;

		public int ErrorCode
		{
			get
			{
				return this.errorCodeField;
			}
			set
			{
				this.errorCodeField = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this.errorMessageField;
			}
			set
			{
				this.errorMessageField = value;
			}
		}

		public string ProductTitle
		{
			get
			{
				return this.productTitleField;
			}
			set
			{
				this.productTitleField = value;
			}
		}

		public int MaxActivation
		{
			get
			{
				return this.maxActivationField;
			}
			set
			{
				this.maxActivationField = value;
			}
		}

		public int ActivationCount
		{
			get
			{
				return this.activationCountField;
			}
			set
			{
				this.activationCountField = value;
			}
		}

		public bool Activated
		{
			get
			{
				return this.activatedField;
			}
			set
			{
				this.activatedField = value;
			}
		}

		public bool Destroyed
		{
			get
			{
				return this.destroyedField;
			}
			set
			{
				this.destroyedField = value;
			}
		}

		public string FirstName
		{
			get
			{
				return this.firstNameField;
			}
			set
			{
				this.firstNameField = value;
			}
		}

		public string LastName
		{
			get
			{
				return this.lastNameField;
			}
			set
			{
				this.lastNameField = value;
			}
		}

		public string Company
		{
			get
			{
				return this.companyField;
			}
			set
			{
				this.companyField = value;
			}
		}

		public string Email
		{
			get
			{
				return this.emailField;
			}
			set
			{
				this.emailField = value;
			}
		}

		public string Phone
		{
			get
			{
				return this.phoneField;
			}
			set
			{
				this.phoneField = value;
			}
		}

		public string Fax
		{
			get
			{
				return this.faxField;
			}
			set
			{
				this.faxField = value;
			}
		}

		public string Street
		{
			get
			{
				return this.streetField;
			}
			set
			{
				this.streetField = value;
			}
		}

		public string City
		{
			get
			{
				return this.cityField;
			}
			set
			{
				this.cityField = value;
			}
		}

		public string Zip
		{
			get
			{
				return this.zipField;
			}
			set
			{
				this.zipField = value;
			}
		}

		public string State
		{
			get
			{
				return this.stateField;
			}
			set
			{
				this.stateField = value;
			}
		}

		public string Country
		{
			get
			{
				return this.countryField;
			}
			set
			{
				this.countryField = value;
			}
		}

		public GetAccountInfoRes()
		{
		}
	}
}

namespace RG.Licensing.Info
{
	[GeneratedCode("System.Xml", "2.0.50727.4927"), XmlType(Namespace = "http://demo.eleckey.net/"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
	public class UpdateAccountInfoRes
	{
		private int errorCodeField;

		private string errorMessageField;

		public int ErrorCode
		{
			get
			{
				return this.errorCodeField;
			}
			set
			{
				this.errorCodeField = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this.errorMessageField;
			}
			set
			{
				this.errorMessageField = value;
			}
		}

		public UpdateAccountInfoRes()
		{
		}
	}
}

namespace RG.Licensing.Info
{
	[GeneratedCode("System.Web.Services", "2.0.50727.4927"), DebuggerStepThrough, DesignerCategory("code"), WebServiceBinding(Namespace = "http://demo.eleckey.net/", Name = "AccountSoap")]
	public class Account : SoapHttpClientProtocol
	{
		internal SendOrPostCallback getAccountInfoCallback;

		internal SendOrPostCallback updateAccountInfoCallback;

		internal bool credentialsOverridden;

		internal GetAccountInfoCompletedEventHandler getAccountInfoHandler;

		internal UpdateAccountInfoCompletedEventHandler updateAccountInfoHandler;

		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if (Account.IsLocalFileSystemWebService(base.Url) && !this.credentialsOverridden && !Account.IsLocalFileSystemWebService(value))
				{
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				this.credentialsOverridden = true;
			}
		}

		public event GetAccountInfoCompletedEventHandler GetAccountInfoCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.getAccountInfoHandler = (GetAccountInfoCompletedEventHandler)Delegate.Combine(this.getAccountInfoHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.getAccountInfoHandler = (GetAccountInfoCompletedEventHandler)Delegate.Remove(this.getAccountInfoHandler, value);
			}
		}

		public event UpdateAccountInfoCompletedEventHandler UpdateAccountInfoCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.updateAccountInfoHandler = (UpdateAccountInfoCompletedEventHandler)Delegate.Combine(this.updateAccountInfoHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.updateAccountInfoHandler = (UpdateAccountInfoCompletedEventHandler)Delegate.Remove(this.updateAccountInfoHandler, value);
			}
		}

		public Account()
		{
			this.Url = global::Licensing.Resources.AppSettings.Instance.WebServiceUrl;
			if (Account.IsLocalFileSystemWebService(this.Url))
			{
				base.UseDefaultCredentials = true;
				this.credentialsOverridden = false;
				return;
			}
			this.credentialsOverridden = true;
		}

		[SoapDocumentMethod("http://demo.eleckey.net/GetAccountInfo", RequestNamespace = "http://demo.eleckey.net/", ResponseNamespace = "http://demo.eleckey.net/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public GetAccountInfoRes GetAccountInfo(string ActivationKey)
		{
			object[] results = base.Invoke("GetAccountInfo", new object[] { ActivationKey });
			return (GetAccountInfoRes)results[0];
		}

		public void GetAccountInfoAsync(string ActivationKey)
		{
			this.GetAccountInfoAsync(ActivationKey, null);
		}

		public void GetAccountInfoAsync(string ActivationKey, object userState)
		{
			if (this.getAccountInfoCallback == null)
			{
				this.getAccountInfoCallback = new SendOrPostCallback(this.OnGetAccountInfoOperationCompleted);
			}
			base.InvokeAsync("GetAccountInfo", new object[]
			{
				ActivationKey
			}, this.getAccountInfoCallback, userState);
		}

		private void OnGetAccountInfoOperationCompleted(object arg)
		{
			if (this.getAccountInfoHandler != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.getAccountInfoHandler(this, new GetAccountInfoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://demo.eleckey.net/UpdateAccountInfo", RequestNamespace = "http://demo.eleckey.net/", ResponseNamespace = "http://demo.eleckey.net/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public UpdateAccountInfoRes UpdateAccountInfo(string ActivationKey, string FirstName, string LastName, string Company, string Email, string Phone, string Fax, string Street, string City, string Zip, string State, string Country)
		{
			object[] results = base.Invoke("UpdateAccountInfo", new object[]
			{
				ActivationKey,
				FirstName,
				LastName,
				Company,
				Email,
				Phone,
				Fax,
				Street,
				City,
				Zip,
				State,
				Country
			});
			return (UpdateAccountInfoRes)results[0];
		}

		public void UpdateAccountInfoAsync(string ActivationKey, string FirstName, string LastName, string Company, string Email, string Phone, string Fax, string Street, string City, string Zip, string State, string Country)
		{
			this.UpdateAccountInfoAsync(ActivationKey, FirstName, LastName, Company, Email, Phone, Fax, Street, City, Zip, State, Country, null);
		}

		public void UpdateAccountInfoAsync(string ActivationKey, string FirstName, string LastName, string Company, string Email, string Phone, string Fax, string Street, string City, string Zip, string State, string Country, object userState)
		{
			if (this.updateAccountInfoCallback == null)
			{
				this.updateAccountInfoCallback = new SendOrPostCallback(this.OnUpdateAccountInfoOperationCompleted);
			}
			base.InvokeAsync("UpdateAccountInfo", new object[]
			{
				ActivationKey,
				FirstName,
				LastName,
				Company,
				Email,
				Phone,
				Fax,
				Street,
				City,
				Zip,
				State,
				Country
			}, this.updateAccountInfoCallback, userState);
		}

		private void OnUpdateAccountInfoOperationCompleted(object arg)
		{
			if (this.updateAccountInfoHandler != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.updateAccountInfoHandler(this, new UpdateAccountInfoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		new public void CancelAsync(object userState)
		{
			base.CancelAsync(userState);
		}

		private static bool IsLocalFileSystemWebService(string url)
		{
			if (url == null || url == string.Empty)
			{
				return false;
			}
			Uri uri = new Uri(url);
			return uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
		}
	}
}

namespace RG.Licensing.Info
{
	[GeneratedCode("System.Web.Services", "2.0.50727.4927"), DesignerCategory("code"), DebuggerStepThrough]
	public class GetAccountInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal object[] results;

		public GetAccountInfoRes Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (GetAccountInfoRes)this.results[0];
			}
		}

		internal GetAccountInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}

namespace RG.Licensing.Info
{
	[GeneratedCode("System.Web.Services", "2.0.50727.4927"), DesignerCategory("code"), DebuggerStepThrough]
	public class UpdateAccountInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal object[] results;

		public UpdateAccountInfoRes Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (UpdateAccountInfoRes)this.results[0];
			}
		}

		internal UpdateAccountInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
