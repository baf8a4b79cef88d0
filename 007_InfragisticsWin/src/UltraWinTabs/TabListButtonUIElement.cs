using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Tab Folder UIElement
    /// </summary>
	public class TabListButtonUIElement : ButtonUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TabListButtonUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public TabListButtonUIElement( UIElement parent )
            : base( parent )
        {
        }

		#endregion // Constructor

		#region Base Class Overrides

			#region TabManager

		/// <summary>
		/// Returns the <see cref="TabManager"/> of this UIelement.
		/// </summary>
		[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter )) ]
		public TabManager TabManager
		{
			get
			{
				// Found through the parent chain on each call, so it is null while the element is
				// not under a manager context.
				return this.GetContext( typeof( TabManager ), true ) as TabManager;
			}
		}
		#endregion TabManager


			#region ButtonStyle

		/// <summary>
		/// Returns the <see cref="Win.UIElementButtonStyle"/> of this UIElement. The UIElements will return the correct ButtonStyle based on the controlling PropertyIds. 
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraWinTabs.TabManager manager = this.TabManager;

				if ( manager != null )
					return manager.ScrollButtonStyleResolved; 

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle

			#region Enabled
		/// <summary>
		/// Gets or sets whether the button element is enabled. This property overrides the base ButtonUIElementBase.Enabled property
		/// and is only used if the TabManager is not set.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				UltraWinTabs.TabManager manager = this.TabManager;

				// With a manager, enabled follows ShowTabListButton, and a value set through the
				// setter is ignored.
				if ( manager != null )
					return manager.ShowTabListButton; 

				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		#endregion // Enabled

			#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> defined for this element. If null, the element uses its parent context to resolve appearance.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraWinTabs.TabManager manager = this.TabManager;

				if ( manager == null )
					return null;

				return manager.GetRole( TabManager.TabRole.TabListButton );
			}
		}
		#endregion UIRole

			#region InitAppearance
		/// <summary>
		/// Resolves the specified appearance. Called, after the default vb-net style user and control level appearance resolution, but before other element based background color and border styles are drawn.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraWinTabs.TabManager manager = this.TabManager;

			if ( manager != null )
				manager.ResolveTabListButtonAppearance( ref appearance, ref requestedProps, this.ButtonState );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

			#region ButtonClick
		/// <summary>
		/// Method that gets called when the button is clicked.
		/// </summary>
		protected override bool ButtonClick()
		{
			TabManager tabManager = this.TabManager;

			if ( tabManager != null )
			{
				Rectangle rect = this.DrawingRect;
				// The menu opens just below and slightly left of the button's drawing rect, offset
				// 3 pixels each way.
				Point p = new Point( rect.Left - 3, rect.Bottom + 3 );
				tabManager.ShowTabListContextMenu( this.Control, p );
			}

			// Returns false whether or not a menu was shown.
			return false;
		}
		#endregion // ButtonClick

			#region DrawTheme
		/// <summary>
		/// Draws the theme.
		/// </summary>
		/// <param name="drawParams">Parameters used for drawing the theme</param>
		/// <returns>True if the theme was drawn; false otherwise</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			TabManager manager = this.TabManager;
			if (null != manager )
			{
				
				Orientation orientation = manager.IsVerticalTab ? Orientation.Vertical : Orientation.Horizontal;
				Rectangle rect = this.Rect;

				// note that DrawScrollThumb is more than just a thumb, its a simple
				// button that we abuse here to draw the simple "drop down" gadget in the button.
				bool retVal = XPThemes.ScrollBar.DrawScrollThumb(
					orientation,
					ref drawParams,
					rect, 
					drawParams.InvalidRect,
					this.ButtonState, false);
 
				// if it didnt draw, return false
				if (!retVal)
					return false;

				// The glyph is drawn with no press offset when the theme draws the button.
				manager.DrawTabListButtonImage( ref drawParams, rect, new Point() );

				return true;
			}

			// Without a manager there is nothing to draw the glyph with, so theming is left to the
			// base class.
			return base.DrawTheme(ref drawParams);
		}
		#endregion // DrawTheme

			#region DrawForeground
		
		/// <summary>
		/// Method to override the Foreground drawing of this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraWinTabs.TabManager manager = this.TabManager;

			if ( manager != null )
			{
				// The image is shifted by the button's pressed-state offset so the glyph moves
				// along with the button face.
				Size size = DrawCache.GetButtonImageOffset( this.ButtonState, this.ButtonStyle, this.ButtonType );
				Point p = new Point( size.Width, size.Height );
				
				manager.DrawTabListButtonImage( ref drawParams, this.Rect, p );
			}

			base.DrawForeground( ref drawParams );
		}
		#endregion // DrawForeground

			#region InitializeDefaultAppearance
		/// <summary>
		/// Allows to set default appearance of the element. Source parameter indicates whether the method was called from the UIElement_InitializeDefaultAppearance event exposed by engines. Engine will set that value to false. It can also be called directly from within elements in which case it will be called with a value of true. This allows users to adjust default appearance when overriding this method by checking that value. Setting alias default appearances is a bit of a problem because the same element may have multiple aliases. At least one element sets multiple aliases at the same time in one call as an optimization. Because of that this method will provide two entry points. There may be also be other places where other groups of elements set up multiple aliases at the same time so make sure you look at the Element.cs member variable (private variable) called SetAliasArgs.
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle style = this.ButtonStyle;

			switch ( style )
			{
				default:
				{
					// Back colors default to transparent only when requested and not already set.
					// Clearing the flag stops later resolution from overwriting the value.
					if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) ) )
					{
						appearanceData.BackColor = Color.Transparent;

						// added the requestedProps to aid in merging appearances, a displayProps is the props that are being request by the element/caller
						requestedProps &= ~(AppearancePropFlags.BackColor);
					}

					if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) ) )
					{
						appearanceData.BackColor2 = Color.Transparent;

						// added the requestedProps to aid in merging appearances, a displayProps is the props that are being request by the element/caller
						requestedProps &= ~(AppearancePropFlags.BackColor2);
					}
					break;
				}
			}
		}

		#endregion // InitializeDefaultAppearance

			#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true if the <see cref="UIElementButtonStyle"/> of this UIElement is mouse dependent. Windows7Blue and Office2007 button styles are mouse independent unless they are the ControlStandAlone buttons, and all other styles are mouse dependent.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				// Always mouse dependent, whatever the button style.
				return true;
			}
		}
		#endregion // IsButtonStyleMouseActive

			#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an object for this element's accessibility object.
		/// </summary>
		/// <returns>The object that corresponds to this element's accessibility object.</returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new UIElementAccessibleObject( 
				this, AccessibleRole.PushButton, "TabCloseButton" ).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

			#region AccessibilityInstance

		/// <summary>
		/// Gets the accessibility object which provides information about the UIElement to accessibility applications.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created on first use and cached in the field.
				if ( this.accessibleObject == null )
					this.accessibleObject = this.CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}
		#endregion AccessibilityInstance

			#region IsAccessibleElement

		/// <summary>
		/// Gets a value indicating whether the UIElement is recognized as an accessible element by accessibility aids such as screen readers.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsAccessibleElement

		#endregion // Base Class Overrides

		#region Member Variables

		AccessibleObject accessibleObject = null;

		#endregion // Member Variables

	}

}
