/*
 * Runs one job chosen by the first argument: it builds library objects from the remaining
 * arguments and prints what they report. A missing job, an unknown one or a wrong argument count
 * prints the usage and returns 1, and any job that runs returns 0. Number parsing is not guarded,
 * so text that does not parse ends the program with the exception.
 */
using System;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Calls the working jobs of the library on input from the command line and prints the results.
/// </summary>
static class Program
{
    /// <summary>
    /// Windows Forms expects a single-threaded apartment on the thread that shows forms, which the
    /// dialog job does.
    /// </summary>
    [STAThread]
    static int Main(string[] args)
    {
        // With no arguments the job is the empty string, which no branch matches, so the usage is
        // printed.
        string job = args.Length > 0 ? args[0] : "";
        if (job == "crc")
        {
            // CRC-32 of each argument's UTF-8 bytes
            Crc32 crc = new Crc32();
            // The loop starts at 1 because args[0] is the job name, and one Crc32 instance serves
            // every argument.
            for (int i = 1; i < args.Length; i++)
                Console.WriteLine("{0} 0x{1:X8}", args[i], crc.ComputeChecksum(Encoding.UTF8.GetBytes(args[i])));
        }
        else if (job == "packets" && args.Length >= 3)
        {
            HandshakePacket handshake = new HandshakePacket();
            handshake.Nonce(uint.Parse(args[1]));
            PlayerPacket player = new PlayerPacket();
            player.Tier(ushort.Parse(args[2]));
            InventoryPacket inventory = new InventoryPacket();
            for (int i = 3; i < args.Length; i++)
            {
                // Each argument after the tier is QTY:POS, so "5:2" gives quantity 5 and position
                // 2; an argument without a colon makes pair[1] throw.
                string[] pair = args[i].Split(':');
                InventoryItem item = new InventoryItem();
                item.Quantity(int.Parse(pair[0]));
                item.Position(int.Parse(pair[1]));
                inventory.Items().Add(item);
            }
            // All seven packet types are read through CutInfo, so one line prints the same fields
            // for each of them.
            CutInfo[] packets = { handshake, new HeartbeatPacket(), inventory, player,
                                  new ReplayChunkPacket(), new ReplayHeaderPacket(), new ViewportPacket() };
            foreach (CutInfo p in packets)
                Console.WriteLine("{0,-18} sections {1,-17} code {2,4} mode {3} bounds {4}/{5}/{6}/{7}", p.GetType().Name,
                    string.Join(",", p.Sections()), p.HeaderCode(), p.Mode(),
                    p.FirstSegment(), p.LastSegment(), p.FirstFrame(), p.LastFrame());
            Console.WriteLine("HandshakePacket nonce {0}", handshake.Nonce());
            Console.WriteLine("PlayerPacket tier {0} (1..7 kept, others dropped)", player.Tier());
            foreach (InventoryItem item in inventory.Items())
                Console.WriteLine("InventoryItem quantity {0} position {1}", item.Quantity(), item.Position());
        }
        else if (job == "header" && args.Length == 4)
        {
            // Casting an int to an enum keeps values that name no member, and such a group prints
            // as its number instead of a name.
            PacketHeader header = new PacketHeader((ChannelId)int.Parse(args[1]));
            header.Code(short.Parse(args[2]));
            header.Length(int.Parse(args[3]));
            Console.WriteLine("PacketHeader group {0} ({1}) code {2} length {3}", header.Group(),
                (ChannelId)header.Group(), header.Code(), header.Length());
        }
        else if (job == "balance")
        {
            // each argument is frame:framerate
            test.BalancePoints points = new test.BalancePoints();
            // double.Parse uses the current culture here, so "100:25.5" gives frame 100 and rate
            // 25.5 only where '.' is the decimal separator.
            for (int i = 1; i < args.Length; i++)
            {
                string[] pair = args[i].Split(':');
                points.AddBalancePair(new test.BalancePair(int.Parse(pair[0]), double.Parse(pair[1])));
            }
            Console.WriteLine("{0} balance points", points.NumOfPoints);
            for (int i = 0; i < points.NumOfPoints; i++)
                Console.WriteLine("  {0}: frame {1} rate {2}", i, points.GetFrameFromIndex(i), points.GetFrameRateFromIndex(i));
            // The second count shows what remains after DeleteBalancePairList.
            points.DeleteBalancePairList();
            Console.WriteLine("after delete: {0} balance points", points.NumOfPoints);
        }
        else if (job == "dialog" && (args.Length == 2 || args.Length == 5))
        {
            // the parent duration is given in seconds here; the dialog takes it in milliseconds
            double parentMs = double.Parse(args[1]) * 1000;
            // Two arguments pass only the parent duration, so "dialog 90" gives 90000 ms; five
            // arguments also pass the name, start and end as parsed.
            CutRangeDialog dialog = args.Length == 2 ? new CutRangeDialog(parentMs)
                : new CutRangeDialog(parentMs, args[2], double.Parse(args[3]), double.Parse(args[4]));
            // ShowDialog blocks until the dialog closes, and the values are read afterwards,
            // whichever button closed it.
            DialogResult result = dialog.ShowDialog();
            Console.WriteLine("{0}: name '{1}' start {2} ms end {3} ms length {4} ms", result,
                dialog.RangeName(), dialog.StartMilliseconds(), dialog.EndMilliseconds(), dialog.LengthMilliseconds());
        }
        else if (job == "image")
        {
            System.Drawing.Bitmap image = Resources.LoadImage();
            Console.WriteLine("noThumb {0}x{1} {2}", image.Width, image.Height, image.PixelFormat);
        }
        else
        {
            Console.WriteLine("usage: SYLEVOStudioExample crc TEXT... | packets NONCE TIER [QTY:POS]... | header GROUP CODE LENGTH");
            Console.WriteLine("       | balance FRAME:RATE... | dialog PARENT_SECONDS [NAME START_SECONDS END_SECONDS] | image");
            return 1;
        }
        return 0;
    }
}
