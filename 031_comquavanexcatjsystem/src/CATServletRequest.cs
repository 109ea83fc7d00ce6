using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// One request to a servlet and its answer: the parameters and headers that came in, the
	/// output, type, length and redirects that go back.
	/// </summary>
	[JavaInterface]
	public interface CATServletRequest
	{
		System.String getParameter(System.String iName);
		java.util.Hashtable getParameters();
		java.util.Enumeration getParameterNames();
		System.String getRequestURI();
		java.io.OutputStream getOutput();
		java.io.PrintWriter getWriter();
		java.io.InputStream getInput();
		System.String getContentType();
		int getContentLength();
		void setCache(bool iCache);
		void sendRedirect(System.String iURL);
		void sendFullRedirect(System.String iFullURL);
		System.String getHeader(System.String iName);
		void setHeader(System.String iName, System.String iValue);
		CATBrowserProperties getBrowserProperties();
		System.String getRemoteHost();
		void sendError(int iCode);
		void setContentType(System.String iMimeType);
		void setContentLength(int iLength);
		void setDateHeader(System.String iHeader, long iTime);
		System.String getMethod();
		void resetResponse();
	}
}
