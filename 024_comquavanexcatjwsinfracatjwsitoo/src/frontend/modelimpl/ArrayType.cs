/*
 * Holds an array type's schema name, its dimensions, the name of its repeated element and its
 * element type.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    /// <summary>
    /// An array type; its component name is the name of the repeated element.
    /// </summary>
    public class ArrayType : TypeBase, IArrayType
    {
        public ArrayType(QName iName, java.util.List iDimensions, System.String iComponentName) : base(iName)
        {
            _dimensions = iDimensions;
            _componentName = iComponentName;
        }

        /// <summary>
        /// The element type is set after construction, and getElementType returns null until then.
        /// getHolderName in the WSDL frontend reads it from an IArrayType.
        /// </summary>
        public virtual void setElementType(IType iElementType)
        {
            _elementType = iElementType;
        }

        public virtual IType getElementType()
        {
            return _elementType;
        }

        private java.util.List _dimensions;
        private System.String _componentName;
        private IType _elementType;
    }
}
