// Stands in for the DevComponents DotNetBar control suite: the style objects and enums that the
// editor's designer code sets. They hold the values and do nothing more.
using System.Drawing;

namespace DevComponents.DotNetBar
{
	/// <summary>
	/// ElementStyle creates its three ElementStyleColor objects in its constructor with private
	/// setters, so callers set ColorSchemePart on those instances instead of replacing them.
	/// </summary>
	public enum eCornerType { Square }
	public enum eDotNetBarStyle { Office2007, StyleManagerControlled }
	public enum eOrientation { Horizontal, Vertical }
	public enum eShortcut { F1, CtrlA, CtrlC, CtrlV, CtrlX, CtrlY, CtrlZ, Del, Ins }
	public enum eGrabHandleStyle { Caption }
	public enum eLayoutType { DockContainer }
	public enum eColorSchemePart { BarBackground, ItemText, PanelBackground, PanelBorder, PanelText }
	public enum eBorderType { SingleLine }
	public enum eButtonStyle { ImageAndText }
	public enum eImagePosition { Top }
	public enum eButtonColor { OrangeWithBackground }

	public class ElementStyleColor
	{
		public eColorSchemePart ColorSchemePart { get; set; }
	}

	public class ElementStyle
	{
		public ElementStyle()
		{
			BackColor1 = new ElementStyleColor();
			BorderColor = new ElementStyleColor();
			ForeColor = new ElementStyleColor();
		}

		public string Class { get; set; }
		public eCornerType CornerType { get; set; }
		public StringAlignment Alignment { get; set; }
		public ElementStyleColor BackColor1 { get; private set; }
		public ElementStyleColor BorderColor { get; private set; }
		public ElementStyleColor ForeColor { get; private set; }
		public eBorderType Border { get; set; }
		public int GradientAngle { get; set; }
	}
}
