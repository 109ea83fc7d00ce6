namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// A named data set that a web service sends or receives: its classes, each with its
    /// attribute definitions and its instances.
    /// </summary>
    public class Replica
    {
        public Replica(System.String iName)
        {
            _name = iName;
            _classes = new ClassDefSet();
        }

        public virtual ClassDefSet getClasses()
        {
            return _classes;
        }

        /// <summary>
        /// Adds a new class without attributes or instances to the replica and returns it.
        /// </summary>
        public virtual ClassDef createClassDef(System.String iName)
        {
            ClassDef classDef = new ClassDef(iName);
            _classes.add(classDef);
            return classDef;
        }

        private System.String _name;
        private ClassDefSet _classes;
    }
}
