using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyhttp;

namespace com.quavanex.catjsystem.catjsyipc
{
	/// <summary>
	/// One HTTP exchange of the program with another server (java.net's HttpURLConnection): the
	/// request carries the cookies given and those the registered cookie filters add
	/// (CATCookieFilterManager, "Send"); each cookie the server sets goes through the filters
	/// ("Receive"). A challenge (401 WWW-Authenticate, 407 Proxy-Authenticate) is put to the registered
	/// login handlers (CATLogin) and the request sent again with their answer, until it passes or no
	/// handler answers.
	/// </summary>
	public class CATHttpConnection
	{
		private System.String _url;
		private java.util.Vector _cookies = new java.util.Vector();
		private int _status;
		private System.String _response = "";

		public CATHttpConnection(System.String iURL)
		{
			_url = iURL;
		}

		/// <summary>
		/// A cookie to send: "name=value" (attributes after ';' go as they are).
		/// </summary>
		public virtual void addCookie(System.String iCookie)
		{
			_cookies.addElement(iCookie);
		}

		/// <summary>
		/// Sends the request: a GET, or a POST whose body the object writes. Answers the last status.
		/// </summary>
		public virtual int send(ISerializable iBody)
		{
			System.String[] answer = new System.String[0];
			while (true)
			{
				java.net.HttpURLConnection connection = (java.net.HttpURLConnection) new java.net.URL(_url).openConnection();
				java.util.Vector cookies = new java.util.Vector();
				cookies.addElement("Send");
				for (int i = 0; i < _cookies.size(); i++)
					cookies.addElement(_cookies.elementAt(i));
				for (int i = 0; i < answer.Length; i++)
				{
					int colon = answer[i].IndexOf(':');
					if (colon <= 0)
						continue;
					System.String name = answer[i].Substring(0, colon).Trim();
					System.String value = answer[i].Substring(colon + 1).Trim();
					if (name.Equals("Cookie", StringComparison.OrdinalIgnoreCase))
						cookies.addElement(value);
					else
						connection.setRequestProperty(name, value);
				}
				System.String[] sent = new System.String[cookies.size()];
				cookies.copyInto(sent);
				sent = CATCookieFilterManager.filterCookies(sent);
				if (sent.Length > 1)
					connection.setRequestProperty("Cookie", System.String.Join("; ", sent, 1, sent.Length - 1));
				if (iBody != null)
				{
					connection.setDoOutput(true);
					iBody.serialize(connection.getOutputStream());
				}
				_status = connection.getResponseCode();
				receive(connection.getHeaderField("Set-Cookie"));
				_response = read((_status < 400) ? connection.getInputStream() : connection.getErrorStream());
				if (_status == 401)
					answer = CATLogin.login("WWW-Authenticate: " + connection.getHeaderField("WWW-Authenticate"));
				else if (_status == 407)
					answer = CATLogin.proxyLogin("Proxy-Authenticate: " + connection.getHeaderField("Proxy-Authenticate"));
				else
					return _status;
				if (answer == null)
					return _status;
			}
		}

		/// <summary>
		/// The cookies of a Set-Cookie header ("a=1; Path=/, b=2"), each "name=value", go to the filters.
		/// </summary>
		private void receive(System.String iSetCookie)
		{
			if (iSetCookie == null)
				return;
			System.String[] parts = iSetCookie.Split(',');
			for (int i = 0; i < parts.Length; i++)
			{
				System.String cookie = parts[i].Split(';')[0].Trim();
				if (cookie.IndexOf('=') <= 0 || cookie.IndexOf(' ') >= 0)
					continue;
				CATCookieFilterManager.filterCookies(new System.String[] { "Receive", cookie });
			}
		}

		private static System.String read(java.io.InputStream iInput)
		{
			java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
			sbyte[] buffer = new sbyte[4096];
			int n;
			while ((n = iInput.read(buffer)) > 0)
				bytes.write(buffer, 0, n);
			iInput.close();
			return bytes.toString("UTF-8");
		}

		/// <summary>
		/// The body of the last answer, as text.
		/// </summary>
		public virtual System.String getResponse()
		{
			return _response;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
