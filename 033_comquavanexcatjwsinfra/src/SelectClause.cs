namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// What to return of an object, e.g. "&lt;MaskName&gt;READ&lt;/MaskName&gt;".
    /// </summary>
    public class SelectClause
    {
        public SelectClause(System.String iValue)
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
