// Replacement of the Visual J# runtime: java.util's collection interfaces and classes over System.Collections.
using Sys = global::System;
using G = global::System.Collections.Generic;

namespace java.util
{
    public interface Enumeration { bool hasMoreElements(); object nextElement(); }
    public interface Iterator { bool hasNext(); object next(); void remove(); }
    public interface ListIterator : Iterator
    {
        bool hasPrevious(); object previous(); int nextIndex(); int previousIndex(); void set(object o); void add(object o);
    }
    public interface Comparator { int compare(object a, object b); }

    public interface Collection
    {
        int size(); bool isEmpty(); bool contains(object o); Iterator iterator(); object[] toArray(); object[] toArray(object[] a);
        bool add(object o); bool remove(object o); bool addAll(Collection c); bool containsAll(Collection c);
        bool removeAll(Collection c); bool retainAll(Collection c); void clear();
    }
    public interface List : Collection
    {
        object get(int i); object set(int i, object o); void add(int i, object o); object remove(int i);
        int indexOf(object o); int lastIndexOf(object o); ListIterator listIterator(); ListIterator listIterator(int i);
        List subList(int from, int to); bool addAll(int i, Collection c);
    }
    public interface Set : Collection { }
    public interface Map
    {
        int size(); bool isEmpty(); bool containsKey(object k); bool containsValue(object v); object get(object k);
        object put(object k, object v); object remove(object k); void putAll(Map m); void clear();
        Set keySet(); Collection values(); Set entrySet();

        public interface Entry { object getKey(); object getValue(); object setValue(object v); }
    }

    public class NoSuchElementException : java.lang.RuntimeException
    {
        public NoSuchElementException() { }
        public NoSuchElementException(string m) : base(m) { }
    }
    public class ConcurrentModificationException : java.lang.RuntimeException
    {
        public ConcurrentModificationException() { }
    }
    public class EmptyStackException : java.lang.RuntimeException { }

    internal static class Eq
    {
        internal static bool eq(object a, object b) => a == null ? b == null : a.Equals(b);
        internal static string str(object o) => o == null ? "null" : o is bool b ? (b ? "true" : "false") : o.ToString();
    }

    public abstract class AbstractCollection : Collection
    {
        public abstract int size();
        public abstract Iterator iterator();
        public virtual bool isEmpty() => size() == 0;
        public virtual bool contains(object o) { for (var it = iterator(); it.hasNext();) if (Eq.eq(o, it.next())) return true; return false; }
        public virtual object[] toArray() { var r = new object[size()]; int i = 0; for (var it = iterator(); it.hasNext();) r[i++] = it.next(); return r; }
        public virtual object[] toArray(object[] a)
        {
            int n = size();
            if (a.Length < n) a = (object[])Sys.Array.CreateInstance(a.GetType().GetElementType(), n);
            int i = 0; for (var it = iterator(); it.hasNext();) a[i++] = it.next();
            if (a.Length > n) a[n] = null;
            return a;
        }
        public virtual bool add(object o) => throw new java.lang.UnsupportedOperationException();
        public virtual bool remove(object o)
        {
            for (var it = iterator(); it.hasNext();) if (Eq.eq(o, it.next())) { it.remove(); return true; }
            return false;
        }
        public virtual bool addAll(Collection c) { bool ch = false; for (var it = c.iterator(); it.hasNext();) ch |= add(it.next()); return ch; }
        public virtual bool containsAll(Collection c) { for (var it = c.iterator(); it.hasNext();) if (!contains(it.next())) return false; return true; }
        public virtual bool removeAll(Collection c) { bool ch = false; for (var it = iterator(); it.hasNext();) if (c.contains(it.next())) { it.remove(); ch = true; } return ch; }
        public virtual bool retainAll(Collection c) { bool ch = false; for (var it = iterator(); it.hasNext();) if (!c.contains(it.next())) { it.remove(); ch = true; } return ch; }
        public virtual void clear() { for (var it = iterator(); it.hasNext();) { it.next(); it.remove(); } }
        public override string ToString()
        {
            var sb = new Sys.Text.StringBuilder("[");
            for (var it = iterator(); it.hasNext();) { object o = it.next(); sb.Append(o == this ? "(this Collection)" : Eq.str(o)); if (it.hasNext()) sb.Append(", "); }
            return sb.Append(']').ToString();
        }
    }

