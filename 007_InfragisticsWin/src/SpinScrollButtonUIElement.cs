using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	#region SpinScrollButtonUIElement class

	/// <summary>
	/// Implements the button UI element used by <see cref="SpinButtonUIElement">UltraSpinButtonUIElement</see>.
	/// </summary>
	public class SpinScrollButtonUIElement : ScrollButtonUIElement
	{
		#region Member Variables

		private AccessibleObject _accessibleObject = null;
		private UIRoleCache roleCache;

		private SpinButtonTypes spinButtonType = SpinButtonTypes.NextOrPreviousItem;
		#endregion //Member Variables

		#region ROLES constants
		internal const int ROLES_STEP = 3;
		internal const int ROLES_DIRECTION_ENUM = 0;
		internal const int ROLES_SPINBUTTONTYPE_ENUM = 1;
		internal const int ROLES_ROLE_NAME = 2;
		#endregion //ROLES constants

		#region Constructor

		/// <summary>
		/// Constructor for SpinScrollButtonUIElement
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="direction">The direction of the arrow that will be drawn.</param>
		/// <param name="autoRepeatDelay">The delay between repeated clicks while the button is held down.</param>
		/// <param name="initialDelay">The delay before a held button starts repeating.</param>
		/// <param name="buttonType">The type of the spin button.</param>
		public SpinScrollButtonUIElement(SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType) : this(parent, direction, autoRepeatDelay, initialDelay)
		{
			spinButtonType = buttonType;
		}

		/// <summary>
		/// Constructor for SpinScrollButtonUIElement
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="direction">The direction of the arrow that will be drawn.</param>
		/// <param name="autoRepeatDelay">The delay between repeated clicks while the button is held down.</param>
		/// <param name="initialDelay">The delay before a held button starts repeating.</param>
		public SpinScrollButtonUIElement(SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay) : base(parent, direction, autoRepeatDelay, initialDelay)
		{
		}
        #endregion //Constructor
		
		#region Base Class Overrides

		#region ButtonStyle

		/// <summary>
		/// Returns the button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// The cast assumes the parent is always a SpinButtonUIElement, which both
				// constructors require.
				return ((SpinButtonUIElement)this.Parent).ButtonStyle;
			}
		}
		#endregion //ButtonStyle

		#region Direction

		/// <summary>
		/// Exposes the scroll button direction via a public property.
		/// </summary>
		public ScrollButton Direction
		{
			get
			{
				return this.ScrollButtonType;
			}
		}
		#endregion //Direction

		#region BaseArrowSizeOnSystemSize
		/// <summary>
		/// Returns whether the sizing of the arrow should be based on <see cref="System.Windows.Forms.SystemInformation.HorizontalScrollBarArrowWidth"/> or <see cref="System.Windows.Forms.SystemInformation.VerticalScrollBarArrowHeight"/> values.
		/// </summary>
		protected override bool BaseArrowSizeOnSystemSize
		{
			get
			{
				return false;
			}
		}
		#endregion // BaseArrowSizeOnSystemSize

		#region SpinButtonTypes

		/// <summary>
		/// Exposes the spin type via a public property.
		/// </summary>
		public SpinButtonTypes SpinButtonType
		{
			get { return this.spinButtonType; }
			set
			{
				if ( this.spinButtonType != value )
				{
					this.spinButtonType = value;
					// The role depends on the button type, so a cached role would go stale after
					// the type changes.
					this.roleCache.Reset();
				}
			}
		}
		#endregion SpinButtonTypes

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearanceData">Reference to the AppearanceData structure to be initialized.</param>
		/// <param name="requestedProps">Reference to the flags that indicate which appearance properties are being requested.</param>
		/// <remarks>
		/// <p class="body">Any member of the AppearanceData structure can be initialized in this 
		/// method. The AppearanceFlags indicate which apeparance properties are being requested. 
		/// If it doesn't hanadle the init of a given appearance prop  or if all the requeted props 
		/// haven't been resolved it should remove that apeparance prop  from the requestedProps flags. 
		/// However, remember to set its corresponding HasXXX flag in the AppearanceData structure.
		/// </p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps)
		{
			// The parent gets the first chance to resolve the appearance; the base logic runs only
			// if it declines.
			if (((SpinButtonUIElement)this.Parent).ResolveSpinScrollButtonAppearance(ref appearanceData, ref requestedProps, this))
				return;

			base.InitAppearance(ref appearanceData, ref requestedProps);
		}
		#endregion InitAppearance

		#region InitializeDefaultAppearance
		/// <summary>
		/// Initializes an appearance to the default state.
		/// </summary>
		protected override void InitializeDefaultAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			if (!appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				(requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearanceData.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion InitializeDefaultAppearance

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Specified whether the button style should be treated as appearing active when the mouse is over the element. This member is specified by derived elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the button style is being drawn and is used to determine 
		/// how the UIElementButtonState member is calculated.</p>
		/// </remarks>
		/// <returns>True if button style elements should appear mouse active when the mouse is over the button element.</returns>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				bool isMouseActive;

				if (((SpinButtonUIElement)this.Parent).TryGetChildElementsMouseActive(out isMouseActive))
					return isMouseActive;

				return base.IsButtonStyleMouseActive;
			}
		}
		#endregion //IsButtonStyleMouseActive

		#region DrawTheme

		/// <summary>
		/// Called to draw the themed button.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> that indicate which element to draw and contain information to use when drawing.</param>
		/// <returns>True if themed elements were drawn, False if classic elements were drawn.</returns>
		protected override bool DrawTheme(
			ref UIElementDrawParams drawParams)
		{
			// The parent's strip-based themed drawing is tried first; if it declines, the standard
			// themed spin button is drawn instead.
			if (((SpinButtonUIElement)this.Parent).DrawThemedSpinButton(ref drawParams))
				return true;

			return Infragistics.Win.XPThemes.SpinButton.DrawSpinButton(this.Direction, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState);
		}
        #endregion // DrawTheme	
        	 
        #region DrawForeground

        /// <summary>
        /// Called after all UIAdornments have been drawn and allows the element to draw over the adorns.
        /// </summary>
        /// <param name="drawParams">The <see cref="UIElementDrawParams"/> instance to modify and use when performing the requested drawing.</param>		
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            var parent = this.Parent as SpinButtonUIElement;

            if (parent.DrawSpinButtonForeground(ref drawParams))
                return;

            base.DrawForeground(ref drawParams);
        }

        #endregion //DrawForeground	
    
		#region CreateAccessibilityInstance
		/// <summary>
		/// Creates a new instance of AccessibleObject for the ButtonUIElementBase.
		/// </summary>
		/// <returns>An AccessibleObject for the UIElement.</returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			// only create an accessibility object if the parent has one
			TabScrollButtonUIElement parent = parentElement as TabScrollButtonUIElement;
			// Returns null when the parent is not a tab scroll button, so AccessibilityInstance is
			// then null even though IsAccessibleElement is true. Because the cached field is still
			// null, creation is tried again on each request.
			if (parent == null)
				return null;

			// the spin scroll buttons have all the necessary features that we need
			// for accessibility. they will have their own text however
            string buttonText = parent.TabManager.GetSpinScrollButtonText(this);

			return (new ButtonUIElementBase.ButtonElementAccessibleObject(
				this, buttonText)).AccessibleObject;
		}
		#endregion //CreateAccessibilityInstance

		#region AccessibilityInstance
		/// <summary>
		/// Returns the AccessibleObject assigned to the UIElement
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this._accessibleObject == null)
					this._accessibleObject = this.CreateAccessibilityInstance();

				return this._accessibleObject;
			}
		}
		#endregion //AccessibilityInstance

		#region IsAccessibleElement

		/// <summary>
		/// Indicates if this element supports an <see cref="AccessibleObject"/>
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion //IsAccessibleElement

		#region Role

		/// <summary>
		/// Returns or sets the role that determines the standard behavior and appearance of the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if (this.roleCache.IsEmpty)
				{
					string roleName = null;

					// determine what role to use for the specific direction
					// get any custom roles or the default matrix
					object[] arrrolesInfo = ((SpinButtonUIElement)this.Parent).GetRoleInfoMatrix();
					// A parent that supplies no matrix falls back to the built-in table. Any
					// matrix has the same layout: repeating direction, type and role name,
					// ROLES_STEP entries per row.
					if ( arrrolesInfo == null )
						arrrolesInfo = SpinScrollButtonUIElement.GetRoleInfo();

					// iterate over the matirx and get the custom role
					// by comparing the direction and spinbuttontype
					for ( int i = 0; i < arrrolesInfo.Length; i += SpinScrollButtonUIElement.ROLES_STEP )
					{
						// The loop does not stop at the first match, so when rows repeat, the last
						// matching row wins.
						if ( Direction == (ScrollButton)arrrolesInfo[i+SpinScrollButtonUIElement.ROLES_DIRECTION_ENUM] &&
							SpinButtonType == (SpinButtonTypes)arrrolesInfo[i+SpinScrollButtonUIElement.ROLES_SPINBUTTONTYPE_ENUM] )
						{
							roleName = (string)arrrolesInfo[i+SpinScrollButtonUIElement.ROLES_ROLE_NAME];
						}
					}

					// if the custom name is empty use the base
					// otherwise create a role based on the custom name
					if ( roleName == null )
						return base.UIRole;

					this.roleCache = new UIRoleCache(this, roleName);
				}

				return this.roleCache.Role;
			}
		}
		#endregion //Role

		#region GetRoleInfo

		/// <summary>
		/// A new array is built on every call, so callers cannot change the shared defaults.
		/// </summary>
		private static object[] GetRoleInfo()
		{
			return new object[]
			{
				ScrollButton.Up, SpinButtonTypes.FirstOrLast, "SpinButtonUpMinValue",
				ScrollButton.Up, SpinButtonTypes.NextOrPreviousItem, "SpinButtonUpPrevItem",
				ScrollButton.Up, SpinButtonTypes.NextOrPreviousPage, "SpinButtonUpPrevPage",
				ScrollButton.Down, SpinButtonTypes.FirstOrLast, "SpinButtonDownMaxValue",
				ScrollButton.Down, SpinButtonTypes.NextOrPreviousItem, "SpinButtonDownNextItem",
				ScrollButton.Down, SpinButtonTypes.NextOrPreviousPage, "SpinButtonDownNextPage",
				ScrollButton.Left, SpinButtonTypes.FirstOrLast, "SpinButtonLeftMinValue",
				ScrollButton.Left, SpinButtonTypes.NextOrPreviousItem, "SpinButtonLeftPrevItem",
				ScrollButton.Left, SpinButtonTypes.NextOrPreviousPage, "SpinButtonLeftPrevPage",
				ScrollButton.Right, SpinButtonTypes.FirstOrLast, "SpinButtonRightMaxValue",
				ScrollButton.Right, SpinButtonTypes.NextOrPreviousItem, "SpinButtonRightNextItem",
				ScrollButton.Right, SpinButtonTypes.NextOrPreviousPage, "SpinButtonRightNextPage"
			};
		}

		#endregion //GetRoleInfo

		#region GetSpinButtonRoles

		/// <summary>
		/// Returns a list of role names based on the SpinButtonTypes
		/// </summary>
		/// <param name="buttonTypes">The button types whose roles are returned.</param>
		/// <returns>The role names.</returns>
		internal static string[] GetSpinButtonRoles(SpinButtonTypes buttonTypes)
		{
			List<string> list = new List<string>();

			object[] arrrolesInfo = SpinScrollButtonUIElement.GetRoleInfo();

			// iterate over the matirx and get the custom role
			// by comparing the direction and spinbuttontype
			for ( int i = 0; i < arrrolesInfo.Length; i += SpinScrollButtonUIElement.ROLES_STEP )
			{
				// Directions are ignored here, so each selected type adds its four role names, one
				// per direction. For example, FirstOrLast alone yields four names.
				if ( ( buttonTypes & (SpinButtonTypes)arrrolesInfo[i+SpinScrollButtonUIElement.ROLES_SPINBUTTONTYPE_ENUM] ) != 0 )
				{
					list.Add((string)arrrolesInfo[i + SpinScrollButtonUIElement.ROLES_ROLE_NAME]);
				}
			}

			return list.ToArray();
		}
		#endregion //GetSpinButtonRoles

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();
			
			if (this.parentElement != null)
			{
				// Office2013 styling draws the parent's background according to hover state, so
				// the parent is repainted when the mouse enters.
				if (this.ButtonStyle == UIElementButtonStyle.Office2013Button)
				{
					this.parentElement.Invalidate();
				}
			}	
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			if (this.parentElement != null)
			{
				// The parent is repainted when the mouse leaves as well, so the Office2013 hover
				// look is cleared.
				if (this.ButtonStyle == UIElementButtonStyle.Office2013Button)
				{
					this.parentElement.Invalidate();
				}
			}	
		}
		#endregion //OnMouseLeave

		#region Initialize

		/// <summary>
		/// Initializes the auto fire button.
		/// </summary>
		/// <param name="scrollButtonType">The direction of the button.</param>
		/// <param name="autoFireRepeatInterval">The interval between repeated clicks.</param>
		/// <param name="initialAutoRepeatDelay">The delay before repeating starts.</param>
		public override void Initialize(
			ScrollButton scrollButtonType,
			int autoFireRepeatInterval,
			int initialAutoRepeatDelay)
		{
			 base.Initialize( scrollButtonType, autoFireRepeatInterval, initialAutoRepeatDelay );

			 // Initialize can change the direction, which the role depends on, so the cached role
			 // is dropped.
			 this.roleCache.Reset();
		}
		#endregion //Initialize
		#endregion Base Class Overrides
	}
	#endregion // SpinScrollButtonUIElement
}
