using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdgxml
{
	/// <summary>
	/// One exchange with an applet: the response the widget's XML renderer fills.
	/// </summary>
	public class CATXMLRenderer
	{
		private CATXMLNode _response = new CATXMLNode("Response");

		public virtual CATXMLNode getResponse()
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
