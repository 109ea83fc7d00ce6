using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// The "file" servlet: the files under resources/ of the install path, /file/resources/&lt;path&gt;,
	/// with their type. An image asked for under resources/graphic that is not shipped (an image
	/// file, or an icon named without extension) answers a blank placeholder; any other missing
	/// file, or a path leaving resources/, is a 404.
	/// </summary>
	public class CATFileServlet : CATServlet
	{
		private static readonly sbyte[] BLANK = (sbyte[]) (System.Array) System.Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			System.String path = (iPathInfo != null) ? iPathInfo.TrimStart('/') : "";
			java.io.File file = (path.StartsWith("resources/", StringComparison.Ordinal) && path.IndexOf("..") < 0) ? CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), path) : null;
			System.String type = getMimeType(path);
			if (file == null || !file.isFile())
			{
				if (path.StartsWith("resources/graphic/", StringComparison.Ordinal) && (type.StartsWith("image/", StringComparison.Ordinal) || System.IO.Path.GetExtension(path).Length == 0))
				{
					iRequest.setContentType("image/gif");
					iRequest.getOutput().write(BLANK);
				}
				else
					iRequest.sendError(404);
				return;
			}
			iRequest.setContentType(type);
			iRequest.getOutput().write((sbyte[]) (System.Array) System.IO.File.ReadAllBytes(file.getPath()));
		}

		private static System.String getMimeType(System.String iPath)
		{
			System.String extension = System.IO.Path.GetExtension(iPath).ToLowerInvariant();
			switch (extension)
			{
				case ".gif": return "image/gif";
				case ".jpg": case ".jpeg": return "image/jpeg";
				case ".png": return "image/png";
				case ".css": return "text/css";
				case ".js": return "application/javascript";
				case ".htm": case ".html": return "text/html";
				case ".txt": case ".properties": case ".catnls": return "text/plain";
				case ".xml": case ".xsd": case ".xmldlg": case ".xmltheme": return "text/xml";
				default: return "application/octet-stream";
			}
		}
	}
}
