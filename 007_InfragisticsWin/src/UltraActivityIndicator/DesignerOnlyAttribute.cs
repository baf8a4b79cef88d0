using System;

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// Marks a member as meant for the designer only: it is set while the control is designed
	/// and not changed by code at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event, AllowMultiple = false, Inherited = true)]
	public sealed class DesignerOnlyAttribute : Attribute
	{
		private readonly bool designerOnly;

		/// <summary>
		/// Initializes the attribute.
		/// </summary>
		public DesignerOnlyAttribute( bool designerOnly )
		{
			this.designerOnly = designerOnly;
		}

		/// <summary>Returns true if the member is meant for the designer only.</summary>
		public bool DesignerOnly
		{
			get { return this.designerOnly; }
		}
	}
}
