using System.Drawing;
using System.Drawing.Imaging;

namespace JalvaVia.Controls
{
	/// <summary>Size and pixel format of the bitmap a BinaryViewer shows</summary>
	public struct BinaryHeader
	{
		public static readonly BinaryHeader Empty = new BinaryHeader();

		public int Width;
		public int Height;
		public PixelFormat Bpp;

		public Rectangle Rectangle { get { return new Rectangle(0, 0, Width, Height); } }
	}
}
