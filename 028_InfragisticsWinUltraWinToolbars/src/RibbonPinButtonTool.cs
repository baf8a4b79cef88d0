/*
 * Provides a button tool that switches the ribbon's legacy minimized state and shows an image and
 * caption for that state. A click through OnToolClick and a UI Automation Toggle both invert
 * Ribbon.IsMinimized_Legacy, and appearance resolution, the caption and ToggleState all read the
 * same flag, so each reflects the new state when next queried. The ribbon is reached through the
 * toolbars manager; when there is none, the click does nothing and the caption is empty. The owner
 * passed at construction is kept only so the automation provider can report it as its parent.
 */
using System.Text;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonPinButtonTool Class

	internal class RibbonPinButtonTool : ButtonTool
	{
		#region Member Variables

		private object _owner;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// The base tool gets an empty key, and this instance is then set as the root tool of its
		/// own shared properties.
		/// </summary>
		public RibbonPinButtonTool( object owner )
			: base( string.Empty )
		{
			_owner = owner;

			this.SharedProps.InternalSetRootTool( this );
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region CalculateLogicalSizeOfToolInstance

		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManagerInControl;

			// With touch metrics on, the manager's small touch image size is used; otherwise the
			// size is a fixed 22 by 22.
			if ( tbsMgr != null && tbsMgr.TouchMetricsEnabledResolved )
				return tbsMgr.ImageSizeTouchSmall;
			else
				return new Size( 22, 22 );
		}

		#endregion //CalculateLogicalSizeOfToolInstance

		#region ResolveAppearancePhase

		protected override void ResolveAppearancePhase( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// An image is chosen only in the ToolOwner phase and only when Image is among the
			// requested properties.
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.ToolOwner &&
				( requestedProps & AppearancePropFlags.Image ) == AppearancePropFlags.Image )
			{
				UltraToolbarsManager tbsMgr = this.ToolbarsManagerInControl;
				Ribbon ribbon = null != tbsMgr ? tbsMgr.Ribbon : null;
					
				Image img = null;
				if ( ribbon != null )
				{
					// An open tab popup takes precedence over the minimized flag: popup open gives
					// the pin image, minimized gives the expand image, and otherwise the collapse
					// image is used.
					if ( ribbon.IsTabPopupOpen )
						img = tbsMgr.Office2010RibbonPinButtonPinBitmap;
					else if ( ribbon.IsMinimized_Legacy )
						img = tbsMgr.Office2010RibbonPinButtonExpandBitmap;
					else
						img = tbsMgr.Office2010RibbonPinButtonCollapseBitmap;
				}

				if ( null != img )
				{
					appearance.Image = (object)img;
					
					// XOR clears the Image bit, which the check above guarantees is set, so later
					// phases treat the image as resolved.
					requestedProps = requestedProps ^ AppearancePropFlags.Image;
				}
			}

			// The base phase always runs, whether or not an image was supplied here.
			base.ResolveAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion //ResolveAppearancePhase

		#region OnToolClick

		protected internal override void OnToolClick()
		{
			Ribbon ribbon = GetRibbon();

			if ( ribbon != null )
				ribbon.IsMinimized_Legacy = !ribbon.IsMinimized_Legacy;
		}

		#endregion //OnToolClick

		#region DefaultCaption

		protected internal override string DefaultCaption
		{
			get 
			{ 
				Ribbon ribbon = GetRibbon();

				if ( ribbon != null )
				{
					// The caption names the action a click would take: expand while minimized,
					// minimize otherwise.
					if ( ribbon.IsMinimized_Legacy )
						return Infragistics.Shared.SR.GetString( "RibbonPinButton_Expand_TooltipText" );
					else
						return Infragistics.Shared.SR.GetString( "RibbonPinButton_Minimize_TooltipText" );
				}
				else
					return string.Empty;
			}
		}

		#endregion //DefaultCaption

		#endregion //Base Class Overrides

		#region Properties Internal or Friend Only

		#region ActualOwner

		internal object ActualOwner
		{
			get { return _owner; }
		}

		#endregion //ActualOwner

		#endregion //Properties Internal or Friend Only

		#region Methods

		#region GetRibbon

		private Ribbon GetRibbon()
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManagerInControl;
			return tbsMgr != null ? tbsMgr.Ribbon : null;
		}

		#endregion //GetRibbon

		#endregion //Methods

		#region UIAutomationProvider Implementation

		#region CreateUIAutomationStub

		protected override ToolBaseUiaProviderStub CreateUIAutomationStub()
		{
			return new RibbonPinButtonToolUiaProviderStub( this );
		}

		#endregion //CreateUIAutomationStub

		#region Provider Class

		internal class RibbonPinButtonToolUiaProviderStub
			: ToolBaseUiaProviderStub, IToggleProvider
		{
			internal RibbonPinButtonToolUiaProviderStub( RibbonPinButtonTool tool )
				: base( tool )
			{
			}

			#region Base Class Overrides

			#region CreateAutomationId

			/// <summary>
			/// Returns the automation id of the tool.
			/// </summary>
			protected override string CreateAutomationId()
			{
				return "RibbonPinButton";
			}

			#endregion //CreateAutomationId

			#region GetControlType

			/// <summary>
			/// Returns the type of the control that this object exposes.
			/// </summary>
			public override ControlType GetControlType()
			{
			    return ControlType.Button;
			}
			#endregion // GetControlType

			#region GetDefaultName

			/// <summary>
			/// Returns the name of the managed UIElement.
			/// </summary>
			protected internal override string GetDefaultName()
			{
				// The name stays the same whatever the current minimized state.
				return "Minimize the Ribbon";
			}

			#endregion // GetDefaultName

			#region GetParent

			/// <summary>
			/// Returns the parent of this UIElement
			/// </summary>
			/// <returns>A UIA provider for the parent object</returns>
			public override IRawElementProviderFragment GetParent()
			{
				// The owner object must implement IProvideUIAutomation for this cast to succeed.
				return ((IProvideUIAutomation)((RibbonPinButtonTool)this.Tool).ActualOwner).UIAutomationProvider;
			}

			#endregion //GetParent

			#endregion //Base Class Overrides
			
			#region Private Properties

			private RibbonPinButtonTool RibbonPinButtonTool
			{
				get { return this.Tool as RibbonPinButtonTool; }
			}
			
			#endregion //Private Properties

			#region IToggleProvider Members

			void IToggleProvider.Toggle()
			{
				if ( this.Tool.ToolbarsManager == null )
					return;

				Ribbon ribbon = this.Tool.ToolbarsManager.Ribbon;
				// Performs the same inversion as OnToolClick, so automation clients and mouse
				// clicks have the same effect.
				ribbon.IsMinimized_Legacy = !ribbon.IsMinimized_Legacy;
			}

			ToggleState IToggleProvider.ToggleState
			{
				get 
				{ 
					if ( this.Tool.ToolbarsManager == null )
						return ToggleState.Indeterminate;

					// On means the ribbon is minimized; Indeterminate is reported when there is no
					// toolbars manager.
					return this.Tool.ToolbarsManager.Ribbon.IsMinimized_Legacy ? ToggleState.On : ToggleState.Off;
				}
			}

			#endregion //IToggleProvider Members
		}

		#endregion //Provider Class

		#endregion //UIAutomationProvider Implementation
	}

	#endregion //RibbonPinButtonTool Class
}
