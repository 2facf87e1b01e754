using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The DNS record types the client asks for and reads.
/// </summary>
public enum QueryType : ushort
{
    A = 1,
    NS = 2,
    CNAME = 5,
    NULL = 10,
    PTR = 12,
    MINFO = 14,
    MX = 15,
    TXT = 16,
    AAAA = 28,
    NAPTR = 35,
    OPT = 41
}

/// <summary>
/// The DNS classes of a question.
/// </summary>
public enum QueryClass : ushort
{
    IN = 1,
    CH = 3,
    HS = 4,
    ANY = 255
}

/// <summary>
/// A small DNS resolver client. It sends one question over UDP to a name server and reads the
/// answer records. The server is the machine's configured one (the first DNS address of the
/// network interfaces, from /etc/resolv.conf on Linux); the environment variable DNS_SERVER
/// ("address" or "address:port") points it at another one, e.g. a test server on 127.0.0.1.
/// </summary>
public sealed class DnsClient
{
    #region Delegates and Event Arguments

    public delegate void DnsResponseHandler(object sender, DnsEventArgs e);

    /// <summary>
    /// Carries the exception of a failed query to the response handlers.
    /// </summary>
    public sealed class DnsEventArgs : EventArgs
    {
        public Exception Exception;

        public DnsEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }

    #endregion

    #region Class Variables

    private const int DnsPort = 53;
    private const int ReceiveTimeout = 5000;

    private IPEndPoint m_server;
    private DnsResponseHandler m_handlers;

    #endregion

    #region Constructor

    public DnsClient()
    {
        m_server = FindServer();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a handler that is called with the exception when a query fails.
    /// </summary>
    public void AddResponseHandler(DnsResponseHandler handler)
    {
        m_handlers += handler;
    }

    /// <summary>
    /// Asks the server for the records of the given type and class of a name. A failed query
    /// (no server, timeout, bad answer) is passed to the handlers and gives a result without
    /// answers.
    /// </summary>
    public DnsResult Query(string name, QueryType type, QueryClass queryClass)
    {
        try
        {
            UInt16 id = (UInt16)new Random().Next(0x10000);
            byte[] request = BuildQuestion(id, name, type, queryClass);

            using (UdpClient udp = new UdpClient(m_server.AddressFamily))
            {
                udp.Client.ReceiveTimeout = ReceiveTimeout;
                udp.Send(request, request.Length, m_server);

                IPEndPoint from = null;
                byte[] response = udp.Receive(ref from);

                if (response.Length < 12 || (response[0] << 8 | response[1]) != id)
                    throw new FormatException("DNS answer does not match the question.");

                return new DnsResult(response);
            }
        }
        catch (Exception ex)
        {
            if (m_handlers != null)
                m_handlers(this, new DnsEventArgs(ex));

            return new DnsResult();
        }
    }

    /// <summary>
    /// Builds a query packet: the 12-byte header (recursion desired, one question) and the
    /// question (the name as length-prefixed labels ending in a zero byte, type, class).
    /// </summary>
    private static byte[] BuildQuestion(UInt16 id, string name, QueryType type, QueryClass queryClass)
    {
        List<byte> packet = new List<byte>();
        packet.AddRange(new byte[] { (byte)(id >> 8), (byte)id, 0x01, 0x00, 0, 1, 0, 0, 0, 0, 0, 0 });

        foreach (string label in name.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
        {
            byte[] text = Encoding.ASCII.GetBytes(label);
            packet.Add((byte)text.Length);
            packet.AddRange(text);
        }
        packet.Add(0);

        packet.AddRange(new byte[] { (byte)((ushort)type >> 8), (byte)type, (byte)((ushort)queryClass >> 8), (byte)queryClass });
        return packet.ToArray();
    }

    /// <summary>
    /// The server from DNS_SERVER, else the first configured DNS address of the machine.
    /// </summary>
    private static IPEndPoint FindServer()
    {
        string setting = Environment.GetEnvironmentVariable("DNS_SERVER");
        if (!string.IsNullOrEmpty(setting))
        {
            string[] parts = setting.Split(':');
            return new IPEndPoint(IPAddress.Parse(parts[0]), parts.Length > 1 ? int.Parse(parts[1]) : DnsPort);
        }

        foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            foreach (IPAddress address in nic.GetIPProperties().DnsAddresses)
                return new IPEndPoint(address, DnsPort);
        }

        return new IPEndPoint(IPAddress.Loopback, DnsPort);
    }

    #endregion
}

/// <summary>
/// The answer records of a DNS response.
/// </summary>
public sealed class DnsResult
{
    #region Class Variables

    private List<PacketRecord> m_answers = new List<PacketRecord>();

    #endregion

    #region Constructors

    /// <summary>
    /// A result without answers.
    /// </summary>
    public DnsResult()
    {
    }

    /// <summary>
    /// Reads the response: the header counts, the questions (skipped), then the answer records.
    /// </summary>
    public DnsResult(byte[] response)
    {
        PacketReader reader = new PacketReader(response);
        reader.ReadBytes(4);
        int questions = reader.ReadUInt16();
        int answers = reader.ReadUInt16();
        reader.ReadBytes(4);

        for (int i = 0; i < questions; i++)
        {
            reader.ReadString();
            reader.ReadBytes(4);
        }

        for (int i = 0; i < answers; i++)
            m_answers.Add(ReadRecord(reader));
    }

    #endregion

    #region Methods

    public PacketRecord[] GetAnswers()
    {
        return m_answers.ToArray();
    }

    /// <summary>
    /// Reads one resource record (NAME, TYPE, CLASS, TTL, RDLENGTH, RDATA) and leaves the reader
    /// at the end of its data. The record classes read the data from just after RDLENGTH, and
    /// the payload ones find its length at -2; an AddressRecord reads RDLENGTH itself, so it is
    /// read with the cursor still on RDLENGTH.
    /// </summary>
    private static PacketRecord ReadRecord(PacketReader reader)
    {
        reader.ReadString();
        QueryType type = (QueryType)reader.ReadUInt16();
        reader.ReadBytes(6);

        int end = reader.Position + 2 + reader.ReadUInt16At(0);
        PacketRecord record;

        if (type == QueryType.A || type == QueryType.AAAA)
        {
            record = new AddressRecord(reader);
        }
        else
        {
            reader.ReadUInt16();
            switch (type)
            {
                case QueryType.NS: record = new NameRecord(reader); break;
                case QueryType.CNAME: record = new HostRecord(reader); break;
                case QueryType.PTR: record = new LabelRecord(reader); break;
                case QueryType.MINFO: record = new KeyValueRecord(reader); break;
                case QueryType.MX: record = new MxRecord(reader); break;
                case QueryType.TXT: record = new AliasRecord(reader); break;
                case QueryType.NULL: record = new RawDataRecord(reader); break;
                case QueryType.NAPTR: record = new SrvRecord(reader); break;
                case QueryType.OPT: record = new OptionRecord(reader); break;
                default: record = new UnknownRecord(reader); break;
            }
        }

        reader.Position = end;
        return record;
    }

    #endregion
}
