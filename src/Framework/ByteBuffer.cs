/*
 * Wraps one MemoryStream in either a BinaryWriter or a BinaryReader, picked by the constructor, so
 * a buffer only writes or only reads. Writes pile up in the stream until ToBytes flushes the
 * writer and copies everything out. Every read passes through CanRead, and after one short read
 * every later read also comes back empty. Strings carry a ushort length prefix and byte arrays an
 * int one, so each Write must be read back with its matching Read.
 */
using System.IO;
using System.Text;

namespace Framework
{
    /// <summary>
    /// Little-endian byte buffer, as the socket framing: new ByteBuffer() writes, new
    /// ByteBuffer(bytes) reads. A read past the end gives 0, "" or an empty array.
    /// </summary>
    public class ByteBuffer
    {
        /// <summary>Byte width of WriteFixString's field (the fixed string width of the messages).</summary>
        private const int FIX_STRING_LENGTH = 32;

        /// <summary>
        /// Exactly one of m_writer and m_reader is set, depending on which constructor ran; the
        /// Write methods need the parameterless one.
        /// </summary>
        private MemoryStream m_stream;
        private BinaryWriter m_writer;
        private BinaryReader m_reader;

        public ByteBuffer()
        {
            m_stream = new MemoryStream();
            m_writer = new BinaryWriter(m_stream);
        }

        public ByteBuffer(byte[] data)
        {
            // A null array reads as an empty buffer, so every read returns 0, "" or an empty
            // array.
            m_stream = new MemoryStream(data ?? new byte[0]);
            m_reader = new BinaryReader(m_stream);
        }

        public void Close()
        {
            if (m_writer != null)
            {
                m_writer.Close();
            }
            if (m_reader != null)
            {
                m_reader.Close();
            }
            // Closing the writer or reader closes the stream too; this call also covers the case
            // where neither exists.
            m_stream.Close();
            // With both cleared, a later Flush does nothing.
            m_writer = null;
            m_reader = null;
        }

        public void WriteByte(byte v)
        {
            m_writer.Write(v);
        }

        public void WriteShort(short v)
        {
            m_writer.Write(v);
        }

        public void WriteUshort(ushort v)
        {
            m_writer.Write(v);
        }

        public void WriteInt(int v)
        {
            m_writer.Write(v);
        }

        public void WriteUint(uint v)
        {
            m_writer.Write(v);
        }

        public void WriteLong(long v)
        {
            m_writer.Write(v);
        }

        public void WriteFloat(float v)
        {
            m_writer.Write(v);
        }

        public void WriteDouble(double v)
        {
            m_writer.Write(v);
        }

        /// <summary>
        /// A ushort byte count, then the UTF-8 bytes.
        /// </summary>
        public void WriteString(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
            // The prefix is a ushort, but all bytes are written. For example, 70000 bytes give a
            // prefix of 4464.
            m_writer.Write((ushort)bytes.Length);
            m_writer.Write(bytes);
        }

        /// <summary>
        /// The UTF-8 bytes in a 32-byte field, cut or padded with zeros.
        /// </summary>
        public void WriteFixString(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
            byte[] field = new byte[FIX_STRING_LENGTH];
            // Text longer than 32 bytes is cut there, which can split a multi-byte UTF-8
            // character. Five bytes of text are followed by 27 zeros.
            System.Array.Copy(bytes, field, System.Math.Min(bytes.Length, FIX_STRING_LENGTH));
            m_writer.Write(field);
        }

        /// <summary>
        /// An int byte count, then the bytes.
        /// </summary>
        public void WriteBytes(byte[] v)
        {
            v = v ?? new byte[0];
            // The prefix here is an int, unlike WriteString's ushort, so ReadBytes is the only
            // matching read.
            m_writer.Write(v.Length);
            m_writer.Write(v);
        }

        public void WriteBuffer(LuaStringBuffer strBuffer)
        {
            WriteBytes(strBuffer.buffer);
        }

        /// <summary>
        /// Whether count more bytes can be read; if not, the rest of the buffer is skipped.
        /// </summary>
        private bool CanRead(int count)
        {
            // On a writing buffer m_reader is null, so every read returns its default.
            if (m_reader != null && m_stream.Length - m_stream.Position >= count)
            {
                return true;
            }
            // Jumping to the end stops later reads from starting in the middle of a field.
            m_stream.Position = m_stream.Length;
            return false;
        }

        public byte ReadByte()
        {
            return CanRead(1) ? m_reader.ReadByte() : (byte)0;
        }

        public short ReadShort()
        {
            return CanRead(2) ? m_reader.ReadInt16() : (short)0;
        }

        public ushort ReadUShort()
        {
            return CanRead(2) ? m_reader.ReadUInt16() : (ushort)0;
        }

        public int ReadInt()
        {
            return CanRead(4) ? m_reader.ReadInt32() : 0;
        }

        public uint ReadUInt()
        {
            return CanRead(4) ? m_reader.ReadUInt32() : 0;
        }

        public long ReadLong()
        {
            return CanRead(8) ? m_reader.ReadInt64() : 0;
        }

        public ulong ReadULong()
        {
            return CanRead(8) ? m_reader.ReadUInt64() : 0;
        }

        public float ReadFloat()
        {
            return CanRead(4) ? m_reader.ReadSingle() : 0;
        }

        public double ReadDouble()
        {
            return CanRead(8) ? m_reader.ReadDouble() : 0;
        }

        public string ReadString()
        {
            // If the prefix is missing, length is 0, CanRead(0) passes and the result is "".
            int length = ReadUShort();
            return CanRead(length) ? Encoding.UTF8.GetString(m_reader.ReadBytes(length)) : "";
        }

        public byte[] ReadBytes()
        {
            int length = ReadInt();
            // A negative count, from a prefix with its top bit set, gives an empty array.
            return length >= 0 && CanRead(length) ? m_reader.ReadBytes(length) : new byte[0];
        }

        public LuaStringBuffer ReadBuffer()
        {
            return new LuaStringBuffer(ReadBytes());
        }

        public byte[] ToBytes()
        {
            // The flush puts any bytes the writer still holds into the stream. ToArray copies the
            // whole stream whatever its Position.
            Flush();
            return m_stream.ToArray();
        }

        public void Flush()
        {
            if (m_writer != null)
            {
                m_writer.Flush();
            }
        }
    }
}
