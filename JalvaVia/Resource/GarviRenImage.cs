using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Drawing.Drawing2D;

namespace JalvaVia.Resource
{
    /// <summary>
    /// GarviRen Image resource data
    /// </summary>
    public sealed class GarviRenImage : GarviRenData
    {
        #region Member variables

        #region Public

        /// <summary>
        /// Bitmap width,Read only
        /// </summary>
        public int Width { get; internal set; } // Bitmap width

        /// <summary>
        /// Bitmap height,Read only
        /// </summary>
        public int Height { get; internal set; } // Bitmap height (per frame)

        /// <summary>
        /// GarviRen Image height = Height * total frame count,Read only
        /// </summary>
        public int GarviRenHeight { get; internal set; }

        /// <summary>
        /// PixelFormat Per Bits,Read only
        /// </summary>
        public int Bpp { get; internal set; } // PixelFormat Per Bits, Read only

        /// <summary>
        /// PixelData per line,Read only
        /// </summary>
        public int Stride { get; internal set; }

        /// <summary>
        /// PixelData color format,Read only
        /// </summary>
        public PixelFormat Pixel { get; internal set; }

        /// <summary>
        /// Whether it is a multi-frame image,Read only
        /// </summary>
        public bool IsMultiFrame { get; internal set; } // Whether it is a multi-frame image

        /// <summary>
        /// Counts the split frame bitmaps, not the header frame field; it is 0 until an Open call
        /// or MultiFrame succeeds.
        /// </summary>
        public int TotalFrameCount { get { return this.BitmapFrames.Count; } }

        /// <summary>
        /// current frame bitmap index, -1 if opened by none
        /// </summary>
        public int CurrentFrameIndex { get; set; } = -1;

        /// <summary>
        /// Reads under the same lock MultiFrame holds while it rebuilds the list, so a reader never
        /// sees a half-filled frame list.
        /// </summary>
        public Bitmap CurrentFrameBitmap
        {
            get
            {
                lock (this.BitmapFrames)
                {
                    // Throws when nothing is open, because CurrentFrameIndex starts at -1 and
                    // Close empties the list.
                    if (CurrentFrameIndex < 0 || CurrentFrameIndex >= BitmapFrames.Count)
                        throw new ArgumentOutOfRangeException();

                    return BitmapFrames[CurrentFrameIndex];
                }
            }
        }

        #endregion

        #region Private

        private List<Bitmap> BitmapFrames; // Multi frame sequence bitmap

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GarviRenImage() : base()
        {
            Width = 0;
            Height = 0;
            Bpp = 16;
            BitmapFrames = new List<Bitmap>();
        }

        /// <summary>
        /// Get image decoders filter
        /// </summary>
        /// <returns>Image decoders filter string</returns>
        public static string SupportedImageDecodersFilter()
        {
            var decoders = ImageCodecInfo.GetImageDecoders();

            var fileFormatsFilter = String.Join(";", decoders.Select(decoder => decoder.FilenameExtension)).ToLowerInvariant();
            var extensionDescFilter = new StringBuilder(500).AppendFormat("Image files|{0}", fileFormatsFilter);

            foreach (var decoder in decoders)
            {
                var extension = decoder.FilenameExtension.ToLowerInvariant();

                string desc;
                switch (decoder.FormatDescription)
                {
                    case "BMP": desc = "Windows Bitmap"; break;
                    case "JPEG": desc = "JPEG file"; break;
                    case "GIF": desc = "Graphics Interchange Format"; break;
                    case "TIFF": desc = "Tagged Image File Format"; break;
                    case "PNG": desc = "Portable Network Graphics"; break;
                    default: desc = decoder.FormatDescription; break;
                }
                extensionDescFilter.AppendFormat("|{0}|{1}", desc, extension);
            }

            return extensionDescFilter.ToString();
        }

