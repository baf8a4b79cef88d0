#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A component whose look follows application styling: it holds the
	/// <see cref="AppStyling.ComponentRole"/> that its derived class creates, through which it
	/// takes its style set and style library.
	/// </summary>
	public abstract class UltraStylableComponent : UltraComponentBase, ISupportAppStyling
	{
		#region Private Members

		private ComponentRole componentRole;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		protected UltraStylableComponent()
		{
		}

		#endregion Constructor

		#region ComponentRole

		/// <summary>
		/// The application styling role of the component, or null if it has none.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ComponentRole ComponentRole
		{
			get
			{
				if ( this.componentRole == null )
					this.componentRole = this.CreateComponentRole();

				return this.componentRole;
			}
		}

		/// <summary>
		/// Creates the application styling role of the component.
		/// </summary>
		protected virtual ComponentRole CreateComponentRole()
		{
			return null;
		}

		#endregion ComponentRole

		#region Styling properties

		/// <summary>
		/// Whether the component uses application styling.
		/// </summary>
		[DefaultValue(true)]
		public bool UseAppStyling
		{
			get { return this.ComponentRole == null || this.ComponentRole.Enabled; }
			set
			{
				if ( value != this.UseAppStyling && this.ComponentRole != null )
				{
					this.ComponentRole.Enabled = value;
					this.NotifyPropChange( UltraControlPropIds.UseAppStyling );
				}
			}
		}

		/// <summary>
		/// The style set of the style library the component takes its look from.
		/// </summary>
		[DefaultValue("")]
		public string StyleSetName
		{
			get { return this.ComponentRole != null ? this.ComponentRole.StyleSetName : string.Empty; }
			set
			{
				if ( value != this.StyleSetName && this.ComponentRole != null )
				{
					this.ComponentRole.StyleSetName = value;
					this.NotifyPropChange( UltraControlPropIds.StyleSetName );
				}
			}
		}

		/// <summary>
		/// The name of the style library the component takes its look from.
		/// </summary>
		[DefaultValue("")]
		public string StyleLibraryName
		{
			get { return this.ComponentRole != null ? this.ComponentRole.StyleLibraryName : string.Empty; }
			set
			{
				if ( value != this.StyleLibraryName && this.ComponentRole != null )
				{
					this.ComponentRole.StyleLibraryName = value;
					this.NotifyPropChange( UltraControlPropIds.StyleLibraryName );
				}
			}
		}

		#endregion Styling properties

		#region Dispose

		/// <summary>
		/// Releases the component role.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.componentRole != null )
			{
				this.componentRole.Dispose();
				this.componentRole = null;
			}

			base.Dispose( disposing );
		}

		#endregion Dispose
	}
}
