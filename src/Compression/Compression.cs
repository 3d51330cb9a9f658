using System.IO;
using System.IO.Compression;

namespace Compression
{
    /// <summary>
    /// Decompresses stored data.
    /// </summary>
    public static class Compression
    {
        /// <summary>
        /// Decompresses data of the given compression type (GZip).
        /// </summary>
        public static byte[] Decompress(byte[] data, CompressionTypes compressionType)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
