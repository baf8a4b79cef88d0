using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraToggleControlUIElementBase Class
	/// <summary>
	/// UIElement for UltraToggleEditorBase
	/// </summary>
	public class UltraToggleControlUIElementBase : ControlUIElementBase
	{

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraToggleControlUIElementBase"/>.
		/// </summary>
		/// <param name="toggleControl"></param>
		public UltraToggleControlUIElementBase( UltraToggleEditorBase toggleControl ): base( toggleControl, toggleControl )
		{
		}

		#endregion Constructor

		#region Overrides

        #region PositionChildElements

        /// <summary>
        /// Used to position the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are detached so the existing editor element can be pulled out and
            // reused rather than recreated on every layout.
            UIElementsCollection oldElements = childElementsCollection;
            this.childElementsCollection = null;
            
			UltraToggleEditorBase toggleControl = this.ToggleControl;
			Infragistics.Win.ToggleEditorBase	toggleEditor = toggleControl.ToggleEditor;
			Type	type = toggleEditor.GetEmbeddableElementType();

            EmbeddableToggleUIElementBase oldElement = 
				(EmbeddableToggleUIElementBase)UIElement.ExtractExistingElement(
					oldElements, 
					type, 
					true );

            // Tracks whether the element is new, so mouse events are hooked only once per element
            // instance.
            bool create = (oldElement == null);
            EmbeddableUIElementBase element = toggleEditor.GetEmbeddableElement(
                this, 
				toggleControl.OwnerInfo,
                toggleControl, 
                true, 
                true,
                false, 
				oldElement );

            // If the element mode has not been created create it
			if ( ! toggleEditor.IsInEditMode )
				toggleEditor.EnterEditMode( element );
        

			// The editor fills the area inside this element's borders, which the border resolution
			// below draws.
			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );
         
            if (create)
            {
                toggleControl.HookIntoEditorMouseEvents( element );            
            }
        }
        #endregion //PositionChildElements
		
		private UltraToggleEditorBase ToggleControl
		{
			get
			{
				return this.Control as UltraToggleEditorBase;
			}
		}

		#region InitAppearance
		/// <summary>
		/// Used to initialize the appearance used to draw the item
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref  AppearancePropFlags requestedProps )
		{
			UltraToggleEditorBase control						= this.ToggleControl;
			// Only border properties are passed to the control and the defaults. The base call
			// still gets the full request, so it resolves everything the border step did not.
			AppearancePropFlags  borderRequest					= requestedProps & BorderProperties;

			if ( control != null )
				control.ResolveAppearance( ref appearance, ref borderRequest );

			// Runs after the control's resolution, so the default applies only when the control
			// did not set a border color.
			this.ResolveDefaultAppearance( ref appearance, ref borderRequest );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		private void ResolveDefaultAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags flags = AppearancePropFlags.None;
			
			flags = AppearancePropFlags.BorderColor;

			// Resolve the Border Appearance
			//
			if ( ( requestedProps & flags ) == flags && 
				!appearance.HasPropertyBeenSet( flags ) )
			{
				// The default border color is WindowText, and the flag is cleared so later
				// resolution doesn't override it.
				appearance.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~flags;
			}
		}
		#endregion InitAppearance

		#region BorderStyle

		/// <summary>
		/// The style of border to display around the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraToggleEditorBase toggleControl = this.ToggleControl;
				// Without a toggle control, the element falls back to its own stored border style.
				return toggleControl == null ? base.BorderStyle : toggleControl.BorderStyle;
			}

			set
			{
				UltraToggleEditorBase toggleControl = this.ToggleControl;
				if ( toggleControl != null )
					toggleControl.BorderStyle = value;
				else
					base.BorderStyle = value;
			}
		}

		#endregion //BorderStyle

		#region BorderProperties
		private static AppearancePropFlags BorderProperties = ( AppearancePropFlags.BorderColor |
			AppearancePropFlags.BorderColor2 |
			AppearancePropFlags.BorderColor3DBase |
			AppearancePropFlags.BorderAlpha );
		#endregion BorderProperties

		#region RightToLeft

		/// <summary>
		/// Returns the RightToLeft to be used for the control.
		/// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
                return this.Control.RightToLeft;
			}
		}

		#endregion //RightToLeft
		#endregion Overrides
	}

	#endregion UltraToggleControlUIElementBase Class

	#region UltraCheckControlUIElement

	/// <summary>
	/// UIElement for UltraCheckEditor
	/// </summary>
	public class UltraCheckControlUIElement : UltraToggleControlUIElementBase
	{

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraCheckControlUIElement"/>.
		/// </summary>
		/// <param name="checkControl"></param>
		public UltraCheckControlUIElement(UltraCheckEditor checkControl ): base(checkControl )
		{
		}

		#endregion Constructor

		#region Overrides

		#region UIRole

		/// <summary>
		/// Gets the <see cref="UIElement.UIRole"/> for the checkbox image UIElement
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The component's own role is used when set; otherwise the role falls back to the
				// UltraCheckEditor role.
				return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraCheckEditor);
			}
		}
		#endregion UIRole

		#endregion Overrides
	}

	#endregion UltraCheckControlUIElement

}
