using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
	/// <summary>
	/// The SSO log of the server: the entries its clients send (authentication successes and
	/// failures, ISSOLogContentProvider's messages) are appended to it, and it is read back whole.
	/// </summary>
	[JavaInterface]
	public interface ISSOLogContentWriter
	{
		void writeLogContent(System.String iLogContent);

		System.String readLogContent();
	}
}
