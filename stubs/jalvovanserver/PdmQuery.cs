// Stand-in of the JalvoVan PDM server: queries of the object store as embedded scripts build them
// (ObjectStore.NewQuery / NewQueryDefinition: Roles, Select, Where, OrderBy, FilterRoles,
// CaseSensitive, RecordLimit), run over the data file's objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace JalvoVan.Server
{
    public sealed class SmQuery
    {
        private readonly PdmData data;
        internal SmQuery(PdmData data) { this.data = data; QueryDefinition = new SmQueryDefinition(data); }
        public SmQueryDefinition QueryDefinition { get; }
        public SmQueryResult QueryResult { get; private set; }

        /// <summary>Runs the definition on the objects of the class of role 'F' and of its sub classes.</summary>
        public void Run()
        {
            SmClass cls = data.Class(QueryDefinition.Roles.ClassOf('F')) ?? throw new ArgumentException("The query's role F names no class.");
            QueryResult = new SmQueryResult(QueryDefinition.Apply(data.Objects.Where(o => o.SmClass.IsA(cls))));
        }
    }

    /// <summary>The objects a query found.</summary>
    public sealed class SmQueryResult
    {
        internal readonly List<SmObject> Objects;
        internal SmQueryResult(List<SmObject> objects) { Objects = objects; }
        public int RecordCount => Objects.Count;
    }

    public sealed class SmQueryDefinition
    {
        private readonly PdmData data;
        internal SmQueryDefinition(PdmData data) { this.data = data; }
        public SmRoles Roles { get; } = new SmRoles();
        public SmSelect Select { get; } = new SmSelect();
        public SmWhere Where { get; } = new SmWhere();
        public SmOrderBy OrderBy { get; } = new SmOrderBy();
        public SmFilterRoles FilterRoles { get; } = new SmFilterRoles();
        public bool CaseSensitive { get; set; }
        /// <summary>At most this many objects come back; 0: no limit.</summary>
        public int RecordLimit { get; set; }

        /// <summary>The objects (of role F's class) that meet the conditions and the revision filter, sorted, at most RecordLimit.</summary>
        internal List<SmObject> Apply(IEnumerable<SmObject> objects)
        {
            SmClass cls = data.Class(Roles.ClassOf('F')) ?? throw new ArgumentException("The query's role F names no class.");
            foreach (string name in Select.Names.Concat(Where.Names).Concat(OrderBy.Items.Select(o => o.Name)))
                if (cls.Attribute(name) == null) throw new ArgumentException("Class " + cls.Name + " has no attribute " + name + ".");
            List<SmObject> found = objects.Where(o => o.SmClass.IsA(cls) && Where.Matches(o, CaseSensitive)).ToList();
            if (FilterRoles.LastRevisionOnly)
                found = found.Where(o => data.LastRevision(o) == o).ToList();
            IOrderedEnumerable<SmObject> sorted = null;
            var compare = Comparer<object>.Create(SmWhere.Compare);
            foreach (var (name, descending) in OrderBy.Items)
            {
                Func<SmObject, object> key = o => o.Data.Value(name);
                sorted = sorted == null ? (descending ? found.OrderByDescending(key, compare) : found.OrderBy(key, compare))
                    : (descending ? sorted.ThenByDescending(key, compare) : sorted.ThenBy(key, compare));
            }
            if (sorted != null) found = sorted.ToList();
            return RecordLimit > 0 ? found.Take(RecordLimit).ToList() : found;
        }
    }

    /// <summary>Add(classId, role): the class an object of a role ('F' the objects found, 'L' the link) belongs to.</summary>
    public sealed class SmRoles
    {
        private readonly Dictionary<char, int> roles = new Dictionary<char, int>();
        public void Add(int classId, string role) => roles[Role(role)] = classId;
        internal int ClassOf(char role) => roles.TryGetValue(role, out int id) ? id : 0;
        internal static char Role(string role) => string.IsNullOrEmpty(role) ? 'F' : char.ToUpperInvariant(role[0]);
    }

    /// <summary>Add(attribute, role, aggregate): the attributes a query selects.</summary>
    public sealed class SmSelect
    {
        internal readonly List<string> Names = new List<string>();
        public void Add(string name, string role, bool aggregate) => Names.Add(name);
    }

    /// <summary>Add(attribute, position, order, role): the sort of the objects found.</summary>
    public sealed class SmOrderBy
    {
        internal readonly List<(string Name, bool Descending)> Items = new List<(string, bool)>();
        public void Add(string name, int position, int order, string role) => Items.Insert(Math.Clamp(position - 1, 0, Items.Count), (name, order == Sdt.ObtDescending));
    }

    /// <summary>Add(on, effective from, effective until, on, revision mode, role): keeps the last revision of each object.</summary>
    public sealed class SmFilterRoles
    {
        internal bool LastRevisionOnly;
        public void Add(bool on, string from, string until, bool on2, int mode, string role)
            => LastRevisionOnly |= on && (mode == Sdt.RfLast || mode == Sdt.RfLatestAvailable);
    }

    /// <summary>
    /// Add(connector, attribute, operator, value, aggregate, role): one condition of the query. The connector
    /// is "" for the first, else "and" or "or", with ')' before and '(' after it to close and open groups
    /// ("and (", ") and"); "and" binds tighter than "or". Operators: =, &lt;&gt;, &gt;, &lt;, &gt;=, &lt;=,
    /// Like ('%' any text, '_' one character); an object without a value meets no condition.
    /// </summary>
    public sealed class SmWhere
    {
        private readonly List<(string Connector, string Name, string Op, object Value)> items = new List<(string, string, string, object)>();
        public void Add(string connector, string name, string op, object value, bool aggregate, string role) => items.Add((connector ?? "", name, op, value));
        internal IEnumerable<string> Names => items.Select(i => i.Name);

        internal bool Matches(SmObject o, bool caseSensitive)
        {
            if (items.Count == 0) return true;
            var tokens = new List<object>();
            foreach (var item in items)
            {
                string c = item.Connector.Trim();
                while (c.StartsWith(")")) { tokens.Add(")"); c = c.Substring(1).TrimStart(); }
                int open = 0;
                while (c.EndsWith("(")) { open++; c = c.Substring(0, c.Length - 1).TrimEnd(); }
                if (c.Length > 0)
                {
                    if (!c.Equals("and", StringComparison.OrdinalIgnoreCase) && !c.Equals("or", StringComparison.OrdinalIgnoreCase))
                        throw new ArgumentException("Unknown connector '" + item.Connector + "' in the query's conditions.");
                    tokens.Add(c.ToLowerInvariant());
                }
                for (int i = 0; i < open; i++) tokens.Add("(");
                tokens.Add(Test(o, item.Name, item.Op, item.Value, caseSensitive));
            }
            int at = 0;
            bool result = Or(tokens, ref at);
            if (at != tokens.Count) throw new ArgumentException("The query's conditions are not well formed (at " + tokens[at] + ").");
            return result;
        }

        private static bool Or(List<object> t, ref int at)
        {
            bool v = And(t, ref at);
            while (at < t.Count && "or".Equals(t[at])) { at++; v = And(t, ref at) | v; }
            return v;
        }

        private static bool And(List<object> t, ref int at)
        {
            bool v = Operand(t, ref at);
            while (at < t.Count && "and".Equals(t[at])) { at++; v = Operand(t, ref at) & v; }
            return v;
        }

        private static bool Operand(List<object> t, ref int at)
        {
            if (at < t.Count && t[at] is bool b) { at++; return b; }
            if (at < t.Count && "(".Equals(t[at]))
            {
                at++;
                bool v = Or(t, ref at);
                if (at >= t.Count || !")".Equals(t[at])) throw new ArgumentException("A group of the query's conditions is not closed.");
                at++;
                return v;
            }
            throw new ArgumentException("The query's conditions are not well formed (" + (at < t.Count ? "'" + t[at] + "'" : "end") + " where a condition is awaited).");
        }

        private static bool Test(SmObject o, string name, string op, object value, bool caseSensitive)
        {
            object actual = o.Data.Value(name);
            if (actual == null || value == null) return false;
            if (op.Equals("Like", StringComparison.OrdinalIgnoreCase))
            {
                string pattern = "^" + Regex.Escape(Convert.ToString(value, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
                return Regex.IsMatch(Convert.ToString(actual, CultureInfo.InvariantCulture), pattern, (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase) | RegexOptions.Singleline);
            }
            int cmp = actual is string s ? string.Compare(s, Convert.ToString(value, CultureInfo.InvariantCulture), caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)
                : Compare(actual, AsTypeOf(actual, value));
            return op switch
            {
                "=" => cmp == 0,
                "<>" => cmp != 0,
                ">" => cmp > 0,
                "<" => cmp < 0,
                ">=" => cmp >= 0,
                "<=" => cmp <= 0,
                _ => throw new ArgumentException("Unknown operator '" + op + "' in the query's conditions."),
            };
        }

        /// <summary>The condition's value in the type of the attribute's value (a number or a flag).</summary>
        private static object AsTypeOf(object actual, object value)
        {
            try
            {
                return actual is bool ? (object)(value is bool b ? b : value.ToString() == "1" || value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                    : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new ArgumentException("'" + value + "' is not a value to compare with " + actual + ".");
            }
        }

        /// <summary>Orders values: nulls first, numbers by value, other values by their text.</summary>
        internal static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is bool x && b is bool y) return x.CompareTo(y);
            if (a is not string && b is not string) return System.Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(System.Convert.ToDouble(b, CultureInfo.InvariantCulture));
            string sa = System.Convert.ToString(a, CultureInfo.InvariantCulture), sb = System.Convert.ToString(b, CultureInfo.InvariantCulture);
            if (double.TryParse(sa, NumberStyles.Float, CultureInfo.InvariantCulture, out double da) && double.TryParse(sb, NumberStyles.Float, CultureInfo.InvariantCulture, out double db))
                return da.CompareTo(db);
            return string.CompareOrdinal(sa, sb);
        }
    }
}
