/*
 * Holds the database work shared by the flavours of GenericConnect. A flavour supplies the
 * connection and four hooks: the SELECT text, a name-to-column lookup, a table lookup and a
 * column-to-field lookup. fillEquivalences builds the maps behind those lookups from the FIELDS
 * pairs and TABLES. genericGet reads rows into ENOVMaps keyed by logical field. genericUpdate and
 * genericDelete build their statement text and hand it to execPreparedRequest, which adds the
 * where clause, opens the connection when none is open and binds every value through setParameter.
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
    /// The reads, updates and deletes of both flavours (dbConnect, OracleConnect), each naming its
    /// columns, tables and select through the flavour's Equivalence maps. Fields, comparisons and
    /// tables are named by logical names ("RichAtt:Workspace_Name", "=", "WORKSPACE"); a record read
    /// is keyed by the logical names again.
    /// </summary>
    public abstract partial class GenericConnect
    {
        // Logical field name, column name; the views' renamed columns read back as their fields.
        private static readonly System.String[] FIELDS = {
            "RichAtt:Workspace_ID", "WID", "RichAtt:Workspace_Name", "WNAME", "RichAtt:Workspace_OwnerID", "WOWNERID",
            "RichAtt:Workspace_CreateDate", "WCREATEDATE", "RichAtt:Workspace_ACL", "ACL", "RichAtt:Workspace_URL", "URL",
            "RichAtt:Workspace_IconPath", "ICONPATH", "RichAtt:Workspace_Lock", "WLOCK", "RichAtt:Workspace_IsExposed", "ISEXPOSED",
            "RichAtt:Workspace_Root", "ROOT", "RichAtt:Workspace_ShortDesc", "SHORT_DESC", "RichAtt:Workspace_LongDesc", "LONG_DESC",
            "RichAtt:Workspace_FatherID", "WSFATHERID", "RichAtt:Workspace_ChildID", "WSCHILDID",
            "RichAtt:Document_ID", "DID", "RichAtt:Document_Check", "DCHECK", "RichAtt:Document_Path", "DPATH",
            "RichAtt:Document_Name", "DNAME", "RichAtt:Document_CreatorID", "DCREATEUID", "RichAtt:Document_CreateDate", "DCREATEDATE",
            "RichAtt:Document_Blob", "DBLOB", "RichAtt:Document_Icon", "ICON", "RichAtt:Document_MimeType", "MIMETYPE",
            "RichAtt:Document_Size", "DOCSIZE", "RichAtt:Document_Meta", "DMETA" };
        /// <summary>
        /// Each table name maps to itself.
        /// </summary>
        private static readonly System.String[] TABLES = { "WORKSPACE", "DOCUMENT", "CONTAIN", "WSUSER", "WSHIERAR", "DOCMETA", "WSCHILDF", "DOCF", "WSUF" };

        /// <summary>
        /// Fills a flavour's maps: logical field to column, column back to field, tables.
        /// </summary>
        protected static void fillEquivalences(java.util.Hashtable Equivalence, java.util.Hashtable EquivalenceTable, java.util.Hashtable EquivalenceRetour)
        {
            // Steps over FIELDS two at a time: even index is the logical name, odd the column, so
            // "RichAtt:Workspace_Name" maps to "WNAME" and "WNAME" back to it.
            for (int i = 0; i < FIELDS.Length; i += 2)
            {
                Equivalence.put(FIELDS[i], FIELDS[i + 1]);
                EquivalenceRetour.put(FIELDS[i + 1], FIELDS[i]);
            }
            // These two columns have no forward entry: writes still use WSFATHERID and WSCHILDID,
            // and only reads turn WFID and WCID back into those fields.
            EquivalenceRetour.put("WFID", "RichAtt:Workspace_FatherID");
            EquivalenceRetour.put("WCID", "RichAtt:Workspace_ChildID");
            // Lets a condition's comparison go through the same column lookup as its name in
            // execPreparedRequest; "=" is the only comparison entered here.
            Equivalence.put("=", "=");
            for (int i = 0; i < TABLES.Length; i++)
                EquivalenceTable.put(TABLES[i], TABLES[i]);
        }

        protected abstract CATIMonitor getMonitor();

        /// <summary>
        /// Gives genericGet its complete SELECT text.
        /// </summary>
        protected abstract java.lang.StringBuffer getSelect(System.String table, ENOVCondition[] tabCondition, System.String[] output);

        /// <summary>
        /// Maps a logical field or a comparison to its SQL form, for genericUpdate and
        /// execPreparedRequest.
        /// </summary>
        protected abstract System.String getColumn(System.String arg);

        protected abstract System.String getTableName(System.String arg);

        /// <summary>
        /// Turns a result column's name back into the logical field that keys the record.
        /// </summary>
        protected abstract System.String getFieldOf(System.String column);

        /// <summary>
        /// Returns one ENOVMap per row. The container is empty when no connection can be opened or
        /// the query throws, just as when nothing matches.
        /// </summary>
        public virtual ENOVContainer genericGet(System.String table, ENOVCondition[] tabCondition, System.String[] output)
        {
            ENOVContainer result = new ENOVContainer();
            // connection() is only tried while con is null, so an open connection is reused.
            if (con == null && !connection())
            {
                getMonitor().traceText("con is null");
                return result;
            }
            Statement stmt = null;
            try
            {
                stmt = con.createStatement();
                ResultSet rs = stmt.executeQuery(getSelect(table, tabCondition, output).ToString());
                ResultSetMetaData meta = rs.getMetaData();
                while (rs.next())
                {
                    ENOVMap record = new ENOVMap();
                    // JDBC columns are numbered from 1.
                    for (int i = 1; i <= meta.getColumnCount(); i++)
                    {
                        System.String value = rs.getString(i);
                        // NULL columns are left out of the record, since a Hashtable can't hold
                        // null values; a row whose LONG_DESC is NULL has no
                        // "RichAtt:Workspace_LongDesc" key.
                        if (value != null)
                            record.put(getFieldOf(meta.getColumnName(i)), value);
                    }
                    result.addElement(record);
                }
            }
            catch (java.sql.SQLException e)
            {
                getMonitor().traceText("erreur ds genericGet=" + e);
                e.printStackTrace();
            }
            finally
            {
                // Closing the statement also closes its result set, on success and on error alike.
                closeStatement(stmt);
            }
            return result;
        }

        /// <summary>
        /// Sets the input's fields of the rows that match every condition.
        /// </summary>
        public virtual void genericUpdate(System.String table, java.util.Hashtable input, ENOVCondition[] tabCondition)
        {
            if (getMonitor().isTracing(0))
                getMonitor().traceText("Called genericUpdate(" + table + "," + input + ")");
            java.lang.StringBuffer sqlrequest = new java.lang.StringBuffer("Update ").append(getTableName(table)).append(" set ");
            java.util.Vector values = new java.util.Vector();
            // values grows in the same order as the placeholders are written, which lets
            // execPreparedRequest bind them by position.
            java.util.Enumeration keys = input.keys();
            while (keys.hasMoreElements())
            {
                System.String key = (System.String) keys.nextElement();
                // A separator goes before every assignment but the first.
                if (values.size() > 0)
                    sqlrequest.append(", ");
                sqlrequest.append(getColumn(key)).append(" = ?");
                values.addElement(input.get(key));
            }
            // The condition values are appended after the set values, matching the where
            // placeholders that follow; input {Workspace_Name: x} with condition Workspace_ID = y
            // gives "set WNAME = ? where WID = ?" bound to x, y.
            execPreparedRequest(sqlrequest, values, tabCondition);
        }

        /// <summary>
        /// Deletes the rows that match every condition (all rows with none).
        /// </summary>
        public virtual void genericDelete(System.String table, ENOVCondition[] tabCondition)
        {
            if (getMonitor().isTracing(0))
                getMonitor().traceText("Called genericDelete(" + table + ")");
            execPreparedRequest(new java.lang.StringBuffer("Delete from ").append(getTableName(table)), new java.util.Vector(), tabCondition);
        }

        /// <summary>
        /// Runs the request with its where clause, every value a parameter; an error is printed.
        /// </summary>
        private void execPreparedRequest(java.lang.StringBuffer sqlrequest, java.util.Vector values, ENOVCondition[] tabCondition)
        {
            // The first condition opens the where clause, and each later one adds " and "; every
            // value becomes a placeholder.
            for (int i = 0; i < tabCondition.Length; i++)
            {
                sqlrequest.append((i == 0) ? " where " : " and ");
                sqlrequest.append(getColumn(tabCondition[i].getName())).append(' ').append(getColumn(tabCondition[i].getCondition())).append(" ?");
                values.addElement(tabCondition[i].getValue());
            }
            // The connection is opened only after the text is built. Without one, the request is
            // dropped after a trace.
            if (con == null && !connection())
            {
                getMonitor().traceText("con is null");
                return;
            }
            PreparedStatement stmt = null;
            try
            {
                stmt = con.prepareStatement(sqlrequest.ToString());
                // Parameters are numbered from 1, in the order values was filled.
                for (int i = 0; i < values.size(); i++)
                    setParameter(stmt, i + 1, values.elementAt(i));
                stmt.executeUpdate();
            }
            catch (java.sql.SQLException e)
            {
                getMonitor().traceText("erreur ds execPreparedRequest=" + e);
                e.printStackTrace();
            }
            finally
            {
                closeStatement(stmt);
            }
        }

        /// <summary>
        /// Binary values go as the bytes of their Base64 text, as genericAdd stores them.
        /// </summary>
        protected static void setParameter(PreparedStatement stmt, int index, System.Object value)
        {
            // An sbyte[] is encoded to Base64 text and bound as that text's bytes. available() on
            // the ByteArrayInputStream gives its full length.
            if (value is sbyte[])
            {
                InputStream stringInputStream = new ByteArrayInputStream(com.ms.vjsharp.lang.StringImpl.getBytes(CATBase64Utils.encode((sbyte[]) value)));
                stmt.setBinaryStream(index, stringInputStream, stringInputStream.available());
            }
            else if (value is java.util.Date)
                stmt.setDate(index, new java.sql.Date(((java.util.Date) value).getTime()));
            else
                stmt.setString(index, (value == null) ? null : value.ToString());
        }

        /// <summary>
        /// Close errors are printed, not thrown, so a call in a finally block can't replace the
        /// outcome of the statement.
        /// </summary>
        protected static void closeStatement(Statement stmt)
        {
            try
            {
                if (stmt != null)
                    stmt.close();
            }
            catch (java.sql.SQLException e)
            {
                e.printStackTrace();
            }
        }
    }
}
