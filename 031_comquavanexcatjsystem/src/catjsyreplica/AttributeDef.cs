namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// The name and type of one attribute of a class; a multi-valued attribute takes an array.
    /// </summary>
    public class AttributeDef
    {
        public AttributeDef(System.String iName, AttributeType iType)
        {
            _name = iName;
            _type = iType;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public virtual void setMultiValuation(bool iMultiValuation)
        {
            _multiValuation = iMultiValuation;
        }

        private System.String _name;
        private AttributeType _type;
        private bool _multiValuation;
    }
}
