/*
 * Holds what a frontend produces for a web service: its name, description, properties and set of
 * interfaces, as FactoryBase.createModel builds it.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    public class ModelBase : IModel
    {
        public ModelBase(QName iName, System.String iDescription, java.util.Map iProperties, java.util.Set iInterfaces)
        {
            _name = iName;
            _description = iDescription;
            _properties = iProperties;
            // The set is kept by reference, and getInterfaces returns that same set.
            _interfaces = iInterfaces;
        }

        public virtual QName getName()
        {
            return _name;
        }

        public virtual System.String getDescription()
        {
            return _description;
        }

        public virtual java.util.Set getInterfaces()
        {
            return _interfaces;
        }

        private QName _name;
        private System.String _description;
        private java.util.Map _properties;
        private java.util.Set _interfaces;
    }
}