        /// <summary>
        /// Open bitmap
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public bool OpenBitmap(Bitmap bitmap)
        {
            // A converted copy is this method's own, and is disposed once its clone is taken.
            Bitmap source = bitmap;

            // 16 bit per pixel, RGB565 format
            if (Image.GetPixelFormatSize(bitmap.PixelFormat) != 16) // Not 16bpp
            {
                string filename = bitmap.Tag as string;
                // Redraws into a new 16bpp RGB565 bitmap, so every later LockBits reads the device
                // pixel format without a conversion pass.
                Bitmap tmpbitmap = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format16bppRgb565);
                Graphics graphic = Graphics.FromImage(tmpbitmap);
                // Nearest-neighbour keeps source pixels as they are instead of blending them,
                // since the target size equals the source size.
                graphic.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphic.DrawImage(bitmap, new Rectangle(0, 0, tmpbitmap.Width, tmpbitmap.Height));
                graphic.Dispose();
                // The caller's bitmap is disposed here, so it must not be used after OpenBitmap
                // returns when it was not already 16bpp.
                bitmap.Dispose(); // Resolve the error message when refreshing layout in WindowsXP 32-bits
                bitmap = tmpbitmap;
                // Tag carries the file name into Name, so it is copied across before the original
                // bitmap is gone.
                bitmap.Tag = filename;
            }

            // Copy image bit data to stream
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(new Point(0, 0), bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format16bppRgb565);
            Type = GarviRenType.FC_Image;
            Name = bitmap.Tag as string;
            Width = bitmapData.Width;
            Height = bitmapData.Height;
            GarviRenHeight = bitmapData.Height;
            Bpp = Image.GetPixelFormatSize(bitmapData.PixelFormat);
            Stride = Math.Abs(bitmapData.Stride);
            Pixel = bitmapData.PixelFormat;
            // Stride is rounded up to 4 bytes, e.g. width 3 gives 3*2=6 pixel bytes and a stride
            // of 8, so the size counts 8 bytes per row.
            ResourceSize = bitmapData.Height * bitmapData.Stride;
            data = new byte[bitmapData.Stride * bitmapData.Height];
            bCompress = false;
            Marshal.Copy(bitmapData.Scan0, data, 0, Stride * Height);
            bitmap.UnlockBits(bitmapData);

            // Prepare for multi frame
            IsMultiFrame = false;
            foreach (var frame in BitmapFrames)
                frame.Dispose();
            BitmapFrames.Clear();
            // The frame list keeps its own clone, separate from the locked copy, so the frame
            // viewer and the raw data stay independent.
            BitmapFrames.Add(bitmap.Clone(new Rectangle(0, 0, Width, Height), PixelFormat.Format16bppRgb565));
            CurrentFrameIndex = 0;
            if (bitmap != source)
                bitmap.Dispose();

            return true;
        }

        /// <summary>
        /// Open GIF bitmap
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public bool OpenGIF(Bitmap bitmap)
        {
            // Get frame dimension
            FrameDimension fd = new FrameDimension(bitmap.FrameDimensionsList[0]);

            // Num of frame
            int FrameCount = bitmap.GetFrameCount(fd);

            // rebuild data array to garviren image
            List<byte> newdata = new List<byte>();
            // Reset before the loop because both totals are summed over every frame.
            GarviRenHeight = 0;
            byte[] tmp = null;
            ResourceSize = 0;

            for (int frame = 0; frame < FrameCount; frame++)
            {
                // Copy image bit data to stream
                bitmap.SelectActiveFrame(fd, frame);
                BitmapData bitmapData = bitmap.LockBits(new Rectangle(new Point(0, 0), bitmap.Size), ImageLockMode.ReadWrite, PixelFormat.Format16bppRgb565);
                // The buffer and header fields come from the first frame only; later frames are
                // assumed to share its size.
                if (tmp == null)
                {
                    tmp = new byte[bitmapData.Height * bitmapData.Stride];
                    Type = GarviRenType.FC_Image;
                    Name = bitmap.Tag as string;
                    Width = bitmapData.Width;
                    Height = bitmapData.Height;
                    Bpp = Image.GetPixelFormatSize(bitmapData.PixelFormat);
                    Stride = Math.Abs(bitmapData.Stride);
                    Pixel = bitmapData.PixelFormat;
                }
                // The same buffer is reused for each frame; AddRange copies its bytes into newdata
                // before the next frame overwrites it.
                Marshal.Copy(bitmapData.Scan0, tmp, 0, bitmapData.Height * bitmapData.Stride);
                ResourceSize += bitmapData.Height * bitmapData.Stride;
                bitmap.UnlockBits(bitmapData);
                // Frames are stacked vertically, e.g. 10 frames of 32 rows give a GarviRenHeight of
                // 320.
                GarviRenHeight += bitmap.Height;
                newdata.AddRange(tmp);
            }

            data = newdata.ToArray();
            bCompress = false;

            // Prepare for multi frames
            return MultiFrame(bitmap.Height);
        }

