namespace GarviRenEditor
{
    partial class frmSendData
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
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.pbWork = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pbStep = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(134, 73);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // pbWork
            // 
            this.pbWork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbWork.BackColor = System.Drawing.Color.White;
            this.pbWork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbWork.ForeColor = System.Drawing.Color.Black;
            this.pbWork.Location = new System.Drawing.Point(17, 12);
            this.pbWork.Name = "pbWork";
            this.pbWork.Size = new System.Drawing.Size(308, 23);
            this.pbWork.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pbWork.TabIndex = 1;
            this.pbWork.Text = "1/1";
            this.pbWork.TextVisible = true;
            // 
            // pbStep
            // 
            this.pbStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbStep.Location = new System.Drawing.Point(17, 42);
            this.pbStep.Name = "pbStep";
            this.pbStep.Size = new System.Drawing.Size(308, 23);
            this.pbStep.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pbStep.TabIndex = 2;
            this.pbStep.Text = "100 %";
            this.pbStep.TextVisible = true;
            // 
            // frmSendData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 106);
            this.ControlBox = false;
            this.Controls.Add(this.pbStep);
            this.Controls.Add(this.pbWork);
            this.Controls.Add(this.btnCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSendData";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resource Update...";
            this.Shown += new System.EventHandler(this.frmSendData_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbWork;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbStep;
    }
}
