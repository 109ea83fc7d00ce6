/*
 * Stores each attribute as a four-string array appended to a Vector; clear empties it so one
 * object can be refilled, and every getter reads one slot of the entry at that position.
 */
namespace com.quavanex.catjsystem.catjsyxmlparser
{
    /// <summary>The attributes of one element, in document order.</summary>
    public class ParserAttributes
    {
        // each entry: { uri, localName, qName, value }
        private java.util.Vector _attributes;

        public ParserAttributes()
        {
            _attributes = new java.util.Vector();
        }

        /// <summary>
        /// Nothing is merged: the same qName added twice gives two entries.
        /// </summary>
        public virtual void addAttribute(string uri, string localName, string qName, string value)
        {
            _attributes.addElement(new string[] { uri, localName, qName, value });
        }

        public virtual void clear()
        {
            _attributes.removeAllElements();
        }

        public virtual int getLength()
        {
            return _attributes.size();
        }

        /// <summary>
        /// An index outside 0 to getLength()-1 makes elementAt throw; the same holds for every
        /// getter below.
        /// </summary>
        public virtual string getURI(int index)
        {
            return ((string[]) _attributes.elementAt(index))[0];
        }

        public virtual string getLocalName(int index)
        {
            return ((string[]) _attributes.elementAt(index))[1];
        }

        public virtual string getQName(int index)
        {
            return ((string[]) _attributes.elementAt(index))[2];
        }

        public virtual string getValue(int index)
        {
            return ((string[]) _attributes.elementAt(index))[3];
        }
    }
}
