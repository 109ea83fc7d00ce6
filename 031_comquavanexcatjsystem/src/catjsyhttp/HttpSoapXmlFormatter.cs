using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyhttp
{
    /// <summary>
    /// A writer that lays out the XML written through it: each tag that follows another tag goes
    /// on a new line, indented by one tab per level. Text between tags is passed on as it is, and
    /// no line break is put between a start tag and its end tag, so content is never changed.
    /// </summary>
    public class HttpSoapXmlFormatter : java.io.Writer
    {
        private const int TEXT = 0;        // outside any tag
        private const int TAGSTART = 1;    // after '<', the kind of tag not known yet
        private const int TAG = 2;         // inside a tag

        private java.io.Writer _out;
        private int _state;
        private char _quote;
        private char _previous;
        private bool _endTag;              // the tag in progress is an end tag
        private bool _specialTag;          // <? ... ?> or <! ... >
        private bool _afterTag;            // nothing written since the end of the last tag
        private bool _afterStartTag;       // ... and that tag was a start tag
        private int _depth;

        public HttpSoapXmlFormatter(java.io.Writer writer)
        {
            _out = writer;
            _state = TEXT;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void write(char[] buf, int off, int len)
        {
            for (int i = off; i < off + len; i++)
                write(buf[i]);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void write(int c)
        {
            char ch = (char) c;
            switch (_state)
            {
                case TEXT:
                    if (ch == '<')
                        _state = TAGSTART;
                    else
                    {
                        _out.write(ch);
                        _afterTag = false;
                    }
                    break;
                case TAGSTART:
                    _endTag = ch == '/';
                    _specialTag = ch == '?' || ch == '!';
                    if (_endTag)
                        _depth--;
                    if (_afterTag && !(_endTag && _afterStartTag))
                    {
                        _out.write('\n');
                        for (int i = 0; i < _depth; i++)
                            _out.write('\t');
                    }
                    _out.write('<');
                    _out.write(ch);
                    _state = TAG;
                    _quote = (char) 0;
                    _previous = ch;
                    break;
                default:
                    _out.write(ch);
                    if (_quote != 0)
                    {
                        if (ch == _quote)
                            _quote = (char) 0;
                    }
                    else if (ch == '"' || ch == '\'')
                        _quote = ch;
                    else if (ch == '>')
                    {
                        bool emptyTag = _previous == '/';
                        bool startTag = !_endTag && !_specialTag && !emptyTag;
                        if (startTag)
                            _depth++;
                        _afterTag = true;
                        _afterStartTag = startTag;
                        _state = TEXT;
                    }
                    _previous = ch;
                    break;
            }
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void write(string s)
        {
            for (int i = 0; i < s.Length; i++)
                write(s[i]);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void flush()
        {
            _out.flush();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public override void close()
        {
            if (_state == TAGSTART)
                _out.write('<');
            _state = TEXT;
            _out.close();
        }
    }
}
