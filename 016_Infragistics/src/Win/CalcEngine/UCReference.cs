namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Pairs a reference with the name of the root it was created under.
	/// </summary>
	public class UCReference
	{
		private string rootName;
		private IUltraCalcReference reference;

		/// <summary>
		/// Initializes a new instance of the <see cref="UCReference"/> class.
		/// </summary>
		/// <param name="rootName">The name of the root of the reference.</param>
		/// <param name="reference">The reference.</param>
		public UCReference( string rootName, IUltraCalcReference reference )
		{
			this.rootName = rootName;
			this.reference = reference;
		}

		/// <summary>
		/// Returns the name of the root of the reference.
		/// </summary>
		public string RootName
		{
			get { return this.rootName; }
		}

		/// <summary>
		/// Returns the reference.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}
	}
}
