/*
 * Two fixed access modes, each a single shared instance, so values compare by reference. An XSD
 * text maps to its instance by exact, case-sensitive match, and indexOf and getItem convert
 * between an instance and its position.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.pprgenericws.pprreplica.dsattributes
{
    /// <summary>The LORDELOR "AccessMode" dsattribute of an attribute.</summary>
    public sealed class AccessMode
    {
        public static readonly AccessMode ReadWrite = new AccessMode("ReadWrite");
        public static readonly AccessMode ReadOnly = new AccessMode("ReadOnly");
        /// <summary>
        /// The order fixes the positions: ReadWrite is 0 and ReadOnly is 1. Static initializers run
        /// in textual order, so both fields are set before this array is built.
        /// </summary>
        private static AccessMode[] _items = { ReadWrite, ReadOnly };

        private string _value;

        private AccessMode(string value)
        {
            _value = value;
        }

        // the text written in the XSD
        public override string ToString()
        {
            return _value;
        }

        // the value of an XSD text, null if none
        public static AccessMode getAccessModeFromXsd(string xsd)
        {
            for (int i = 0; i < _items.Length; i++)
                if (_items[i]._value == xsd)
                    return _items[i];
            return null;
        }

        [JavaFlags(0)]
        public static int indexOf(AccessMode mode)
        {
            // IndexOf compares with Equals, which is reference equality here; null gives -1.
            return System.Array.IndexOf(_items, mode);
        }

        [JavaFlags(0)]
        public static AccessMode getItem(int index)
        {
            return index >= 0 && index < _items.Length ? _items[index] : null;
        }
    }
}
