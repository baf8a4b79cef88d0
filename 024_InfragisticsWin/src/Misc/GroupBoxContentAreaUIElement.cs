using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The area of an <see cref="UltraGroupBox"/> below (or beside) its header: it holds the
	/// element that paints the background and the one that draws the borders, and its
	/// <see cref="RectInsideBorders"/> is where the group box's controls go.
	/// </summary>
	public class GroupBoxContentAreaUIElement : UIElement
	{
		#region Private Members

		private GroupBoxContentAreaBackgroundUIElement backgroundElem;
		private GroupBoxContentAreaBorderUIElement borderElem;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GroupBoxContentAreaUIElement"/>.
		/// </summary>
		public GroupBoxContentAreaUIElement(UltraGroupBoxUIElement parent) : base(parent)
		{
		}

		#endregion // Constructor

		#region GroupBox

		/// <summary>
		/// Returns the group box the element belongs to.
		/// </summary>
		public UltraGroupBox GroupBox
		{
			get
			{
				UltraGroupBoxUIElement parent = this.Parent as UltraGroupBoxUIElement;
				return parent != null ? parent.GroupBox : null;
			}
		}

		#endregion // GroupBox

		#region RectInsideBorders

		/// <summary>
		/// The element's rect less the group box's border on the sides that have one.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.Rect;
				UltraGroupBox groupBox = this.GroupBox;
				if (groupBox == null)
					return rect;

				int width = groupBox.BorderWidth;
				Border3DSide sides = this.BorderElem.BorderSides;

				if ((sides & Border3DSide.Left) != 0)
				{
					rect.X += width;
					rect.Width -= width;
				}
				if ((sides & Border3DSide.Right) != 0)
					rect.Width -= width;
				if ((sides & Border3DSide.Top) != 0)
				{
					rect.Y += width;
					rect.Height -= width;
				}
				if ((sides & Border3DSide.Bottom) != 0)
					rect.Height -= width;

				if (rect.Width < 0)
					rect.Width = 0;
				if (rect.Height < 0)
					rect.Height = 0;

				return rect;
			}
		}

		#endregion // RectInsideBorders

		#region BackgroundElem / BorderElem

		internal GroupBoxContentAreaBackgroundUIElement BackgroundElem
		{
			get
			{
				if (this.backgroundElem == null)
					this.backgroundElem = new GroupBoxContentAreaBackgroundUIElement(this);

				return this.backgroundElem;
			}
		}

		internal GroupBoxContentAreaBorderUIElement BorderElem
		{
			get
			{
				if (this.borderElem == null)
					this.borderElem = new GroupBoxContentAreaBorderUIElement(this);

				return this.borderElem;
			}
		}

		#endregion // BackgroundElem / BorderElem

		#region PositionChildElements

		/// <summary>
		/// The background fills the area; the border element, added last, draws over it.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			GroupBoxContentAreaBackgroundUIElement background = this.BackgroundElem;
			background.Rect = this.Rect;
			this.ChildElements.Add(background);

			GroupBoxContentAreaBorderUIElement border = this.BorderElem;
			border.Rect = this.Rect;
			this.ChildElements.Add(border);
		}

		#endregion // PositionChildElements
	}
}
