/*
 * Builds and runs SQL against tables whose real names are ODTPREFIX plus a name looked up in the
 * static EquivalenceTable, with column names and operators translated through Equivalence.
 * prepareGenericGet assembles a select string with an optional alias and a where clause of quoted
 * values joined by and, while genericAdd builds a parameterized insert from a Hashtable and binds
 * each value by its runtime type. When an insert fails with SQL state 42S02 and error code -204,
 * the instance creates the tables and views once through createTableWS and createViewWS, then
 * retries the insert. ExecRequest runs the DDL statements those two methods build and opens the
 * connection first if needed.
 */
using System;
using System.Collections;
using java.io;
using java.util;
using java.lang;
using System.Text;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovfederationaccess.enovfdasoap;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjdbc;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsysso;
namespace com.quavanex.enovfederationaccess.enovfdasoap
{
	public partial class dbConnect : GenericConnect,IFavoritesPersistency
	{
		/// <summary>
		/// Static lookups shared by every instance; Hashtable.get returns null for an absent key,
		/// and the getArgs helpers pass that null straight on.
		/// </summary>
		private static java.util.Hashtable Equivalence;
		private static java.util.Hashtable EquivalenceTable;
		private static java.util.Hashtable EquivalenceRetour;
		/// <summary>
		/// Per instance: it becomes true after the first create-and-retry in genericAdd, so a
		/// second missing-table error is rethrown instead of recursing again.
		/// </summary>
		private bool inittable;
		
		/// <summary>
		/// Put in front of every table and view name, both in the DDL below and in getArgsTable.
		/// </summary>
		private static System.String ODTPREFIX;
        /// <summary>
        /// isTracing(0) only gates the detailed "Called ..." messages; the connection and error
        /// messages are traced unconditionally.
        /// </summary>
        private static CATIMonitor _trace;

		// default constructor
		public dbConnect()
		{
            // Starting false lets the first missing-table error in genericAdd trigger table
            // creation.
            inittable = false;
		}
        /**
        * ExecRequest is used to execute an update request on the data base
        */

