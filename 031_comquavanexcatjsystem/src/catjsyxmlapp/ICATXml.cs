using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	/// <summary>
	/// An object that a CATXmlApplication builds from an XML element: it is made with its parent
	/// (a constructor taking the parent ICATXml) and receives the objects of its child elements.
	/// </summary>
	[JavaInterface]
	public interface ICATXml
	{
		void addChild(ICATXml child);

		java.util.Enumeration getChildren();
	}
}
