/*
 * Defines a closed set of two class kinds, Class and Extension, built once by the private
 * constructor so callers can compare them by reference; each kind's text serves as both its
 * display and XSD name.
 */
using System;
using com.ms.vjsharp.lang;


namespace com.quavanex.pprgenericws.pprreplica
{
	/// <summary>A type of class.
	/// <para>
	/// </para>
	/// </summary>
	/// <version> May 26th, 2006
	/// </version>


	public sealed class ClassType
	{
		private static ClassType[] _types = { new ClassType("Class"), new ClassType("Extension") };
		public static readonly ClassType Class = _types[0];
		public static readonly ClassType Extension = _types[1];
		
		private System.String type;
		
		private ClassType(System.String type)
		{
			this.type = type;
		}
		
		public override System.String ToString()
		{
			return type;
		}
		
		public System.String getXsdType()
		{
			return type;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x000c)]
		public static ClassType getClassTypeFromXsd(System.String xsd)
		{
			// Exact match over both entries; unknown text yields null.
			for (int i = 0; i < _types.Length; i++)
			{
				if (StringImpl.equals(_types[i].type, xsd))
					return _types[i];
			}
			return null;
		}
	}
}
