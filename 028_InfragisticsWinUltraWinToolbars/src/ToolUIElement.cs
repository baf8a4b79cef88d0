using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The base of the elements that draw a tool whose element is not a button, such as a popup tool; the tool is its primary context.
	/// </summary>
	public abstract class ToolUIElement : UIElement
	{
		#region Member Variables

		private ToolBase tool;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ToolUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="tool">The tool the element draws.</param>
		protected ToolUIElement(UIElement parent, ToolBase tool) : base(parent)
		{
			this.InitializeElement(tool);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The tool the element draws.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}

		/// <summary>
		/// The toolbars manager of the tool.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.tool == null ? null : this.tool.ToolbarsManager; }
		}

		#endregion Properties

		#region Glow

		// The area of the Office 2007 style outer glow, just inside the element's border.
		internal Rectangle RectAdjustedForGlow
		{
			get
			{
				Rectangle rect = this.Rect;
				rect.Inflate(-1, -1);
				return rect;
			}
		}

		// The glow color of the tool's current state: pressed while its drop down is open,
		// highlighted while it is active, none otherwise.
		internal void GetGlowColors(DropDownArrowStyle arrowStyle, out Color color)
		{
			PopupToolBase popupTool = this.tool as PopupToolBase;

			if (popupTool != null && popupTool.IsOpen)
				color = Office2007ColorTable.Colors.ButtonCheckedGlow;
			else if (this.tool != null && this.tool.DrawAsActive)
				color = Office2007ColorTable.Colors.ButtonHighlightGlow;
			else
				color = Color.Empty;
		}

		#endregion Glow

		#region InitializeElement

		// Points a reused element at the tool it now draws.
		internal void InitializeElement(ToolBase tool)
		{
			this.PrimaryContext = tool;
			this.tool = tool;
		}

		#endregion InitializeElement
	}
}
