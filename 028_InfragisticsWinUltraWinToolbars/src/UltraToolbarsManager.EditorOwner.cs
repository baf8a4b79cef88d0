using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region EditorOwner

		/// <summary>
		/// The owner of the embeddable editors of the manager's editor tools. The owner context is the tool, the
		/// tool's editor area element or the tool's automation provider; the value, editor and data type are the tool's.
		/// </summary>
		private class EditorOwner : EmbeddableEditorOwnerBase
		{
			private UltraToolbarsManager manager;

			internal EditorOwner( UltraToolbarsManager manager )
			{
				this.manager = manager;
			}

			private static ToolBase GetTool( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( tool != null )
					return tool;

				ToolEditorAreaUIElement editorArea = ownerContext as ToolEditorAreaUIElement;

				if ( editorArea != null )
					return editorArea.Tool;

				UIElement element = ownerContext as UIElement;

				if ( element != null )
				{
					editorArea = element.GetAncestor( typeof( ToolEditorAreaUIElement ) ) as ToolEditorAreaUIElement;

					if ( editorArea != null )
						return editorArea.Tool;
				}

				return null;
			}

			public override object GetValue( object ownerContext )
			{
				ToolBase tool = GetTool( ownerContext );

				return tool != null ? tool.EditValue : null;
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				ToolBase tool = GetTool( ownerContext );

				return tool != null ? tool.Editor : null;
			}

			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				UIElement element = ownerContext as UIElement;

				return element != null ? element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase : null;
			}

			public override Type GetDataType( object ownerContext )
			{
				ToolBase tool = GetTool( ownerContext );

				return tool != null ? tool.EditType : base.GetDataType( ownerContext );
			}

			public override bool DesignMode
			{
				get { return this.manager.DesignMode; }
			}
		}

		#endregion EditorOwner
	}
}
