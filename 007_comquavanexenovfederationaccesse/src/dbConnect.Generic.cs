/*
 * Completes the DB2 connection class. Its static constructor reads the ODTPREFIX value and fills
 * three lookup tables, and the overrides route the connection, the monitor, the select text and
 * the mapping of logical names to columns and tables through those tables.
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
    /// The DB2 flavour's connection, and its columns, tables and selects for the reads, updates and
    /// deletes of GenericConnect.
    /// </summary>
    public partial class dbConnect
    {
        static dbConnect()
        {
            _trace = CATMonitorManager.getMonitor("dbConnect");
            // Read from the session that is current when the type is first used; empty when the
            // environment has no ODTPREFIX.
            ODTPREFIX = CATSession.getCurrentSession().getEnv().getValue("ODTPREFIX", "");
            Equivalence = new java.util.Hashtable();
            EquivalenceTable = new java.util.Hashtable();
            EquivalenceRetour = new java.util.Hashtable();
            // Fills the tables together: logical name to column, logical name to table, and column
            // back to logical name.
            fillEquivalences(Equivalence, EquivalenceTable, EquivalenceRetour);
        }

        public override bool connection()
        {
            // Returns open's result for getURL() under the "DB2" flavour label.
            return open(getURL(), "DB2");
        }

        protected override CATIMonitor getMonitor() => _trace;

        protected override java.lang.StringBuffer getSelect(System.String table, ENOVCondition[] tabCondition, System.String[] output) => prepareGenericGet(table, null, tabCondition, output);

        protected override System.String getColumn(System.String arg) => getArgs(arg);

        protected override System.String getTableName(System.String arg) => getArgsTable(arg);

        /// <summary>
        /// Reverse lookup from a column to its logical field name, using the third table.
        /// </summary>
        protected override System.String getFieldOf(System.String column) => getArgsRetour(column);
    }
}
