using System;
using System.Collections.Generic;
using System.IO;
using MailServers;
using Xunit;

namespace PartTests
{
    /// <summary>Distances, bearings and compass points.</summary>
    public class HaversineTests
    {
        // One degree along a meridian or the equator is 111.195 km; the bearing points the way.
        [Theory]
        [InlineData(0, 0, 1, 0, 0)]
        [InlineData(0, 0, 0, 1, 90)]
        [InlineData(0, 0, -1, 0, 180)]
        [InlineData(0, 0, 0, -1, 270)]
        [InlineData(0, 179.5, 0, -179.5, 90)]
        public void OneDegreeAndItsBearing(double lat0, double lon0, double lat1, double lon1, double bearing)
        {
            Trkpt2 p0 = JobTests.Point(lat0, lon0), p1 = JobTests.Point(lat1, lon1);

            Assert.Equal(111.195, Haversine.GET_DISTANCE(p0, p1, HDI_LengthUnits.km), 3);
            Assert.Equal(bearing, Haversine.GET_BEARING(p0, p1), 6);
        }

        // 45-degree sectors centred on the points; each includes its lower bound; 360 is N.
        [Theory]
        [InlineData(0, HDI_Direction.N)]
        [InlineData(22.4, HDI_Direction.N)]
        [InlineData(22.5, HDI_Direction.NE)]
        [InlineData(67.5, HDI_Direction.E)]
        [InlineData(112.5, HDI_Direction.SE)]
        [InlineData(157.5, HDI_Direction.S)]
        [InlineData(202.5, HDI_Direction.SW)]
        [InlineData(247.5, HDI_Direction.W)]
        [InlineData(292.5, HDI_Direction.NW)]
        [InlineData(337.5, HDI_Direction.N)]
        [InlineData(360, HDI_Direction.N)]
        public void CompassSectors(double angle, HDI_Direction direction)
        {
            Assert.Equal(direction, angle.GET_DIRECTION());
        }

