using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupControlContainerToolBase Class

	/// <summary>
	/// <b>PopupControlContainerToolBase</b> is a base class for the <b>PopupControlContainerTool</b> tool. It doesn't not define
	/// a "Control" property that's why none of its derived classes are directly creatable.
	/// </summary>
	public abstract class PopupControlContainerToolBase : TearawayToolBase
	{
		#region Private Members

		// Holds the popup appearance loaded during deserialization until the tool is initialized.
		//
		private AppearanceHolder serializedPopupAppearanceHolder = null;
		#endregion // Private Members

		#region Constructor
		
		/// <summary>
		/// Initializes a new PopupControlContainerToolBase instance
		/// </summary>
		/// <param name="key">The string that uniquelly identifies the tool.</param>
		protected PopupControlContainerToolBase( string key ) : base( key )
		{
		}
		#endregion // Constructor
		
		#region Base Overrides
		
		#region Serialization

		/// <summary>
		/// Constructor needed for deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected PopupControlContainerToolBase( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// The entries are walked so that a stream without a "PopupAppearance" entry loads
			// without an exception.
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				// The appearance is kept in a field and not in the shared props. The shared props
				// need the root tool and manager, which are only known in Initialize.
				if ( "PopupAppearance" == entry.Name )
					serializedPopupAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), serializedPopupAppearanceHolder );
			}
		}
		#endregion // Serialization



		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Calculates and returns the logical size of the specified tool instance. This method
		/// is called from within the <see cref="GetToolbarUIElementDimensions"/> method.
		/// This method doesn't have a Graphics argument since it is not supposed to perform
		/// text measurements and rather only call utility methods on instances of MeasureManager
		/// class to calculate the current logical size of the tool's item without considering
		/// what part of the logical size is due to the text.
		/// </summary>
		/// <returns>Logical size of tool's UIElement excluding text.</returns>
		/// <seealso cref="GetToolbarUIElementDimensions"/>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance( )
		{
			// Control size is used only when the tool is shown inline on a torn-off toolbar. In
			// every other case the tool is measured as a normal drop-down button.
			if ( this.ShowAsDropDownControl )
			{
				UltraToolbarBase toolbar = this.OwningToolbarInternal;

				if ( toolbar.TearawayToolOwnerInternal != null )
				{
					if ( this.Control != null )
					{
						// Return the size of the control rotated if required.
						// 
						if ( this.IsVertical )
							return new Size( this.Control.Size.Height, this.Control.Size.Width );
						else
							return this.Control.Size;
					}
					else
						return this.DefaultSize;
				}
			}

			return base.CalculateLogicalSizeOfToolInstance( );
		}
		#endregion // CalculateLogicalSizeOfToolInstance
		
		#region CreateMenuAgent
		
		/// <summary>
		/// Creates a new menu agent for the tool.
		/// </summary>
		/// <returns>The new agent instance</returns>
		[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand,
			PublicKey = "0024000004800000940000000602000000240000525341310004000001000100" +
			"01AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF93051" +
			"9614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9B" +
			"A4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200" +
			"887C5407C8A68C90345CBC4F1"
			)]
		internal override MenuAgentBase CreateMenuAgent( )
		{
			// The agent is built for the tool being displayed, which can differ from this
			// instance.
			return new PopupControlContainerAgent(this.ToolBeingDisplayed);
		}
		
		#endregion // CreateMenuAgent
		

		
		#region DefaultDropDownArrowStyle

		
		/// <summary>
		/// Returns the DropDownArrowStyle used if ToolBase.DropDownArrowStyle is set
		/// to Default.
		/// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get
			{
				// On the Office 2010 backstage, we should use the standard style.
				if (this.IsOnBackStage)
					return DropDownArrowStyle.Standard;

				return DropDownArrowStyle.Segmented; 
			}
		}
		#endregion // DefaultDropDownArrowStyle

		#region GetObjectData

		/// <summary>
		/// Serializes the tool.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// The value comes from ShouldSerializePopupAppearance, so only the root tool writes it
			// and non-root instances add nothing.
			if ( this.ShouldSerializePopupAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "PopupAppearance", this.ExtraSharedProps.popupAppearanceHolder );
		}

		#endregion // GetObjectData
		
		#region GetToolbarUIElement

		
		/// <summary>
		/// Returns the UIElement associated with the specified tool.
		/// </summary>
		/// <param name="tool">The tool parent UIElement whose child is to be returned.</param>
		/// <param name="parentElement">The parent UIElement.</param>
		/// <param name="previousElement">The previous child element of the parent UIElement</param>
		/// <param name="drawAsActive">Indicates if the consumer of this function wants this 
		/// tool's item to be drawn as if it is hot tracked.</param>
		/// <param name="drawAsPressed">Indicates if the consumer of this function wants this 
		/// tool's item to be drawn as if it is pressed down.</param>
		/// <returns></returns>
		protected internal override Infragistics.Win.UIElement GetToolbarUIElement( ToolBase tool, Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this.ShowAsDropDownControl )
			{
				// Use previous element if possible
				//
				ControlContainerUIElement controlContainerElement = null;

				// An element is reused only when its type matches exactly. A subclass element is
				// replaced with a new one.
				if ( previousElement != null &&
					previousElement.GetType( ) == typeof( ControlContainerUIElement ) )
					controlContainerElement = previousElement as ControlContainerUIElement;
			
				if ( controlContainerElement == null )
					controlContainerElement = new ControlContainerUIElement( parentElement, tool, this.Control );
				else
					controlContainerElement.InitializeElement( tool, this.Control );

				return controlContainerElement;
			}
			else
				return base.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}
		#endregion // GetToolbarUIElement
		
		#region GetToolbarUIElementType
		
		/// <summary>
		/// Returns the type of UIElement this tool returns for the GetToolbarUIElement method.
		/// </summary>
		/// <returns></returns>
		protected internal override Type GetToolbarUIElementType( )
		{
			// This must agree with GetToolbarUIElement, which returns a ControlContainerUIElement
			// under the same condition.
			if ( this.ShowAsDropDownControl )
				return typeof( ControlContainerUIElement );

			return base.GetToolbarUIElementType( );
		}
		#endregion // GetToolbarUIElementType


		#region Initialize

		/// <summary>
		/// Initializes the tool.
		/// </summary>
		/// <param name="parentCollection">The parent collection/</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// The loaded appearance moves into the shared props and is hooked up for change
			// notices. The field is then cleared, so a second Initialize does not hook it up
			// again.
			if ( null != this.serializedPopupAppearanceHolder )
			{
				this.ExtraSharedProps.popupAppearanceHolder = this.serializedPopupAppearanceHolder;
				this.ExtraSharedProps.popupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.serializedPopupAppearanceHolder = null;
			}

            // Must do this so the appearance holder is initialized to reference its parent
            // appearance collection.
            UltraToolbarsManager owner = this.ToolbarsManager;
            // Runs whether or not the holder was just loaded, so a holder made before the tool had
            // a manager is also linked to the manager's appearances.
            if ( null != owner && null != this.ExtraSharedProps.popupAppearanceHolder )
                this.ExtraSharedProps.popupAppearanceHolder.Collection = owner.Appearances;
		}
		#endregion // Initialize


		#region IsControlContainer

		
		/// <summary>
		/// Returns true if the tool contains a control. If true then the tool may be able to host the
		/// control directly or host it in another tool. If false then the tool can't host a control.
		/// </summary>
		/// <seealso cref="ToolBase.IsContainedControlShared"/>
		public override bool IsControlContainer
		{
			get { return true; }
		}
		#endregion // IsControlContainer
		
		#region OnDispose

		/// <summary>
		/// Called as the last method from the Dispose method.
		/// </summary>
		protected override void OnDispose( )
		{
			// Since PopupAppearance is not a regular AppearanceHolder but an AppearanceHolder
			// derivative, we need to unhook from sub object prop change handle ourselves.
			// 
			if ( null != this.ExtraSharedProps && null != this.ExtraSharedProps.popupAppearanceHolder )
			{
				// Unhooking stops the holder from keeping a disposed tool alive through its event.
				this.ExtraSharedProps.popupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.ExtraSharedProps.popupAppearanceHolder = null;
			}

			base.OnDispose( );
		}
		#endregion // OnDispose

		#region OnPopupToolbarCreated
		
		/// <summary>
		/// Gets fired after the PopupToolbar is created and is called while base is
		/// creating the popup toolbar.
		/// </summary>
		protected override void OnPopupToolbarCreated( )
		{
			// Don't allow the popup toolbar to be docked on any side.
			// 
			this.PopupToolbar.Settings.AllowDockTop    = DefaultableBoolean.False;
			// Docking the popup toolbar is turned off on all four sides, so it can only float.
			this.PopupToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockLeft   = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockRight  = DefaultableBoolean.False;
		}
		#endregion // OnPopupToolbarCreated
		
		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Called when a subobject calls its PropChange method to indicate that a property has changed. You shouldn't directly call this method but instead call the PropChange method that will indirectly call this method.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Changes to the popup appearance are reported under PopupAppearance. Everything else
			// goes to the base class.
			if ( this.HasPopupAppearance && propChange.Source == this.ExtraSharedProps.popupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.PopupAppearance, propChange );
			else
				base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged


		#region OnTearawayToolbarCreated
		
		/// <summary>
		/// Gets fired after the TearawayToolbar is created and is called while base is
		/// creating the tearaway toolbar.
		/// </summary>
		protected override void OnTearawayToolbarCreated( )
		{
			// Don't allow the tearaway toolbar to be docked on any side.
			//
			this.TearawayToolbar.Settings.AllowDockTop    = DefaultableBoolean.False;
			// Docking the torn-off toolbar is turned off on all four sides, so it stays floating.
			this.TearawayToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockLeft   = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockRight  = DefaultableBoolean.False;
		}
		#endregion // OnTearawayToolbarCreated

        
		#region SyncControlAfterLoad

		internal override void SyncControlAfterLoad( )
		{
			// A tool with no host yet is offered as host for its control before the base sync
			// runs.
			if ( null == this.ToolWithContainedControl )
				this.ToolbarsManager.InternalSetToolWithControlHelper( null, this, null );

			base.SyncControlAfterLoad( );
		}
		#endregion // SyncControlAfterLoad

		#region Reset

		/// <summary>
		/// Resets the tool and its popup appearance to their default state.
		/// </summary>
		public override void Reset( )
		{
			base.Reset( );

			// The base reset runs first, then the popup appearance is reset.
			this.ResetPopupAppearance( );
		}

		#endregion // Reset

		#endregion // Base Overrides        

		#region Public Properties

		#region PopupAppearance

		/// <summary>
		/// Returns or sets the appearance of the popup that displays the control.
		/// </summary>
		[ LocalizedDescription("LD_PopupControlContainerToolBase_P_PopupAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase PopupAppearance
		{
			get
			{
				return this.ExtraSharedProps.PopupAppearance;
			}
			set
			{
				this.ExtraSharedProps.PopupAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the PopupAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasPopupAppearance
		{
			get
			{
				return this.ExtraSharedProps.HasPopupAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PopupAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePopupAppearance( )
		{
			// Only the root tool writes the appearance, because all instances share one holder.
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializePopupAppearance( );
		}

		/// <summary>
		/// Resets the PopupAppearance property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPopupAppearance( )
		{
			this.ExtraSharedProps.ResetPopupAppearance( );
		}

		#endregion // PopupAppearance

		#endregion // Public Properties

		#region Internal Members

		#region ShowAsDropDownControl

		internal bool ShowAsDropDownControl
		{
			get
			{
				// A tool on a toolbar owned by a menu tool's tear-off shows the control inline,
				// except when that owner is a PopupMenuTool.
				if ( this.OwnerIsToolbarInternal )
				{
					ToolBase tearawayToolOwner = this.OwningToolbarInternal.TearawayToolOwnerInternal;

					if ( null != tearawayToolOwner )
					{
						if ( tearawayToolOwner is PopupMenuTool )
							return false;

						// A torn-off toolbar, an owner that lives directly in the manager, or an
						// MDI merge placeholder always shows the control inline.
						if ( this.OwningToolbarInternal.ToolbarType == ToolbarType.Tearaway
							|| tearawayToolOwner.OwnerIsToolbarsManager
							|| tearawayToolOwner is MdiMergePlaceholderTool )
							return true;

						// A torn-off toolbar of this same logical tool shows its control inline.
						if ( this.IsSameLogicalTool( tearawayToolOwner ) )
							return true;
					}
				}

				return false;
			}
		}

		#endregion // ShowAsDropDownControl

		#region CleanupForMerge

		internal void CleanupForMerge( )
		{
			// Only tools that share their control are cleaned up before a merge.
			if ( !this.IsContainedControlShared )
				return;

			this.RemoveMenuAgent( );

			if ( this.HasPopupToolbar )
			{
				// The popup toolbar's tools are emptied before it is attached again, so the merge
				// does not keep the old items.
				this.PopupToolbar.Tools.ClearInternal( );
				this.ReattachPopupToolbarOnMerge( null );
			}
		}

		#endregion // CleanupForMerge

		#region ExtraSharedPropsCount

		/// <summary>
		/// This is hidden from the UI
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount { get { return base.ExtraSharedPropsCount + 1; } }

		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps

		private PopupControlContainerToolBaseSharedProps ExtraSharedProps
		{
			get
			{
				// Like the derived class, this uses its own slot after the base class's slots, and
				// the state lives in the root tool.
				PopupControlContainerToolBaseSharedProps sharedProps = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupControlContainerToolBaseSharedProps;
				if ( null == sharedProps )
				{
					if ( null != this.SharedProps.RootTool )
						sharedProps = new PopupControlContainerToolBaseSharedProps( this.SharedProps.RootTool as PopupControlContainerToolBase );
					else
						sharedProps = new PopupControlContainerToolBaseSharedProps( this );

					this.SetExtraSharedProps( sharedProps, base.ExtraSharedPropsCount );
				}

				return sharedProps;
			}
		}

		#endregion // ExtraSharedProps

		#endregion // Internal Members

        #region PopupControlContainerToolExtraSharedProps

		/// <summary>
		/// Holds the popup appearance that is shared by the root tool and all its instances.
		/// </summary>
		private class PopupControlContainerToolBaseSharedProps :

			SubObjectBase
		{
			#region Memeber Variables

			private PopupControlContainerToolBase owningTool = null;
			
			internal AppearanceHolder popupAppearanceHolder = null;

			#endregion Memeber Variables

			#region Constructor

			internal PopupControlContainerToolBaseSharedProps( PopupControlContainerToolBase owningTool )
			{
				this.owningTool = owningTool;
			}

			#endregion Constructor

			#region Public

			#region PopupAppearance

			internal AppearanceBase PopupAppearance
			{
				get
				{					
					if ( null == this.popupAppearanceHolder )
					{
						// The holder is created on first read. Reading PopupAppearance is
						// therefore enough to allocate it.
						this.popupAppearanceHolder = new AppearanceHolder( );
						this.popupAppearanceHolder.SubObjectPropChanged += this.owningTool.SubObjectPropChangeHandler;
					}

                    // Links the holder to the manager's appearances on each read, since the
                    // manager may only be known after the holder was created.
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.popupAppearanceHolder, owningTool.ToolbarsManager );

					return popupAppearanceHolder.Appearance;
				}
				set
				{
					// Setting the same appearance again is skipped only when the holder already
					// has one. When there is no appearance, even an equal value is assigned and
					// reported.
					if ( null == this.popupAppearanceHolder || !this.popupAppearanceHolder.HasAppearance 
						|| value != this.popupAppearanceHolder.Appearance )
					{
						if ( null == this.popupAppearanceHolder )
						{
							this.popupAppearanceHolder = new AppearanceHolder( );
							this.popupAppearanceHolder.SubObjectPropChanged += this.owningTool.SubObjectPropChangeHandler;
						}

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.popupAppearanceHolder, owningTool.ToolbarsManager);

						this.popupAppearanceHolder.Appearance = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.PopupAppearance );
					}
				}
			}

			#endregion PopupAppearance

		
			#region HasPopupAppearance

			internal bool HasPopupAppearance
			{
				get
				{
					// False both when no holder exists and when the holder holds no appearance.
					return null != this.popupAppearanceHolder && this.popupAppearanceHolder.HasAppearance;
				}
			}

			#endregion HasPopupAppearance

			#region ShouldSerializePopupAppearance

			internal bool ShouldSerializePopupAppearance( )
			{
				// All three checks must hold: a holder exists, it holds an appearance, and the
				// holder reports that it needs serializing.
				return null != this.popupAppearanceHolder && this.HasPopupAppearance
					&& this.popupAppearanceHolder.ShouldSerialize( );
			}

			#endregion ShouldSerializePopupAppearance

			#region ResetPopupAppearance

			internal void ResetPopupAppearance( )
			{
				// Resetting with no appearance does nothing and sends no notice.
				if ( this.HasPopupAppearance )
				{
					this.popupAppearanceHolder.Reset( );

					this.owningTool.CallNotifyPropChange( PropertyIds.PopupAppearance );
				}
			}

			#endregion ResetPopupAppearance



			#region Disposing
			/// <summary>
			/// The holder's event is unhooked and owningTool cleared, so the props do not keep the
			/// tool or the holder alive.
			/// </summary>
			protected override void OnDispose()
			{
				if ( null != this.popupAppearanceHolder )
				{
					this.popupAppearanceHolder.SubObjectPropChanged -= this.owningTool.SubObjectPropChangeHandler;
					this.popupAppearanceHolder = null;
				}

				this.owningTool = null;
				
				base.OnDispose();
			}

			#endregion // Disposing

			#endregion Public
		} // PopupControlContainerToolBaseSharedProps
        #endregion PopupControlContainerToolExtraSharedProps
	}

	#endregion PopupControlContainerToolBase Class
}
