/*
 * A data set type with its schema name, a description and properties; only the name can be read
 * back, through TypeBase.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    public class ReplicaType : TypeBase, IReplicaType
    {
        public ReplicaType(QName iName, System.String iDescription, java.util.Map iProperties) : base(iName)
        {
            _description = iDescription;
            _properties = iProperties;
        }

        private System.String _description;
        private java.util.Map _properties;
    }
}
