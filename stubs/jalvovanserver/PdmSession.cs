// Stand-in of the JalvoVan PDM server: what an embedded script reaches from its Context object:
// Context.SmSession (MetaInfo, ObjectStore, Constants, the download manager), Context.NullObject,
// Context.CreateObject('SmRecList.SmRecordList') and Context.Result, the script's answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace JalvoVan.Server
{
    /// <summary>The Context object of one run of a script.</summary>
    public sealed class ScriptContext
    {
        private object result;
        public ScriptContext(SmSession session) { SmSession = session; }
        public SmSession SmSession { get; }
        /// <summary>What the model answers for "no object": null, so that a missing object compares equal to it.</summary>
        public object NullObject => null;
        public bool HasResult { get; private set; }
        public object Result { get => result; set { result = value; HasResult = true; } }

        public object CreateObject(string progId) => progId == "SmRecList.SmRecordList" ? new SmRecordList()
            : throw new ArgumentException("The server can't create an object '" + progId + "'.");
    }

    /// <summary>The session of a context: the data, seen by the user of the connection string.</summary>
    public sealed class SmSession
    {
        private readonly Downloads downloads;
        public SmSession(PdmData data, Downloads downloads)
        {
            MetaInfo = new SmMetaInfo(data);
            ObjectStore = new SmObjectStore(data);
            this.downloads = downloads;
        }
        public SmMetaInfo MetaInfo { get; }
        public SmObjectStore ObjectStore { get; }
        public Dictionary<string, object> Constants { get; } = new Dictionary<string, object>
        {
            ["ctSuperClass"] = Sdt.CtSuperClass, ["ctSubClass"] = Sdt.CtSubClass, ["ctInternalClass"] = Sdt.CtInternalClass,
            ["ctLookUp"] = Sdt.CtLookUp, ["ctInternalLookUp"] = Sdt.CtInternalLookUp,
            ["rfLast"] = Sdt.RfLast, ["rfLatestAvailable"] = Sdt.RfLatestAvailable,
            ["obtAscending"] = Sdt.ObtAscending, ["obtDescending"] = Sdt.ObtDescending,
        };
        public object GetService(string name) => name == "SmartINetUtils.SmDownloadManager" ? new SmDownloadManager(downloads)
            : throw new ArgumentException("The server has no service '" + name + "'.");
    }

    public sealed class SmMetaInfo
    {
        private readonly PdmData data;
        internal SmMetaInfo(PdmData data) { this.data = data; }
        public SmClass SmClass(int classId) => data.Class(classId);
        public SmClass SmClassByName(string name) => data.Classes.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        public SmClass SmClassByTableName(string table) => data.Classes.FirstOrDefault(c => c.TableName.Equals(table, StringComparison.OrdinalIgnoreCase));
        public SmList GetSmClassesOfType(int type) => new SmList(data.Classes.Where(c => c.ClassType == type));
        /// <summary>The names of the standard internal classes: the class "Users", the table "Notes".</summary>
        public Dictionary<string, object> StdInternalClassNames { get; } = new Dictionary<string, object> { ["Users"] = "Users", ["Notes"] = "Notes" };
    }

    public sealed class SmObjectStore
    {
        private readonly PdmData data;
        internal SmObjectStore(PdmData data) { this.data = data; }

        /// <summary>The object of that id, of that class or one under it; NullObject when there is none.</summary>
        public SmObject RetrieveObject(int classId, int objectId)
        {
            SmClass cls = data.Class(classId);
            return cls == null ? null : data.Objects.FirstOrDefault(o => o.ObjectId == objectId && o.SmClass.IsA(cls));
        }
        public SmList GetLookUpList(int classId) => new SmList((data.Class(classId) ?? throw new ArgumentException("No class " + classId + ".")).LookUp);
        public SmQuery NewQuery() => new SmQuery(data);
        public SmQueryDefinition NewQueryDefinition() => new SmQueryDefinition(data);
        public SmList ObjectsFromData(SmQueryResult result, bool full) => new SmList(result.Objects);
        public SmList CompositeObjectsFromData(SmQueryResult result, bool full) => new SmList(result.Objects.Select(o => new SmCompositeObject(o)));
    }

    /// <summary>The folder where files are put for download, and the URL it is served at (…/jalvovan/download/).</summary>
    public sealed class Downloads
    {
        public const string UrlPath = "/jalvovan/download/";
        public readonly string Folder, Url;
        private int last;
        public Downloads(string folder, string baseUrl) { Folder = folder; Url = baseUrl + UrlPath; }
        internal string NewLocation() => Interlocked.Increment(ref last).ToString();
    }

    public sealed class SmDownloadManager
    {
        private readonly Downloads downloads;
        internal SmDownloadManager(Downloads downloads) { this.downloads = downloads; }
        /// <summary>A new folder to put files in, and the URL of that folder.</summary>
        public SmDownloadInfo CreateLocation(int kind)
        {
            string name = downloads.NewLocation();
            string path = Path.Combine(downloads.Folder, name);
            Directory.CreateDirectory(path);
            return new SmDownloadInfo(path, downloads.Url + name + "/");
        }
        public string EncodeURL(string fileName) => Uri.EscapeDataString(fileName);
    }

    public sealed class SmDownloadInfo
    {
        internal SmDownloadInfo(string fullPath, string url) { FullPath = fullPath; URL = url; }
        public string FullPath { get; }
        public string URL { get; }
    }
}
