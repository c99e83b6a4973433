using System;

namespace JalvaVia.Resource
{
    /// <summary>
    /// GarviRen resource data: the resource's bytes, compressed once bCompress is set.
    /// </summary>
    public abstract class GarviRenData
    {
        protected byte[] data;
        protected bool bCompress;

        public GarviRenType Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Uncompressed size of the pixel data
        /// </summary>
        public int ResourceSize { get; protected set; }

        /// <summary>
        /// Length of the stored bytes, the compressed length when compressed
        /// </summary>
        public int DataLength { get { return data == null ? 0 : data.Length; } }

        /// <summary>
        /// The stored bytes, as they go into an archive
        /// </summary>
        public byte[] Raw { get { return data; } }

        /// <summary>
        /// Compressed copy of the data, null where it fails
        /// </summary>
        public byte[] Compress()
        {
            try
            {
                return Convert.Compress(data);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Decompressed copy of the data, null where it fails
        /// </summary>
        public byte[] Decompress()
        {
            try
            {
                return Convert.Decompress(data, 0, data.Length);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public abstract byte[] GetGarviRenHeader();
    }
}
