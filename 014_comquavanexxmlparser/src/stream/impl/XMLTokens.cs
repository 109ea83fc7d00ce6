using System;
using com.ms.vjsharp.cor;  using com.ms.vjsharp.lang;

using java.lang;
namespace com.quavanex.xmlparser.stream.impl
{
	/// <summary>
	/// Classifies characters through a 65536-entry flag table, one bit set per character class, so
	/// each check is a single array lookup per char.
	/// </summary>
	public class XMLTokens
	{
		/// <summary>
		/// Indexed by UTF-16 code unit; every method below indexes it with a char, so it must cover
		/// all of 0 to Char.MaxValue.
		/// </summary>
		private static sbyte[] _states;
		
		private const sbyte S_BASECHAR = (sbyte) 1;
		
		private const sbyte S_IDEOGRAPHIC = (sbyte) 2;
		
		private const sbyte S_COMBININGCHAR = (sbyte) 4;
		
		private const sbyte S_EXTENDER = (sbyte) 8;
		
		private const sbyte S_DIGIT = (sbyte) 16;
		
		/// <summary>
		/// Union of base-char and ideographic bits, so a nonzero AND with it means the character is
		/// a letter of either kind.
		/// </summary>
		private const sbyte S_LETTER = (sbyte) 3;
		
		private const sbyte S_PUBID = (sbyte) 32;
		
		private const sbyte S_XMLCHAR = (sbyte) 64;
		
		/// <summary>
		/// Accepts one hex code point or a range written as four hex digits, a dash, then the end;
		/// values are OR-ed in so a character can carry several classes.
		/// </summary>
		private static void  _markStates(string iState, sbyte value)
		{
			{
				int splitIndex; 
				if ((splitIndex = StringImpl.indexOf(iState, '-')) == - 1)
				{
					{
						int ch = Integer.decode("0x" + iState).intValue();
						if (ch >= 0 && ch <= System.Char.MaxValue)
							_states[ch] = (sbyte) (_states[ch] | value);
						else
							throw new IllegalArgumentException(iState);
					}
				}
				else
				{
					{
						// The start is read as exactly four hex digits, so a range with a shorter
						// start value must be zero-padded.
						int cs = Integer.decode("0x" + StringImpl.substring(iState, 0, 4)).intValue(), ce = Integer.decode("0x" + StringImpl.substring(iState, 5)).intValue();
						// The end must be strictly greater than the start; a one-character range
						// is rejected and must be passed without a dash.
						if (cs >= 0 && cs <= System.Char.MaxValue && ce >= 0 && ce <= System.Char.MaxValue && cs < ce)
						{
							
							for (int c = cs; c <= ce; c++)
								_states[c] = (sbyte) (_states[c] | value);
						}
						else
							throw new IllegalArgumentException(iState);
					}
				}
			}
		}
		
		/// <summary>
		/// Null or empty text is rejected; the first character must be a letter, underscore or
		/// colon.
		/// </summary>
		public static bool isValidName(string name)
		{
			if (name != null)
			{
				
				int len = StringImpl.length(name);
				char[] ch = new char[len]; StringImpl.getChars(name, 0, len, ch, 0);
				if (len >= 1)
				{
					if ((_states[(int) ch[0]] & S_LETTER) != 0 || ch[0] == '_' || ch[0] == ':')
					{
						for (int i = 1; i < len; i++)
						{
							if ((_states[(int) ch[i]] & S_LETTER) == 0 && (_states[(int) ch[i]] & S_DIGIT) == 0 && (_states[(int) ch[i]] & S_COMBININGCHAR) == 0 && (_states[(int) ch[i]] & S_EXTENDER) == 0 && ch[i] != '.' && ch[i] != '-' && ch[i] != '_' && ch[i] != ':')
								return false;
						}
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Unlike isValidName, a null argument counts as valid, while an empty string does not;
		/// colons are never allowed.
		/// </summary>
		public static bool isValidNCName(string ncName)
		{
			if (ncName != null)
			{
				
				int len = StringImpl.length(ncName);
				char[] ch = new char[len]; StringImpl.getChars(ncName, 0, len, ch, 0);
				if (len >= 1)
				{
					if ((_states[(int) ch[0]] & S_LETTER) != 0 || ch[0] == '_')
					{
						for (int i = 1; i < len; i++)
						{
							if ((_states[(int) ch[i]] & S_LETTER) == 0 && (_states[(int) ch[i]] & S_DIGIT) == 0 && (_states[(int) ch[i]] & S_COMBININGCHAR) == 0 && (_states[(int) ch[i]] & S_EXTENDER) == 0 && ch[i] != '.' && ch[i] != '-' && ch[i] != '_')
								return false;
						}
						return true;
					}
				}
				return false;
			}
			// Null is treated as an absent name rather than an illegal one.
			return true;
		}
		
		/// <summary>
		/// Null and empty strings both pass, since there are no characters to fail the check.
		/// </summary>
		public static bool isValidPubid(string pubid)
		{
			if (pubid != null)
			{
				int len = StringImpl.length(pubid);
				char[] ch = new char[len]; StringImpl.getChars(pubid, 0, len, ch, 0);
				
				for (int i = 0; i < len; i++)
				{
					if ((_states[(int) ch[i]] & S_PUBID) == 0)
						return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Surrogate halves are checked one at a time against the table, so a pair passes only if
		/// both halves carry the character-data flag.
		/// </summary>
		public static bool isValidXmlValue(string value)
		{
			if (value != null)
			{
				int len = StringImpl.length(value);
				char[] ch = new char[len]; StringImpl.getChars(value, 0, len, ch, 0);
				
				for (int i = 0; i < len; i++)
				{
					if ((_states[(int) ch[i]] & S_XMLCHAR) == 0)
						return false;
				}
			}
			return true;
		}
		
		public XMLTokens()
		{
		}
		

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
