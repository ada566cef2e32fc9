using System;
using System.Linq;
using System.IO;

namespace beldeVan
{
    /// <summary>
    /// Helper class to calculate CRC32 checksums
    /// </summary>
    public class Crc32Calculator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Crc32Calculator()
        {
            // 0xEDB88320 is the reflected CRC-32 polynomial; each table entry is the byte's CRC
            // after eight shift steps.
            var polynomial = 0xEDB88320u;

            _crc32Table = new uint[256];

            for (uint i = 0; i < 256; i++)
            {
                var crc = i;
                for (var j = 8; j > 0; j--)
                {
                    if ((crc & 1) == 1)
                        crc = (crc >> 1) ^ polynomial;
                    else
                        crc >>= 1;
                }

                _crc32Table[i] = crc;
            }
        }

        /// <summary>
        /// Calculates the CRC32 checksum of an input stream from its beginning; 
        /// the current position is restored after the operation. 
        /// </summary>
        /// <param name="stream">The stream that contains the data to build a checksum of.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public uint GetCrc32(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            var curPos = stream.Position;

            stream.Seek(0, SeekOrigin.Begin);

            var crc32 = uint.MaxValue;

            var buffer = new byte[BUFFER_SIZE];
            var count = BUFFER_SIZE;

            try
            {
                count = stream.Read(buffer, 0, count);
                while (count > 0)
                {
                    for (var i = 0; i < count; i++)
                        crc32 = ((crc32) >> 8) ^ _crc32Table[buffer[i] ^ ((crc32) & 0xff)];

                    // Reads are sized by the previous count, so a short read shrinks every later
                    // read.
                    count = stream.Read(buffer, 0, count);
                }

                stream.Position = curPos;
            }
            catch
            {
                stream.Position = curPos;
                throw;
            }

            return ~crc32;
        }

        /// <summary>
        /// Gets the CRC32 checksum for a byte-array.
        /// </summary>
        /// <param name="bytes">Bytes to get checksum for.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public uint GetCrc32(byte[] bytes)
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes");

            uint crc32 = uint.MaxValue;

            for (int i = 0; i < bytes.Length; i++)
                crc32 = ((crc32) >> 8) ^ _crc32Table[bytes[i] ^ ((crc32) & 0xff)];

            return ~crc32;
        }

        /// <summary>
        /// Used to accumulate the CRC32 for a chunk of data
        /// </summary>
        /// <param name="crc">Cumulative CRC32 for a set of bytes</param>
        /// <param name="bytes">Array of bytes to update the CRC calculation with</param>
        /// <param name="offset">Offset into the byte array to start calculating the CRC</param>
        /// <param name="count">Number of bytes in the array to use for the CRC calculation</param>
        /// <returns>Returns the cumulative CRC32 for the set of bytes added so far</returns>
        public uint UpdateCrc32(uint crc, byte[] bytes, int offset, int count)
        {
            crc = crc ^ uint.MaxValue;
            while (--count >= 0)
                crc = ((crc) >> 8) ^ _crc32Table[((crc) ^ bytes[offset++]) & 0xff];
            return crc ^ uint.MaxValue;
        }

        #region Private Variables

        private const int BUFFER_SIZE = 1024;

        private uint[] _crc32Table;

        #endregion
    }
}
