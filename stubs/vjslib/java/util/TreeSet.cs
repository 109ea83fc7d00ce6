// Replacement of the Visual J# runtime: java.util.TreeSet, a set kept in its elements' compareTo order.
using G = global::System.Collections.Generic;

namespace java.util
{
    public class TreeSet : AbstractCollection, Set
    {
        /// <summary>
        /// Elements sit in a sorted list, so add and remove shift every later item and take linear
        /// time; java.util.TreeSet keeps a balanced tree and takes logarithmic time for both.
        /// </summary>
        private readonly G.List<object> items = new G.List<object>();
        private int modCount;

        public TreeSet() { }

        private static int compare(object a, object b) => com.ms.vjsharp.util.Utilities.callCompareTo(a, b);

        /// <summary>The index of o, or the bitwise complement of where it belongs.</summary>
        private int find(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            int lo = 0, hi = items.Count - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1, c = compare(items[mid], o);
                if (c < 0) lo = mid + 1; else if (c > 0) hi = mid - 1; else return mid;
            }
            return ~lo;
        }

        public override int size() => items.Count;
        public override bool contains(object o) => find(o) >= 0;
        public override bool add(object o)
        {
            int i = find(o);
            if (i >= 0) return false;
            items.Insert(~i, o); modCount++;
            return true;
        }
        public override bool remove(object o)
        {
            int i = find(o);
            if (i < 0) return false;
            items.RemoveAt(i); modCount++;
            return true;
        }
        public override void clear() { items.Clear(); modCount++; }
        public override Iterator iterator() => new Itr(this);
        public override bool Equals(object o) => o is Set s && s.size() == size() && containsAll(s);
        public override int GetHashCode() { int h = 0; foreach (object o in items) h += o == null ? 0 : o.GetHashCode(); return h; }

        private sealed class Itr : Iterator
        {
            private readonly TreeSet s; private int cursor; private int last = -1; private int expected;
            internal Itr(TreeSet s) { this.s = s; expected = s.modCount; }
            public bool hasNext() => cursor < s.items.Count;
            public object next()
            {
                if (s.modCount != expected) throw new ConcurrentModificationException();
                if (cursor >= s.items.Count) throw new NoSuchElementException();
                last = cursor; return s.items[cursor++];
            }
            public void remove()
            {
                if (last < 0) throw new java.lang.IllegalStateException();
                if (s.modCount != expected) throw new ConcurrentModificationException();
                s.items.RemoveAt(last); cursor = last; last = -1; s.modCount++; expected = s.modCount;
            }
        }
    }
}
