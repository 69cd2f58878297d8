/*
 * Packs and unpacks message fields over a MemoryStream. A buffer is either for writing (no
 * argument or null data) or for reading (given bytes), and the other side's BinaryWriter or
 * BinaryReader stays null. Integers go in BinaryWriter's little-endian order, floats and doubles
 * with their bytes reversed, and strings and byte arrays behind a two-byte unsigned length. Each
 * Read method mirrors its Write, so fields must be read in the order written.
 */
using System;
using System.IO;
using System.Text;

namespace System.Collections.ByteBuffer
{
    /**
 * 网络封包数据
 */
    public class ByteBuffer
    {
        private MemoryStream stream;
        private BinaryWriter writer;
        private BinaryReader reader;

        /**
         * 无参构造
         */
        public ByteBuffer()
        {
            stream = new MemoryStream();
            writer = new BinaryWriter(stream);
        }


        /**
         * 构造函数
         * @param data 字节数组
         */
        public ByteBuffer(byte[] data)
        {
            // Null data gives an empty writable buffer instead of a readable one.
            if (data != null)
            {
                stream = new MemoryStream(data);
                reader = new BinaryReader(stream);
            }
            else
            {
                stream = new MemoryStream();
                writer = new BinaryWriter(stream);
            }
        }

        public void Close()
        {
            if (writer != null)
                writer.Close();
            if (reader != null)
                reader.Close();
            // Fields are nulled after closing, so the buffer cannot be used again.
            stream.Close();

            writer = null;
            reader = null;
            stream = null;
        }

        /**
         * 写入1个字节，即：一个byte类型数据
         * @param v
         */
        public void WriteByte(int v)
        {
            // Only the low 8 bits of v are written: 300 is stored as 44.
            writer.Write((byte)v);
        }

        /**
         * 写入4个字节，即：一个int类型数据
         * @param v
         */
        public void WriteInt(int v)
        {
            writer.Write(v);
        }

        /**
         * 写入2个字节，即：一个short类型数据
         * @param v
         */
        public void WriteShort(ushort v)
        {
            writer.Write(v);
        }

        /**
         * 写入8个字节，即：一个long类型数据
         * @param v
         */
        public void WriteLong(long v)
        {
            writer.Write(v);
        }

        /**
         * 写入4个字节，即：一个float类型数据
         * @param v
         */
        public void WriteFloat(float v)
        {
            byte[] bytes = BitConverter.GetBytes(v);
            // Reversing then reinterpreting means BinaryWriter's little-endian output carries the
            // float's bytes in reverse order, big-endian on a little-endian host; ReadFloat
            // reverses them back.
            Array.Reverse(bytes);
            writer.Write(BitConverter.ToSingle(bytes, 0));
        }

        /**
         * 写入8个字节，即：一个double类型数据
         * @param v
         */
        public void WriteDouble(double v)
        {
            byte[] bytes = BitConverter.GetBytes(v);
            Array.Reverse(bytes);
            writer.Write(BitConverter.ToDouble(bytes, 0));
        }

        /**
         * 写入一个字符串(转转为UTF8格式写入)
         * @param v
         */
        public void WriteString(String v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v);
            // The length prefix counts UTF-8 bytes, not characters, and keeps only 16 bits: a
            // 70000-byte string gets prefix 4464 while all its bytes are written.
            writer.Write((ushort)bytes.Length);
            writer.Write(bytes);
        }

        /**
         * 写入一个byte数组
         * @param v
         */
        public void WriteBytes(byte[] v)
        {
            writer.Write((ushort)v.Length);
            writer.Write(v);
        }

        /**
         * 读1个字节，即：一个byte类型数据
         * @return
         */
        public int ReadByte()
        {
            return reader.ReadByte();
        }

        /**
         * 读4个字节，即：一个int类型数据
         * @return
         */
        public int ReadInt()
        {
            return reader.ReadInt32();
        }

        /**
         * 读2个字节，即：一个short类型数据
         * @return
         */
        public ushort ReadShort()
        {
            // Reads the same two bytes WriteShort wrote; the cast keeps the bit pattern, so 0xFFFF
            // reads as 65535.
            return (ushort)reader.ReadInt16();
        }

        /**
         * 读8个字节，即：一个long类型数据
         * @return
         */
        public long ReadLong()
        {
            return reader.ReadInt64();
        }

        /**
         * 读4个字节，即：一个float类型数据
         * @return
         */
        public float ReadFloat()
        {
            byte[] v = BitConverter.GetBytes(reader.ReadSingle());
            Array.Reverse(v);
            return BitConverter.ToSingle(v, 0);
        }

        /**
         * 读8个字节，即：一个double类型数据
         * @return
         */
        public double ReadDouble()
        {
            byte[] v = BitConverter.GetBytes(reader.ReadDouble());
            Array.Reverse(v);
            return BitConverter.ToDouble(v, 0);
        }

        /**
         * 读取一个字符串(UTF8格式)
         * @return
         */
        public String ReadString()
        {
            ushort len = ReadShort();
            byte[] bytes = new byte[len];
            // BinaryReader.ReadBytes returns fewer bytes if the stream ends first, so a short
            // buffer yields a truncated string rather than an error.
            bytes = reader.ReadBytes(len);
            return Encoding.UTF8.GetString(bytes);
        }

        /**
         * 读取一个byte数组
         * @return
         */
        public byte[] ReadBytes()
        {
            ushort len = ReadShort();
            return reader.ReadBytes(len);
        }

        /**
         * 转成Byte数组
         * @return
         */
        public byte[] ToBytes()
        {
            // ToArray copies the whole stream regardless of position, so on a reading buffer it
            // returns every byte it was given.
            return stream.ToArray();
        }

        public void Flush()
        {
            writer.Flush();
        }
    }
}
