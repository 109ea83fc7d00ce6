/*
 * Converts strings to and from the url form described below. Both directions share a static set of
 * pass-through characters and a static charset name, ENC. encode writes each other character as
 * the %XX pairs of its bytes. decode gathers each run of %XX into bytes and reads them back in
 * ENC, which switches for good to ISO-8859-1 if ENC is ever unsupported.
 */
namespace com.quavanex.lcajnavmessage.utils;

using System;

using java.io;

using java.util;

using com.ms.vjsharp.cor;

/// <summary>
/// The url form of a string: letters, digits and " -_.*" stay (a space as '+'), every other
/// character becomes its bytes in ENC as %XX.
/// </summary>
public partial class EncodeDecodeString {
    /// <summary>
    /// Sets ENC to UTF-8 and marks the pass-through characters; the set holds 256 bits, and a
    /// character beyond that range reads as unset, so it is always encoded.
    /// </summary>
    static EncodeDecodeString() {
        ENC = "UTF-8";
        unencodedCharSet = new BitSet(256);
        for (int i = 'a'; i <= 'z'; i++)
            unencodedCharSet.set(i);
        for (int i = 'A'; i <= 'Z'; i++)
            unencodedCharSet.set(i);
        for (int i = '0'; i <= '9'; i++)
            unencodedCharSet.set(i);
        // The space passes through but encode writes it as '+'; decode turns every '+' back into a
        // space.
        unencodedCharSet.set(' ');
        unencodedCharSet.set('-');
        unencodedCharSet.set('_');
        unencodedCharSet.set('.');
        unencodedCharSet.set('*');
    }

    /// <summary>
    /// Falls back to ISO-8859-1 when ENC is not supported.
    /// </summary>
    private static void changeEncoding() {
        // ENC is static, so after this call every later decode uses ISO-8859-1.
        ENC = "ISO-8859-1";
    }

    [JavaFlags(9)]
    public static string encode(string s) {
        java.lang.StringBuffer @out = new java.lang.StringBuffer(s.Length);
        ByteArrayOutputStream buf = new ByteArrayOutputStream(10);
        BufferedWriter writer = getWriter(buf);
        for (int i = 0; i < s.Length; i++) {
            int c = s[i];
            if (unencodedCharSet.get(c)) {
                @out.append((c == ' ') ? '+' : (char)c);
                continue;
            }
            try {
                writer.write(c);
                // a surrogate pair is one character in ENC
                if (Char.IsHighSurrogate((char)c) && i + 1 < s.Length && Char.IsLowSurrogate(s[i + 1]))
                    writer.write(s[++i]);
                // Flushing pushes the character's bytes into buf before they are read back.
                writer.flush();
            }
            catch ( IOException) {
                // A character the writer fails on is left out of the result, and clearing buf
                // keeps its bytes out of the next character.
                buf.reset();
                continue;
            }
            sbyte[] ba = buf.toByteArray();
            for (int j = 0; j < ba.Length; j++) {
                @out.append('%');
                // The high and low nibbles give the two hex digits, and masking with 0xF handles
                // negative bytes: -61 (0xC3) shifts to -4, and -4 & 0xF is 12, the digit c. A
                // letter digit is then shifted by caseDiff.
                char ch = java.lang.Character.forDigit((ba[j] >> 4) & 0xF, 16);
                if (java.lang.Character.isLetter(ch))
                    ch -= (char)caseDiff;
                @out.append(ch);
                ch = java.lang.Character.forDigit(ba[j] & 0xF, 16);
                if (java.lang.Character.isLetter(ch))
                    ch -= (char)caseDiff;
                @out.append(ch);
            }
            buf.reset();
        }
        return @out.ToString();
    }

    [JavaFlags(9)]
    public static string decode(string s) {
        java.lang.StringBuffer @out = new java.lang.StringBuffer(s.Length);
        int i = 0;
        while (i < s.Length) {
            char c = s[i];
            if (c == '+') {
                @out.append(' ');
                i++;
            }
            else if (c == '%') {
                // a run of %XX is the bytes of one or more characters in ENC
                ByteArrayOutputStream bytes = new ByteArrayOutputStream(10);
                // Collecting the whole run before decoding lets a character of several bytes come
                // out as one: "%C3%A9" gives the bytes C3 and A9, read together in UTF-8.
                while (i < s.Length && s[i] == '%') {
                    bytes.write(java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.substring(s, i + 1, i + 3), 16));
                    i += 3;
                }
                try {
                    @out.append(bytes.toString(ENC));
                }
                catch ( UnsupportedEncodingException) {
                    // With ENC unsupported, the charset is switched and the same bytes are decoded
                    // once more.
                    changeEncoding();
                    @out.append(bytes.toString(ENC));
                }
            }
            else {
                @out.append(c);
                i++;
            }
        }
        return @out.ToString();
    }
} // end of class
