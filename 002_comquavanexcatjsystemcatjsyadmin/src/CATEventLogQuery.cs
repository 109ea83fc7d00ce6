/*
 * Formats event log column values as text for a report sent with a spreadsheet MIME type. The
 * constructor sets a tab separator, "-" for missing values, and the date and time patterns.
 * fieldToString chooses how to render a value from the kind of its column. The two toString
 * helpers print arrays and vectors in braces.
 */
using System;
using java.util;
using java.text;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.catjsystem.catjsyreporting;
using com.quavanex.catjsystem.catjsyeventlog;

namespace com.quavanex.catjsystem.catjsyadmin
{
    public partial class CATEventLogQuery : CATIReportingProcessor
    {
        private static String SELECT = "SELECT ";
        private String _separator;
        private String _nonavail;
        public SimpleDateFormat _outDateFormat;
        public SimpleDateFormat _outTimeFormat;
        public CATEventLogQuery(CATSession iSession, Hashtable iParameters) : base(iSession, iParameters)
        {
            _separator = "\t";
            _nonavail = "-";
            // The date pattern prints the day and month without leading zeros and a two-digit
            // year. The time pattern prints unpadded 24-hour hours, so five past nine in the
            // morning shows as 9:05:00.
            _outDateFormat = new SimpleDateFormat("d/M/yy");
            _outTimeFormat = new SimpleDateFormat("H:mm:ss");
        }
        public override String getReportMIMEType() => "application/vnd.ms-excel";
        /// <summary>
        /// The checks run in order: null first, then date, time and enum columns, and finally
        /// ToString. Each branch casts without checking, so a value must have the type its column
        /// implies or the cast throws.
        /// </summary>
        private String fieldToString(CATColumn iColumn, Object iVal)
        {
            if (iVal == null)
                return _nonavail;
            if (iColumn is CATColumnDate)
            {
                CATDate aDate = (CATDate)iVal;
                return ((Format)_outDateFormat).format(aDate);
            }
            if (iColumn is CATColumnTime)
            {
                CATTime aTime = (CATTime)iVal;
                return ((Format)_outTimeFormat).format(aTime);
            }
            if (iColumn is CATEvent.CATColumnEnum)
            {
                // An enum column holds an Integer code. The code is narrowed to short and then
                // mapped to the column's item text by getItem.
                Int16 aVal = ((java.lang.Integer)iVal).shortValue();
                return ((CATEvent.CATColumnEnum)iColumn).getItem(aVal);
            }
            return (iVal).ToString();
        }
        /// <summary>
        /// Produces output such as {a, null, c}: elements joined by ", " and null elements shown as
        /// "null". A null array gives "null" and an empty one gives {}.
        /// </summary>
        private static String toString(Object[] tab)
        {
            if (tab == null)
                return "null";
            System.Text.StringBuilder aBuff = new System.Text.StringBuilder("{");
            for (int ll = 0; ll < tab.Length; ll++)
            {
                if (ll > 0)
                    aBuff.Append(", ");
                aBuff.Append("" + (tab[ll] ?? "null"));
            }
            aBuff.Append("}");
            return aBuff.ToString();
        }
        /// <summary>
        /// Uses the same format as the array overload and walks the vector by index.
        /// </summary>
        private static String toString(Vector vect)
        {
            if (vect == null)
                return "null";
            System.Text.StringBuilder aBuff = new System.Text.StringBuilder("{");
            for (int ll = 0; ll < vect.size(); ll++)
            {
                if (ll > 0)
                    aBuff.Append(", ");
                aBuff.Append("" + (vect.elementAt(ll) ?? "null"));
            }
            aBuff.Append("}");
            return aBuff.ToString();
        }
    }
}
