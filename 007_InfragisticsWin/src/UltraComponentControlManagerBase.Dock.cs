namespace Infragistics.Win
{
	public abstract partial class UltraComponentControlManagerBase
	{
		#region ShouldSerializeCursor

		/// <summary>
		/// Returns true when a cursor is set, so it is serialized.
		/// </summary>
		protected bool ShouldSerializeCursor()
		{
			return null != this.cursor;
		}

		#endregion ShouldSerializeCursor
	}
}
