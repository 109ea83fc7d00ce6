using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyreporting
{
	/// <summary>
	/// The "reporting" servlet: ?processor=&lt;full.Class.Name of a CATIReportingProcessor&gt; and the
	/// processor's own parameters; answers its report. An unknown processor answers 404.
	/// </summary>
	public class CATReportingServlet : CATServlet
	{
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			System.String name = iRequest.getParameter("processor");
			System.Type type = (name != null) ? java.lang.Class.findType(name) : null;
			if (type == null || !typeof(CATIReportingProcessor).IsAssignableFrom(type))
			{
				iRequest.sendError(404);
				return;
			}
			CATIReportingProcessor processor = (CATIReportingProcessor) System.Activator.CreateInstance(type, iSession, iRequest.getParameters());
			iRequest.setCache(false);
			iRequest.setContentType(processor.getReportMIMEType());
			java.io.PrintWriter writer = iRequest.getWriter();
			processor.report(writer);
			writer.flush();
		}
	}
}
