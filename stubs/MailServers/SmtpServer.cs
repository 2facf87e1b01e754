// Stand-in for the mail host of the recipient domain that MailRelay delivers to: a plain SMTP
// server on 127.0.0.1 (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; no TLS, no AUTH)
// that accepts every message and keeps it in Messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailServers
{
    /// <summary>One message as the server received it.</summary>
    public sealed class SmtpMessage
    {
        public string From;
        public List<string> To = new List<string>();
        public string Data;
    }

    public sealed class SmtpServer : IDisposable
    {
        private readonly TcpListener listener;

        /// <summary>The messages received so far.</summary>
        public readonly List<SmtpMessage> Messages = new List<SmtpMessage>();

        /// <summary>Starts the server on 127.0.0.1 and the given port (0: any free port).</summary>
        public SmtpServer(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 127.0.0.1 SMTP ready");
                SmtpMessage message = new SmtpMessage();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (command == "HELO" || command == "EHLO")
                        writer.WriteLine("250 127.0.0.1");
                    else if (command == "MAIL")
                    {
                        // Only MAIL starts a new message here: RSET answers 250 but keeps sender
                        // and recipients, the end of DATA leaves them on the message just kept,
                        // and RCPT or DATA before any MAIL are accepted, whereas an SMTP server
                        // clears its state on RSET and after DATA and refuses those commands out
                        // of order.
                        message = new SmtpMessage { From = Address(line) };
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "RCPT")
                    {
                        message.To.Add(Address(line));
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                        message.Data = data.ToString();
                        lock (Messages)
                            Messages.Add(message);
                        writer.WriteLine("250 OK: kept");
                    }
                    else if (command == "RSET" || command == "NOOP")
                        writer.WriteLine("250 OK");
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        break;
                    }
                    else
                        writer.WriteLine("502 Command not implemented");
                }
            }
        }

        /// <summary>The address between the angle brackets of a MAIL FROM or RCPT TO line.</summary>
        private static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>');
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
