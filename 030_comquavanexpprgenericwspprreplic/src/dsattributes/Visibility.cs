using com.ms.vjsharp.cor;

namespace com.quavanex.pprgenericws.pprreplica.dsattributes
{
    /// <summary>The LORDELOR "Visibility" dsattribute of a class or an attribute.</summary>
    public sealed class Visibility
    {
        public static readonly Visibility Public = new Visibility("Public");
        public static readonly Visibility Protected = new Visibility("Protected");
        public static readonly Visibility Private = new Visibility("Private");
        private static Visibility[] _items = { Public, Protected, Private };

        private string _value;

        private Visibility(string value)
        {
            _value = value;
        }

        // the text written in the XSD
        public override string ToString()
        {
            return _value;
        }

        // the value of an XSD text, null if none
        public static Visibility getVisibilityFromXsd(string xsd)
        {
            for (int i = 0; i < _items.Length; i++)
                if (_items[i]._value == xsd)
                    return _items[i];
            return null;
        }

        // position in the values, -1 for null
        [JavaFlags(0)]
        public static int indexOf(Visibility visibility)
        {
            return System.Array.IndexOf(_items, visibility);
        }

        // the value at that position, null if none
        [JavaFlags(0)]
        public static Visibility getItem(int index)
        {
            return index >= 0 && index < _items.Length ? _items[index] : null;
        }
    }
}
