namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// The attribute definitions of a class, in the order they were added.
    /// </summary>
    public class AttributeDefList
    {
        private java.util.Vector _attributes = new java.util.Vector();

        public virtual void add(AttributeDef iAttributeDef)
        {
            _attributes.addElement(iAttributeDef);
        }

        public virtual int getCount()
        {
            return _attributes.size();
        }

        public virtual AttributeDef getItem(int iIndex)
        {
            return (AttributeDef)_attributes.elementAt(iIndex);
        }

        /// <summary>
        /// The position of the definition in the list, or -1 when it is not in it.
        /// </summary>
        internal virtual int indexOf(AttributeDef iAttributeDef)
        {
            return _attributes.indexOf(iAttributeDef);
        }
    }
}
