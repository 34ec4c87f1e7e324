using System;
using System.IO;
using System.IO.Compression;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Compresses and decompresses the files exchanged with the sync server (the catalogue package
    /// it sends, the orders sent to it, the order backups) in the gzip format. The server uses this
    /// same class, so both ends agree on the format.
    /// </summary>
    public static class Comprimir
    {
        /// <summary>Writes to <paramref name="to"/> the gzip-compressed copy of <paramref name="from"/>. False when it fails.</summary>
        public static bool Compress(string from, string to)
        {
            try
            {
                using (Stream origen = File.OpenRead(from))
                using (Stream destino = File.Create(to))
                using (GZipStream gz = new GZipStream(destino, CompressionMode.Compress))
                {
                    origen.CopyTo(gz);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Writes to <paramref name="to"/> the decompressed contents of the gzip file <paramref name="from"/>. False when it fails
        /// (missing or not a gzip file), and then no file is left at <paramref name="to"/>.</summary>
        public static bool Decompress(string from, string to)
        {
            try
            {
                using (Stream origen = File.OpenRead(from))
                using (GZipStream gz = new GZipStream(origen, CompressionMode.Decompress))
                using (Stream destino = File.Create(to))
                {
                    gz.CopyTo(destino);
                }
                return true;
            }
            catch (Exception)
            {
                if (File.Exists(to))
                    File.Delete(to);
                return false;
            }
        }
    }
}
