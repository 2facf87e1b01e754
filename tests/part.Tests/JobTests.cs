/*
 * Unit tests that each build their own input: points, GPX files, a filter file, an object graph, a
 * date, or a local SMTP, DNS or service host. Then they check what one library job returns. Each
 * test instance gets its own temporary directory, created in the constructor and deleted with its
 * contents in Dispose. Write puts test files there. The mail test sets the process-wide DNS_SERVER
 * variable so that name lookups go to the local DNS server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using MailServers;
using TcxCreatorServiceHost;
using Xunit;
using Gpx10 = TcxCreator.XmlObjects.Gpx10;
using Gpx11 = TcxCreator.XmlObjects.Gpx11;

namespace PartTests
{
    /// <summary>One test per job of the library, on input the test makes.</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format makes the folder name unique, so parallel or repeated runs don't
        /// share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "part-tests-" + Guid.NewGuid().ToString("N"));

        public JobTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Recursive delete, so it also removes every file that Write left behind.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Internal and static so HaversineTests can reuse it; the setters throw
        /// ArgumentOutOfRangeException for a latitude outside -90..90 or a longitude outside
        /// -180..180.
        /// </summary>
        internal static Trkpt2 Point(double lat, double lon)
        {
            Trkpt2 p = new Trkpt2();
            p.SET_LATITUDE(lat);
            p.SET_LONGITUDE(lon);
            return p;
        }

        // Berlin to Paris.
        [Fact]
        public void DistanceBearingAndCompassPoint()
        {
            Trkpt2 berlin = Point(52.520008, 13.404954), paris = Point(48.8566, 2.3522);

            // The metre result is the kilometre result times 1000: 877.4608 km is 877460.8 m.
            Assert.Equal(877.46, Haversine.GET_DISTANCE(berlin, paris, HDI_LengthUnits.km), 2);
            Assert.Equal(877460.8, Haversine.GET_DISTANCE(berlin, paris, HDI_LengthUnits.m), 1);
            Assert.Equal(246.74, Haversine.GET_BEARING(berlin, paris), 2);
            // 246.74 lies in the SW sector, which runs from 202.5 up to but not including 247.5.
            Assert.Equal(HDI_Direction.SW, Haversine.GET_BEARING(berlin, paris).GET_DIRECTION());
        }

        // GPX 1.0: the points of the track's segment.
        [Fact]
        public void GatherReadsGpx10Track()
        {
            string path = Write("a.gpx", "<gpx version=\"1.0\" xmlns=\"http://www.topografix.com/GPX/1/0\"><trk><name>t</name><trkseg>" +
                "<trkpt lat=\"52.5\" lon=\"13.4\"><ele>34</ele><time>2024-05-01T08:00:00Z</time></trkpt>" +
                "<trkpt lat=\"52.51\" lon=\"13.41\"><time>2024-05-01T08:01:00Z</time></trkpt></trkseg></trk></gpx>");
            Gpx10.gpx gpx;
            using (StreamReader reader = new StreamReader(path))
                gpx = (Gpx10.gpx)new XmlSerializer(typeof(Gpx10.gpx)).Deserialize(reader);

            Gather gather = new Gather();
            // The count is passed into RETRIEVE_VALID_TRACKPOINTS, so the two calls run in this
            // order.
            int count = gather.COUNT_TRACKPOINTS(gpx.trk[0]);
            object[][] rows = gather.RETRIEVE_VALID_TRACKPOINTS(gpx.trk[0], count);

            Assert.Equal(2, count);
            // A GPX 1.0 row holds time, latitude, longitude and a fourth value, which is null here
            // because the second point has no ele element.
            Assert.Equal(new object[] { new DateTime(2024, 5, 1, 8, 1, 0, DateTimeKind.Utc), 52.51, 13.41, null }, rows[1]);
        }

        // GPX 1.1: the points of all segments of the track, in order.
        [Fact]
        public void GatherReadsGpx11Track()
        {
            string path = Write("b.gpx", "<gpx version=\"1.1\" xmlns=\"http://www.topografix.com/GPX/1/1\"><metadata/><trk><name>t</name>" +
                "<trkseg><trkpt lat=\"48.8566\" lon=\"2.3522\"><time>2024-06-02T10:00:00Z</time></trkpt>" +
                "<trkpt lat=\"48.857\" lon=\"2.353\"><time>2024-06-02T10:00:30Z</time></trkpt></trkseg>" +
                "<trkseg><trkpt lat=\"48.8584\" lon=\"2.2945\"><time>2024-06-02T11:00:00Z</time></trkpt></trkseg></trk></gpx>");
            Gpx11.gpxType gpx;
            using (StreamReader reader = new StreamReader(path))
                gpx = (Gpx11.gpxType)new XmlSerializer(typeof(Gpx11.gpxType)).Deserialize(reader);

            Gather gather = new Gather();
            int count = gather.COUNT_TRACKPOINTS(gpx.trk[0]);
            object[][] rows = gather.RETRIEVE_VALID_TRACKPOINTS(gpx.trk[0], count);

            // Three points across two segments: the second segment's point is counted after the
            // first segment's two.
            Assert.Equal(3, count);
            // GPX 1.1 rows hold three values, not four as in the 1.0 test.
            Assert.Equal(new object[] { new DateTime(2024, 6, 2, 11, 0, 0, DateTimeKind.Utc), 48.8584, 2.2945 }, rows[2]);
        }

        // The eight section lists of a filter file.
        [Fact]
        public void FilterFileGivesSectionLists()
        {
            // Eight headers, each followed by its list; only lib has two entries, and the dos
            // entry keeps its backslash.
            string path = Write("filter.txt", "[lib]\nliba\nlibb\n[MOD]\nmod1\n[dos]\nC:\\TOOLS\n[di2]\nd2\n[dic]\nc1\n[diz]\nz1\n[dir]\nr1\n[diu]\nu1\n");

            // The path is set once on the static class; the getters below take no argument.
            DataFilter_Strs.DataFilters_Set(path);

            Assert.Equal(new[] { "liba", "libb" }, DataFilter_Strs.DataFilters_LibStr());
            Assert.Equal(new[] { "mod1" }, DataFilter_Strs.DataFilters_ModStr());
            Assert.Equal(new[] { "C:\\TOOLS" }, DataFilter_Strs.DataFilters_DOsStr());
            Assert.Equal(new[] { "d2" }, DataFilter_Strs.DataFilters_Di2Str());
            Assert.Equal(new[] { "c1" }, DataFilter_Strs.DataFilters_DicStr());
            Assert.Equal(new[] { "z1" }, DataFilter_Strs.DataFilters_DizStr());
            Assert.Equal(new[] { "r1" }, DataFilter_Strs.DataFilters_DirStr());
            Assert.Equal(new[] { "u1" }, DataFilter_Strs.DataFilters_DiuStr());
        }

        [Fact]
        public void DivisionDivides()
        {
            // 7 / 2 gives 3.5, so the result is not truncated to a whole number.
            Assert.Equal(3.5, Division.DIVIDE(7, 2));
        }

        /// <summary>
        /// Mutable node with public fields, used to build the cyclic graph below.
        /// </summary>
        public class Node
        {
            public string Name;
            public Node Next;
        }

        // The copy is a new graph with the cycle kept.
        [Fact]
        public void ClonerCopiesDeepKeepingCycles()
        {
            Node a = new Node { Name = "a" };
            // a points to b and b points back to a, which forms a two-node cycle.
            a.Next = new Node { Name = "b", Next = a };

            Node copy = a.CLONEABLE();

            Assert.NotSame(a, copy);
            Assert.Equal("b", copy.Next.Name);
            // Same, not just Equal: b's copy must point back to the copy of a, not to the original
            // a.
            Assert.Same(copy, copy.Next.Next);
        }

        // The same wall-clock time labelled UTC, without sub-millisecond ticks.
        [Fact]
        public void UtcRelabelKeepsTheWallClockTime()
        {
            // 123 ms plus 4567 ticks (0.4567 ms), so the value has sub-millisecond ticks to drop.
            DateTime local = new DateTime(2024, 6, 2, 12, 0, 0, 123, DateTimeKind.Local).AddTicks(4567);

            DateTime utc = Cloner.GET_UTC_DATE_TIME(local);

            // DateTime equality compares ticks only and ignores Kind, so Kind is checked on the
            // next line.
            Assert.Equal(new DateTime(2024, 6, 2, 12, 0, 0, 123), utc);
            Assert.Equal(DateTimeKind.Utc, utc.Kind);
        }

        // The mail goes to the mail host that the DNS names for the recipient's domain.
        [Fact]
        public void MailRelaySendsToTheDomainsMailHost()
        {
            using (SmtpServer smtp = new SmtpServer())
            using (DnsServer dns = new DnsServer())
            {
                // The recipient's domain gets one MX record, preference 10, naming localhost.
                dns.AddMx("example.test", 10, "localhost.");
                // Points lookups at the local DNS server; this variable is process-wide.
                Environment.SetEnvironmentVariable("DNS_SERVER", "127.0.0.1:" + dns.Port);

                // The relay is given the test SMTP server's port to deliver to.
                Assert.True(new MailRelay(smtp.Port).SendMail("bob@example.test", "alice@sender.test", "Track", "3 points"));

                SmtpMessage message = Assert.Single(smtp.Messages);
                Assert.Equal("alice@sender.test", message.From);
                Assert.Equal(new[] { "bob@example.test" }, message.To);
                Assert.Contains("Subject: Track", message.Data);
                Assert.Contains("3 points", message.Data);
            }
        }

        // The data reaches the service with the product version (App.config names the endpoint);
        // a feed the service refuses is reported as failed.
        [Fact]
        public void UploaderFeedsTheService()
        {
            // The host listens at the address that the App.config client endpoint names.
            using (TcxCreatorServer server = new TcxCreatorServer(UploadTests.Address))
            {
                TcxCreatorService.TcxData data = new TcxCreatorService.TcxData();

                Assert.True(TcxFeedUploader.Upload(data));

                KeyValuePair<TcxCreatorService.TcxData, Version> feed = Assert.Single(server.Feeds);
                // The version is compared with Application.ProductVersion.
                Assert.Equal(new Version(System.Windows.Forms.Application.ProductVersion), feed.Value);

                // The host now refuses feeds, and Upload must return false.
                server.Answer = false;
                Assert.False(TcxFeedUploader.Upload(data));
            }
        }
    }
}
