using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// Formats and parses ISO 8601 dates, times and timestamps through one shared SimpleDateFormat.
	/// Every method reapplies its pattern before use, so callers must not rely on the pattern left
	/// by a previous call.
	/// </summary>
	public class DateTimeUtils
	{
		public const String ISO8601_DATE_PATTERN = "yyyy-MM-dd";
		public const String ISO8601_TIME_PATTERN = "HH:mm:ss.SSS";
		public const String ISO8601_UTC_BEHIND_PATTERN = "-HH:mm";
		public const String ISO8601_UTC_AHEAD_PATTERN = "+HH:mm";
		public const String ISO8601_UTC_ZERO_PATTERN = "'Z'";
		public static readonly String ISO8601_TIMESTAMP_PATTERN = ISO8601_DATE_PATTERN + "'T'" + ISO8601_TIME_PATTERN;

		/// <summary>
		/// One formatter is shared by all static methods. applyPattern followed by format or parse
		/// runs while holding a lock on the formatter.
		/// </summary>
		private static readonly java.text.SimpleDateFormat formatter=new java.text.SimpleDateFormat();

		/**
		 * @param	date The date.
		 * @return	A date in ISO 8601 format.
		 * 
		 */
		public static String dateToISO8601String(java.util.Date date) {
			// The pattern must be reapplied here because the previous call may have left a time or
			// timestamp pattern in place.
			lock (formatter) {
				formatter.applyPattern(ISO8601_DATE_PATTERN);
				return formatter.format(date);
			}
		}

		/**
		 * @param	timeStamp	timestamp to format.
		 * @return	A timestamp in ISO 8601 format.
		 * 
		 */
		public static String timeStampToISO8601String(java.util.Date timeStamp) {
			lock (formatter) {
				formatter.applyPattern(ISO8601_TIMESTAMP_PATTERN);
				return formatter.format(timeStamp);
			}
		}

		/**
		 * @param	time	time to format.
		 * @return	A time in ISO 8601 format.
		 * 
		 */
		public static String timeToISO8601String(java.util.Date time) {
			lock (formatter) {
				formatter.applyPattern(ISO8601_TIME_PATTERN);
				return formatter.format(time);
			}
		}

		/**
		 * Parse a given string in ISO 8601 format and convert it to a date.
		 *
		 * @param	dateString	String containing the date in ISO 8601 format.
		 * @return	The date parsed from the given String.
		 * @exception	Exception when a parsing error occurs.
		 */
		public static java.util.Date ISO8601StringToDate(String dateString) {
			lock (formatter) {
				formatter.applyPattern(ISO8601_DATE_PATTERN);
				return formatter.parse(dateString);
			}
		}

		/**
		 * Parse a given string in ISO 8601 format and convert it to a time.
		 *
		 * @param	timeString	String containing the time in ISO 8601 format.
		 * @return	The time parsed from the given String.
		 * @exception	Exception when a parsing error occurs.
		 */
		public static java.util.Date ISO8601StringToTime(String timeString) {
			java.util.Date time;

			// The offset suffix is detected first, because a trailing "Z" needs a pattern that
			// consumes it, while numeric offsets are handled by rolling fields after parsing.
			String extendedPattern = getExtendedPattern(timeString);
			if (extendedPattern.Equals(ISO8601_UTC_ZERO_PATTERN)) {
				lock (formatter) {
					formatter.applyPattern(ISO8601_TIME_PATTERN+ISO8601_UTC_ZERO_PATTERN);
					return formatter.parse(timeString);
				}
			}

			// The base pattern has no offset part, so parse stops before the "-HH:mm" or "+HH:mm"
			// suffix and the offset is applied by hand below.
			lock (formatter) {
				formatter.applyPattern(ISO8601_TIME_PATTERN);
				time = formatter.parse(timeString);
			}
			java.util.Calendar calendar = new java.util.GregorianCalendar();
			calendar.setTime(time);
			// Offset digits are read from the last five characters. For example, in
			// "10:30:00.000+02:00" the hours come from the text at length-5 to length-3, giving
			// "02", and the minutes from the last two characters, giving "00".
			int timeLength = StringImpl.length(timeString);

			// A "-" offset rolls the fields down and a "+" offset rolls them up. Roll never
			// carries into the next larger field, so minutes wrap within the hour and hours wrap
			// within the day.
			if (StringImpl.startsWith(extendedPattern, "-")) {
				roll(calendar, java.util.Calendar.HOUR_OF_DAY, false, java.lang.Integer.parseInt(StringImpl.substring(timeString, timeLength-5, timeLength-3)));
				roll(calendar, java.util.Calendar.MINUTE, false, java.lang.Integer.parseInt(StringImpl.substring(timeString, timeLength-2, timeLength)));
			} else if (StringImpl.startsWith(extendedPattern, "+")) {
				roll(calendar, java.util.Calendar.HOUR_OF_DAY, true, java.lang.Integer.parseInt(StringImpl.substring(timeString, timeLength-5, timeLength-3)));
				roll(calendar, java.util.Calendar.MINUTE, true, java.lang.Integer.parseInt(StringImpl.substring(timeString, timeLength-2, timeLength)));
			}

			return calendar.getTime();
		}

		/**
		 * Roll a calendar field amount times.
		 * @param	c	The calendar object to roll.
		 * @param	field	The field to roll.
		 * @param	up	Roll up or down.
		 * @param	amount	The amount to roll.
		 */
		public static void roll(java.util.Calendar c, int field, bool up, int amount) {
			// Rolls the field one unit at a time, amount times, without carrying into larger
			// fields. A zero or negative amount leaves the calendar unchanged.
			for (int i=0 ; i<amount ; i++)
				c.roll(field, up);
		}

		/**
		 * Parse a given string in ISO 8601 format and convert it to a timeStamp.
		 *
		 * @param	timeStampString	String containing the timestamp in ISO 8601 format.
		 * @return	the timestamp parsed from the given String.
		 * @exception	Exception when a parsing error occurs.
		 */
		public static java.util.Date ISO8601StringToTimeStamp(String timeStampString) {
			java.util.Date timeStamp;

			// This uses the same offset handling as ISO8601StringToTime, with the offset taken
			// from the last six characters of the timestamp.
			String extendedPattern = getExtendedPattern(timeStampString);

			if (extendedPattern.Equals(ISO8601_UTC_ZERO_PATTERN)) {
				lock (formatter) {
					formatter.applyPattern(ISO8601_TIMESTAMP_PATTERN+ISO8601_UTC_ZERO_PATTERN);
					return formatter.parse(timeStampString);
				}
			}

			lock (formatter) {
				formatter.applyPattern(ISO8601_TIMESTAMP_PATTERN);
				timeStamp = formatter.parse(timeStampString);
			}
			java.util.Calendar calendar = new java.util.GregorianCalendar();
			calendar.setTime(timeStamp);
			int timeStampLength = StringImpl.length(timeStampString);

			if (StringImpl.startsWith(extendedPattern, "-")) {
				roll(calendar, java.util.Calendar.HOUR_OF_DAY, false, java.lang.Integer.parseInt(StringImpl.substring(timeStampString, timeStampLength-5, timeStampLength-3)));
				roll(calendar, java.util.Calendar.MINUTE, false, java.lang.Integer.parseInt(StringImpl.substring(timeStampString, timeStampLength-2, timeStampLength)));
			} else if (StringImpl.startsWith(extendedPattern, "+")) {
				roll(calendar, java.util.Calendar.HOUR_OF_DAY, true, java.lang.Integer.parseInt(StringImpl.substring(timeStampString, timeStampLength-5, timeStampLength-3)));
				roll(calendar, java.util.Calendar.MINUTE, true, java.lang.Integer.parseInt(StringImpl.substring(timeStampString, timeStampLength-2, timeStampLength)));
			}

			return calendar.getTime();
		}

		/// <summary>
		/// Returns the UTC-zero pattern for a trailing "Z", a behind or ahead pattern when the
		/// string ends in a sign followed by "HH:mm", and an empty string otherwise. The last '-'
		/// in a bare date sits at length-3, not length-6, so a bare date yields an empty string.
		/// </summary>
		public static String getExtendedPattern(String timeString) {
			if( StringImpl.endsWith(timeString, "Z") ) {
				return ISO8601_UTC_ZERO_PATTERN;
			}

			int timeStringLength = StringImpl.length(timeString);

			if( (StringImpl.lastIndexOf(timeString, "-") == timeStringLength-6) &&
				(StringImpl.lastIndexOf(timeString, ":") == timeStringLength-3)) {
				return ISO8601_UTC_BEHIND_PATTERN;
			}

			if( (StringImpl.lastIndexOf(timeString, "+") == timeStringLength-6) &&
				(StringImpl.lastIndexOf(timeString, ":") == timeStringLength-3)) {
				return ISO8601_UTC_AHEAD_PATTERN;
			}

			return "";
		}

		/**
		 * Checks if the String passed as argument matches the ISO8601 date pattern.
		 * @param	someString	The String to validate.
		 * @return	true if the String is a date.
		 */
		public static bool isISO8601DateString(String someString) {
			// Looking for the '-' that match with month and year
			int i1 = StringImpl.indexOf(someString, '-');

			// Accepts lengths from 5 to 10. The first '-' must be at index 1 to 4, and the second
			// '-' must follow it by 2 or 3 positions, which allows one- or two-digit months. For
			// example, "2024-1-05" passes.
			return(StringImpl.length(someString) <= StringImpl.length(ISO8601_DATE_PATTERN) &&
				StringImpl.length(someString) >=  StringImpl.length(ISO8601_DATE_PATTERN)-5 &&
				i1 <= 4 &&
				i1 > 0 &&
				( (StringImpl.indexOf(someString, '-', i1+1) == i1+3) || (StringImpl.indexOf(someString, '-', i1+1) == i1+2)));
		}

		/**
		 * Checks if the String passed as argument matches the ISO8601 time pattern.
		 * @param	someString	The String to validate.
		 * @return	true if the String is a time.
		 */
		public static bool isISO8601TimeString(String someString) {
			int i1;
			int i2;
			int i3;

			// The length bounds run from 7 up to 19, which is the time pattern plus the quoted
			// "'Z'" pattern plus the offset pattern.
			if( StringImpl.length(someString) <= StringImpl.length(ISO8601_TIME_PATTERN)+StringImpl.length(ISO8601_UTC_ZERO_PATTERN)+StringImpl.length(ISO8601_UTC_AHEAD_PATTERN) &&
			StringImpl.length(someString) >=  StringImpl.length(ISO8601_TIME_PATTERN)-5 ) {
				// A string without a trailing "Z", "-HH:mm" or "+HH:mm" offset is always rejected, so a
				// plain "HH:mm:ss.SSS" does not count as a time here.
				if( !getExtendedPattern(someString).Equals("") ) {
					i1 = StringImpl.indexOf(someString, ':');
					if( i1 == 2 || i1 == 1) {
						i2 = StringImpl.indexOf(someString, ':', i1+1);
						if( i2 == i1+2 || i2 == i1+3 )
						{
							i3 = StringImpl.indexOf(someString, '.', i2+1);
							if( i3 == i2+2 || i3 == i2+3)
								return true;
						}
					}
				}
			}
			return false;
		}

		/**
		 * Checks if the String passed as argument matches the ISO8601 timestamp pattern.
		 * @param	someString	The String to validate.
		 * @return	true if the String is a timestamp.
		 */
		public static bool isISO8601DateTimeString(String someString) {
			// The date part is what precedes the first "T", and a "T" at index 0 or an absent "T"
			// fails. The time part must then pass isISO8601TimeString, including its offset or "Z"
			// requirement.
			int i = StringImpl.indexOf(someString, "T");

			if (i<=0) return false;

			return (isISO8601DateString(StringImpl.substring(someString, 0, i)) && isISO8601TimeString(StringImpl.substring(someString, i+1)));
		}

		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
