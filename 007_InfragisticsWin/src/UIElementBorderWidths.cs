namespace Infragistics.Win
{
	#region UIElementBorderWidths struct

	/// <summary>
	/// Helper struct for calculating and storing border widths for specific uielements.
	/// </summary>
	public struct UIElementBorderWidths
	{
		/// <summary>
		/// Plain integer widths in pixels per side with no validation; a default instance has all
		/// four at zero.
		/// </summary>
		private int left;
		private int top;
		private int right; 
		private int bottom;

		/// <summary>
		/// Gets/Sets left width
		/// </summary>
		public int Left{ get{ return this.left; } set{ this.left = value; } }

		/// <summary>
		/// Gets/Sets top width
		/// </summary>
		public int Top{ get{ return this.top; } set{ this.top = value; } }

		/// <summary>
		/// Gets/Sets right width
		/// </summary>
		public int Right{ get{ return this.right; } set{ this.right = value; } }

		/// <summary>
		/// Gets/Sets bottom width
		/// </summary>
		public int Bottom{ get{ return this.bottom; } set{ this.bottom = value; } }
	}
	#endregion UIElementBorderWidths struct
}
