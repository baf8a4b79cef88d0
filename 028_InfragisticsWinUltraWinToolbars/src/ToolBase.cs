using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.Notifications;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The members of this class define the common members available in all ToolBase derived
    /// tool classes.
    /// </summary>
    /// <seealso cref="ButtonTool"/>
    /// <seealso cref="ComboBoxTool"/>
    /// <seealso cref="PopupMenuTool"/>
    /// <seealso cref="ControlContainerTool"/>
    /// <seealso cref="ToolsCollectionBase"/>
    /// <seealso cref="ToolbarsManager"/>
    /// <seealso cref="ToolbarBase"/>
    /// <seealso cref="PopupMenuBase"/>
    /// <seealso cref="UltraToolbar"/>
    /// <seealso cref="PopupMenu"/>
    /// <seealso cref="ContextMenu"/>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializer( "Infragistics.Win.UltraWinToolbars.ToolCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer) )]
	[DefaultProperty("SharedProps")]
    public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic, INotificationBadgeProvider, INotificationBadgeSettingsOwner
    {
        #region Private Members

		private string					customizedCaption = string.Empty;
		private int						cachedOwnerIndex = -1;

		private int						index = -1;

		private int						cachedUnCustomizedIndex = -1;

		// Cached merge order
		//
		private int						cachedMergeOrder = -1;
        
        private SharedProps				sharedProps = null;
		private InstanceProps			instanceProps;
		private ToolBase				clonedFromTool;

		private int springWidth = 0;

		// Stores info about a value of a combo or editor
		//
		private object editValue = null;

		// The tool this tool is attached to
		//
		private ToolBase attachedParentTool = null;

		// Caches the parent collection of this tool
		//
		private ToolsCollectionBase parentCollection = null;

		private bool			toolTipDisplayed = false;

		// Customizer members
		private Infragistics.Win.DefaultableBoolean customizedIsFirstInGroup = DefaultableBoolean.Default;
		private Infragistics.Win.DefaultableBoolean customizedRecentlyUsed = DefaultableBoolean.Default;
		private Infragistics.Win.DefaultableBoolean customizedVisible = DefaultableBoolean.Default;
		private ToolDisplayStyle customizedDisplayStyle = ToolDisplayStyle.Default;
		private ToolBase underlyingTool;

		// Underlying tool data members
		private ToolTypeID				underlyingToolTypeID = null;
		private string					underlyingToolOwnerKey = null;
		private int						underlyingToolOwnerOccurrence = 0;
		private ToolOwnerType			underlyingToolOwnerType = ToolOwnerType.Default;

		private int cachedOwnerOccurrence = 0;

        private string captionAsToolTip = null;

        private string captionAsToolTipSource = null;

		private bool bumpedFromToolbar;

		// Tracks how often the user uses a particular tool
		//
		private int clickCount;

		private bool isCloningForMenuInstance = false;

		private bool inherited;

		private AccessibleObject accessibleObject = null;

		private bool wasReplacedDuringMerge = false;

		private bool isCopyingToolSettings;

		private Image		customizedImage;

		// This member is also serialized so the clone tools will not be serialized.
		//
		private bool		isClonedTool;

		private ToolSizeInfo			currentToolSizeInfo;

		// Info used to cache LargeRibbonButtonStyle info like the text etc..
		//
		private LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo;

		private bool isSerializing = false;

		private bool isInstanceInherited; 

		private bool isCloningForRootTool;

		private ToolsCollectionBase unCustomizedParentCollection;

		private bool forceDrawAsActive;

		private MdiMergeState mdiMergeState = MdiMergeState.None;

		#region Stock Tools

		private bool isStockItem = false;

		#endregion // Stock Tools

		#region Ribbon Customization Properties		

		// Images
		private object ribbonCustomizedSmallImage = null;
		private object ribbonCustomizedLargeImage = null;
		private object ribbonCustomizedStockSmallImage = null;
		private object ribbonCustomizedStockLargeImage = null;

		#endregion // Ribbon Customization Properties		

		private bool delayUnderlyingToolHookup = false;

		#region Preferred Size Property

		private RibbonToolSize ribbonCustomizedPreferredSize;
		#endregion // Preferred Size Property

		#region Minimum Size Property

		private RibbonToolSize ribbonCustomizedMinimumSize;
		#endregion // Minimum Size Property

		#region Visibility Property

		private DefaultableBoolean ribbonCustomizedVisibility;
		#endregion // Visibility Property

        #region Notification Images

        private ToolNotificationBadgeSettingsResolved notificationSettingsResolved;

        #endregion // Notification Images

		private ToolBaseUiaProviderStub uiaProviderStub;

        #endregion Private Members

        #region Constants

        internal const int DEFAULT_MIN_TOOL_WIDTH		= 16;
		internal const int DEFAULT_TOOL_WIDTH			= 16;
		internal const int DEFAULT_TOOL_HEIGHT			= 16;
		internal const int DEFAULT_IMAGE_PADDING		= 2;
		internal const int DEFAULT_TEXT_PADDING			= 1;
		internal const int DEFAULT_BORDER_WIDTH			= 1;
		internal const int DEFAULT_GLYPH_PADDING		= 5;

		#endregion // Constants

        #region Abstract Overridden Properties

        #region UIRoleOnMenus

        /// <summary>
        /// Returns the UIRole that a tool should use when is applies AUE properties in a menu context.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract UIRole UIRoleOnMenus { get; }

        #endregion //UIRoleOnMenus

        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Returns the UIRole that a tool should use when is applies AUE properties in a ribbon group context.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract UIRole UIRoleOnRibbonGroups { get; }

        #endregion //UIRoleOnRibbonGroups

        #region UIRoleOnToolbars

        /// <summary>
        /// Returns the UIRole that a tool should use when is applies AUE properties in normal toolbars context.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract UIRole UIRoleOnToolbars { get; }

        #endregion //UIRoleOnToolbars

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the default accessible role of the tool.
		/// </summary>
		protected abstract System.Windows.Forms.AccessibleRole DefaultAccessibleRole { get; }

		#endregion //DefaultAccessibleRole

		#region DefaultAction

		/// <summary>
		/// Returns the default action of the tool.
		/// </summary>
		protected abstract string DefaultAction { get; }

		#endregion //DefaultAction

        #endregion //Abstract Overridden Properties

		#region Abstract Methods

		/// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		/// <param name="cloneNewInstance">True to clone a new instance of the tool.</param>
		/// <returns>The cloned tool.</returns>
		protected internal abstract ToolBase Clone(bool cloneNewInstance);

		/// <summary>
		/// Returns the type of the UIElement used to display the tool on a toolbar.
		/// </summary>
		/// <returns>The type of the toolbar UIElement.</returns>
		protected internal abstract Type GetToolbarUIElementType();

		#endregion //Abstract Methods

        #region Constructor
        /// <summary>
		/// Creates a custom tool
		/// </summary>
		/// <param name="key">The tool key. The tool Key must be a unique case sensitive value.</param>
		/// 
		protected ToolBase(
			string				key)
		{
			// we only allow null or empty keys for the special tool types
			if (key == null || key.Length < 1)
			{
				// Only special tool types may have a null or empty key. Every other tool type
				// throws here.
				if (!this.IsSpecialTool)
					throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_64") );
			}

			// use the base's key setter to actually set the protected member
			base.Key = key;
		}        
		#endregion

		#region IComparable Interface

		/// <summary>
		/// Compares the tool with the specified tool instance
		/// </summary>
		/// <param name="obj">The object to compare this tool to</param>
		int IComparable.CompareTo(object obj)
		{
			return this.CompareTo( obj as ToolBase );
		}

		/// <summary>
		/// Compares the tool with the specified tool instance
		/// </summary>
		/// <param name="tool">The tool to compare this tool to</param>
		protected virtual int CompareTo(ToolBase tool)
		{
			// CompareTo never returns 0 for two distinct tools: a null argument sorts before this
			// tool, and the final index tie-break returns -1 or 1.
			if ( null == tool )	return  1;
			if ( tool == this ) return  0;

			int toolPri	= tool.SharedProps.Priority;
			int myPri	= this.SharedProps.Priority;

			// The click count stays 0 for a tool without instance props, so such a tool counts as
			// never used when usage data is compared.
			int toolClickCount		= 0;
			int myToolClickCount	= 0;

			if ( null != tool.InstanceProps ) toolClickCount	= tool.ClickCount;
			if ( null != this.InstanceProps ) myToolClickCount	= this.ClickCount;

			// The sorting precedence setting picks which of priority and click count are compared,
			// and in which order. With PriorityOnly the click counts are skipped, so tools of
			// equal priority fall through to the index tie-break.
			ToolSortingPrecedence setting = ToolbarsManagerInControl.ToolSortingPrecedence;

			// Priorities are compared first for PriorityBeforeUsageData and PriorityOnly. A lower
			// priority returns -1, so for example priority 2 sorts before priority 5.
			if ( ToolSortingPrecedence.PriorityBeforeUsageData == setting ||
				 ToolSortingPrecedence.PriorityOnly == setting ) 
			{
				if ( myPri < toolPri )
					return -1;
				else if ( myPri > toolPri )
					return 1;
			}

			// Click counts are compared for both usage-based settings. For PriorityBeforeUsageData
			// they only break a priority tie; for UsageDataBeforePriority they decide first.
			if ( ToolSortingPrecedence.PriorityBeforeUsageData == setting ||
				 ToolSortingPrecedence.UsageDataBeforePriority == setting )
			{
				if ( myToolClickCount < toolClickCount )
					return -1;
				else if ( myToolClickCount > toolClickCount )
					return 1;
			}

			// Under UsageDataBeforePriority, priority is compared only after the click counts turn
			// out equal.
			if ( ToolSortingPrecedence.UsageDataBeforePriority == setting )
			{
				if ( myPri < toolPri )
					return -1;
				else if ( myPri > toolPri )
					return 1;
			}

			// This is the last tie-break. It returns -1 when the other tool's index is less than
			// or equal to this one's, so equal indexes still give a non-zero result.
			if ( tool.Index <= Index )
				return -1;
			return 1;
		}
		#endregion IComparable Interface

		#region Internal Methods

        /// <summary>
		/// Internal constructor called during deserialization
		/// </summary>
		/// <param name="info">The SerializationInfo object containing the data to be deserialized</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination</param>
		protected ToolBase(
				SerializationInfo info,
				StreamingContext context)
		{
			// Entries are read by name in whatever order they were saved. A name this switch does
			// not list is ignored, and a field with no entry keeps its initializer value.
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current; 
				string s = entry.Name;

				switch (s)
				{
					case "InstanceProps":
						this.instanceProps = (InstanceProps) Utils.DeserializeProperty(entry, typeof(InstanceProps), null);
						break;

					// if we are deserializing then assign directly to the customizer members
					//
					case "CustomizedCaption":
						this.customizedCaption = (string) Utils.DeserializeProperty(entry, typeof(string), this.customizedCaption);
						break;
					
					case "CustomizedImage":
						this.customizedImage = (Image) Utils.DeserializeProperty( entry, typeof(Image), this.customizedImage );
						break;

					case "CustomizedDisplayStyle":
						this.customizedDisplayStyle = (ToolDisplayStyle) Utils.DeserializeProperty(entry, typeof(ToolDisplayStyle), this.customizedDisplayStyle);
						break;
					
					case "CustomizedIsFirstInGroup":
						this.customizedIsFirstInGroup = (DefaultableBoolean) Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.customizedIsFirstInGroup);
						break;
					
					case "CustomizedRecentlyUsed":
						this.customizedRecentlyUsed = (DefaultableBoolean) Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.customizedRecentlyUsed);
						break;
					
					case "CustomizedVisible":
						this.customizedVisible = (DefaultableBoolean) Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.customizedVisible);
						break;
					
					case "Key":
						base.Key = (string) Utils.DeserializeProperty(entry, typeof(string), base.Key);
						break;

					case "SharedProps":
						this.sharedProps = (SharedProps) Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinToolbars.SharedProps), null);
						break;

					case "Tag":
						this.DeserializeTag(entry);
						break;

					// A null type ID string leaves underlyingToolTypeID null. GetObjectData then
					// writes none of the underlying owner entries except the owner key.
					case "UnderlyingToolTypeID":
					{
						string val = (string) Utils.DeserializeProperty(entry, typeof(string), null);

						if (val == null)
							break;

						this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromString(val);

						break;
					}

					// The legacy flag is only written when it is true. A false value leaves the
					// owner type untouched, so a later UnderlyingToolOwnerType entry still decides
					// the owner type.
					case "UnderlyingToolOwnerIsMenu":
					{
						bool val
                            = (bool) Utils.DeserializeProperty(entry, typeof(bool), this.underlyingToolOwnerType == ToolOwnerType.PopupMenu );

						// only the true values are saved for 
						// backwards compatibility
						if ( !( val ) )
							break;

						this.underlyingToolOwnerType = ToolOwnerType.PopupMenu;
						break;
					}

					// The explicit owner type is saved next to the legacy flag. Whichever of the
					// two entries is read last sets the field.
					case "UnderlyingToolOwnerType":
						this.underlyingToolOwnerType = (ToolOwnerType)Utils.DeserializeProperty(entry, typeof(ToolOwnerType), this.underlyingToolOwnerType);
						break;

					case "UnderlyingToolOwnerOccurrence":
						this.underlyingToolOwnerOccurrence = (int) Utils.DeserializeProperty(entry, typeof(int), this.underlyingToolOwnerOccurrence);
						break;

					case "UnderlyingToolOwnerKey":
						this.underlyingToolOwnerKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.underlyingToolOwnerKey);
						break;

					case "WasReplacedDuringMerge":
						this.wasReplacedDuringMerge = (bool) Utils.DeserializeProperty(entry, typeof(bool), this.wasReplacedDuringMerge);
						break;

					// Default to -1 so a bad entry still reads as "no cached owner index", the
					// same value as the field initializer.
					case "CachedOwnerIndex":
						this.cachedOwnerIndex = (int)Utils.DeserializeProperty(entry, typeof(int), -1);
						break;

					case "CachedOwnerOccurrence":
						this.cachedOwnerOccurrence = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
						break;

					case "IsClonedTool":
						this.isClonedTool = (bool)Utils.DeserializeProperty(entry, typeof(bool), false);
						break;

					case "IsStockItem":
						this.isStockItem = (bool)Utils.DeserializeProperty(entry, typeof(bool), false);
						break;

					// Images
					//
					case "RibbonCustomizedSmallImage":
						this.ribbonCustomizedSmallImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "RibbonCustomizedLargeImage":
						this.ribbonCustomizedLargeImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "RibbonCustomizedStockSmallImage":
						this.ribbonCustomizedStockSmallImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
					case "RibbonCustomizedStockLargeImage":
						this.ribbonCustomizedStockLargeImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;

					case "RibbonCustomizedPreferredSize":
						this.ribbonCustomizedPreferredSize =
							(RibbonToolSize)Utils.DeserializeProperty(entry, typeof(RibbonToolSize), RibbonToolSize.Default);
						break;

					case "RibbonCustomizedMinimumSize":
						this.ribbonCustomizedMinimumSize =
							(RibbonToolSize)Utils.DeserializeProperty(entry, typeof(RibbonToolSize), RibbonToolSize.Default);
						break;

					case "RibbonCustomizedVisibility":
						this.ribbonCustomizedVisibility =
							(DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), DefaultableBoolean.Default);
						break;
				}
			}
		}
        
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <remarks>
		/// <p class="body">Internal method.</p>
		/// <p class="body">Note: as an added performance improvement, this method will only serialize properties
		/// that do not contain their default value.</p>
		/// </remarks>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(
				SerializationInfo info,
				StreamingContext context)
		{
			// If we have any instance properties, then serialize them.
			//
			if ( this.ShouldSerializeInstanceProps() )
				Utils.SerializeProperty(info, "InstanceProps", this.instanceProps);

            // The key is written on every save, while the other settings are written only when
            // they differ from their defaults, so a restore always has the key.
            Utils.SerializeProperty(info, "Key", this.Key);

			// If we have any shared properties, then serialize them.
			//
			if ( this.ShouldSerializeSharedProps() )
				Utils.SerializeProperty(info, "SharedProps", this.sharedProps);

            this.SerializeTag(info);

			
			// If we have any customizer, then serialize them.
			//
			if ( this.ShouldSerializeCustomizedCaption(false) )
				Utils.SerializeProperty(info, "CustomizedCaption", this.CustomizedCaption);
			
			if (this.ShouldSerializeCustomizedDisplayStyle(false))
				Utils.SerializeProperty(info, "CustomizedDisplayStyle", this.CustomizedDisplayStyle);
			
			if (this.ShouldSerializeCustomizedIsFirstInGroup(false))
				Utils.SerializeProperty(info, "CustomizedIsFirstInGroup", this.CustomizedIsFirstInGroup);
			
			if (this.ShouldSerializeCustomizedRecentlyUsed(false))
				Utils.SerializeProperty(info, "CustomizedRecentlyUsed", this.CustomizedRecentlyUsed);
			
			if (this.ShouldSerializeCustomizedVisible(false))
				Utils.SerializeProperty(info, "CustomizedVisible", this.CustomizedVisible);

			// save the underlying tool props
			if ( null != this.underlyingToolTypeID )
			{
				Utils.SerializeProperty(info, "UnderlyingToolTypeID", this.underlyingToolTypeID.ToString() );

				// only serialize it if true for
				// backwards compatibility
				if ( this.underlyingToolOwnerType == ToolOwnerType.PopupMenu )
					Utils.SerializeProperty(info, "UnderlyingToolOwnerIsMenu", true );
			
				Utils.SerializeProperty(info, "UnderlyingToolOwnerOccurrence", this.underlyingToolOwnerOccurrence );

				Utils.SerializeProperty(info, "UnderlyingToolOwnerType", this.underlyingToolOwnerType );
			}

			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( this.underlyingToolOwnerKey ) )
				Utils.SerializeProperty(info, "UnderlyingToolOwnerKey", this.underlyingToolOwnerKey );

			if ( this.wasReplacedDuringMerge )
				Utils.SerializeProperty(info, "WasReplacedDuringMerge", this.wasReplacedDuringMerge );

			if ( this.ShouldSerializeCustomizedImage( false ) )
				Utils.SerializeProperty( info, "CustomizedImage", this.CustomizedImage );

			// The cached owner info is only serialized when the context contains the boolean value 'true'
			bool isComposite = context.Context is Boolean ? (bool)context.Context : false;

			if (isComposite)
			{
				// Only real values are written: an index of 0 or more and an occurrence above 0.
				// The defaults -1 and 0 are restored by the field initializers.
				if (this.cachedOwnerIndex >= 0)
					Utils.SerializeProperty(info, "CachedOwnerIndex", this.cachedOwnerIndex);

				if (this.cachedOwnerOccurrence > 0)
					Utils.SerializeProperty(info, "CachedOwnerOccurrence", this.cachedOwnerOccurrence);
			}

			// The clone flag is saved so that clone tools can be recognized and left out when the
			// tools are saved.
			if ( this.isClonedTool )
				Utils.SerializeProperty( info, "IsClonedTool", true );

			if ( this.isStockItem )
				Utils.SerializeProperty( info, "IsStockItem", this.isStockItem );

			// Images
			if (this.ShouldSerializeRibbonCustomizedSmallImage())
				Utils.SerializeObjectProperty(info, "RibbonCustomizedSmallImage", this.RibbonCustomizedSmallImage);
			if (this.ShouldSerializeRibbonCustomizedLargeImage())
				Utils.SerializeObjectProperty(info, "RibbonCustomizedLargeImage", this.RibbonCustomizedLargeImage);
			if (this.ShouldSerializeRibbonCustomizedStockSmallImage())
				Utils.SerializeObjectProperty(info, "RibbonCustomizedStockSmallImage", this.RibbonCustomizedStockSmallImage);
			if (this.ShouldSerializeRibbonCustomizedStockLargeImage())
				Utils.SerializeObjectProperty(info, "RibbonCustomizedStockLargeImage", this.RibbonCustomizedStockLargeImage);

			if (this.ShouldSerializeRibbonCustomizedPreferredSize())
				Utils.SerializeProperty(info, "RibbonCustomizedPreferredSize", this.ribbonCustomizedPreferredSize);
			if (this.ShouldSerializeRibbonCustomizedMinimumSize())
				Utils.SerializeProperty(info, "RibbonCustomizedMinimumSize", this.ribbonCustomizedMinimumSize);
			if (this.ShouldSerializeRibbonCustomizedVisibility())
				Utils.SerializeProperty(info, "RibbonCustomizedVisibility", this.ribbonCustomizedVisibility);
		}
		#endregion

		#region KeyTip Support

		#region	IKeyTipProvider Members

		bool IKeyTipProvider.Activate()
		{
			// A hidden tool refuses activation before any focus change, so its key tip does
			// nothing.
			if (this.VisibleResolved == false)
				return false;

			// We only want to capture focus when the item is actually on the ribbon
			if (this.OwnerIsRibbonGroup)
				this.OwningRibbonGroup.Ribbon.SetNestedItemWithFocus( new RibbonItem(RibbonItemType.RibbonTool, this), this.BringIntoViewOnKeyTipActivate );

			// Select the item on the QAT, if necessary
			QuickAccessToolbar qat = this.OwningToolbarInternal as QuickAccessToolbar;
			if (qat != null)
				qat.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.QatTool, this), this.BringIntoViewOnKeyTipActivate);

			// We need to do the same for tool bar tabs
			RibbonTabItemToolbar tabItemToolbar = this.OwningToolbarInternal as RibbonTabItemToolbar;
			if (tabItemToolbar != null)
				tabItemToolbar.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItemToolbarTool, this), this.BringIntoViewOnKeyTipActivate);

			// The focus is moved first, then the tool's own key tip action runs.
			return this.OnKeyTipActivate();
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get
			{
				// Root tools have no on-screen element, so they use a fixed alignment, and
				// Location returns Point.Empty for them.
				if (this.IsRootTool)
					return ContentAlignment.TopLeft;

				if (this.IsOnQat)
					return ContentAlignment.TopCenter;

				Point	unusedLocation;
				ContentAlignment alignment;

            // Only the alignment output is used here; Location uses only the point output of the
            // same call.
            this.GetKeyTipLocationInfo(out unusedLocation, out alignment);

				return alignment;
			}
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get
			{
				// There are no captions on QAT items
				//
				if (this.IsOnQat)
					return null;

				return this.CaptionResolved;
			}
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return this.DeactivateParentContainersOnKeyTipActivate; }
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			if (provider == null)
				return false;

			if (this == provider)
				return true;

			// Tools of different types are never equal. For the same type, a clone matches the
			// tool it was cloned from, in either direction, so a clone and its source count as one
			// key tip target.
			if (this.GetType() != provider.GetType())
				return false;

			ToolBase tool = (ToolBase)provider;

			if (this.isClonedTool && this.ClonedFromTool == tool)
				return true;

			if (tool.isClonedTool && tool.ClonedFromTool == this)
				return true;

			return false;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
            return this.GetKeyTipContainer();
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return this.EnabledResolved; }
		}

		// It should be initially invisible if its position is off the screen (for BackStage pop up tools).
        bool IKeyTipProvider.IsVisible
        {
            get
            {
                UIElement element = this.UIElement;

                if ( element == null )
                    return false;

                // A back stage tool can be scrolled outside its parent, so it counts as visible
                // only while its bounds, shifted by the parent's display rectangle location,
                // intersect the parent's client area.
                if ( this.ToolBeingDisplayed.IsOnBackStage )
                {
                    Control control = element.Control;

                    if ( control == null )
                        return false;

                    Control parentControl = Utilities.GetParent( control );

                    if ( parentControl == null )
                        return false;

                    Rectangle visibleElementClientBounds = element.Rect;

                    // Offsetting by the display location turns scrolled coordinates into client
                    // coordinates. For example, an element at y=300 in a parent scrolled by -200
                    // is tested at y=100.
                    visibleElementClientBounds.Offset( parentControl.DisplayRectangle.Location );

                    return parentControl.ClientRectangle.IntersectsWith( visibleElementClientBounds );
                }

                return true;
            }
        }

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.KeyTipResolvedInternal; }
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				if (this.IsRootTool)
					return Point.Empty;

				UIElement uiElement = this.UIElement;

				if (uiElement == null)
					return Point.Empty;

				// Convert the element bounds to screen coordinates
				//
				Rectangle elementScreenRect = uiElement.Control.RectangleToScreen(uiElement.Rect);

				// Items on the QAT are centered on the element
				//
				if (this.IsOnQat)
					return new Point((elementScreenRect.Left + elementScreenRect.Right) / 2, elementScreenRect.Top + elementScreenRect.Height / 2);

				// Otherwise, handle the most common alignments
				//
				Point	unusedLocation;
				ContentAlignment alignment;

                this.GetKeyTipLocationInfo(out unusedLocation, out alignment);

				return unusedLocation;
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this).Caption); }
		}

		Control IKeyTipProvider.OwningControl
		{
			get
			{
				UIElement element = this.UIElement;

				return element != null
					? element.Control
					: null;
			}
		}
		#endregion

		#endregion

		#region Notification Badge Support

		#region INotificationBadgeSettingsOwner Members

		NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get
			{
				ToolPropsBase props = null;

				// A root tool reads badge settings from its shared props, and any other instance
				// reads them from its own instance props. When the chosen props have no badge
				// settings, null is returned.
				if (this.IsRootTool)
				{
					if (this.HasSharedProps && this.SharedProps.HasNotificationBadgeSettings)
						props = this.SharedProps;
				}
				else if (this.HasInstanceProps && this.InstanceProps.HasNotificationBadgeSettings)
					props = this.InstanceProps;

				return props != null
					? props.NotificationBadgeSettings
					: null;
			}
		}

		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get
			{
				// A navigation menu defers to its 2010 application menu as the parent. Any other
				// owner is used only if it implements the owner interface; otherwise the parent is
				// null.
				NavigationMenu navigationMenu = this.Owner as NavigationMenu;

				if (navigationMenu != null)
					return navigationMenu.ApplicationMenu2010;

				return this.Owner as INotificationBadgeSettingsOwner;
			}
		}

		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get
			{
				// This must pick the same props as the NotificationBadgeSettings getter above, or
				// the two would disagree.
				if (!this.IsRootTool)
					return this.HasInstanceProps && this.InstanceProps.HasNotificationBadgeSettings;

				return this.HasSharedProps && this.SharedProps.HasNotificationBadgeSettings;
			}
		}

		#endregion

		#region INotificationBadgeProvider Members

		Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
		{
			return this.NotificationBadgeBounds();
		}

		INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
		{
			get { return this; }
		}

		string INotificationBadgeProvider.NotificationBadgeText
		{
			get
			{
				string sharedText = string.Empty;
				string instanceText = string.Empty;

				if (this.HasSharedProps)
					sharedText = this.sharedProps.NotificationBadgeText;

				if (this.HasInstanceProps)
					instanceText = this.instanceProps.NotificationBadgeText;

				// The instance text takes precedence over the shared text
				if (!string.IsNullOrEmpty(instanceText))
					return instanceText;

				return sharedText;
			}
		}

		NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
		{
			get
			{
				// Placeholder tools never show a badge, so no resolved settings object is created
				// for them.
				if (this is NewToolPlaceHolderTool)
					return null;

				// The resolved settings are created on first use and then reused for the life of
				// this tool.
				if (this.notificationSettingsResolved == null)
					this.notificationSettingsResolved = new ToolNotificationBadgeSettingsResolved(this);

				return this.notificationSettingsResolved;
			}
		}

		#endregion

		#endregion //Notification Badge Support

		#region OnAddedToCollection
        /// <summary>
		/// Called when the Control is added to a KeyedSubObjectsCollectionBase
		/// </summary>
		/// <param name="collection">The collection to which the member was added</param>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			ToolsCollectionBase tc = collection as ToolsCollectionBase;

			if ( null == tc )
				return;

			// Root tools added to the context menu tools of the quick access toolbar are ignored.
			//
			if ( tc.Owner is QuickAccessToolbar && ( ( QuickAccessToolbar )tc.Owner ).ContextMenuTools == tc && this.IsRootTool )
				return;

			// Only these owner kinds register the tool and set its parent collection. In any other
			// collection the tool keeps its earlier parent collection.
			if ( tc.OwnerIsToolbarsManager || 
				 tc.OwnerIsPopupMenu ||
				 tc.OwnerIsToolbar ||
				 tc.Owner is RibbonGroup || tc.Owner is ApplicationMenuAreaBase )
			{
				base.OnAddedToCollection( collection );

				// set the parent collection
				this.parentCollection = tc;
			}
		}
		#endregion //OnAddedToCollection

		#region OnDispose

		/// <summary>
		/// Called when the KeyedDisposablableObject is Disposed
		/// </summary>
		protected override	void OnDispose()
		{
			// The underlying tool is unhooked first, while the shared and instance props it may
			// use are still in place.
			this.UnhookUnderlyingTool();

			if ( null != this.sharedProps )
			{
				// Only a root tool owns its shared props, so only a root tool disposes them.
				//
				if ( this.IsRootTool )
					( (Infragistics.Shared.DisposableObject)sharedProps ).Dispose( );

				// The handler is detached even for a non-root tool, which shares the props without
				// disposing them, so the shared props hold no reference back to this tool.
				this.sharedProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.sharedProps = null;
			}

			if ( null != this.instanceProps )
			{
				// The handler is detached before the props are disposed, so disposal cannot call
				// back into this tool.
				this.instanceProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				
				( (Infragistics.Shared.DisposableObject)this.instanceProps ).Dispose();

				this.instanceProps = null;
			}

			this.clonedFromTool = null;
			this.attachedParentTool = null;
			this.parentCollection = null;

			// We must not keep a reference to the tools collection because it contains references to the toolbars manager which 
			// keeps clones and spare clones alive.
			this.unCustomizedParentCollection = null;

			base.OnDispose();
		}
		#endregion //OnDispose

		#region ToString
        /// <summary>
        /// Creates a string representation of the this member
        /// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder		sb;
			string				key;

			sb = new StringBuilder();

			key = this.Key;

			if (key != null && key.Length > 0)
			{
				sb.Append					("[");
				sb.Append					(this.Key);
				sb.Append					("] - ");
			}
			sb.Append						(this.GetType().Name);
			
			return							sb.ToString();
		}
		#endregion //ToString

		#region OnRemovedFromCollection
        /// <summary>
		/// Called when the Control is removed from a KeyedSubObjectsCollectionBase
		/// </summary>
		/// <param name="collection">The collection from which the member was removed</param>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			// call the base class
			base.OnRemovedFromCollection(collection);

			// Run the below code only for popup tools.
			//
			// ------------------------------------------------------------------------------------
			PopupToolBase popup = this as PopupToolBase;
			if ( null != popup )
			{
				// Remove the tools that are removed from the tool collection
				// from the ActiveContent list of the back stage.
				//
				// ----------------------------------------------------------------------------------
				bool removedFromActiveContent = false;
				ToolsCollection toolsCollection = collection as ToolsCollection;
				
				if ( null != toolsCollection )
				{
					UltraToolbarsManager tm = toolsCollection.ToolbarsManager;
					Ribbon ribbon = null != tm && tm.HasRibbon	? tm.Ribbon	: null;

					// A tool is removed from the back stage's active content list only when the
					// manager has a ribbon with a 2010 application menu.
					if ( null != ribbon && null != toolsCollection && toolsCollection.ToolbarsManager.Ribbon.HasApplicationMenu2010 )
					{
						ApplicationMenu2010 backstage = toolsCollection.ToolbarsManager.Ribbon.ApplicationMenu2010;

						if ( popup.IsOnBackStage )
							removedFromActiveContent = backstage.BackStageManager.RemovePopupToolFromActiveContentList( popup );
						else if ( popup.IsRootTool )
						{
							// Try to remove all the tool instances if they can be found on
							// the active content list.
							//
							for ( int i = 0; i < popup.SharedProps.ToolInstances.Count; i++ )
							{
								// The cast result is not checked for null here.
								PopupToolBase tool = popup.SharedProps.ToolInstances[i] as PopupToolBase;
								if ( tool.IsOnBackStage && backstage.BackStageManager.RemovePopupToolFromActiveContentList( tool ) )
									removedFromActiveContent = true;
							}

							// If any tools were removed from the active content lists, then
							// make sure the ui elements are dirty.
							//
							if ( removedFromActiveContent && backstage.IsOpen )
								backstage.DirtyUIElement( );
						}
					}
				}
				// ----------------------------------------------------------------------------------
			}
			// ------------------------------------------------------------------------------------

			// set the parent collection
			if ( collection == this.parentCollection )
			{
				// The uncustomized position is cached before the parent collection is cleared,
				// while the collection can still be queried.
				if ( null != this.parentCollection && null != this.parentCollection.UnCustomizedTools &&
					this.parentCollection.UnCustomizedTools.Contains( this ) )
				{
					this.CacheUnCustomizedInfo( this.parentCollection );
				}

				this.parentCollection = null;
			}
		}
		#endregion //OnRemovedFromCollection

		#region Public Properties

		#region AccessibilityObject

		/// <summary>
		/// Returns the instance of <seealso cref="System.Windows.Forms.AccessibleObject"/> associated with the current tool.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// If we don't have one yet then we create one
				if ( this.accessibleObject == null )
				{
					// A manager's own factory is preferred. The object is created once and kept,
					// so a manager attached later does not replace it.
					if ( this.ToolbarsManager != null )
						accessibleObject = this.ToolbarsManager.CreateAccessibilityInstance( this );
					else
						accessibleObject = this.CreateAccessibilityInstance();
				}

				return accessibleObject;
			}
		}

		#endregion AccessibilityObject

		#region AccessibleRoleResolved

		/// <summary>
		/// Returns the resolved AccessibleRole.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleRole AccessibleRoleResolved
		{
			get
			{
				// Use the UnderlyingTool's settings when on a MenuTool or PopupMenu instance
				//
				ToolBase underlyingTool = this.UnderlyingTool;

				// A tool with an underlying tool always takes its role from that tool: the shared
				// role if one was set, otherwise that tool's default. Its own default is used only
				// when there is no underlying tool.
				if ( underlyingTool != null )
				{
					if ( underlyingTool.sharedProps != null && underlyingTool.sharedProps.ShouldSerializeAccessibleRole( ) )
						return underlyingTool.sharedProps.AccessibleRole;

					return underlyingTool.DefaultAccessibleRole;
				}

				return this.DefaultAccessibleRole;
			}
		}

		#endregion AccessibleRoleResolved

		#region AllowMultipleInstancesResolved

        /// <summary>
		/// Resolved multiple instance flag
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowMultipleInstancesResolved
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				// It's quite possible for the underlying tool to be null.
				// 
				return null != underlyingTool && underlyingTool.SharedProps.AllowMultipleInstances;
			}
		}
		#endregion //AllowMultipleInstancesResolved

		#region AttachedParentTool

        /// <summary>
		/// (read only) Returns the tool that this tool is attached to if any.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> For internal use only.</para>
		/// </remarks>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolBase AttachedParentTool
		{
			get { return this.attachedParentTool; }
		}
		#endregion //AttachedParentTool
		#endregion //Public Properties
	}
}
