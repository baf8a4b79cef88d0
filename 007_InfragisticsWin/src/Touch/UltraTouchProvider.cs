using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The component a form places to turn touch metrics on for the controls it contains. The
	/// <see cref="TouchProviderManager"/> registers no provider, so the controls keep their normal
	/// metrics; the component holds its settings for the form's designer code.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraTouchProvider : Component, ITouchProvider, ISupportInitialize
	{
		private Control containingControl;
		private bool enabled = true;

		/// <summary>
		/// Creates the provider and adds it to the container.
		/// </summary>
		public UltraTouchProvider( IContainer container )
		{
			if ( container != null )
				container.Add( this );
		}

		/// <summary>
		/// Returns or sets the control whose child controls the provider covers.
		/// </summary>
		public Control ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		/// <summary>
		/// Returns or sets whether the provider is on.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		void ISupportInitialize.BeginInit( )
		{
		}

		void ISupportInitialize.EndInit( )
		{
		}
	}
}
