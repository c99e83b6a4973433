/*
 * Keeps a checked list of GarviRenImage resources, fills it from chosen files, dropped files or a
 * default archive held as a byte array, and packs the checked entries back into that same archive
 * layout. Add with several files, FileDrop, LoadDefaultResource and GetArchive each start a worker
 * thread that hands its work to the UI thread through Invoke. Meanwhile the calling UI thread
 * spins Application.DoEvents until the worker ends, so the call returns only when loading is done
 * while the window keeps repainting. Every image goes through AddItem(GarviRenImage), which lists
 * it only if CheckedValid passes against the three size limits, so those limits and ProgressItem
 * must be set before any loading.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using JalvaVia;
using JalvaVia.Resource;
using JalvaVia.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace GarviRenEditor
{
	public partial class frmResource : Office2007Form
	{
		/// <summary>
		/// Four-character signature at the start of every archive; LoadDefaultResource ignores a
		/// default resource whose first four ASCII bytes differ.
		/// </summary>
		protected const string szArc = "GZIP";
		protected const int ProgressStep = 1;
		/// <summary>
		/// Shared by all loaders and GetArchive; it holds only the most recent worker, which its
		/// starter waits on before returning.
		/// </summary>
		protected Thread ThreadBkgnd;
		protected ProgressBarItem m_Progress;
		protected byte[] _defResource;

		/// <summary>
		/// Read by CheckedValid; left at 0, the count test 0 &gt;= 0 already holds, so every image
		/// is refused.
		/// </summary>
		public int MaxResourceCount
		{
			internal get;
			set;
		}

		public int MaxResourceSize
		{
			internal get;
			set;
		}

		public int MaxTotalSize
		{
			internal get;
			set;
		}

		public GarviRenType ResourceType;
		public GarviRenMemoryBlock ResourceBlock;
		
		public string Manual
		{
			get;
			set;
		}
		
		/// <summary>
		/// Only the reference is kept; it is parsed when LoadDefaultResource runs, which the Shown
		/// handler calls.
		/// </summary>
		public byte[] DefaultResource
		{
			set
			{
				_defResource = value;
			}
		}

		/// <summary>
		/// Used without a null check by Add with several files, FileDrop, LoadDefaultResource and
		/// GetArchive(true), so it must be set first.
		/// </summary>
		public ProgressBarItem ProgressItem
		{
			set
			{
				m_Progress = value;
			}
		}

		public frmResource()
		{
			InitializeComponent();

			lvResource.Columns.Add("lvResName", "Name", 150, HorizontalAlignment.Left, -1);
			lvResource.Columns.Add("lvResSize", "Size", 80, HorizontalAlignment.Center, -1);
			lvResource.Columns.Add("lvResLength", "DataLength", 80, HorizontalAlignment.Center, -1);
			lvResource.Columns.Add("lvResRaw", "RAW", 80, HorizontalAlignment.Center, -1);

			pnListRes.Dock = DockStyle.Fill;
			bnResPreview.Checked = true;
			bnResPreview.CheckedChanged += delegate(object sender, CheckBoxChangeEventArgs e)
				{
					PreviewBar.Visible = bnResPreview.Checked;
				};
			ResourceType = GarviRenType.Image;
			ResourceBlock = GarviRenMemoryBlock.Image;
		}

		protected virtual void AddItem(string path)
		{
			GarviRenImage item = new GarviRenImage();
			// A file that fails to open, or is no image that can be read, is skipped without a
			// message.
			try
			{
				if (item.Open(path, true))
				{
					item.Type = ResourceType;
					AddItem(item);
				}
			}
			catch (Exception)
			{
			}
		}
		
		protected void ChangeItemBkgnd(ListViewItem lvItem, Color bgColor)
		{
			lvItem.BackColor = bgColor;
			foreach (ListViewItem.ListViewSubItem lvSubItem in lvItem.SubItems)
			{
				lvSubItem.BackColor = bgColor;
			}
		}

		/// <summary>
		/// Runs before the item is put in the list. It applies the count, total-size, null-image
		/// and per-image size checks in that order and stops at the first failure. The reason goes
		/// into ToolTipText, which AddItem shows, and the offending cells turn red.
		/// </summary>
		protected bool CheckedValid(ListViewItem lvItem)
		{
			GarviRenImage image = lvItem.Tag as GarviRenImage;
			
			//1. 이미지 갯수 체크
			if (lvResource.Items.Count >= MaxResourceCount)
			{
				lvItem.ToolTipText = string.Format("이미지의 총 {0}개를 넘을 수 없습니다.", MaxResourceCount);
				lvItem.SubItems[0].BackColor = Color.Red;
				lvItem.SubItems[1].BackColor = Color.Red;

				return false;
			}

			// The new item is not in the list yet, so its DataLength is added separately; with 300
			// KB checked, a 250 KB image and a 512 KB limit, the total check fails.
			int totalSize = 0;
			foreach (ListViewItem item in lvResource.CheckedItems)
			{
				GarviRenImage img = item.Tag as GarviRenImage;
				if (img != null)
				{
					totalSize += img.DataLength;
				}
			}
			
			//2., 3. 용량 체크
			if (totalSize + image.DataLength > MaxTotalSize)
			{
				// The limit is rounded up to whole KB: 1025 bytes gives (1025 + 1023) >> 10 = 2.
				lvItem.ToolTipText = string.Format("저장되는 이미지 총 크기(RAW합계)는 {0:#,##0}KBytes을 넘을 수 없습니다."
					, (MaxTotalSize + (1 << 10) - 1) >> 10 );
				lvItem.SubItems[3].BackColor = Color.Red;
				return false;
			}
			if (image == null)
			{
				lvItem.ToolTipText = string.Format("이미지가 정상적으로 열리지 않았습니다.");
				return false;
			}
			if (image.ResourceSize > MaxResourceSize)
			{
				lvItem.ToolTipText = string.Format("이미지 크기는 {0:#,##0}KBytes을 넘을 수 없습니다."
					, (MaxResourceSize + (1 << 10) - 1) >> 10);
				
				lvItem.SubItems[2].BackColor = Color.Red;
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Every item starts checked, so it counts toward the total size of later additions and is
		/// included by GetArchive.
		/// </summary>
		public virtual void AddItem(GarviRenImage image)
		{
			ListViewItem item = new ListViewItem(image.Name);
			item.Checked = true;
			item.Tag = image;
			item.SubItems.Add(string.Format("{0}x{1}", image.Width, image.Height));
			// Sub-item 2 is ResourceSize and sub-item 3 is DataLength; CheckedValid relies on this
			// order when it colours cells.
			item.SubItems.Add(string.Format("{0:#,##0} KByte"	, (image.ResourceSize + (1 << 10) - 1) >> 10));
			item.SubItems.Add(string.Format("{0:#,##0} KByte"	, (image.DataLength + (1 << 10) - 1) >> 10));
			if (!CheckedValid(item)) 
			{
				MessageBox.Show(item.ToolTipText, "이미지 추가 에러", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			lvResource.Items.Add(item);
		}

		protected virtual void Add()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = true;
			dlg.AddExtension = false;
			dlg.Filter = GarviRenImage.SupportedImageDecodersFilter();
			
			if (dlg.ShowDialog() != DialogResult.OK) return;
			
			if (dlg.FileNames.Length > 1) 
			{
				m_Progress.Minimum = 0;
				m_Progress.Maximum = dlg.FileNames.Length;
				m_Progress.Step = ProgressStep;
				m_Progress.Value = 0;
				// Each file is added on the UI thread through Invoke, and the DoEvents loop below
				// keeps the form responsive until all are done; a single file is added directly
				// instead.
				ThreadBkgnd = new Thread(delegate()
					{
						foreach (string path in dlg.FileNames)
						{
							Invoke(new MethodInvoker( 
								delegate() 
								{ 
									AddItem(path);
									m_Progress.PerformStep();
								}));
							Thread.Sleep(1);
						}
					});
				ThreadBkgnd.Start();
				while (ThreadBkgnd.IsAlive)
				{
					Application.DoEvents();
				}
			}
			else 
			{
				AddItem(dlg.FileName);
			}
			lvResource.Update();
			if (lvResource.Items.Count > 0)
			{
				lvResource.RedrawItems(0, lvResource.Items.Count - 1, true);
			}
		}

		/// <summary>
		/// Layout: signature, day count, table offset, then each image's GarviRen header followed
		/// by its raw data, then the table. The table holds the checked count and, for each image,
		/// its offset, height times stride, and DataLength.
		/// </summary>
		public byte[] GetArchive(bool bShowProgress = true)
		{
			List<byte> arcHeader = new List<byte>();
			List<byte> arcBinary = new List<byte>();

			if (bShowProgress)
			{
				m_Progress.Minimum = 0;
				m_Progress.Maximum = lvResource.CheckedItems.Count;
				m_Progress.Step = ProgressStep;
				m_Progress.Value = 0;
			}
			ThreadBkgnd = new Thread(delegate()
				{
					// All packing runs inside one Invoke on the UI thread, so the worker only
					// waits for it to finish.
					Invoke(new MethodInvoker (
						delegate()
						{
							arcHeader.AddRange(BitConverter.GetBytes(lvResource.CheckedItems.Count));
							foreach (ListViewItem item in lvResource.CheckedItems)
							{
								GarviRenImage garviRenImage = item.Tag as GarviRenImage;
								if (garviRenImage != null)
								{
									// Adding 12 for the leading signature, day and offset fields
									// makes this the image's absolute offset: if the first image
									// takes 100 bytes, the offsets are 12 and 112.
									arcHeader.AddRange(BitConverter.GetBytes(arcBinary.Count + 12));
									arcHeader.AddRange(BitConverter.GetBytes(garviRenImage.GarviRenHeight * garviRenImage.Stride));
									arcHeader.AddRange(BitConverter.GetBytes(garviRenImage.DataLength));
									
									arcBinary.AddRange(garviRenImage.GetGarviRenHeader());
									arcBinary.AddRange(garviRenImage.Raw);
									
									if (bShowProgress) m_Progress.PerformStep();								
									Thread.Sleep(1);
								}
							}
						}
					));
				});
			ThreadBkgnd.Name = "GetArchiveThread";
			ThreadBkgnd.Start();
			while (ThreadBkgnd.IsAlive) //Thread가 저장될 때까지 대기하는 방식
			{
				Application.DoEvents();
			}

			List<byte> archive = new List<byte>();
			if (archive != null)
			{
				archive.AddRange(JalvaVia.Convert.StrToBytes(szArc));
				archive.AddRange(BitConverter.GetBytes(JalvaVia.Convert.DateTimeToDays(DateTime.Now)));
				// Points past all image data to where the table begins, which LoadDefaultResource
				// reads at offset 8.
				archive.AddRange(BitConverter.GetBytes(arcBinary.Count + 12));
				archive.AddRange(arcBinary.ToArray());
				archive.AddRange(arcHeader.ToArray());
				
				return archive.ToArray();
			}
			return null;
		}

		protected virtual void FileDrop(string[] filePaths)
		{
			//파일 명 정렬
			Array.Sort(filePaths);

			// Sorting reorders the caller's array in place, so files are added in name order.
			m_Progress.Minimum = 0;
			m_Progress.Maximum = filePaths.Length;
			m_Progress.Step = ProgressStep;
			m_Progress.Value = 0;
			ThreadBkgnd = new Thread(delegate()
				{
					foreach (string path in filePaths)
					{
						Invoke(new MethodInvoker(
							delegate ()
							{
								AddItem(path);
								m_Progress.PerformStep();
							}));
						Thread.Sleep(1);
					}
				});
			ThreadBkgnd.Start();
			while (ThreadBkgnd.IsAlive)
			{
				Application.DoEvents();
			}
		}

		public void LoadDefaultResource()
		{
			if (_defResource == null)
			{
				return;
			}
			// Reads the archive that GetArchive writes: it checks the signature, jumps to the
			// table offset and reads the count, then takes three ints per entry.
			string szSignature = Encoding.ASCII.GetString(_defResource, 0, 4);
			if (szSignature != szArc)
			{
				return;
			}
			uint u32FileDate = BitConverter.ToUInt32(_defResource, 4);
			DateTime dt = JalvaVia.Convert.DaysToDateTime(u32FileDate);

			int infoOffset = BitConverter.ToInt32(_defResource, 8);
			int rsrcCount = BitConverter.ToInt32(_defResource, infoOffset);
			infoOffset += 4;
			m_Progress.Minimum = 0;
			m_Progress.Maximum = rsrcCount;
			m_Progress.Step = ProgressStep;
			m_Progress.Value = 0;
			ThreadBkgnd = new Thread(delegate()
				{
					try
					{
						for (int i = 0; i < rsrcCount; i++)
						{
							int u32ToCOffset = BitConverter.ToInt32(_defResource, infoOffset);
							infoOffset += 4;
							// The height-times-stride field is read and not used; only the offset
							// and DataLength are needed to open the image.
							BitConverter.ToInt32(_defResource, infoOffset);
							infoOffset += 4;
							int u32RsrcLength = BitConverter.ToInt32(_defResource, infoOffset);
							infoOffset += 4;
							GarviRenImage image = new GarviRenImage();
							// An entry that fails to decode is left out of the list.
							if (!image.Open(_defResource, u32ToCOffset, u32RsrcLength, true))
								continue;
							// Names follow the ribbon tab text plus the current item count, such
							// as "Image 0", "Image 1".
							image.Name = string.Format("{0} {1}", rtResMerge.RibbonTabText, lvResource.Items.Count);
							Invoke(new MethodInvoker(delegate()
								{
									AddItem(image);
									m_Progress.PerformStep();
								}));
							Thread.Sleep(1);
						}
					}
					catch (ThreadAbortException)
					{

					}
				});
			ThreadBkgnd.Start();
			while (ThreadBkgnd.IsAlive)
			{
				Application.DoEvents();
			}
		}
	}
}
