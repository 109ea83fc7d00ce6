/*
 * An integer column: declared as SQL INT, its result set text is parsed back into
 * java.lang.Integer, and values are written through the base ToString form.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// An integer column; its values are java.lang.Integer.
	/// </summary>
	public class CATColumnInteger : CATColumn
	{
		public CATColumnInteger(System.String iName) : base(iName)
		{
		}

		public override System.String getSQLType()
		{
			return "INT";
		}

		public override System.Object fromSQL(System.String iText)
		{
			// Text "42" gives Integer 42, null gives null, and text that is not an integer makes
			// parseInt throw.
			return (iText != null) ? new java.lang.Integer(java.lang.Integer.parseInt(iText)) : null;
		}
	}
}
