using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar;
using GarviRenEditor.Properties;


namespace GarviRenEditor
{
	partial class frmResource : global::DevComponents.DotNetBar.Office2007Form
	{
		
		//Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components =  new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmResource));
			this.lvResource =  new DevComponents.DotNetBar.Controls.ListViewEx();
			this.rtResMerge =  new DevComponents.DotNetBar.RibbonBarMergeContainer();
			this.rbMergeSel =  new DevComponents.DotNetBar.RibbonBar();
			this.rbMergeView =  new DevComponents.DotNetBar.RibbonBar();
			this.itemContainer1 =  new DevComponents.DotNetBar.ItemContainer();
			this.bnResPreview =  new DevComponents.DotNetBar.CheckBoxItem();
			this.rbMergeBin =  new DevComponents.DotNetBar.RibbonBar();
			this.itemContainer2 =  new DevComponents.DotNetBar.ItemContainer();
			this.rbMergeEdit =  new DevComponents.DotNetBar.RibbonBar();
			this.dotNetBarManager =  new DevComponents.DotNetBar.DotNetBarManager(this.components);
			this.dockSite4 =  new DevComponents.DotNetBar.DockSite();
			this.dockSite1 =  new DevComponents.DotNetBar.DockSite();
			this.dockSite2 =  new DevComponents.DotNetBar.DockSite();
			this.PreviewBar =  new DevComponents.DotNetBar.Bar();
			this.PreView =  new DevComponents.DotNetBar.PanelDockContainer();
			this.dockContainerItem1 =  new DevComponents.DotNetBar.DockContainerItem();
			this.dockSite8 =  new DevComponents.DotNetBar.DockSite();
			this.dockSite5 =  new DevComponents.DotNetBar.DockSite();
			this.dockSite6 =  new DevComponents.DotNetBar.DockSite();
			this.dockSite7 =  new DevComponents.DotNetBar.DockSite();
			this.dockSite3 =  new DevComponents.DotNetBar.DockSite();
			this.pnListRes =  new DevComponents.DotNetBar.PanelEx();
			this.binViewer =  new JalvaVia.Controls.BinaryViewer();
			this.bnSelectAll =  new DevComponents.DotNetBar.ButtonItem();
			this.bnDeselect =  new DevComponents.DotNetBar.ButtonItem();
			this.bnResArchive =  new DevComponents.DotNetBar.ButtonItem();
			this.bnResLoadDefault =  new DevComponents.DotNetBar.ButtonItem();
			this.bnResAdd =  new DevComponents.DotNetBar.ButtonItem();
			this.bnResEdit =  new DevComponents.DotNetBar.ButtonItem();
			this.bnResDel =  new DevComponents.DotNetBar.ButtonItem();
			this.rtResMerge.SuspendLayout();
			this.dockSite2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewBar)).BeginInit();
			this.PreviewBar.SuspendLayout();
			this.PreView.SuspendLayout();
			this.pnListRes.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvResource
			// 
			this.lvResource.AllowColumnReorder = true;
			this.lvResource.AllowDrop = true;
			this.lvResource.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.lvResource.Border.Class = "ListViewBorder";
			this.lvResource.Border.CornerType = eCornerType.Square;
			this.lvResource.CheckBoxes = true;
			this.lvResource.Dock = DockStyle.Fill;
			this.lvResource.ForeColor = System.Drawing.Color.Black;
			this.lvResource.FullRowSelect = true;
			this.lvResource.Location = new System.Drawing.Point(0, 0);
			this.lvResource.MultiSelect = false;
			this.lvResource.Name = "lvResource";
			this.lvResource.ShowItemToolTips = true;
			this.lvResource.Size = new System.Drawing.Size(321, 233);
			this.lvResource.TabIndex = 2;
			this.lvResource.UseCompatibleStateImageBehavior = false;
			this.lvResource.View = System.Windows.Forms.View.Details;
			this.lvResource.ItemSelectionChanged +=  new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ResourceList_ItemChanged);
			this.lvResource.DragDrop +=  new DragEventHandler(this.lvResource_DragDrop);
			this.lvResource.DragEnter +=  new DragEventHandler(this.lvResource_DragEnter);
			// 
			// rtResMerge
			// 
			this.rtResMerge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.rtResMerge.Controls.Add(this.rbMergeSel);
			this.rtResMerge.Controls.Add(this.rbMergeView);
			this.rtResMerge.Controls.Add(this.rbMergeBin);
			this.rtResMerge.Controls.Add(this.rbMergeEdit);
			this.rtResMerge.Location = new System.Drawing.Point(21, 30);
			this.rtResMerge.Name = "rtResMerge";
			this.rtResMerge.RibbonTabText = "Image";
			this.rtResMerge.Size = new System.Drawing.Size(588, 89);
			// 
			// 
			// 
			this.rtResMerge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rtResMerge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rtResMerge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rtResMerge.TabIndex = 3;
			this.rtResMerge.Visible = false;
			// 
			// rbMergeSel
			// 
			this.rbMergeSel.AutoOverflowEnabled = true;
			this.rbMergeSel.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			// 
			// 
			// 
			this.rbMergeSel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeSel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbMergeSel.ContainerControlProcessDialogKey = true;
			this.rbMergeSel.ForeColor = System.Drawing.Color.Black;
			this.rbMergeSel.Items.AddRange(new BaseItem[]{this.bnSelectAll, this.bnDeselect});
			this.rbMergeSel.Location = new System.Drawing.Point(140, 0);
			this.rbMergeSel.Name = "rbMergeSel";
			this.rbMergeSel.Size = new System.Drawing.Size(111, 89);
			this.rbMergeSel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbMergeSel.TabIndex = 3;
			this.rbMergeSel.Text = "Select";
			// 
			// 
			// 
			this.rbMergeSel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeSel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rbMergeView
			// 
			this.rbMergeView.AutoOverflowEnabled = true;
			this.rbMergeView.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			// 
			// 
			// 
			this.rbMergeView.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbMergeView.ContainerControlProcessDialogKey = true;
			this.rbMergeView.ForeColor = System.Drawing.Color.Black;
			this.rbMergeView.Items.AddRange(new BaseItem[]{this.itemContainer1});
			this.rbMergeView.Location = new System.Drawing.Point(365, 0);
			this.rbMergeView.Name = "rbMergeView";
			this.rbMergeView.Size = new System.Drawing.Size(76, 89);
			this.rbMergeView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbMergeView.TabIndex = 2;
			this.rbMergeView.Text = "View";
			// 
			// 
			// 
			this.rbMergeView.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeView.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// itemContainer1
			// 
			// 
			// 
			// 
			this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new BaseItem[]{this.bnResPreview});
			// 
			// 
			// 
			this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// bnResPreview
			// 
			this.bnResPreview.Name = "bnResPreview";
			this.bnResPreview.Text = "Preview";
			// 
			// rbMergeBin
			// 
			this.rbMergeBin.AutoOverflowEnabled = true;
			this.rbMergeBin.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			// 
			// 
			// 
			this.rbMergeBin.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeBin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbMergeBin.ContainerControlProcessDialogKey = true;
			this.rbMergeBin.ForeColor = System.Drawing.Color.Black;
			this.rbMergeBin.Items.AddRange(new BaseItem[]{this.itemContainer2});
			this.rbMergeBin.Location = new System.Drawing.Point(253, 0);
			this.rbMergeBin.Name = "rbMergeBin";
			this.rbMergeBin.Size = new System.Drawing.Size(110, 89);
			this.rbMergeBin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbMergeBin.TabIndex = 1;
			this.rbMergeBin.Text = "Binary";
			// 
			// 
			// 
			this.rbMergeBin.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeBin.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// itemContainer2
			// 
			// 
			// 
			// 
			this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer2.Name = "itemContainer2";
			this.itemContainer2.SubItems.AddRange(new BaseItem[]{this.bnResArchive, this.bnResLoadDefault});
			// 
			// 
			// 
			this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rbMergeEdit
			// 
			this.rbMergeEdit.AutoOverflowEnabled = true;
			this.rbMergeEdit.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
			// 
			// 
			// 
			this.rbMergeEdit.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeEdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbMergeEdit.ContainerControlProcessDialogKey = true;
			this.rbMergeEdit.ForeColor = System.Drawing.Color.Black;
			this.rbMergeEdit.Items.AddRange(new BaseItem[]{this.bnResAdd, this.bnResEdit, this.bnResDel});
			this.rbMergeEdit.Location = new System.Drawing.Point(0, 0);
			this.rbMergeEdit.Name = "rbMergeEdit";
			this.rbMergeEdit.Size = new System.Drawing.Size(138, 89);
			this.rbMergeEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbMergeEdit.TabIndex = 0;
			this.rbMergeEdit.Text = "Edit";
			// 
			// 
			// 
			this.rbMergeEdit.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbMergeEdit.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dotNetBarManager
			// 
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
			this.dotNetBarManager.BottomDockSite = this.dockSite4;
			this.dotNetBarManager.EnableFullSizeDock = false;
			this.dotNetBarManager.LeftDockSite = this.dockSite1;
			this.dotNetBarManager.ParentForm = this;
			this.dotNetBarManager.RightDockSite = this.dockSite2;
			this.dotNetBarManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.dotNetBarManager.ToolbarBottomDockSite = this.dockSite8;
			this.dotNetBarManager.ToolbarLeftDockSite = this.dockSite5;
			this.dotNetBarManager.ToolbarRightDockSite = this.dockSite6;
			this.dotNetBarManager.ToolbarTopDockSite = this.dockSite7;
			this.dotNetBarManager.TopDockSite = this.dockSite3;
			// 
			// dockSite4
			// 
			this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite4.Dock = DockStyle.Bottom;
			this.dockSite4.DocumentDockContainer =  new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite4.Location = new System.Drawing.Point(0, 500);
			this.dockSite4.Name = "dockSite4";
			this.dockSite4.Size = new System.Drawing.Size(696, 0);
			this.dockSite4.TabIndex = 8;
			this.dockSite4.TabStop = false;
			// 
			// dockSite1
			// 
			this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite1.Dock = DockStyle.Left;
			this.dockSite1.DocumentDockContainer =  new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite1.Location = new System.Drawing.Point(0, 0);
			this.dockSite1.Name = "dockSite1";
			this.dockSite1.Size = new System.Drawing.Size(0, 500);
			this.dockSite1.TabIndex = 5;
			this.dockSite1.TabStop = false;
			// 
			// dockSite2
			// 
			this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite2.Controls.Add(this.PreviewBar);
			this.dockSite2.Dock = DockStyle.Right;
			this.dockSite2.DocumentDockContainer =  new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[]{ new DevComponents.DotNetBar.DocumentBarContainer(this.PreviewBar, 247, 500)}, DevComponents.DotNetBar.eOrientation.Horizontal);
			this.dockSite2.Location = new System.Drawing.Point(446, 0);
			this.dockSite2.Name = "dockSite2";
			this.dockSite2.Size = new System.Drawing.Size(250, 500);
			this.dockSite2.TabIndex = 6;
			this.dockSite2.TabStop = false;
			// 
			// PreviewBar
			// 
			this.PreviewBar.AccessibleDescription = "DotNetBar Bar (PreviewBar)";
			this.PreviewBar.AccessibleName = "DotNetBar Bar";
			this.PreviewBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.PreviewBar.AutoSyncBarCaption = true;
			this.PreviewBar.CloseSingleTab = true;
			this.PreviewBar.Controls.Add(this.PreView);
			this.PreviewBar.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.PreviewBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
			this.PreviewBar.Items.AddRange(new BaseItem[]{this.dockContainerItem1});
			this.PreviewBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
			this.PreviewBar.Location = new System.Drawing.Point(3, 0);
			this.PreviewBar.Name = "PreviewBar";
			this.PreviewBar.Size = new System.Drawing.Size(247, 500);
			this.PreviewBar.Stretch = true;
			this.PreviewBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.PreviewBar.TabIndex = 0;
			this.PreviewBar.TabStop = false;
			this.PreviewBar.Text = "Preview";
			// 
			// PreView
			// 
			// 
			// 
			// 
			this.PreView.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.PreView.Controls.Add(this.binViewer);
			this.PreView.Location = new System.Drawing.Point(3, 23);
			this.PreView.Name = "PreView";
			this.PreView.Size = new System.Drawing.Size(241, 474);
			// 
			// 
			// 
			this.PreView.Style.Alignment = System.Drawing.StringAlignment.Center;
			// 
			// 
			// 
			this.PreView.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			// 
			// 
			// 
			this.PreView.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this.PreView.Style.GradientAngle = 90;
			this.PreView.TabIndex = 0;
			this.PreView.Text = "Preview";
			// 
			// dockContainerItem1
			// 
			this.dockContainerItem1.Control = this.PreView;
			this.dockContainerItem1.Name = "dockContainerItem1";
			this.dockContainerItem1.Text = "Preview";
			// 
			// dockSite8
			// 
			this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite8.Dock = DockStyle.Bottom;
			this.dockSite8.Location = new System.Drawing.Point(0, 500);
			this.dockSite8.Name = "dockSite8";
			this.dockSite8.Size = new System.Drawing.Size(696, 0);
			this.dockSite8.TabIndex = 17;
			this.dockSite8.TabStop = false;
			// 
			// dockSite5
			// 
			this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite5.Dock = DockStyle.Left;
			this.dockSite5.Location = new System.Drawing.Point(0, 0);
			this.dockSite5.Name = "dockSite5";
			this.dockSite5.Size = new System.Drawing.Size(0, 500);
			this.dockSite5.TabIndex = 14;
			this.dockSite5.TabStop = false;
			// 
			// dockSite6
			// 
			this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite6.Dock = DockStyle.Right;
			this.dockSite6.Location = new System.Drawing.Point(696, 0);
			this.dockSite6.Name = "dockSite6";
			this.dockSite6.Size = new System.Drawing.Size(0, 500);
			this.dockSite6.TabIndex = 15;
			this.dockSite6.TabStop = false;
			// 
			// dockSite7
			// 
			this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite7.Dock = DockStyle.Top;
			this.dockSite7.Location = new System.Drawing.Point(0, 0);
			this.dockSite7.Name = "dockSite7";
			this.dockSite7.Size = new System.Drawing.Size(696, 0);
			this.dockSite7.TabIndex = 16;
			this.dockSite7.TabStop = false;
			// 
			// dockSite3
			// 
			this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite3.Dock = DockStyle.Top;
			this.dockSite3.DocumentDockContainer =  new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite3.Location = new System.Drawing.Point(0, 0);
			this.dockSite3.Name = "dockSite3";
			this.dockSite3.Size = new System.Drawing.Size(696, 0);
			this.dockSite3.TabIndex = 7;
			this.dockSite3.TabStop = false;
			// 
			// pnListRes
			// 
			this.pnListRes.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnListRes.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnListRes.Controls.Add(this.lvResource);
			this.pnListRes.Location = new System.Drawing.Point(77, 160);
			this.pnListRes.Name = "pnListRes";
			this.pnListRes.Size = new System.Drawing.Size(321, 233);
			// 
			// 
			// 
			this.pnListRes.Style.Alignment = System.Drawing.StringAlignment.Center;
			// 
			// 
			// 
			this.pnListRes.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			// 
			// 
			// 
			this.pnListRes.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			// 
			// 
			// 
			this.pnListRes.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			// 
			// 
			// 
			this.pnListRes.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnListRes.Style.GradientAngle = 90;
			this.pnListRes.TabIndex = 13;
			this.pnListRes.Text = "panelEx1";
			// 
			// binViewer
			// 
			this.binViewer.Dock = DockStyle.Fill;
			this.binViewer.Location = new System.Drawing.Point(0, 0);
			this.binViewer.Name = "binViewer";
			this.binViewer.OverlayBitmap = null;
			this.binViewer.Size = new System.Drawing.Size(241, 474);
			this.binViewer.TabIndex = 0;
			this.binViewer.Text = "binaryViewer1";
			// 
			// bnSelectAll
			// 
			this.bnSelectAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnSelectAll.Image = (System.Drawing.Image) resources.GetObject("bnSelectAll.Image");
			this.bnSelectAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.bnSelectAll.Name = "bnSelectAll";
			this.bnSelectAll.SubItemsExpandWidth = 14;
			this.bnSelectAll.Text = "All";
			this.bnSelectAll.Click +=  new System.EventHandler(this.bnSelectAll_Click);
			// 
			// bnDeselect
			// 
			this.bnDeselect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnDeselect.Image = global::GarviRenEditor.Properties.Resources.Cancel_32x32;
			this.bnDeselect.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.bnDeselect.Name = "bnDeselect";
			this.bnDeselect.SubItemsExpandWidth = 14;
			this.bnDeselect.Text = "Deselect";
			this.bnDeselect.Click +=  new System.EventHandler(this.bnDeselect_Click);
			// 
			// bnResArchive
			// 
			this.bnResArchive.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnResArchive.Image = global::GarviRenEditor.Properties.Resources.Archive_16x16;
			this.bnResArchive.Name = "bnResArchive";
			this.bnResArchive.SubItemsExpandWidth = 14;
			this.bnResArchive.Text = "Archive";
			this.bnResArchive.Click +=  new System.EventHandler(this.bnResArchive_Click);
			// 
			// bnResLoadDefault
			// 
			this.bnResLoadDefault.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnResLoadDefault.Image = global::GarviRenEditor.Properties.Resources.Upload_16x16;
			this.bnResLoadDefault.Name = "bnResLoadDefault";
			this.bnResLoadDefault.SubItemsExpandWidth = 14;
			this.bnResLoadDefault.Text = "Load Default";
			this.bnResLoadDefault.Click +=  new System.EventHandler(this.bnResLoadDefault_Click);
			// 
			// bnResAdd
			// 
			this.bnResAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnResAdd.Image = global::GarviRenEditor.Properties.Resources.Add_32x32;
			this.bnResAdd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.bnResAdd.Name = "bnResAdd";
			this.bnResAdd.SubItemsExpandWidth = 14;
			this.bnResAdd.Text = "&Add";
			this.bnResAdd.Click +=  new System.EventHandler(this.bnResAdd_Click);
			// 
			// bnResEdit
			// 
			this.bnResEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnResEdit.Image = global::GarviRenEditor.Properties.Resources.Edit_32x32;
			this.bnResEdit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.bnResEdit.Name = "bnResEdit";
			this.bnResEdit.SubItemsExpandWidth = 14;
			this.bnResEdit.Text = "&Edit";
			this.bnResEdit.Click +=  new System.EventHandler(this.bnResEdit_Click);
			// 
			// bnResDel
			// 
			this.bnResDel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bnResDel.Image = global::GarviRenEditor.Properties.Resources.Delete_32x32;
			this.bnResDel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.bnResDel.Name = "bnResDel";
			this.bnResDel.SubItemsExpandWidth = 14;
			this.bnResDel.Text = "&Delete";
			this.bnResDel.Click +=  new System.EventHandler(this.bnResDel_Click);
			// 
			// frmResource
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(696, 500);
			this.Controls.Add(this.pnListRes);
			this.Controls.Add(this.dockSite2);
			this.Controls.Add(this.dockSite1);
			this.Controls.Add(this.rtResMerge);
			this.Controls.Add(this.dockSite3);
			this.Controls.Add(this.dockSite4);
			this.Controls.Add(this.dockSite5);
			this.Controls.Add(this.dockSite6);
			this.Controls.Add(this.dockSite7);
			this.Controls.Add(this.dockSite8);
			this.DoubleBuffered = true;
			this.Name = "frmResource";
			this.Text = "FullColor Image";
			this.Shown +=  new System.EventHandler(this.frmResource_Shown);
			this.rtResMerge.ResumeLayout(false);
			this.dockSite2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PreviewBar)).EndInit();
			this.PreviewBar.ResumeLayout(false);
			this.PreView.ResumeLayout(false);
			this.pnListRes.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		protected void bnResAdd_Click(object sender, System.EventArgs e)
		{
			Add();
		}

		protected void ResourceList_ItemChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			JalvaVia.Resource.GarviRenImage image = e.Item.Tag as JalvaVia.Resource.GarviRenImage;
			if (image != null) 
			{
				bnResEdit.Enabled = (image.Type != JalvaVia.Resource.GarviRenType.Image);
				image.CurrentFrameIndex = 0;
				this.binViewer.DefaultZoom = (int) (1.5 * 100);
				this.binViewer.EnableZoom = false;
				this.binViewer.OverlayAlpha = 0.78F;
				this.binViewer.OverlayBitmap = global::GarviRenEditor.Properties.Resources.GarviRen_Overlay;
				this.binViewer.SetBitmap(image.GetBitmap());
				this.binViewer.Invalidate();

				frmBuilder frmBuilderForm = this.MdiParent as frmBuilder;
				if (frmBuilderForm != null) 
				{
					frmBuilderForm.SetStatusText(e.Item.ToolTipText);
				}
			}
		}

		protected void bnResDel_Click(object sender, System.EventArgs e)
		{
			this.binViewer.SetBitmap(null);
			this.binViewer.Invalidate();
			
			foreach (ListViewItem item in lvResource.CheckedItems) 
			{
				JalvaVia.Resource.GarviRenImage garviRenImage = item.Tag as JalvaVia.Resource.GarviRenImage;
				if (garviRenImage != null) 
				{
					garviRenImage.Close();
				}
				item.Tag = null;
                item.Remove();
			}
		}

		protected void bnResEdit_Click(object sender, System.EventArgs e)
		{
		}

		protected void bnSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in lvResource.Items) 
			{
				item.Checked = true;
			}
		}

		protected void bnDeselect_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in lvResource.Items) 
			{
				item.Checked = false;
			}
		}

		protected void bnResArchive_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
			dlg.AddExtension = true;
			dlg.Filter = "FullColor Binary Files|*.mcfbin";
			dlg.DefaultExt = ".mcfbin";
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
			{
				try 
				{
					using (System.IO.FileStream file = System.IO.File.Create(dlg.FileName))
					{
						byte[] archive = GetArchive();
						file.Write(archive, 0, archive.Length);
						file.Close();
					}
				}
				catch (System.IO.IOException error) 
				{
					System.Windows.Forms.MessageBox.Show(error.Message, "File Access Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
		}

		protected virtual void bnResLoadDefault_Click(object sender, System.EventArgs e)
		{
			LoadDefaultResource();
		}

		protected void lvResource_DragDrop(object sender, DragEventArgs e)
		{
			FileDrop((string[])e.Data.GetData(DataFormats.FileDrop, false));
		}

		protected void lvResource_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		protected void frmResource_Shown(object sender, System.EventArgs e)
		{
			if (IsHandleCreated)
			{
				LoadDefaultResource();
			}
		}
		

		public global::DevComponents.DotNetBar.DotNetBarManager dotNetBarManager;
		public global::JalvaVia.Controls.BinaryViewer binViewer;
		public global::DevComponents.DotNetBar.Controls.ListViewEx lvResource;
		public global::DevComponents.DotNetBar.RibbonBarMergeContainer rtResMerge;
		public global::DevComponents.DotNetBar.RibbonBar rbMergeEdit;
		public global::DevComponents.DotNetBar.ButtonItem bnResAdd;
		public global::DevComponents.DotNetBar.ButtonItem bnResEdit;
		public global::DevComponents.DotNetBar.ButtonItem bnResDel;
		public global::DevComponents.DotNetBar.RibbonBar rbMergeBin;
		public global::DevComponents.DotNetBar.ButtonItem bnResArchive;
		public global::DevComponents.DotNetBar.RibbonBar rbMergeView;
		public global::DevComponents.DotNetBar.ItemContainer itemContainer1;
		public global::DevComponents.DotNetBar.CheckBoxItem bnResPreview;
		public global::DevComponents.DotNetBar.DockSite dockSite4;
		public global::DevComponents.DotNetBar.DockSite dockSite1;
		public global::DevComponents.DotNetBar.DockSite dockSite2;
		public global::DevComponents.DotNetBar.Bar PreviewBar;
		public global::DevComponents.DotNetBar.PanelDockContainer PreView;
		public global::DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
		public global::DevComponents.DotNetBar.DockSite dockSite3;
		public global::DevComponents.DotNetBar.PanelEx pnListRes;
		public global::DevComponents.DotNetBar.RibbonBar rbMergeSel;
		public global::DevComponents.DotNetBar.ButtonItem bnSelectAll;
		public global::DevComponents.DotNetBar.ButtonItem bnDeselect;
		public global::DevComponents.DotNetBar.ButtonItem bnResLoadDefault;
		public global::DevComponents.DotNetBar.ItemContainer itemContainer2;
		private global::DevComponents.DotNetBar.DockSite dockSite5;
		private global::DevComponents.DotNetBar.DockSite dockSite6;
		private global::DevComponents.DotNetBar.DockSite dockSite7;
		private global::DevComponents.DotNetBar.DockSite dockSite8;
	}
}
