namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// The mask (mode) a definition is asked for, e.g. "READ" or "QUERY".
    /// </summary>
    public class ModeClause
    {
        public ModeClause(System.String iClause)
        {
            _clause = iClause;
        }

        public virtual System.String getClause()
        {
            return _clause;
        }

        private System.String _clause;
    }
}
