/*
 * Holds a port type's schema name, its description and its list of operations, as
 * FactoryBase.createInterface builds it.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    public class InterfaceBase : IInterface
    {
        public InterfaceBase(QName iName, System.String iDescription, java.util.List iOperations)
        {
            _name = iName;
            _description = iDescription;
            // The list is kept by reference, so later changes the caller makes to it show through
            // getOperations.
            _operations = iOperations;
        }

        public virtual QName getName()
        {
            return _name;
        }

        public virtual System.String getDescription()
        {
            return _description;
        }

        public virtual java.util.List getOperations()
        {
            return _operations;
        }

        private QName _name;
        private System.String _description;
        private java.util.List _operations;
    }
}