    /// <summary>Base of the array-backed lists (ArrayList, Vector, LinkedList).</summary>
    public abstract class AbstractList : AbstractCollection, List
    {
        [Sys.NonSerialized] internal int modCount;
        public abstract object get(int i);
        public virtual object set(int i, object o) => throw new java.lang.UnsupportedOperationException();
        public virtual void add(int i, object o) => throw new java.lang.UnsupportedOperationException();
        public virtual object remove(int i) => throw new java.lang.UnsupportedOperationException();
        public override bool add(object o) { add(size(), o); return true; }
        public virtual int indexOf(object o) { for (int i = 0; i < size(); i++) if (Eq.eq(o, get(i))) return i; return -1; }
        public virtual int lastIndexOf(object o) { for (int i = size() - 1; i >= 0; i--) if (Eq.eq(o, get(i))) return i; return -1; }
        public override Iterator iterator() => new Itr(this, 0);
        public virtual ListIterator listIterator() => new Itr(this, 0);
        public virtual ListIterator listIterator(int i) { if (i < 0 || i > size()) throw new java.lang.IndexOutOfBoundsException("Index: " + i); return new Itr(this, i); }
        public virtual bool addAll(int i, Collection c) { foreach (object o in c.toArray()) add(i++, o); return c.size() > 0; }
        public override void clear() { for (int i = size() - 1; i >= 0; i--) remove(i); }
        /// <summary>
        /// Returns a separate copy here; java.util returns a view, so changes to the sublist reach
        /// the backing list there but not here.
        /// </summary>
        public virtual List subList(int from, int to)
        {
            if (from < 0 || to > size() || from > to) throw new java.lang.IndexOutOfBoundsException();
            var r = new ArrayList(); for (int i = from; i < to; i++) r.add(get(i)); return r;
        }
        public override bool Equals(object o)
        {
            if (o == this) return true;
            if (!(o is List l) || l.size() != size()) return false;
            for (int i = 0; i < size(); i++) if (!Eq.eq(get(i), l.get(i))) return false;
            return true;
        }
        public override int GetHashCode() { int h = 1; for (int i = 0; i < size(); i++) { object o = get(i); h = 31 * h + (o == null ? 0 : o.GetHashCode()); } return h; }

        private sealed class Itr : ListIterator
        {
            private readonly AbstractList list; private int cursor; private int last = -1; private int expected;
            internal Itr(AbstractList l, int i) { list = l; cursor = i; expected = l.modCount; }
            private void check() { if (list.modCount != expected) throw new ConcurrentModificationException(); }
            public bool hasNext() => cursor < list.size();
            public object next() { check(); if (cursor >= list.size()) throw new NoSuchElementException(); last = cursor; return list.get(cursor++); }
            public bool hasPrevious() => cursor > 0;
            public object previous() { check(); if (cursor <= 0) throw new NoSuchElementException(); last = --cursor; return list.get(cursor); }
            public int nextIndex() => cursor;
            public int previousIndex() => cursor - 1;
            public void remove()
            {
                if (last < 0) throw new java.lang.IllegalStateException();
                check(); list.remove(last); if (last < cursor) cursor--; last = -1; expected = list.modCount;
            }
            public void set(object o) { if (last < 0) throw new java.lang.IllegalStateException(); check(); list.set(last, o); }
            public void add(object o) { check(); list.add(cursor++, o); last = -1; expected = list.modCount; }
        }
    }

