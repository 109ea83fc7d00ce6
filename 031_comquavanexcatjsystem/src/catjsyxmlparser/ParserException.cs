using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyxmlparser
{
    /// <summary>A document that can't be read: malformed, invalid or unexpected content.</summary>
    public class ParserException : java.lang.Exception
    {
        public ParserException(string message) : base(message)
        {
        }
    }
}
