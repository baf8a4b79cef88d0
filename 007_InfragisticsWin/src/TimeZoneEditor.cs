using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using System.ComponentModel;

namespace Infragistics.Win
{
    /// <summary>
    /// Editor that displays a drop down list of time zones.
    /// </summary>
    public class TimeZoneEditor : EditorWithCombo, IEmbeddableTextBoxListener, ICloneable
    {
        #region Declarations
        private ArrayList timeZoneList;
		
        private ValueList internalValueList = null;

		// the valuelist is only re-populated when this flag is set
		private bool repopulateValueList = true;

		// Cached width of the longest item
		//
		private int longestItemWidth = -1;

        #endregion Declarations

        #region Constructor
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TimeZoneEditor( ) : base( )
        {
            this.Initialize();
        }
        /// <summary>
        /// Constructor.
        /// </summary>
		public TimeZoneEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
        {
            this.Initialize();
		}
        #endregion Constructor

        #region OnDispose
        /// <summary>
        /// Called when [dispose].
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        }
        #endregion OnDispose

        #region GetTimeZoneList
        /// <summary>
        /// Gets the time zone list.
        /// </summary>
        internal ArrayList GetTimeZoneList()
        {
            if (timeZoneList == null )
                timeZoneList = Utilities.GetTimeZones();

            return timeZoneList;
        }
        #endregion GetTimeZoneList

        #region PopulateValueListWithTimeZones

		internal void PopulateValueListWithTimeZones(  )
		{
			if ( !this.repopulateValueList )
				return;

			// The flag is cleared first so the InternalValueList getter below, which repopulates
			// on first creation, does not start a second population.
			this.repopulateValueList = false;
			
			ArrayList timeZoneList = this.GetTimeZoneList();

			// When the item count already matches, the items are assumed current and only the
			// contents version is bumped, so a refresh with the same number of zones keeps the old
			// items.
			if (this.InternalValueList.ValueListItems.Count == timeZoneList.Count )
			{
				// force the valuelist to sync with its items by
				// calling BumpContentsVersion
				this.InternalValueList.BumpContentsVersion( );
				return;
			}

			this.InternalValueList.ValueListItems.Clear();

			foreach ( TimeZoneInfo timeZone in timeZoneList )
				this.InternalValueList.ValueListItems.Add( timeZone );

			// sync the valuelist's listitems collection
			this.InternalValueList.BumpContentsVersion( );
		}
		#endregion PopulateValueListWithTimeZones

