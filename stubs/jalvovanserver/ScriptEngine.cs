// Stand-in of the JalvoVan PDM server: the "SmartESEngine" object of the embedded scripts service.
// CreateContext opens a context for a connection string, Execute runs a script in a context's own
// JavaScript engine (Jint) with the call's parameters as variables and the server's Context object
// (PdmSession.cs), ReleaseContext closes it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace JalvoVan.Server
{
    public sealed class ScriptEngine
    {
        public const string ObjectName = "SmartESEngine";

        private sealed class Context
        {
            public readonly Dictionary<string, string> Connection;
            public readonly Jint.Engine Engine;
            public readonly SmSession Session;
            public Context(Dictionary<string, string> connection, Jint.Engine engine, SmSession session) { Connection = connection; Engine = engine; Session = session; }
        }

        private readonly ConcurrentDictionary<string, Context> contexts = new ConcurrentDictionary<string, Context>();
        private readonly UploadStore uploads;
        private readonly PdmData data;
        private readonly Downloads downloads;
        private int lastContext;

        public ScriptEngine(UploadStore uploads, PdmData data, Downloads downloads) { this.uploads = uploads; this.data = data; this.downloads = downloads; }

        /// <summary>Answers one SOAP call; a failure is answered as a SOAP fault with status 500.</summary>
        public SoapAnswer Call(string soapAction, byte[] body)
        {
            try
            {
                SoapCall call = SoapMessages.Read(body);
                string action = (soapAction ?? "").Trim('"', ' ');
                if (action.Length > 0 && !action.StartsWith(ObjectName + "#", StringComparison.Ordinal)
                    && !action.StartsWith(SoapMessages.NsEmbeddedScripts, StringComparison.Ordinal))
                    throw new SoapFaultException(SoapMessages.FaultClient, "Unknown object '" + action + "'; this service serves " + ObjectName + ".");
                if (call.Namespace != SoapMessages.NsEmbeddedScripts)
                    throw new SoapFaultException(SoapMessages.FaultClient, "Unknown namespace '" + call.Namespace + "' of " + call.Method + ".");
                object result = call.Method switch
                {
                    "CreateContext" => CreateContext(Text(call, "ConnectionString")),
                    "Execute" => Execute(Find(call), Text(call, "ScriptLanguage"), Text(call, "Script"), call.Params.GetValueOrDefault("Params")),
                    "ReleaseContext" => ReleaseContext(Text(call, "ContextHandle")),
                    _ => throw new SoapFaultException(SoapMessages.FaultClient, ObjectName + " has no method " + call.Method + "."),
                };
                return new SoapAnswer(200, SoapMessages.Response(call.Method, result));
            }
            catch (SoapFaultException e)
            {
                return SoapAnswer.Fault(500, e.Code, e.Message, e.Detail);
            }
        }

        private static string Text(SoapCall call, string name)
        {
            if (!call.Params.TryGetValue(name, out object value) || value == null)
                throw new SoapFaultException(SoapMessages.FaultClient, call.Method + " needs the parameter " + name + ".");
            return value.ToString();
        }

        /// <summary>
        /// "Protocol=JalvoVan;Username=u;UserPassword=p;DatabaseName=d": the protocol and a user name are needed. A value
        /// in double quotes (its '"' doubled) may hold ';'.
        /// </summary>
        private string CreateContext(string connectionString)
        {
            var connection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match match in Regex.Matches(connectionString, "(?:[^;\"]|\"(?:[^\"]|\"\")*\"|\")+"))
            {
                string part = match.Value;
                int eq = part.IndexOf('=');
                if (eq <= 0)
                    throw new SoapFaultException(SoapMessages.FaultClient, "Malformed connection string part '" + part + "'.");
                string value = part.Substring(eq + 1);
                connection[part.Substring(0, eq).Trim()] = value.Length > 1 && value.StartsWith('"') && value.EndsWith('"') ? value[1..^1].Replace("\"\"", "\"") : value;
            }
            if (!"JalvoVan".Equals(connection.GetValueOrDefault("Protocol"), StringComparison.OrdinalIgnoreCase))
                throw new SoapFaultException(SoapMessages.FaultClient, "The connection string names no JalvoVan protocol.");
            if (string.IsNullOrEmpty(connection.GetValueOrDefault("Username")))
                throw new SoapFaultException(SoapMessages.FaultClient, "The connection string names no user.");

            var engine = new Jint.Engine(options => Jint.OptionsExtensions.CatchClrExceptions(Jint.ConstraintsOptionsExtensions.TimeoutInterval(options, TimeSpan.FromSeconds(30))));
            var session = new Dictionary<string, object>();
            foreach (var entry in connection)
                if (!entry.Key.Equals("UserPassword", StringComparison.OrdinalIgnoreCase))
                    session[entry.Key] = entry.Value;
            engine.SetValue("session", session);
            engine.SetValue("readFile", new Func<string, string>(id => uploads.ReadText(id)));
            string handle = "JVCTX-" + Interlocked.Increment(ref lastContext) + "-" + connection["Username"];
            contexts[handle] = new Context(connection, engine, new SmSession(data, downloads));
            return handle;
        }

        private Context Find(SoapCall call)
        {
            string handle = Text(call, "ContextHandle");
            if (!contexts.TryGetValue(handle, out Context context))
                throw new SoapFaultException(SoapMessages.FaultClient, "Unknown context handle '" + handle + "'.");
            return context;
        }

        /// <summary>
        /// Runs the script; each parameter is a variable of its name, Context the server's object; the result is what
        /// the script set as Context.Result, else the value of its last statement.
        /// </summary>
        private object Execute(Context context, string language, string script, object parameters)
        {
            string lang = language.Trim().ToLowerInvariant();
            if (lang != "javascript" && lang != "jscript" && lang != "ecmascript" && lang != "js")
                throw new SoapFaultException(SoapMessages.FaultClient, "Unsupported script language '" + language + "'.");
            lock (context)
            {
                if (parameters is List<KeyValuePair<string, object>> list)
                    foreach (var p in list)
                        context.Engine.SetValue(p.Key, p.Value is FileReference f ? f.Id : p.Value);
                try
                {
                    var scriptContext = new ScriptContext(context.Session);
                    context.Engine.SetValue("Context", scriptContext);
                    object last = context.Engine.Evaluate(PropertyAssignments(script)).ToObject();
                    return scriptContext.HasResult ? scriptContext.Result : last;
                }
                catch (Jint.Runtime.JavaScriptException e)
                {
                    throw new SoapFaultException(SoapMessages.FaultServer, e.Message, "line " + e.Location.Start.Line + ", column " + e.Location.Start.Column);
                }
                catch (Exception e) when (e is Jint.JintException || e.GetType().Name.Contains("ParseError"))
                {
                    throw new SoapFaultException(SoapMessages.FaultServer, e.Message);
                }
            }
        }

        private static readonly Regex ValueAssignment = new Regex(@"\.Value\(([^()]*)\)\s*=(?!=)");

        /// <summary>
        /// JScript lets a script assign to a property with arguments ("list.Value('Name', record) = v;"), which
        /// JavaScript does not: each such assignment becomes the call "list.SetValue('Name', record, v);".
        /// </summary>
        private static string PropertyAssignments(string script)
        {
            for (Match m = ValueAssignment.Match(script); m.Success; m = ValueAssignment.Match(script, m.Index + 1))
            {
                int end = script.IndexOfAny(new[] { ';', '\n' }, m.Index + m.Length);
                if (end < 0) end = script.Length;
                script = script.Substring(0, m.Index) + ".SetValue(" + m.Groups[1].Value + ", " + script.Substring(m.Index + m.Length, end - m.Index - m.Length).Trim() + ")" + script.Substring(end);
            }
            return script;
        }

        private bool ReleaseContext(string handle)
        {
            if (!contexts.TryRemove(handle, out _))
                throw new SoapFaultException(SoapMessages.FaultClient, "Unknown context handle '" + handle + "'.");
            return true;
        }
    }
}
