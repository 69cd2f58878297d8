/*
 * Tests the text and lookup helpers: score and count formatting with 万 and 亿 units, nickname
 * shortening, byte conversion, endian swaps, packet version packing, the validation packet,
 * mahjong hall, room and face lookups, and FileUtils' append-and-read file handling.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using prinotor.definition;
using prinotor.lib.utils;
using PrinoTor.Obnonex.MJ;
using Xunit;

public class TextAndLookupTests
{
    public TextAndLookupTests()
    {
        // The invariant culture makes decimal points come out as '.' whatever the machine's
        // settings.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public void FormatScoreUsesWanAndYiWithFewerDecimalsForLargerValues()
    {
        Assert.Equal("9999", StringHelper.FormatScore(9999));
        // Values from 10000 are shown in 万 (ten thousand) with three significant digits: 12345 is
        // 1.2345 万, shown as 1.23, and 1234567 is 123.4567, shown as 123.
        Assert.Equal("1.23万", StringHelper.FormatScore(12345));
        Assert.Equal("12.3万", StringHelper.FormatScore(123456));
        Assert.Equal("123万", StringHelper.FormatScore(1234567));
        // From 亿 (hundred million) four significant digits are kept and the last is rounded:
        // 123456789 is 1.23456789, shown as 1.235 rather than 1.234.
        Assert.Equal("1.235亿", StringHelper.FormatScore(123456789));
        Assert.Equal("12.35亿", StringHelper.FormatScore(1234567890));
        Assert.Equal("123.5亿", StringHelper.FormatScore(12345678901));
    }

    [Fact]
    public void FormatIntegerScoreKeepsEveryDigit()
    {
        Assert.Equal("42", StringHelper.FormatIntegerScore(42));
        // The integer form divides by the same units but keeps every digit: 12345 becomes 1.2345万.
        Assert.Equal("1.2345万", StringHelper.FormatIntegerScore(12345));
        Assert.Equal("1.23456789亿", StringHelper.FormatIntegerScore(123456789));
    }

    [Fact]
    public void NicknamesAndCountsAreShortened()
    {
        // Names longer than six characters keep their first five plus "..."; names of six or fewer
        // come back unchanged, and null passes through.
        Assert.Equal("ABCDE...", StringHelper.FormatNickname("ABCDEFG"));
        Assert.Equal("ABCDEF", StringHelper.FormatNickname("ABCDEF"));
        Assert.Null(StringHelper.FormatNickname(null));
        Assert.Equal("99999", 99999UL.IntToCount());
        // Counts from 10000 are shown as whole 万 or 亿 with no decimals: 123456 gives 12万 and
        // 250000000 gives 2亿.
        Assert.Equal("12万", 123456UL.IntToCount());
        Assert.Equal("2亿", 250000000UL.IntToCount());
        // FormatToIndex pads to two digits and FormatToOnLineCount pads to three.
        Assert.Equal("07", 7.FormatToIndex());
        Assert.Equal("042", 42u.FormatToOnLineCount());
        // Fiter removes every occurrence of each listed character: "a-b-c" loses '-' and 'b',
        // leaving "ac".
        Assert.Equal("ac", "a-b-c".Fiter(new[] { '-', 'b' }));
    }

    [Fact]
    public void ByteConversionsRoundTripAndStopAtZero()
    {
        byte[] utf8 = StringHelper.Strint2UTF8ByteArray("房间");
        Assert.Equal("房间", StringHelper.ByteArray2UTF8String(utf8));
        Assert.Equal(utf8, StringHelper.Strint2GBKByteArray("房间"));
        // Decoding stops at the first zero byte, so the 0x43 after it is never read and the result
        // is "AB".
        Assert.Equal("AB", StringHelper.ByteArray2GBKString(new byte[] { 0x41, 0x42, 0, 0x43 }));
    }

    [Fact]
    public void ConverterSwapsOnlyForTheOtherOrder()
    {
        // Converting to big-endian on a little-endian host reverses the bytes at each width:
        // 0x12345678 becomes 0x78563412, and the 16-bit 0x1234 becomes 0x3412.
        Assert.Equal(0x78563412, Converter.GetBigEndian(0x12345678));
        Assert.Equal((ushort)0x3412, Converter.GetBigEndian((ushort)0x1234));
        Assert.Equal(0x0807060504030201L, Converter.GetBigEndian(0x0102030405060708L));
        // Converting to little-endian on a little-endian host leaves the value unchanged.
        Assert.Equal(0x12345678u, Converter.GetLittleEndian(0x12345678u));
        // Swapping a double twice gives back 1.5; the float case checks that the bit pattern is
        // reversed, not the numeric value.
        Assert.Equal(1.5, Converter.GetBigEndian(Converter.GetBigEndian(1.5)));
        byte[] bytes = BitConverter.GetBytes(2.5f);
        Array.Reverse(bytes);
        Assert.Equal(bytes, BitConverter.GetBytes(Converter.GetBigEndian(2.5f)));
    }

    [Fact]
    public void PacketHeadersPackVersionAndValidateKey()
    {
        // The version packs a fixed top byte, then the major and minor numbers, then a low byte:
        // INTERFACE_VERSION(1, 2) leaves the low byte 0, while PROCESS_VERSION(1, 2, 3) puts 3
        // there.
        Assert.Equal(0x06010200, GlobalDef.INTERFACE_VERSION(1, 2));
        Assert.Equal(0x06010203, GlobalDef.PROCESS_VERSION(1, 2, 3));
        var buffer = new System.ByteBuffer.ByteBuffer();
        new TCP_Validate(new byte[] { 1, 2 }).serialize(buffer);
        // The validation packet serializes to 64 bytes with the key written first, so index 1
        // holds 2; a 65-byte key is rejected by the constructor.
        Assert.Equal(64, buffer.Length);
        Assert.Equal(2, buffer.Get(1));
        Assert.Throws<ArgumentException>(() => new TCP_Validate(new byte[65]));
    }

    [Fact]
    public void MahjongLookupsNameHallsRoomsAndFaces()
    {
        Assert.Equal("舞狮馆", HallName.GetName(HallType.WuShi));
        // Hall values outside the known ones give "Error" as the name and an empty sprite name.
        Assert.Equal("Error", HallName.GetName((HallType)9));
        Assert.Equal("ico_logo_lnj", RoomSpriteName.GetSpriteName(HallType.LiaoNing));
        Assert.Equal(string.Empty, RoomSpriteName.GetSpriteName((HallType)9));
        Assert.Equal("head24", Face.FaceSpriteName((ushort)24));
        // A face number of 25 falls back to a random face from head1 to head23, so only the
        // pattern can be checked.
        Assert.Matches("^head([1-9]|1[0-9]|2[0-3])$", Face.FaceSpriteName((ushort)25));
        // The string overload keeps the text as given, so "07" keeps its leading zero; "0" falls
        // back to a random face, and a non-number throws FormatException.
        Assert.Equal("head07", Face.FaceSpriteName("07"));
        Assert.Matches("^head([1-9]|1[0-9]|2[0-3])$", Face.FaceSpriteName("0"));
        Assert.Throws<FormatException>(() => Face.FaceSpriteName("x"));
    }

    [Fact]
    public void FileUtilsAppendsLinesAndReadsThemJoined()
    {
        string dir = Path.Combine(Path.GetTempPath(), "fileutils-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // CreateFile appends to an existing file rather than replacing it, and LoadFile joins the
        // lines with no separator, giving "onetwo".
        FileUtils.CreateFile(dir, "a.txt", "one");
        FileUtils.CreateFile(dir, "a.txt", "two");
        Assert.Equal("onetwo", FileUtils.LoadFile(dir, "a.txt"));
        FileUtils.DeleteFile(dir, "a.txt");
        // After DeleteFile, LoadFile returns null instead of throwing.
        Assert.Null(FileUtils.LoadFile(dir, "a.txt"));
        Directory.Delete(dir, true);
    }
}
