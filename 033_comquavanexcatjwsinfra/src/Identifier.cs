namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// An object identifier as the bytes of its portal UID string.
    /// </summary>
    public class Identifier
    {
        public Identifier()
        {
        }

        public virtual void setIdentifier(sbyte[] iIdentifier)
        {
            _identifier = iIdentifier;
        }

        public virtual sbyte[] getIdentifier()
        {
            return _identifier;
        }

        private sbyte[] _identifier;
    }
}
