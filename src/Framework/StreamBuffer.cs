using System;
using System.Text;

namespace Framework
{
    /// <summary>
    /// Byte buffer of one network packet, or of the bytes received so far. Writes append
    /// little-endian values at Length; reads take bytes from Position. FormattedBuffer puts the
    /// packet size (content length + 2) in front for the wire.
    /// </summary>
    public class StreamBuffer
    {
        private byte[] m_buffer;
        private int m_length;
        private int m_position;

        /// <summary>
        /// Empty, with room for one packet of the largest 16-bit size.
        /// </summary>
        public StreamBuffer()
        {
            m_buffer = new byte[65536];
        }

        public StreamBuffer(byte[] data)
        {
            m_buffer = (byte[])data.Clone();
            m_length = data.Length;
        }

        public byte[] Buffer { get { return m_buffer; } }

        /// <summary>
        /// Write index: the number of content bytes.
        /// </summary>
        public int Length { get { return m_length; } }

        /// <summary>
        /// Read index. It is 0 between calls, because Read moves the unread bytes to the front.
        /// </summary>
        public int Position { get { return m_position; } }

        /// <summary>
        /// Free bytes after Length, where a receive may write.
        /// </summary>
        public int Available { get { return m_buffer.Length - m_length; } }

        /// <summary>
        /// Adds the bytes a receive wrote at Buffer[Length...] to the content.
        /// </summary>
        public int Offset { set { m_length += value; } }

        /// <summary>
        /// The packet as sent: u16 size (content + 2) little-endian, then the content.
        /// </summary>
        public byte[] FormattedBuffer
        {
            get
            {
                byte[] result = new byte[m_length + 2];
                int size = m_length + 2;
                result[0] = (byte)size;
                result[1] = (byte)(size >> 8);
                Array.Copy(m_buffer, 0, result, 2, m_length);
                return result;
            }
        }

        public void Reset()
        {
            m_position = 0;
            m_length = 0;
        }

        public void WriteData(ushort value)
        {
            WriteLittleEndian(value, 2);
        }

        public void WriteData(uint value)
        {
            WriteLittleEndian(value, 4);
        }

        public void WriteData(byte value)
        {
            WriteLittleEndian(value, 1);
        }

        public void WriteData(int value)
        {
            WriteLittleEndian((uint)value, 4);
        }

        public void WriteData(long value)
        {
            WriteLittleEndian((ulong)value, 8);
        }

        /// <summary>
        /// Writes the UTF-8 of s cut to len bytes, zero-padded to exactly len.
        /// </summary>
        public void WriteString(string s, int len)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s ?? string.Empty);
            byte[] field = new byte[len];
            Array.Copy(bytes, field, Math.Min(bytes.Length, len));
            WriteBytes(field);
        }

        /// <summary>
        /// Writes a u16 byte count, then the UTF-8 bytes of s.
        /// </summary>
        public void WriteStringGm(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s ?? string.Empty);
            WriteData((ushort)bytes.Length);
            WriteBytes(bytes);
        }

        /// <summary>
        /// Takes count bytes from Position, or returns null when count is negative or fewer bytes
        /// are unread. Either way the unread bytes then move to the front of the buffer, so a
        /// receive always finds free room after them.
        /// </summary>
        public byte[] Read(int count)
        {
            byte[] result = null;
            if (count >= 0 && m_length - m_position >= count)
            {
                result = new byte[count];
                Array.Copy(m_buffer, m_position, result, 0, count);
                m_position += count;
            }
            int unread = m_length - m_position;
            Array.Copy(m_buffer, m_position, m_buffer, 0, unread);
            m_position = 0;
            m_length = unread;
            return result;
        }

        /// <summary>
        /// Reads a little-endian u16, or 0 when fewer than 2 bytes are unread.
        /// </summary>
        public ushort ReadUInt16()
        {
            byte[] data = Read(2);
            if (data == null)
            {
                return 0;
            }
            return (ushort)(data[0] | (data[1] << 8));
        }

        private void WriteLittleEndian(ulong value, int width)
        {
            EnsureRoom(width);
            for (int i = 0; i < width; i++)
            {
                m_buffer[m_length++] = (byte)(value >> (8 * i));
            }
        }

        private void WriteBytes(byte[] bytes)
        {
            EnsureRoom(bytes.Length);
            Array.Copy(bytes, 0, m_buffer, m_length, bytes.Length);
            m_length += bytes.Length;
        }

        private void EnsureRoom(int count)
        {
            if (m_length + count > m_buffer.Length)
            {
                Array.Resize(ref m_buffer, Math.Max(m_buffer.Length * 2, m_length + count));
            }
        }
    }
}
