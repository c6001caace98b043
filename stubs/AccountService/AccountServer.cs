// Stand-in for the licensing server's account web service (Account.asmx), the record of activation keys,
// which cannot be reached here. It listens on localhost only and answers the SOAP 1.1 operations GetAccountInfo
// and UpdateAccountInfo of http://demo.eleckey.net/ at /licensing/Account.asmx, and anything else with an error.
// Being a licence server, it always refuses: it finds no account for any activation key.
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace AccountService
{
	public class AccountServer
	{
		internal const string Namespace = "http://demo.eleckey.net/";
		internal const int KeyNotFound = 101;
		internal HttpListener listener = new HttpListener();

		public AccountServer(int port)
		{
			listener.Prefixes.Add("http://localhost:" + port + "/licensing/");
		}

		public static void Main(string[] args)
		{
			new AccountServer(int.Parse(args[0])).Start();
			Console.WriteLine("Account service stand-in listening on http://localhost:{0}/licensing/Account.asmx", args[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		internal void Listen()
		{
			try
			{
				while (listener.IsListening)
					Answer(listener.GetContext());
			}
			catch (HttpListenerException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		internal static void Answer(HttpListenerContext context)
		{
			XmlElement call = null;
			if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/licensing/Account.asmx")
			{
				try
				{
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					call = request.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*") as XmlElement;
				}
				catch (XmlException)
				{
				}
			}
			string operation = call != null && call.NamespaceURI == Namespace ? call.LocalName : null;
			string key = operation != null && call["ActivationKey", Namespace] != null ? call["ActivationKey", Namespace].InnerText : string.Empty;
			string body;
			if (operation == "GetAccountInfo")
			{
				body = Result(operation, "Activation key " + key + " not found.");
			}
			else if (operation == "UpdateAccountInfo")
			{
				body = Result(operation, "Activation key " + key + " not found: no account to update.");
			}
			else
			{
				context.Response.StatusCode = 400;
				body = "Not a GetAccountInfo or UpdateAccountInfo SOAP request.";
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.ContentType = operation != null ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		internal static string Result(string operation, string message)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
				+ "<" + operation + "Response xmlns=\"" + Namespace + "\"><" + operation + "Result>"
				+ "<ErrorCode>" + KeyNotFound + "</ErrorCode><ErrorMessage>" + SecurityElement.Escape(message) + "</ErrorMessage>"
				+ "</" + operation + "Result></" + operation + "Response></soap:Body></soap:Envelope>";
		}
	}
}
