/*
 * Reports the session's event log as text: report gathers the event table's columns and extension
 * fields, picks the ones to return, turns select.* parameters into a parameterised WHERE clause
 * and writes a header and then a line for each row; column resolves each name and rejects unknown
 * ones.
 */
using System;
using java.util;
using java.text;
using com.quavanex.catjsystem.catjdbc;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.catjsystem.catjsyreporting;
using com.quavanex.catjsystem.catjsyeventlog;

namespace com.quavanex.catjsystem.catjsyadmin
{
    public partial class CATEventLogQuery
    {
        /// <summary>
        /// These arrays run in parallel: a comparator's index in CMP_QUERY picks its SQL operator
        /// in CMP_SQL, so both must keep the same order and length.
        /// </summary>
        private static readonly String[] CMP_QUERY = new String[] { "eq", "ne", "lt", "le", "gt", "ge" };
        private static readonly String[] CMP_SQL = new String[] { "=", "<>", "<", "<=", ">", ">=" };

        /// <summary>
        /// The events of the session's event log that meet every select.&lt;field&gt;.&lt;cmp&gt;=value
        /// condition (cmp: eq, ne, lt, le, gt, ge; a date as DateFormat's date and time), in the
        /// order they were logged: a header line of the fields (format.fields, else all but ID),
        /// then a line an event, tab-separated, dates and times as format.date and format.time.
        /// </summary>
        public override void report(java.io.PrintWriter iWriter)
        {
            Hashtable parameters = getParameters();
            if (parameters.get("format.date") != null)
                _outDateFormat = new SimpleDateFormat((String)parameters.get("format.date"));
            if (parameters.get("format.time") != null)
                _outTimeFormat = new SimpleDateFormat((String)parameters.get("format.time"));
            CATEventManagerImpl manager = CATEventManager.getImpl(getSession().getEnv());
            CATTableDef table = CATEvent.getStaticTableDef();
            Vector columns = new Vector();
            // Starts at 1, leaving out the table's first column; extension fields follow as string
            // columns, so a select or format.fields name may be either kind.
            for (int i = 1; i < table.getColumns().Length; i++)
                columns.addElement(table.getColumns()[i]);
            String[] extensions = CATEvent.getExtensionFields(manager.getConnectionName());
            for (int i = 0; i < extensions.Length; i++)
                columns.addElement(new CATColumnString(extensions[i], 0));
            Vector returned = new Vector();
            String fields = (String)parameters.get("format.fields");
            // Each name in format.fields is trimmed and must match a column exactly, or column
            // throws; the header and the SELECT list keep the names' order.
            if (fields == null)
                returned = (Vector)columns.clone();
            else
                foreach (String name in fields.Split(','))
                    returned.addElement(column(columns, name.Trim()));
            System.Text.StringBuilder sql = new System.Text.StringBuilder(SELECT);
            for (int i = 0; i < returned.size(); i++)
                sql.Append(i > 0 ? ", `" : "`").Append(((CATColumn)returned.elementAt(i)).getName()).Append('`');
            sql.Append(" FROM ").Append(table.getName());
            Vector values = new Vector();
            for (Enumeration e = parameters.keys(); e.hasMoreElements(); )
            {
                String key = (String)e.nextElement();
                int dot = key.LastIndexOf('.');
                // The field sits between "select." (7 characters) and the last dot, so it may
                // itself hold dots, and dot <= 7 skips keys with no field. For select.Severity.ge,
                // dot is 15, the field is Severity and ge is index 5, giving >=.
                if (!key.StartsWith("select.") || dot <= 7)
                    continue;
                CATColumn col = column(columns, key.Substring(7, dot - 7));
                int cmp = Array.IndexOf(CMP_QUERY, key.Substring(dot + 1));
                if (cmp < 0)
                    throw new CATError("CATEventLogQuery", "Unknown comparator " + key.Substring(dot + 1));
                String value = (String)parameters.get(key);
                // A date is parsed in the default locale's date and time form and turned into the
                // column's SQL text, so it is bound as a string like the other values.
                if (col is CATColumnDate)
                    value = col.toSQL(DateFormat.getDateTimeInstance().parse(value));
                // Hashtable keys come in no set order, but each value is added in the same step as
                // its ? placeholder, so the later binding stays in step.
                sql.Append(values.isEmpty() ? " WHERE `" : " AND `").Append(col.getName()).Append("` ").Append(CMP_SQL[cmp]).Append(" ?");
                values.addElement(value);
            }
            sql.Append(" ORDER BY `ID`");
            System.Text.StringBuilder line = new System.Text.StringBuilder();
            for (int i = 0; i < returned.size(); i++)
                line.Append(i > 0 ? _separator : "").Append(((CATColumn)returned.elementAt(i)).getName());
            // The header is written before the query runs, so it appears even when no row matches
            // or the query fails.
            iWriter.println(line.ToString());
            // Code that also locks the manager cannot use its connection while this statement runs
            // and its rows are read.
            lock (manager)
            {
                PreparedStatement statement = manager.getConnection().prepareStatement(sql.ToString());
                try
                {
                    for (int i = 0; i < values.size(); i++)
                        statement.setString(i + 1, (String)values.elementAt(i));
                    ResultSet rows = statement.executeQuery();
                    while (rows.next())
                    {
                        line = new System.Text.StringBuilder();
                        for (int i = 0; i < returned.size(); i++)
                        {
                            CATColumn col = (CATColumn)returned.elementAt(i);
                            // Result columns are 1-based and follow the returned list, so column
                            // i+1 is read back through that column's fromSQL before formatting.
                            line.Append(i > 0 ? _separator : "").Append(fieldToString(col, col.fromSQL(rows.getString(i + 1))));
                        }
                        iWriter.println(line.ToString());
                    }
                }
                finally
                {
                    statement.close();
                }
            }
        }

        private static CATColumn column(Vector iColumns, String iName)
        {
            for (int i = 0; i < iColumns.size(); i++)
                if (((CATColumn)iColumns.elementAt(i)).getName().Equals(iName))
                    return (CATColumn)iColumns.elementAt(i);
            throw new CATError("CATEventLogQuery", "Unknown field " + iName);
        }
    }
}
