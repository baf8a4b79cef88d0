using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An editor owner that hands an editor one fixed value, such as the cell value a group-by
	/// row shows as its image.
	/// </summary>
	internal class ValueEmbeddableEditorOwner : EmbeddableEditorOwnerBase
	{
		private object value;

		internal ValueEmbeddableEditorOwner( object value )
		{
			this.value = value;
		}

		public override object GetValue( object ownerContext )
		{
			return this.value;
		}

		// The editor is the caller's; the owner names none.
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return null;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			return null;
		}

		public override bool DesignMode
		{
			get { return false; }
		}
	}
}
