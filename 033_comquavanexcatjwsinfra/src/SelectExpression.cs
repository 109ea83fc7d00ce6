namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// A query as the XML text of its criteria.
    /// </summary>
    public class SelectExpression
    {
        public SelectExpression(System.String iValue)
        {
            _value = iValue;
        }

        public virtual System.String getValue()
        {
            return _value;
        }

        private System.String _value;
    }
}
