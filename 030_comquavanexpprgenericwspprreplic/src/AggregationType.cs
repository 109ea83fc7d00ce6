using com.ms.vjsharp.cor;

namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// How a Relationship attribute holds its instances: Shared points to instances of the
    /// replica's models, Composition owns instances that exist only as its values.
    /// </summary>
    public sealed class AggregationType
    {
        public static readonly AggregationType Shared = new AggregationType("Shared");
        public static readonly AggregationType Composition = new AggregationType("Composition");
        private static AggregationType[] _types = { Shared, Composition };

        private string _type;

        private AggregationType(string type)
        {
            _type = type;
        }

        public override string ToString()
        {
            return _type;
        }

        // position in the values, -1 for null
        [JavaFlags(0)]
        public static int indexOf(AggregationType type)
        {
            return System.Array.IndexOf(_types, type);
        }

        // the value at that position, null if none
        [JavaFlags(0)]
        public static AggregationType getItem(int index)
        {
            return index >= 0 && index < _types.Length ? _types[index] : null;
        }
    }
}
