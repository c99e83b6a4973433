namespace GarviRenEditor.Properties
{
	/// <summary>
	/// The images of Resources.resx (blank placeholders).
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("GarviRenEditor.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap Cancel_32x32
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Cancel_32x32"); }
		}

		internal static System.Drawing.Bitmap Archive_16x16
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Archive_16x16"); }
		}

		internal static System.Drawing.Bitmap Upload_16x16
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Upload_16x16"); }
		}

		internal static System.Drawing.Bitmap Add_32x32
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Add_32x32"); }
		}

		internal static System.Drawing.Bitmap Edit_32x32
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Edit_32x32"); }
		}

		internal static System.Drawing.Bitmap Delete_32x32
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete_32x32"); }
		}

		internal static System.Drawing.Bitmap GarviRen_Overlay
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GarviRen_Overlay"); }
		}
	}
}
