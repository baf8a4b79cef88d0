using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// An appearance filled from an info when it is built; Key and Tag are hidden from browsing.
	/// </summary>
	internal class StyleAppearance : Appearance
	{
		#region Private Members

		private AppearanceInfo info;

		#endregion //Private Members

		#region Constructor

		internal StyleAppearance(AppearanceInfo info)
		{
			this.info = info;
			// The info fills this appearance during construction, so it is populated before the
			// caller gets it.
			this.info.Initialize(this);
		}

		#endregion //Constructor

		#region Base class overrides

		#region Key

		[System.ComponentModel.Browsable(false)]
		public override string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		}

		#endregion //Key

		#region Tag

		/// <summary>
		/// Returns or sets object that contains data about the item to which the item is bound.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		#endregion //Tag

		#endregion //Base class overrides
	}
}
