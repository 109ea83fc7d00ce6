/*
 * Pairs a package name with its identifier bytes, the form getClassesShortDefinition takes; both
 * are fixed by the constructor, with no setters.
 */
namespace com.quavanex.catjwsinfra
{
    public class PackageIdentifier
    {
        public PackageIdentifier(System.String iName, sbyte[] iIdentifier)
        {
            _name = iName;
            _identifier = iIdentifier;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        private System.String _name;
        private sbyte[] _identifier;
    }
}
