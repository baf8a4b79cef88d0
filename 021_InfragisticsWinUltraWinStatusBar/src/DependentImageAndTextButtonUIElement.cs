using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A button element whose image and text come from another object, the provider, in place of its own properties.
	/// </summary>
	public class DependentImageAndTextButtonUIElement : ImageAndTextButtonUIElement
	{
		#region Private Vars

		private IUIElementImageAndTextProvider provider;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Creates a button that takes its image and text from the provider.
		/// </summary>
		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent)
			: base(parent)
		{
			this.provider = provider;
		}

		#endregion Constructor

		#region Provider

		/// <summary>
		/// The object that supplies the image and the text.
		/// </summary>
		protected override IUIElementImageAndTextProvider Provider
		{
			get { return this.provider != null ? this.provider : this; }
		}

		#endregion Provider
	}
}
