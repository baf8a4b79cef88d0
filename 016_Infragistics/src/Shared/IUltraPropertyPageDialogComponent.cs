namespace Infragistics.Shared
{
	/// <summary>
	/// Interface implemented by components that are notified when a property page dialog transaction is cancelled.
	/// </summary>
	public interface IUltraPropertyPageDialogComponent
	{
		/// <summary>
		/// Invoked before the transaction is cancelled.
		/// </summary>
		void BeforeCancelTransaction();

		/// <summary>
		/// Invoked after the transaction has been cancelled.
		/// </summary>
		void AfterCancelTransaction();
	}
}
