using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.ServiceModel.Configuration;
using System.Xml.Serialization;
using MailServers;
using TcxCreatorServiceHost;

namespace PartExample
{
    /// <summary>
    /// Runs the jobs of the 004_part library on command-line input and prints the results.
    /// </summary>
    internal static class Program
    {
        private const string Usage =
            "usage: part.example <job> <args>\n" +
            "  distance <lat0> <lon0> <lat1> <lon1>   distance (km, m), bearing and compass point\n" +
            "  gpx <file.gpx>...                      track points of GPX 1.0 / 1.1 files\n" +
            "  filter <file>                          section lists of a filter file\n" +
            "  divide <numerator> <denominator>       division, 0 for a zero denominator\n" +
            "  utc <date-time>                        the same date and time labelled UTC\n" +
            "  clone <item>...                        deep copy of a list of the items\n" +
            "  mail <to> <from> <subject> <body>      mail to the recipient domain's mail host; the\n" +
            "                                         local DNS stand-in serves example.test\n" +
            "  upload                                 TCX data to the upload service stand-in";

        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                return 2;
            }

            // Arguments are not counted per job: reading past the end of args throws
            // IndexOutOfRangeException, which the catch below turns into an error line and exit
            // code 1.
            try
            {
                switch (args[0])
                {
                    case "distance": Distance(args); break;
                    case "gpx": Gpx(args); break;
                    case "filter": Filter(args[1]); break;
                    // The quotient is printed with the invariant culture, so a fraction always
                    // shows '.' as its separator.
                    case "divide": Console.WriteLine(Division.DIVIDE(Number(args[1]), Number(args[2])).ToString(CultureInfo.InvariantCulture)); break;
                    case "utc": Utc(args[1]); break;
                    case "clone": Clone(args); break;
                    case "mail": Mail(args[1], args[2], args[3], args[4]); break;
                    case "upload": Upload(); break;
                    default: Console.WriteLine(Usage); return 2;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: {0}: {1}", ex.GetType().Name, ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// The invariant culture reads '.' as the decimal point whatever the machine's locale, so
        /// "52.5" means fifty-two and a half everywhere.
        /// </summary>
        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static void Distance(string[] args)
        {
            Trkpt2 p0 = new Trkpt2();
            p0.SET_LATITUDE(Number(args[1]));
            p0.SET_LONGITUDE(Number(args[2]));
            Trkpt2 p1 = new Trkpt2();
            p1.SET_LATITUDE(Number(args[3]));
            p1.SET_LONGITUDE(Number(args[4]));

            // The bearing is computed once and printed both in degrees and as the compass point
            // GET_DIRECTION gives for it.
            double bearing = Haversine.GET_BEARING(p0, p1);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "distance: {0:F3} km = {1:F1} m",
                Haversine.GET_DISTANCE(p0, p1, HDI_LengthUnits.km), Haversine.GET_DISTANCE(p0, p1, HDI_LengthUnits.m)));
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "bearing: {0:F2} deg {1}", bearing, bearing.GET_DIRECTION()));
        }

        private static void Gpx(string[] args)
        {
            for (int f = 1; f < args.Length; f++)
            {
                // The root element's namespace tells the GPX version.
                string text = File.ReadAllText(args[f]);
                // Any file without the GPX 1.1 namespace text is deserialized as GPX 1.0, so a
                // file whose root does not match makes XmlSerializer throw and ends the job.
                bool v11 = text.Contains("http://www.topografix.com/GPX/1/1");
                object[] tracks;
                // The whole file is read first, so it can be searched for the namespace and then
                // deserialized from the same text.
                using (StringReader reader = new StringReader(text))
                {
                    if (v11)
                        tracks = ((TcxCreator.XmlObjects.Gpx11.gpxType)new XmlSerializer(typeof(TcxCreator.XmlObjects.Gpx11.gpxType)).Deserialize(reader)).trk;
                    else
                        tracks = ((TcxCreator.XmlObjects.Gpx10.gpx)new XmlSerializer(typeof(TcxCreator.XmlObjects.Gpx10.gpx)).Deserialize(reader)).trk;
                }

                // A null trk array is printed as 0 tracks, and the loop condition skips it.
                Console.WriteLine("{0}: GPX {1}, {2} track(s)", args[f], v11 ? "1.1" : "1.0", tracks == null ? 0 : tracks.Length);
                for (int t = 0; tracks != null && t < tracks.Length; t++)
                {
                    Gather gather = new Gather();
                    int count = gather.COUNT_TRACKPOINTS(tracks[t]);
                    Console.WriteLine("  track {0}: {1} point(s)", t + 1, count);
                    // Each row's first cell must be a DateTime or the cast throws; its Kind is
                    // printed beside it so UTC and local times can be told apart.
                    foreach (object[] row in gather.RETRIEVE_VALID_TRACKPOINTS(tracks[t], count))
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "    {0:yyyy-MM-ddTHH:mm:ss} ({1})  {2}  {3}",
                            row[0], ((DateTime)row[0]).Kind, row[1], row[2]));
                }
            }
        }

        private static void Filter(string path)
        {
            // DataFilters_Set loads the file before any getter is called; the getters take no
            // path, so they read what this call loaded.
            DataFilter_Strs.DataFilters_Set(path);
            Print("lib", DataFilter_Strs.DataFilters_LibStr());
            Print("mod", DataFilter_Strs.DataFilters_ModStr());
            Print("dOS", DataFilter_Strs.DataFilters_DOsStr());
            Print("di2", DataFilter_Strs.DataFilters_Di2Str());
            Print("dic", DataFilter_Strs.DataFilters_DicStr());
            Print("diz", DataFilter_Strs.DataFilters_DizStr());
            Print("dir", DataFilter_Strs.DataFilters_DirStr());
            Print("diu", DataFilter_Strs.DataFilters_DiuStr());
        }

        private static void Print(string section, List<string> lines)
        {
            // Lines "a" and "b" in lib print as [lib] 2 line(s): "a", "b"; an empty list prints
            // only the count.
            Console.WriteLine("[{0}] {1} line(s){2}", section, lines.Count, lines.Count > 0 ? ": \"" + string.Join("\", \"", lines) + "\"" : "");
        }

        private static void Utc(string text)
        {
            // RoundtripKind keeps the Kind the text states: a trailing Z gives Utc, an offset
            // gives Local and neither gives Unspecified, which shows what GET_UTC_DATE_TIME starts
            // from.
            DateTime dt = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            DateTime utc = Cloner.GET_UTC_DATE_TIME(dt);
            Console.WriteLine("{0:o} ({1}) -> {2:o} ({3})", dt, dt.Kind, utc, utc.Kind);
        }

        private static void Clone(string[] args)
        {
            List<string> items = new List<string>(args);
            items.RemoveAt(0);
            // ReferenceEquals shows whether CLONEABLE handed back a new list object rather than
            // the same one.
            List<string> copy = items.CLONEABLE();
            Console.WriteLine("copy: \"{0}\"; same list object: {1}", string.Join("\", \"", copy), ReferenceEquals(items, copy));
        }

        private static void Mail(string to, string from, string subject, string body)
        {
            // Stand-ins on 127.0.0.1: a DNS server with the MX record of example.test (its mail
            // host is localhost) and the SMTP server of that mail host.
            using (SmtpServer smtp = new SmtpServer())
            using (DnsServer dns = new DnsServer())
            {
                // The MX record names localhost, with preference 10, as the mail host of
                // example.test.
                dns.AddMx("example.test", 10, "localhost.");
                Environment.SetEnvironmentVariable("DNS_SERVER", "127.0.0.1:" + dns.Port);
                Console.WriteLine("DNS stand-in 127.0.0.1:{0} (example.test MX 10 localhost.), SMTP stand-in 127.0.0.1:{1}", dns.Port, smtp.Port);

                bool sent = new MailRelay(smtp.Port).SendMail(to, from, subject, body);
                Console.WriteLine("sent: {0}", sent);
                foreach (SmtpMessage message in smtp.Messages)
                    Console.WriteLine("SMTP stand-in kept a message from {0} to {1}:\n{2}", message.From, string.Join(", ", message.To), message.Data);
            }
        }

        private static void Upload()
        {
            // The stand-in of the upload service listens where the configured client endpoint points.
            ClientSection client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            string address = client.Endpoints[0].Address.ToString();
            using (TcxCreatorServer server = new TcxCreatorServer(address))
            {
                Console.WriteLine("upload service stand-in at {0}", address);
                Console.WriteLine("uploaded: {0}", TcxFeedUploader.Upload(new TcxCreatorService.TcxData()));
                foreach (KeyValuePair<TcxCreatorService.TcxData, Version> feed in server.Feeds)
                    Console.WriteLine("service kept a {0} sent with version {1}", feed.Key.GetType().Name, feed.Value);
            }
        }
    }
}
