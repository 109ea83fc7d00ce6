/*
 * Collects login and database identifiers through setters and renders them in ToString as one
 * semicolon-separated key=value connection string. User name and password are always written.
 * Database name, database ID and replica ID stay null until set, and ToString leaves out whichever
 * are still null. getUserName is the only getter.
 */
using com.ms.vjsharp.cor;
using java.lang;


namespace com.jalvovan.client.api.embeddedscripts 
{
    public class JalvoVanConnectionString
    {
        public JalvoVanConnectionString()
        {
            // Starting empty rather than null means a fresh instance still yields
            // "Username=;UserPassword=" with empty values.
            userName = "";
            userPassword = "";
            // Null marks an optional part as unset; ToString tests exactly this to decide whether
            // to write the key.
            dbName = null;
            replicaID = null;
            dbID = null;
        }
        
        public virtual void setUserName(string userName)
        {
            this.userName = userName;
        }

        public virtual void setUserPassword(string userPassword)
        {
            this.userPassword = userPassword;
        }


        public virtual void setDatabaseName(string databaseName)
        {
            dbName = databaseName;
        }
  

        public virtual void setReplicaID(string replicaID)
        {
            this.replicaID = replicaID;
        }


        public virtual void setDatabaseID(string databaseID)
        {
            dbID = databaseID;
        }


        public virtual string getUserName()
        {
            return userName;
        }
        

        /// <summary>
        /// Example: user "u", password "p", database "d" gives
        /// "Protocol=JalvoVan;Username=u;UserPassword=p;DatabaseName=d". Unset optional parts are
        /// left out; a value holding ';' or '"' is written in double quotes, its '"' doubled.
        /// </summary>
        public override string ToString() 
        {
            StringBuffer connectionString= new StringBuffer("Protocol=JalvoVan");
            connectionString.append(";Username=" + quote(userName));
            connectionString.append(";UserPassword=" + quote(userPassword));
            // Optional keys always come out in the order DatabaseName, DatabaseID, ReplicaID,
            // whatever order the setters were called in.
            if (dbName != null) 
            {
                connectionString.append(";DatabaseName=" + quote(dbName));
            }
            if (dbID != null) 
            {
                connectionString.append(";DatabaseID=" + quote(dbID));
            }
            if (replicaID != null) 
            {
                connectionString.append(";ReplicaID=" + quote(replicaID));
            }
            return connectionString.ToString();
        }

        private static string quote(string value)
        {
            // A null value passes through unchanged, and C# concatenation turns it into empty
            // text, so setUserName(null) still gives "Username=". Example: a;b becomes "a;b" in
            // quotes, and ab"c becomes "ab""c".
            if (value == null || (value.IndexOf(';') == -1 && value.IndexOf('"') == -1))
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        

        private string userName;
        private string userPassword;
        private string dbName;
        private string replicaID;
        private string dbID;
    }
}
