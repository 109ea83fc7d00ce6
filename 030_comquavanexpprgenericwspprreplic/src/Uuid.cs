namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>The LORDELOR "Uuid" dsattribute: a universally unique identifier as text.</summary>
    public class Uuid
    {
        private string _uuid;

        // bCheck: the text must be a well-formed UUID (32 hexadecimal digits, with or without
        // the usual dashes and braces)
        public Uuid(string uuid, bool bCheck)
        {
            if (uuid == null)
                throw new exceptions.ArgumentNullException();
            System.Guid guid;
            if (bCheck && !System.Guid.TryParse(uuid, out guid))
                throw new java.lang.IllegalArgumentException("invalid Uuid " + uuid);
            _uuid = uuid;
        }

        public virtual string getUuid()
        {
            return _uuid;
        }

        public override string ToString()
        {
            return _uuid;
        }
    }
}
