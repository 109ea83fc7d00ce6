// Replacement of the Visual J# runtime: java.sql's SQLException and date/time value types.
namespace java.sql
{
    public class SQLException : java.lang.Exception
    {
        private readonly string sqlState; private readonly int vendorCode; private SQLException next;
        public SQLException() { }
        public SQLException(string reason) : base(reason) { }
        public SQLException(string reason, string sqlState) : base(reason) { this.sqlState = sqlState; }
        public SQLException(string reason, string sqlState, int vendorCode) : base(reason) { this.sqlState = sqlState; this.vendorCode = vendorCode; }
        public virtual string getSQLState() => sqlState;
        public virtual int getErrorCode() => vendorCode;
        public virtual SQLException getNextException() => next;
        public virtual void setNextException(SQLException e) { if (next == null) next = e; else next.setNextException(e); }
    }

    /// <summary>A date without time of day: "yyyy-mm-dd".</summary>
    public class Date : java.util.Date
    {
        public Date(long millis) : base(millis) { }
        /// <summary>
        /// A string not in yyyy-mm-dd form throws the ParseException of parse here;
        /// java.sql.Date.valueOf throws IllegalArgumentException.
        /// </summary>
        public static Date valueOf(string s) => new Date(new java.text.SimpleDateFormat("yyyy-MM-dd").parse(s).getTime());
        public override string ToString() => new java.text.SimpleDateFormat("yyyy-MM-dd").format(this);
    }

    public class Time : java.util.Date
    {
        public Time(long millis) : base(millis) { }
        public override string ToString() => new java.text.SimpleDateFormat("HH:mm:ss").format(this);
    }

    public class Timestamp : java.util.Date
    {
        public Timestamp(long millis) : base(millis) { }
        public override string ToString()
        {
            string s = new java.text.SimpleDateFormat("yyyy-MM-dd HH:mm:ss.SSS").format(this).TrimEnd('0');
            return s.EndsWith(".") ? s + "0" : s;
        }
    }
}
