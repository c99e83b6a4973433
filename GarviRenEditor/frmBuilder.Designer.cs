namespace GarviRenEditor
{
    partial class frmBuilder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnRibbon = new DevComponents.DotNetBar.PanelEx();
            this.rbDevice = new DevComponents.DotNetBar.RibbonBar();
            this.cbPort = new DevComponents.DotNetBar.ComboBoxItem();
            this.bnSend = new DevComponents.DotNetBar.ButtonItem();
            this.barStatus = new DevComponents.DotNetBar.Bar();
            this.lbStatus = new DevComponents.DotNetBar.LabelItem();
            this.pbStatus = new DevComponents.DotNetBar.ProgressBarItem();
            this.pnRibbon.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnRibbon
            // 
            this.pnRibbon.Controls.Add(this.rbDevice);
            this.pnRibbon.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnRibbon.Name = "pnRibbon";
            this.pnRibbon.Size = new System.Drawing.Size(1024, 100);
            // 
            // rbDevice
            // 
            this.rbDevice.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbDevice.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.cbPort, this.bnSend });
            this.rbDevice.Name = "rbDevice";
            this.rbDevice.Size = new System.Drawing.Size(260, 100);
            this.rbDevice.Text = "Device";
            // 
            // cbPort
            // 
            this.cbPort.Name = "cbPort";
            // 
            // bnSend
            // 
            this.bnSend.Image = global::GarviRenEditor.Properties.Resources.Upload_16x16;
            this.bnSend.Name = "bnSend";
            this.bnSend.Text = "&Send";
            this.bnSend.Click += new System.EventHandler(this.bnSend_Click);
            // 
            // barStatus
            // 
            this.barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.pbStatus, this.lbStatus });
            this.barStatus.Name = "barStatus";
            this.barStatus.Size = new System.Drawing.Size(1024, 30);
            // 
            // lbStatus
            // 
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Text = "Ready";
            // 
            // pbStatus
            // 
            this.pbStatus.Name = "pbStatus";
            // 
            // frmBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.IsMdiContainer = true;
            this.Controls.Add(this.pnRibbon);
            this.Controls.Add(this.barStatus);
            this.Name = "frmBuilder";
            this.Text = "GarviRenEditor";
            this.Load += new System.EventHandler(this.frmBuilder_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmBuilder_MdiChildActivate);
            this.pnRibbon.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx pnRibbon;
        private DevComponents.DotNetBar.RibbonBar rbDevice;
        private DevComponents.DotNetBar.ComboBoxItem cbPort;
        private DevComponents.DotNetBar.ButtonItem bnSend;
        private DevComponents.DotNetBar.Bar barStatus;
        private DevComponents.DotNetBar.LabelItem lbStatus;
        private DevComponents.DotNetBar.ProgressBarItem pbStatus;
    }
}
