using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace GalbeTo.GenericData
{
    public static class CompressionHelper
    {
        /// <summary>
        /// ZLib gives the zlib format (header, deflate data, Adler-32); None gives data unchanged.
        /// </summary>
        public static byte[] CompressBytes(byte[] data, CompressionType compressionType)
        {
            if (compressionType != CompressionType.ZLib)
                return data;
            MemoryStream output = new MemoryStream();
            using (DeflaterOutputStream zlib = new DeflaterOutputStream(output, new Deflater()))
                zlib.Write(data, 0, data.Length);
            return output.ToArray();
        }
    }
}
