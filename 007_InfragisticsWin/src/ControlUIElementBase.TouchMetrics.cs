namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		/// <summary>
		/// Indicates whether a touch provider has enabled touch metrics for the control this root
		/// element belongs to; the child elements take the value from here.
		/// </summary>
		public override bool AreTouchMetricsEnabled
		{
			get { return Touch.TouchProviderManager.AreTouchMetricsEnabled( this.Control ); }
		}
	}
}
