/*
 * Delivers mail by looking up MX records for the recipient's domain and handing the message to
 * each exchange over SMTP, on the configured port, until one accepts it. Every public SendMail and
 * Send overload funnels into Send(MailMessage, Attachment[]). That method calls GetHostName, runs
 * a DnsClient MX query, sorts the answers with MxRecord.CompareTo and loops over them. The only
 * stored state is the port given to the constructor. DNS errors reported by the client are written
 * to the console.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Net.NetworkInformation;

public sealed class MailRelay
{
    #region Class Variables

    private int m_port = 0;

    #endregion

    #region Constructor

    public MailRelay(int port)
    {
        m_port = port;
    }

    #endregion

    #region Methods

    private string GetHostName(string emailAddress)
    {
        string[] nodes = emailAddress.Split('@');

        if (nodes.Length > 1)
        {
            return nodes[1];
        }
        else
        {
            throw new ArgumentException("E-mail adress is incoreect.");
        }
    }

    private bool ExchangeHelo(IPAddress hostIP, int timeout)
    {
        Ping pingSender = new System.Net.NetworkInformation.Ping();
        PingReply reply = pingSender.Send(hostIP, timeout);

        // Any status other than Success, such as TimedOut, yields false.
        if (reply.Status == IPStatus.Success)
        {
            return true;
        }
        else
            return false;

    }

    private bool ExchangeHelo(IPAddress hostIP, int TCPPort, int waitPeriod)
    {

        IPEndPoint TCPEndPoint = new IPEndPoint(hostIP, TCPPort);
        Socket s = new Socket(
            TCPEndPoint.AddressFamily,
            SocketType.Stream,
            ProtocolType.Tcp);
        try
        {
            IAsyncResult result = s.BeginConnect(hostIP, TCPPort, null, null);

            // True only if the connect attempt signals completion within waitPeriod milliseconds.
            // Exceptions give false, and the finally block closes the socket in every case.
            return result.AsyncWaitHandle.WaitOne(waitPeriod, true);
        }
        catch (Exception) { return false; }
        finally { s.Close(); }
    }

    public bool SendMail(string destination, string source, string subject, string body)
    {
        return this.Send(new MailMessage(source, destination, subject, body));
    }

    public bool SendMail(string destination, string source, string subject, string body, Attachment[] attachments)
    {
        MailMessage msg = new MailMessage(source, destination, subject, body);

        foreach (Attachment att in attachments)
            msg.Attachments.Add(att);

        return Send(msg);
    }

    public bool Send(MailMessage msg)
    {

        // An empty array adds nothing, so attachments already on msg are kept as they are.
        return Send(msg, new Attachment[0]);

    }

    /// <summary>
    /// Appends atts to the message, then tries each MX answer by ascending preference. The
    /// first host that accepts the message ends the loop with true. Any exception moves on to the
    /// next host, and false means no host accepted it.
    /// </summary>
    public bool Send(MailMessage msg, Attachment[] atts)
    {
        foreach (Attachment att in atts)
            msg.Attachments.Add(att);

        DnsClient res = new DnsClient();
        res.AddResponseHandler(new DnsClient.DnsResponseHandler(res_OnException));
        DnsResult entries = res.Query(
            GetHostName(msg.To.ToString()),
            QueryType.MX,
            QueryClass.ANY);

        PacketRecord[] answers = entries.GetAnswers();
        // Sorting puts the lowest Preference first, so answers at 20 and 10 are tried 10 first,
        // then 20.
        Array.Sort(answers);
        foreach (MxRecord en in answers)
        {


            // Trailing dots are stripped, so "mx.example.org." becomes "mx.example.org".
            string server = en.Exchange.TrimEnd(new char[] { '.' });

            try
            {
                using (SmtpClient client = new SmtpClient(server, m_port))
                {
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.Send(msg);
                }
                return true;
            }
            catch (SmtpException)
            {
                continue;
            }
            catch (Exception)
            {
                continue;
            }


        }
        return false;


    }

    private void res_OnException(object sender, DnsClient.DnsEventArgs e)
    {
        Console.WriteLine(e.Exception);
    }

    #endregion
}
