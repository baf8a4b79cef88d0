using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a collection of appearances for a tool.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class ToolAppearances : SubObjectBase, ISerializable
	{
		#region Private Variables

		private ToolPropsBase toolPropsBase;

		private AppearanceHolder appearanceHolder;

		private AppearanceHolder appearanceOnMenuHolder;

		private AppearanceHolder appearanceOnToolbarHolder;

		private AppearanceHolder hotTrackAppearanceHolder;

		private AppearanceHolder hotTrackAppearanceOnMenuHolder;

		private AppearanceHolder hotTrackAppearanceOnToolbarHolder;

		private AppearanceHolder pressedAppearanceHolder;

		private AppearanceHolder pressedAppearanceOnMenuHolder;

		private AppearanceHolder pressedAppearanceOnToolbarHolder;

		private bool isInitializing = false;

		private AppearanceHolder appearanceOnRibbonGroupHolder;

		private AppearanceHolder hotTrackAppearanceOnRibbonGroupHolder;

		private AppearanceHolder pressedAppearanceOnRibbonGroupHolder;

		#endregion //Private Variables	

		#region Constructors

		internal ToolAppearances( ToolPropsBase toolPropsBase )
		{
			// The owner may be null. Tool and ToolbarsManager then return null, and holders are
			// created without a collection.
			this.toolPropsBase = toolPropsBase;
		}
		#endregion //Constructors

		#region Private/Internal Properties

		/// <summary>
		/// Returns null when there is no owner, for example after OnDispose or during
		/// deserialization before Initialize.
		/// </summary>
		internal ToolBase Tool
		{
			get
			{
				if ( null != toolPropsBase )
					return toolPropsBase.Tool;
				return null;
			}
		}

		/// <summary>
		/// Returns null until both an owner and its tool exist. Callers such as
		/// SetAppearanceHolderCollection receive that null as well.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.Tool )
					return this.Tool.ToolbarsManager;
				return null;
			}
		}
		#endregion //Private/Internal Properties

		#region Base Class Overrides

		#region OnDispose

        /// <summary>
        /// Overridden. Releases unmanaged resources and optionally releases managed resources.
        /// </summary>
		protected override void OnDispose()
		{
			// Unhook the event that AppearanceOnMenuHolder fires.
			//
			if ( null != this.appearanceOnMenuHolder )
			{
				// The handler is removed before the collection is cleared, so detaching the
				// collection cannot route a change notification back into this object while it is
				// being disposed.
				this.appearanceOnMenuHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceOnMenuHolder.Collection = null;
				this.appearanceOnMenuHolder = null;
			}

			// Unhook the event that AppearanceHolder fires.
			//
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Collection = null;
				this.appearanceHolder = null;
			}

			// Unhook the event that AppearanceOnToolbarHolder fires.
			//
			if ( null != this.appearanceOnToolbarHolder )
			{
				this.appearanceOnToolbarHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceOnToolbarHolder.Collection = null;
				this.appearanceOnToolbarHolder = null;
			}

			// Unhook the event that HotTrackAppearanceHolder fires.
			//
			if ( null != this.hotTrackAppearanceHolder )
			{
				this.hotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackAppearanceHolder.Collection = null;
				this.hotTrackAppearanceHolder = null;
			}

			// Unhook the event that HotTrackAppearanceOnMenuHolder fires.
			//
			if ( null != this.hotTrackAppearanceOnMenuHolder )
			{
				this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackAppearanceOnMenuHolder.Collection = null;
				this.hotTrackAppearanceOnMenuHolder = null;
			}

			// Unhook the event that HotTrackAppearanceOnToolbarHolder fires.
			//
			if ( null != this.hotTrackAppearanceOnToolbarHolder )
			{
				this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackAppearanceOnToolbarHolder.Collection = null;
				this.hotTrackAppearanceOnToolbarHolder = null;
			}

			// Unhook the event that PressedAppearanceHolder fires.
			//
			if ( null != this.pressedAppearanceHolder )
			{
				this.pressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pressedAppearanceHolder.Collection = null;
				this.pressedAppearanceHolder = null;
			}

			// Unhook the event that PressedAppearanceOnMenuHolder fires.
			//
			if ( null != this.pressedAppearanceOnMenuHolder )
			{
				this.pressedAppearanceOnMenuHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pressedAppearanceOnMenuHolder.Collection = null;
				this.pressedAppearanceOnMenuHolder = null;
			}

			// Unhook the event that PressedAppearanceOnToolbarHolder fires.
			//
			if ( null != this.pressedAppearanceOnToolbarHolder )
			{
				this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pressedAppearanceOnToolbarHolder.Collection = null;
				this.pressedAppearanceOnToolbarHolder = null;
			}

			// Unhook the event that AppearanceOnRibbonGroupHolder fires.
			//
			if ( null != this.appearanceOnRibbonGroupHolder )
			{
				this.appearanceOnRibbonGroupHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceOnRibbonGroupHolder.Collection = null;
				this.appearanceOnRibbonGroupHolder = null;
			}

			// Unhook the event that HotTrackAppearanceOnRibbonGroupHolder fires.
			//
			if ( null != this.hotTrackAppearanceOnRibbonGroupHolder )
			{
				this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackAppearanceOnRibbonGroupHolder.Collection = null;
				this.hotTrackAppearanceOnRibbonGroupHolder = null;
			}

			// Unhook the event that PressedAppearanceOnRibbonGroupHolder fires.
			//
			if ( null != this.pressedAppearanceOnRibbonGroupHolder )
			{
				this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pressedAppearanceOnRibbonGroupHolder.Collection = null;
				this.pressedAppearanceOnRibbonGroupHolder = null;
			}


			// Cleared after the holders so that no lazy getter running during teardown can reach
			// the manager through the owner.
			this.toolPropsBase = null;

			// The base class is disposed last, after every holder reference has been released.
			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object's property changes.
        /// </summary>
        /// <param name="propChange">Object containing information about the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// check which sub object changed, and notify
			if ( this.HasAppearance && object.ReferenceEquals( this.appearanceHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasAppearanceOnMenu && object.ReferenceEquals( this.appearanceOnMenuHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.AppearanceOnMenu, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasAppearanceOnToolbar && object.ReferenceEquals( this.appearanceOnToolbarHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.AppearanceOnToolbar, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasHotTrackAppearance && object.ReferenceEquals( this.hotTrackAppearanceHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasHotTrackAppearanceOnMenu && object.ReferenceEquals( this.hotTrackAppearanceOnMenuHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasHotTrackAppearanceOnToolbar && object.ReferenceEquals( this.hotTrackAppearanceOnToolbarHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasPressedAppearance && object.ReferenceEquals( this.pressedAppearanceHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasPressedAppearanceOnMenu && object.ReferenceEquals( this.pressedAppearanceOnMenuHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasPressedAppearanceOnToolbar && object.ReferenceEquals( this.pressedAppearanceOnToolbarHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasAppearanceOnRibbonGroup && object.ReferenceEquals( this.appearanceOnRibbonGroupHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.AppearanceOnRibbonGroup, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasHotTrackAppearanceOnRibbonGroup && object.ReferenceEquals( this.hotTrackAppearanceOnRibbonGroupHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnRibbonGroup, propChange );
				return;
			}

			// check which sub object changed, and notify
			if ( this.HasPressedAppearanceOnRibbonGroup && object.ReferenceEquals( this.pressedAppearanceOnRibbonGroupHolder.RootAppearance, propChange.Source ) )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnRibbonGroup, propChange );
				return;
			}
		}
        #endregion //OnSubObjectPropChanged

		#endregion //Base Class Overrides

		#region Base Class Overrides

		#region ToString
		/// <summary>
		/// Returns string.Empty. This type does not support the ToString operation.
		/// </summary>
		public override string ToString()
		{
			// Returns an empty string so property grids do not show a type name next to the
			// expandable node.
			return string.Empty;
		} 
		#endregion //ToString

		#endregion //Base Class Overrides

		#region Appearance
		/// <summary>
		/// Returns an appearance object with appearance settings for the object.
		/// </summary>
		[LocalizedDescription("LD_ToolAppearances_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			// Creating the holder lazily means reading this property makes HasAppearance possible
			// to become true. Code that only needs to test for settings should use HasAppearance,
			// which never allocates.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();

					// hook the event that AppearanceHolder fires
					// 
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Runs on every read, not just on creation, so a holder created before the tool
				// joined a manager picks up that manager's collection later.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The assignment is skipped only when a holder exists, already has an appearance,
				// and that appearance equals value. Assigning the same appearance twice therefore
				// raises no notification, while the first assignment always does.
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();

						// hook the event that AppearanceHolder fires
						// 
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The collection is attached before the appearance is assigned, so the holder
					// can resolve value against the manager's collection.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

					this.appearanceHolder.Appearance = value;

					// The setter notifies only outside InitializeFrom. Direct assignments always
					// report, and Reset methods report on their own.
					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the appearance object has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				// False both when the holder was never created and when it exists but holds no
				// appearance.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		#region ShouldSerializeAppearance

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is tested first, so appearanceHolder is never dereferenced while it is
			// null.
			return this.HasAppearance &&
				this.appearanceHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializeAppearance   

		/// <summary>
		/// Resets Appearance to its default value. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAppearance()
		{
			// Nothing happens and nothing is reported when no appearance exists, so resetting an
			// untouched tool is silent.
			if ( this.HasAppearance )
			{
				// The holder is reset rather than discarded, so the subscription to
				// SubObjectPropChangeHandler and the collection link stay in place.
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}


		/// <summary>
		/// Invoked to reset AppearanceOnMenu to its default value.
		/// </summary>
		/// <seealso cref="AppearanceOnMenu"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAppearanceOnMenu()
		{
			if ( this.HasAppearanceOnMenu )
			{
				// Same rule as ResetAppearance. The reset and its notification happen only when
				// the menu appearance exists.
				this.appearanceOnMenuHolder.Reset();
				this.NotifyPropChange( PropertyIds.AppearanceOnMenu );
			}
		}
		#endregion //Appearance

		#region AppearanceOnMenu

		/// <summary>
		/// Returns an appearance object with settings for how the object appears on the popupmenu.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearanceOnMenu"/>
		/// <seealso cref="HasAppearanceOnMenu"/>
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnMenu")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase AppearanceOnMenu
		{
			get
			{
				if ( null == this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder = new AppearanceHolder();

					// hook the event that AppearanceOnMenuHolder fires
					// 
					this.appearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}


				// Reapplied on each read so the holder follows the current manager's collection.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnMenuHolder, this.ToolbarsManager );

				return this.appearanceOnMenuHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.appearanceOnMenuHolder || !appearanceOnMenuHolder.HasAppearance ||
					value != this.appearanceOnMenuHolder.Appearance )
				{
					if ( null == this.appearanceOnMenuHolder )
					{
						this.appearanceOnMenuHolder = new AppearanceHolder();

						// hook the event that AppearanceOnMenuHolder fires
						// 
						this.appearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnMenuHolder, this.ToolbarsManager );

					this.appearanceOnMenuHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.AppearanceOnMenu );
				}
			}
		}

		/// <summary>
		/// Returns true if the AppearanceOnMenu object is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnMenu
		{
			get
			{
				return null != this.appearanceOnMenuHolder && this.appearanceOnMenuHolder.HasAppearance;
			}
		}

		#region ShouldSerializeAppearanceOnMenu

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearanceOnMenu()
		{
			return this.HasAppearanceOnMenu &&
				this.appearanceOnMenuHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializeAppearanceOnMenu      
		#endregion //AppearanceOnMenu

		#region AppearanceOnToolbar

		/// <summary>
		/// Returns an appearance object that contains default settings for how theobject appears on a toolbar when docked in the client area.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearanceOnToolbar"/>
		/// <seealso cref="HasAppearanceOnToolbar"/>
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnToolbar")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase AppearanceOnToolbar
		{
			get
			{
				if ( null == this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder = new AppearanceHolder();

					// hook the event that AppearanceOnToolbarHolder fires
					// 
					this.appearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reapplied on each read so the holder follows the current manager's collection.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnToolbarHolder, this.ToolbarsManager );

				return this.appearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.appearanceOnToolbarHolder || !this.appearanceOnToolbarHolder.HasAppearance ||
					value != this.appearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.appearanceOnToolbarHolder )
					{
						this.appearanceOnToolbarHolder = new AppearanceHolder();

						// hook the event that AppearanceOnToolbarHolder fires
						// 
						this.appearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnToolbarHolder, this.ToolbarsManager );

					this.appearanceOnToolbarHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.AppearanceOnToolbar );
				}
			}
		}

		/// <summary>
		/// Returns true if the appearance property is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnToolbar
		{
			get
			{
				return null != this.appearanceOnToolbarHolder && this.appearanceOnToolbarHolder.HasAppearance;
			}
		}

		#region ShouldSerializeAppearanceOnToolbar

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearanceOnToolbar()
		{
			return this.HasAppearanceOnToolbar &&
				this.appearanceOnToolbarHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializeAppearanceOnToolbar  

		/// <summary>
		/// Invoked to reset the AppearanceOnToolbar property to its default value.
		/// </summary>
		/// <seealso cref="AppearanceOnToolbar"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAppearanceOnToolbar()
		{
			// A silent no-op when the toolbar appearance was never created.
			if ( this.HasAppearanceOnToolbar )
			{
				this.appearanceOnToolbarHolder.Reset();
				this.NotifyPropChange( PropertyIds.AppearanceOnToolbar );
			}
		}
		#endregion //AppearanceOnToolbar

		#region HotTrackAppearance

		/// <summary>
		/// Returns an appearance object with settings for how the object appears when in it's hottrack state.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		/// <seealso cref="HasHotTrackAppearance"/>
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();

					// hook the event that HotTrackAppearanceHolder fires
					// 
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reapplied on each read so the holder follows the current manager's collection.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );

				return this.hotTrackAppearanceHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.hotTrackAppearanceHolder || !this.hotTrackAppearanceHolder.HasAppearance ||
					value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();

						// hook the event that HotTrackAppearanceHolder fires
						// 
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );

					this.hotTrackAppearanceHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the appearance object is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearance
		{
			get
			{
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		#region ShouldSerializeHotTrackAppearance

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance &&
				this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializeHotTrackAppearance   

		/// <summary>
		/// Invoked to reset the HotTrackAppearance property to its default value.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetHotTrackAppearance()
		{
			// A silent no-op when the hot-track appearance was never created.
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}
		#endregion //HotTrackAppearance

		#region HotTrackAppearanceOnMenu

		/// <summary>
		/// Returns an appearance objects that contains the appearance properties to use behind tools when they are on hottrack on a menu.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearanceOnMenu"/>
		/// <seealso cref="HasHotTrackAppearanceOnMenu"/>
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnMenu")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HotTrackAppearanceOnMenu
		{
			get
			{
				if ( null == this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();

					// hook the event that HotTrackAppearanceOnMenuHolder fires
					// 
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnMenuHolder, this.ToolbarsManager );

				return this.hotTrackAppearanceOnMenuHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.hotTrackAppearanceOnMenuHolder || !this.hotTrackAppearanceOnMenuHolder.HasAppearance ||
					value != this.hotTrackAppearanceOnMenuHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnMenuHolder )
					{
						this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();

						// hook the event that HotTrackAppearanceHolderOnMenu fires
						// 
						this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnMenuHolder, this.ToolbarsManager );

					this.hotTrackAppearanceOnMenuHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu );
				}
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearanceOnMenu object is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnMenu
		{
			get
			{
				return null != this.hotTrackAppearanceOnMenuHolder && this.hotTrackAppearanceOnMenuHolder.HasAppearance;
			}
		}

		#region ShouldSerializeHotTrackAppearanceOnMenu

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHotTrackAppearanceOnMenu()
		{
			return this.HasHotTrackAppearanceOnMenu &&
				this.hotTrackAppearanceOnMenuHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializeHotTrackAppearanceOnMenu     

		/// <summary>
		/// Invoked to reset the HotTrackAppearanceOnMenu property to its default value.
		/// </summary>
		/// <seealso cref="HotTrackAppearanceOnMenu"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetHotTrackAppearanceOnMenu()
		{
			// A silent no-op when the menu hot-track appearance was never created.
			if ( this.HasHotTrackAppearanceOnMenu )
			{
				this.hotTrackAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu );
			}
		}
		#endregion //HotTrackAppearanceOnMenu

		#region HotTrackAppearanceOnToolbar

		/// <summary>
		/// Returns an appearance object that contains the hottrack appearance of the object when it is on a toolbar and docked in the client area.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearanceOnToolbar"/>
		/// <seealso cref="HasHotTrackAppearanceOnToolbar"/>
        [LocalizedDescription( "LD_ToolAppearances_P_HotTrackAppearanceOnToolbar" )]
        [LocalizedCategory( "LC_Appearance" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase HotTrackAppearanceOnToolbar
        {
			get
			{
				if ( null == this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();

					// hook the event that HotTrackAppearanceOnToolbarHolder fires
					// 
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}


				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnToolbarHolder, this.ToolbarsManager );

				return this.hotTrackAppearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.hotTrackAppearanceOnToolbarHolder || !this.hotTrackAppearanceOnToolbarHolder.HasAppearance ||
					value != this.hotTrackAppearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnToolbarHolder )
					{
						this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();

						// hook the event that HotTrackAppearanceHolderOnToolbar fires
						// 
						this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnToolbarHolder, this.ToolbarsManager );

					this.hotTrackAppearanceOnToolbarHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar );
				}
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearanceOnToolbar property is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnToolbar
		{
			get
			{
				return null != this.hotTrackAppearanceOnToolbarHolder && this.hotTrackAppearanceOnToolbarHolder.HasAppearance;
			}
		}

		#region ShouldSerializeHotTrackAppearanceOnToolbar

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHotTrackAppearanceOnToolbar()
		{
			return this.HasHotTrackAppearanceOnToolbar &&
				this.hotTrackAppearanceOnToolbarHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializeHotTrackAppearanceOnToolbar     

		/// <summary>
		/// Invoked to reset the HotTrackAppearanceOnToolbar property to its default value.
		/// </summary>
		/// <seealso cref="HotTrackAppearanceOnToolbar"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetHotTrackAppearanceOnToolbar()
		{
			// A silent no-op when the toolbar hot-track appearance was never created.
			if ( this.HasHotTrackAppearanceOnToolbar )
			{
				this.hotTrackAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar );
			}
		}
		#endregion //HotTrackAppearanceOnToolbar

		#region PressedAppearance

		/// <summary>
		/// Returns an appearance object that contains how the object appears when pressed.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetPressedAppearance"/>
		/// <seealso cref="HasPressedAppearance"/>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase PressedAppearance
		{
			get
			{
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();

					// hook the event that PressedAppearanceHolder fires
					// 
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );

				return this.pressedAppearanceHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.pressedAppearanceHolder || !this.pressedAppearanceHolder.HasAppearance ||
					value != this.pressedAppearanceHolder.Appearance )
				{
					if ( null == this.pressedAppearanceHolder )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();

						// hook the event that PressedAppearanceHolder fires
						// 
						this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );

					this.pressedAppearanceHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the appearance is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearance
		{
			get
			{
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance;
			}
		}

		#region ShouldSerializePressedAppearance

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance &&
				this.pressedAppearanceHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializePressedAppearance   

		/// <summary>
		/// Invoked to reset the PressedAppearance property to its default value.
		/// </summary>
		/// <seealso cref="PressedAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetPressedAppearance()
		{
			// A silent no-op when the pressed appearance was never created.
			if ( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearance );
			}
		}
		#endregion //PressedAppearance

		#region PressedAppearanceOnMenu

		/// <summary>
		/// Returns an appearance object that contains the appearance properties to use when tools are active on a popupmenu.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetPressedAppearanceOnMenu"/>
		/// <seealso cref="HasPressedAppearanceOnMenu"/>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnMenu")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase PressedAppearanceOnMenu
		{
			get
			{
				if ( null == this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder = new AppearanceHolder();

					// hook the event that PressedAppearanceOnMenuHolder fires
					// 
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnMenuHolder, this.ToolbarsManager );

				return this.pressedAppearanceOnMenuHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.pressedAppearanceOnMenuHolder || !this.pressedAppearanceOnMenuHolder.HasAppearance ||
					value != this.pressedAppearanceOnMenuHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnMenuHolder )
					{
						this.pressedAppearanceOnMenuHolder = new AppearanceHolder();

						// hook the event that PressedAppearanceHolderOnMenu fires
						// 
						this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnMenuHolder, this.ToolbarsManager );

					this.pressedAppearanceOnMenuHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu );
				}
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearanceOnMenu object is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnMenu
		{
			get
			{
				return null != this.pressedAppearanceOnMenuHolder && this.pressedAppearanceOnMenuHolder.HasAppearance;
			}
		}

		#region ShouldSerializePressedAppearanceOnMenu

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePressedAppearanceOnMenu()
		{
			return this.HasPressedAppearanceOnMenu &&
				this.pressedAppearanceOnMenuHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializePressedAppearanceOnMenu      

		/// <summary>
		/// Invoked to reset the PressedAppearanceOnMenu property to its default value.
		/// </summary>
		/// <seealso cref="PressedAppearanceOnMenu"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetPressedAppearanceOnMenu()
		{
			// A silent no-op when the menu pressed appearance was never created.
			if ( this.HasPressedAppearanceOnMenu )
			{
				this.pressedAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu );
			}
		}
		#endregion //PressedAppearanceOnMenu

		#region PressedAppearanceOnToolbar

		/// <summary>
		/// Returns an appearance object that contains how the object appears when it is pressed and on a toolbar docked in the client area.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetPressedAppearanceOnToolbar"/>
		/// <seealso cref="HasPressedAppearanceOnToolbar"/>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnToolbar")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase PressedAppearanceOnToolbar
		{
			get
			{
				if ( null == this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();

					// hook the event that PressedAppearanceOnToolbarHolder fires
					// 
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnToolbarHolder, this.ToolbarsManager );

				return this.pressedAppearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.pressedAppearanceOnToolbarHolder || !this.pressedAppearanceOnToolbarHolder.HasAppearance ||
					value != this.pressedAppearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnToolbarHolder )
					{
						this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();

						// hook the event that PressedAppearanceOnToolbarHolder fires
						// 
						this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnToolbarHolder, this.ToolbarsManager );

					this.pressedAppearanceOnToolbarHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar );
				}
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearanceOnToolbar property is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnToolbar
		{
			get
			{
				return null != this.pressedAppearanceOnToolbarHolder && this.pressedAppearanceOnToolbarHolder.HasAppearance;
			}
		}

		#region ShouldSerializePressedAppearanceOnToolbar

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePressedAppearanceOnToolbar()
		{
			return this.HasPressedAppearanceOnToolbar &&
				this.pressedAppearanceOnToolbarHolder.ShouldSerialize();
		}

		#endregion //ShouldSerializePressedAppearanceOnToolbar     

		/// <summary>
		/// Invoked to reset the PressedAppearanceOnToolbar property to its default value.
		/// </summary>
		/// <seealso cref="PressedAppearanceOnToolbar"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetPressedAppearanceOnToolbar()
		{
			// A silent no-op when the toolbar pressed appearance was never created.
			if ( this.HasPressedAppearanceOnToolbar )
			{
				this.pressedAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar );
			}
		}
		#endregion //PressedAppearanceOnToolbar

		#region AppearanceOnRibbonGroup

		/// <summary>
		/// Returns an appearance object that contains the appearance properties to use for ribbon group caption and tools.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearanceOnRibbonGroup"/>
		/// <seealso cref="HasAppearanceOnRibbonGroup"/>
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnRibbonGroup")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase AppearanceOnRibbonGroup
		{
			get
			{
				if ( this.appearanceOnRibbonGroupHolder == null )
				{
					this.appearanceOnRibbonGroupHolder = new AppearanceHolder();

					// hook the event that AppearanceOnRibbonGroupHolder fires
					// 
					this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnRibbonGroupHolder, this.ToolbarsManager );

				return this.appearanceOnRibbonGroupHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( this.appearanceOnRibbonGroupHolder == null || !this.appearanceOnRibbonGroupHolder.HasAppearance ||
					value != this.appearanceOnRibbonGroupHolder.Appearance )
				{
					if ( this.appearanceOnRibbonGroupHolder == null )
					{
						this.appearanceOnRibbonGroupHolder = new AppearanceHolder();

						// hook the event that AppearanceOnRibbonGroupHolder fires
						// 
						this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnRibbonGroupHolder, this.ToolbarsManager );

					this.appearanceOnRibbonGroupHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.AppearanceOnRibbonGroup );
				}
			}
		}

		/// <summary>
		/// Returns true if the AppearanceOnRibbonGroup property is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnRibbonGroup
		{
			get
			{
				return this.appearanceOnRibbonGroupHolder != null && this.appearanceOnRibbonGroupHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearanceOnRibbonGroup()
		{
			return this.HasAppearanceOnRibbonGroup &&
				this.appearanceOnRibbonGroupHolder.ShouldSerialize();
		}
		

		/// <summary>
		/// Invoked to reset the AppearanceOnRibbonGroup property to its default value.
		/// </summary>
		/// <seealso cref="AppearanceOnRibbonGroup"/>
			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAppearanceOnRibbonGroup()
		{
			// A silent no-op when the ribbon group appearance was never created.
			if ( this.HasAppearanceOnRibbonGroup )
			{
				this.appearanceOnRibbonGroupHolder.Reset();
				this.NotifyPropChange( PropertyIds.AppearanceOnRibbonGroup );
			}
		}
		#endregion //AppearanceOnRibbonGroup

		#region HotTrackAppearanceOnRibbonGroup

		/// <summary>
		/// Returns an appearance object that contains the appearance properties to use when tools are hottracked on a ribbon group.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetHotTrackAppearanceOnRibbonGroup"/>
		/// <seealso cref="HasHotTrackAppearanceOnRibbonGroup"/>
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnRibbonGroup")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HotTrackAppearanceOnRibbonGroup
		{
			get
			{
				if ( null == this.hotTrackAppearanceOnRibbonGroupHolder )
				{
					this.hotTrackAppearanceOnRibbonGroupHolder = new AppearanceHolder();

					// hook the event that HotTrackAppearanceOnRibbonGroupHolder fires
					// 
					this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

				return this.hotTrackAppearanceOnRibbonGroupHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.hotTrackAppearanceOnRibbonGroupHolder || !this.hotTrackAppearanceOnRibbonGroupHolder.HasAppearance ||
					value != this.hotTrackAppearanceOnRibbonGroupHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnRibbonGroupHolder )
					{
						this.hotTrackAppearanceOnRibbonGroupHolder = new AppearanceHolder();

						// hook the event that HotTrackAppearanceHolderOnRibbonGroup fires
						// 
						this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

					this.hotTrackAppearanceOnRibbonGroupHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnRibbonGroup );
				}
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearanceOnRibbonGroup object is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnRibbonGroup
		{
			get
			{
				return null != this.hotTrackAppearanceOnRibbonGroupHolder && this.hotTrackAppearanceOnRibbonGroupHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHotTrackAppearanceOnRibbonGroup()
		{
			return this.HasHotTrackAppearanceOnRibbonGroup &&
				this.hotTrackAppearanceOnRibbonGroupHolder.ShouldSerialize();
		}
		

		/// <summary>
		/// Invoked to reset the HotTrackAppearanceOnRibbonGroup property to its default value.
		/// </summary>
		/// <seealso cref="HotTrackAppearanceOnRibbonGroup"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetHotTrackAppearanceOnRibbonGroup()
		{
			// A silent no-op when the ribbon group hot-track appearance was never created.
			if ( this.HasHotTrackAppearanceOnRibbonGroup )
			{
				this.hotTrackAppearanceOnRibbonGroupHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnRibbonGroup );
			}
		}
		#endregion //HotTrackAppearanceOnRibbonGroup

		#region PressedAppearanceOnRibbonGroup

		/// <summary>
		/// Returns an appearance object that contains the appearance properties to use when tools are pressed on a ribbon group.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetPressedAppearanceOnRibbonGroup"/>
		/// <seealso cref="HasPressedAppearanceOnRibbonGroup"/>
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnRibbonGroup")]
		[LocalizedCategoryAttribute("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase PressedAppearanceOnRibbonGroup
		{
			get
			{
				if ( null == this.pressedAppearanceOnRibbonGroupHolder )
				{
					this.pressedAppearanceOnRibbonGroupHolder = new AppearanceHolder();

					// hook the event that PressedAppearanceOnRibbonGroupHolder fires
					// 
					this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

				return this.pressedAppearanceOnRibbonGroupHolder.Appearance;
			}

			set
			{
				// A notification is raised unless the same appearance is already set on an
				// existing holder.
				if ( null == this.pressedAppearanceOnRibbonGroupHolder || !this.pressedAppearanceOnRibbonGroupHolder.HasAppearance ||
					value != this.pressedAppearanceOnRibbonGroupHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnRibbonGroupHolder )
					{
						this.pressedAppearanceOnRibbonGroupHolder = new AppearanceHolder();

						// hook the event that PressedAppearanceHolderOnRibbonGroup fires
						// 
						this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

					this.pressedAppearanceOnRibbonGroupHolder.Appearance = value;

					if ( !isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnRibbonGroup );
				}
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearanceOnRibbonGroup object is created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnRibbonGroup
		{
			get
			{
				return null != this.pressedAppearanceOnRibbonGroupHolder && this.pressedAppearanceOnRibbonGroupHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePressedAppearanceOnRibbonGroup()
		{
			return this.HasPressedAppearanceOnRibbonGroup &&
				this.pressedAppearanceOnRibbonGroupHolder.ShouldSerialize();
		}
		

		/// <summary>
		/// Invoked to reset the PressedAppearanceOnRibbonGroup property to its default value.
		/// </summary>
		/// <seealso cref="PressedAppearanceOnRibbonGroup"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetPressedAppearanceOnRibbonGroup()
		{
			// A silent no-op when the ribbon group pressed appearance was never created.
			if ( this.HasPressedAppearanceOnRibbonGroup )
			{
				this.pressedAppearanceOnRibbonGroupHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnRibbonGroup );
			}
		}

		#endregion //PressedAppearanceOnRibbonGroup

		#region ==========ISerializable members

		// Serialization code for out of process settings storage.
		//
		#region Serialization Code

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ToolAppearances( SerializationInfo info, StreamingContext context )
		{
			// Builds state from the stored entries only. No holder is hooked to
			// SubObjectPropChangeHandler here and toolPropsBase stays null, so Initialize must run
			// after deserialization before changes are reported or a manager collection is
			// attached.
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry e = enumerator.Current;

				// Entries are matched by name, so their order in the stream does not matter. Names
				// not listed are skipped, and a holder with no entry stays null until its property
				// getter creates it.
				switch ( e.Name )
				{
					// These names must stay identical to the keys written in GetObjectData, or
					// stored settings will be silently dropped on load.
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "AppearanceOnMenu":
						this.appearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "AppearanceOnToolbar":
						this.appearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearance":
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearanceOnMenu":
						this.hotTrackAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearanceOnToolbar":
						this.hotTrackAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearance":
						this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearanceOnMenu":
						this.pressedAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearanceOnToolbar":
						this.pressedAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					// Tag is restored by the base class helper, not by an appearance holder.
					case "Tag":
						this.DeserializeTag( e );
						break;
					case "AppearanceOnRibbonGroup":
						this.appearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearanceOnRibbonGroup":
						this.hotTrackAppearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearanceOnRibbonGroup":
						this.pressedAppearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty(	e, typeof( AppearanceHolder ), null );
						break;
				}
			}
		}

		/// <summary>
		/// ISerailizable.GetObjectData implementation
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
			void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each holder is written only when its ShouldSerialize method says it has something to
			// save. A holder that was never created, or that holds only default settings, leaves
			// no entry and loads back as null.
			if ( this.ShouldSerializeAppearance( ) )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearanceOnMenu( ) )
				Utils.SerializeProperty( info, "AppearanceOnMenu", this.appearanceOnMenuHolder );

			if ( this.ShouldSerializeAppearanceOnToolbar( ) )
				Utils.SerializeProperty( info, "AppearanceOnToolbar", this.appearanceOnToolbarHolder );

			if ( this.ShouldSerializeHotTrackAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnMenu( ) )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnMenu", this.hotTrackAppearanceOnMenuHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnToolbar( ) )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnToolbar", this.hotTrackAppearanceOnToolbarHolder );

			if ( this.ShouldSerializePressedAppearance( ) )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

			if ( this.ShouldSerializePressedAppearanceOnMenu( ) )
				Utils.SerializeProperty( info, "PressedAppearanceOnMenu", this.pressedAppearanceOnMenuHolder );

			if ( this.ShouldSerializePressedAppearanceOnToolbar( ) )
				Utils.SerializeProperty( info, "PressedAppearanceOnToolbar", this.pressedAppearanceOnToolbarHolder );

			// Tag is always passed to SerializeTag. Its position between the toolbar and ribbon
			// group entries has no effect, because the reading constructor dispatches by name.
			this.SerializeTag( info );

			if ( this.ShouldSerializeAppearanceOnRibbonGroup( ) )
				Utils.SerializeProperty( info, "AppearanceOnRibbonGroup", this.appearanceOnRibbonGroupHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnRibbonGroup( ) )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnRibbonGroup", this.hotTrackAppearanceOnRibbonGroupHolder );

			if ( this.ShouldSerializePressedAppearanceOnRibbonGroup( ) )
				Utils.SerializeProperty( info, "PressedAppearanceOnRibbonGroup", this.pressedAppearanceOnRibbonGroupHolder );
		}

		#endregion // Serialization Code

		#endregion ==========ISerializable members

		#region Reset

        /// <summary>
        /// Resets the properties to their default values.
        /// </summary>
		public virtual void Reset()
		{
			// Each call below notifies only for an appearance that exists. A fully default
			// instance therefore raises no notifications at all.
			this.ResetAppearance();
			this.ResetAppearanceOnMenu();
			this.ResetAppearanceOnToolbar();
			this.ResetHotTrackAppearance();
			this.ResetHotTrackAppearanceOnMenu();
			this.ResetHotTrackAppearanceOnToolbar();
			this.ResetPressedAppearance();
			this.ResetPressedAppearanceOnMenu();
			this.ResetPressedAppearanceOnToolbar();
			this.ResetTag();

			this.ResetAppearanceOnRibbonGroup();
			this.ResetHotTrackAppearanceOnRibbonGroup();
			this.ResetPressedAppearanceOnRibbonGroup();
		}
		#endregion //Reset   

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether the object has any properties that are dirty and need
		/// to be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal virtual bool ShouldSerialize()
		{
			// True as soon as any single appearance or the Tag has something to save. The order
			// only affects which checks are skipped by short-circuit evaluation.
			return this.ShouldSerializeAppearance()
				|| this.ShouldSerializeAppearanceOnMenu()
				|| this.ShouldSerializeAppearanceOnToolbar()
				|| this.ShouldSerializeHotTrackAppearance()
				|| this.ShouldSerializeHotTrackAppearanceOnMenu()
				|| this.ShouldSerializeHotTrackAppearanceOnToolbar()
				|| this.ShouldSerializePressedAppearance()
				|| this.ShouldSerializePressedAppearanceOnMenu()
				|| this.ShouldSerializePressedAppearanceOnToolbar()
				|| this.ShouldSerializeAppearanceOnRibbonGroup()
				|| this.ShouldSerializeHotTrackAppearanceOnRibbonGroup()
				|| this.ShouldSerializePressedAppearanceOnRibbonGroup()
				|| this.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize   
    
		#region InitializeFrom
		/// <summary>
		/// Reattaches this instance to an owner, typically after deserialization. It points every
		/// existing holder at the manager's shared Appearances collection and subscribes it to
		/// SubObjectPropChangeHandler. Holders that are still null are left for the lazy getters.
		/// </summary>
		internal void Initialize( ToolPropsBase toolPropsBase )
		{
			// Must be assigned before the ToolbarsManager check below, because that property walks
			// toolPropsBase to Tool to ToolbarsManager.
			this.toolPropsBase = toolPropsBase;

			// Set the appearance collections.
			//
			if ( null != this.ToolbarsManager )
			{
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that AppearanceHolder fires
					// 
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that AppearanceOnMenuHolder fires
					// 
					this.appearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that AppearanceOnToolbarHolder fires
					// 
					this.appearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that HotTrackAppearanceHolder fires
					// 
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that HotTrackAppearanceOnMenuHolder fires
					// 
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that HotTrackAppearanceOnToolbarHolder fires
					// 
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that PressedAppearanceHolder fires
					// 
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that PressedAppearanceOnMenuHolder fires
					// 
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that PressedAppearanceOnToolbarHolder fires
					// 
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.appearanceOnRibbonGroupHolder )
				{
					this.appearanceOnRibbonGroupHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that AppearanceOnRibbonGroupHolder fires
					// 
					this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.hotTrackAppearanceOnRibbonGroupHolder )
				{
					this.hotTrackAppearanceOnRibbonGroupHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that HotTrackAppearanceOnRibbonGroupHolder fires
					// 
					this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.pressedAppearanceOnRibbonGroupHolder )
				{
					this.pressedAppearanceOnRibbonGroupHolder.Collection = this.ToolbarsManager.Appearances;
					
					// hook the event that PressedAppearanceOnRibbonGroupHolder fires
					// 
					this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Copies every appearance that the source has created into this instance as a clone, so
		/// later edits on either side do not affect the other. Appearances the source lacks are
		/// left as they are here, not reset.
		/// </summary>
		internal void InitializeFrom( ToolAppearances source )
		{
			// Suppresses the per-property NotifyPropChange calls in the setters while copying, so
			// a copy of twelve appearances does not raise twelve change notifications.
			this.isInitializing = true;
			// The finally block clears the flag even if a Clone or setter throws. Otherwise every
			// later assignment would stay silent.
			try
			{
				// Checks the Has* property rather than reading Appearance directly, because the
				// getter would create an empty holder on the source as a side effect.
				if ( source.HasAppearance )
					this.Appearance = (AppearanceBase)source.Appearance.Clone( );

				if ( source.HasAppearanceOnMenu )
					this.AppearanceOnMenu = (AppearanceBase)source.AppearanceOnMenu.Clone( );

				if ( source.HasAppearanceOnToolbar )
					this.AppearanceOnToolbar = (AppearanceBase)source.AppearanceOnToolbar.Clone( );

				if ( source.HasHotTrackAppearance )
					this.HotTrackAppearance = (AppearanceBase)source.HotTrackAppearance.Clone( );

				if ( source.HasHotTrackAppearanceOnMenu )
					this.HotTrackAppearanceOnMenu = (AppearanceBase)source.HotTrackAppearanceOnMenu.Clone( );

				if ( source.HasHotTrackAppearanceOnToolbar )
					this.HotTrackAppearanceOnToolbar = (AppearanceBase)source.HotTrackAppearanceOnToolbar.Clone( );

				if ( source.HasPressedAppearance )
					this.PressedAppearance = (AppearanceBase)source.PressedAppearance.Clone( );

				if ( source.HasPressedAppearanceOnMenu )
					this.PressedAppearanceOnMenu = (AppearanceBase)source.PressedAppearanceOnMenu.Clone( );

				if ( source.HasPressedAppearanceOnToolbar )
					this.PressedAppearanceOnToolbar = (AppearanceBase)source.PressedAppearanceOnToolbar.Clone( );

				if ( source.HasAppearanceOnRibbonGroup )
					this.AppearanceOnRibbonGroup = (AppearanceBase)source.AppearanceOnRibbonGroup.Clone( );

				if ( source.HasHotTrackAppearanceOnRibbonGroup )
					this.HotTrackAppearanceOnRibbonGroup = (AppearanceBase)source.HotTrackAppearanceOnRibbonGroup.Clone( );

				if ( source.HasPressedAppearanceOnRibbonGroup )
					this.PressedAppearanceOnRibbonGroup = (AppearanceBase)source.PressedAppearanceOnRibbonGroup.Clone( );
			}
			finally
			{
				this.isInitializing = false;
			}
		} 
		#endregion // InitializeFrom
	}
}
