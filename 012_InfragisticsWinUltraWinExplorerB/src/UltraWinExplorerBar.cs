using System;
using System.Drawing.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Text;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.Layout;
using Infragistics.Win.Serialization;
using Infragistics.Win.UltraWinToolTip;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region class NavigationSplitterBarUIElement

	/// <summary>
	/// A UIElement derived class used to manage display of the splitter shown above the
	/// navigation area and below the client area in <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <see cref="Infragistics.Win.UltraWinExplorerBar.NavigationSplitterBarUIElement"/> manages display of the
	/// navigation splitter and tracks user mouse interaction to allow the navigation pane to be resized.
	/// </para>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>
	/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarControlElement"/>
	/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarInfoAreaUIElement"/>
	/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneAreaUIElement"/>
	public class NavigationSplitterBarUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavigationSplitterBarUIElement"/> instance.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public NavigationSplitterBarUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion //Constructor

		#region BorderSides

		/// <summary>
		/// Returns the Border3DSides (unless BorderStyle is None) of the UIElement. 
		/// Derived classes must override this.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get 
			{ 
				UltraExplorerBar explorerBar = this.ExplorerBar;

				// Office2000 draws all four sides and Office2007 draws top and bottom. Every other
				// style, or no control, draws only the bottom.
				if ( null != explorerBar && explorerBar.IsViewStyleOffice2000 )
					return Border3DSide.All;
				else if ( null != explorerBar && explorerBar.IsViewStyleOffice2007 )
					return Border3DSide.Top | Border3DSide.Bottom;
				
				return Border3DSide.Bottom;
			}
		}
		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the UIElement. Derived classes must override this.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return UIElementBorderStyle.Solid;
			}
		}
		#endregion //BorderStyle

		#region ClipSelf

		/// <summary>
		/// ClipSelf
		/// </summary>
		protected override bool ClipSelf
		{
			get { return true; }
		}
		#endregion //ClipSelf
		
		#region Cursor

		/// <summary>
		/// Denotes the cursor for the element.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{			
				// If the control isn't enabled, just return the default cursor.
				//
				if ( !this.ExplorerBar.Enabled && !this.ExplorerBar.IsDesignMode )
					return base.Cursor;

				// The resize cursor also shows at design time even when the control is disabled. A
				// drag, however, still needs Enabled (see OnMouseDown).
				return Cursors.SizeNS;
			}
		}
		#endregion //Cursor

		#region DrawForeground

		/// <summary>
		/// Called to draw the element's foreground.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			
			if ( null == explorerBar )
				return;

			// Get the element's rect
			Rectangle elementRect = drawParams.ElementDrawingRectInsideBorders;

			// Get the graphics object
			Graphics g = drawParams.Graphics;

			// Number of brushes per pixel row
			const int arraySize = 4;

			// Create and initialize a handful of brushes
			using ( Brush textBrush = new SolidBrush( drawParams.AppearanceData.ForeColor ) )
			{
				Color shadowColor = explorerBar.NavigationSplitterBarGrabHandleLightShadingColor;

				using ( Brush lightShadingBrush = new SolidBrush( shadowColor ) )
				{
					// Each dot is a 4x3 pixel cell. Rows are: fore, fore, none, none; fore, none,
					// light, none; none, light, light, none. The empty fourth column gaps the
					// dots.
					Brush[] topBrushes = new Brush[] { textBrush, textBrush, null, null };
					Brush[] midBrushes = new Brush[] { textBrush, null, lightShadingBrush, null };
					Brush[] bottomBrushes = new Brush[] { null, lightShadingBrush, lightShadingBrush, null };

					// Calculate initial dots position
					int totalDotsWidth = 35;
					int totalDotsHeight = 3;

					// The grip is centred. Example: a 200x6 rect at (0,0) gives left = 100 - 17 =
					// 83 and top = 3 - 1 = 2. With a step of 4 over 35 pixels, 9 cells are drawn.
					int left = elementRect.Left + elementRect.Width / 2 - totalDotsWidth / 2;
					int top = elementRect.Top + elementRect.Height / 2 - totalDotsHeight / 2;

					// Draw the first set of pixels
					for ( int x = left; x < left + totalDotsWidth; x += 4 )
					{
						for ( int y = 0; y < 3; y++ )
						{
							int pixelTop = top + y;

							Brush[] pixelBrushes;
							switch ( y )
							{
								case 0:
									pixelBrushes = topBrushes;
									break;
								case 1:
									pixelBrushes = midBrushes;
									break;
								default:
									pixelBrushes = bottomBrushes;
									break;
							}

							Rectangle pixelRect = new Rectangle( x, pixelTop, 1, 1 );

							// arraySize must equal the length of each brush array and the x step
							// of 4, or cells would overlap or index past the arrays.
							for ( int i = 0; i < arraySize; i++ )
							{
								Brush brush = pixelBrushes[ i ];
								if ( null != brush )
									g.FillRectangle( brush, pixelRect );

								pixelRect.X++;
							}
						}
					}
				}
			}
		}
		#endregion //DrawForeground

		#region Draw methods
		/// <summary>
		/// Called to draw an image background for the element
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion  // Draw methods
		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of the UIElement.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">Flags indicating the properties that are requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ExplorerBar.ResolveNavigationSplitterAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance
		#region OnMouseDown

		///<summary>
		/// Called when the mouse is pressed
		///</summary>
		///<param name="e">Mouse event</param>
		/// <param name="adjustableArea">Specified whether the mouse is over the "Adjustable" area of the element, whose meaning is defined by the element itself.</param>
		///<param name="captureMouseForElement">Specifies a UIElement to which the mouse capture should be given.</param>
		///<returns>True if this element should not be processed by other elements.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left && this.ExplorerBar.Enabled )
			{
				// Capturing the mouse keeps moves and the button release coming to this element
				// while the drag leaves its bounds.
				captureMouseForElement = this;

				// inform the control that we are initiating a splitter bar resize operation
				// so that it may effect the views accordingly taking into account
				// the view priority
				//
				this.ExplorerBar.OnDragSplitterBegin();

				// Returning true stops other elements from also handling this press.
				return true;
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse is moved over the UI element
		/// </summary>
		/// <param name="e">Mouse Event</param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			// if we have initiated a drag operation repaint the control accordingly
			//
			if ( this.ExplorerBar.DraggingSplitterBar && 
					( ( e.Button & MouseButtons.Left ) == MouseButtons.Left && this.ExplorerBar.Enabled ) )
				this.ExplorerBar.OnDragSplitterMove( new Point( e.X, e.Y ) );

			// Drag moves are forwarded only while the left button is held and the control is
			// enabled. Base handling runs either way.
			base.OnMouseMove(e);
		}
		#endregion //OnMouseMove
		
		#region OnMouseUp

		///<summary>
		/// Called when the mouse is released.
		///</summary>
		///<param name="e">Mouse Event</param>
		///<returns>True if no other elements should be notified of this event.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// Any button release ends an active drag, not just the left one.
			if ( this.ExplorerBar.DraggingSplitterBar )
				this.ExplorerBar.OnDragSplitterEnd();

			return base.OnMouseUp(e);
		}
		#endregion //OnMouseUp

		#region UIRole

		/// <summary>
		/// Returns the element's associated UIRole.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Resolves the NavigationSplitter role for the associated control.
		/// </para>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.NavigationSplitter );
			}
		}
		#endregion //UIRole

		#region Property: ExplorerBar

		/// <summary>
		/// The UltraExplorerBar control associated with this element.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.Control as UltraExplorerBar;
			}
		}
		#endregion //Property: ExplorerBar



		#region Base Class Overrides

		#region IsAccessibleElement

		/// <summary>
		/// Indicates whether the element should be made available to Microsoft Active Accessibility.
		/// </summary>
		public override bool IsAccessibleElement 
		{
			get { return true; }
		}
		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns an AccessibleObject instance for the element.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.ExplorerBar )
					return null;

				return this.ExplorerBar.SplitterBarAccessibleObject;
			}
		}
		#endregion //AccessibilityInstance
		
		#region CreateUIAutomationProvider
		/// <summary>
		/// Creates a new StubBase derived instance that corresponds to this element
		/// </summary>
		/// <returns>A new StubBase derived instance that corresponds to this element</returns>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{			
			UltraExplorerBar.UltraExplorerBarUIAProviderStub stub = Infragistics.Win.UIAutomation.Utilities.GetStub( this.ExplorerBar.UIAutomationProvider ) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;

			if( null != stub )
			{
				// When the control's UIA provider is an UltraExplorerBarUIAProviderStub, the
				// splitter's provider comes from it.
				return stub.GetNavigationSplitterBarProviderStub().Provider;
			}
			else
			{
				// Otherwise a standalone stub is built, a new one on every call.
				UltraExplorerBar.NavigationSplitterBarUiaProviderStub provider = new UltraExplorerBar.NavigationSplitterBarUiaProviderStub( this.ExplorerBar );

				return provider.Provider;
			}

		}
		#endregion //CreateUIAutomationProvider
		
		#region UIAutomationProvider
		public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// Each read creates the provider again, so without the control's stub every read
				// yields a new instance.
				return this.CreateUIAutomationProvider();
			}
		}
		#endregion //UIAutomationProvider
		
		#region IsUiaElement
		/// <summary>
		/// [Utility] Indicates whether this element is visible for UI Automation. Typically, an element is visible for UIA if it
		/// has a UltraExplorerBarUIAProviderStub instance associated with it, because UltraExplorerBarUIAProviderStub are only
		/// created when the UltraExplorerBar object needs to be exposed to UIA. So, HasAssociatedUIAStub must be true for 
		/// all elements for which IsUiaElement returns true. However there are some exceptions. Exceptions are when IsUiaElement
		/// should return false event when HasAssociatedUIAStub is true, and when IsUiaElement should return true even when
		/// a UltraExplorerBarUIAProviderStub doesn't exist. Those exceptions are defined via this property. 
		/// </summary>
		///
		public override bool IsUiaElement 
		{
			get
			{
				// The splitter is always exposed to UI Automation, whether or not a control stub
				// exists.
				return true;
			}
		}


		#endregion //IsUiaElement

		#endregion // Base Class Overrides

	}
	#endregion NavigationSplitterBarUIElement

	#region Resources
	
	/// <summary>
	/// A class representing a Ultra resource.
	/// </summary>
	public class Resources
	{
		static public ResourceCustomizer Customizer
		{
			get
			{
				// The customizer comes from the shared locator, so every Resources caller sees the
				// same one.
				return ResourceCustomizerLocator.Customizer;
			}
		}
		/// <summary>
		/// A call with only a name binds to the single-argument overload below, since C# prefers it
		/// over the params form.
		/// </summary>
		static public string GetString( string name ,params object[] args  )
		{
			return Shared.SR.GetString( name, args );
		}
		static public string GetString( string name )
		{
			return Shared.SR.GetString( name );
		}
		static public object GetObject( string name )
		{
			return Shared.SR.GetObject( name );
		}
	}
	#endregion Resources
}
