// Stand-in for the recipient domain's DNS server that MailRelay (through DnsClient) asks for MX
// records: a UDP server on 127.0.0.1 that answers MX questions of class IN or ANY from the
// records it was given, and answers other names with "no such name".
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailServers
{
    public sealed class DnsServer : IDisposable
    {
        private readonly UdpClient udp;
        private readonly Dictionary<string, List<KeyValuePair<ushort, string>>> mx =
            new Dictionary<string, List<KeyValuePair<ushort, string>>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Starts the server on 127.0.0.1 and the given port (0: any free port).</summary>
        public DnsServer(int port = 0)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)udp.Client.LocalEndPoint).Port; } }

        /// <summary>Adds an MX record of a domain; the answers keep the order they were added in.</summary>
        public void AddMx(string domain, ushort preference, string exchange)
        {
            lock (mx)
            {
                if (!mx.ContainsKey(domain.TrimEnd('.')))
                    mx[domain.TrimEnd('.')] = new List<KeyValuePair<ushort, string>>();
                mx[domain.TrimEnd('.')].Add(new KeyValuePair<ushort, string>(preference, exchange));
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    IPEndPoint client = null;
                    byte[] question = udp.Receive(ref client);
                    byte[] answer = Answer(question);
                    if (answer != null)
                        udp.Send(answer, answer.Length, client);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>Builds the response to one question packet, or null for a packet too short to answer.</summary>
        private byte[] Answer(byte[] q)
        {
            if (q.Length < 17)
                return null;

            // The question name: labels from offset 12 up to the zero byte.
            int at = 12;
            StringBuilder name = new StringBuilder();
            while (q[at] != 0)
            {
                name.Append(Encoding.ASCII.GetString(q, at + 1, q[at])).Append('.');
                at += q[at] + 1;
            }
            int type = q[at + 1] << 8 | q[at + 2];
            int qclass = q[at + 3] << 8 | q[at + 4];
            int questionEnd = at + 5;

            List<KeyValuePair<ushort, string>> records = null;
            bool known;
            lock (mx)
            {
                known = mx.TryGetValue(name.ToString().TrimEnd('.'), out records);
                records = known && type == 15 && (qclass == 1 || qclass == 255)
                    ? new List<KeyValuePair<ushort, string>>(records) : new List<KeyValuePair<ushort, string>>();
            }

            List<byte> r = new List<byte>();
            // Header: same id, response + recursion desired/available, rcode 3 (no such name) for unknown names.
            r.AddRange(new byte[] { q[0], q[1], 0x81, (byte)(known ? 0x80 : 0x83), 0, 1, 0, (byte)records.Count, 0, 0, 0, 0 });
            for (int i = 12; i < questionEnd; i++)
                r.Add(q[i]);

            foreach (KeyValuePair<ushort, string> record in records)
            {
                byte[] exchange = EncodeName(record.Value);
                // Name: pointer to the question name at offset 12; type MX, class IN, TTL 300.
                r.AddRange(new byte[] { 0xC0, 12, 0, 15, 0, 1, 0, 0, 1, 44 });
                int length = 2 + exchange.Length;
                r.AddRange(new byte[] { (byte)(length >> 8), (byte)length, (byte)(record.Key >> 8), (byte)record.Key });
                r.AddRange(exchange);
            }
            return r.ToArray();
        }

        private static byte[] EncodeName(string name)
        {
            List<byte> bytes = new List<byte>();
            foreach (string label in name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                bytes.Add((byte)label.Length);
                bytes.AddRange(Encoding.ASCII.GetBytes(label));
            }
            bytes.Add(0);
            return bytes.ToArray();
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