        [Theory]
        [InlineData(-0.1)]
        [InlineData(360.01)]
        public void AngleOutsideACircleIsRejected(double angle)
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => angle.GET_DIRECTION());
        }

        // Latitudes within -90..90 and longitudes within -180..180, bounds included.
        [Theory]
        [InlineData(90, 180, true)]
        [InlineData(-90, -180, true)]
        [InlineData(90.5, 0, false)]
        [InlineData(-90.5, 0, false)]
        [InlineData(0, 180.5, false)]
        [InlineData(0, -180.5, false)]
        public void PointRangeChecks(double lat, double lon, bool valid)
        {
            Exception error = Record.Exception(() => JobTests.Point(lat, lon));

            if (valid)
                Assert.Null(error);
            else
                Assert.IsType<ArgumentOutOfRangeException>(error);
        }
    }

    /// <summary>Sections of a filter file, safe division, GPX objects of another kind, calorie values.</summary>
    public class SmallRuleTests
    {
        // A header matches case-insensitively; a section ends at an empty line, the next "[" or
        // the end; a later header of the same section appends; whitespace is kept.
        [Fact]
        public void FilterSectionsEndAndAppend()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "# lists\n[LIB]\n a \nb\n\nafter-blank\n[mod]\nm\n[Lib]\nc\n");

                Assert.Equal(new[] { " a ", "b", "c" }, new DataFilter(path).FILTER_LIB("lib"));
                Assert.Empty(new DataFilter(path).FILTER_LIB("diu"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData(7, 0)]
        [InlineData(0, 5)]
        public void DivisionByOrOfZeroIsZero(double numerator, double denominator)
        {
            Assert.Equal(0, Division.DIVIDE(numerator, denominator));
        }

        [Fact]
        public void GatherIgnoresOtherObjects()
        {
            Assert.Equal(0, new Gather().COUNT_TRACKPOINTS("not a track"));
            Assert.Null(new Gather().RETRIEVE_VALID_TRACKPOINTS("not a track", 1));
        }

        // The calorie formula gets the values with a decimal point, also under a decimal comma.
        [Fact]
        public void CalorieCalculatorValuesKeepTheDecimalPoint()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                CalorieCalculator calculator = new CalorieCalculator(45, 72.5, 40, 130.5, TimeSpan.FromHours(1));
                Assert.Equal("72.5", calculator.INVOKE_GET("WEIGHT", calculator));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }

    /// <summary>Reading DNS answers, and MailRelay's choice among the mail hosts.</summary>
    public class DnsAndMailTests
    {
        // A response to "example.test MX ANY" with MX answers whose names point back into the
        // packet, an A record (read from its RDLENGTH), a TXT record and a type of no own class.
        [Fact]
        public void ResponseRecordsAreReadWithNameCompression()
        {
            List<byte> p = new List<byte> { 0x12, 0x34, 0x81, 0x80, 0, 1, 0, 5, 0, 0, 0, 0 };
            p.AddRange(new byte[] { 7, (byte)'e', (byte)'x', (byte)'a', (byte)'m', (byte)'p', (byte)'l', (byte)'e', 4, (byte)'t', (byte)'e', (byte)'s', (byte)'t', 0, 0, 15, 0, 255 });
            byte[] ttl = { 0, 0, 1, 44 };
            Action<int, byte[]> answer = (type, data) =>
            {
                p.AddRange(new byte[] { 0xC0, 12, 0, (byte)type, 0, 1 });
                p.AddRange(ttl);
                p.AddRange(new byte[] { 0, (byte)data.Length });
                p.AddRange(data);
            };
            answer(15, new byte[] { 0, 20, 3, (byte)'m', (byte)'x', (byte)'2', 0xC0, 12 });
            answer(15, new byte[] { 0, 10, 4, (byte)'m', (byte)'a', (byte)'i', (byte)'l', 0xC0, 12 });
            answer(1, new byte[] { 127, 0, 0, 1 });
            answer(16, new byte[] { 2, (byte)'h', (byte)'i' });
            answer(99, new byte[] { 1, 2, 3 });

            PacketRecord[] records = new DnsResult(p.ToArray()).GetAnswers();

            Assert.Equal("20: mx2.example.test.", records[0].ToString());
            Assert.Equal("10: mail.example.test.", records[1].ToString());
            Assert.Equal("4;127;0;0;1;", Assert.IsType<AddressRecord>(records[2]).ToString());
            Assert.Equal("hi", Assert.IsType<AliasRecord>(records[3]).Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.IsType<UnknownRecord>(records[4]).Payload);

            List<MxRecord> mx = new List<MxRecord> { (MxRecord)records[0], (MxRecord)records[1] };
            mx.Sort();
            Assert.Equal(10, mx[0].Preference);
        }

        // A mail host that refuses is passed over for the next; a domain without mail hosts
        // gives false.
        [Fact]
        public void MailRelayTriesTheNextHostAndFailsWithoutOne()
        {
            using (SmtpServer smtp = new SmtpServer())
            using (DnsServer dns = new DnsServer())
            {
                dns.AddMx("example.test", 5, "127.0.0.2.");
                dns.AddMx("example.test", 10, "localhost.");
                Environment.SetEnvironmentVariable("DNS_SERVER", "127.0.0.1:" + dns.Port);
                MailRelay relay = new MailRelay(smtp.Port);

                Assert.True(relay.SendMail("bob@example.test", "alice@sender.test", "s", "b"));
                Assert.Single(smtp.Messages);
                Assert.False(relay.SendMail("carol@nowhere.test", "alice@sender.test", "s", "b"));
                Assert.Single(smtp.Messages);
            }
        }
    }

    public class UploadTests
    {
        // The client endpoint of App.config.
        internal const string Address = "http://127.0.0.1:8766/TcxCreatorService";

        [Fact]
        public void UploadWithoutServiceIsFalse()
        {
            Assert.False(TcxFeedUploader.Upload(new TcxCreatorService.TcxData()));
        }
    }
}
