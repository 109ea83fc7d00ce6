using com.quavanex.catjwsinfra.catjwsitools.model;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    /// <summary>
    /// The "java.type" extension of a type: the Java type name it maps to and the Java
    /// expression of its default value.
    /// </summary>
    public class JavaType
    {
        public JavaType(System.String iName, System.String iDefaultValue, IType iType)
        {
            _name = iName;
            _defaultValue = iDefaultValue;
            _type = iType;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public override System.String ToString()
        {
            return _name;
        }

        private System.String _name;
        private System.String _defaultValue;
        private IType _type;
    }
}
