/*
 * Fills the Oracle flavour of GenericConnect. The static constructor builds the equivalence maps
 * shared by every instance. connection() opens the database URL in sql_mode ORACLE. genericAdd
 * builds a parameterised insert. On a missing table, it creates the tables and views and retries.
 * The one-line overrides route GenericConnect's reads, updates and deletes through this class's
 * getArgs, getArgsTable, getArgsRetour and prepareGenericGet.
 */
using System;
using java.io;
using java.util;
using com.ms.vjsharp.cor;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjdbc;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsysso;

namespace com.quavanex.enovfederationaccess.enovfdasoap
{
    /// <summary>
    /// The Oracle flavour's connection and inserts, run on a connection in sql_mode=ORACLE, and its
    /// columns, tables and selects for the reads, updates and deletes of GenericConnect.
    /// </summary>
    public partial class OracleConnect
    {
        static OracleConnect()
        {
            _trace = CATMonitorManager.getMonitor("OracleConnect");
            // ODTPREFIX comes from the environment, empty when unset.
            ODTPREFIX = CATSession.getCurrentSession().getEnv().getValue("ODTPREFIX", "");
            Equivalence = new java.util.Hashtable();
            EquivalenceTable = new java.util.Hashtable();
            EquivalenceRetour = new java.util.Hashtable();
            // The maps are filled once per class, so every connection shares the same names.
            fillEquivalences(Equivalence, EquivalenceTable, EquivalenceRetour);
        }

        public override bool connection()
        {
            // The URL is rebuilt from the settings on each call, so a reconnect reads the current
            // DBHost, DBPort and DSName.
            url = getURL();
            return open(url, "ORACLE");
        }

        /// <summary>
        /// Inserts one row, every value a parameter (binary values as the bytes of their Base64
        /// text). When the table does not exist yet, the tables and views are created once and
        /// the insert is tried again.
        /// </summary>
        public virtual void genericAdd(System.String table, java.util.Hashtable input)
        {
            if (_trace.isTracing(0))
                _trace.traceText("Called genericAdd(" + table + "," + input + ")");
            java.lang.StringBuffer sqlrequest = new java.lang.StringBuffer("Insert into ").append(getArgsTable(table)).append(" (");
            java.lang.StringBuffer parameters = new java.lang.StringBuffer(" values (");
            java.util.Vector values = new java.util.Vector();
            // The column list and the placeholder list grow in step: two input keys give "(c1, c2)
            // values (?, ?)", with the values kept in the same order for binding.
            java.util.Enumeration keys = input.keys();
            while (keys.hasMoreElements())
            {
                System.String key = (System.String) keys.nextElement();
                if (values.size() > 0)
                {
                    sqlrequest.append(", ");
                    parameters.append(", ");
                }
                sqlrequest.append(getArgs(key));
                parameters.append('?');
                values.addElement(input.get(key));
            }
            sqlrequest.append(')').append(parameters.ToString()).append(')');
            // The text is built before connecting. Without a connection, the row is dropped after
            // a trace.
            if (con == null && !connection())
            {
                _trace.traceText("con is null");
                return;
            }
            PreparedStatement stmt = null;
            try
            {
                stmt = con.prepareStatement(sqlrequest.ToString());
                for (int i = 0; i < values.size(); i++)
                    setParameter(stmt, i + 1, values.elementAt(i));
                stmt.executeUpdate();
            }
            catch (java.sql.SQLException e)
            {
                // SQLSTATE 42S02: the table does not exist.
                if ("42S02".Equals(e.getSQLState()) && !inittable)
                {
                    // inittable is set even when creation fails, so a second missing-table error
                    // in the retry is rethrown instead of looping.
                    try
                    {
                        createTableWS();
                        createViewWS();
                    }
                    catch (java.sql.SQLException sqle)
                    {
                        sqle.printStackTrace();
                    }
                    inittable = true;
                    closeStatement(stmt);
                    // Nulled after closing, so the finally block's closeStatement has nothing left
                    // to close.
                    stmt = null;
                    // The retry opens and closes its own statement.
                    genericAdd(table, input);
                }
                else
                {
                    e.printStackTrace();
                    // Any other SQLException is rethrown after printing, while GenericConnect's
                    // updates and deletes only print theirs.
                    throw;
                }
            }
            finally
            {
                closeStatement(stmt);
            }
        }

        protected override CATIMonitor getMonitor() => _trace;

        protected override java.lang.StringBuffer getSelect(System.String table, ENOVCondition[] tabCondition, System.String[] output) => prepareGenericGet(table, null, tabCondition, output);

        protected override System.String getColumn(System.String arg) => getArgs(arg);

        protected override System.String getTableName(System.String arg) => getArgsTable(arg);

        protected override System.String getFieldOf(System.String column) => getArgsRetour(column);
    }
}
