// Stand-in of the JalvoVan PDM server: the file upload service. Reads the multipart/form-data post
// of part 019's FileUploader (the file in the part named "thefile"), keeps the file in a folder under
// an id made from its content, and answers the id on one line of XML.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JalvoVan.Server
{
    public sealed class UploadStore
    {
        private readonly string folder;

        public UploadStore(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        /// <summary>The id of the stored file; a failure is answered as a SOAP fault with status 200, which the client reads.</summary>
        public SoapAnswer Upload(string contentType, byte[] body)
        {
            try
            {
                string boundary = Boundary(contentType);
                (string name, byte[] content) = FilePart(body, boundary);
                string id = "JVF-" + Convert.ToHexString(SHA256.HashData(content)).Substring(0, 16);
                File.WriteAllBytes(Path.Combine(folder, id), content);
                File.WriteAllText(Path.Combine(folder, id + ".name"), name ?? "");
                return new SoapAnswer(200, SoapMessages.TextResponse("Upload", id));
            }
            catch (SoapFaultException e)
            {
                return SoapAnswer.Fault(200, e.Code, e.Message, e.Detail);
            }
        }

        /// <summary>The text (UTF-8) of an uploaded file.</summary>
        public string ReadText(string id)
        {
            string path = Path.Combine(folder, Path.GetFileName(id ?? ""));
            if (id == null || id.Length == 0 || !File.Exists(path))
                throw new Jint.Runtime.JavaScriptException("No uploaded file '" + id + "'.");
            return File.ReadAllText(path, Encoding.UTF8);
        }

        private static string Boundary(string contentType)
        {
            if (contentType != null && contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
                foreach (string p in contentType.Split(';'))
                {
                    string part = p.Trim();
                    if (part.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
                        return part.Substring("boundary=".Length).Trim('"');
                }
            throw new SoapFaultException(SoapMessages.FaultClient, "The upload is not multipart/form-data with a boundary.");
        }

        /// <summary>
        /// The file name and bytes of the part named "thefile". Lines may end in CRLF or LF alone;
        /// the bytes end before the line break that precedes the next boundary.
        /// </summary>
        private static (string, byte[]) FilePart(byte[] body, string boundary)
        {
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            int at = IndexOf(body, delimiter, 0);
            while (at >= 0)
            {
                int pos = at + delimiter.Length;
                if (pos + 1 < body.Length && body[pos] == '-' && body[pos + 1] == '-') break;
                pos = LineEnd(body, pos);
                string disposition = null;
                while (true)
                {
                    int end = Array.IndexOf(body, (byte)'\n', pos);
                    if (end < 0) throw new SoapFaultException(SoapMessages.FaultClient, "The upload's part headers have no end.");
                    string line = Encoding.UTF8.GetString(body, pos, end - pos).TrimEnd('\r');
                    pos = end + 1;
                    if (line.Length == 0) break;
                    if (line.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase)) disposition = line;
                }
                int next = IndexOf(body, delimiter, pos);
                if (next < 0) throw new SoapFaultException(SoapMessages.FaultClient, "The upload's last part has no closing boundary.");
                if (disposition != null && Attribute(disposition, "name") == "thefile")
                {
                    int stop = next;
                    if (stop > pos && body[stop - 1] == '\n') stop--;
                    if (stop > pos && body[stop - 1] == '\r') stop--;
                    byte[] content = new byte[stop - pos];
                    Array.Copy(body, pos, content, 0, content.Length);
                    return (Attribute(disposition, "filename"), content);
                }
                at = next;
            }
            throw new SoapFaultException(SoapMessages.FaultClient, "The upload holds no part named \"thefile\".");
        }

        private static int LineEnd(byte[] body, int pos)
        {
            int end = Array.IndexOf(body, (byte)'\n', pos);
            return end < 0 ? body.Length : end + 1;
        }

        private static string Attribute(string header, string name)
        {
            foreach (string p in header.Split(';'))
            {
                string part = p.Trim();
                if (part.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(name.Length + 1).Trim('"');
            }
            return null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
