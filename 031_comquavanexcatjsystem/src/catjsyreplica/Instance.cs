namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// One object of a class: a value for each attribute of the class, null until set. An
    /// attribute added to the class after the instance was made reads null too.
    /// </summary>
    public class Instance
    {
        internal Instance(ClassDef iClassDef)
        {
            _classDef = iClassDef;
        }

        public virtual ClassDef getClassDef()
        {
            return _classDef;
        }

        public virtual System.Object getValue(int iIndex)
        {
            return (iIndex < _values.size()) ? _values.elementAt(iIndex) : null;
        }

        public virtual void setValue(int iIndex, System.Object iValue)
        {
            if (iIndex >= _classDef.getAttributes().getCount())
                throw new java.lang.ArrayIndexOutOfBoundsException(iIndex);
            if (iIndex >= _values.size())
                _values.setSize(iIndex + 1);
            _values.setElementAt(iValue, iIndex);
        }

        public virtual void setValue(AttributeDef iAttributeDef, System.Object iValue)
        {
            int index = _classDef.getAttributes().indexOf(iAttributeDef);
            if (index < 0)
                throw new java.lang.IllegalArgumentException("No attribute " + iAttributeDef.getName() + " in class " + _classDef.getName());
            setValue(index, iValue);
        }

        private ClassDef _classDef;
        private java.util.Vector _values = new java.util.Vector();
    }
}
