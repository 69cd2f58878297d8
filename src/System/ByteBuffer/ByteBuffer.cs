/*
 * Builds and reads binary messages in a fixed 16 KB array. Push methods append at the length mark.
 * Put methods write at the position mark and raise the length when they pass it. Pop methods read
 * from the position up to the length. Multi-byte values follow Order, which is big-endian by
 * default. Multi-byte Pop methods return 0 or an empty array rather than read past the length,
 * while writes past 16 KB throw from the array access.
 */
using System;
using System.ByteBuffer;
using System.Collections.Generic;

namespace System.ByteBuffer 
{public class ByteBuffer
    {
        /// <summary>
        /// Capacity is fixed at 16384 bytes; nothing grows the array, so any write that would go
        /// past index 16383 throws.
        /// </summary>
        private const int MAX_LENGTH = 1024 * 16;
        byte[] TEMP_BYTE_ARRAY = new byte[MAX_LENGTH];
		
        private ByteOrder BYTE_ORDER;
        /// <summary>
        /// Count of bytes written from index 0; Push methods append here, Pop methods stop here,
        /// and Put methods raise it when they write past it.
        /// </summary>
        private int CURRENT_LENGTH;
        /// <summary>
        /// Read mark for Pop methods and write mark for Put methods; Push methods leave it alone.
        /// </summary>
        private int CURRENT_POSITION;
        /// <summary>
        /// Holds the array most recently returned by ToByteArray; each call allocates a new one.
        /// </summary>
        private byte[] RETURN_ARRAY;

        public ByteBuffer()
        {
            Initialize();
            BYTE_ORDER = (ByteOrder.ByteOrder_BIG_ENDIAN);

        }

        /// <summary>
        /// Loads the given bytes as initial content: Length becomes bytes.Length and Position stays
        /// 0, so the data can be read back with Pop methods. Order is set after the copy, which
        /// does not depend on it.
        /// </summary>
        public ByteBuffer(byte[] bytes)
        {
            Initialize();
            PushByteArray(bytes);
            BYTE_ORDER = (ByteOrder.ByteOrder_BIG_ENDIAN);
        }

        /// <summary>
        /// Changing Order affects only multi-byte values pushed, put or popped afterwards; bytes
        /// already in the array are not rewritten.
        /// </summary>
        public ByteOrder Order
        {
            get
            {
                return BYTE_ORDER;
            }
            set
            {
                BYTE_ORDER = value;
            }
        }

        public int Length
        {
            get
            {
                return CURRENT_LENGTH;
            }
        }
        public int Position
        {
            get
            {
                return CURRENT_POSITION;
            }
            set
            {
                // No range check here. A position past Length makes multi-byte Pop calls return 0
                // or an empty array, and Put calls write there and stretch Length up to it.
                CURRENT_POSITION = value;
            }
        }

        public byte[] ToByteArray()
        {
            // Copies bytes 0 to Length-1 into a new array, so later writes do not change what was
            // returned.
            RETURN_ARRAY = new byte[CURRENT_LENGTH];
            Array.Copy(TEMP_BYTE_ARRAY, 0, RETURN_ARRAY, 0, CURRENT_LENGTH);
            return RETURN_ARRAY;
        }

        public byte[] ToByteArray(int start, int dateSize)
        {
            // Copies dateSize bytes from start without checking Length, so it can return bytes
            // beyond Length; Array.Copy throws only when the range leaves the 16 KB array.
            RETURN_ARRAY = new byte[dateSize];
            Array.Copy(TEMP_BYTE_ARRAY, start, RETURN_ARRAY, 0, dateSize);
            return RETURN_ARRAY;
        }

        /// <summary>
        /// Rewinds both marks to 0 so the buffer can be reused; the next Push and Pop calls start
        /// at the front of the array.
        /// </summary>
        public void Initialize()
        {
            TEMP_BYTE_ARRAY.Initialize();
            this.CURRENT_LENGTH = 0;
            this.CURRENT_POSITION = 0;
        }

 
        /// <summary>
        /// 向Byte数组内添加一个Byte
        /// </summary>
        public void PushByte(byte by)
        {
            // Writes at Length and moves it on by one; Position is untouched, so appended data is
            // popped later from wherever reading left off.
            TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = by;
        }

        /// <summary>
        /// 向Byte数组内添加一个Byte数组
        /// </summary>
        public void PushByteArray(byte[] ByteArray)
        {
            // Copies the whole array at Length; if it does not fit in the remaining capacity,
            // CopyTo throws and Length keeps its old value.
            ByteArray.CopyTo(TEMP_BYTE_ARRAY, this.CURRENT_LENGTH);
            this.CURRENT_LENGTH += ByteArray.Length;

        }

        public void PushByteArray(byte[] ByteArray, int srcOffset, int byteCount)
        {
            // Guards only the end of the source: with a 10-byte array, offset 8 and count 3 give
            // 11 > 10, which throws before anything is written.
            if (srcOffset + byteCount > ByteArray.Length)
            {
                throw new Exception("PushByteArray Exception");
            }
            for (int i = srcOffset; i < srcOffset + byteCount; ++i)
                PushByte(ByteArray[i]);
        }



        /// <summary>
        /// 向Byte数组内添加一个Int16
        /// </summary>
        public void PushUInt16(ushort Num)
        {
                // Push methods write in Order, as the Pop methods read.
                if (this.BYTE_ORDER == ByteOrder.ByteOrder_LITTLE_ENDIAN)
                    Num = (ushort)((Num >> 8) | (Num << 8));
                // After the optional swap the high byte is written first: for 0x1234 that is 12 34
                // in big-endian and 34 12 in little-endian.
                this.TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = (byte)((Num & 0xFF00) >> 8 & 0x00FF);
                this.TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = (byte)((Num & 0xFF) & 0x00FF);

        }

        public void PushInt(uint Num)
        {
                // For little-endian all four bytes are reversed first, so the big-endian writes
                // below put them out lowest byte first.
                if (this.BYTE_ORDER == ByteOrder.ByteOrder_LITTLE_ENDIAN)
                    Num = (Num >> 24) | ((Num >> 8) & 0xFF00) | ((Num << 8) & 0xFF0000) | (Num << 24);
                this.TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = (byte)((Num & 0xFF000000) >> 24 & 0x000000FF);
                this.TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = (byte)((Num & 0x00FF0000) >> 16 & 0x000000FF);
                this.TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = (byte)((Num & 0x0000FF00) >> 8 & 0x000000FF);
                this.TEMP_BYTE_ARRAY[this.CURRENT_LENGTH++] = (byte)((Num & 0x000000FF) & 0x000000FF);

        }

        /// <summary>
        /// 向Byte数组内添加一个Long
        /// </summary>
        public void PushLong(Int64 Num)
        {

            // Only the low 32 bits are written, in Order, as PushInt writes them, so this uses 4
            // bytes, not 8.
            PushInt((uint)Num);

        }
        /// <summary>
        /// 从Byte数组内取出一个Byte
        /// </summary>
        public byte PopByte()
        {
            // Reads one byte with no check against Length and advances Position by one.
            return this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++];
        }



