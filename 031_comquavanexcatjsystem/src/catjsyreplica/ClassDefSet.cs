namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// The classes of a replica, in the order they were created.
    /// </summary>
    public class ClassDefSet
    {
        private java.util.Vector _classes = new java.util.Vector();

        public virtual int getCount()
        {
            return _classes.size();
        }

        public virtual ClassDef getItem(int iIndex)
        {
            return (ClassDef)_classes.elementAt(iIndex);
        }

        /// <summary>
        /// The class of that name, or null when the replica has none.
        /// </summary>
        public virtual ClassDef getItem(System.String iName)
        {
            for (int i = 0; i < _classes.size(); i++)
            {
                ClassDef classDef = (ClassDef)_classes.elementAt(i);
                if (iName != null && iName.Equals(classDef.getName()))
                    return classDef;
            }
            return null;
        }

        internal virtual void add(ClassDef iClassDef)
        {
            _classes.addElement(iClassDef);
        }
    }
}
