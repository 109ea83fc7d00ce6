using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	/// <summary>
	/// A generic XML element. xmlApplication reads any document into a tree of XmlElement.
	/// </summary>
	public class XmlElement : CATXmlDefaultNode
	{
		public static readonly CATXmlApplication xmlApplication = new CATXmlApplication(java.lang.Class.FromType(typeof(XmlElement)));

		public XmlElement(System.String iTag) : base(iTag)
		{
		}
	}
}