        /// <summary>
        /// Load image
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="compress"></param>
        /// <returns></returns>
        public bool Open(string filename, bool compress = false)
        {
            try
            {
                if (!File.Exists(filename))
                    throw new FileNotFoundException();

                // Disposed once read: the frames and data are copies of its pixels.
                using (Bitmap bitmap = new Bitmap(filename, true))
                {
                    if (bitmap == null)
                        return false;

                    bitmap.Tag = Path.GetFileNameWithoutExtension(filename);

                    // The choice between single and multi-frame loading goes by extension only; a
                    // non-.gif file always loads as one frame.
                    if (Path.GetExtension(filename).ToLowerInvariant() != ".gif")
                    {
                        OpenBitmap(bitmap);
                    }
                    else
                    {
                        if (!OpenGIF(bitmap)) return false;
                    }
                }

                // Whether to compress
                if (compress)
                {
                    // Compresses the decoded 16bpp data; on success data holds the compressed form
                    // and bCompress marks it for GetBitmapData.
                    byte[] compressed = Compress();
                    if (compressed != null)
                    {
                        data = compressed;
                        bCompress = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                // Rewraps the error with the failing method's name, the error itself as the inner
                // exception.
                throw new Exception(string.Format("Error:{0} - {1}", ex.Message, ex.TargetSite.Name), ex);
            }
            return true;
        }

        /// <summary>
        /// Load image binary data
        /// </summary>
        /// <param name="binary"></param>
        /// <param name="compress"></param>
        /// <returns></returns>
        public bool Open(byte[] binary, bool compress = false) { return Open(binary, 0, binary.Length, compress); }
        public bool Open(byte[] binary, int index, int length, bool compress = false)
        {
            try
            {
                if (binary == null)
                    throw new ArgumentNullException();

                // Header Info
                int pos = index;
                // Header layout, little-endian: type, width, height, frame count at 2 bytes each,
                // then 8 reserved bytes, 16 bytes in total.
                Type = (GarviRenType)BitConverter.ToUInt16(binary, pos); pos += 2; // 2byte
                Width = BitConverter.ToInt16(binary, pos); pos += 2; // 2byte
                Height = BitConverter.ToInt16(binary, pos); pos += 2; // 2byte
                short nFrame = BitConverter.ToInt16(binary, pos);
                // The stored image holds all frames stacked, so the bitmap height is frame count
                // times frame height.
                GarviRenHeight = nFrame * Height; // total frame count of height
                // Frame count 2 byte + reserve 8 byte
                pos += 10;

                // Decompress
                Pixel = PixelFormat.Format16bppRgb565;
                Bpp = Image.GetPixelFormatSize(Pixel);
                // Stride is the bit width rounded up to a 32-bit boundary, e.g. width 5 gives
                // (80+31)/32*4 = 12 bytes.
                Stride = ((Bpp * Width + 31) / 32 * 4);

                data = Convert.Decompress(binary, pos, length);
                bCompress = false;

                // Copy raw data to bitmap
                using (Bitmap bitmap = new Bitmap(Width, GarviRenHeight, Pixel))
                {
                    BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, Width, GarviRenHeight), ImageLockMode.ReadWrite, Pixel);
                    // Copies Stride*GarviRenHeight bytes, so the decompressed data must be at least
                    // that long.
                    Marshal.Copy(data, 0, bitmapData.Scan0, bitmapData.Stride * bitmapData.Height);
                    bitmap.UnlockBits(bitmapData);

                    ResourceSize = bitmapData.Stride * bitmapData.Height;

                    if (nFrame == 1)
                    {
                        // Prepare for single frame
                        IsMultiFrame = false;
                        foreach (var frame in BitmapFrames)
                            frame.Dispose();
                        BitmapFrames.Clear();
                        // With a single frame the whole bitmap is the frame, so it is cloned directly
                        // instead of going through MultiFrame.
                        BitmapFrames.Add(bitmap.Clone(new Rectangle(0, 0, Width, Height), PixelFormat.Format16bppRgb565));
                        CurrentFrameIndex = 0;
                    }
                    else
                    {
                        // Prepare for multi frames
                        if (!MultiFrame(Height)) return false;
                    }
                }
                    
                // Whether to compress
                if (compress)
                {
                    byte[] compressed = Compress();
                    if (compressed != null)
                    {
                        data = compressed;
                        bCompress = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception) { return false; }

            return true;
        }

        /// <summary>
        /// Close image
        /// </summary>
        public void Close()
        {
            // Zeroes the pixel buffer in place before the frame bitmaps are released.
            if (data != null)
                Array.Clear(data, 0, DataLength);

            foreach (var bitmap in BitmapFrames)
                bitmap.Dispose();

            BitmapFrames.Clear();
        }

        /// <summary>
        /// Width and height of a single frame
        /// </summary>
        public Rectangle BitmapRect { get { return new Rectangle(0, 0, Width, Height); } }

        /// <summary>
        /// Get GarviRen image header byte data
        /// </summary>
        /// <returns></returns>
        public override byte[] GetGarviRenHeader()
        {
            // Builds the same 16-byte layout that Open(byte[]) reads back: four Int16 fields
            // followed by four zero Int16 reserved fields.
            List<byte> bytes = new List<byte>();

            bytes.AddRange(BitConverter.GetBytes((Int16)Type));
            bytes.AddRange(BitConverter.GetBytes((Int16)Width));
            bytes.AddRange(BitConverter.GetBytes((Int16)Height));
            // Writes the number of split frames, so MultiFrame or an Open call must have run for
            // this to be nonzero.
            bytes.AddRange(BitConverter.GetBytes((Int16)TotalFrameCount));
            bytes.AddRange(BitConverter.GetBytes((Int16)0));
            bytes.AddRange(BitConverter.GetBytes((Int16)0));
            bytes.AddRange(BitConverter.GetBytes((Int16)0));
            bytes.AddRange(BitConverter.GetBytes((Int16)0));

            return bytes.ToArray();
        }

        /// <summary>
        /// Get the raw data of the GarviRen image, if compressed, get the original
        /// </summary>
        /// <returns></returns>
        public byte[] GetBitmapData()
        {
            // Decompress
            if (bCompress)
                return Decompress();

            return data;
        }

        /// <summary>
        /// Get current frame bitmap
        /// </summary>
        /// <returns></returns>
        public Bitmap GetBitmap() { return CurrentFrameBitmap; }

        /// <summary>
        /// Handle MultiFrame images
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        public bool MultiFrame(int height)
        {
            try
            {
                // Height 0 passes this check but then fails on the division below, and that
                // failure leads to the cleanup path.
                if (height < 0 || height > GarviRenHeight)
                    throw new ArgumentException();

                byte[] bitmapdata = GetBitmapData();
                // Rows across all stacked frames, e.g. 320 rows at height 32 give 10 frames.
                int Lines = bitmapdata.Length / Stride;    // 總行數
                int count = height * Stride;              // 指定行數的Byte
                int number = Lines / height;              // 圖片數量

                // Data that does not split into whole frames is rejected instead of dropping the
                // remainder rows.
                if (Lines % height != 0)                   // 檢查不整除為多餘
                    throw new ArgumentException();

                lock (BitmapFrames)
                {
                    foreach (var frame in BitmapFrames)
                        frame.Dispose();
                    BitmapFrames.Clear();

                    //切開圖片
                    for (int i = 0; i < number; ++i)
                    {
                        Bitmap bitmap = new Bitmap(Width, height, Pixel);
                        // Byte offset of frame i, the same as i frames of height*Stride bytes
                        // each.
                        int n = height * i * Stride;

                        BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, Width, height), ImageLockMode.ReadWrite, Pixel);
                        Marshal.Copy(bitmapdata, n, bitmapData.Scan0, count);
                        bitmap.UnlockBits(bitmapData);
                        BitmapFrames.Add(bitmap);
                    }

                    // From here on Height means per-frame height, matching what the header writes.
                    Height = height;
                }

                IsMultiFrame = BitmapFrames.Count > 1;
                CurrentFrameIndex = 0;
            }
            catch (Exception)
            {
                foreach (var frame in BitmapFrames)
                    frame.Dispose();
                BitmapFrames.Clear();
                // On failure the frame list is emptied and the pixel data zeroed, so the object
                // holds no usable image.
                Array.Clear(data, 0, data.Length);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Move next frame
        /// </summary>
        public void NextFrame()
        {
            CurrentFrameIndex++;
            // Wraps to the first frame; with no frames the index becomes 0 and CurrentFrameBitmap
            // will then throw.
            if (CurrentFrameIndex >= TotalFrameCount) CurrentFrameIndex = 0;
        }

        /// <summary>
        /// Move previous frame
        /// </summary>
        public void PreviousFrame()
        {
            CurrentFrameIndex--;
            // Wraps to the last frame; with no frames this gives -1.
            if (CurrentFrameIndex < 0) CurrentFrameIndex = TotalFrameCount - 1;
        }
    }
}
