#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListBar
{
	/// <summary>
	/// The way a group shows its items.
	/// </summary>
	public enum GroupStyle
	{
		/// <summary>Small images with the caption beside them, wrapped onto several lines.</summary>
		Normal,
		/// <summary>Large images with the caption below them.</summary>
		LargeImage
	}

	/// <summary>
	/// Identifies the properties of the list bar's objects in change notifications.
	/// </summary>
	public enum PropertyIds
	{
		Appearance,
		Items,
		Text,
		SmallImageIndex,
		LargeImageIndex
	}

	/// <summary>
	/// A group of an <see cref="UltraListBar"/>: a caption and the <see cref="Item"/>s shown while
	/// the group is selected.
	/// </summary>
	public class Group : KeyedSubObjectBase
	{
		#region Member variables

		private UltraListBar control;
		private ItemsCollection items;
		private string text = string.Empty;
		private GroupStyle style = GroupStyle.Normal;
		private GroupUIElement uiElement;

		#endregion // Member variables

		#region Constructors

		public Group( )
		{
		}

		public Group( string key ) : base( key )
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The list bar the group belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraListBar Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The items of the group.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ItemsCollection Items
		{
			get
			{
				if ( null == this.items )
					this.items = new ItemsCollection( this );

				return this.items;
			}
		}

		/// <summary>
		/// The caption of the group.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				if ( this.text != value )
				{
					this.text = null != value ? value : string.Empty;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// How the items are shown.
		/// </summary>
		public GroupStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				if ( null != this.uiElement )
					this.uiElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Whether this is the group whose items are shown.
		/// </summary>
		[Browsable( false )]
		public bool Selected
		{
			get { return null != this.control && this.control.SelectedGroup == this; }
			set
			{
				if ( value && null != this.control )
					this.control.SelectedGroup = this;
			}
		}

		/// <summary>
		/// The index of the first item shown.
		/// </summary>
		[Browsable( false )]
		public int FirstItemIndex
		{
			get { return this.UIElement.FirstItemIndex; }
		}

		/// <summary>
		/// The index of the last item shown, or FirstItemIndex - 1 when none fits.
		/// </summary>
		[Browsable( false )]
		public int LastItemIndex
		{
			get { return this.UIElement.LastItemIndex; }
		}

		// A group may be changed unless its list bar is being disposed.
		internal bool CanBeModified
		{
			get { return null == this.control || ! this.control.Disposing; }
		}

		internal GroupUIElement UIElement
		{
			get
			{
				if ( null == this.uiElement )
					this.uiElement = new GroupUIElement( null != this.control ? this.control.UIElement : null, this );

				return this.uiElement;
			}
		}

		#endregion // Properties

		#region Methods

		internal void InitControl( UltraListBar control )
		{
			this.control = control;

			this.uiElement = null;
		}

		internal void VerifyCanBeModified( )
		{
			if ( ! this.CanBeModified )
				throw new InvalidOperationException( );
		}

		// What an item's own appearance leaves unresolved comes from the list bar.
		internal void ResolveItemAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.control )
				this.control.ResolveItemAppearance( ref appData, ref requestedProps );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Items, propChange );
		}

		public override string ToString( )
		{
			return this.text;
		}

		#endregion // Methods
	}
}