        private void ExecRequest(string sqlrequest)
        {
            if (_trace.isTracing(0))
            {
                _trace.traceText("Called ExecRequest(" + sqlrequest + ")");
            }


            Statement stmt = null;

            if (con == null)
            {
                _trace.traceText("con is null");
                if (!connection())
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
                stmt = con.createStatement();
                stmt.executeUpdate(sqlrequest);
            }
            catch (java.sql.SQLException e)
            {
                // The exception is traced and rethrown unchanged, so createTableWS and
                // createViewWS can record it.
                _trace.traceText("erreur ds ExecRequest=" + e);
                throw;
            }
            finally
            {
                try
                {
                    if (stmt != null)
                    {
                        stmt.close();
                    }
                }
                catch (java.sql.SQLException e)
                {
                    // An exception thrown here leaves the finally block and replaces any exception
                    // already propagating from the try.
                    e.printStackTrace();
                    throw;
                }
            }


        }
        /// <summary>
        /// Returns a select text without running it. Example with output {a,b}, alias w and one
        /// condition: each non-last column gets a trailing comma and the last gets a space, giving
        /// "Select w.A, w.B from PT w where w.N = 'v'". Non-last conditions end in "'  and ", and
        /// the next condition adds its own alias prefix.
        /// </summary>
        private java.lang.StringBuffer prepareGenericGet(System.String table, System.String tableInstName, ENOVCondition[] tabCondition, System.String[] output)
		{

            if (_trace.isTracing(0))
            {
                _trace.traceText("Called genericGet(" + table + "," + tabCondition.ToString() + "," + output.ToString() + ")");
            }


            java.lang.StringBuffer sqlrequest = new java.lang.StringBuffer("Select");
            bool containsTableInstName = (tableInstName != null && tableInstName.Length > 0);

            for (int i = 0; i < output.Length; i++)
            {
                if (output.Length > (i + 1))
                {
                    sqlrequest.append(' ');
                    if (containsTableInstName)
                    {
                        sqlrequest.append(tableInstName);
                        sqlrequest.append('.');
                    }
                    // For the WSCHILDF table the translated ids are renamed to WCID/WFID, the
                    // column names of the wschildf view built in createViewWS. Here the match
                    // ignores case; in the where clause below it is exact.
                    if ( table.Equals("WSCHILDF")	 && this.getArgs(output[i]).Equals("WSCHILDID", StringComparison.OrdinalIgnoreCase))
						sqlrequest.append("WCID,");
					else if ( table.Equals("WSCHILDF")	 && this.getArgs(output[i]).Equals("WSFATHERID", StringComparison.OrdinalIgnoreCase))
						sqlrequest.append("WFID,");
					else
					{
					     sqlrequest.append(this.getArgs(output[i]));
						 sqlrequest.append(',');
					}
                }
                if (output.Length == (i + 1))
                {
                    sqlrequest.append(' ');
                    if (containsTableInstName)
                    {
                        sqlrequest.append(tableInstName);
                        sqlrequest.append('.');
                    }
					if ( table.Equals("WSCHILDF")	 && this.getArgs(output[i]).Equals("WSCHILDID", StringComparison.OrdinalIgnoreCase))
						sqlrequest.append("WCID ");
					else if ( table.Equals("WSCHILDF")	 && this.getArgs(output[i]).Equals("WSFATHERID", StringComparison.OrdinalIgnoreCase))
						sqlrequest.append("WFID ");
					else
					{
					     sqlrequest.append(this.getArgs(output[i]));
                         sqlrequest.append(' ');
					}
                }
            }

         
            sqlrequest.append("from ");
            sqlrequest.append(this.getArgsTable(table));

            if (containsTableInstName)
            {
                sqlrequest.append(' ');
                sqlrequest.append(tableInstName);
            }

			
            // With an empty condition array no where clause is appended.
            if (tabCondition.Length > 0)
            {
                sqlrequest.append(" where ");


                for (int i = 0; i < tabCondition.Length; i++)
                {
                    // The operator text is also translated through Equivalence, not used as given.
                    System.String condition = this.getArgs(tabCondition[i].getCondition());
                    if (tabCondition.Length > (i + 1))
                    {

						System.String sql_name = this.getArgs(tabCondition[i].getName());
						
						if(containsTableInstName)
						{
						  sqlrequest.append(tableInstName);
						  sqlrequest.append('.');
						}
						
						if( table.Equals("WSCHILDF")	 && sql_name.Equals("WSFATHERID"))
						{
						 sqlrequest.append("WFID ");
						}
						else
						if( table.Equals("WSCHILDF")	 && sql_name.Equals("WSCHILDID"))
						{
						 sqlrequest.append("WCID ");
						}
						else
						{
                        sqlrequest.append(sql_name);
						sqlrequest.append(' ');
						}
						
                        
                        sqlrequest.append(condition);
                        sqlrequest.append(" '");
                        // Every value becomes a quoted string literal, whatever its type.
                        sqlrequest.append(escapeSqlValue(tabCondition[i].getValue()));
                        sqlrequest.append("'  and ");


                    }
                    if (tabCondition.Length == (i + 1))
                    {
                        if (containsTableInstName)
                        {
                            sqlrequest.append(tableInstName);
                            sqlrequest.append('.');
                        }

						System.String sql_name = this.getArgs(tabCondition[i].getName());

						if( table.Equals("WSCHILDF")	 && sql_name.Equals("WSFATHERID"))
						{
						 sqlrequest.append("WFID ");
						}
						else
						if( table.Equals("WSCHILDF")	 && sql_name.Equals("WSCHILDID"))
						{
						 sqlrequest.append("WCID ");
						}
						else
						{
                        sqlrequest.append(sql_name);
						sqlrequest.append(' ');
						}
						
						
                        sqlrequest.append(condition);
                        sqlrequest.append(" '");
                        sqlrequest.append(escapeSqlValue(tabCondition[i].getValue()));
                        sqlrequest.append("'");
                    }

                }
               
            }

            
            return sqlrequest;
           
		}

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien. A null value returns the word
        /// null, which the caller then wraps in quotes as the literal 'null'.
        /// </summary>
        private static System.String escapeSqlValue(System.Object value)
        {
            if (value == null)
            {
                return "null";
            }
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Example with two keys: "Insert into PT ( C1, C2) values ( ?, ?)". Columns come from one
        /// pass over input.keys() and bindings from a second pass, so parameter i+1 matches column
        /// i only if the Hashtable enumerates in the same order both times and input is not changed
        /// in between.
        /// </summary>
        public virtual void genericAdd(System.String table, java.util.Hashtable input)
		{

            if (_trace.isTracing(0))
            {
                _trace.traceText("Called genericAdd(" + table + "," + input.ToString() + ")");
            }

            PreparedStatement stmt = null;
            InputStream stringInputStream;


            try
            {

                System.Text.StringBuilder sqlrequest = new System.Text.StringBuilder("Insert into ");
                sqlrequest.Append(this.getArgsTable(table));
                sqlrequest.Append(" (");
                System.String key;

                java.util.Enumeration nomcard = input.keys();
                // The loop count comes from size(), so nextElement is called exactly once per
                // entry.
                for (int i = 0; i < input.size(); i++)
                {
                    key = (System.String)nomcard.nextElement();
                    sqlrequest.Append(' ');
                    sqlrequest.Append(this.getArgs(key));


                    if (input.size() > (i + 1))
                        sqlrequest.Append(",");
                    if (input.size() == (i + 1))
                        sqlrequest.Append(")");
                }
                sqlrequest.Append(" values (");
                // Writes one placeholder per entry, so the number of placeholders equals the
                // number of columns.
                for (int i = 0; i < input.size(); i++)
                {
                    if (input.size() > (i + 1))
                        sqlrequest.Append(" ?,");
                    if (input.size() == (i + 1))
                        sqlrequest.Append(" ?)"); // on met le ) au dernier element d'input
                }

                if (con == null)
                {
                    _trace.traceText("con is null");
                    if (!connection())
                    {
                        _trace.traceText("con is null");
                    }
                    else
                    {
                        _trace.traceText("connection has been initialized");
                    }
                }               
                
                stmt = con.prepareStatement(sqlrequest.ToString());

                nomcard = input.keys();
                for (int i = 0; i < input.size(); i++)
                {
                    key = (System.String)nomcard.nextElement();
                    // si l'on doit mettre du blob
                    if (input.get(key) is sbyte[])
                    {
                        System.String output = CATBase64Utils.encode((sbyte[])input.get(key));
                        stringInputStream = new ByteArrayInputStream(com.ms.vjsharp.lang.StringImpl.getBytes(output));
                        int length = stringInputStream.available();
                        stmt.setBinaryStream(i + 1, stringInputStream, length);
                    }
                    else
                    {
                        if (input.get(key) is System.String)
                        {
                            stmt.setString(i + 1, (System.String)input.get(key));
                        }
                        else if (input.get(key) is java.util.Date)
                        {
                            // The java.util.Date is converted through its millisecond time,
                            // because setDate takes a java.sql.Date.
                            long longdate = ((java.util.Date)input.get(key)).getTime();
                            java.sql.Date sqlDate = new java.sql.Date(longdate);
                            stmt.setDate(i + 1, sqlDate);
                        }
 
                    }
                    
                }

                stmt.executeUpdate();


            }
            catch (java.sql.SQLException e)
            {
                // Only the first missing-table error per instance is handled here. A failure while
                // creating tables or views is printed and ignored, inittable is set, and the
                // insert is retried once; if it fails the same way again, it is rethrown by the
                // else branch.
                if (e.getSQLState().Equals("42S02", StringComparison.OrdinalIgnoreCase) && e.getErrorCode() == -204 && !inittable)
                {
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
                    // The recursive call runs inside the catch, so this attempt's finally closes
                    // its own statement only after the retry returns.
                    genericAdd(table, input);
                }
                else
                {
                    // Other SQL errors are printed and rethrown to the caller.
                    e.printStackTrace();
                    throw;
                }
            }
            finally
            {
                try
                {
                    if (stmt != null)
                    {
                        stmt.close();
                    }
                }
                catch (java.sql.SQLException e)
                {
                    e.printStackTrace();
                }
            }
		}

        /**
        * create user tables in the database
        */
		//@throws SQLException
		public virtual void  createTableWS()
		{

            // Runs three phases, each in its own try so a failure in one does not skip the next:
            // create five tables, drop four columns from DOCUMENT, and create DOCMETA. In the
            // first phase a failure skips the remaining CREATE statements. The last recorded
            // exception from phase one or three is rethrown at the end.
            _trace.traceText("Called createTableWS()");

            java.sql.SQLException sqlexcep = null;
            // creation des tables 
			try	{
                // The type syntax here (CLOB and BLOB with NOT LOGGED) is DB2-style, and each
                // column name is quoted so its case is kept.
                System.String createtabledocument = "CREATE TABLE " + ODTPREFIX + "DOCUMENT  (  \"DID\" VARCHAR(512) NOT NULL," + "\"DCHECK\" VARCHAR(50) ," + "\"DPATH\" CLOB(1048576) NOT LOGGED ," + "\"DNAME\" VARCHAR(512) NOT NULL ," + "\"DCREATEUID\" VARCHAR(100) NOT NULL ," + "\"DCREATEDATE\" DATE NOT NULL ," + "\"DBLOB\" BLOB(41943040) NOT LOGGED," + "\"ICON\" VARCHAR(254) ," + "\"MIMETYPE\" VARCHAR(50)," + "\"DOCSIZE\" VARCHAR(50))";
                System.String createtableworkspace = "CREATE TABLE " + ODTPREFIX + "WORKSPACE  (" + "\"WID\" VARCHAR(512) NOT NULL , " + "\"WNAME\" VARCHAR(512) NOT NULL , " + "\"WOWNERID\" VARCHAR(100) NOT NULL , " + "\"WCREATEDATE\" DATE NOT NULL , " + "\"ACL\" BLOB(1048576) NOT LOGGED  , " + "\"URL\" VARCHAR(254) , " + "\"ICONPATH\" VARCHAR(350) , " + "\"WLOCK\" VARCHAR(2) , " + "\"ISEXPOSED\" VARCHAR(2)," + "\"ROOT\" VARCHAR(2), " + "\"SHORT_DESC\" CLOB(1048576) NOT LOGGED, " + "\"LONG_DESC\" CLOB(1048576) NOT LOGGED )";
                System.String createtablecontain = "CREATE TABLE " + ODTPREFIX + "CONTAIN  (" + "\"DID\" VARCHAR(512) NOT NULL , " + "\"WID\" VARCHAR(512) NOT NULL )";
                System.String createtablewsuser = "CREATE TABLE " + ODTPREFIX + "WSUSER  (" + "\"WID\" VARCHAR(512) NOT NULL, " + "\"UID\" VARCHAR(512) NOT NULL )";
                System.String createtablewsheriar = "CREATE TABLE " + ODTPREFIX + "WSHIERAR  (" + "\"WSFATHERID\" VARCHAR(512) NOT NULL, " + "\"WSCHILDID\" VARCHAR(512) NOT NULL )";

                this.ExecRequest(createtabledocument);
                this.ExecRequest(createtableworkspace);
                this.ExecRequest(createtablecontain);
                this.ExecRequest(createtablewsuser);
                this.ExecRequest(createtablewsheriar);
            }
			catch(java.sql.SQLException sqle) {
				sqle.printStackTrace();
                sqlexcep = sqle;
			}

            _trace.traceText ("trying to migrate tables...");
            // migration des tables doc ==> VPM Navigator
            try
            {
                System.String deletedocdriver = "ALTER TABLE " + ODTPREFIX + "DOCUMENT " + "DROP COLUMN \"DRIVER\"";
                System.String deletedocv4dest = "ALTER TABLE " + ODTPREFIX + "DOCUMENT " + "DROP COLUMN \"V4DEST\"";
                System.String deletedoccsslevel = "ALTER TABLE " + ODTPREFIX + "DOCUMENT " + "DROP COLUMN \"CSSLEVEL\"";
                System.String deletedocurlencoded = "ALTER TABLE " + ODTPREFIX + "DOCUMENT " + "DROP COLUMN \"URL_ENCODED\"";


                // A failure stops the remaining drops and is swallowed with no trace, so this
                // phase never prevents the DOCMETA step.
                this.ExecRequest(deletedocdriver);
                this.ExecRequest(deletedocv4dest);
                this.ExecRequest(deletedoccsslevel);
                this.ExecRequest(deletedocurlencoded);

            }
            catch (java.sql.SQLException)
            {
            }

            // creation de la table DOCMETA
            try
            {
                System.String createtabledocmeta = "CREATE TABLE " + ODTPREFIX + "DOCMETA  (" + "\"DID\" VARCHAR(512) NOT NULL, " + "\"DMETA\" VARCHAR(512) NOT NULL )";
                                
                this.ExecRequest(createtabledocmeta);

                // Printed only when DOCMETA is created without error.
                java.lang.System.@out.println("...tables successfully migrated");
            }
            catch (java.sql.SQLException sqle)
            {
                sqle.printStackTrace();
                sqlexcep = sqle;
            }
            // When both phase one and phase three fail, only the phase-three exception is thrown,
            // because it overwrote the earlier one.
            if (sqlexcep != null)
            {
                throw sqlexcep;
            }
		}

        /// <summary>
        /// Creates three views; a failure skips the remaining views and is rethrown after printing.
        /// </summary>
        virtual public void createViewWS()
        {
            _trace.traceText("Called createViewWS()");

            java.sql.SQLException sqlexcep = null;
            //	creation des vues 
            try
            {
                // wschildf and wsuf join wshierar to workspace on the child id and rename
                // WSFATHERID/WSCHILDID to WFID/WCID; docf joins contain to document on DID.
                System.String createviewwschilld = "create view " + ODTPREFIX + "wschildf (WFID,WCID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ROOT,SHORT_DESC,LONG_DESC) " + "as select WSFATHERID,WSCHILDID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ROOT,SHORT_DESC,LONG_DESC " + "from " + ODTPREFIX + "wshierar wsh, " + ODTPREFIX + "workspace ws where wsh.WSCHILDID=ws.wid";
                System.String createviewdocumentf = "create view " + ODTPREFIX + "docf (WID,DID,DPATH,DNAME,DCHECK,DCREATEUID,DCREATEDATE,DBLOB,MIMETYPE,DOCSIZE) " + "as select contain.WID,contain.DID,DPATH,DNAME,DCHECK,DCREATEUID,DCREATEDATE,DBLOB,MIMETYPE,DOCSIZE " + "from " + ODTPREFIX + "contain contain," + ODTPREFIX + "document doc where contain.did=doc.did";
                System.String createviewwsuser = "create view " + ODTPREFIX + "wsuf (WFID,WCID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ISEXPOSED,SHORT_DESC,LONG_DESC) " + "as select WSFATHERID,WSCHILDID,WNAME,WOWNERID,WCREATEDATE,ACL,URL,ICONPATH,ISEXPOSED,SHORT_DESC,LONG_DESC " + "from " + ODTPREFIX + "wshierar wsh," + ODTPREFIX + "workspace ws where wsh.WSCHILDID=ws.wid";


                this.ExecRequest(createviewwschilld);
                this.ExecRequest(createviewdocumentf);
                this.ExecRequest(createviewwsuser);
            }
            catch (java.sql.SQLException sqle)
            {
                sqle.printStackTrace();
                sqlexcep = sqle;
            }
            if (sqlexcep != null)
            {
                throw sqlexcep;
            }
        }

        /// <summary>
        /// Returns the mapped column or operator name, or null when arg has no entry.
        /// </summary>
        private System.String getArgs(System.String arg)
        {
            return (System.String)(dbConnect.Equivalence.get(arg));
            
         }
      
        /// <summary>
        /// Example: prefix P_ and a table mapped to DOC give P_DOC. An unmapped name leaves a.
        /// </summary>
        private System.String getArgsTable(System.String arg)
        {
            System.String a = (System.String) (dbConnect.EquivalenceTable.get(arg));
            return ODTPREFIX + a;
        }
        private System.String  getArgsRetour(System.String arg)
        {

            // Plain lookup in EquivalenceRetour; it returns null when arg has no entry.
            return (System.String) (dbConnect.EquivalenceRetour.get(arg));
        }
	}
}
