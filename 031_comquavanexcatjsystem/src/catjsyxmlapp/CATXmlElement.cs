using System;
using System.Reflection;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	/// <summary>
	/// How a CATXmlApplication maps one XML element to objects of a class: the class, made with
	/// its parent ICATXml, and its attributes, each read into and written from a field or a
	/// getter/setter pair. A value is converted to the field's or setter's type (String, int,
	/// long, short, double, float, boolean, char). Attributes added as written are those that
	/// writeXml writes back.
	/// </summary>
	public class CATXmlElement
	{
		private const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

		private System.String _tag;
		private java.lang.Class _class;
		private java.util.Vector _attributes = new java.util.Vector();

		public CATXmlElement(System.String iTag, java.lang.Class iClass)
		{
			_tag = iTag;
			_class = iClass;
		}

		public virtual System.String getTag()
		{
			return _tag;
		}

		public virtual java.lang.Class getElementClass()
		{
			return _class;
		}

		/// <summary>
		/// Maps the attribute to the field of that name.
		/// </summary>
		public virtual void addAttribute(System.String iName, System.String iField, bool iWritten)
		{
			FieldInfo field = findField(java.lang.Class.ToType(_class), iField);
			if (field == null)
				throw new java.lang.IllegalArgumentException(_class.getName() + " has no field " + iField);
			_attributes.addElement(new Attribute(iName, field, null, null, iWritten));
		}

		/// <summary>
		/// Maps the attribute to a getter (no argument) and a setter (one argument).
		/// </summary>
		public virtual void addAttribute(System.String iName, System.String iGetter, System.String iSetter, bool iWritten)
		{
			Type type = java.lang.Class.ToType(_class);
			MethodInfo getter = type.GetMethod(iGetter, MEMBERS, null, Type.EmptyTypes, null);
			MethodInfo setter = null;
			foreach (MethodInfo m in type.GetMethods(MEMBERS))
				if (m.Name == iSetter && m.GetParameters().Length == 1)
					setter = m;
			if (getter == null || setter == null)
				throw new java.lang.IllegalArgumentException(_class.getName() + " has no " + iGetter + "/" + iSetter);
			_attributes.addElement(new Attribute(iName, null, getter, setter, iWritten));
		}

		private static FieldInfo findField(Type iType, System.String iName)
		{
			for (Type t = iType; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(iName, MEMBERS | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
			}
			return null;
		}

		/// <summary>
		/// Sets the mapped attributes of the element on the object; the others are kept as
		/// attribute values when the object is a CATXmlDefaultNode.
		/// </summary>
		internal virtual void readAttributes(System.Object iObject, global::System.Xml.XmlElement iElement)
		{
			foreach (global::System.Xml.XmlAttribute xmlAttr in iElement.Attributes)
			{
				Attribute attr = find(xmlAttr.Name);
				if (attr != null)
					attr.set(iObject, xmlAttr.Value);
				else if (iObject is CATXmlDefaultNode)
					((CATXmlDefaultNode) iObject).setAttributeValue(xmlAttr.Name, xmlAttr.Value);
			}
		}

		internal virtual void writeAttributes(System.Object iObject, java.io.Writer iWriter)
		{
			for (int i = 0; i < _attributes.size(); i++)
			{
				Attribute attr = (Attribute) _attributes.elementAt(i);
				System.String value = attr._written ? attr.get(iObject) : null;
				if (value != null)
					iWriter.write(" " + attr._name + "=\"" + CATXmlDefaultNode.escape(value) + "\"");
			}
		}

		private Attribute find(System.String iName)
		{
			for (int i = 0; i < _attributes.size(); i++)
				if (((Attribute) _attributes.elementAt(i))._name.Equals(iName))
					return (Attribute) _attributes.elementAt(i);
			return null;
		}

		private class Attribute
		{
			internal System.String _name;
			internal bool _written;
			private FieldInfo _field;
			private MethodInfo _getter;
			private MethodInfo _setter;

			internal Attribute(System.String iName, FieldInfo iField, MethodInfo iGetter, MethodInfo iSetter, bool iWritten)
			{
				_name = iName;
				_field = iField;
				_getter = iGetter;
				_setter = iSetter;
				_written = iWritten;
			}

			internal void set(System.Object iObject, System.String iValue)
			{
				Type type = (_field != null) ? _field.FieldType : _setter.GetParameters()[0].ParameterType;
				System.Object value = convert(type, iValue);
				try
				{
					if (_field != null)
						_field.SetValue(iObject, value);
					else
						_setter.Invoke(iObject, new System.Object[] { value });
				}
				catch (TargetInvocationException e)
				{
					throw new java.lang.IllegalArgumentException("attribute " + _name + "=\"" + iValue + "\": " + e.InnerException.Message);
				}
			}

			internal System.String get(System.Object iObject)
			{
				System.Object value = (_field != null) ? _field.GetValue(iObject) : _getter.Invoke(iObject, null);
				if (value is bool)
					return (bool) value ? "true" : "false";
				return (value != null) ? System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : null;
			}

			private System.Object convert(Type iType, System.String iValue)
			{
				try
				{
					System.String v = iValue.Trim();
					if (iType == typeof(System.String) || iType == typeof(System.Object))
						return iValue;
					if (iType == typeof(int))
						return java.lang.Integer.parseInt(v);
					if (iType == typeof(long))
						return java.lang.Long.parseLong(v);
					if (iType == typeof(short))
						return java.lang.Short.parseShort(v);
					if (iType == typeof(double))
						return java.lang.Double.parseDouble(v);
					if (iType == typeof(float))
						return java.lang.Float.parseFloat(v);
					if (iType == typeof(bool))
						return v.Equals("true", StringComparison.OrdinalIgnoreCase);
					if (iType == typeof(char) && v.Length == 1)
						return v[0];
				}
				catch (java.lang.NumberFormatException e)
				{
				}
				throw new java.lang.IllegalArgumentException("attribute " + _name + "=\"" + iValue + "\" is not a " + iType.Name);
			}
		}
	}
}