    public class ArrayList : AbstractList, java.lang.Cloneable
    {
        internal G.List<object> items;
        public ArrayList() { items = new G.List<object>(); }
        public ArrayList(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + capacity); items = new G.List<object>(capacity); }
        public ArrayList(Collection c) { items = new G.List<object>(c.toArray()); }
        internal void check(int i, int max) { if (i < 0 || i >= max) throw new java.lang.ArrayIndexOutOfBoundsException(i); }
        public override int size() => items.Count;
        public override object get(int i) { check(i, items.Count); return items[i]; }
        public override object set(int i, object o) { check(i, items.Count); object old = items[i]; items[i] = o; return old; }
        public override void add(int i, object o) { check(i, items.Count + 1); items.Insert(i, o); modCount++; }
        public override bool add(object o) { items.Add(o); modCount++; return true; }
        public override object remove(int i) { check(i, items.Count); object old = items[i]; items.RemoveAt(i); modCount++; return old; }
        public override void clear() { items.Clear(); modCount++; }
        public override bool contains(object o) => indexOf(o) >= 0;
        public override object[] toArray() => items.ToArray();
        public virtual void ensureCapacity(int n) { if (items.Capacity < n) items.Capacity = n; }
        public virtual void trimToSize() => items.TrimExcess();
        public virtual object clone() { var c = (ArrayList)base.MemberwiseClone(); c.items = new G.List<object>(items); c.modCount = 0; return c; }
        /// <summary>clone() as the J# compiler names it for callers.</summary>
        public new object MemberwiseClone() => clone();
    }

    public class Vector : ArrayList
    {
        public Vector() { }
        public Vector(int capacity) : base(capacity) { }
        /// <summary>
        /// The increment is ignored; capacity grows as System.Collections.Generic.List grows, not
        /// by the given step as in java.util.Vector.
        /// </summary>
        public Vector(int capacity, int increment) : base(capacity) { }
        public Vector(Collection c) : base(c) { }
        public virtual void addElement(object o) => add(o);
        public virtual object elementAt(int i) => get(i);
        public virtual void insertElementAt(object o, int i) => add(i, o);
        public virtual void setElementAt(object o, int i) => set(i, o);
        public virtual void removeElementAt(int i) => remove(i);
        public virtual bool removeElement(object o) => remove(o);
        public virtual void removeAllElements() => clear();
        public virtual object firstElement() { if (items.Count == 0) throw new NoSuchElementException(); return items[0]; }
        public virtual object lastElement() { if (items.Count == 0) throw new NoSuchElementException(); return items[items.Count - 1]; }
        public virtual void copyInto(object[] a) => items.CopyTo(a);
        public virtual int capacity() => items.Capacity;
        public virtual int indexOf(object o, int from) { for (int i = from; i < items.Count; i++) if (Eq.eq(o, items[i])) return i; return -1; }
        public virtual void setSize(int n)
        {
            if (n < 0) throw new java.lang.ArrayIndexOutOfBoundsException(n);
            if (n < items.Count) items.RemoveRange(n, items.Count - n); else while (items.Count < n) items.Add(null);
            modCount++;
        }
        /// <summary>
        /// Enumerates a copy taken now, so later changes to the vector are not seen; java.util's
        /// enumeration reads the live vector.
        /// </summary>
        public virtual Enumeration elements() => new IteratorEnumeration(new ArrayList(this).iterator());
    }

    public class Stack : Vector
    {
        public virtual object push(object o) { add(o); return o; }
        public virtual object pop() { object o = peek(); remove(size() - 1); return o; }
        public virtual object peek() { if (size() == 0) throw new EmptyStackException(); return get(size() - 1); }
        public virtual bool empty() => size() == 0;
        public virtual int search(object o) { int i = lastIndexOf(o); return i >= 0 ? size() - i : -1; }
    }

    /// <summary>
    /// Backed by an array here, so addFirst and removeFirst shift every element, where java.util's
    /// doubly linked list takes constant time; it is also an ArrayList here, unlike in java.util.
    /// </summary>
    public class LinkedList : ArrayList
    {
        public LinkedList() { }
        public LinkedList(Collection c) : base(c) { }
        public virtual void addFirst(object o) => add(0, o);
        public virtual void addLast(object o) => add(o);
        public virtual object getFirst() { if (size() == 0) throw new NoSuchElementException(); return get(0); }
        public virtual object getLast() { if (size() == 0) throw new NoSuchElementException(); return get(size() - 1); }
        public virtual object removeFirst() { if (size() == 0) throw new NoSuchElementException(); return remove(0); }
        public virtual object removeLast() { if (size() == 0) throw new NoSuchElementException(); return remove(size() - 1); }
    }

    internal sealed class IteratorEnumeration : Enumeration
    {
        private readonly Iterator it;
        internal IteratorEnumeration(Iterator it) { this.it = it; }
        public bool hasMoreElements() => it.hasNext();
        public object nextElement() => it.next();
    }

    /// <summary>Base of the hash maps (Hashtable, HashMap): keys compared with Equals/GetHashCode, insertion order kept.</summary>
    public abstract class AbstractMap : Map
    {
        private static readonly object NullKey = new object();
        private G.Dictionary<object, object> map = new G.Dictionary<object, object>();
        private G.List<object> order = new G.List<object>();
        internal int modCount;
        internal abstract bool allowsNull { get; }

        private object wrap(object k)
        {
            if (k == null) { if (!allowsNull) throw new java.lang.NullPointerException(); return NullKey; }
            return k;
        }
        private static object unwrap(object k) => k == NullKey ? null : k;

        public virtual int size() => map.Count;
        public virtual bool isEmpty() => map.Count == 0;
        public virtual bool containsKey(object k) => map.ContainsKey(wrap(k));
        public virtual bool containsValue(object v) { foreach (var x in map.Values) if (Eq.eq(v, x)) return true; return false; }
        public virtual object get(object k) => map.TryGetValue(wrap(k), out object v) ? v : null;
        public virtual object put(object k, object v)
        {
            if (v == null && !allowsNull) throw new java.lang.NullPointerException();
            object key = wrap(k);
            if (map.TryGetValue(key, out object old)) { map[key] = v; return old; }
            map[key] = v; order.Add(key); modCount++;
            return null;
        }
        public virtual object remove(object k)
        {
            object key = wrap(k);
            if (!map.TryGetValue(key, out object old)) return null;
            map.Remove(key); order.Remove(key); modCount++;
            return old;
        }
        public virtual void putAll(Map m) { for (var it = m.entrySet().iterator(); it.hasNext();) { var e = (Map.Entry)it.next(); put(e.getKey(), e.getValue()); } }
        public virtual void clear() { map.Clear(); order.Clear(); modCount++; }

        internal object[] keyArray() { var r = order.ToArray(); for (int i = 0; i < r.Length; i++) r[i] = unwrap(r[i]); return r; }
        public virtual Set keySet() => new View(this, 0);
        public virtual Collection values() => new View(this, 1);
        public virtual Set entrySet() => new View(this, 2);

        internal AbstractMap copy()
        {
            var c = (AbstractMap)MemberwiseClone();
            c.map = new G.Dictionary<object, object>(map); c.order = new G.List<object>(order); c.modCount = 0;
            return c;
        }

        public override bool Equals(object o)
        {
            if (o == this) return true;
            if (!(o is Map m) || m.size() != size()) return false;
            foreach (var kv in map) { object k = unwrap(kv.Key); if (!m.containsKey(k) || !Eq.eq(kv.Value, m.get(k))) return false; }
            return true;
        }
        public override int GetHashCode() { int h = 0; foreach (var kv in map) h += (kv.Key == NullKey ? 0 : kv.Key.GetHashCode()) ^ (kv.Value == null ? 0 : kv.Value.GetHashCode()); return h; }
        public override string ToString()
        {
            var sb = new Sys.Text.StringBuilder("{"); bool first = true;
            foreach (object k in order) { if (!first) sb.Append(", "); first = false; sb.Append(Eq.str(unwrap(k))).Append('=').Append(Eq.str(map[k])); }
            return sb.Append('}').ToString();
        }

        internal sealed class Entry : Map.Entry
        {
            private readonly AbstractMap m; private readonly object key; private object value;
            internal Entry(AbstractMap m, object k, object v) { this.m = m; key = k; value = v; }
            public object getKey() => key;
            public object getValue() => value;
            public object setValue(object v) { object old = value; value = v; m.put(key, v); return old; }
            public override bool Equals(object o) => o is Map.Entry e && Eq.eq(key, e.getKey()) && Eq.eq(value, e.getValue());
            public override int GetHashCode() => (key == null ? 0 : key.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode());
            public override string ToString() => Eq.str(key) + "=" + Eq.str(value);
        }

        /// <summary>A live view of the keys (0), values (1) or entries (2).</summary>
        private sealed class View : AbstractCollection, Set
        {
            private readonly AbstractMap m; private readonly int kind;
            internal View(AbstractMap m, int kind) { this.m = m; this.kind = kind; }
            public override int size() => m.size();
            public override bool contains(object o) => kind == 0 ? m.containsKey(o) : kind == 1 ? m.containsValue(o) : base.contains(o);
            public override bool remove(object o)
            {
                if (kind == 0) { bool had = m.containsKey(o); m.remove(o); return had; }
                return base.remove(o);
            }
            public override void clear() => m.clear();
            public override Iterator iterator() => new MapIterator(m, kind);
        }

        internal sealed class MapIterator : Iterator
        {
            private readonly AbstractMap m; private readonly int kind; private readonly object[] keys; private int i; private int expected; private bool canRemove;
            internal MapIterator(AbstractMap m, int kind) { this.m = m; this.kind = kind; keys = m.keyArray(); expected = m.modCount; }
            public bool hasNext() => i < keys.Length;
            public object next()
            {
                if (m.modCount != expected) throw new ConcurrentModificationException();
                if (i >= keys.Length) throw new NoSuchElementException();
                object k = keys[i++]; canRemove = true;
                return kind == 0 ? k : kind == 1 ? m.get(k) : new Entry(m, k, m.get(k));
            }
            public void remove()
            {
                if (!canRemove) throw new java.lang.IllegalStateException();
                if (m.modCount != expected) throw new ConcurrentModificationException();
                m.remove(keys[i - 1]); expected = m.modCount; canRemove = false;
            }
        }
    }

    public class HashMap : AbstractMap, java.lang.Cloneable
    {
        internal override bool allowsNull => true;
        public HashMap() { }
        public HashMap(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException("Illegal initial capacity: " + capacity); }
        public HashMap(Map m) { putAll(m); }
        public virtual object clone() => copy();
    }

    public class Hashtable : AbstractMap, java.lang.Cloneable
    {
        internal override bool allowsNull => false;
        public Hashtable() { }
        public Hashtable(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + capacity); }
        /// <summary>
        /// The load factor is ignored; java.util throws IllegalArgumentException for a factor that
        /// is zero, negative or NaN.
        /// </summary>
        public Hashtable(int capacity, float loadFactor) : this(capacity) { }
        public Hashtable(Map m) { putAll(m); }
        /// <summary>
        /// These enumerations throw ConcurrentModificationException after a structural change to
        /// the table; java.util's Hashtable enumerations are not fail-fast.
        /// </summary>
        public virtual Enumeration keys() => new IteratorEnumeration(new MapIterator(this, 0));
        public virtual Enumeration elements() => new IteratorEnumeration(new MapIterator(this, 1));
        public virtual bool contains(object v) { if (v == null) throw new java.lang.NullPointerException(); return containsValue(v); }
        public virtual object clone() => copy();
    }

    public class HashSet : AbstractCollection, Set, java.lang.Cloneable
    {
        private HashMap map = new HashMap();
        public HashSet() { }
        public HashSet(int capacity) { map = new HashMap(capacity); }
        public HashSet(Collection c) { addAll(c); }
        public override int size() => map.size();
        public override bool contains(object o) => map.containsKey(o);
        public override bool add(object o) { if (map.containsKey(o)) return false; map.put(o, this); return true; }
        public override bool remove(object o) { if (!map.containsKey(o)) return false; map.remove(o); return true; }
        public override void clear() => map.clear();
        public override Iterator iterator() => map.keySet().iterator();
        public override bool Equals(object o) => o is Set s && s.size() == size() && containsAll(s);
        public override int GetHashCode() { int h = 0; for (var it = iterator(); it.hasNext();) { object o = it.next(); h += o == null ? 0 : o.GetHashCode(); } return h; }
        public virtual object clone() { var c = (HashSet)MemberwiseClone(); c.map = (HashMap)map.clone(); return c; }
    }

    public class Collections
    {
        private Collections() { }
        public static void sort(List list) => sort(list, null);
        public static void sort(List list, Comparator c)
        {
            object[] a = list.toArray();
            Arrays.sort(a, c);
            for (int i = 0; i < a.Length; i++) list.set(i, a[i]);
        }
    }

    public class Arrays
    {
        private Arrays() { }
        /// <summary>A stable sort, as Java's merge sort of objects is.</summary>
        public static void sort(object[] a, Comparator c)
        {
            var sorted = Sys.Linq.Enumerable.ToArray(Sys.Linq.Enumerable.OrderBy(a, x => x, G.Comparer<object>.Create((x, y) =>
                c != null ? c.compare(x, y) : com.ms.vjsharp.util.Utilities.callCompareTo(x, y))));
            Sys.Array.Copy(sorted, a, a.Length);
        }
        public static void sort(object[] a) => sort(a, null);
        /// <summary>
        /// Returns a separate, growable ArrayList copy here; java.util returns a fixed-size list
        /// backed by the array, where set writes through to the array and add or remove throws.
        /// </summary>
        public static List asList(object[] a) => new ArrayList(new ArrayListOver(a));

        private sealed class ArrayListOver : AbstractCollection
        {
            private readonly object[] a;
            internal ArrayListOver(object[] a) { this.a = a; }
            public override int size() => a.Length;
            public override object[] toArray() => (object[])a.Clone();
            public override Iterator iterator() => new ArrayList(this).iterator();
        }
    }
}
