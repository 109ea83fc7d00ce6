/*
 * Builds buffered writers in the encoding held in the static ENC field, and turns arbitrary text
 * into a filename by replacing characters with underscores. Because getWriter reads ENC and may
 * call changeEncoding, its result depends on that shared state.
 */
namespace com.quavanex.lcajnavmessage.utils;

using System;

using java.io;

using java.util;

using com.ms.vjsharp.cor;

/// <summary>
// $Id$
/// </summary>
public partial class EncodeDecodeString {
    private static string ENC;
    
    [JavaFlags(24)]
    public const int caseDiff = 32;

    [JavaFlags(8)]
    public static BitSet unencodedCharSet;
    
    /// <summary>
    /// If ENC is refused, calls changeEncoding() and retries once; if the retry is refused too, the
    /// error is logged and null is returned, so callers must check the result.
    /// </summary>
    private static BufferedWriter getWriter(OutputStream outputStream) {
        BufferedWriter writer = null;
        try {
            writer = new BufferedWriter(new OutputStreamWriter(outputStream, ENC));
        }
        catch ( UnsupportedEncodingException e) {
            java.lang.System.err.println("EncodeDecodeString UnsupportedEncodingException " + e.getMessage());
            changeEncoding();
            try {
                writer = new BufferedWriter(new OutputStreamWriter(outputStream, ENC));
            }
            catch ( UnsupportedEncodingException e2) {
                java.lang.System.err.println("EncodeDecodeString UnsupportedEncodingException " + e2.getMessage());
            }
        }
        return writer;
    }
    
    /// <summary>
    /// Copies the characters and replaces each of : * ? " &lt; &gt; | and space with an underscore;
    /// slashes and backslashes are replaced only when ignoreFileSeparators is false. For "a b/c:d",
    /// true gives "a_b/c_d" and false gives "a_b_c_d".
    /// </summary>
    [JavaFlags(25)]
    public static string getValidFilename(string filename, bool ignoreFileSeparators) {
        char[] src = com.ms.vjsharp.lang.StringImpl.toCharArray(filename);
        for(int i = 0; i < src.Length; i++) {
            switch(src[i]) {
                case '/': 
                case '\\': 
                    if(!ignoreFileSeparators)
                        src[i] = '_';
                    continue;

                case ':': 
                case '*': 
                case '?': 
                case '"': 
                case '<': 
                case '>': 
                case '|': 
                    src[i] = '_';
                    continue;

                case ' ': 
                    src[i] = '_';
                    continue;
            }
        }
        return com.ms.vjsharp.lang.StringImpl.createString(src);
    }
    
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227076)]
    public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    [JavaFlags(4227073)]
    public override string ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // end of class
