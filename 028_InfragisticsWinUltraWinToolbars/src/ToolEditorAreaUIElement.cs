using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A specialized <see cref="UIElement"/> used by <see cref="EditorToolBase"/> to display the editor area of the tool.
	/// </summary>
	/// <seealso cref="EditorToolBase.EditorAreaWidth"/>
	/// <seealso cref="EditorToolBase.EditorAreaWidthResolved"/>
	/// <seealso cref="EditorToolBase.EditorLabelWidth"/>
	/// <seealso cref="EditorToolBase.EditorLabelWidthResolved"/>
	public class ToolEditorAreaUIElement : UIElement
	{
		private EmbeddableUIElementBase editorElement = null;
		private ToolBase tool = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolEditorAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element of the element to be created.</param>
		/// <param name="tool">The editor tool.</param>
		public ToolEditorAreaUIElement( UIElement parent, ToolBase tool) : base(parent)
		{
			this.tool = tool;
		}


		/// <summary>
		/// Draws the element's back color by filling its rect with the BackColor of its appearance.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams" /> used when drawing certain elements.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// We don't need to draw the backcolor since the editor draws itself.  Also, because of
			// the layering, the drawing of the backcolor may cause the editor to flash when the tool
			// is clicked (even though the backcolor is no different).
		}

		/// <summary>
		///  Provides the <see cref="UIElement"/> with a way to initialize an <see cref="AppearanceData"/> before it is used to calculate the optimal size.
		/// </summary>
		/// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> to be initialized</param>
		/// <param name="requestedProps"><see cref="Infragistics.Win.AppearancePropFlags"/> specifying which properties needs to be resolved</param>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="Infragistics.Win.AppearancePropFlags"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			base.InitAppearance( ref appearance, ref requestedProps );
			// The back color flag is cleared after the base class runs, so the base class cannot
			// put a back color back for the editor area.
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor; // TextContainer sets its own backcolor so no need for the tool to provide it.
		}		

		/// <summary>
		/// Protected - Called to give the UIElement an opportunity to position any of its immediate child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are cleared before the embeddable element is fetched, but the old
			// element is still passed in so the editor can reuse it.
			this.ChildElements.Clear();

			UltraToolbarsManager tm = this.ToolbarsManager;

			this.editorElement = this.Tool.Editor.GetEmbeddableElement(this,
				tm.EmbeddableEditorOwner,
				this, // context is the editor
				true,
				true,
				true,
				this.editorElement);

			// The embedded editor fills this element's whole rectangle.
			this.editorElement.Rect = this.Rect;
			this.ChildElements.Add( this.editorElement );
		}
		#region UIRole

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object for the element
		/// </summary>		
		public override UIRole UIRole 
		{
			get 
			{ 
				return this.Tool.UIRoleForEditArea;
			}
		}

		#endregion //UIRole
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/>
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool.ToolbarsManager;
			}
		}

		#region Tool

		/// <summary>
		/// Returns the editor tool
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}

		#endregion //Tool
	}
}
