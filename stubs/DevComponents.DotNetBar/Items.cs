// Stands in for the DevComponents DotNetBar control suite: the items that bars show. Each item is
// shown by the nearest WinForms control, its View, which the bar or container that holds it shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class SubItemsCollection : List<BaseItem>
	{
		private readonly Action<BaseItem> show;

		public SubItemsCollection(Action<BaseItem> show)
		{
			this.show = show;
		}

		public new void Add(BaseItem item)
		{
			base.Add(item);
			if (item.View != null)
				show(item);
		}

		public void AddRange(BaseItem[] items)
		{
			foreach (BaseItem item in items)
				Add(item);
		}
	}

	public class BaseItem : Component
	{
		public BaseItem(Control view)
		{
			View = view;
			SubItems = new SubItemsCollection(item => View.Controls.Add(item.View));
		}

		/// <summary>The control that shows this item</summary>
		public Control View { get; protected set; }

		public string Name { get; set; }

		public string Text
		{
			get { return View == null ? null : View.Text; }
			set { View.Text = value; }
		}

		public bool Enabled
		{
			get { return View.Enabled; }
			set { View.Enabled = value; }
		}

		public SubItemsCollection SubItems { get; private set; }

		public event EventHandler Click;

		protected void OnClick(object sender, EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}
	}

	public class ButtonItem : BaseItem
	{
		public ButtonItem() : base(new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(1) })
		{
			View.Click += OnClick;
		}

		public eButtonStyle ButtonStyle { get; set; }
		public int SubItemsExpandWidth { get; set; }

		public Image Image
		{
			get { return ((Button)View).Image; }
			set { ((Button)View).Image = value; }
		}

		public eImagePosition ImagePosition
		{
			get { return eImagePosition.Top; }
			set { ((Button)View).TextImageRelation = TextImageRelation.ImageAboveText; }
		}
	}

	public class CheckBoxChangeEventArgs : EventArgs
	{
	}

	public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

	public class CheckBoxItem : BaseItem
	{
		public CheckBoxItem() : base(new CheckBox { AutoSize = true })
		{
			((CheckBox)View).CheckedChanged += delegate(object sender, EventArgs e)
				{
					if (CheckedChanged != null)
						CheckedChanged(this, new CheckBoxChangeEventArgs());
				};
		}

		public bool Checked
		{
			get { return ((CheckBox)View).Checked; }
			set { ((CheckBox)View).Checked = value; }
		}

		public event CheckBoxChangeEventHandler CheckedChanged;
	}

	public class ItemContainer : BaseItem
	{
		public ItemContainer() : base(new FlowLayoutPanel { AutoSize = true, WrapContents = false })
		{
			BackgroundStyle = new ElementStyle();
			TitleStyle = new ElementStyle();
		}

		public ElementStyle BackgroundStyle { get; private set; }
		public ElementStyle TitleStyle { get; private set; }

		public eOrientation LayoutOrientation
		{
			get { return ((FlowLayoutPanel)View).FlowDirection == FlowDirection.TopDown ? eOrientation.Vertical : eOrientation.Horizontal; }
			set { ((FlowLayoutPanel)View).FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
		}
	}

	/// <summary>Holds the control that a dock bar shows; the designer adds it to the bar itself.</summary>
	public class DockContainerItem : BaseItem
	{
		public DockContainerItem() : base(null)
		{
		}

		public Control Control
		{
			get { return View; }
			set { View = value; View.Dock = DockStyle.Fill; }
		}
	}

	public class LabelItem : BaseItem
	{
		public LabelItem() : base(new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Anchor = AnchorStyles.Left })
		{
		}
	}

	public class ProgressBarItem : BaseItem
	{
		public ProgressBarItem() : base(new ProgressBar { Width = 200 })
		{
		}

		private ProgressBar Bar { get { return (ProgressBar)View; } }

		public int Minimum { get { return Bar.Minimum; } set { Bar.Minimum = value; } }
		public int Maximum { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
		public int Step { get { return Bar.Step; } set { Bar.Step = value; } }
		public int Value { get { return Bar.Value; } set { Bar.Value = value; } }

		public void PerformStep()
		{
			Bar.PerformStep();
		}
	}

	/// <summary>An editable drop-down list</summary>
	public class ComboBoxItem : BaseItem
	{
		public ComboBoxItem() : base(new ComboBox { Width = 160 })
		{
		}

		public ComboBox.ObjectCollection Items { get { return ((ComboBox)View).Items; } }
	}
}
