using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace JalvaVia
{
    /// <summary>
    /// Conversions shared by the resources and the packet protocol.
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// Day zero of the 4-byte day count.
        /// </summary>
        private static readonly DateTime DayZero = new DateTime(2000, 1, 1);

        public static byte[] StrToBytes(string str)
        {
            return Encoding.ASCII.GetBytes(str);
        }

        public static uint DateTimeToDays(DateTime dt)
        {
            return (uint)(dt.Date - DayZero).TotalDays;
        }

        public static DateTime DaysToDateTime(uint days)
        {
            return DayZero.AddDays(days);
        }

        /// <summary>
        /// Marshals the bytes into a packed struct; missing trailing bytes read as zero.
        /// </summary>
        public static T ByteToStruct<T>(byte[] data) where T : struct
        {
            byte[] buffer = new byte[Marshal.SizeOf(typeof(T))];
            if (data != null)
                Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));

            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        public static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
                    gzip.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] data, int index, int length)
        {
            using (GZipStream gzip = new GZipStream(new MemoryStream(data, index, Math.Min(length, data.Length - index)), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
