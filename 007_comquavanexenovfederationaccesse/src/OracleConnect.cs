/*
 * Builds SQL text and runs it against the connection held in con, with ExecRequest as the only
 * point in this code where statements are executed. Logical table and column names are translated
 * through the static maps before they enter SQL, and every table name gets the ODTPREFIX prefix.
 * prepareGenericGet turns a table name, conditions and output names into a SELECT string.
 * createTableWS lays down the tables and then migrates older DOCUMENT layouts, and createViewWS
 * builds views over those tables. createTableWS must therefore have succeeded before createViewWS
 * is called. The static maps, the prefix and _trace are shared by every instance.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.sql;
using java.io;
using java.lang;
using java.util;
using com.quavanex.enovfederationaccess.enovfedeutils;

namespace com.quavanex.enovfederationaccess.enovfdasoap
{
    [JavaInterfaces(new string[] { "1;com/quavanex/enovfederationaccess/enovfdasoap/IFavoritesPersistency;" })]
    public partial class OracleConnect : GenericConnect, IFavoritesPersistency
    {
        // Maps a logical name to the column or operator text written into SQL, read through
        // getArgs. An unmapped name yields null, which StringBuffer.append writes as the text
        // "null".
        private static java.util.Hashtable Equivalence;
        // Maps a logical table name to its physical name without prefix, read through
        // getArgsTable.
        private static java.util.Hashtable EquivalenceTable;
        // Third lookup map, read only through getArgsRetour.
        private static java.util.Hashtable EquivalenceRetour;
        // Prepended to every table and view name in the DDL and in getArgsTable, so all objects
        // created or queried here share one prefix.
        private static System.String ODTPREFIX;
        [JavaFlags(8)]
        public static System.String url;
        private bool inittable;
        // Used without a null check by every traced method, so it must be assigned before any of
        // them runs.
        private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace;


        public OracleConnect()
            : base()
        {
            inittable = false;
        }

        // Runs one statement through executeUpdate, which is used even for CREATE and ALTER. If
        // con is null it calls connection() first, but the boolean result only chooses the trace
        // message and the statement is attempted either way.
        [JavaThrownExceptions(new string[] { "1;java/sql/SQLException;" })]
        private void ExecRequest(System.String sqlrequest)
        {
            if (_trace.isTracing(0))
            {
                _trace.traceText(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Called ExecRequest(").append(sqlrequest).ToString()).append(")").ToString());
            }
            com.quavanex.catjsystem.catjdbc.ResultSet resultset = null;
            com.quavanex.catjsystem.catjdbc.Statement statement = null;
            if (con == null)
            {
                _trace.traceText("con is null");
                if (connection() == false)
                {
                    _trace.traceText("con is null");
                }
                else
                {
                    _trace.traceText("connection has been initialized");
                }
            }
            try
            {
                statement = con.createStatement();
                statement.executeUpdate(sqlrequest);
                return;

            }//try

            catch (java.sql.SQLException ex)
            {
                _trace.traceText(new java.lang.StringBuffer().append("erreur ds ExecRequest=").append(ex).ToString());
                throw;
            }
            finally
            {
                try
                {
                    if (resultset != null)
                    {
                        resultset.close();
                    }
                }
                catch (java.sql.SQLException ex)
                {
                    ex.printStackTrace();
                    throw;
                }
                // The statement is closed whether the update succeeded or failed; a failure to
                // close is printed and rethrown.
                try
                {
                    if (statement != null)
                    {
                        statement.close();
                    }
                }
                catch (java.sql.SQLException ex)
                {
                    ex.printStackTrace();
                    throw;
                }

            }// finally

        }// ExecRequest

        // Builds "Select <cols> from <prefix><table> [where ...]". For example, take output
        // {"a","b"}, where getArgs maps a to COL_A and b to COL_B and the operator to "=", table T
        // mapped to TAB, prefix P_, and one condition on "a" with value O'K. The result is "Select
        // COL_A, COL_B from P_TAB where COL_A='O''K'". Both arrays must be non-null because their
        // Length is read.
        private java.lang.StringBuffer prepareGenericGet(System.String table, System.String tableInstName, ENOVCondition[] tabCondition, System.String[] output)
        {
            if (_trace.isTracing(0))
            {
                _trace.traceText(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Called genericGet(").append(table).ToString()).append(",").ToString()).append(tabCondition).ToString()).append(",").ToString()).append(output).ToString()).append(")").ToString());
            }
            // Each column is preceded by a space; every column but the last gets a trailing comma,
            // and the last gets a trailing space so "from " follows cleanly.
            java.lang.StringBuffer stringbuffer = new java.lang.StringBuffer("Select");
            for (int i = 0; i < output.Length; i++)
            {
                if (output.Length > i + 1)
                {
                    // WSCHILDF is a view that exposes WSCHILDID as WCID and WSFATHERID as WFID
                    // (see createViewWS), so those names are rewritten. The raw table argument is
                    // compared, not the mapped name, and output names are matched ignoring case.
                    if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equalsIgnoreCase(this.getArgs(output[i]), "WSCHILDID"))
                    {
                        stringbuffer.append(" WCID,");
                    }
                    else if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equalsIgnoreCase(this.getArgs(output[i]), "WSFATHERID"))
                    {
                        stringbuffer.append(" WFID,");
                    }
                    else
                    {
                        stringbuffer.append(' ');
                        stringbuffer.append(this.getArgs(output[i]));
                        stringbuffer.append(',');
                    }
                }
                if (output.Length == i + 1)
                {
                    if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equalsIgnoreCase(this.getArgs(output[i]), "WSCHILDID"))
                    {
                        stringbuffer.append(" WCID ");
                    }
                    else if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equalsIgnoreCase(this.getArgs(output[i]), "WSFATHERID"))
                    {
                        stringbuffer.append(" WFID ");
                    }
                    else
                    {
                        stringbuffer.append(' ');
                        stringbuffer.append(this.getArgs(output[i]));
                        stringbuffer.append(' ');
                    }
                }
            }
            stringbuffer.append("from ");
            stringbuffer.append(this.getArgsTable(table));
            // With no conditions no where clause is added, and every row of the table is selected.
            if (tabCondition.Length > 0)
            {
                stringbuffer.append(" where ");
                for (int i = 0; i < tabCondition.Length; i++)
                {
                    // The operator text is also mapped through getArgs and appended straight after
                    // the column name with no separator.
                    System.String condition = this.getArgs(tabCondition[i].getCondition());
                    if (tabCondition.Length > i + 1)
                    {
                        System.String name = this.getArgs(tabCondition[i].getName());
                        // Condition names are matched to the view aliases case-sensitively, unlike
                        // the output names above.
                        if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equals(name, "WSFATHERID"))
                        {
                            stringbuffer.append("WFID ");
                        }
                        else
                            if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equals(name, "WSCHILDID"))
                            {
                                stringbuffer.append("WCID ");
                            }
                            else
                            {
                                stringbuffer.append(name);
                            }
                        stringbuffer.append(condition);
                        stringbuffer.append("'");
                        // Every value is escaped and wrapped in single quotes, so each condition
                        // compares against a string literal.
                        stringbuffer.append(escapeValue(tabCondition[i].getValue()));
                        stringbuffer.append("'");
                        // Every condition except the last is followed by "  and ", so all
                        // conditions must hold.
                        stringbuffer.append("  and ");
                    }
                    if (tabCondition.Length == i + 1)
                    {
                        System.String name = this.getArgs(tabCondition[i].getName());
                        if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equals(name, "WSFATHERID"))
                        {
                            stringbuffer.append("WFID ");
                        }
                        else
                            if (StringImpl.equals(table, "WSCHILDF") && StringImpl.equals(name, "WSCHILDID"))
                            {
                                stringbuffer.append("WCID ");
                            }
                            else
                            {
                                stringbuffer.append(name);
                            }
                        stringbuffer.append(condition);
                        stringbuffer.append("'");
                        stringbuffer.append(escapeValue(tabCondition[i].getValue()));
                        stringbuffer.append("'");
                    }
                }
            }
            return stringbuffer;
        }

        // Doubles single quotes so a value cannot leave its SQL literal
        private static System.String escapeValue(object value)
        {
            // A null value becomes the text null, which the caller places inside quotes, giving
            // the string literal 'null' rather than SQL NULL. A value such as O'Brien becomes
            // O''Brien.
            if (value == null)
            {
                return "null";
            }
            return value.ToString().Replace("'", "''");
        }

        [JavaThrownExceptions(new string[] { "1;java/lang/Exception;" })]
        private void PutBlobIn(com.quavanex.catjsystem.catjdbc.ResultSet rs, sbyte[] blobdata)
        {
            com.quavanex.catjsystem.catjdbc.Blob blobtaker = rs.getBlob(1);
            java.io.OutputStream bos = null;
            try
            {
                bos = blobtaker.setBinaryStream(0);
                bos.write(blobdata);
            }
            finally
            {
                // Close the output stream we obtained 
                if (bos != null)
                {
                    bos.close();
                    bos = null;
                }
            }
        }

        [JavaThrownExceptions(new string[] { "1;java/sql/SQLException;" })]
        public virtual void createTableWS()
        {
            _trace.traceText("Called createTableWS()");
            // Holds the most recent failure; a later failure overwrites an earlier one, and only
            // that one is thrown at the end.
            java.sql.SQLException ex = null;
            try
            {
                // DOCUMENT is keyed by DID; its path is a CLOB and its content a BLOB.
                System.String createtable_document = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE TABLE ").append(ODTPREFIX).ToString()).append("DOCUMENT ")
                    .append(" (  \"DID\" VARCHAR(512) NOT NULL ,").ToString()).append("\"DCHECK\" VARCHAR(50) ,").ToString()).append("\"DPATH\" CLOB, ").ToString())
                    .append("\"DNAME\" VARCHAR(512) NOT NULL ,").ToString()).append("\"DCREATEUID\" VARCHAR(100) NOT NULL ,").ToString()).append("\"DCREATEDATE\" DATE NOT NULL ,")
                    .ToString()).append("\"DBLOB\" BLOB,").ToString()).append("\"ICON\" VARCHAR(254) ,").ToString()).append("\"MIMETYPE\" VARCHAR(50),").ToString())
                    .append("\"DOCSIZE\" VARCHAR(50),").ToString()).append("PRIMARY KEY(DID))").ToString();

                System.String createtable_workspace = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE TABLE ").append(ODTPREFIX).ToString()).append("WORKSPACE ")
                    .append(" (").ToString()).append("\"WID\" VARCHAR(512) NOT NULL , ").ToString()).append("\"WNAME\" VARCHAR(512) NOT NULL , ")
                    .ToString()).append("\"WOWNERID\" VARCHAR(100) NOT NULL , ").ToString()).append("\"WCREATEDATE\" DATE NOT NULL , ").ToString()).append("\"ACL\" BLOB , ").ToString()).append("\"URL\" VARCHAR(254) , ")
                    .ToString()).append("\"ICONPATH\" VARCHAR(350) , ").ToString()).append("\"WLOCK\" VARCHAR(2) , ").ToString()).append("\"ISEXPOSED\" VARCHAR(2),")
                    .ToString()).append("\"ROOT\" VARCHAR(2),").ToString()).append("\"SHORT_DESC\" CLOB, ").ToString()).append("\"LONG_DESC\" CLOB, ").ToString()).append("PRIMARY KEY(WID) )").ToString();

                // CONTAIN links document DID to workspace WID and has no primary key, so duplicate
                // pairs are not rejected by the table.
                System.String createtable_contain = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE TABLE ").append(ODTPREFIX).ToString()).append("CONTAIN ")
                    .append(" (").ToString()).append("\"DID\" VARCHAR(512) NOT NULL , ").ToString()).append("\"WID\" VARCHAR(512) NOT NULL )")
                    .ToString();

                System.String createtable_wsuser = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE TABLE ").append(ODTPREFIX).ToString()).append("WSUSER ")
                    .append(" (").ToString()).append("\"WID\" VARCHAR(512) NOT NULL, ").ToString()).append("\"ID\" VARCHAR(512) NOT NULL, ")
                    .ToString()).append("PRIMARY KEY(ID) )").ToString();

                // WSHIERAR stores father and child workspace ids, and the WSCHILDF and WSUF views
                // read it.
                System.String createtable_wshierar = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE TABLE ").append(ODTPREFIX).ToString()).append("WSHIERAR ")
                    .append(" (").ToString()).append("\"WSFATHERID\" VARCHAR(512) NOT NULL, ").ToString()).append("\"WSCHILDID\" VARCHAR(512) NOT NULL )").ToString();

                // Executed in this order; a failure here leaves the later tables in this list
                // uncreated.
                this.ExecRequest(createtable_workspace);
                this.ExecRequest(createtable_document);
                this.ExecRequest(createtable_contain);
                this.ExecRequest(createtable_wsuser);
                this.ExecRequest(createtable_wshierar);

            }
            catch (java.sql.SQLException ex1)
            {
                ex1.printStackTrace();
                ex = ex1;
            }

            _trace.traceText("trying to migrate tables...");
            try
            {
                // Any drop failure, such as a column that is already absent, ends this stage
                // silently without setting ex, and the remaining drops in the list are skipped.
                System.String alterdocument_drop1 = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("ALTER TABLE ").append(ODTPREFIX).ToString()).append("DOCUMENT ").ToString()).append("DROP COLUMN \"DRIVER\"").ToString();
                System.String alterdocument_drop2 = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("ALTER TABLE ").append(ODTPREFIX).ToString()).append("DOCUMENT ").ToString()).append("DROP COLUMN \"V4DEST\"").ToString();
                System.String alterdocument_drop3 = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("ALTER TABLE ").append(ODTPREFIX).ToString()).append("DOCUMENT ").ToString()).append("DROP COLUMN \"CSSLEVEL\"").ToString();
                System.String alterdocument_drop4 = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("ALTER TABLE ").append(ODTPREFIX).ToString()).append("DOCUMENT ").ToString()).append("DROP COLUMN \"URL_ENCODED\"").ToString();
                this.ExecRequest(alterdocument_drop1);
                this.ExecRequest(alterdocument_drop2);
                this.ExecRequest(alterdocument_drop3);
                this.ExecRequest(alterdocument_drop4);
            }
            catch (java.sql.SQLException)
            {

            }
            try
            {
                // DOCMETA is created in its own try, so it is attempted even if the earlier stages
                // failed.
                System.String createtable_docmeta = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE TABLE ").append(ODTPREFIX).ToString()).append("DOCMETA ")
                    .append(" (").ToString()).append("\"DID\" VARCHAR(512) NOT NULL, ").ToString()).append("\"DMETA\" VARCHAR(512) NOT NULL )").ToString();
                this.ExecRequest(createtable_docmeta);
                // Printed to standard output only when DOCMETA was created.
                java.lang.System.@out.println("...tables successfully migrated");

            }
            catch (java.sql.SQLException ex2)
            {
                ex2.printStackTrace();
                ex = ex2;
            }

            // Callers see an exception if the first or third stage failed, even though later steps
            // may have succeeded.
            if (ex != null)
            {
                throw ex;
            }

        }

        [JavaThrownExceptions(new string[] { "1;java/sql/SQLException;" })]
        public virtual void createViewWS()
        {
            _trace.traceText("Called createViewWS()");
    java.sql.SQLException ex = null;
    try
    {
        // WSCHILDF joins each hierarchy row to the workspace of its child, renaming WSFATHERID and
        // WSCHILDID to WFID and WCID; prepareGenericGet depends on these aliases.
        System.String createview_wschildf = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE VIEW ").append(ODTPREFIX).ToString()).append("WSCHILDF (WFID,WCID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ROOT) ").ToString()).append("as select WSFATHERID,WSCHILDID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ROOT ").ToString())
            .append("from ").ToString()).append(ODTPREFIX).ToString()).append("wshierar wsh, ").ToString()).append(ODTPREFIX).ToString()).append("workspace ws where wsh.WSCHILDID=ws.wid")
            .ToString();

        // DOCF joins CONTAIN to DOCUMENT on DID, giving one row per document per workspace that
        // contains it.
        System.String createview_docf = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE VIEW ").append(ODTPREFIX).ToString()).append("DOCF (WID,DID,DPATH,DNAME,DCHECK,DCREATEUID,DCREATEDATE,DBLOB,MIMETYPE,DOCSIZE) ").ToString()).append("as select contain.WID,contain.DID,DPATH,DNAME,DCHECK,DCREATEUID,DCREATEDATE,DBLOB,MIMETYPE,DOCSIZE ").ToString())
            .append("from ").ToString()).append(ODTPREFIX).ToString()).append("contain contain,").ToString()).append(ODTPREFIX).ToString()).append("document doc where contain.did=doc.did")
            .ToString();

        // WSUF uses the same join as WSCHILDF but adds ISEXPOSED and the descriptions, and it
        // omits ROOT.
        System.String createview_wsuf = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("CREATE VIEW ").append(ODTPREFIX).ToString()).append("WSUF (WFID,WCID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ISEXPOSED,SHORT_DESC,LONG_DESC) ").ToString()).append("as select WSFATHERID,WSCHILDID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ISEXPOSED,SHORT_DESC,LONG_DESC ").ToString())
        .append("from ").ToString()).append(ODTPREFIX).ToString()).append("wshierar wsh,").ToString()).append(ODTPREFIX).ToString()).append("workspace ws where wsh.WSCHILDID=ws.wid")
        .ToString();

        this.ExecRequest(createview_wschildf);
        this.ExecRequest(createview_docf);
        this.ExecRequest(createview_wsuf);

    }
    catch (java.sql.SQLException ex1)
    {
        ex1.printStackTrace();
        ex = ex1;
    }



    if (ex != null)
    {
        throw ex;
    }

        }

        // Returns null for a name missing from Equivalence.
        private System.String getArgs(System.String arg)
        {
            return (System.String)Equivalence.get(arg);
        }

        // An unknown table name gives the prefix followed by the text "null".
        private System.String getArgsTable(System.String arg)
        {
            System.String wantedTable = (System.String)EquivalenceTable.get(arg);
            return new java.lang.StringBuffer().append(ODTPREFIX).append(wantedTable).ToString();


        }//getArgsTable

        private System.String getArgsRetour(System.String arg)
        {
            return (System.String)EquivalenceRetour.get(arg);
        }


    }//OracleConnect

}