        /// <summary>
        /// 从Byte数组内取出一个Int16
        /// </summary>
        public ushort PopUInt16()
        {
            // Needs two bytes before Length; otherwise it returns 0 and leaves Position where it
            // was, so a real 0 and too little data look the same. With Length 4, position 2 reads
            // bytes 2 and 3, while position 3 returns 0.
            if (this.CURRENT_POSITION + 1 >= this.CURRENT_LENGTH)
            {
                return 0;
            }
            switch (this.BYTE_ORDER)
            {
                case ByteOrder.ByteOrder_BIG_ENDIAN:
                    {
                        ushort temp = (ushort)((this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION] << 8) |
                            (this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 1]));
                        this.CURRENT_POSITION += 2;
                        return temp;

                    }
                case ByteOrder.ByteOrder_LITTLE_ENDIAN:
                    {
                        ushort temp = (ushort)((this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 1] << 8) |
                            (this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION]));
                        this.CURRENT_POSITION += 2;
                        return temp;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 从Byte数组内取出一个Int32
        /// </summary>
        public uint PopUInt()
        {
            // Same rule for four bytes: with Length 8, position 4 reads bytes 4 to 7, while
            // position 5 returns 0 without moving.
            if (this.CURRENT_POSITION + 3 >= this.CURRENT_LENGTH)
            {
                return 0;
            }
            switch (this.BYTE_ORDER)
            {
                case ByteOrder.ByteOrder_BIG_ENDIAN:
                    {
                        uint temp = ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION]) << 24) +
                            ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 1]) << 16) +
                        ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 2]) << 8) +
                         (uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 3]);

                        this.CURRENT_POSITION += 4;
                        return temp;
                    }
                case ByteOrder.ByteOrder_LITTLE_ENDIAN:
                    {
                        uint temp = ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 3]) << 24) +
                            ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 2]) << 16) +
                        ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 1]) << 8) +
                         (uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 0]);

                        this.CURRENT_POSITION += 4;

                        return temp;
                    }
                default:
                    return 0;
            }

        }

        /// <summary>
        /// 从Byte数组内取出一个Int64
        /// </summary>
        public Int64 PopLong()
        {
			
            // Reads four bytes, not eight, matching PushLong and PutLong; the uint result widens
            // without sign, so a pushed -1 comes back as 4294967295.
            if (this.CURRENT_POSITION + 3 >= this.CURRENT_LENGTH)
            {
                return 0;
            }
            switch (this.BYTE_ORDER)
            {
                case ByteOrder.ByteOrder_BIG_ENDIAN:
                    {
                        uint temp = ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION]) << 24) +
                            ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 1]) << 16) +
                        ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 2]) << 8) +
                         (uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 3]);

                        this.CURRENT_POSITION += 4;
                        return temp;
                    }
                case ByteOrder.ByteOrder_LITTLE_ENDIAN:
                    {
                        uint temp = ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 3]) << 24) +
                            ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 2]) << 16) +
                        ((uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 1]) << 8) +
                         (uint)(this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION + 0]);

                        this.CURRENT_POSITION += 4;
                        return temp;


                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 从Byte数组内取出一个Byte数组
        /// </summary>
        public byte[] PopByteArray(int Length)
        {
            // Requires all Length bytes to be present; if they are not, it returns an empty array
            // and Position stays put.
            if (this.CURRENT_POSITION + Length > this.CURRENT_LENGTH)
            {
                return new byte[0];
            }
            byte[] Buff = new byte[Length];
            Array.Copy(this.TEMP_BYTE_ARRAY, this.CURRENT_POSITION, Buff, 0, Length);
            this.CURRENT_POSITION += Length;
            return Buff;
        }

        /// <summary>
        /// /从Byte数组内取出剩余的byte数组
        /// </summary>
        public byte[] PopByteArray()
        {
            // Takes everything from Position to Length and leaves Position at Length; a Position
            // already past Length yields an empty array.
            int len = this.CURRENT_LENGTH - this.CURRENT_POSITION;

            if (len < 0)
                return new byte[0];

            byte[] Buff = new byte[len];
            Array.Copy(this.TEMP_BYTE_ARRAY, this.CURRENT_POSITION, Buff, 0, len);
            this.CURRENT_POSITION += len;
            return Buff;
        }


        public Byte Get(long index)
        {
            // Get and Put use raw indexes into the 16 KB array and change neither mark, so a Put
            // beyond Length is not counted in Length or in ToByteArray.
            return TEMP_BYTE_ARRAY[index];
        }

        public void Put(long index, byte value)
        {
            TEMP_BYTE_ARRAY[index] = value;
        }

        public void PutByte(byte by)
        {

            // Overwrites at Position, so a write inside existing data keeps Length: with Length
            // 10, a write at position 4 leaves it at 10, while a write at position 10 makes it 11.
            this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = by;

            if (CURRENT_POSITION > CURRENT_LENGTH)
                CURRENT_LENGTH = CURRENT_POSITION;

        }

        public void PutUInt16(ushort Num)
        {
            // Writes the bytes directly in Order instead of swapping first; if Order matches
            // neither case, nothing is written and Position stays.
            switch (this.BYTE_ORDER)
            {
                case ByteOrder.ByteOrder_BIG_ENDIAN:
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF00) >> 8 & 0x00FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF) & 0x00FF);
                    break;
                case ByteOrder.ByteOrder_LITTLE_ENDIAN:
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF) & 0x00FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF00) >> 8 & 0x00FF);

                    break;
            }
            if (CURRENT_POSITION > CURRENT_LENGTH)
                CURRENT_LENGTH = CURRENT_POSITION;
        }


        public void PutInt(uint Num)
        {
            switch (this.BYTE_ORDER)
            {
                case ByteOrder.ByteOrder_BIG_ENDIAN:
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF000000) >> 24 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x00FF0000) >> 16 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x0000FF00) >> 8 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x000000FF) & 0x000000FF);
                    break;
                case ByteOrder.ByteOrder_LITTLE_ENDIAN:

                    // Lowest byte first: 0x12345678 goes out as 78 56 34 12.
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x000000FF) & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x0000FF00) >> 8 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x00FF0000) >> 16 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF000000) >> 24 & 0x000000FF);
                    break;
            }
            if (CURRENT_POSITION > CURRENT_LENGTH)
                CURRENT_LENGTH = CURRENT_POSITION;
        }

        public void PutLong(Int64 Num)
        {
            // The masks select only bytes 0 to 3 of the 64-bit value, so PutLong writes four
            // bytes, just like PutInt.
            switch (this.BYTE_ORDER)
            {
                case ByteOrder.ByteOrder_BIG_ENDIAN:
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF000000) >> 24 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x00FF0000) >> 16 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x0000FF00) >> 8 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x000000FF) & 0x000000FF);
                    break;
                case ByteOrder.ByteOrder_LITTLE_ENDIAN:

                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x000000FF) & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x0000FF00) >> 8 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0x00FF0000) >> 16 & 0x000000FF);
                    this.TEMP_BYTE_ARRAY[this.CURRENT_POSITION++] = (byte)((Num & 0xFF000000) >> 24 & 0x000000FF);
                    break;
            }
            if (CURRENT_POSITION > CURRENT_LENGTH)
                CURRENT_LENGTH = CURRENT_POSITION;
        }

        public void PutByteArray(byte[] ByteArray, int srcOffset, int byteCount)
        {
            // Checks the source range as PushByteArray does, then overwrites byte by byte at
            // Position through PutByte.
            if (srcOffset + byteCount > ByteArray.Length)
            {
                throw new Exception("PushByteArray Exception");
            }
            for (int i = srcOffset; i < srcOffset + byteCount; ++i)
                PutByte(ByteArray[i]);
        }

        public void PutByteArray(byte[] ByteArray)
        {
            // Overwrites at Position rather than appending at Length; Length grows only by the
            // bytes written past its old end.
            for (int i = 0; i < ByteArray.Length; ++i)
                PutByte(ByteArray[i]);
        }

    }

}
