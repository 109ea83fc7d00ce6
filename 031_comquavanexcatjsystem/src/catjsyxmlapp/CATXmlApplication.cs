using System;
using System.Reflection;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	/// <summary>
	/// Reads an XML document into objects and writes objects back as XML. Each element whose tag
	/// was added (addElement) becomes an object of its class, made with its parent ICATXml (or its
	/// tag, or nothing); the class's static contributeToXmlApplication(CATXmlElement), when it has
	/// one, adds its attribute mappings. Any other element becomes a node of the default node
	/// class (CATXmlDefaultNode unless given), made with its tag. The text of an element goes to
	/// the node's content, or to the object's setValue(String). Each object is handed to its
	/// parent with addChild, in document order.
	/// </summary>
	public class CATXmlApplication
	{
		private const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		private java.lang.Class _defaultNode;
		private java.util.Hashtable _elements = new java.util.Hashtable();
		private java.util.Hashtable _elementsByClass = new java.util.Hashtable();
		private System.String _location;

		public CATXmlApplication() : this(java.lang.Class.FromType(typeof(CATXmlDefaultNode)))
		{
		}

		public CATXmlApplication(java.lang.Class iDefaultNode)
		{
			_defaultNode = iDefaultNode;
		}

		/// <summary>
		/// Maps elements of that tag to the class and lets the class contribute its attributes.
		/// </summary>
		public virtual CATXmlElement addElement(System.String iTag, java.lang.Class iClass)
		{
			CATXmlElement element = new CATXmlElement(iTag, iClass);
			_elements.put(iTag, element);
			_elementsByClass.put(iClass, element);
			MethodInfo contribute = java.lang.Class.ToType(iClass).GetMethod("contributeToXmlApplication", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(CATXmlElement) }, null);
			if (contribute != null)
				invoke(contribute, null, new System.Object[] { element });
			return element;
		}

		/// <summary>
		/// The folder that readXmlFile reads relative names from; null for the current folder.
		/// </summary>
		public virtual void setXmlLocation(System.String iLocation)
		{
			_location = iLocation;
		}

		public virtual System.Object readXmlFile(System.String iFileName)
		{
			java.io.File file = new java.io.File(iFileName);
			if (!file.isAbsolute() && _location != null)
				file = new java.io.File(_location, iFileName);
			java.io.InputStream input = new java.io.FileInputStream(file);
			try
			{
				return read(global::System.Xml.XmlReader.Create(input.ToStream(), getSettings()), file.getPath());
			}
			finally
			{
				input.close();
			}
		}

		public virtual System.Object readXmlStream(java.io.Reader iReader)
		{
			return read(global::System.Xml.XmlReader.Create(iReader.ToTextReader(), getSettings()), "stream");
		}

		internal virtual System.Object readXmlStream(java.io.InputStream iInput)
		{
			return read(global::System.Xml.XmlReader.Create(iInput.ToStream(), getSettings()), "stream");
		}

		internal virtual System.Object readXmlStream(System.IO.TextReader iReader)
		{
			return read(global::System.Xml.XmlReader.Create(iReader, getSettings()), "stream");
		}

		private static global::System.Xml.XmlReaderSettings getSettings()
		{
			global::System.Xml.XmlReaderSettings settings = new global::System.Xml.XmlReaderSettings();
			settings.DtdProcessing = global::System.Xml.DtdProcessing.Ignore;
			settings.XmlResolver = null;
			settings.IgnoreComments = true;
			settings.IgnoreProcessingInstructions = true;
			settings.CloseInput = false;
			return settings;
		}

		/// <summary>
		/// A document that is not well-formed XML is reported as an IllegalArgumentException
		/// naming its line and position.
		/// </summary>
		private System.Object read(global::System.Xml.XmlReader iReader, System.String iSource)
		{
			global::System.Xml.XmlDocument doc = new global::System.Xml.XmlDocument();
			try
			{
				doc.Load(iReader);
			}
			catch (global::System.Xml.XmlException e)
			{
				throw new java.lang.IllegalArgumentException("malformed XML in " + iSource + " (line " + e.LineNumber + ", position " + e.LinePosition + "): " + e.Message);
			}
			finally
			{
				iReader.Close();
			}
			return build(doc.DocumentElement, null);
		}

		private System.Object build(global::System.Xml.XmlElement iElement, ICATXml iParent)
		{
			CATXmlElement element = (CATXmlElement) _elements.get(iElement.Name);
			System.Object obj = (element != null) ? create(element.getElementClass(), iElement.Name, iParent) : create(_defaultNode, iElement.Name, iParent);
			if (element != null)
				element.readAttributes(obj, iElement);
			else if (obj is CATXmlDefaultNode)
				foreach (global::System.Xml.XmlAttribute attr in iElement.Attributes)
					((CATXmlDefaultNode) obj).setAttributeValue(attr.Name, attr.Value);
			if (iParent != null)
				iParent.addChild((ICATXml) obj);

			System.Text.StringBuilder text = new System.Text.StringBuilder();
			foreach (global::System.Xml.XmlNode node in iElement.ChildNodes)
			{
				if (node is global::System.Xml.XmlElement)
					build((global::System.Xml.XmlElement) node, (ICATXml) obj);
				else if (node is global::System.Xml.XmlText || node is global::System.Xml.XmlCDataSection || node is global::System.Xml.XmlSignificantWhitespace)
					text.Append(node.Value);
			}
			if (obj is CATXmlDefaultNode)
				((CATXmlDefaultNode) obj).setContent(text.ToString());
			else if (text.Length > 0)
			{
				MethodInfo setValue = obj.GetType().GetMethod("setValue", MEMBERS, null, new Type[] { typeof(System.String) }, null);
				if (setValue != null)
					invoke(setValue, obj, new System.Object[] { text.ToString() });
			}
			return obj;
		}

		private static System.Object create(java.lang.Class iClass, System.String iTag, ICATXml iParent)
		{
			Type type = java.lang.Class.ToType(iClass);
			ConstructorInfo ctor = type.GetConstructor(MEMBERS, null, new Type[] { typeof(ICATXml) }, null);
			System.Object[] args = new System.Object[] { iParent };
			if (ctor == null)
			{
				ctor = type.GetConstructor(MEMBERS, null, new Type[] { typeof(System.String) }, null);
				args = new System.Object[] { iTag };
			}
			if (ctor == null)
			{
				ctor = type.GetConstructor(MEMBERS, null, Type.EmptyTypes, null);
				args = new System.Object[0];
			}
			if (ctor == null || type.IsAbstract)
				throw new java.lang.IllegalArgumentException("can't make a " + iClass.getName() + " for element " + iTag);
			try
			{
				return ctor.Invoke(args);
			}
			catch (TargetInvocationException e)
			{
				throw rethrow(e);
			}
		}

		private static System.Object invoke(MethodInfo iMethod, System.Object iTarget, System.Object[] iArgs)
		{
			try
			{
				return iMethod.Invoke(iTarget, iArgs);
			}
			catch (TargetInvocationException e)
			{
				throw rethrow(e);
			}
		}

		private static System.Exception rethrow(TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			return e;
		}

		/// <summary>
		/// Writes the object and its children (getChildren) as XML: a node as its tag, attributes
		/// and content; another object under the tag its class was added with, with its written
		/// attributes and its getValue() as text. With an encoding, an XML declaration naming it
		/// comes first.
		/// </summary>
		public virtual void writeXml(System.Object iObject, java.io.Writer iWriter, System.String iEncoding)
		{
			if (iEncoding != null)
				iWriter.write("<?xml version=\"1.0\" encoding=\"" + iEncoding + "\"?>\n");
			write(iObject, iWriter);
			iWriter.flush();
		}

		/// <summary>
		/// The object as XML text (with an XML declaration when iHeader).
		/// </summary>
		public virtual System.String getXml(System.Object iObject, bool iHeader)
		{
			java.io.StringWriter writer = new java.io.StringWriter();
			writeXml(iObject, writer, iHeader ? "UTF-8" : null);
			return writer.ToString();
		}

		private void write(System.Object iObject, java.io.Writer iWriter)
		{
			if (iObject is CATXmlDefaultNode)
			{
				((CATXmlDefaultNode) iObject).streamNode(iWriter);
				return;
			}
			CATXmlElement element = null;
			for (Type t = iObject.GetType(); element == null && t != null; t = t.BaseType)
				element = (CATXmlElement) _elementsByClass.get(java.lang.Class.FromType(t));
			if (element == null)
				throw new java.lang.IllegalArgumentException("no element for " + iObject.GetType().FullName);
			iWriter.write("<" + element.getTag());
			element.writeAttributes(iObject, iWriter);
			iWriter.write(">");
			MethodInfo getValue = iObject.GetType().GetMethod("getValue", MEMBERS, null, Type.EmptyTypes, null);
			System.Object value = (getValue != null) ? invoke(getValue, iObject, null) : null;
			if (value != null)
				iWriter.write(CATXmlDefaultNode.escape(value.ToString()));
			java.util.Enumeration children = (iObject is ICATXml) ? ((ICATXml) iObject).getChildren() : null;
			while (children != null && children.hasMoreElements())
				write(children.nextElement(), iWriter);
			iWriter.write("</" + element.getTag() + ">");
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
