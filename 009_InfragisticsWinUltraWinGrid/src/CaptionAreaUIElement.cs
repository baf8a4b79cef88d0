using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	#region CaptionAreaUIElement

	/// <summary>
	/// The element of the grid's caption: the grid's text over the caption appearance.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>CaptionAreaUIElement</b> is a part of the User Interface element tree and is supplied by the grid's internals.
	/// </p>
	/// </remarks>
	public class CaptionAreaUIElement : UIElement
	{
		private AccessibleObject accessibilityObject;

		#region Constructor

		/// <summary>
		/// Creates the caption element under the grid's element.
		/// </summary>
		public CaptionAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		internal UltraGridBase Grid
		{
			get
			{
				UltraGridUIElement gridElement = this.GetAncestor( typeof( UltraGridUIElement ) ) as UltraGridUIElement;
				return null != gridElement ? gridElement.Grid : null;
			}
		}

		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBase grid = this.Grid;
				return null != grid ? grid.DisplayLayout : null;
			}
		}

		/// <summary>
		/// Returns the caption's text: the grid's text.
		/// </summary>
		public string Text
		{
			get
			{
				UltraGridBase grid = this.Grid;
				return null != grid ? grid.Text : string.Empty;
			}
		}

		/// <summary>
		/// Returns the border style of the caption.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.BorderStyleCaptionResolved : UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns the style role of the grid caption.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? StyleUtils.GetRole( layout, StyleUtils.Role.GridCaption ) : null;
			}
		}

		#endregion // Properties

		#region Overrides

		/// <summary>
		/// Resolves the caption's appearance from its role and the layout.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return;

			// The caption's style role, then the layout's appearance and the control's colors.
			UIRole role = StyleUtils.GetRole( layout, StyleUtils.Role.GridCaption );
			if ( null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Default );

			layout.ResolveLayoutAppearance( ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Places the text element over the caption's area.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( TextUIElement ), true );
			if ( null == textElement )
				textElement = new TextUIElement( this, this.Text );
			else
				textElement.Text = this.Text;

			textElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( textElement );
		}

		/// <summary>
		/// The caption is an accessible element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the accessible object of the caption.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Created lazily through the owning grid, and tried again while there is none.
				if ( null == this.accessibilityObject )
				{
					UltraGridBase grid = this.Grid;
					if ( null != grid )
						this.accessibilityObject = grid.CreateAccessibilityInstance( this );
				}

				return this.accessibilityObject;
			}
		}

		#endregion // Overrides

		#region CaptionAreaAccessibleObject

		/// <summary>
		/// The accessible object of the grid's caption.
		/// </summary>
		public class CaptionAreaAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// Creates the accessible object of the caption element.
			/// </summary>
			public CaptionAreaAccessibleObject( CaptionAreaUIElement captionAreaElement )
				: base( captionAreaElement, AccessibleRole.TitleBar, captionAreaElement.Text )
			{
			}

			/// <summary>
			/// Returns the caption's text.
			/// </summary>
			public override string Value
			{
				get { return ( (CaptionAreaUIElement)this.UIElement ).Text; }
			}
		}

		#endregion // CaptionAreaAccessibleObject
	}

	#endregion // CaptionAreaUIElement
}
