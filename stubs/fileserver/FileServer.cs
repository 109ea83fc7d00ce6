// Stand-in of the remote/declarative file server that part 029's web-service adapters
// (HTTPRemoteFileWebServiceImpl, ImplId=rft; HTTPDeclarativeFileWebServiceImpl, ImplId=dect) and its
// preview servlet talk to, which can't be had: an HTTP server on 127.0.0.1 that logs users on from a
// users file ("user=password" lines) and serves a folder: Logon, Logout, GetRoot, GetChildren and
// GetProperties answer XML, Download and GetPreview answer a file's bytes.
// Start: FileServer <port> <folder> <users file>.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Files.Server
{
    /// <summary>An error answered to the client: &lt;type value="ERROR"/&gt; with its key and message.</summary>
    public sealed class ServerError : Exception
    {
        public readonly string Key;
        public readonly int Status;
        public ServerError(string key, string message, int status) : base(message) { Key = key; Status = status; }
    }

    public sealed class FileServer : Stubs.LoopbackServer
    {
        private sealed class Session
        {
            public readonly string User;
            public readonly string ImplId;
            public Session(string user, string implId) { User = user; ImplId = implId; }
        }

        /// <summary>The commands whose answer the clients parse as XML, errors included (so always status 200).</summary>
        private static readonly string[] XmlCommands = { "Logon", "Logout", "GetRoot", "GetChildren", "GetProperties" };
        private static readonly string[] PreviewExtensions = { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };
        private static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            [".txt"] = "text/plain", [".xml"] = "text/xml", [".htm"] = "text/html", [".html"] = "text/html",
            [".gif"] = "image/gif", [".jpg"] = "image/jpeg", [".jpeg"] = "image/jpeg", [".png"] = "image/png",
            [".bmp"] = "image/bmp", [".tif"] = "image/tiff", [".tiff"] = "image/tiff", [".pdf"] = "application/pdf",
            [".doc"] = "application/msword", [".xls"] = "application/vnd.ms-excel", [".ppt"] = "application/vnd.ms-powerpoint",
        };

        private readonly string folder;
        private readonly string usersFile;
        private readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();


        /// <summary>Listens on 127.0.0.1:port (0: a free port), serving folder to the users of usersFile.</summary>
        public FileServer(int port, string folder, string usersFile) : base(port)
        {
            this.folder = Path.GetFullPath(folder);
            this.usersFile = Path.GetFullPath(usersFile);
            Start("FileServer");
        }

        protected override void Handle(HttpListenerContext context)
        {
            string command = context.Request.Url.AbsolutePath.Trim('/');
            string raw = context.Request.RawUrl;
            NameValueCollection query = System.Web.HttpUtility.ParseQueryString(raw.Contains('?') ? raw.Substring(raw.IndexOf('?') + 1) : "");
            try
            {
                try
                {
                    switch (command)
                    {
                        case "Logon": SendXml(context.Response, Logon(query), 200); break;
                        case "Logout": SendXml(context.Response, Logout(query), 200); break;
                        case "GetRoot": SendXml(context.Response, PathList(Tree(query).Top(), Require(query)), 200); break;
                        case "GetChildren": SendXml(context.Response, GetChildren(query), 200); break;
                        case "GetProperties": SendXml(context.Response, GetProperties(query), 200); break;
                        case "Download": SendFile(context.Response, FileAt(query).FullPath); break;
                        case "GetPreview": SendFile(context.Response, Preview(FileAt(query))); break;
                        default: throw new ServerError("UnknownCommand", "No command " + command + ".", 404);
                    }
                }
                catch (ServerError e)
                {
                    SendXml(context.Response, Answer("ERROR", new XElement("key", new XAttribute("value", e.Key)),
                        new XElement("message", new XAttribute("value", e.Message))), XmlCommands.Contains(command) ? 200 : e.Status);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    SendXml(context.Response, Answer("ERROR", new XElement("key", new XAttribute("value", "ServerError")),
                        new XElement("message", new XAttribute("value", e.Message))), XmlCommands.Contains(command) ? 200 : 500);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("FileServer: " + command + ": " + e);
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }

        // Logon?User=..&Pwd=<hex of the password's UTF-8 bytes>&ImplId=rft|dect
        private XDocument Logon(NameValueCollection query)
        {
            string implId = query["ImplId"], user = query["User"], pwd = query["Pwd"];
            if (implId != "rft" && implId != "dect")
                throw new ServerError("BadRequest", "ImplId must be rft or dect.", 400);
            if (user == null || pwd == null)
                throw new ServerError("BadRequest", "Logon needs User and Pwd.", 400);
            string password = Uncrypt(pwd);
            if (password == null || !Users().TryGetValue(user, out string expected) || expected != password)
                throw new ServerError("LogonRefused", "Wrong user name or password for " + user + ".", 403);
            if (implId == "dect")
                new FileTree(folder, true).Declarations();
            string id = Guid.NewGuid().ToString("N");
            sessions[id] = new Session(user, implId);
            return Answer("OK", new XElement("sessionID", new XAttribute("value", id)), new XElement("logon", new XAttribute("value", "0")));
        }

        // Logout?SessionID=..
        private XDocument Logout(NameValueCollection query)
        {
            Require(query);
            sessions.TryRemove(query["SessionID"], out _);
            return Answer("OK", new XElement("logout", new XAttribute("value", "0")));
        }

        // GetChildren?SessionID=..[&Path=..][&Level=n][&Criteria=pattern&Type=n][&Max=n][&Mask=..][&Sort=..]
        private XDocument GetChildren(NameValueCollection query)
        {
            Session session = Require(query);
            FileTree tree = Tree(query);
            string path = query["Path"];
            List<FileTree.Entry> start;
            if (path == null || path == "root" || FileTree.Normalize(path) == "/")
                start = tree.Top();
            else
            {
                FileTree.Entry folderEntry = Find(tree, path);
                if (!folderEntry.IsFolder)
                    throw new ServerError("NotAFolder", path + " is not a folder.", 404);
                start = tree.Children(folderEntry);
            }
            string criteria = query["Criteria"];
            int type = Number(query, "Type", -1);
            Func<FileTree.Entry, bool> match = criteria == null ? (e => true)
                : (e => tree.NameMatches(e.Name, criteria) && TypeMatches(session.ImplId, type, e));
            return PathList(tree.Walk(start, Number(query, "Level", 0), match, Number(query, "Max", -1)), session);
        }

        // GetProperties?SessionID=..&Path=..[&Mask=..]
        private XDocument GetProperties(NameValueCollection query)
        {
            Session session = Require(query);
            if (query["Path"] == null)
                throw new ServerError("BadRequest", "GetProperties needs Path.", 400);
            return PathList(new List<FileTree.Entry> { Find(Tree(query), query["Path"]) }, session);
        }

        /// <summary>The file a Download or GetPreview names (SessionID, Path).</summary>
        private FileTree.Entry FileAt(NameValueCollection query)
        {
            FileTree.Entry entry = Find(Tree(query), query["Path"]);
            if (entry.IsFolder)
                throw new ServerError("NotAFile", query["Path"] + " is a folder.", 404);
            return entry;
        }

        /// <summary>An image is its own preview; another file's preview is the image of the same name beside it.</summary>
        private static string Preview(FileTree.Entry file)
        {
            if (PreviewExtensions.Contains(Path.GetExtension(file.FullPath), StringComparer.OrdinalIgnoreCase))
                return file.FullPath;
            foreach (string extension in PreviewExtensions)
            {
                string image = Path.ChangeExtension(file.FullPath, extension);
                if (File.Exists(image))
                    return image;
            }
            throw new ServerError("NoPreview", "No preview image for " + file.Path + ".", 404);
        }

        /// <summary>rft: Type 1 folders, 2 files, 16 projects (none here); dect: Type 1 files, 2 folders, -2 the declared entries; other values: all.</summary>
        private static bool TypeMatches(string implId, int type, FileTree.Entry entry)
        {
            if (implId == "rft")
                return type == 1 ? entry.IsFolder : type == 2 ? !entry.IsFolder : type != 16;
            return type == 1 ? !entry.IsFolder : type == 2 ? entry.IsFolder : type == -2 ? entry.Declared : true;
        }

        private Session Require(NameValueCollection query)
        {
            string id = query["SessionID"];
            if (id == null || !sessions.TryGetValue(id, out Session session))
                throw new ServerError("BadSession", "No session " + id + "; log on first.", 403);
            return session;
        }

        private FileTree Tree(NameValueCollection query)
        {
            return new FileTree(folder, Require(query).ImplId == "dect");
        }

        private static FileTree.Entry Find(FileTree tree, string path)
        {
            FileTree.Entry entry = tree.Find(path);
            if (entry == null)
                throw new ServerError("UnknownPath", "No file or folder " + path + ".", 404);
            return entry;
        }

        private static int Number(NameValueCollection query, string name, int defaultValue)
        {
            string value = query[name];
            if (value == null)
                return defaultValue;
            if (!int.TryParse(value, out int number))
                throw new ServerError("BadRequest", name + " must be a number.", 400);
            return number;
        }

        /// <summary>The users file: one "user=password" a line; blank lines and lines starting with '#' are skipped.</summary>
        private Dictionary<string, string> Users()
        {
            var users = new Dictionary<string, string>();
            foreach (string raw in File.ReadAllLines(usersFile))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length > 0 && !line.StartsWith('#') && eq > 0)
                    users[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return users;
        }

        /// <summary>The password encoding of this protocol (029's CryptBlackBox): the hex digits of its UTF-8 bytes. Null if not that form.</summary>
        public static string Uncrypt(string crypted)
        {
            try { return new UTF8Encoding(false, true).GetString(Convert.FromHexString(crypted)); }
            catch (FormatException) { return null; }
            catch (ArgumentException) { return null; }
        }

        /// <summary>
        /// &lt;response version="1"&gt;&lt;type value="OK"/&gt;&lt;pathlist&gt; with a &lt;path&gt; per entry: type 0 a file
        /// (dir, name, datem, sizeo), 1 a folder (dir, name, datem), 3 a declared folder of dect (dln, name, datem).
        /// An entry's id, which Path takes, is dir (or dln) + name.
        /// </summary>
        private static XDocument PathList(List<FileTree.Entry> entries, Session session)
        {
            var list = new XElement("pathlist");
            foreach (FileTree.Entry entry in entries)
            {
                bool declaredFolder = session.ImplId == "dect" && entry.Declared && entry.IsFolder;
                var path = new XElement("path", new XAttribute("type", declaredFolder ? 3 : entry.IsFolder ? 1 : 0),
                    new XAttribute(declaredFolder ? "dln" : "dir", entry.Dir), new XAttribute("name", entry.Name),
                    new XAttribute("datem", File.GetLastWriteTime(entry.FullPath).ToString("yyyyMMdd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
                if (!entry.IsFolder)
                    path.Add(new XAttribute("sizeo", new FileInfo(entry.FullPath).Length));
                list.Add(path);
            }
            return Answer("OK", list);
        }

        /// <summary>&lt;response version="1"&gt; whose first child is &lt;type value="OK|ERROR"/&gt;, then the given elements.</summary>
        private static XDocument Answer(string type, params XElement[] elements)
        {
            var response = new XElement("response", new XAttribute("version", 1), new XElement("type", new XAttribute("value", type)));
            response.Add(elements);
            return new XDocument(new XDeclaration("1.0", "utf-8", null), response);
        }

        private static void SendXml(HttpListenerResponse response, XDocument document, int status)
        {
            var buffer = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                document.Save(writer);
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            Send(response, buffer.ToArray());
        }

        private static void SendFile(HttpListenerResponse response, string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            response.ContentType = ContentTypes.TryGetValue(Path.GetExtension(file), out string type) ? type : "application/octet-stream";
            Send(response, bytes);
        }

        private static void Send(HttpListenerResponse response, byte[] bytes)
        {
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        /// <summary>FileServer &lt;port&gt; &lt;folder&gt; &lt;users file&gt;: serves until Ctrl+C or the process is ended.</summary>
        public static int Main(string[] args)
        {
            if (args.Length != 3 || !int.TryParse(args[0], out int port) || !Directory.Exists(args[1]) || !File.Exists(args[2]))
            {
                Console.Error.WriteLine("usage: FileServer <port> <folder> <users file>   (the folder must exist; the users file holds user=password lines;");
                Console.Error.WriteLine("       ImplId=dect serves the paths that <folder>/" + FileTree.DeclarationFileName + " names, one a line)");
                return 2;
            }
            using var server = new FileServer(port, args[1], args[2]);
            Console.WriteLine("FileServer: " + server.BaseUrl + "/ serving " + server.folder + ", users from " + server.usersFile);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            return 0;
        }
    }
}
