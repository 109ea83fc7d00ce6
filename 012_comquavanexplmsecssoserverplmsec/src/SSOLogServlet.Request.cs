using System;
using com.quavanex.catjsystem;
using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
	/// <summary>The SSO log servlet ("SSOLogServlet"): a POST's body (an entry an SSO client sends)
	/// is appended to the SSO log (SSOLogWriterImpl); a GET shows the log as text.</summary>
	public partial class SSOLogServlet
	{
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			ISSOLogContentWriter writer = new SSOLogWriterImpl();
			if (iRequest.getMethod().Equals("POST"))
			{
				java.io.ByteArrayOutputStream body = new java.io.ByteArrayOutputStream();
				java.io.InputStream input = iRequest.getInput();
				sbyte[] buffer = new sbyte[4096];
				int n;
				while ((n = input.read(buffer)) > 0)
					body.write(buffer, 0, n);
				writer.writeLogContent(body.toString("UTF-8"));
			}
			iRequest.setCache(false);
			iRequest.setContentType("text/plain; charset=UTF-8");
			java.io.PrintWriter output = iRequest.getWriter();
			output.print(writer.readLogContent());
			output.flush();
		}
	}
}
