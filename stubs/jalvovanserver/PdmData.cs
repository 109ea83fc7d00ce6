// Stand-in of the JalvoVan PDM server: the data it serves (classes, their attributes and look-up
// lists, objects, links between objects), read from the JSON file given at its start, and the part
// of the server's object model that embedded scripts reach from Context.SmSession: MetaInfo, the
// classes and attributes, the ObjectStore, objects and their relations, the download manager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace JalvoVan.Server
{
    /// <summary>The attribute types (SmAttribute.AttributeType) and class types (SmClass.ClassType) the model uses.</summary>
    public static class Sdt
    {
        public const int Char = 1, SmallInt = 2, Integer = 3, Double = 4, Memo = 6, Date = 7, Time = 8, Money = 9,
            ObjectIdentifier = 10, EffectiveFrom = 11, EffectiveUntil = 12, Timestamp = 13, Boolean = 14;
        public const int CtSuperClass = 1, CtSubClass = 2, CtInternalClass = 3, CtLookUp = 5, CtHierLink = 6, CtInternalLookUp = 9;
        public const int RfLast = 1, RfLatestAvailable = 2, ObtAscending = 0, ObtDescending = 1;
        public const string Revision = "REVISION", Id = "TDM_ID";
    }

    /// <summary>
    /// The data file: {"classes": [...], "objects": [...], "links": [...]}. A class: "id", "name",
    /// "alias" (its external name), "type" (1 super class, 2 sub class, 3 internal, 5 look-up,
    /// 6 hierarchical link, 9 internal look-up...), "super" (the id of its parent class), "service",
    /// "table", "attributes" ({"name", "alias", "type" (1 char, 3 integer, 10 object id...),
    /// "refClass", "service"}, inherited by its sub classes), "display" (names of its default display
    /// attributes), "lookup" ({"id", "name"} items of a look-up class). An object: "class", "id",
    /// "values" by attribute name. A link: "class" (a link class), "from" and "to" ([class id, object id]).
    /// Documents' files lie in the data file's folder, by their FILE_NAME.
    /// </summary>
    public sealed class PdmData
    {
        public readonly List<SmClass> Classes = new List<SmClass>();
        public readonly List<SmObject> Objects = new List<SmObject>();
        public readonly List<(int Link, SmObject From, SmObject To)> Links = new List<(int, SmObject, SmObject)>();
        public string Vault;

        public static PdmData Load(string file)
        {
            var data = new PdmData();
            if (file == null) return data;
            data.Vault = Path.GetDirectoryName(Path.GetFullPath(file));
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            JsonElement root = doc.RootElement;
            foreach (JsonElement c in Array(root, "classes"))
            {
                var cls = new SmClass(data, Int(c, "id"), Str(c, "name"), Int(c, "type"), Int(c, "super"), Bool(c, "service"));
                cls.ExternalName = Str(c, "alias") ?? cls.Name;
                cls.TableName = Str(c, "table") ?? cls.Name;
                foreach (JsonElement a in Array(c, "attributes"))
                    cls.Own.Add(new SmAttribute(Str(a, "name"), Str(a, "alias") ?? Str(a, "name"), Int(a, "type"), Int(a, "refClass"), Bool(a, "service")));
                cls.Display = Array(c, "display").Select(d => d.GetString()).ToList();
                cls.LookUp = Array(c, "lookup").Select(l => new SmLookUpItem(Int(l, "id"), Str(l, "name"))).ToList();
                data.Classes.Add(cls);
            }
            foreach (JsonElement o in Array(root, "objects"))
            {
                SmClass cls = data.Class(Int(o, "class")) ?? throw new InvalidDataException("An object names the unknown class " + Int(o, "class") + ".");
                var obj = new SmObject(cls, Int(o, "id"));
                if (o.TryGetProperty("values", out JsonElement values))
                    foreach (JsonProperty v in values.EnumerateObject())
                        obj.Values[v.Name] = cls.Attribute(v.Name) is SmAttribute att ? Typed(att.AttributeType, v.Value)
                            : throw new InvalidDataException("Class " + cls.Name + " has no attribute " + v.Name + ".");
                data.Objects.Add(obj);
            }
            foreach (JsonElement l in Array(root, "links"))
                data.Links.Add((Int(l, "class"), data.Object(l.GetProperty("from")), data.Object(l.GetProperty("to"))));
            return data;
        }

        private static IEnumerable<JsonElement> Array(JsonElement e, string name)
            => e.TryGetProperty(name, out JsonElement a) ? a.EnumerateArray() : Enumerable.Empty<JsonElement>();
        private static string Str(JsonElement e, string name) => e.TryGetProperty(name, out JsonElement v) ? v.GetString() : null;
        private static int Int(JsonElement e, string name) => e.TryGetProperty(name, out JsonElement v) ? v.GetInt32() : 0;
        private static bool Bool(JsonElement e, string name) => e.TryGetProperty(name, out JsonElement v) && v.GetBoolean();

        private static object Typed(int sdt, JsonElement v) => v.ValueKind switch
        {
            JsonValueKind.Null => null,
            JsonValueKind.True or JsonValueKind.False => v.GetBoolean(),
            JsonValueKind.Number => sdt == Sdt.Double || sdt == Sdt.Money ? v.GetDouble() : v.GetInt32(),
            _ => v.GetString(),
        };

        private SmObject Object(JsonElement pair)
            => Objects.FirstOrDefault(o => o.ClassId == pair[0].GetInt32() && o.ObjectId == pair[1].GetInt32())
               ?? throw new InvalidDataException("A link names the unknown object " + pair + ".");

        public SmClass Class(int id) => Classes.FirstOrDefault(c => c.ClassId == id);

        /// <summary>The last revision of the object: the one of its class and TDM_ID with the highest REVISION.</summary>
        public SmObject LastRevision(SmObject o) => Revisions(o).Last();

        /// <summary>The revisions of the object (same class, same TDM_ID), lowest REVISION first; itself alone when it has no REVISION.</summary>
        public List<SmObject> Revisions(SmObject o)
        {
            if (o.Values.GetValueOrDefault(Sdt.Revision) == null) return new List<SmObject> { o };
            return Objects.Where(x => x.ClassId == o.ClassId && x.Values.GetValueOrDefault(Sdt.Revision) != null
                    && Equals(x.Values.GetValueOrDefault(Sdt.Id), o.Values.GetValueOrDefault(Sdt.Id)))
                .OrderBy(x => x.Values[Sdt.Revision], Comparer<object>.Create(SmWhere.Compare)).ToList();
        }
    }

    /// <summary>A list as scripts see it: Count and Item(i); for objects, ClassId is the class they all belong to.</summary>
    public sealed class SmList
    {
        private readonly IList<object> items;
        public SmList(IEnumerable<object> items) { this.items = items.ToList(); }
        public int Count => items.Count;
        public object Item(int i) => i >= 0 && i < items.Count ? items[i] : throw new ArgumentOutOfRangeException(nameof(i), "No item " + i + " in a list of " + items.Count + ".");

        /// <summary>The deepest class that holds every object of the list (0 for none).</summary>
        public int ClassId
        {
            get
            {
                var classes = items.OfType<SmObject>().Select(o => o.SmClass).ToList();
                if (classes.Count == 0) return 0;
                for (SmClass c = classes[0]; c != null; c = c.Parent)
                    if (classes.All(x => x.IsA(c))) return c.ClassId;
                return classes[0].ClassId;
            }
        }
    }

    public sealed class SmAttribute
    {
        public SmAttribute(string name, string externalName, int type, int referencedClassId, bool service)
        {
            Name = name; ExternalName = externalName; AttributeType = type; ReferencedClassId = referencedClassId; Service = service;
        }
        public string Name { get; }
        public string ExternalName { get; }
        public int AttributeType { get; }
        public int ReferencedClassId { get; }
        public bool Service { get; }
    }

    public sealed class SmLookUpItem
    {
        public SmLookUpItem(int id, string displayName) { Id = id; DisplayName = displayName; }
        public int Id { get; }
        public string DisplayName { get; }
    }

    public sealed class SmClass
    {
        private readonly PdmData data;
        private readonly int superId;
        internal PdmData Data => data;
        internal readonly List<SmAttribute> Own = new List<SmAttribute>();
        internal List<string> Display = new List<string>();
        internal List<SmLookUpItem> LookUp = new List<SmLookUpItem>();
        internal string TableName;

        public SmClass(PdmData data, int id, string name, int type, int superId, bool service)
        {
            this.data = data; ClassId = id; Name = name; ClassType = type; this.superId = superId; IsService = service;
        }
        public int ClassId { get; }
        public string Name { get; }
        public string ExternalName { get; internal set; }
        public int ClassType { get; }
        public bool IsService { get; }
        internal SmClass Parent => superId == 0 ? null : data.Class(superId);
        internal bool IsA(SmClass c) { for (SmClass x = this; x != null; x = x.Parent) if (x == c) return true; return false; }

        /// <summary>CLASS_ID and OBJECT_ID (service), then the attributes of the parent classes, then its own.</summary>
        internal List<SmAttribute> All
        {
            get
            {
                if (Parent != null) return Parent.All.Concat(Own).ToList();
                var ids = new List<SmAttribute> { new SmAttribute("CLASS_ID", "Class", Sdt.SmallInt, 0, true), new SmAttribute("OBJECT_ID", "Object", Sdt.ObjectIdentifier, 0, true) };
                return ids.Concat(Own).ToList();
            }
        }
        internal SmAttribute Attribute(string name) => All.FirstOrDefault(a => a.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        public SmList Attributes => new SmList(All);
        public SmList DefaultDisplayAttributes
        {
            get
            {
                for (SmClass c = this; c != null; c = c.Parent)
                    if (c.Display.Count > 0) return new SmList(c.Display.Select(d => (object)Attribute(d) ?? throw new InvalidDataException("Class " + Name + " displays the unknown attribute " + d + ".")));
                return null;
            }
        }
        /// <summary>The classes under this one that have no sub class; the class itself when it has none.</summary>
        public SmList LeafClasses
        {
            get
            {
                var leaves = data.Classes.Where(c => c.IsA(this) && !data.Classes.Any(s => s.Parent == c)).ToList();
                return new SmList(leaves);
            }
        }
    }

    /// <summary>An object's attribute values.</summary>
    public sealed class SmData
    {
        private readonly SmObject obj;
        internal SmData(SmObject obj) { this.obj = obj; }
        public object Value(string name)
        {
            SmAttribute att = obj.SmClass.Attribute(name) ?? throw new ArgumentException("Class " + obj.SmClass.Name + " has no attribute " + name + ".");
            return att.Name == "CLASS_ID" ? obj.ClassId : att.Name == "OBJECT_ID" ? obj.ObjectId : obj.Values.GetValueOrDefault(att.Name);
        }
        public string ValueAsString(string name) => Convert.ToString(Value(name), CultureInfo.InvariantCulture) ?? "";
    }

    /// <summary>A composite object of a query result: the objects of its roles (one role here).</summary>
    public sealed class SmCompositeObject
    {
        private readonly SmObject obj;
        internal SmCompositeObject(SmObject obj) { this.obj = obj; }
        public SmObject ItemByRole(string role) => obj;
    }

    public sealed class SmObject
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public SmObject(SmClass cls, int id) { SmClass = cls; ObjectId = id; Data = new SmData(this); }
        public SmClass SmClass { get; }
        public int ClassId => SmClass.ClassId;
        public int ObjectId { get; }
        public SmList Attributes => SmClass.Attributes;
        public SmData Data { get; }
        private PdmData Pdm => SmClass.Data;

        /// <summary>The objects this one leads to through hierarchical links (class type 6), filtered by the query definition when one is given.</summary>
        public SmList RetrieveChildren(SmQueryDefinition def)
            => Related(def, Pdm.Links.Where(l => l.From == this && Pdm.Class(l.Link)?.ClassType == Sdt.CtHierLink).Select(l => l.To));
        public SmList RetrieveParents(SmQueryDefinition def)
            => Related(def, Pdm.Links.Where(l => l.To == this && Pdm.Class(l.Link)?.ClassType == Sdt.CtHierLink).Select(l => l.From));

        /// <summary>The objects linked to this one (either way) by links of the class of role 'L', of the class of role 'F'.</summary>
        public SmList RetrieveRelations(SmQueryDefinition def)
        {
            int link = def.Roles.ClassOf('L');
            var linked = Pdm.Links.Where(l => l.Link == link && (l.From == this || l.To == this)).Select(l => l.From == this ? l.To : l.From);
            return Related(def, linked);
        }

        private static SmList Related(SmQueryDefinition def, IEnumerable<SmObject> objects)
            => new SmList(def == null ? objects.Distinct() : def.Apply(objects.Distinct()));

        public SmList RetrieveAllRevisions(SmList attributes) => new SmList(Pdm.Revisions(this));
        public SmObject RetrieveLastRevisionObject(int mode) => Pdm.LastRevision(this);

        /// <summary>Copies a file of the vault (the data file's folder) into the folder.</summary>
        public void CopyFileFromVault(string fileName, string folder)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentException("Object " + ObjectId + " of class " + SmClass.Name + " has no file.");
            string source = Path.Combine(Pdm.Vault ?? ".", fileName);
            if (!File.Exists(source)) throw new FileNotFoundException("The vault holds no file " + fileName + ".");
            Directory.CreateDirectory(folder);
            File.Copy(source, Path.Combine(folder, Path.GetFileName(fileName)), true);
        }
    }
}
