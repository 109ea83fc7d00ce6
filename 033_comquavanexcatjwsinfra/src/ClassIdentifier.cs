namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// A class (type) name with the identifier bytes of its package.
    /// </summary>
    public class ClassIdentifier
    {
        public ClassIdentifier(System.String iName, sbyte[] iPkID)
        {
            _name = iName;
            _pkID = iPkID;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public virtual sbyte[] getpkID()
        {
            return _pkID;
        }

        private System.String _name;
        private sbyte[] _pkID;
    }
}
