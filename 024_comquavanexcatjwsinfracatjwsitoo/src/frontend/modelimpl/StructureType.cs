/*
 * Holds a structure type with its description, field list and a size, on top of TypeBase's name
 * and extensions.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    /// <summary>
    /// A structure with its fields (IField) in schema order.
    /// </summary>
    public class StructureType : TypeBase
    {
        public StructureType(QName iName, System.String iDescription, java.util.List iFields, int iSize) : base(iName)
        {
            _description = iDescription;
            _fields = iFields;
            _size = iSize;
        }

        /// <summary>
        /// Replaces the list given at construction, so the fields can be filled in once the type
        /// itself exists.
        /// </summary>
        public virtual void setFields(java.util.List iFields)
        {
            _fields = iFields;
        }

        public virtual java.util.List getFields()
        {
            return _fields;
        }

        private System.String _description;
        private java.util.List _fields;
        private int _size;
    }
}
