// Stand-in of the SMTP mail server that the workspace's notification mails (part 005,
// ENOVMailLauncher) are sent to, which can't be had: an SMTP receiver on 127.0.0.1 (HELO/EHLO,
// MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT) that keeps each mail it receives as a file
// <n>.eml in its folder: the envelope (X-Mail-From, X-Rcpt-To lines) then the message as sent,
// dot-stuffing undone. It delivers nothing further.
// Start: MailServer <port> <folder>   (port 0: a free port, printed at start).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Mails.Server
{
    public sealed class MailServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly string folder;
        private int count;

        /// <summary>The port it listens on, 127.0.0.1 only.</summary>
        public readonly int Port;

        public MailServer(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            count = Directory.GetFiles(folder, "*.eml").Length;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint) listener.LocalEndpoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Talk(client)) { IsBackground = true }.Start();
            }
        }

        private void Talk(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, new UTF8Encoding(false)))
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 127.0.0.1 mail stand-in ready");
                string from = null;
                var recipients = new StringBuilder();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
                    if (verb == "HELO")
                        writer.WriteLine("250 127.0.0.1");
                    else if (verb == "EHLO")
                        writer.WriteLine("250 127.0.0.1");
                    else if (line.StartsWith("MAIL FROM:", StringComparison.OrdinalIgnoreCase))
                    {
                        from = Address(line.Substring(10));
                        recipients.Clear();
                        writer.WriteLine("250 OK");
                    }
                    else if (line.StartsWith("RCPT TO:", StringComparison.OrdinalIgnoreCase))
                    {
                        if (from == null) { writer.WriteLine("503 MAIL FROM first"); continue; }
                        // Any address is taken as a recipient and nothing is checked against
                        // existing mailboxes, whereas a real SMTP server may refuse an unknown one
                        // with a 550 reply.
                        recipients.Append("X-Rcpt-To: ").Append(Address(line.Substring(8))).Append("\r\n");
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "DATA")
                    {
                        if (from == null || recipients.Length == 0) { writer.WriteLine("503 no recipient"); continue; }
                        writer.WriteLine("354 end with <CRLF>.<CRLF>");
                        var message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        int n = Interlocked.Increment(ref count);
                        File.WriteAllText(Path.Combine(folder, n + ".eml"), "X-Mail-From: " + from + "\r\n" + recipients + message, new UTF8Encoding(false));
                        Console.WriteLine("mail " + n + " from " + from);
                        writer.WriteLine("250 OK kept as " + n + ".eml");
                        from = null;
                        recipients.Clear();
                    }
                    else if (verb == "RSET")
                    {
                        from = null;
                        recipients.Clear();
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "NOOP")
                        writer.WriteLine("250 OK");
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else
                        writer.WriteLine("502 command not implemented");
                }
            }
        }

        private static string Address(string text)
        {
            text = text.Trim();
            int space = text.IndexOf(' ');
            if (space > 0) text = text.Substring(0, space);
            return text.Trim('<', '>');
        }

        public void Dispose()
        {
            listener.Stop();
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: MailServer <port> <folder>");
                return 2;
            }
            using var server = new MailServer(int.Parse(args[0]), args[1]);
            Console.WriteLine("Mail server on 127.0.0.1:" + server.Port + ", mails kept in " + Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
