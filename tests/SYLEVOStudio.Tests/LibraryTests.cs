/*
 * Tests of library types through their public calls only: the CRC-32 sum against fixed values,
 * also on an instance that has already summed other bytes; the section list, header code and cut
 * mode of each packet type; the range PlayerPacket keeps for Tier; the pairs BalancePoints holds;
 * and the image Resources.LoadImage returns. Each test builds its own objects, so none depends on
 * another.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void Crc32_GivesTheCheckValue()
    {
        // 0xCBF43926 is the standard CRC-32 check value for the nine ASCII digits 1 to 9.
        Assert.Equal(0xCBF43926u, new Crc32().ComputeChecksum(Encoding.ASCII.GetBytes("123456789")));
    }

    [Theory]
    [InlineData("", 0x00000000u)]
    [InlineData("a", 0xE8B7BE43u)]
    [InlineData("The quick brown fox jumps over the lazy dog", 0x414FA339u)]
    public void Crc32_KnownValues_AlsoWhenTheInstanceIsReused(string text, uint expected)
    {
        Crc32 crc = new Crc32();
        // Summing other bytes first checks that no state is carried from one call into the next:
        // the expected values are those of a fresh sum, and the empty string must give 0.
        crc.ComputeChecksum(new byte[] { 1, 2, 3 });
        Assert.Equal(expected, crc.ComputeChecksum(Encoding.ASCII.GetBytes(text)));
    }

    [Fact]
    public void Packets_CarryTheirSectionsAndHeaderCodes()
    {
        var packets = new Dictionary<CutInfo, string>
        {
            { new HandshakePacket(), "4000/110" }, { new HeartbeatPacket(), "3000/130" },
            { new InventoryPacket(), "2000/2030" }, { new PlayerPacket(), "4000/4030" },
            { new ReplayChunkPacket(), "3000,6000/6010" }, { new ReplayHeaderPacket(), "3000,6000/6020" },
            { new ViewportPacket(), "4000/4040" },
        };
        foreach (var p in packets)
        {
            // The expected string is the section numbers joined by commas, a slash, then the
            // header code; for ReplayChunkPacket that is sections 3000 and 6000 and header code
            // 6010.
            Assert.Equal(p.Value, string.Join(",", p.Key.Sections().ConvertAll(s => (int)s)) + "/" + p.Key.HeaderCode());
            Assert.Equal(CutMode.eLLVVV, p.Key.Mode());
        }
        // A header built from channel 1000 must report group 1000.
        Assert.Equal(1000, new PacketHeader((ChannelId)1000).Group());
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 1)]
    [InlineData(7, 7)]
    [InlineData(8, 0)]
    public void PlayerPacket_DropsValuesOutsideTheRange(ushort tier, ushort kept)
    {
        // Values 0 to 7 read back unchanged; 8 must read back as 0 on a fresh packet.
        PlayerPacket packet = new PlayerPacket();
        packet.Tier(tier);
        Assert.Equal(kept, packet.Tier());
    }

    [Fact]
    public void BalancePoints_KeepsThePairsInOrderUntilDeleted()
    {
        test.BalancePoints points = new test.BalancePoints();
        points.AddBalancePair(new test.BalancePair(0, 25));
        points.AddBalancePair(new test.BalancePair(1500, 29.97));
        Assert.Equal(2, points.NumOfPoints);
        Assert.Equal(1500, points.GetFrameFromIndex(1));
        Assert.Equal(29.97, points.GetFrameRateFromIndex(1));
        points.DeleteBalancePairList();
        Assert.Equal(0, points.NumOfPoints);
        // Once the list is emptied, index 0 no longer exists, so the call must throw instead of
        // returning a value.
        Assert.Throws<ArgumentOutOfRangeException>(() => points.GetFrameFromIndex(0));
    }

    [Fact]
    public void Resources_LoadsTheNoThumbImage()
    {
        Assert.True(Resources.LoadImage().Width > 0);
    }
}
