using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// A time of day column; its values are CATTime (any java.util.Date is taken for its time).
	/// </summary>
	public class CATColumnTime : CATColumn
	{
		private static readonly System.String FORMAT = "HH:mm:ss";

		public CATColumnTime(System.String iName) : base(iName)
		{
		}

		public override System.String getSQLType()
		{
			return "TIME";
		}

		public override System.String toSQL(System.Object iValue)
		{
			return (iValue != null) ? new java.text.SimpleDateFormat(FORMAT).format((java.util.Date) iValue) : null;
		}

		public override System.Object fromSQL(System.String iText)
		{
			return (iText != null) ? new CATTime(new java.text.SimpleDateFormat(FORMAT).parse(iText.Substring(0, 8)).getTime()) : null;
		}
	}
}
