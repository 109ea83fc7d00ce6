namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// A class of a replica: its attribute definitions and its instances. An instance holds one
    /// value for each attribute, at the attribute's index in the list.
    /// </summary>
    public class ClassDef
    {
        public ClassDef(System.String iName)
        {
            _name = iName;
            _attributes = new AttributeDefList();
            _instances = new InstanceSet();
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public virtual void setName(System.String iName)
        {
            _name = iName;
        }

        public virtual AttributeDefList getAttributes()
        {
            return _attributes;
        }

        public virtual InstanceSet getInstances()
        {
            return _instances;
        }

        /// <summary>
        /// Adds a new instance, with every value null, to the class and returns it.
        /// </summary>
        public virtual Instance createInstance()
        {
            Instance instance = new Instance(this);
            _instances.add(instance);
            return instance;
        }

        private System.String _name;
        private AttributeDefList _attributes;
        private InstanceSet _instances;
    }
}
