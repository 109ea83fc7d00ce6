using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.utils
{
	/// <summary>
	/// The message that tells a viewer how to open an object (version 01): the object's nickname,
	/// identifier and type, then one way to open it: a URL to read it from, a command of the
	/// platform (Builder, Utility...) with its parameters, a path on the platform, or an error.
	/// getXMLStream gives it as XML:
	/// &lt;TranslateMessage version="01" nickname uid type&gt;&lt;URL value/&gt; | &lt;DMU os command&gt;&lt;Param name
	/// value/&gt;...&lt;/DMU&gt; | &lt;Path os value/&gt; | &lt;Error key message/&gt;&lt;/TranslateMessage&gt;.
	/// </summary>
	public class UIDTranslateUtils01
	{
		private CATXMLNode _message;

		public UIDTranslateUtils01(System.String iNickname, System.String iUID, System.String iType)
		{
			_message = new CATXMLNode("TranslateMessage");
			_message.setAttr("version", "01");
			_message.setAttr("nickname", iNickname);
			_message.setAttr("uid", iUID);
			_message.setAttr("type", iType);
		}

		private CATXMLNode set(System.String iTag)
		{
			CATXMLNode node = new CATXMLNode(iTag);
			_message = copy(_message);
			_message.addNode(node);
			return node;
		}

		/// <summary>
		/// The message without the way to open it set before.
		/// </summary>
		private static CATXMLNode copy(CATXMLNode iMessage)
		{
			CATXMLNode message = new CATXMLNode(iMessage.getTag());
			for (java.util.Enumeration e = iMessage.getAttributeNames(); e.hasMoreElements(); )
			{
				System.String name = (System.String) e.nextElement();
				message.setAttr(name, iMessage.getAttributeValue(name));
			}
			return message;
		}

		public virtual void initWithDefTypeUrl(System.String iURL)
		{
			set("URL").setAttr("value", iURL);
		}

		public virtual void initWithDefTypeDMU(System.String iOS, System.String iCommand, java.util.Hashtable iParameters)
		{
			CATXMLNode dmu = set("DMU");
			dmu.setAttr("os", iOS);
			dmu.setAttr("command", iCommand);
			for (java.util.Enumeration e = iParameters.keys(); e.hasMoreElements(); )
			{
				System.String name = (System.String) e.nextElement();
				CATXMLNode parameter = new CATXMLNode("Param");
				parameter.setAttr("name", name);
				parameter.setAttr("value", (System.String) iParameters.get(name));
				dmu.addNode(parameter);
			}
		}

		public virtual void initWithDefTypePath(System.String iOS, System.String iPath)
		{
			CATXMLNode path = set("Path");
			path.setAttr("os", iOS);
			path.setAttr("value", iPath);
		}

		public virtual void errorMessage(System.String iKey, System.String iMessage)
		{
			CATXMLNode error = set("Error");
			error.setAttr("key", iKey);
			error.setAttr("message", iMessage);
		}

		public virtual System.String getXMLStream()
		{
			java.io.StringWriter writer = new java.io.StringWriter();
			_message.streamNode(writer);
			return writer.ToString();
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
