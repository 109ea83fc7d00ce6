using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// A date column; its values are CATDate (any java.util.Date is taken for its day).
	/// </summary>
	public class CATColumnDate : CATColumn
	{
		private static readonly System.String FORMAT = "yyyy-MM-dd";

		public CATColumnDate(System.String iName) : base(iName)
		{
		}

		public override System.String getSQLType()
		{
			return "DATE";
		}

		public override System.String toSQL(System.Object iValue)
		{
			return (iValue != null) ? new java.text.SimpleDateFormat(FORMAT).format((java.util.Date) iValue) : null;
		}

		public override System.Object fromSQL(System.String iText)
		{
			return (iText != null) ? new CATDate(new java.text.SimpleDateFormat(FORMAT).parse(iText.Substring(0, 10)).getTime()) : null;
		}
	}
}
