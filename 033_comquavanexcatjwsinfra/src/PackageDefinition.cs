namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// A package (environment) as a web service lists it: its identifier and its display alias.
    /// </summary>
    public class PackageDefinition
    {
        public PackageDefinition()
        {
        }

        public virtual void setAlias(System.String iAlias)
        {
            _alias = iAlias;
        }

        public virtual void setIdentifier(PackageIdentifier iIdentifier)
        {
            _identifier = iIdentifier;
        }

        public virtual System.String getAlias()
        {
            return _alias;
        }

        public virtual PackageIdentifier getIdentifier()
        {
            return _identifier;
        }

        private System.String _alias;
        private PackageIdentifier _identifier;
    }
}
