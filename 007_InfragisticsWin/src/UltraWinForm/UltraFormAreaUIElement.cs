using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The UI element for the area of the form, not including the entire caption area, of a floating UltraForm.
	/// </summary>
	/// <remarks>
	/// <para class="body">This element may contain a <see cref="UltraFormCaptionAreaUIElement"/>.</para>
	/// </remarks>
	public class UltraFormAreaUIElement : UIElement
	{
		/// <summary>
		/// Cached from the parent element's control; stays null when that control is not an
		/// UltraFormDockArea, and RectInsideBorders checks for that.
		/// </summary>
		private UltraFormDockArea dockArea;


		/// <summary>
		/// Initializes an instance of <see cref="UltraFormAreaUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		internal UltraFormAreaUIElement( UltraFormDockAreaUIElement parent ) : base( parent )
		{
			this.dockArea = parent.Control as UltraFormDockArea;
		}
		#region Element Cache Related Code

		#region CaptionAreaElement

		private UltraFormCaptionAreaUIElement captionAreaElement = null;
		/// <summary>
		/// Created on first use and reused on every layout pass, so the caption area element keeps
		/// its own cached children between passes.
		/// </summary>
		private UltraFormCaptionAreaUIElement CaptionAreaElement
		{
			get
			{
				if ( null == this.captionAreaElement )
					this.captionAreaElement = new UltraFormCaptionAreaUIElement( this );

				return this.captionAreaElement;
			}
		}
		#endregion //CaptionAreaElement

		#endregion //Element Cache Related Code

		#region Accessibility Related Code

		internal FormStyleSettings FormStyleSettings
		{
			get
			{
				// Null when the dock area has no form manager; callers must treat a null result as
				// "nothing to resolve or draw".
				return null == this.dockArea.FormManager ? null : this.dockArea.FormManager.FormStyleSettings;
			}
		}

		#endregion Accessibility Related Code

		#region Base Class Overrides
		
		/// <summary>
		/// Draws the background color of this element using the resolved BackColor and BackColor2 properties.
		/// </summary>
		/// <param name="drawParams">Parameter containing drawing specifics.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// When the glass helper reports that it painted this element's region, the normal back
			// color must not be drawn over it.
			if ( FormManagerUtilities.DrawRegionedAreaForGlass( this.dockArea, this, ref drawParams ) )
				return;

			base.DrawBackColor (ref drawParams);
		}

		/// <summary>
		/// Returns an object instance with an associated type.
		/// </summary>
		/// <param name="type">Type specification of object to return reference to.</param>
		/// <param name="checkParentElementContexts">When true, this Element's parents will be walked up looking for an element that 
		/// can provide the specified context. When false, only this Element is checked for a context that is can supply.</param>
		/// <returns>An object instance assocoated with the specified type.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Answers any request for FormStyleSettings or one of its base types here, so
			// descendant elements get the settings through GetContext without holding a reference
			// to the dock area.
			if ( null != type &&
				type.IsAssignableFrom( typeof( FormStyleSettings ) ) )
				return this.FormStyleSettings;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Virtual method called when Element requires appearance properties.
		/// </summary>
		/// <param name="appearance">Reference to unresolved AppearanceData structure that is to be populated with appearance properties.</param>
		/// <param name="requestedProps">Flags specifying the specific properties requested.</param>
		/// <remarks>
		/// <p class="body">Control that implements this element should override this method in order to
		/// supply the element with the appropriate appearnce attributes.
		/// These attributes are passed as an unresolved AppearanceData reference. Appearance properties
		/// are resolved based on a type of cascading logic. For instance, if the ForeColor property
		/// has not been set for a particular appearance, a default state or value will be resolved
		/// from the user interface role that was supplied.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Style settings resolve first so their values win; the base call then fills only the
			// properties still requested.
			FormStyleSettings styleSettings = this.FormStyleSettings;

			if ( null != styleSettings )
			{
				styleSettings.ResolveUltraFormAreaAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance( ref appearance,
				ref requestedProps );

			// After inheriting from the base appearance, reset these flags to non-resolved.
			//
			requestedProps = requestedProps & ~AppearancePropFlags.FontData;
		}

		/// <summary>
		/// Virtual method called when child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Computed before the child collection is cleared so the bounds reflect the dock
			// area's client adjustment.
			Rectangle childRect = this.RectInsideBorders;

			this.ChildElements.Clear ( );

			// If the rect is empty then exit
			//
			if ( childRect.Height <= 0 && childRect.Width <= 0 )
				return;
	
			FormStyleSettings styleSettings = this.FormStyleSettings;

			if ( null == styleSettings )
				return;
			
			Rectangle workRect = childRect;
			
			// The caption area always spans the full element width and starts at the client top,
			// with its height taken from the metrics, regardless of the client inset.
			workRect.Height = styleSettings.Metrics.CaptionAreaHeight;
			workRect.X = this.Rect.Left;
			workRect.Width = this.Rect.Width;

			CaptionAreaElement.Rect = workRect;

			// The remaining client rectangle is reduced here but not used further; any future
			// child below the caption would start from it.
			childRect.Y += workRect.Height;
			childRect.Height -= workRect.Height;

			this.ChildElements.Add( this.CaptionAreaElement );
		}

		/// <summary>
		/// Returns the rectangle inside of the border area.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;

				if ( null != this.dockArea )
					this.dockArea.AdjustClientRect( ref r );

				return r;
			}
		}

		/// <summary>
		/// Overridden. Returns the element's user interface role.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				FormStyleSettings settings = this.FormStyleSettings;
				return null != settings ? settings.UIRole : null;
			}
		}
		#endregion //Base Class Overrides

		#region Element Event Handlers

		#region WantsInputNotification

		/// <summary>
		/// Virtual method called to determine if an input notification should be sent for the specified input action.
		/// </summary>
		/// <param name="inputType">Type of input type and type of action associated with it.</param>
		/// <param name="point">Point, in client coordinates of the control.</param>
		/// <returns>True if the notification should be sent, otherwise false.</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			// Without style settings no input notification is wanted at all.
			return null != this.FormStyleSettings &&
				false == this.FormStyleSettings.PreventMouseInputNotification( inputType );
		}

		#endregion //WantsInputNotification

		#endregion //Element Event Handlers

	}
}
