/*
 * Gives every model type its schema name and a map of extensions by key, such as the "java.type"
 * that getHolderName reads.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    public class TypeBase : IType
    {
        public TypeBase(QName iName)
        {
            _name = iName;
        }

        public virtual QName getName()
        {
            return _name;
        }

        public virtual void addExtension(System.String iKey, System.Object iExtension)
        {
            // A second extension under the same key replaces the first. A key that was never added
            // reads back as null.
            _extensions.put(iKey, iExtension);
        }

        public virtual System.Object getExtension(System.String iKey)
        {
            return _extensions.get(iKey);
        }

        public override System.String ToString()
        {
            return _name.ToString();
        }

        private QName _name;
        private java.util.Map _extensions = new java.util.HashMap();
    }
}
