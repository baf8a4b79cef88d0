using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The description the pane navigator shows for one of its items: a header and two body texts.
	/// It stands in the item's <see cref="ValueListItem.Tag"/>, where handlers of the
	/// InitializeNavigatorItemDescription event may change it.
	/// </summary>
	public class NavigatorItemDescriptionInfo
	{
		private string headerText;
		private string bodyText;
		private string bodyText2;
		private bool hasFinalValues;

		/// <summary>
		/// Creates the description of an item.
		/// </summary>
		/// <param name="headerText">The header, the text of the pane or form</param>
		/// <param name="bodyText">The body, the tool tip text of the pane or form</param>
		public NavigatorItemDescriptionInfo( string headerText, string bodyText )
		{
			this.headerText = headerText;
			this.bodyText = bodyText;
		}

		/// <summary>
		/// Returns or sets the header text.
		/// </summary>
		public string HeaderText
		{
			get { return this.headerText; }
			set { this.headerText = value; }
		}

		/// <summary>
		/// Returns or sets the body text.
		/// </summary>
		public string BodyText
		{
			get { return this.bodyText; }
			set { this.bodyText = value; }
		}

		/// <summary>
		/// Returns or sets the second body text.
		/// </summary>
		public string BodyText2
		{
			get { return this.bodyText2; }
			set { this.bodyText2 = value; }
		}

		// Set once the description event has fired for the item, so it fires once per item.
		internal bool HasFinalValues
		{
			get { return this.hasFinalValues; }
			set { this.hasFinalValues = value; }
		}
	}
}
