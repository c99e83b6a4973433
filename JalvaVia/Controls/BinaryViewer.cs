/*
 * Shows a raw pixel buffer or a supplied Bitmap scaled to fit the control, with mouse-wheel zoom
 * and an optional overlay image drawn underneath. InitBitmap must run first: it allocates a bitmap
 * from the header and records the exact byte length that SetBinary later requires before copying
 * bytes straight into the locked pixels. SetBitmap reuses InitBitmap to reset the header and zoom,
 * then shows the caller's bitmap itself. Painting goes through an off-screen bitmap sized in
 * OnSizeChanged, which OnPaint fills and then copies to the screen in one draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JalvaVia.Controls
{
	public class BinaryViewer : Control
	{
		/// <summary>ズーム目盛</summary>
		private const int zoom_tick = 20;
		/// <summary>ズームの最小値</summary>
		private const int zoomMin   = 10;
		/// <summary>ズームの最大値</summary>
		private const int zoomMax   = 800;

		/// <summary>ウィンドウズ デザイナの必須変数です。</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>ビットマップ情報</summary>
		private BinaryHeader binary_header = BinaryHeader.Empty;
		/// <summary>フィットしたビットマップ</summary>
		private Bitmap binary_bitmap = null;
		/// <summary>オーバーレイ表示するレイヤー</summary>
		private Bitmap overlay_bitmap = null;
		/// <summary>現在のズーム値</summary>
		private int zoom = 100;
		/// <summary>バッファ長</summary>
		private int binary_length = 0;
		/// <summary>背景描写のブラシ</summary>
		private Brush bg_brush = null;
		/// <summary>四角を描く際に使用するペン</summary>
		private Pen rt_pen = null;
		/// <summary>メモリ上の描写用Bitmap</summary>
		private Bitmap memory_bitmap = null;
		/// <summary>メモリ上の描写用Graphics</summary>
		private Graphics memory_graph = null;

		/// <summary>基本表示ズーム値(%)</summary>
		public int DefaultZoom = 100;
		/// <summary>ズーム機能の使用</summary>
		public bool EnableZoom = true;
		/// <summary>オーバーレイ表示のアルファ値</summary>
		public float OverlayAlpha = 0.6f;

		/// <summary>ビットマップ情報を取得する</summary>
		public BinaryHeader Header { get { return binary_header; } }
		/// <summary>表示中のビットマップを取得する</summary>
		public Bitmap BinaryBitmap { get { return binary_bitmap; } }
		/// <summary>オーバーレイ表示するビットマップ</summary>
		public Bitmap OverlayBitmap { get { return overlay_bitmap; } set { overlay_bitmap = value; } }
		/// <summary>背景色 (setはペンやブラシのデータ構築もします)</summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			// Brush and pen are recreated on every set; the pen stays red at width 2 whatever the
			// colour, and only the brush follows the new value.
			set {
				base.BackColor = value;
				if (bg_brush != null)
					bg_brush.Dispose();
				if (rt_pen != null)
					rt_pen.Dispose();
				bg_brush = new SolidBrush(base.BackColor);
				rt_pen   = new Pen(System.Drawing.Color.Red);
				rt_pen.Width = 2.0f;
			}
		}

		public BinaryViewer()
		{
			InitializeComponent();

			// Same brush and pen as the BackColor setter builds, so painting and Dispose never
			// meet a null one.
			bg_brush = new SolidBrush(base.BackColor);
			rt_pen   = new Pen(System.Drawing.Color.Red);
			rt_pen.Width = 2.0f;

			MouseWheel += new MouseEventHandler(OnMouseWheel);
		}

		
		/// <summary>ビットマップを初期化する</summary>
		/// <exception cref="System.Exception">例外が送出される可能性があります</exception>
		public void InitBitmap(BinaryHeader header)
		{
			BitmapData bmpdata = null;
			
			try
			{
				binary_header = header;
				// Zoom returns to DefaultZoom each time a new image is set up.
				zoom          = DefaultZoom;
				binary_bitmap = new Bitmap(binary_header.Width, binary_header.Height, binary_header.Bpp);
				bmpdata       = binary_bitmap.LockBits(binary_header.Rectangle, ImageLockMode.ReadOnly, binary_header.Bpp);
				// Byte length of the whole pixel block, including padding at each row end; e.g. 10
				// pixels at 24 bpp need 30 bytes, padded to a stride of 32, so 100 rows give 3200.
				binary_length = Math.Abs(bmpdata.Stride) * bmpdata.Height;
			}
			catch (Exception)
			{
				// On any failure the exception is swallowed and nothing is shown; binary_length
				// keeps its earlier value if the failure came before it was set.
				binary_header = BinaryHeader.Empty;
				binary_bitmap = null;
			}
			finally
			{
				if (bmpdata != null)
					binary_bitmap.UnlockBits(bmpdata);
			}
		}

		/// <summary>ビットマップのデータを取得する</summary>
		/// <param name="data">ビットマップのデータ</param>
		/// <exception cref="System.Exception">例外が送出される可能性があります</exception>
		public void SetBinary(ref byte[] data)
		{
			BitmapData bmpdata = null;

			try
			{
				// The buffer must match binary_length exactly, row padding included, or nothing is
				// copied and the exception reaches the caller.
				if (data.Length != binary_length)
					throw new OutOfMemoryException();

				bmpdata = binary_bitmap.LockBits(binary_header.Rectangle, ImageLockMode.ReadWrite, binary_header.Bpp);
				if (bmpdata != null)
				{
					Marshal.Copy(data, 0, bmpdata.Scan0, binary_length);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (bmpdata != null)
					binary_bitmap.UnlockBits(bmpdata);

				// Runs even when the length check or the copy fails, so the control repaints with
				// whatever the bitmap holds.
				Invalidate(false);
			}
		}

		/// <summary>ビットマップを設定する</summary>
		/// <param name="bitmap"></param>
		/// <exception cref="System.Exception">例外が送出される可能性があります</exception>
		public void SetBitmap(Bitmap bitmap)
		{
			try
			{
				if (bitmap != null)
				{
					BinaryHeader bh = BinaryHeader.Empty;
					bh.Width  = bitmap.Width;
					bh.Height = bitmap.Height;
					bh.Bpp    = bitmap.PixelFormat;
					// InitBitmap supplies the header, the zoom reset and the byte length; the
					// bitmap it allocates is then replaced by the caller's one.
					InitBitmap(bh);

					binary_bitmap = bitmap;
				}
				else
				{
					binary_bitmap = null;
				}

				Invalidate(false);
			}
			catch(Exception e) {
				throw e;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			// A minimized control has zero size, and a Bitmap cannot be created with a zero
			// dimension, so the old buffer is kept until a real size arrives.
			if (ClientRectangle.Width != 0 && ClientRectangle.Height != 0)
			{
				if (memory_graph != null)
					memory_graph.Dispose();
				if (memory_bitmap != null)
					memory_bitmap.Dispose();
				this.memory_bitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
				this.memory_graph  = Graphics.FromImage(memory_bitmap);

				Invalidate(false);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				if (memory_bitmap == null || memory_graph == null)
				{
					// Used only when painting comes before any size change; the buffer then
					// matches the clip area, not necessarily the whole client.
					this.memory_bitmap = new Bitmap(e.ClipRectangle.Width, e.ClipRectangle.Height);
					this.memory_graph  = Graphics.FromImage(memory_bitmap);
				}

				memory_graph.InterpolationMode = InterpolationMode.NearestNeighbor;
				memory_graph.FillRectangle(this.bg_brush, ClientRectangle);

				if (binary_bitmap != null)
				{
					// Fit factors per axis; the smaller one sets the layout so the whole image
					// fits. Zoom is applied on top, so above 100 the image can exceed the client
					// and the centring offsets turn negative.
					float scaleWidth  = (float)ClientRectangle.Width  / (float)binary_bitmap.Width;
					float scaleHeight = (float)ClientRectangle.Height / (float)binary_bitmap.Height;

					int px, py;
					int w, h;

					// An image smaller than the client on both axes is not enlarged: at zoom 100 a
					// 200x100 image in a 400x300 client is drawn 200x100 at (100,100).
					if (scaleWidth > 1 && scaleHeight > 1)
					{
						w = binary_bitmap.Width  * zoom / 100;
						h = binary_bitmap.Height * zoom / 100;
						px = (ClientRectangle.Width  - w) / 2;
						py = (ClientRectangle.Height - h) / 2;
					}
					else if (scaleWidth > scaleHeight)
					{
						// Height limits: a 200x600 image in a 400x300 client gets scaleHeight 0.5,
						// so it is drawn 100x300 at (150,0).
						w = (int)((float)binary_bitmap.Width  * scaleHeight  * zoom / 100);
						h = (int)((float)binary_bitmap.Height * scaleHeight  * zoom / 100);
						px = (ClientRectangle.Width - w) / 2;
						py = 0;
					}
					else
					{
						// Width limits, or both factors are equal: an 800x300 image in the same
						// client gets scaleWidth 0.5 and is drawn 400x150 at (0,75).
						w = (int)((float)binary_bitmap.Width  * scaleWidth  * zoom / 100);
						h = (int)((float)binary_bitmap.Height * scaleWidth  * zoom / 100);
						px = 0;
						py = (ClientRectangle.Height - h) / 2;
					}

					if (overlay_bitmap != null)
					{
						// The overlay is tiled as a texture over the target rectangle first, so it
						// lies beneath the main image.
						using (TextureBrush brush = new TextureBrush (overlay_bitmap))
							memory_graph.FillRectangle (brush, px, py, w - 1, h - 1);
					}

					// Identity matrix except the alpha entry, which multiplies the main image's
					// alpha by OverlayAlpha so the overlay shows through; at 0.6 a fully opaque
					// pixel becomes 60 percent opaque.
					float[][] colorMatrixElements = { 
														new float[] {1,  0,  0,  0, 0},
														new float[] {0,  1,  0,  0, 0},
														new float[] {0,  0,  1,  0, 0},
														new float[] {0,  0,  0,  OverlayAlpha, 0},
														new float[] {0,  0,  0,  0, 1}
													};
					ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
					ImageAttributes imageAttributes = new ImageAttributes();
					imageAttributes.SetColorMatrix(colorMatrix);

					// The nearest-neighbour mode set above keeps each source pixel a sharp block
					// when scaled.
					memory_graph.DrawImage(
						binary_bitmap, 
						new Rectangle(px, py, w, h), 
						0, 0, 
						binary_bitmap.Width, binary_bitmap.Height, 
						GraphicsUnit.Pixel, 
						imageAttributes
					);
					imageAttributes.Dispose();
				}

				memory_graph.Flush();
				// One copy of the finished frame to the screen; with the empty background handler
				// the window is not painted twice.
				e.Graphics.DrawImage(memory_bitmap, 0, 0);
			}
			catch (Exception exception)
			{
				throw exception;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Avoid flicker
			// nop
		}


		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			Invalidate(false);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
		}

		protected override void OnClick (EventArgs e)
		{
			base.OnClick (e);
			// Taking focus on click lets the control receive mouse-wheel events, which Windows
			// Forms sends to the focused control.
			Focus ();
		}

		/// <summary>zoom</summary>
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			// Zoom feature
			if (EnableZoom)
			{
				// A zero or positive delta zooms in by one tick while zoom is below zoomMax.
				if (e.Delta < 0)
				{
					// A step that would go below zoomMin is not taken; from 100 the steps end at 20
					// and, upwards, reach 800 exactly.
					if (zoom - zoom_tick >= zoomMin)
						zoom -= zoom_tick;
				}
				else if (zoom < zoomMax)
					zoom += zoom_tick;

				Invalidate(false);
			}
		}

		/// <summary> 使用されているリソースに後処理を実行します。 </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The shown bitmap is the caller's and stays; the drawing objects are this control's.
				if (memory_graph != null)
					memory_graph.Dispose();
				if (memory_bitmap != null)
					memory_bitmap.Dispose();
				// Brush and pen are always created in the constructor, so no null check is needed
				// here.
				bg_brush.Dispose();
				rt_pen.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
