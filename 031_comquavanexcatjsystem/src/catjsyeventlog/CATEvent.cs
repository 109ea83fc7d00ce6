using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjdbc;
using com.quavanex.catjsystem.catjsypersistency;

namespace com.quavanex.catjsystem.catjsyeventlog
{
	/// <summary>
	/// An event of the event log, a row of its table CATEVENTLOG: ID, Name, Thematics,
	/// Severity (1 ERROR, 4 WARNING, 2 INFO, 8 STATS), Date, Time, User, Text, Status. A table may
	/// hold more columns than these: its extension fields.
	/// </summary>
	public class CATEvent
	{
		public const int ERROR = 1;
		public const int INFO = 2;
		public const int WARNING = 4;
		public const int STATS = 8;

		private static readonly CATTableDef _table = new CATTableDef("CATEVENTLOG", new CATColumn[] {
			new CATColumnInteger("ID"),
			new CATColumnString("Name", 255),
			new CATColumnString("Thematics", 255),
			new CATColumnEnum("Severity", new System.String[] { "ERROR", "WARNING", "INFO", "STATS" }, new int[] { ERROR, WARNING, INFO, STATS }),
			new CATColumnDate("Date"),
			new CATColumnTime("Time"),
			new CATColumnString("User", 255),
			new CATColumnString("Text", 2000),
			new CATColumnInteger("Status") });

		public static CATTableDef getStaticTableDef()
		{
			return _table;
		}

		/// <summary>
		/// The columns of the event table of that connection (its URL) beyond the static ones.
		/// </summary>
		public static System.String[] getExtensionFields(System.String iConnectionName)
		{
			java.util.Vector names = new java.util.Vector();
			CATEventManagerImpl manager = CATEventManager.getImplOfConnection(iConnectionName);
			if (manager != null)
			{
				lock (manager)
				{
					Connection connection = manager.getConnection();
					Statement statement = connection.createStatement();
					try
					{
						ResultSetMetaData columns = statement.executeQuery("SELECT * FROM " + _table.getName() + " WHERE 1 = 0").getMetaData();
						for (int i = 1; i <= columns.getColumnCount(); i++)
							if (_table.getColumn(columns.getColumnName(i)) == null)
								names.addElement(columns.getColumnName(i));
					}
					finally
					{
						statement.close();
					}
				}
			}
			System.String[] result = new System.String[names.size()];
			names.copyInto(result);
			return result;
		}

		/// <summary>
		/// A column of numbers each shown by its name.
		/// </summary>
		public class CATColumnEnum : CATColumn
		{
			private System.String[] _items;
			private int[] _values;

			public CATColumnEnum(System.String iName, System.String[] iItems, int[] iValues) : base(iName)
			{
				_items = iItems;
				_values = iValues;
			}

			public override System.String getSQLType()
			{
				return "INT";
			}

			public override System.Object fromSQL(System.String iText)
			{
				return (iText != null) ? new java.lang.Integer(java.lang.Integer.parseInt(iText)) : null;
			}

			public virtual System.String[] getItems()
			{
				return _items;
			}

			/// <summary>
			/// The name of the value; the value itself when it has none.
			/// </summary>
			public virtual System.String getItem(short iValue)
			{
				int index = System.Array.IndexOf(_values, (int) iValue);
				return (index >= 0) ? _items[index] : "" + iValue;
			}

			/// <summary>
			/// The value of the name; -1 when there is none.
			/// </summary>
			public virtual int getValue(System.String iItem)
			{
				int index = System.Array.IndexOf(_items, iItem);
				return (index >= 0) ? _values[index] : -1;
			}
		}
	}
}