		#region LongestItemWidth
		// Width of the longest item in the drop down list.
		//
		private int LongestItemWidth
		{
			get
			{
				// The width is measured once and cached; -1 means not yet measured. Changing the
				// list does not reset it.
				if ( this.longestItemWidth >= 0 )
					return this.longestItemWidth;

				Control control = this.InternalValueList.Owner.Control;

				// if there is no control bail out
				if ( null == control )
					return -1;

				Graphics dc = DrawUtility.GetCachedGraphics(this.InternalValueList.Owner.Control);
				int thisHeight = 0;

				// walk all the items and measure a string
				foreach( ValueListItem item in this.InternalValueList.ValueListItems )
				{
					int thisWidth = 0;

					thisHeight = 0;

					Size itemSize = Size.Empty;
					string str = item.DisplayString;

					AppearanceData appearanceData = item.Appearance.Data;

					this.InternalValueList.Owner.ResolveValueListAppearance(ref appearanceData, AppearancePropFlags.FontData);

					Font tempFont = null;
					Font fontToUse = this.InternalValueList.Owner.Control.Font;

					if (appearanceData.HasFontData)
					{
						tempFont = appearanceData.CreateFont( fontToUse );

						if ( tempFont != null )
							fontToUse = tempFont;
					}     

					SizeF sz = DrawUtility.MeasureString( dc, str, fontToUse, DrawUtility.GetGdiDrawStringFlags( (IValueListOwner)this ) );

					// Each item gets 5 extra pixels past its rounded-up text width; for example,
					// text 120.3 wide gives 126.
					itemSize.Width  = (int)Math.Ceiling( sz.Width  ) + 5;
					itemSize.Height = (int)Math.Ceiling( sz.Height );        	

					thisWidth += itemSize.Width;
					thisHeight = Math.Max( thisHeight, itemSize.Height );

					// A font created from item appearance is disposed after measuring, while the
					// control font is never disposed.
					if ( null != tempFont )
						tempFont.Dispose();

					this.longestItemWidth = Math.Max( thisWidth, this.longestItemWidth );
				}

				DrawUtility.ReleaseCachedGraphics( dc );

				// add room for the scrollbar when not all items fit in the drop down
				if ( null != this.InternalValueList &&
					this.InternalValueList.ValueListItems.Count > this.InternalValueList.MaxDropDownItems )
				{
					IValueListOwner owner = this.InternalValueList.Owner;

					if ( null != owner )
					{
						IUltraControl ultraControl = owner.UltraControl;
						ScrollBarLook scrollBarLook = owner.ScrollBarLook;
						this.longestItemWidth += ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, ultraControl.ComponentRole );
					}
					else
						this.longestItemWidth += SystemInformation.VerticalScrollBarWidth;
				}

				return this.longestItemWidth;
			}
		}
		#endregion LongestItemWidth

        #region Initialize
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        internal void Initialize()
        {
            // Any failure during setup is swallowed, so construction never throws and the editor
            // may be left partly configured.
            try
            {
                this.EditorSharedObjectName = "TimeZoneEditor";
                this.HasMRUList = false;
                    
                // Set up the value list.
                this.InternalValueList.MaxDropDownItems = 15;

                this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                this.InternalValueList.DrawMode = this.DrawMode;
                
				// -1 means the width of the longest item is used
				this.InternalValueList.DropDownListWidth = -1; 

                this.InternalValueList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                this.InternalValueList.DropDownListAlignment = DropDownListAlignment.Left;

                // Set the MRUListProvider
                this.InternalValueList.MRUListProvider = this;
            }
            catch
            {}
        }
        #endregion Initialize

        #region Overrides
        #region DoDropDown
        /// <summary>
        /// Do the drop down.
        /// </summary>
        protected override bool DoDropDown()
        {
			this.ValueList.Activate(this);

			// re-populate the valuelist if a refresh was requested
			this.PopulateValueListWithTimeZones();

			//	Bail out if we do not have an element in which to show the list
			//
			if ( null == ElementBeingEdited )
				return false;

            // resolve the width
            this.InternalValueList.DropDownListWidth = this.DropDownListWidthResolved;

            int dropDownListAdditionalWidth = ElementBeingEdited.Owner.GetDropDownListAdditionalWidth ( ElementBeingEdited.OwnerContext);
            dropDownListAdditionalWidth += ElementBeingEdited.Rect.Width;

            this.InternalValueList.DropDown.Parent = ElementBeingEdited.Owner.GetControl ( ElementBeingEdited.OwnerContext );

            // The list is never narrower than the edited element's width plus the owner's extra
            // width.
            this.InternalValueList.DropDownListWidth = Math.Max(this.InternalValueList.DropDownListWidth, dropDownListAdditionalWidth);

			IValueListOwner valueListOwner = this;
			    
			if ( valueListOwner != null)
			{
				AppearanceData data = new AppearanceData();

				valueListOwner.ResolveValueListAppearance(ref data, AppearancePropFlags.FontData);

				// Font data from the resolved appearance wins; otherwise the drop down takes the
				// editing control's font.
				if (data.HasFontData)
				{
					Font font = data.CreateFont( this.InternalValueList.DropDown.Font);

					if ( null != font )
						this.InternalValueList.DropDown.Font = font;
				}
				else
				{
					// use the font of the control that requested this editor
					System.Windows.Forms.Control baseControl = ElementBeingEdited.Owner.GetControl(ElementBeingEdited.OwnerContext);

					if (null != baseControl)
						this.InternalValueList.DropDown.Font = baseControl.Font;
				}           
			}
            return base.DoDropDown ();
        }
        #endregion DoDropDown

		#region InternalResolveValueListAppearance

		/// <summary>
		/// Resolves the appearance of the value list from the owner of the element being edited and the defaults.
		/// </summary>
		/// <param name="appData">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties to resolve.</param>
		protected internal override void InternalResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps)
		{
			if (null != this.ElementBeingEdited)
			{
				this.ElementBeingEdited.Owner.ResolveAppearance ( this.ElementBeingEdited.OwnerContext, ref appData, ref requestedProps );

				this.ResolveRemainingDefaults ( ref appData, requestedProps );
				return;
			}

			// If there is no ElementBeingEdited we want to set the defaults
			this.ResolveRemainingDefaults ( ref appData, requestedProps );
 	
		}
		#endregion InternalResolveValueListAppearance

		#endregion Overrides

		#region Properties
		#region InternalValueList

		/// <summary>
		/// Returns the value list that holds the time zones.
		/// </summary>
		[Browsable ( false ), EditorBrowsable ( EditorBrowsableState.Never ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public override Infragistics.Win.ValueList InternalValueList
		{
			get
			{
				if ( null == this.internalValueList )
				{
					this.internalValueList = new ValueList();
					IValueList temp = this.internalValueList;
					// Activating before populating is required because population reads the value
					// list items and owner.
					temp.Activate( this );

					this.PopulateValueListWithTimeZones();
				}
				return this.internalValueList;
			}
		}
		#endregion InternalValueList

		#region ValueList
		/// <summary>
		/// Returns the value list that holds the time zones.
		/// </summary>
		public override Infragistics.Win.IValueList ValueList
		{
			get
			{
				return this.InternalValueList;
			}
		}
		#endregion ValueList

		#region DropDownListWidthResolved
        // Used instead of InternalValueList.DropDownListWidth, where
        // -1 means use the width of the longest item
        internal int DropDownListWidthResolved
        {
            get
            {
				if ( this.InternalValueList.DropDownListWidth == -1 )
					return this.LongestItemWidth;

				return this.InternalValueList.DropDownListWidth;
			}
        }
		#endregion DropDownListWidthResolved
		#endregion Properties

		#region Methods

		#region FindByStandardName

		/// <summary>
        /// Returns a TimeZoneInfo for the specified standard time zone name.
        /// </summary>
        /// <param name="standardName">The key nameof the standard time zone name.</param>
        /// <returns>TimeZoneInfo object as defined by the name; null if no TimeZoneInfo is found.</returns>
        public TimeZoneInfo FindByStandardName(string standardName)
        {
            return this.FindByStandardName(standardName, false);
        }

        /// <summary>
        /// Returns a TimeZoneInfo for the specified standard time zone name.
        /// </summary>
        /// <param name="standardName">The key nameof the standard time zone name.</param>
        /// <param name="throwException">if set to <c>true</c> [throw exception].</param>
        /// <returns>TimeZoneInfo object as defined by the name; null if no TimeZoneInfo is found.</returns>
        /// <exception cref="System.ArgumentException">Thrown when no TimeZoneInfo is found for the specified standard time zone name.</exception>
        public TimeZoneInfo FindByStandardName(string standardName, bool throwException)
        {
            return TimeZoneInfo.TimeZoneInfoList.FromStandardName(standardName, throwException);
        }
		#endregion FindByStandardName

		#region RefreshList

		/// <summary>
		/// Repopulates the list of time zones.
		/// </summary>
		public void RefreshList()
		{
			this.repopulateValueList = true;
			this.PopulateValueListWithTimeZones();
		}

		#endregion // RefreshList
		#region GetValueList

		/// <summary>
		/// Returns the value list used by the editor.
		/// </summary>
		/// <param name="element">The element being edited.</param>
		/// <returns>The value list of the editor.</returns>
		protected internal override IValueList GetValueList(EmbeddableUIElementBase element)
		{
			return this.ValueList;
		}
		#endregion GetValueList

		#region CanEditType

		/// <summary>
		/// Returns a boolean indicating if the editor can edit the specified type
		/// </summary>
		/// <param name="type">The type of the value to edit</param>
		/// <returns>A boolean indicating if this editor can edit the passed in type</returns>
        public override bool CanEditType(Type type)
		{
			// PropertyGrid Support
			if (this.DataFilter != null)
				return true;

			// Only object and string values are accepted unless a data filter is set, in which
			// case every type is accepted.
			return type == typeof(Object) || type == typeof(string);
		}
		#endregion CanEditType

		#region CanRenderType

		/// <summary>
		/// Returns a boolean indicating if the editor can render the specified type
		/// </summary>
		/// <param name="type">The type of the value to render</param>
		/// <returns>A boolean indicating if this editor can render the passed in type</returns>
		public override bool CanRenderType(Type type)
		{
			// PropertyGrid Support
			if (this.DataFilter != null)
				return true;

			return type == typeof(Object) || type == typeof(string);
		}
		#endregion CanRenderType

		#region ICloneable.Clone

		object ICloneable.Clone()
		{
			TimeZoneEditor c = new TimeZoneEditor();
			c.InitializeFrom(this);

			return c;
		}

		#endregion ICloneable.Clone

		#region InitializeFrom

		/// <summary>
		///  Initializes this instance from another instance.
		/// </summary>
		/// <param name="source">The source object.</param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			TimeZoneEditor other = source as TimeZoneEditor;
			if (other != null)
			{
				// The clone shares the same value list instance as its source rather than copying
				// it, so changes made through one editor are visible in the other.
				this.internalValueList = other.internalValueList;
			}
		}

		#endregion InitializeFrom

		#region Clone

		/// <summary>
		/// Creates and returns a copy of this object.
		/// </summary>
		/// <param name="defaultOwner">The owner to use in the cloned object.</param>
		/// <returns>A copy of this TimeZoneEditor</returns>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			TimeZoneEditor c = new TimeZoneEditor(defaultOwner);
			c.InitializeFrom(this);

			return c;
		}

		#endregion Clone

		#endregion Methods
	}
}
