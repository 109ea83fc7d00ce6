using com.ms.vjsharp.cor;
using java.lang;


namespace com.jalvovan.client.api.embeddedscripts 
{
    /// <summary>
    /// Builds a "Key=Value;" string for the context service. User name and password default to
    /// empty and are always written.
    /// </summary>
    public class JalvoVanConnectionString
    {
        public JalvoVanConnectionString()
        {
            userName = "";
            userPassword = "";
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
        /// left out, and values are not escaped.
        /// </summary>
        public override string ToString() 
        {
            StringBuffer connectionString= new StringBuffer("Protocol=JalvoVan");
            connectionString.append(";Username=" + userName);
            connectionString.append(";UserPassword=" + userPassword);
            if (dbName != null) 
            {
                connectionString.append(";DatabaseName=" + dbName);
            }
            if (dbID != null) 
            {
                connectionString.append(";DatabaseID=" + dbID);
            }
            if (replicaID != null) 
            {
                connectionString.append(";ReplicaID=" + replicaID);
            }
            return connectionString.ToString();
        }
        

        private string userName;
        private string userPassword;
        private string dbName;
        private string replicaID;
        private string dbID;
    }
}
