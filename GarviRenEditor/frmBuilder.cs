using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using JalvaVia.Ports;

namespace GarviRenEditor
{
	public partial class frmBuilder : DevComponents.DotNetBar.Office2007Form
	{
		protected Packet packet = new Packet();

		public frmBuilder()
		{
			InitializeComponent();

			cbPort.Items.AddRange(Packet.Ports);
		}

		public void SetStatusText(string text)
		{
			lbStatus.Text = text;
		}

		private void frmBuilder_Load(object sender, EventArgs e)
		{
			frmResource frm = new frmResource();
			frm.MaxResourceCount = 64;
			frm.MaxResourceSize = 128 << 10;
			frm.MaxTotalSize = 1 << 20;
			frm.ProgressItem = pbStatus;

			// The default archive sits beside the executable
			string strFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Default.mcfbin");
			if (File.Exists(strFile))
			{
				frm.DefaultResource = File.ReadAllBytes(strFile);
			}

			// Its ribbon bars go with it
			frm.FormClosed += delegate { pnRibbon.Controls.Remove(frm.rtResMerge); };
			frm.MdiParent = this;
			frm.WindowState = FormWindowState.Maximized;
			frm.Show();
		}

		/// <summary>
		/// The active child's ribbon bars belong in this window's ribbon.
		/// </summary>
		private void frmBuilder_MdiChildActivate(object sender, EventArgs e)
		{
			frmResource frm = this.ActiveMdiChild as frmResource;
			if (frm != null)
			{
				frm.rtResMerge.Parent = pnRibbon;
				frm.rtResMerge.Dock = DockStyle.Fill;
				frm.rtResMerge.Visible = true;
				frm.rtResMerge.BringToFront();
			}
		}

		private void bnSend_Click(object sender, EventArgs e)
		{
			List<Form> forms = new List<Form>();
			foreach (Form child in this.MdiChildren)
			{
				if (child is frmResource)
				{
					forms.Add(child);
				}
			}

			try
			{
				this.packet.PortName = cbPort.Text;
			}
			catch (ArgumentException)
			{
				MessageBox.Show("Choose or type the serial port.", "Resource Update", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			using (frmSendData dlg = new frmSendData(forms.ToArray(), ref this.packet))
			{
				dlg.ShowDialog(this);
			}
		}
	}
}
