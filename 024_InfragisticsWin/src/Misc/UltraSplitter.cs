using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A splitter that the user drags to resize the docked control beside it.
	/// </summary>
	[ToolboxItem(true)]
	public class UltraSplitter : Splitter
	{
		#region Private Members

		private CollapseUIType collapseUIType = CollapseUIType.None;
		private int restoreExtent;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

		#endregion // Private Members

		#region CollapseUIType

		/// <summary>
		/// Gets or sets the user interface, if any, that collapses the docked control.
		/// </summary>
		[LocalizedDescription("LD_UltraSplitter_P_CollapseUIType")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(CollapseUIType.None)]
		public CollapseUIType CollapseUIType
		{
			get { return this.collapseUIType; }
			set { this.collapseUIType = value; }
		}

		#endregion // CollapseUIType

		#region RestoreExtent

		/// <summary>
		/// Gets or sets the width or height, along the splitter's direction of movement, that the
		/// docked control is given back when it is restored from collapsed.
		/// </summary>
		[LocalizedDescription("LD_UltraSplitter_P_RestoreExtent")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(0)]
		public int RestoreExtent
		{
			get { return this.restoreExtent; }
			set { this.restoreExtent = value; }
		}

		#endregion // RestoreExtent

		#region ButtonStyle

		/// <summary>
		/// Gets or sets the style of the splitter's button.
		/// </summary>
		[LocalizedDescription("LD_UltraSplitter_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				if (this.buttonStyle == value)
					return;

				this.buttonStyle = value;
				this.Invalidate();
			}
		}

		#endregion // ButtonStyle
	}
}
