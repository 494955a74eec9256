// Minimal PNG writer (8-bit greyscale) for the barcode images.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Acr.BarCodes
{
    internal static class PngEncoder
    {
        private static readonly uint[] CrcTable = MakeCrcTable();

        /// <summary>Encodes 32-bit BGRA pixels, as ZXing gives them, as a greyscale PNG.</summary>
        public static byte[] EncodeBgra(int width, int height, byte[] bgra)
        {
            var output = new MemoryStream();
            output.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);

            var header = new MemoryStream();
            WriteUInt32(header, (uint)width);
            WriteUInt32(header, (uint)height);
            header.Write(new byte[] { 8, 0, 0, 0, 0 }, 0, 5); // bit depth 8, greyscale, deflate, no filter, no interlace
            WriteChunk(output, "IHDR", header.ToArray());

            var compressed = new MemoryStream();
            using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                var row = new byte[width + 1]; // leading 0 = no filter for this row
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int i = (y * width + x) * 4;
                        row[x + 1] = (byte)((bgra[i] + bgra[i + 1] + bgra[i + 2]) / 3);
                    }
                    zlib.Write(row, 0, row.Length);
                }
            }
            WriteChunk(output, "IDAT", compressed.ToArray());
            WriteChunk(output, "IEND", new byte[0]);
            return output.ToArray();
        }

        private static void WriteChunk(Stream output, string type, byte[] data)
        {
            var typeBytes = Encoding.ASCII.GetBytes(type);
            WriteUInt32(output, (uint)data.Length);
            output.Write(typeBytes, 0, 4);
            output.Write(data, 0, data.Length);
            uint crc = Crc(0xFFFFFFFF, typeBytes);
            crc = Crc(crc, data);
            WriteUInt32(output, crc ^ 0xFFFFFFFF);
        }

        private static void WriteUInt32(Stream output, uint value)
        {
            output.WriteByte((byte)(value >> 24));
            output.WriteByte((byte)(value >> 16));
            output.WriteByte((byte)(value >> 8));
            output.WriteByte((byte)value);
        }

        private static uint Crc(uint crc, byte[] data)
        {
            foreach (var b in data)
                crc = CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        private static uint[] MakeCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
