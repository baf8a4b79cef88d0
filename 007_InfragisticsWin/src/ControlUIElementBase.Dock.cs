namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		#region ElementsChanged

		private bool elementsChanged;

		/// <summary>
		/// Returns true when an element of the tree changed since the child elements were last verified.
		/// </summary>
		internal bool ElementsChanged
		{
			get { return this.elementsChanged; }
		}

		/// <summary>
		/// Records that an element of the tree changed; a child's change reaches here through its parents.
		/// </summary>
		protected override void InternalSetElementsChanged()
		{
			this.elementsChanged = true;
			base.InternalSetElementsChanged();
		}

		/// <summary>
		/// Verifies the child elements; the tree counts as unchanged afterwards.
		/// </summary>
		protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			base.VerifyChildElements( controlElement, recursive );

			if ( controlElement == this )
				this.elementsChanged = false;
		}

		#endregion ElementsChanged

	}
}
