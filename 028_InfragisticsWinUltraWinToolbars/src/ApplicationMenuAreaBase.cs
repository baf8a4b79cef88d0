/*
 * Holds the state of one drop area in an application menu: width limits, appearance settings and a
 * tool collection, together with persistence, change notification and accessibility. Settings,
 * Tools, the resolved settings and the accessible object are each created on first access. The
 * settings and tools objects raise changes through SubObjectPropChangeHandler, and
 * OnSubObjectPropChanged turns those into this area's own property ids. Derived areas supply the
 * UI element, menu items, defaults and appearance resolution, which the base uses to size the area
 * and to find its elements. Only non-default values are written out, and after deserialization the
 * owning menu has to be supplied again through Initialize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a drop area within an <see cref="ApplicationMenu"></see>.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class ApplicationMenuAreaBase : SubObjectBase, IToolsCollectionOwner, ISerializable, IDeserializationCallback 
	{
		#region Private Members

		/// <summary>
		/// Owning menu; it is null after deserialization until Initialize assigns it.
		/// </summary>
		private ApplicationMenuBase fileMenu = null;
		/// <summary>
		/// 0 means no explicit limit, so MaxWidthResolved falls back to DefaultMaxWidth.
		/// </summary>
		private int maxWidth = 0;
		/// <summary>
		/// 0 means unset, so MinWidthResolved falls back to the derived class's DefaultMinWidth.
		/// </summary>
		private int minWidth = 0;
		private ApplicationMenuAreaSettings settings = null;
		private ToolsCollection tools = null;
		private ApplicationMenuAreaSettingsResolved settingsResolved;
        private AccessibleObject accessibilityObject;
        /// <summary>
        /// Wraps the Tools collection and is built on first use of NonInheritedTools.
        /// </summary>
        private NonInheritedTools nonInheritedTools = null;

        private const int DEFAULT_MAXWIDTH = 0;
		private const int DEFAULT_MINWIDTH = 0;

		#endregion // Private Members

		#region ApplicationMenuAreaBase

        #region UIRole

        /// <summary>
        /// Returns the <see cref="UIRole"/> for the instance.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.UIRoleResolving"/>
        /// <seealso cref="UltraToolbarsManager.UIRoleResolved"/>
        /// <seealso cref="StyleManager"/>
        /// <seealso cref="AppearanceBase.BackColor"/>
        /// <seealso cref="AppearanceBase.BorderColor"/>
        /// <seealso cref="AppearanceBase.BorderColor2"/>
        /// <seealso cref="AppearanceBase.ResetBackColor"/>
        /// <seealso cref="AppearanceBase.ResetBorderColor"/>
        /// <seealso cref="AppearanceBase.ResetBorderColor2"/>
        /// <seealso cref="AppearanceBase.ShouldSerializeBackColor"/>
        /// <seealso cref="AppearanceBase.ShouldSerializeBorderColor"/>
        /// <seealso cref="AppearanceBase.ShouldSerializeBorderColor2"/>
        /// <seealso cref="StyleUtils.Roles"/>
        [Browsable(false)]
        public abstract Infragistics.Win.AppStyling.UIRole UIRole { get; }

        #endregion //UIRole

        #endregion //ApplicationMenuAreaBase

        #region Constructors
        internal ApplicationMenuAreaBase( ApplicationMenuBase fileMenu )
		{
			this.fileMenu = fileMenu;
		}

		/// <summary>
		/// Walks every entry in the stream and picks up only the known names, so unknown entries
		/// are ignored and missing ones leave the field defaults. Change handlers are not attached
		/// here; IDeserializationCallback.OnDeserialization attaches them.
		/// </summary>
		protected ApplicationMenuAreaBase( SerializationInfo info, StreamingContext context ) 
		{
			SerializationInfoEnumerator e = info.GetEnumerator();
    
			while( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;

				switch( entry.Name )
				{
					case "MaxWidth":
						this.maxWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxWidth );
						break;
					case "MinWidth":
						this.minWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minWidth );
						break;
					case "Settings":
						this.settings = (ApplicationMenuAreaSettings)Utils.DeserializeProperty( entry, typeof( ApplicationMenuAreaSettings ), this.settings );
						break;

					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty( entry, typeof( ToolsCollection ), this.tools );
						break;

					case "Tag":
						// Tag decoding is left to the base class helper.
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Abstract Properties

		#region DefaultMinWidth

		/// <summary>
		/// Used by MinWidthResolved whenever MinWidth is 0.
		/// </summary>
		internal abstract int DefaultMinWidth { get;}

		#endregion DefaultMinWidth

		#region DefaultShowTooltips

		internal abstract bool DefaultShowTooltips { get; }

		#endregion // DefaultShowTooltips

		#region DefaultUseLargeImages

		internal abstract bool DefaultUseLargeImages { get; }

		#endregion DefaultUseLargeImages

		#region FirstItemIndex

		/// <summary>
		/// Passed to CalculateSizeRequiredForMenuItems as the index of the first item to measure.
		/// </summary>
		internal abstract int FirstItemIndex { get; }

		#endregion FirstItemIndex

		#region MenuItems

		internal abstract MenuItemsCollection MenuItems { get;}

		#endregion MenuItems

		#region UIElement

		protected abstract UIElement UIElement { get;}

		#endregion UIElement
		
		#endregion // Abstract Properties

		#region Abstract Methods

		#region ResolveAppearance

		internal abstract void ResolveAppearance( Infragistics.Win.AppStyling.UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps );

		#endregion ResolveAppearance

		#region GetUIElement

		protected internal abstract UIElement GetUIElement( UIElement parent );

		#endregion GetUIElement

		#endregion // Abstract Methods

		#region Base Class Overrides

		#region MaxWidth

		/// <summary>
		/// Returns or sets the width in pixels that is allocated to this drop area. Default is 0.
		/// </summary>
		[LocalizedDescription("LD_ApplicationMenuArea_P_MaxWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxWidth
		{
			get
			{
				return this.maxWidth;
			}
			set
			{
				// Assigning the current value does nothing and raises no notification; a negative
				// value throws before any field changes.
				if ( this.maxWidth != value )
				{
					if ( value < 0 )
					{
						throw new ArgumentOutOfRangeException( "value", value,
							SR.GetString("ApplicationMenuArea_MaxWidthCannotBeNegative") );
					}
					else
					{
						this.maxWidth = value;

						// Keeps MinWidthResolved no larger than MaxWidthResolved. With MinWidth
						// 200, setting MaxWidth to 150 also sets MinWidth to 150. The nested
						// MinWidth setter then sees equal values, does not call back, and raises
						// its notification before this setter raises its own.
						if ( this.MinWidthResolved > this.MaxWidthResolved )
							this.MinWidth = value;

						this.NotifyPropChange( PropertyIds.MaxWidth );
					}
				}
			}
		}

		/// <summary>
		/// Returns true if the MaxWidth property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaxWidth()
		{
			// Checks the raw value, so a 0 that resolves to the default is never persisted.
			return this.MaxWidth != 0;
		}

		/// <summary>
		/// Resets the MaxWidth property to its default value (0).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxWidth()
		{
			this.MaxWidth = 0;
		}
		
		/// <summary>
		/// Returns the actual value of the MaxWidth property in pixels - read only.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int MaxWidthResolved
		{
			get
			{
				// 0 means use the default, which here is the width of the primary display's
				// working area unless a derived class overrides DefaultMaxWidth.
				if ( this.maxWidth == 0 )
					return this.DefaultMaxWidth;

				return this.maxWidth;
			}
		}

		#endregion // MaxWidth

		#region MinWidth

		/// <summary>
		/// Returns or sets the minimum width in pixels that is allocated to this drop area. Default is 0.
		/// </summary>
		[LocalizedDescription("LD_ApplicationMenuArea_P_MinWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int MinWidth
		{
			get
			{
				return this.minWidth;
			}
			set
			{
				if ( this.minWidth != value )
				{
					if ( value < 0 )
					{
						throw new ArgumentOutOfRangeException( "value", value,
							SR.GetString("ApplicationMenuArea_MinWidthCannotBeNegative") );
					}
					else
					{
						this.minWidth = value;

						// Mirrors the MaxWidth rule: with MaxWidth 200, setting MinWidth to 300
						// raises MaxWidth to 300. Setting MinWidth to 0 compares against
						// DefaultMinWidth instead. For example, MaxWidth 100 with a default
						// minimum of 115 is set to 0, which is MaxWidth's own default.
						if ( this.MaxWidthResolved < this.MinWidthResolved )
							this.MaxWidth = value;

						this.NotifyPropChange( PropertyIds.MinWidth );
					}
				}
			}
		}

		/// <summary>
		/// Returns true if the MinWidth property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMinWidth()
		{
			return this.MinWidth != 0;
		}

		/// <summary>
		/// Resets the MinWidth property to its default value (0).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMinWidth()
		{
			this.MinWidth = 0;
		}

		/// <summary>
		/// Returns the actual value of the MinWidth property in pixels - read only.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int MinWidthResolved
		{
			get
			{
				// The derived class decides the fallback through DefaultMinWidth.
				if ( this.minWidth == 0 )
					return this.DefaultMinWidth;

				return this.minWidth;
			}
		}

		#endregion // MinWidth

		#region NonInheritedTools

		/// <summary>
		/// Returns a collection of tools that are not inherited by child windows.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NonInheritedTools NonInheritedTools
		{
			get
			{
				// Built over Tools, so first use also creates the Tools collection.
				if ( this.nonInheritedTools == null )
					this.nonInheritedTools = new NonInheritedTools( this.Tools ); 

				return this.nonInheritedTools;
			}

		}

		/// <summary>
		/// Returns true if the <see cref="NonInheritedTools"/> property should be serialized
		/// </summary>
		/// <returns>True or false depending upon whether the <see cref="NonInheritedTools"/> property should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNonInheritedTools()
		{
			// Persisted only when the underlying tools are persisted and the wrapper holds
			// entries.
			return this.ShouldSerializeTools() && this.NonInheritedTools.Count > 0;
		}

		/// <summary>
		/// Resets the <see cref="NonInheritedTools"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNonInheritedTools()
		{
			this.NonInheritedTools.Clear();
		}

		#endregion NonInheritedTools

		#region Settings
		/// <summary>
		/// Returns an object that provides access to the various appearances used when displaying the areas of the application menu.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_ApplicationMenuArea_P_Settings")]
		[LocalizedCategory("LC_Appearance")]
		public ApplicationMenuAreaSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					// Subscribing on creation makes later edits to the settings reach
					// OnSubObjectPropChanged.
					this.settings = new ApplicationMenuAreaSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if the <b>Settings</b> property is not null (Nothing in VisualBasic). If the property
		/// isn't set the ShouldSerializeSettings will return False.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSettings
		{
			get
			{
				return this.settings != null;
			}
		}

		/// <summary>
		/// Returns true if the Settings property should be persisted. This occurs if the settings have been
		/// allocated and hold values that differ from their defaults.
		/// </summary>
		public bool ShouldSerializeSettings()
		{
			// A settings object that exists but holds only default values is not persisted.
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Settings to default values.
		/// </summary>
		public void ResetSettings()
		{
			// Resets values in place rather than discarding the object, so existing references and
			// the change subscription stay valid.
			if ( null != this.settings )
				this.settings.Reset( );
		}
		#endregion // Settings

		#region SettingsResolved

		/// <summary>
		/// Returns a read-only object that contains the resolved settings for this drop area.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ApplicationMenuAreaSettingsResolved SettingsResolved
		{
			get
			{
				if ( this.settingsResolved == null )
				{
					// Created once and cached, bound to this area so it can resolve against it.
					this.settingsResolved = new ApplicationMenuAreaSettingsResolved( this );
				}

				return this.settingsResolved;
			}
		}
 		#endregion // SettingsResolved

		#region Tools
		/// <summary>
		/// Returns a collection of <see cref="ToolBase"/> objects.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_ApplicationMenuArea_P_Tools")]
		[LocalizedCategory("LC_Behavior")]
		public ToolsCollection Tools
		{
			get
			{
				if ( this.tools == null )
				{
					// Same pattern as Settings: the collection is owned by this area through
					// IToolsCollectionOwner, and its change events are forwarded.
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tools;
			}
		}

		internal bool HasTools 
		{
			get 
			{
				// Unlike Tools, this never creates the collection; it is false when the collection
				// was never built.
				return null != this.tools && this.tools.HasTools;
			}
		}

		/// <summary>
		/// Returns true if the Tools property should be persisted.
		/// </summary>
		public bool ShouldSerializeTools()
		{
			// An empty collection is not persisted.
			return this.tools != null && this.tools.Count > 0;
		}

		/// <summary>
		/// Resets the Tools to default values.
		/// </summary>
		public void ResetTools()
		{
			if ( this.tools != null )
				this.tools.Clear();
		}

		#endregion // Tools

		#region BorderSides
		internal virtual Border3DSide BorderSides
		{
			// 0 means no border sides; CalculateRequiredSize passes this value to the border width
			// calculation.
			get { return 0; }
		}
		#endregion //BorderSides

		#region BorderStyle
		internal virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		#endregion //BorderStyle

		#region DefaultMaxWidth
		internal virtual int DefaultMaxWidth
		{
			// Width of the primary display's working area.
			get { return SystemInformation.WorkingArea.Width; }
		}
		#endregion //DefaultMaxWidth

		#region DefaultShowIconArea
		internal virtual bool DefaultShowIconArea
		{
			get { return true; }
		}
		#endregion //DefaultShowIconArea

		#region DisplayRect
		internal Rectangle DisplayRect
		{
			get
			{
				// Empty until the derived class has created its UI element.
				if ( null != this.UIElement )
					return this.UIElement.Rect;

				return Rectangle.Empty;
			}
		}
		#endregion //DisplayRect

		#region FileMenu
		internal ApplicationMenuBase FileMenu
		{
			get { return this.fileMenu; }
		}
		#endregion //FileMenu

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Returns null while the manager is still initializing, so callers must handle
				// null at that stage. fileMenu and its Ribbon must be set.
				UltraToolbarsManager tm = this.fileMenu.Ribbon.ToolbarsManager;

				if ( tm.Initializing )
					return null;

				return this.fileMenu.Ribbon.ToolbarsManager;
			}		
		}

		#endregion // ToolbarsManager

		#region Reset
		/// <summary>
		/// Resets the properties of this instance to default values.
		/// </summary>
		public virtual void Reset()
		{
			// Each part resets through its own Reset method, so width changes still go through the
			// setters and raise notifications when the values change.
			this.ResetMaxWidth();
			this.ResetMinWidth();
			this.ResetSettings();
			this.ResetTag();
			this.ResetTools();
		}

		#endregion // Reset

		#region ShouldSerialize
		/// <summary>
		/// Returns True if the instance should be persisted.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			// True as soon as any single part holds a non-default value.
			return
				this.ShouldSerializeMaxWidth() ||
				this.ShouldSerializeMinWidth() ||
				this.ShouldSerializeSettings() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeTools();
		}
		#endregion // ShouldSerialize

		#endregion // Base class overrides

        #region ApplicationMenuAreaAccessibleObject
        /// <summary>
        /// Accessible wrapper that presents the area as a grouping whose children are the
        /// accessible objects of its tools.
        /// </summary>
        public abstract class ApplicationMenuAreaAccessibleObject : AccessibleObjectWrapper
		{
			private ApplicationMenuArea applicationMenuArea;

            #region Constructor

            public ApplicationMenuAreaAccessibleObject(ApplicationMenuArea applicationMenuArea)
			{
				this.applicationMenuArea = applicationMenuArea;
			}
            #endregion //Constructor

            #region AccessbilityFunctions

            #region GetChild
            public override AccessibleObject GetChild(int index)
			{
				// An index at or above the tool count yields null.
				int childCount = this.ApplicationMenuArea.Tools.Count;

				if ( index < childCount)
				{
					return this.ApplicationMenuArea.Tools[index].AccessibilityObject;
				}

				return null;
			}
			#endregion GetChild

			#region GetChildCount
			public override int GetChildCount()
			{
				int iTools = 0;

				iTools = this.ApplicationMenuArea.Tools.Count;

				return iTools;
			}
			#endregion GetChildCount


            #region GetMarshallingControl
            /// <summary>
            /// Returns the control that should be used as the basis for marshalling cross-threaded calls
            /// </summary>
            /// <returns>The control used for marshalling messages</returns>
            protected override Control GetMarshallingControl()
            {
                // With no manager there is no control to marshal to, so null is returned.
                UltraToolbarsManager manager = this.applicationMenuArea.ToolbarsManager;
                if (null == manager)
                    return null;

                return manager.DockWithinContainer;
            }
            #endregion //GetMarshallingControl

            #region Navigate
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch( navdir )
				{
					case AccessibleNavigation.FirstChild:
						// On an area with no tools, GetChild(0) returns null because 0 is not
						// below a count of 0.
						return this.GetChild(0);

					case AccessibleNavigation.LastChild:
						// The last child's index is count - 1; with no tools this is -1, which
						// yields null.
						int count = this.GetChildCount() - 1;
						if (count < 0)
							return null;
						else
							return this.GetChild(count);


					case AccessibleNavigation.Down:
						// Moving down leads to the accessible object of the menu's footer toolbar.
						return this.ApplicationMenuControl.ApplicationMenu.FooterToolbar.AccessibilityObject;
				}
				return null;
			}
			#endregion Navigate

            #endregion //AccessbilityFunctions

            #region Accessbility Related
            #region Parent
            public override AccessibleObject Parent
			{
				get
				{
					// The parent is the popup control currently shown by the menu's agent, when
					// there is one.
					if ( null != this.ApplicationMenuControl )
						return this.ApplicationMenuControl.AccessibilityObject;

					return null;
				}
			}
			#endregion Parent

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Grouping;
				}
			}
			#endregion Role

			#region State
			public override AccessibleStates State
			{
				get
				{
					// Reports Invisible when the derived area has no MenuItemAreaUIElement.
					AccessibleStates state = AccessibleStates.None;

					// If menuItemAreaUIElement isn't visible then we shouldn't expose anything so 
					// we will state as invisible
					//
					if ( null == this.MenuItemAreaUIElement )
						state |= AccessibleStates.Invisible;

					return state;
				}
			}
			#endregion State

			#region Bounds
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					MenuItemAreaUIElement menuItemAreaUIElement = this.MenuItemAreaUIElement;
					if ( null != menuItemAreaUIElement )
					{
						// The element's Rect is in client coordinates of its control, while
						// accessibility bounds are in screen coordinates.
						rect = menuItemAreaUIElement.Rect;

						// convert to screen coordinates for accessibility 
						rect = menuItemAreaUIElement.Control.RectangleToScreen(rect);

					}
					else
					{
						ApplicationMenuControl control = this.ApplicationMenuControl;

						if ( null != control )
						{
							// With no menu item element, the empty rectangle is converted through
							// the popup control, giving a zero-size rectangle at the control's
							// client origin in screen coordinates.
							rect = control.RectangleToScreen( rect );
						}
					}
					return rect;
				}
			}
			#endregion Bounds

			#endregion //Accessbility Related

            #region Helper Properties

			public ApplicationMenuArea ApplicationMenuArea
			{
				get{ return this.applicationMenuArea; }
			}

			private MenuItemAreaUIElement MenuItemAreaUIElement
			{
				get
				{
					// Null when UIElement is of another type or has not been created.
					return this.ApplicationMenuArea.UIElement as MenuItemAreaUIElement;
				}
			}

			private ApplicationMenuControl ApplicationMenuControl
			{
				get
				{
					// Null when the area has no ApplicationMenu, the menu has no agent, or the
					// agent's popup is not an ApplicationMenuControl.
					if ( null == this.ApplicationMenuArea.ApplicationMenu
						|| null == this.ApplicationMenuArea.ApplicationMenu.MenuAgent )
						return null;

					return this.ApplicationMenuArea.ApplicationMenu.MenuAgent.PopupControl as ApplicationMenuControl;
				}
			}

            #endregion //Helper Properties
		}
        #endregion // ApplicationMenuAreaAccessibleObject

        #region Implementations

        #region IToolsCollectionOwner Members

        /// <summary>
        /// Like the property it wraps, this gives null while the manager is initializing.
        /// </summary>
        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get	{ return this.ToolbarsManager; }
		}
		object IToolsCollectionOwner.Object
		{
			get	{ return this; }
		}
		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			// Collections owned by an area accept duplicate keys but reject empty keys, and they
			// are asked to clone tools when those are added.
			return AllowDuplicates.Always;
		}
		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}
		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return true;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			this.OnToolAddedToCollection( tool, toolsCollection );
		}

		/// <summary>
		/// Nothing needs to happen before a tool is removed.
		/// </summary>
		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			this.OnToolRemovedFromCollection( tool, toolsCollection );
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Only null tools are refused.
			return null != tool;
		}
        #endregion

        #region IDeserializationCallback Members

        void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Reattaches the change handlers that the deserialization constructor leaves out, so
			// changes to settings and tools are forwarded again.
			if ( null != this.settings )
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.tools )
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
        #endregion

        #region ISerializable Members

        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwards to the protected virtual method so that derived areas can add their own
			// data.
			this.GetObjectData( info, context );
		}
        #endregion

        #endregion //Implementations

        #region Internal Methods

        #region CalculateRequiredSize
        internal Size CalculateRequiredSize()
		{
			bool prefItemWidth;
			Size prefSize;

			// Asks the menu agent to measure this area's menu items starting at FirstItemIndex.
			this.FileMenu.MenuAgent.CalculateSizeRequiredForMenuItems( this.MenuItems, this.FirstItemIndex, out prefItemWidth, out prefSize, out prefSize, out prefSize, out prefSize );

			// keep the width within MinWidth and MaxWidth
			if (prefSize.Width < this.MinWidthResolved)
				prefSize.Width = this.MinWidthResolved;
			if (prefSize.Width > this.MaxWidthResolved)
				prefSize.Width = this.MaxWidthResolved;

			// Border widths come from the derived area's BorderStyle and BorderSides and are added
			// after clamping, so the result can be wider than MaxWidthResolved.
			UIElementBorderWidths borders =  this.ToolbarsManager.CalculateBorderWidths(
				this.BorderStyle, 
				this.BorderSides );

			prefSize.Width += borders.Right + borders.Left;
			prefSize.Width += borders.Top + borders.Bottom;

			return prefSize;
		}
		#endregion //CalculateRequiredSize

		#region ContainsElement
		internal bool ContainsElement
		( 
			  UIElement	element 
		)
		{
			// start from the specifed element and move towards the root until
			// we have a match or the root is hit.
			//
			while (null != element) 
			{
				// Walks up the parent chain from the given element; it reaches the root without a
				// match when the element is not inside this area.
				if (element == this.UIElement)
					return true;

				element = element.Parent;
			}

			return false;
		}
		#endregion //ContainsElement

		#region DisconnectMergedItems
		internal void DisconnectMergedItems( )
		{
			if ( this.HasTools )
			{
				this.Tools.DisconnectMergedTools( );
			}
		}
		#endregion // DisconnectMergedItems

		#region GetToolsThatMatchMnemonic

		/// <summary>
		/// Appends to the caller's list without clearing it, so results from several areas can be
		/// gathered into one list.
		/// </summary>
		internal void GetToolsThatMatchMnemonic( char charCode, List<IProcessMnemonic> toolsForThisMnemonic )
		{
			foreach(MenuItemBase menuItem in this.MenuItems)
			{
				if (menuItem.IsMnemonic(charCode))
				{
					toolsForThisMnemonic.Add(menuItem as IProcessMnemonic);
				}
			}
		}
		#endregion //GetToolsThatMatchMnemonic
		
		#region HookupTools
		internal void HookupTools()
		{
			// Creates the Tools collection if it does not exist yet.
			this.Tools.HookUpTools();
		}
		#endregion HookupTools

		#region Initialize

		/// <summary>
		/// Assigns the owner and hands this area to any settings and tools that already exist;
		/// parts created later bind to the area themselves.
		/// </summary>
		internal void Initialize( ApplicationMenuBase fileMenu )
		{
			this.fileMenu = fileMenu;

			if ( null != this.settings )
				this.settings.Initialize( this );

			if ( null != this.tools )
				this.tools.Initialize( this );
		}

		#endregion //Initialize



        #region MergeMdiChild
		internal void MergeMdiChild( ApplicationMenuAreaBase childApplicationMenuArea )
		{
			// Skipped when both sides have no tools, so no Tools collection is created just to
			// merge nothing.
			if ( this.HasTools || childApplicationMenuArea.HasTools )
				this.Tools.MergeMdiChildTools( childApplicationMenuArea.Tools );
		}
        #endregion // MergeMdiChild

        #endregion //Internal Methods

        #region Private Methods

        #region GetObjectData
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Each value is written only when its ShouldSerialize method says so, under the same
			// names the deserialization constructor reads.
			if ( this.ShouldSerializeMaxWidth() )
				Utils.SerializeProperty( info, "MaxWidth", this.maxWidth );

			if ( this.ShouldSerializeMinWidth() )
				Utils.SerializeProperty( info, "MinWidth", this.minWidth );

			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( this.ShouldSerializeTools() )
				Utils.SerializeProperty( info, "Tools", this.tools );

			this.SerializeTag( info );
		}
		#endregion //GetObjectData

		#region OnToolAddedToCollection
		protected virtual void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}
		#endregion //OnToolAddedToCollection

		#region OnToolRemovedFromCollection
		protected virtual void OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}
		#endregion //OnToolRemovedFromCollection

		#region OnDispose

		protected override void OnDispose()
		{
			if ( this.settings != null )
			{
				// Handlers are detached before each child is disposed, and base disposal runs
				// last.
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
			}

			if ( this.tools != null )
			{
				this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tools.Dispose();
			}

			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropertyIds propId;

			// Any other source is given the id -1, while the original change info is still passed
			// along.
			if ( propChange.Source == this.settings )
				propId = PropertyIds.Settings;
			else if ( propChange.Source == this.tools )
				propId = PropertyIds.Tool;
			else
				propId = ( PropertyIds ) ( -1 );

			this.NotifyPropChange(propId, propChange);
		}

		#endregion // OnSubObjectPropChanged 

        #region ToString
        public override string ToString()
		{
			return String.Empty;
		}
        #endregion // ToString

        #endregion //Private Methods

		#region AccessibilityObject

		/// <summary>
		/// Gets the AccessibleObject assigned to AccessibilityObject object.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// Created once through the manager's factory and cached. Unlike the
				// ToolbarsManager property, this reads the manager even while it is initializing.
				if ( this.accessibilityObject == null)
				{
					// create a new default accessiblity object
					this.accessibilityObject = this.fileMenu.Ribbon.ToolbarsManager.CreateAccessibilityInstance(this);
				}
				
				return this.accessibilityObject;
			}

		}
		
		#endregion // AccessibilityObject
	}
}
