/*
 * Stores one value of the model, either a structure field or an operation parameter, as
 * FactoryBase.createField builds it. Each member only returns what the constructor was given.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    public class FieldBase : IField
    {
        public FieldBase(QName iName, System.String iDescription, java.util.Map iProperties, IType iType)
        {
            _name = iName;
            _description = iDescription;
            _properties = iProperties;
            _type = iType;
        }

        public virtual QName getName()
        {
            return _name;
        }

        public virtual System.String getDescription()
        {
            return _description;
        }

        public virtual IType getType()
        {
            return _type;
        }

        /// <summary>
        /// The WSDL frontend creates input values with null properties, so any key read on them
        /// gives null instead of throwing.
        /// </summary>
        public virtual System.Object getProperty(System.String iKey)
        {
            return (_properties != null) ? _properties.get(iKey) : null;
        }

        private QName _name;
        private System.String _description;
        private java.util.Map _properties;
        private IType _type;
    }
}
