using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// The licence manager: asks the licence server (HTTP on host:port) for its products
	/// (GET /products, a name a line) and whether a product or a framework is granted to a user
	/// (GET /authorize?user=..&amp;product=.. or &amp;framework=..&amp;level=..; the answer "GRANTED" or
	/// "REFUSED"). No server, an unreachable one or any other answer grants nothing.
	/// </summary>
	public class CATLM
	{
		private System.String _server;

		public CATLM(System.String iServer)
		{
			_server = iServer;
		}

		private System.String ask(System.String iRequest)
		{
			if (_server == null || _server.Trim().Length == 0)
				return null;
			try
			{
				using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
				{
					client.Timeout = System.TimeSpan.FromSeconds(10);
					System.Net.Http.HttpResponseMessage answer = client.GetAsync("http://" + _server.Trim() + iRequest).Result;
					return answer.IsSuccessStatusCode ? answer.Content.ReadAsStringAsync().Result : null;
				}
			}
			catch (System.Exception e)
			{
				CATTrace.getTrace("CATLM").println("Licence server " + _server + ": " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// The products the server knows; null when it can't be asked.
		/// </summary>
		public virtual CATLMProduct[] getProductArray()
		{
			System.String answer = ask("/products");
			if (answer == null)
				return null;
			java.util.Vector products = new java.util.Vector();
			foreach (System.String line in answer.Split('\n'))
				if (line.Trim().Length > 0)
					products.addElement(new CATLMProduct(line.Trim()));
			CATLMProduct[] result = new CATLMProduct[products.size()];
			products.copyInto(result);
			return result;
		}

		public virtual bool isProductAuthorized(CATLMContext iContext, System.String iProduct)
		{
			return granted("product=" + System.Uri.EscapeDataString(iProduct != null ? iProduct : ""), iContext);
		}

		public virtual bool isFrameworkAuthorized(CATLMContext iContext, System.String iFramework, int iLevel)
		{
			return granted("framework=" + System.Uri.EscapeDataString(iFramework != null ? iFramework : "") + "&level=" + iLevel, iContext);
		}

		private bool granted(System.String iWhat, CATLMContext iContext)
		{
			System.String user = (iContext != null && iContext.getUser() != null) ? iContext.getUser() : "";
			System.String answer = ask("/authorize?user=" + System.Uri.EscapeDataString(user) + "&" + iWhat);
			return answer != null && answer.Trim().Equals("GRANTED");
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
