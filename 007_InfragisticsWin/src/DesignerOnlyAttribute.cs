using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Marks a member that the designer alone works with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event, AllowMultiple = false)]
	internal sealed class DesignerOnlyAttribute : Attribute
	{
		private bool designerOnly;

		public DesignerOnlyAttribute(bool designerOnly)
		{
			this.designerOnly = designerOnly;
		}

		public bool DesignerOnly
		{
			get { return this.designerOnly; }
		}
	}
}
