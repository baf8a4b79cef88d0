using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Notifications;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase Class (abstract)

	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic, INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{
		#region Private Methods

		#region GetTextSize

		internal Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags  = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

			this.ResolveAppearance( ref appearance, ref flags, false, false );

			return this.GetTextSize( ref appearance );
		}

		#endregion // GetTextSize

		#region GetTextSize

		internal Size GetTextSize( ref AppearanceData appearance )
		{
			return this.MeasureString( ref appearance, null, this.CaptionResolved );
		}

		#endregion GetTextSize

        #region GetToolbarButtonUIElement

        internal UIElement GetToolbarButtonUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            ButtonToolUIElement buttonElement = null;
            // Reuses the previous element only when it is exactly a ButtonToolUIElement whose
            // tool's underlying tool has this tool's type; a derived element type is never reused.
            if (previousElement != null && previousElement.GetType() == typeof(ButtonToolUIElement))
            {
                ToolBase previousTool = previousElement.GetContext() as ToolBase;
                if (previousTool != null && previousTool.UnderlyingTool != null && previousTool.UnderlyingTool.GetType() == this.GetType())
                    buttonElement = previousElement as ButtonToolUIElement;
            }

            bool isStateButton = this is StateButtonTool;
            bool isMouseOver = false;

            // A reused element must still belong to the same parent; otherwise a new element is
            // created.
            if (buttonElement == null || buttonElement.Parent != parentElement)
            {
                buttonElement = new ButtonToolUIElement(parentElement, tool, isStateButton ? UIElementButtonType.StateButton : UIElementButtonType.Default);
            }
            else
            {
                // initialize existing button
                // if mouse is down and it is over the button, then current tool over is this tool
                if (buttonElement.IsMouseDownAndOver)
                    drawAsPressed = true;

                isMouseOver = buttonElement.IsMouseOver;
                // must initialize here because text or image element may not exist or may have changed
                buttonElement.InitializeElement(tool);
                // must set ButtonType because the tool may be moved between a state
                // button tool and a button tool on the same button element
                buttonElement.ButtonType = isStateButton ? UIElementButtonType.StateButton : UIElementButtonType.Default;
            }

			// if tool has no caption displayed, want to
			// default to textAndImage placement
			buttonElement.UseTextPlacement = this.InstanceDisplaysText;

            buttonElement.ImageAndTextElement.TranslateAlignments = this.IsVertical;

            UltraToolbarsManager manager = this.ToolbarsManagerInControl;
			
            if (this.InstanceDisplaysText)
            {
                buttonElement.Text = this.CaptionResolved;
                buttonElement.TextPlacement = this.CaptionPlacement;				
                buttonElement.HotkeyPrefix = this.HotkeyPrefix;

                buttonElement.Vertical = this.IsVertical;
                buttonElement.MultiLine = true;

                if ( this.OwnerIsRibbonGroup )
                {
                    switch ( manager.StyleResolved)
                    {
                        case ToolbarStyle.Office2003:
                        case ToolbarStyle.VisualStudio2005:
                        case ToolbarStyle.OfficeXP:
                        case ToolbarStyle.Office2007:
                            buttonElement.TextPadding = new Size( 2, 0 );
                            break;
                        default:
                            buttonElement.TextPadding = new Size(1, 0);
                            break;

                    }
                }
            }
			else
			{
				buttonElement.Text = null;
			}

            //Default "blank" to clear it later if needed.
            buttonElement.Image = null;

			if (this.InstanceDisplaysImage)
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags  = AppearancePropFlags.Image|AppearancePropFlags.ImageHAlign|AppearancePropFlags.ImageVAlign;
                Image buttonImage = null;
				this.ResolveAppearance( ref appearance, ref flags, drawAsActive, drawAsPressed );

                if (appearance.Image != null)
                    buttonImage = appearance.GetImage(this.ImageList);

                //Image appearence did not contribute, so try the defaults.
                if(buttonImage == null && !InstanceDisplaysText) 
                    buttonImage = this.DefaultImage;
                
                if (buttonImage != null) 
                {
                    buttonElement.Image = buttonImage;

					if ( this.OwnerIsRibbonGroup )
					{
						switch ( manager.StyleResolved )
						{
							case ToolbarStyle.Office2000:
							case ToolbarStyle.ScenicRibbon:
							case ToolbarStyle.Office2010:
                            case ToolbarStyle.Office2013:
								buttonElement.ImagePadding = new Size( 2, 2 );
								break;
							case ToolbarStyle.OfficeXP:
								buttonElement.ImagePadding = new Size( 0, 2 );
								break;
							default:
								buttonElement.ImagePadding = new Size( 1, 2 );
								break;
						}
					}
					else
					{
						buttonElement.ImagePadding = new Size( 2, 2 );
					}

					buttonElement.ReserveShadowSpace = manager.ShouldToolImagesReserveShadowSpace;

					//	System action tools should not scale the scrolling arrow images
					if ( this is Infragistics.Win.UltraWinToolbars.SystemActionTool )
					{
						buttonElement.ScaleImage = ScaleImage.No;
					}
					else
					{
						buttonElement.ScaledImageSize = this.ImageSizeResolved;
						// Scaling is decided from the actual image size against the resolved size;
						// the element still records the resolved size either way.
						buttonElement.ScaleImage = manager.ShouldScaleImage(buttonImage.Size, buttonElement.ScaledImageSize) ? ScaleImage.Yes : ScaleImage.No;
					}

                    // Color maps use the appearance image and the mouse-over state taken from the
                    // reused element; a new element always passes false.
                    buttonElement.ImageAndTextElement.ImageElement.ColorMaps = tool.GetColorRemapTable(appearance.Image, true, isMouseOver);
                }


			}

            return buttonElement;
        } 
        #endregion // GetToolbarButtonUIElement

		#region HasSameInstanceProps

		/// <summary>
		/// Instance props are compared by reference, so two tools match only when they share the
		/// same object.
		/// </summary>
		internal bool HasSameInstanceProps(ToolBase toolToCompare)
        {
            // Tools that inherit instance props from another tool share the same
            // instance props object.
            // 
            if (toolToCompare.instanceProps != this.instanceProps)
                return false;

            return true;
        } 

		#endregion // HasSameInstanceProps

        #region HideToolTip

        /// <summary>
        /// Hides the tooltip of the specified tool if the tooltip is being displayed.
        /// If the tool tip is not being displayed then calling this method has no effect.
        /// </summary>		
        internal void HideToolTip()
        {
            if ( this.toolTipDisplayed )
            {
                this.ToolbarsManager.HideToolTip( this );
                this.toolTipDisplayed = false;
            }
        }

        #endregion // HideToolTip

        #region IncrementClickCount

        /// <summary>
        /// Returns the new click count; for a clone the count lives on the tool it was cloned from.
        /// </summary>
        internal int IncrementClickCount()
        {
            // If this is a cloned tool, increment the click count of the cloned tool instead.
            if (this.OwnerIsToolbarInternal && this.OwningToolbarInternal.RootToolbars != null
                && this.ClonedFromTool != null && this.ClonedFromTool.InstanceProps != null)
            {
                int clickCountFromCloned = this.ClonedFromTool.IncrementClickCount();

                UltraToolbar clonedFromToolToolbar = this.ClonedFromTool.OwningToolbarInternal as UltraToolbar;
                if (clonedFromToolToolbar != null)
                {
                    UltraToolbarsDockArea containingDockArea = this.ToolbarsManager.GetToolbarDockArea(clonedFromToolToolbar);
                    if (containingDockArea != null)
                        containingDockArea.MakeRoomJustClickedTool(this.ClonedFromTool);
                }

                return clickCountFromCloned;
            }

            // Otherwise increment the click count normally.
            return ++this.clickCount;
        }

        #endregion // IncrementClickCount

		#region Initialize

		/// <summary>
		/// Called by the toolscollection when the tool is added to the collection.
		/// </summary>
		/// <param name="parentCollection"></param>
		protected internal virtual void Initialize( ToolsCollectionBase parentCollection )
		{
			this.parentCollection = parentCollection;

			// If its a root tool, then initialize its shared props.
			//
            if ( null != this.sharedProps && this.IsRootTool )
			{
				sharedProps.Initialize( this );

				// hook up property changes
				//
				this.sharedProps.SubObjectPropChanged +=
					new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler ); 
			}

			// If we have instance props, then first initialize them
			//
            if ( null != this.instanceProps )
			{
                // Make sure the instance props have a tool reference.
				if( this.instanceProps.Tool == null )
					this.instanceProps.Initialize( this );

				// hook up property changes
				//
				this.instanceProps.SubObjectPropChanged +=
					new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler ); 
			}
		}

		#endregion // Initialize

        #region InitializeFrom

		/// <summary>
		/// Copies the specified tool.
		/// Used for copying tools from one tools collection to another.
		/// Uses fields instead of the properties when copying (to avoid dirtying the SubObject
		/// and firing property change notifications).
		/// </summary>
		/// <param name="sourceTool">The source tool to initialize from.</param>
		/// <param name="cloneNewInstance">True for clone, false for copy settings.</param>
		protected internal virtual void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			// While copying settings, only property values are copied; the identity links set in
			// the other branch stay untouched.
			if ( this.isCopyingToolSettings || sourceTool.isCopyingToolSettings )
			{
				// Shared props are only copied into a clone or a root tool, since other instances
				// share them with their root.
				if ( cloneNewInstance || this.IsRootTool )
					( this.SharedProps ).InitializeFrom( sourceTool.SharedProps );

				// Copy over instance props if any instance props were specifeid.
				//
				if ( sourceTool.HasInstanceProps && null != this.InstanceProps )
					this.InstanceProps.InitializeFrom( sourceTool.InstanceProps );
				else if ( this.HasInstanceProps )
					this.InstanceProps.Reset( );
			}
			else
			{
				// Clone import/export code needed the clonedFromTool to be initialized.
				//
				this.clonedFromTool = sourceTool;

				if ( cloneNewInstance )
				{
					this.isClonedTool = true;
				}

				if ( cloneNewInstance )
				{
                    // This should only be done when we are cloning a new tool, not when copying settings.
                    underlyingTool = sourceTool.underlyingTool;
                    underlyingToolTypeID    = sourceTool.underlyingToolTypeID;
                    underlyingToolOwnerType = sourceTool.underlyingToolOwnerType;
                    underlyingToolOwnerKey  = sourceTool.underlyingToolOwnerKey;
                    underlyingToolOwnerOccurrence = sourceTool.underlyingToolOwnerOccurrence;
				}

				// If this is the un-cloned tool, then don't clone the shared props. Merge code
				// will reference the shared props so it can tell the original tool instance
				// from the clones.
				//
				if ( cloneNewInstance && ! sourceTool.isCloningForRootTool )
				{
					this.InternalSetSharedProps( sourceTool.SharedProps );
				}
				else
				{
					this.InternalSetSharedProps( sourceTool.SharedProps.Clone( this ), sourceTool.isCloningForRootTool );
				}

				// Check if we are cloning for instance tool. In that case use our source tool's
				// instance props, not clones.
				//
				if ( sourceTool.isCloningForMenuInstance )
				{
					this.InternalSetInstanceProps( sourceTool.InstanceProps );
				}
				else if ( null != sourceTool.instanceProps && ! sourceTool.isCloningForRootTool )
				{
					this.InternalSetInstanceProps( sourceTool.instanceProps.Clone( this ) );
				}
			}

			// Copy the customized settings.
			//
			this.customizedCaption        = sourceTool.CustomizedCaption;
			this.customizedDisplayStyle   = sourceTool.CustomizedDisplayStyle;
			this.customizedRecentlyUsed   = sourceTool.CustomizedRecentlyUsed;
			this.customizedVisible        = sourceTool.CustomizedVisible;
			
			// The image is cloned so both tools never dispose one shared image.
			if(sourceTool.CustomizedImage != null)
			    this.customizedImage          = (Image)sourceTool.CustomizedImage.Clone();
			else
				this.customizedImage = null;

            // The ribbon customized images may be an image or a string; only clone
            // the object if it is of one of the expected types.
            if (sourceTool.ShouldSerializeRibbonCustomizedSmallImage())
            {
                if (sourceTool.ribbonCustomizedSmallImage is string)
                    this.ribbonCustomizedSmallImage = ((string)sourceTool.ribbonCustomizedSmallImage).Clone();
                else if (sourceTool.ribbonCustomizedSmallImage is Image)
                    this.ribbonCustomizedSmallImage = ((Image)sourceTool.ribbonCustomizedSmallImage).Clone();
            }
            else
            {
                this.ribbonCustomizedSmallImage = null;
            }

            if (sourceTool.ShouldSerializeRibbonCustomizedLargeImage())
            {
                if (sourceTool.ribbonCustomizedLargeImage is string)
                    this.ribbonCustomizedLargeImage = ((string)sourceTool.ribbonCustomizedLargeImage).Clone();
                else if (sourceTool.ribbonCustomizedLargeImage is Image)
                    this.ribbonCustomizedLargeImage = ((Image)sourceTool.ribbonCustomizedLargeImage).Clone();
            }
            else
            {
                this.ribbonCustomizedLargeImage = null;
            }

            if (sourceTool.ShouldSerializeRibbonCustomizedStockSmallImage())
            {
                if (sourceTool.ribbonCustomizedStockSmallImage is string)
                    this.ribbonCustomizedStockSmallImage = ((string)sourceTool.ribbonCustomizedStockSmallImage).Clone();
                else if (sourceTool.ribbonCustomizedStockSmallImage is Image)
                    this.ribbonCustomizedStockSmallImage = ((Image)sourceTool.ribbonCustomizedStockSmallImage).Clone();
            }
            else
            {
                this.ribbonCustomizedStockSmallImage = null;
            }

            if (sourceTool.ShouldSerializeRibbonCustomizedStockLargeImage())
            {
                if (sourceTool.ribbonCustomizedStockLargeImage is string)
                    this.ribbonCustomizedStockLargeImage = ((string)sourceTool.ribbonCustomizedStockLargeImage).Clone();
                else if (sourceTool.ribbonCustomizedStockLargeImage is Image)
                    this.ribbonCustomizedStockLargeImage = ((Image)sourceTool.ribbonCustomizedStockLargeImage).Clone();
            }
            else
            {
                this.ribbonCustomizedStockLargeImage = null;
            }

			this.ribbonCustomizedPreferredSize    = sourceTool.ribbonCustomizedPreferredSize;
			this.ribbonCustomizedMinimumSize      = sourceTool.ribbonCustomizedMinimumSize;
			this.ribbonCustomizedVisibility       = sourceTool.ribbonCustomizedVisibility;

		}

		#endregion // InitializeFrom

		#region InternalAttach

		internal ToolBase InternalAttach( ToolBase parentTool )
        {
			ToolBase prevATP = this.attachedParentTool;
			this.attachedParentTool = parentTool;
			return prevATP;
		}

		#endregion // InternalAttach

		#region InternalDetach

		internal void InternalDetach( )
		{
			this.attachedParentTool = null;
		}

		#endregion // InternalDetach

		#region InternalSetInstanceProps

		internal void InternalSetInstanceProps( InstanceProps instanceProps )
		{
			// Unhook the old instance props only when they actually change, so the same object is
			// not unhooked and hooked twice.
			if ( null != this.instanceProps && this.instanceProps != instanceProps )
				this.instanceProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.instanceProps = instanceProps;

			// Instance props belonging to another tool are stored but not hooked, so their changes
			// are not handled by this tool.
			if ( null != this.instanceProps 
				// Don't hookup if the tool's instance props are explictly instantiated but
				// not initialized. This is a perf optimization.
				//
				&& this.instanceProps.Tool == this )
				this.instanceProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // InternalSetInstanceProps

		#region InternalSetUnderlyingTool

		internal void InternalSetUnderlyingTool( ToolBase underlyingMdiChildTool )
		{
			// If the underlyingMdiChildTool is not from the active mdi child manager, then
			// no-op.
			//
			if ( null != underlyingMdiChildTool && underlyingMdiChildTool.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
                return;

			// Setting the same tool again is a no-op, so OnBeforeSetUnderlyingTool and the hook
			// calls run only on an actual change.
			if ( underlyingMdiChildTool == this.underlyingTool )
                return;

            this.OnBeforeSetUnderlyingTool( underlyingMdiChildTool );

			if ( null == underlyingMdiChildTool )
			{
				if ( this.IsRootTool )
				{
					// Clearing a root tool also clears every non-root instance sharing its shared
					// props, so instances never keep a stale child tool.
					foreach ( ToolBase tool in this.SharedProps.ToolInstances )
					{
						if ( ! tool.IsRootTool )
							tool.InternalSetUnderlyingTool( null );
					}
				}
			}
			else
			{
				// The first underlying tool fixes the type id; later tools of another type are
				// ignored and leave the current underlying tool in place.
				ToolTypeID utid = ToolTypeID.GetToolTypeIDFromType( underlyingMdiChildTool.GetType( ) );

				if ( null == this.underlyingToolTypeID  )
					this.underlyingToolTypeID = utid;

				if ( this.underlyingToolTypeID != utid )
                    return;
			}

			// Get the existing underlying tool if any and unhook.
			this.UnhookUnderlyingTool( );

			this.underlyingTool = underlyingMdiChildTool;

			if ( null != this.underlyingTool )
			{
				// Let the merge tool instances verify their underlying tools.
				//
				if ( this.IsRootTool )
				{
					foreach ( ToolBase tool in this.SharedProps.ToolInstances )
					{
						if ( ! tool.IsRootTool && tool.IsMdiMergeTool )
							tool.VerifyUnderlyingToolOnMerge( );
					}
				}
				else if ( this.IsMdiMergeTool )
				{
					// Get the shared props of the underlying tool based on the key and the
					// underlying tool type id.
					//
					// ----------------------------------------------------------------------------------
					ToolBase underlyingToolSharedProps = this.ToolbarsManager.MergedTools[ ( (IKeyedSubObjectEx)this.underlyingTool ).KeyLowercaseInterned, this.UnderlyingToolTypeID ];
					// Popup menus that are replaced get their children merged even if those
					// children are remerged with mdi tools.
					//
					PopupMenuTool underlyingPopupMenuTool = this as PopupMenuTool;
                    
                    // A popup menu replaced by a child menu uses the ordinary tool's shared props
                    // even when a merged entry exists.
                    if ( null == underlyingToolSharedProps || ( null != underlyingPopupMenuTool 
                        && underlyingPopupMenuTool.IsReplacedByMdiChildMenu ) )
					{
						ToolBase nromalTool = this.ToolbarsManager.Tools[ ( (IKeyedSubObjectEx)this.underlyingTool ).KeyLowercaseInterned ];

						if ( null != nromalTool && nromalTool.UnderlyingToolTypeID == this.UnderlyingToolTypeID )
							underlyingToolSharedProps = nromalTool;
					}

					if ( null != underlyingToolSharedProps )
						this.InternalSetSharedProps( underlyingToolSharedProps.SharedProps );
					// ----------------------------------------------------------------------------------

                    if (null == this.underlyingTool.AttachedParentTool)
				    	this.AttachToUnderlyingTool( );

					// A root underlying tool has no instance props of its own to share, so only
					// non-root tools hand theirs over.
					if ( ! this.underlyingTool.IsRootTool )
					{
						this.InternalSetInstanceProps( this.underlyingTool.InstanceProps );
					}
						
				}

				// Hook up the underlying tool regardless of whether it's being merged with
				// this tool or its being replaced.
				//
				this.HookUnderlyingTool( );
			}
			else
			{
				// A merge place holder tool should no longer use the instance props of
				// the tool that was hosted before.
				//
				if ( this is MdiMergePlaceholderTool && null != this.instanceProps && null != this.instanceProps.Tool 
					&& ! ( this.instanceProps.Tool is MdiMergePlaceholderTool ) )
					this.InternalSetInstanceProps( null );				
			}
        }

		#endregion // InternalSetUnderlyingTool

		#region InternalSetKey

		internal void InternalSetKey( string key )
		{
			base.Key = key;
		}

		#endregion // InternalSetKey

		#region InternalSetSharedProps

		internal void InternalSetSharedProps( SharedProps sharedProps )
		{
			this.InternalSetSharedProps( sharedProps, false );		
		}

		internal void InternalSetSharedProps( SharedProps sharedProps, bool isForRootTool )
		{
			// Reassigning the same shared props changes no hooks and skips straight to the checks
			// below.
			if ( this.sharedProps != sharedProps )
			{
				if ( null != this.sharedProps )
					// Unhook here regardles of whether the tool is root or not.
					//
					{
						this.sharedProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					}

				this.sharedProps = sharedProps;

				// Non-root tools join the shared props' instance list once; only root tools listen
				// to their change events.
				if ( ! isForRootTool )
				{
					if ( this.sharedProps.ToolInstances.IndexOf( this ) < 0 )
						this.sharedProps.ToolInstances.AddHelper( this, false, -1 );
				}
				else
				{
					this.sharedProps.SubObjectPropChanged +=
						new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler ); 
				}
			}

            if (this.UnderlyingTool is PopupMenuTool && !this.IsMdiMergeTool)
            {
                PopupMenuTool popupTool = this as PopupMenuTool;

                // Always hookup if this is a root menu tool since the collection is never created when we merge
                // nor deserialize.
                if (this.IsRootTool || popupTool.HasToolsCollectionBeenCreated)
                    popupTool.HookupToolsSharedProps();

                // Popup menu tools skip the contained control setup below.
                return;
            }

			// Set the tool with the contained control if it is not set yet for a control
			// container tool on a toolbar.
			// 
			if ( this.OwnerIsToolbarInternal )
			{
				ControlContainerTool underlyingContainerTool = this.UnderlyingTool as ControlContainerTool;
					
				// Sets the tool holding the contained control only once, and only when the toolbar
				// has a dock area.
				if ( null != underlyingContainerTool && null == underlyingContainerTool.ToolWithContainedControl )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this.OwningToolbarInternal );
					if ( null != dockArea )
						this.SetToolWithContainedControl( true, dockArea );
				}
			}
		}

		#endregion // InternalSetSharedProps

		#region IsMnemonic

		internal bool IsMnemonic( char charCode )
		{
			// Disabled, hidden or captionless tools, or tools without instance props, never answer
			// to a mnemonic.
			if ( ! this.EnabledResolved || null == this.InstanceProps || ! this.InstanceDisplaysText || ! this.VisibleResolved )
				return false;

			return Control.IsMnemonic( charCode, this.CaptionResolved );
		}

		#endregion // IsMnemonic

		#region IsSameLogicalTool

		/// <summary>
		/// Same logical tool means same type, underlying type id, shared props and manager; keys
		/// are not compared.
		/// </summary>
		internal bool IsSameLogicalTool( ToolBase toolToCompare )
		{
			if ( null == toolToCompare )
				return false;

			if ( this.GetType() != toolToCompare.GetType() )
				return false;

			if ( this.UnderlyingToolTypeID != toolToCompare.UnderlyingToolTypeID )
				return false;

			if ( this.sharedProps != toolToCompare.sharedProps )
				return false;

			if ( this.ToolbarsManager != toolToCompare.ToolbarsManager )
				return false;

			return true;
		}

		#endregion // IsSameLogicalTool

        #region IsShortcutKey

        internal bool IsShortcutKey(int keyCode, Keys modifierKeys)
        {
            Shortcut shortcutResolved = this.ShortcutResolved;

            if (shortcutResolved == Shortcut.None || this.EnabledResolved == false)
                return false;

            // A shortcut matches only if every pressed modifier is part of it; e.g. Ctrl+Shift+S
            // pressed against a Ctrl+S shortcut fails here because Shift is not in the shortcut
            // value.
            if (modifierKeys != ((Keys)shortcutResolved & modifierKeys))
                return false;

            // Strips the pressed modifiers so only the key part is left; e.g. Ctrl+S with Ctrl
            // held leaves S, which must then equal keyCode. Modifiers in the shortcut but not
            // pressed stay set, so the comparison fails for them.
            shortcutResolved = (Shortcut)((Keys)shortcutResolved & ~modifierKeys);

            return (int)shortcutResolved == keyCode;
        }
        #endregion  // IsShortcutKey

		#region IsVisible

        internal bool IsVisible( bool considerBumpedStatus )
        {
            return this.IsVisible(considerBumpedStatus, true);
        }

		// The enforceResolution parameter needs to be false when we are calculating IsVisibleOnMenu.
		//
        private bool IsVisible(bool considerBumpedStatus, bool enforceResolution)
		{
            if(this.IsMdiMergeTool)
			{
				if(null == this.UnderlyingToolRaw)
					return false;

                QuickAccessToolbar quickAccessToolbar = this.Owner as QuickAccessToolbar;
                if (quickAccessToolbar != null && quickAccessToolbar.IsMergedContextMenuToolHidden(this))
                    return false;
			}

            if (this.IsHiddenByMdiMerge)
			{
                // A tool hidden by merging is still shown in a ribbon group under enforced
                // resolution, unless it is always hidden by merging.
                if (this.AlwaysHiddenByMdiMerge || this.ToolbarsManagerInControl.EnforceOffice2007Resolution == false || !this.OwnerIsRibbonGroup)
                    return false;
			}

			if ( ! this.IsVisibleOnToolbars && this.OwnerIsToolbarInternal )
				return false;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null == manager )
				return false;

            if (this.RequiresOffice2007Support && !manager.SupportsOffice2007ViewStyle)
                return false;

			if ( ! this.IsVisibleOnRibbonGroup && this.OwnerIsRibbonGroup )
				return false;

            // With enforced resolution, a ribbon group tool stays visible even when hidden through
            // shared props, customization or bumping; the checks below are skipped.
            // IsVisibleOnMenu-style callers pass false to get the full evaluation.
            if( enforceResolution && this.OwnerIsRibbonGroup
                && manager.EnforceOffice2007Resolution )
            {
				return true;
            }

			if ( !this.SharedProps.Visible )
				return false;
			
			if ( ! this.IsVisibleOnMenus && this.OwnerIsMenuInternal )
				return false;

			if ( manager.Customizing )
			{
				// While customizing with all tools expanded, only the bumped state decides; the
				// customized visibility and underlying tool checks below are not applied.
				if ( null == manager.CustomizeDialog || manager.CustomizeDialog.ExpandToolbarsToDisplayAllTools  )
					return !considerBumpedStatus || ( !this.OwnerIsToolbarInternal || !this.OwningToolbarInternal.BumpToolsWhenCustomizing || 
						this.OwningToolbarInternal.IsBumpedToolsToolbar || !this.bumpedFromToolbar );
			}
			
			if ( this.CustomizedVisible == DefaultableBoolean.False && this.OwnerIsToolbar && null == this.OwningToolbar.TearawayToolOwner)
				return false;

            if (considerBumpedStatus && this.BumpedFromToolbar)
                return false;

			ToolBase underlyingTool = this.UnderlyingTool;

			if ( null != underlyingTool && null != underlyingTool.InstanceProps )
			{
				if( underlyingTool.OwnerIsToolbarInternal )
				{
					if( underlyingTool.IsVertical && ! underlyingTool.IsVisibleOnVerticalToolbars )
						return false;

					// If the tool is a bumped tool, make sure the quick customize tool is open.
					// Because if the quick customize tool is not open, the tools aren't really
					// displayed on the bumped tools toolbar.
					//
					UltraToolbarBase underlyingToolToolbar = underlyingTool.OwningToolbarInternal;
					// A tool on the bumped tools toolbar is only displayed while the quick
					// customize tool is open or opening.
					if ( underlyingToolToolbar.IsBumpedToolsToolbar && null != underlyingToolToolbar.MainRootToolbar
						&& null != underlyingToolToolbar.MainRootToolbar.QuickCustomizeTool
						&& ! underlyingToolToolbar.MainRootToolbar.QuickCustomizeTool.IsOpen 
						&& ! underlyingToolToolbar.MainRootToolbar.QuickCustomizeTool.IsOpening )
						return false;
				}

                // A ribbon customized visibility, when set, overrides the underlying tool's
                // instance and shared visibility.
                if (this.ShouldSerializeRibbonCustomizedVisibility())
                {
                    return this.RibbonCustomizedVisibility == DefaultableBoolean.True;
                }
                else if (underlyingTool.instanceProps.ShouldSerializeVisible() &&
                    underlyingTool.instanceProps.Visible == DefaultableBoolean.False)
                {
                    return false;
                }
			}			
			
			if ( null != underlyingTool )
			{
                if (this.ShouldSerializeRibbonCustomizedVisibility())
                {
                    return this.RibbonCustomizedVisibility == DefaultableBoolean.True;
                }
                else if ((underlyingTool.SharedProps.ShouldSerializeVisible() && !underlyingTool.SharedProps.Visible))
                {
                    return false;
                }
                else if (null == underlyingTool.ToolbarsManager)
                {
                    return false;
                }
                else if (considerBumpedStatus && this.BumpedFromToolbar)
                {
                    return false;
                }
			}

			return true;
		}

		#endregion // IsVisible
		
		#region IsVisibleOnMenu

        internal bool IsVisibleOnMenu(PopupMenuTool tool)
        {
            if (this is Design.NewToolPlaceHolderTool)
                return true;

            TaskPaneTool taskPaneTool = this as TaskPaneTool;
            if (tool is TaskPaneToolbarMenuTool)
            {
                ToolBase underlyingTool = this.UnderlyingTool;
                
                return taskPaneTool != null || 
                    (this is MdiMergePlaceholderTool && (underlyingTool == null || underlyingTool is TaskPaneTool));
            }

            if (taskPaneTool != null)
                return false;

            return this.IsVisibleOnMenus;
        }

		#endregion // IsVisibleOnMenu

		#region IsVisibleOnToolbar

		internal virtual bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			if ( null == toolbar )
				return false;

            if (toolbar.OwningTaskPaneToolbar != null)
                return false;

			return this.IsVisibleOnToolbars;
		}

		#endregion // IsVisibleOnToolbar

        #region IsWithinOwner

        internal bool IsWithinOwner( object owner )
        {
            if ( null != owner )
            {
                object ownerOfTool = this.OwnerInternal;

                // The owner matches when it is the direct owner, the tab of the owning ribbon
                // group or, for a ribbon, a tool in a group, on the quick access toolbar or on a
                // tab toolbar.
                if ( owner.Equals( ownerOfTool ) )
                    return true;

                if (owner is RibbonTab && this.OwnerIsRibbonGroup && owner.Equals( this.OwningRibbonGroup.Tab) )
                    return true;

                if (owner is Ribbon)
                {
                    if( this.OwnerIsRibbonGroup )
                        return true;

                    // A tool on the quick access toolbar or on a ribbon tab toolbar is
                    // also within the ribbon.
                    //
                    if ( this.OwnerIsToolbarInternal )
                        return this.OwningToolbarInternal is QuickAccessToolbar
                            || this.OwningToolbarInternal is RibbonTabItemToolbar;
                }

				// A ribbon group is checked through its popup tool, and a bumped tools toolbar
				// through its quick customize tool, recursing up the owner chain.
				RibbonGroup rg = ownerOfTool as RibbonGroup;
				if ( null != rg )
					ownerOfTool = rg.OwningPopupTool;
			
				ToolBase ownerToolOfTool = ownerOfTool as ToolBase;

				if ( null == ownerToolOfTool )
				{
					UltraToolbarBase ownerToolbarOfTool = ownerOfTool as UltraToolbarBase;
					
					if ( null != ownerToolbarOfTool && ownerToolbarOfTool.IsBumpedToolsToolbar )
						ownerToolOfTool = ownerToolbarOfTool.MainRootToolbar.QuickCustomizeTool;
				}

				if ( null != ownerToolOfTool 
					&& ownerToolOfTool.IsWithinOwner( owner ) )
				{
					return true;
				}

				return false;                
            }

            return false;
		}

		#endregion // IsWithinOwner

		#region MeasureString

		internal Size MeasureString( ref AppearanceData appearance, Font font, string stringToMeasure)
		{
			UltraToolbarsManager eud = this.ToolbarsManagerInControl;
			
                // Without a manager the size is empty. Ribbon group text uses a typographic format
                // cloned each call so the shared instance is never changed.
                return null != eud ? eud.MeasureString( ref appearance, 
				font, stringToMeasure, this.IsVertical, this.HotkeyPrefix, this,
				this.OwnerIsRibbonGroup ? (StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone( ) : null ) : Size.Empty;
		}

		#endregion // MeasureString

		#region MergeWithChildInstanceTool

		internal ToolsCollectionBase.MergeToolData MergeWithChildInstanceTool( MenuMergeType mergeType, ToolBase childTool, List<ToolBase> parentTools, ref int parentToolsIndex )
		{
			bool mergeChild = false;

			switch ( mergeType )
			{
				case MenuMergeType.Add:

					this.IsHiddenByMdiMerge = false;

					if ( this.IsMdiMergeTool )
					{
						this.InternalSetUnderlyingTool( childTool );
					}
					else
					{
						// If it's not an mdi merge tool, then we have no choice but to merge
						// the properties manually.
						mergeChild = true;
					}
					break;

				case MenuMergeType.MergeItems:

					this.IsHiddenByMdiMerge = false;

					break;

				case MenuMergeType.Replace:

					if ( this.IsMdiMergeTool )
					{
						this.IsHiddenByMdiMerge = false;

						// If this is an mdi place holder tool, then simply hook up its instance
						// props to the instance props of the mdi child tool.
						//
						if ( this is MdiMergePlaceholderTool )
							this.InternalSetInstanceProps( childTool.InstanceProps );

						this.InternalSetUnderlyingTool( childTool );
					}
					else
					{
						// A replaced ordinary tool is hidden and returned for removal.
						this.IsHiddenByMdiMerge = true;
						
						mergeChild = true;
					}
					break;

				default:
					Debug.Assert( false );
					break;
			}

			if ( mergeChild )
			{
				// If the next parent tool is an equivalent tool, let it handle the merge.
				if (parentToolsIndex < parentTools.Count - 1)
				{
					ToolBase nextToolBase = parentTools[parentToolsIndex + 1];

					if (ToolsCollectionBase.ToolMergeComparer.Instance.Compare(this, nextToolBase) == 0)
					{
						parentToolsIndex++;
						return nextToolBase.MergeWithChildInstanceTool(mergeType, childTool, parentTools, ref parentToolsIndex);
					}
				}

				bool toolShouldBeRemoved = ( MenuMergeType.Replace == mergeType );

				ToolBase removeToolBase = toolShouldBeRemoved ? this : null;

				if ( toolShouldBeRemoved )
				{
					removeToolBase.WasReplacedDuringMerge = true;
				}

                return new ToolsCollectionBase.MergeToolData(childTool, removeToolBase, mergeType, toolShouldBeRemoved);
            }

			// Null means the merge was handled here and no tool needs adding or removing.
			return null;
		}

		#endregion // MergeWithChildInstanceTool

        #region MergeWithChildRootTool

        internal virtual void MergeWithChildRootTool(MenuMergeType mergeType, ToolBase childRootTool,
            out bool isMergeToolRequired)
        {
			switch ( mergeType )
			{
				case MenuMergeType.Add:
					// Any tool that is merged with an instance tool should create a merge tool
					// instance.
                    isMergeToolRequired = true;
                    break;

				case MenuMergeType.MergeItems:

					// For merge items, we don't need to create a merge instance tool.
                    isMergeToolRequired = false;
                    break;

				case MenuMergeType.Remove:

					// Tools that are removed get hidden and don't need a merge tool.
                    IsHiddenByMdiMerge = true;
                    isMergeToolRequired = false;
					break;

                case MenuMergeType.Default:
                case MenuMergeType.Replace:
				default:

					// Flag the tool for replacement. Any replaced tools should be hidden 
					// when there is no merge tool.
					//
                    this.MdiMergeState |= MdiMergeState.ReplacedByMdiMerge;

                    isMergeToolRequired = true;
					break;
			}
		}

        #endregion // MergeWithChildRootTool

		#region OnActivate
		/// <summary>
		/// Called when the owning object is activated (e.g. StateButton is checked/unchecked).
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the tool is activated (e.g. a StateButton is checked). It provides derived classes as well as the 
		/// toolbars the ability to be notified when the state of the tool has changed. For example, this method is called after a 
		/// StateButtonTool is checked, or when the SelectedTool in a RadioButtonGroup is changed. In both of these scenarios, 
		/// an UltraToolbar will recieve this notification. An UltraToolbar will initiate a repaint of any tools that need to display 
		/// themselves differently if the tool is active. e.g. A MenuTool will be painted slightly differently, to illustrate that it 
		/// has been selected.</p>
		/// </remarks>		
		protected internal virtual void OnActivate()
		{
            ToolBase tool = this.ToolBeingDisplayed;

            if ( false == tool.OwnerIsMenuInternal 
                && tool.AreTransitionsEnabled 
                && ( tool.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista ) )
			{
				// Windows vista ui option style only works on active tools. Since
				// activation is changing, initiate a transition for the new appearance.
                UIElement toolUIElement = tool.UIElement;
				if ( null != toolUIElement )
				{
					toolUIElement.InitiateTransition(
						UltraToolbarsManager.DefaultTransitionSettings,
						UIElementTransitionType.HotTracking );	
				}
			}

            // This needs to be done after the transition.
            if ( tool.OwnerIsToolbarBase )
                tool.OwningToolbarBase.OnToolActivated( tool );
		}
		#endregion // OnActivate

		#region OnBeforeSetUnderlyingTool

		internal virtual void OnBeforeSetUnderlyingTool( ToolBase underlyingTool )
        {

        }

		#endregion // OnBeforeSetUnderlyingTool

		#region OnCustomizeModeBegin

		/// <summary>
		/// If overriden in derived classes, this method is invoked before a <see cref="UltraToolbarsManager"/> is put into customization mode.
		/// </summary>
		protected internal virtual void OnCustomizeModeBegin()
		{
		}

		#endregion OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		/// <summary>
		/// If overriden in derived classes, this method is invoked after a <see cref="UltraToolbarsManager"/> exits the customization mode.
		/// </summary>
		protected internal virtual void OnCustomizeModeEnd()
		{
		}

		#endregion OnCustomizeModeEnd

        #region OnDeactivate

        /// <summary>
		/// Called when the owning object is deactivated (e.g. A different ButtonTool/MenuTool has been selected/mouse has left tool).
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the tool is deactivated (e.g. a StateButton is unchecked). It provides derived classes as well as the 
		/// toolbars the ability to be notified when the state of the tool has changed. For example, this method is called after a 
		/// StateButtonTool is unchecked, or when the SelectedTool in a RadioButtonGroup is changed. In both of these scenarios, 
		/// an UltraToolbar will recieve this notification. An UltraToolbar will initiate a repaint of any tools that need to display 
		/// themselves differently if the tool is inactive/default. e.g. A MenuTool will be painted slightly differently, to illustrate 
		/// that it is no longer selected.</p>
        /// </remarks>
        protected internal virtual void OnDeactivate()
        {
            #region Req2501

            // We need to interrogate the tool of the embeddable ui element being edited.
            //
            if ( null != this.Editor && this.Editor.IsInEditMode )
            {
                // Edit mode is left only when the element being edited belongs to this tool.
                ToolBase inEditModeToolBase = ( this.Editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase );
                if ( inEditModeToolBase == this )
                    this.ExitEditMode( true, true );
            }
            #endregion // Req2501

            if ( false == this.OwnerIsMenuInternal 
                && this.AreTransitionsEnabled )
            {
                if ( null != this.UIElement )
                    this.UIElement.InitiateTransition( UltraToolbarsManager.DefaultTransitionSettings,
                        UIElementTransitionType.HotTracking  );	
            }

             // Explicitly dirty the owner elements in order for the deselected tool to be
             // refreshed.
             this.DirtyOwnerElements();
        }
        #endregion // OnDeactivate

		#region OnEnterKeyPressed

		protected internal virtual bool OnEnterKeyPressed( )
		{
			return false;
		}

		#endregion // OnEnterKeyPressed

        #region OnKeyTipActivate

        internal virtual bool OnKeyTipActivate()
        {
            this.OnShortcutKeyPressed();
            return true;
        }  
        #endregion // OnKeyTipActivate

        #region OnMergeDisconnect

        internal virtual void OnMergeDisconnect()
		{
			if ( this.IsMdiMergeTool )
				this.InternalSetUnderlyingTool( null );
			else
			{
				// After disconnect, ordinary tools are hidden only when they were created to host
				// a child tool.
				this.IsHiddenByMdiMerge = this.WasInstanceCreatedToHostChildTool;

				if ( null != this.UnderlyingToolRaw )
					this.InternalSetUnderlyingTool( null );
			}
		}

		#endregion // OnMergeDisconnect

		#region OnMnemonicPressed
        /// <summary>
        /// Called by ToolsCollectionBase when the mnemonic is pressed for the tool.
        /// </summary>
        /// <returns>True if the tool consumed the mnemonic pressed.</returns>
        /// <remarks>
        /// <para class="body">When a mnemonic is pressed for a particular tool, then the tool should first process the mnemonic
        /// before passing it onto other tools if it has not consumed the mnemonic pressed. Popup menu tools consume the mnmeonic 
        /// pressed.</para>
        /// </remarks>
        protected internal virtual bool OnMnemonicPressed( )
        {
			// If the menu tool is not already active then we need to make it
			// active before we can click it. Otherwise the OnToolClick may not get the correct
			// active tool and the correct spot for displaying the popup menu.
			//
			PopupMenuTool popupMenuTool = this as PopupMenuTool;
			UltraToolbarsManager tbMgr = this.ToolbarsManager;

			// A menu without a segmented drop-down must be the active tool before it is clicked;
			// if activation fails, the mnemonic is not consumed.
			if ( null != popupMenuTool && ! popupMenuTool.DisplayDropDownArrowSegmented && tbMgr.ActiveTool != this )
			{
				tbMgr.InternalSetActiveTool( this, true, true );

				if (	tbMgr.ActiveTool != this )
					return false;
				else
				{
					// Give the capture to the owner of this tool.
					//
					if ( this.OwnerIsToolbarInternal )
						tbMgr.ToolOwnerWithCapture = this.OwningToolbarInternal;
					else if ( this.OwnerIsRibbonGroup )
						tbMgr.ToolOwnerWithCapture = this.OwningRibbonGroup;
					else if ( this.OwnerIsApplicationMenuArea )
						tbMgr.ToolOwnerWithCapture = this.OwningApplicationMenuArea;
				}
			}

            this.OnToolClick( );
            return true;
        }

		#endregion // OnMnemonicPressed

		#region OnReAddedToCollection

        internal void OnReAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			if ( null == this.parentCollection )
				this.OnAddedToCollection( collection );
		}

		#endregion // OnReAddedToCollection

        #region OnSelectionChanged

        /// <summary>
        /// Invoked when the selection state of the tool changed such as when toggling a <see cref="StateButtonTool"/>
        /// or when navigating a <see cref="GroupSuperTip"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">Derived classes can override this method to be able to execute code when the selection associated with the
        /// tool has changed. The selection is specific to the derived tool. For example, in <see cref="StateButtonTool"/> and derived classes,
        /// the <see cref="StateButtonTool.VerifyState"/> method calls this when the selection has changed. Additionally, 
        /// in <see cref="GroupSuperTip"/>, this method is called when the user navigates the super tip by clicking the navigation buttons or 
        /// other means.</para>
        /// </remarks>
        /// <seealso cref="StateButtonTool.VerifyState"/>
        protected internal virtual void OnSelectionChanged()
        {
        }
        #endregion //OnSelectionChanged

        #region OnShortcutKeyPressed

        /// <summary>
        /// Called when the shortcut key for the tool has been pressed.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is called when the shortcut key associated with this tool is pressed. This method is called after the ClosingDropDowns
        /// method is called. By default this method fires the ToolClick event. When deriving from classes, the developer can override this method
        /// to provide control over the action that takes place when the user desires to activate the tool.</p>
        /// <p class="note">It is important to note that this method is called before the ShortcutKeyPressed method. This affords the developer
        /// the ability to take action before the ButtonTool's action takes place.</p>
        /// </remarks>
        /// <seealso cref="ButtonTool.ShortcutKeyPressed"/>
        protected internal virtual void OnShortcutKeyPressed( )
		{
			// Let the mdi merge tool's underlying tool handle it like what happens with ToolClick.
			//
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
			{
				// Merge tools attach to the child tool first, then let it handle the key or click
				// instead of firing their own event.
				this.AttachToUnderlyingTool( );
				this.UnderlyingToolRaw.OnShortcutKeyPressed( );
				return;
			}

			this.ToolbarsManagerInControl.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
        }

        #endregion // OnShortcutKeyPressed

		#region OnToolbarManagerDisposing

		internal virtual void OnToolbarManagerDisposing( )
		{
		}

		#endregion // OnToolbarManagerDisposing

        #region OnToolClick
        /// <summary>
        /// Called when the tool is to be invoked (programmatically or the user has clicked the tool, for example.)
        /// </summary>
        /// <remarks>
        /// <p class="body">Derived classes should override this method in order to handle when the tool is clicked/invoked from a context (e.g. a 
        /// customization palette), rather than a specific ButtonTool instance (in an UltraToolbar)</p>
        /// </remarks>
        protected internal virtual void OnToolClick( )
		{
			// Forward the call to the underlying tool of an mdi merge tool. If it's an 
			// mdi merge tool without an underlying tool, then only fire the event.
			//
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
			{
				// Attach the tool to the active mdi child.
				//
				this.AttachToUnderlyingTool( );
				this.UnderlyingToolRaw.OnToolClick( );
				return;
			}

			this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
        }
        #endregion // OnToolClick

		#endregion // Private Methods
	}

	#endregion // ToolBase Class
}
