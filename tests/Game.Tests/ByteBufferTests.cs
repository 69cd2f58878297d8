/*
 * Tests the two byte buffers: the packet buffer's byte order, its short reads and its four-byte
 * long, plus a round trip of each value type through the collections buffer. Two aliases tell the
 * same-named classes apart.
 */
using System.ByteBuffer;
using Xunit;
using CollectionsBuffer = System.Collections.ByteBuffer.ByteBuffer;
using PacketBuffer = System.ByteBuffer.ByteBuffer;

public class ByteBufferTests
{
    [Fact]
    public void PacketBufferPushesBigEndianAndPopsInEitherOrder()
    {
        var buffer = new PacketBuffer();
        buffer.PushUInt16(0x1234);
        buffer.PushInt(0x12345678);
        buffer.PushByteArray(new byte[] { 9, 8 });
        // Values are written most significant byte first: 0x1234 as 12 34, the int as 12 34 56 78,
        // then the raw array bytes.
        Assert.Equal(new byte[] { 0x12, 0x34, 0x12, 0x34, 0x56, 0x78, 9, 8 }, buffer.ToByteArray());

        var reader = new PacketBuffer(buffer.ToByteArray());
        Assert.Equal(0x1234, reader.PopUInt16());
        // Switching Order after the first pop reads the next bytes 12 34 56 78 as little-endian,
        // which gives 0x78563412.
        reader.Order = ByteOrder.ByteOrder_LITTLE_ENDIAN;
        Assert.Equal(0x78563412u, reader.PopUInt());
        Assert.Equal(new byte[] { 9, 8 }, reader.PopByteArray());
    }

    [Fact]
    public void PacketBufferPopsZeroWhenTooFewBytesRemain()
    {
        var reader = new PacketBuffer(new byte[] { 1, 2, 3 });
        // With three bytes left, a four-byte read gives 0 and leaves Position at 0, so the later
        // two-byte read still gets 01 02.
        Assert.Equal(0u, reader.PopUInt());
        Assert.Equal(0, reader.Position);
        Assert.Equal(new byte[0], reader.PopByteArray(4));
        Assert.Equal(0x0102, reader.PopUInt16());
    }

    [Fact]
    public void PacketBufferLongUsesFourBytes()
    {
        var buffer = new PacketBuffer();
        // Only the low 32 bits are kept: 0x1122334455 is stored as 22 33 44 55.
        buffer.PushLong(0x1122334455L);
        Assert.Equal(4, buffer.Length);
        Assert.Equal(0x22334455L, new PacketBuffer(buffer.ToByteArray()).PopLong());
    }

    [Fact]
    public void CollectionsBufferReadsBackWhatItWrote()
    {
        var buffer = new CollectionsBuffer();
        buffer.WriteByte(7);
        buffer.WriteInt(-5);
        buffer.WriteShort(65000);
        buffer.WriteLong(1L << 40);
        buffer.WriteFloat(1.5f);
        buffer.WriteDouble(-2.25);
        buffer.WriteString("牌局 ok");
        buffer.WriteBytes(new byte[] { 1, 2, 3 });
        var reader = new CollectionsBuffer(buffer.ToBytes());
        Assert.Equal(7, reader.ReadByte());
        Assert.Equal(-5, reader.ReadInt());
        Assert.Equal(65000, reader.ReadShort());
        Assert.Equal(1L << 40, reader.ReadLong());
        Assert.Equal(1.5f, reader.ReadFloat());
        Assert.Equal(-2.25, reader.ReadDouble());
        Assert.Equal("牌局 ok", reader.ReadString());
        Assert.Equal(new byte[] { 1, 2, 3 }, reader.ReadBytes());
    }
}
