namespace Infragistics.Win.Misc.CommonControls
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Win.Misc;
    using System.Windows.Forms;
    using System.Text;
    using Infragistics.Win.UltraWinScrollBar;


    #endregion // Using Directives

    /// <summary>
    /// Summary description for AutoScrollContainerPanel.
    /// </summary>
    public abstract class AutoScrollContainerPanel : IGPanel
    {
        #region Member Variables

        /// <summary>
        /// Only true while InternalSetAutoScrollMinSize runs, letting that base setter pass the
        /// AutoScroll check when the owner has multiple scroll regions.
        /// </summary>
        bool                        allowSetAutoScroll;
        bool						dirtyOnNextScrollMessage;
        ScrollBarInfo               horizontalScrollbarInfo;
        bool                        initializingDesigner;
        IAutoScrollControl          owner;
        ScrollBarInfo               verticalScrollbarInfo;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Abstract base for one scrolling region of an IAutoScrollControl; most public setters
        /// either forward to the owner's control or throw, and owner code changes layout through
        /// the Internal* methods, which write to the base members directly.
        /// </summary>
        internal AutoScrollContainerPanel( IAutoScrollControl owner )
        {
            this.owner = owner;

            // Zero margin so the panel adds no spacing when the owner lays it out.
            base.Margin = new Padding( 0 );

            // Optimizations
            // What's the point of having ImeMode be Disable. It ends up in the control to be passed
            // to the native api's as having IME mode disabled. Keep it as to be inherits. 
            // 
            base.ImeMode = ImeMode.Inherit;
        }
	
		#endregion // Constructor
	
	

        #region AllowDrop

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set 
			{
				// While the designer initializes, the value is stored on this panel instead of
				// being forwarded or rejected.
				if ( this.InitializingDesigner )
				{
					base.AllowDrop = value;
					return;
				}

				// With several scroll regions no single panel may speak for the whole control, so
				// the change is refused; with one region it goes to the owner's control.
				if ( this.Owner.HasMultipleScrollRegions )
					throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyAllowDrop", this.ExceptionClassName ) );

				this.Owner.Control.AllowDrop = value;
			}
		}

		#endregion // AllowDrop

        #region AutoScroll

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool AutoScroll
        {
            get { return base.AutoScroll; }
            set
            {
                // With a single scroll region, AutoScroll is owned by the owner, so the panel's
                // own base value is left alone.
                if (!this.Owner.HasMultipleScrollRegions)
                {
                    this.Owner.AutoScroll = value;
                    return;
                }

                // Reached with multiple regions; only allowed while allowSetAutoScroll is raised,
                // which happens inside InternalSetAutoScrollMinSize.
                if (false == this.allowSetAutoScroll)
                    throw new System.InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoScroll", this.ExceptionClassName));

                base.AutoScroll = value;
			}
		}

		#endregion // AutoScroll

        #region AutoSize

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool AutoSize
		{
			get { return base.AutoSize; }
			set 
			{
				if ( this.Owner.HasMultipleScrollRegions )
					throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoSize", this.ExceptionClassName ) );

				this.Owner.Control.AutoSize = value;
			}
		}

		#endregion // AutoSize

        #region AutoSizeMode

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override AutoSizeMode AutoSizeMode
		{
			get { return base.AutoSizeMode; }
			set 
			{ 
				if ( this.Owner.HasMultipleScrollRegions )
					throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoSizeMode", this.ExceptionClassName ) );

				this.Owner.AutoSizeMode = value;
			}
		}

		#endregion // AutoSizeMode

        #region BackColor

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception since this property is stored in the UIElement of the control.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override Color BackColor
		{
			// Reads the owner's color; only InternalSetBackColor can change the panel's own
			// BackColor.
			get { return this.Owner.Control.BackColor; }
			set { throw new InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyBackColor", this.ExceptionClassName ) ); }
		}

		#endregion // BackColor

        #region BackgroundImage

        /// <summary>
        /// This property is always hidden since it just duplicates the functionality on the underlying control.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}

			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion // BackgroundImage

        #region BackgroundImageLayout

        /// <summary>
        /// This property is always hidden since it just duplicates the functionality on the underlying control.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}

			set
			{
				base.BackgroundImageLayout = value;
			}
		}
		#endregion // BackgroundImageLayout

		#region ContextMenu

		/// <summary>
        /// This property is always hidden since it just duplicates the functionality on the underlying control.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			set { base.ContextMenu = value; }
		}

		#endregion // ContextMenu

		#region ContextMenuStrip

		/// <summary>
        /// This property is always hidden since it just duplicates the functionality on the underlying control.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		#endregion // ContextMenuStrip

		#region Cursor

		/// <summary>
        /// This property is always hidden since it just duplicates the functionality on the underlying control.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override System.Windows.Forms.Cursor Cursor
        {
            get { return base.Cursor; }
            set { base.Cursor = value; }
        }

		#endregion // Cursor

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resrouces used by the control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
			// Scroll bar infos are released only on explicit disposal; the fields are nulled so
			// the Get*ScrollbarInfo methods would build fresh ones if called later.
			if ( disposing )
			{
				if (null != this.horizontalScrollbarInfo)
				{
					this.horizontalScrollbarInfo.Dispose();
					this.horizontalScrollbarInfo = null;
				}

				if (null != this.verticalScrollbarInfo)
				{
					this.verticalScrollbarInfo.Dispose();
					this.verticalScrollbarInfo = null;
				}
			}

        	// Runs for both disposing and finalizing paths.
        	base.Dispose( disposing );
        }

		#endregion // Dispose

        #region GetPreferredSize

        /// <summary>
        /// Overridden. Returns the size of the underlying control.
        /// </summary>
        /// <param name="proposedSize">The proposed size to calculate the preferred size of.</param>
        /// <returns>Size of the underlying control.</returns>
		public override Size GetPreferredSize( Size proposedSize )
		{
			// Instead of returning system's preferred size just return the size of the underlying control.
			//
			return this.Size;
		}

		#endregion // GetPreferredSize

        #region MaximumSize

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override Size MaximumSize
		{
			// Always empty, so no size limit is ever reported or serialized.
			get { return Size.Empty; }
			set 
			{
				// Allow setting the Size.Empty as the maximum size even fi AllowSetSize is false,
				// because 9.7 versions didn't have the MaximumSize and MinimumSize properties and 
				// serialization code added MaximumSize as Size.Empty.
				// 
				if ( value.IsEmpty )
					return;

				// Any non-empty limit is rejected; only Size.Empty passes silently.
				throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyMaximumSize", this.ExceptionClassName ) ); 
			}
		}

		#endregion // MaximumSize

        #region MinimumSize

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override Size MinimumSize
		{
			get { return Size.Empty; }
			set 
			{ 
				// Allow setting the Size.Empty as the minimum size even fi AllowSetSize is false,
				// because 9.7 versions didn't have the MaximumSize and MinimumSize properties and 
				// serialization code added MinimumSize as Size.Empty.
				// 
				if ( value.IsEmpty )
					return;

				throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyMinimumSize", this.ExceptionClassName ) ); 
			}
		}

		#endregion // MinimumSize

        #region RightToLeft

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the
        /// derived classes. It will just return/set the value on the underlying control in case
        /// the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set 
			{
				if ( this.Owner.HasMultipleScrollRegions )
					throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyRightToLeft", this.ExceptionClassName ) ); 

				this.Owner.Control.RightToLeft = value;
			}
		}

		#endregion // RightToLeft

        #region SetClientSizeCore

        /// <summary>
        /// This method will throw an exception for the derived classes because we should
        /// not be changing the clientsize of the dummy control.
        /// </summary>
        /// <param name="x">The x dimension of the new client size.</param>
        /// <param name="y">The y dimension of the new client size.</param>
        [ SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "By design it should throw an exception if called.")]
        protected override void SetClientSizeCore(int x, int y)
        {
            // Client size is derived from the bounds set through InternalSetBounds, so direct
            // changes are rejected.
            throw new InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyClientSize", this.ExceptionClassName)); 
        }

        #endregion // SetClientSizeCore

        #region Methods

        #region GetHorizontalScrollbarInfo

        /// <summary>
        /// Returns null without full trust or before the handle exists, so callers must handle
        /// null; the info is created once, then re-initialized on every call while
        /// ShouldUpdateScrollInfo holds.
        /// </summary>
        internal ScrollBarInfo GetHorizontalScrollbarInfo()
		{
			if (!this.IsFullTrust)
				return null;

			if (!this.IsHandleCreated)
				return null;

            if (this.ShouldUpdateScrollInfo)
            {
                if (null == this.horizontalScrollbarInfo)
                {
                    // Attached to the owner's control rather than this panel, and the Scroll
                    // handler is hooked only here, once per instance.
                    this.horizontalScrollbarInfo = new AutoScrollBarInfo(this.Owner.Control, Orientation.Horizontal, null);
                    this.horizontalScrollbarInfo.Scroll += new ScrollEventHandler(this.OnHorizontalScroll);

                    // Look is copied only at creation; later changes arrive through
                    // OnScrollBarLookChanged.
                    if (this.Owner.HasScrollBarLook)
                        this.horizontalScrollbarInfo.ScrollBarLook = this.Owner.ScrollBarLook;
                }

                this.InitializeScrollInfo(false, this.horizontalScrollbarInfo);
            }

			return this.horizontalScrollbarInfo;
		}

		#endregion // GetHorizontalScrollbarInfo

        #region GetVerticalScrollbarInfo

        /// <summary>
        /// Same rules as GetHorizontalScrollbarInfo: null without full trust or handle, one
        /// instance reused and re-initialized each call.
        /// </summary>
        internal ScrollBarInfo GetVerticalScrollbarInfo()
		{
			if (!this.IsFullTrust)
				return null;

			if (!this.IsHandleCreated)
				return null;

            if (this.ShouldUpdateScrollInfo)
            {
                if (null == this.verticalScrollbarInfo)
                {
                    this.verticalScrollbarInfo = new AutoScrollBarInfo(this.Owner.Control, Orientation.Vertical, null);
                    this.verticalScrollbarInfo.Scroll += this.OnVerticalScroll;

                    if (this.Owner.HasScrollBarLook)
                        this.verticalScrollbarInfo.ScrollBarLook = this.Owner.ScrollBarLook;
                }

                this.InitializeScrollInfo(true, this.verticalScrollbarInfo);
            }

            return this.verticalScrollbarInfo;
		}

		#endregion // GetVerticalScrollbarInfo

        #region InitializeScrollInfo

        /// <summary>
        /// Hook for derived panels to fill range and position of the bar; vertical tells which bar
        /// is passed.
        /// </summary>
        internal virtual void InitializeScrollInfo( bool vertical, ScrollBarInfo scrollBarInfo )
        {
        }

		#endregion // InitializeScrollInfo

        #region InternalGetPreferredSize

        /// <summary>
        /// Gives owner code the base preferred size, which the GetPreferredSize override hides.
        /// </summary>
        internal Size InternalGetPreferredSize( Size proposedSize )
		{
			return base.GetPreferredSize( proposedSize );
		}

		#endregion // InternalGetPreferredSize

        #region InternalSetAutoScroll

        internal void InternalSetAutoScroll(bool autoScrollValue)
        {
            // Skipped when unchanged so the scroll position reset that setting false can trigger
            // does not happen needlessly.
            if (base.AutoScroll == autoScrollValue)
                return;

            // when setting the AutoScroll to false, if scrollable control have already created their own scroll bars,
            // then this will end up calling the Control.SetScrollState and basically reset the scroll position to 0
            //
            base.AutoScroll = autoScrollValue;
        }

		#endregion // InternalSetAutoScroll

        #region InternalSetAutoScrollMargin

        internal void InternalSetAutoScrollMargin(Size autoScrollMargin)
        {
            base.AutoScrollMargin = autoScrollMargin;
        }

		#endregion // InternalSetAutoScrollMargin

        #region InternalSetAutoScrollMinSize

        /// <summary>
        /// The base setter can turn AutoScroll on through the overridden AutoScroll property, which
        /// throws with multiple regions unless allowSetAutoScroll is raised; the finally restores
        /// the previous flag even if the setter throws.
        /// </summary>
        internal void InternalSetAutoScrollMinSize(Size autoScrollMinSize)
        {
            // No-op when equal, avoiding a needless relayout.
            if (this.AutoScrollMinSize == autoScrollMinSize)
                return;

            bool origValue = this.allowSetAutoScroll;

            try
            {
                this.allowSetAutoScroll = true;

                base.AutoScrollMinSize = autoScrollMinSize;
            }
            finally
            {
                this.allowSetAutoScroll = origValue;
            }
        }

		#endregion // InternalSetAutoScrollMinSize

        #region InternalSetAutoSize

        internal void InternalSetAutoSize( bool autoSize )
        {
            base.AutoSize = autoSize;
        }

		#endregion // InternalSetAutoSize

        #region InternalSetAutoSizeMode

        internal void InternalSetAutoSizeMode( AutoSizeMode autoSizeMode )
        {
            base.AutoSizeMode = autoSizeMode;
        }

		#endregion // InternalSetAutoSizeMode

        #region InternalSetBackColor

        internal void InternalSetBackColor( Color color )
        {
            base.BackColor = color;
        }

		#endregion // InternalSetBackColor

        #region InternalSetBounds

        internal void InternalSetBounds(Rectangle bounds)
        {
            this.InternalSetBounds(bounds, BoundsSpecified.All);
        }

        /// <summary>
        /// Compares before assigning, because afterwards the bounds would always match.
        /// </summary>
        internal void InternalSetBounds(Rectangle bounds, BoundsSpecified specified)
        {
            bool changed = this.Bounds != bounds;

            if ( !this.DesignMode )
				base.Bounds = bounds;
			else
				// when in design mode, dont use this.bounds itself instead use setbounds since it
				// doesnt do anything to the root element
				//
				this.SetBounds( bounds.X, bounds.Y, bounds.Width, bounds.Height, specified );

            // Scroll bars are recomputed only when the bounds actually changed and a handle exists
            // to apply them to.
            if (changed && this.IsHandleCreated)
            {
                this.AdjustFormScrollbars(this.AutoScroll);
            }
        }

		#endregion // InternalSetBounds

        #region InternalSetLocation

        internal void InternalSetLocation( Point location )
        {
            base.Location = location;
        }

		#endregion // InternalSetLocation

        #region InternalSetRightToLeft

        internal void InternalSetRightToLeft( RightToLeft rightToLeft )
        {
            base.RightToLeft = rightToLeft;
        }

		#endregion // InternalSetRightToLeft

        #region InternalSetSize

        internal void InternalSetSize( Size size )
        {
            base.Size = size;
        }

        #endregion // InternalSetSize

        #region OnScrollBarLookChanged

        /// <summary>
        /// Pushes the owner's look to bars already created; bars created later pick it up on
        /// creation. Nothing is reset when the owner has no look.
        /// </summary>
        internal void OnScrollBarLookChanged()
        {
            if (this.Owner.HasScrollBarLook)
            {
                if (null != this.horizontalScrollbarInfo)
                    this.horizontalScrollbarInfo.ScrollBarLook = this.Owner.ScrollBarLook;

                if (null != this.verticalScrollbarInfo)
                    this.verticalScrollbarInfo.ScrollBarLook = this.Owner.ScrollBarLook;
            }
        }

        #endregion // OnScrollBarLookChanged

        #region UpdateScrollInfo

        /// <summary>
        /// Hook for derived panels to react to a scroll; vertical and scrollBarInfo identify the
        /// bar that fired.
        /// </summary>
        internal virtual void UpdateScrollInfo( ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo )
        {
        }

        #endregion // UpdateScrollInfo

        #endregion // Methods

        #region Private Methods

        #region AdjustInfoForRightToLeftScrolling

        /// <summary>
        /// Mirrors a horizontal scroll for right-to-left owners; vertical scrolls and left-to-right
        /// owners pass through unchanged.
        /// </summary>
        private void AdjustInfoForRightToLeftScrolling(bool vertical, ScrollBarInfo scrollBarInfo, ref int newValue, ref ScrollEventType scrollType)
        {
            if (vertical || this.Owner.RightToLeft != RightToLeft.Yes)
                return;

            int minimum = scrollBarInfo.Minimum;
            int maximumDrag = scrollBarInfo.MaximumDragValue;

            // Reflects the value within [minimum, maximumDrag + minimum]; e.g. minimum 0,
            // MaximumDragValue 100, new value 30 gives 70.
            int delta = newValue - minimum;
            delta = maximumDrag - delta;
            newValue = delta + minimum;

            // Direction types are swapped to match the mirrored value; ThumbTrack, ThumbPosition
            // and EndScroll keep their type.
            switch (scrollType)
            {
                case ScrollEventType.First:
                    scrollType = ScrollEventType.Last;
                    break;

                case ScrollEventType.Last:
                    scrollType = ScrollEventType.First;
                    break;

                case ScrollEventType.LargeDecrement:
                    scrollType = ScrollEventType.LargeIncrement;
                    break;

                case ScrollEventType.LargeIncrement:
                    scrollType = ScrollEventType.LargeDecrement;
                    break;

                case ScrollEventType.SmallDecrement:
                    scrollType = ScrollEventType.SmallIncrement;
                    break;

                case ScrollEventType.SmallIncrement:
                    scrollType = ScrollEventType.SmallDecrement;
                    break;
            }
        }

        #endregion // AdjustInfoForRightToLeftScrolling

        #region OnHorizontalScroll

        private void OnHorizontalScroll( object sender, ScrollEventArgs e )
        {
            // Drops movement events that did not change the value, but always forwards EndScroll
            // and ThumbPosition so final positions are processed even when equal.
            if (e.Type != ScrollEventType.EndScroll && e.Type != ScrollEventType.ThumbPosition && 
                e.OldValue == e.NewValue)
                return;

            this.UpdateScrollInfo( e, false, this.horizontalScrollbarInfo );
        }

		#endregion // OnHorizontalScroll

        #region OnVerticalScroll

        /// <summary>
        /// Same filter as OnHorizontalScroll, for the vertical bar.
        /// </summary>
        private void OnVerticalScroll(object sender, ScrollEventArgs e)
        {
            if (e.Type != ScrollEventType.EndScroll && e.Type != ScrollEventType.ThumbPosition &&
                e.OldValue == e.NewValue)
                return;

            this.UpdateScrollInfo( e, true, this.verticalScrollbarInfo );
        }

		#endregion // OnVerticalScroll

        #endregion // Private Methods

		#region Properties

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
        /// <seealso cref="AnchorStyles"/>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AnchorStyles Anchor
		{
			get { return base.Anchor; }

			set { throw new System.InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyAnchor", this.ExceptionClassName)); }
		}

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
        /// <seealso cref="ScrollableControl.AutoScrollMargin"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Size AutoScrollMargin
        {
            get { return base.AutoScrollMargin; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoScrollMargin", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
        /// <seealso cref="ScrollableControl.AutoScrollMinSize"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Size AutoScrollMinSize
        {
            get { return base.AutoScrollMinSize; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyAutoScrollMinSize", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public BorderStyle BorderStyle
		{
			get { return BorderStyle.None; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyBorderStyle", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This is always hidden, always returns the Bounds of the underlying control and by default if called in code will throw an exception.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), EditorBrowsable( EditorBrowsableState.Never )]
		public Rectangle Bounds
		{
			get { return base.Bounds; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyBounds", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public DockStyle Dock
        {
            get { return DockStyle.None; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyDock", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This property is always hidden and if called in code will return the Enabled of the underlying control.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. If
        /// the control is not a dummy control, then the code is called on the underlying control.
        /// </summary>
        /// <seealso cref="ImeMode"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public ImeMode ImeMode
		{
			get { return ImeMode.Inherit; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyImeMode", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This is always hidden, always returns the Location of the underlying control and by default if called in code will throw an exception.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Point Location
        {
            get { return base.Location; }

			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyLocation", this.ExceptionClassName ) ); }
		}

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception for the derived classes. It
        /// will just return/set the value on the underlying control in case the control has only one scrolling region.
        /// </summary>
        /// <seealso cref="Padding"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Padding Margin
		{
			get { return base.Margin; }

			set { throw new System.InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyMargin", this.ExceptionClassName)); }
		}

        /// <summary>
        /// This property is always hidden and always returns the name based on the panel used.
        /// It is the name of the underlying control concatenated with the name of the panel.
        /// </summary>
        /// <remarks>
        /// <br>Note: We always return a predefined name for all the scroll panels. This will ensure that 
        /// we always persist out the AutoScrollPosition property with only one name thus avoiding duplications.
        /// If we return the different names for the different panels then each one will be serialized
        /// persisting the AutoScrollPosition property each time the call is made. This will cause only issues
        /// for the designers that persist the scroll location. For other circumstances if you override the
        /// SetAutoScrollPosition, then you will have the issues in deserialization.</br>
        /// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public string Name
        {
			// Fixed per panel type rather than per instance, so the scroll position is persisted
			// under one name; depends on owner.Name and PanelName both being available.
			get { return this.owner.Name + "." + this.PanelName; }
			set { throw new System.InvalidOperationException(SR.GetString("AutoScrollContainerPanel_InvalidOperationException_CannotModifyName", this.ExceptionClassName)); }
        }

        /// <summary>
        /// This is always hidden, always returns the Size of the underlying control.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Size Size
        {
            // Read-only here; size changes go through InternalSetSize or InternalSetBounds.
            get { return base.Size; }
		}

        #region TabIndex

        /// <summary>
        /// This property is always hidden and if called in code will throw an exception since it just
        /// duplicates the functionality of the underlying control.
        /// </summary>
        /// <seealso cref="TabIndex"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int TabIndex
		{
			// return 0 by default
			get { return 0; }
			set { throw new System.InvalidOperationException( SR.GetString( "AutoScrollContainerPanel_InvalidOperationException_CannotModifyTabIndex", this.ExceptionClassName ) ); }
		}
		#endregion //TabIndex

        #region Visible

        /// <summary>
        /// This property is always hidden and if called in code will return the Visible of the underlying control.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		#endregion // Visible

		#region Internal Properties

		#region DirtyOnNextScrollMessage
		internal bool DirtyOnNextScrollMessage
		{
			get { return dirtyOnNextScrollMessage; }
			set { dirtyOnNextScrollMessage = value; }
		}
		#endregion //DirtyOnNextScrollMessage

        #region ExceptionClassName

        internal abstract string ExceptionClassName { get; }
        
		#endregion ExceptionClassName

		#region HScrollInternal

        internal bool HScrollInternal
        {
            get { return this.HScroll; }
            set { this.HScroll = value; }
        }

		#endregion // HScrollInternal

        #region InitializingDesigner

        internal bool InitializingDesigner
        {
            get { return this.initializingDesigner; }
            set { this.initializingDesigner = value; }
        }

		#endregion // InitializingDesigner

		#region InternalDesignMode

		internal bool InternalDesignMode
		{
			get { return this.DesignMode; }
		}
		#endregion //InternalDesignMode

		#region IsFullTrust

		/// <summary>
		/// False by default, which makes both Get*ScrollbarInfo methods return null unless a
		/// derived panel overrides it.
		/// </summary>
		internal virtual bool IsFullTrust
		{
			get { return false; }
		}

		#endregion // IsFullTrust

        #region IsHorizontalScrollbarVisible

        internal virtual bool IsHorizontalScrollbarVisible
        {
            get 
            { 
                // With AutoScroll on, the HScroll flag holds the state; otherwise the
                // HorizontalScroll properties do.
                if (this.AutoScroll)
                    return this.HScroll;
                    
                return this.HorizontalScroll.Visible;
            }
        }
        
		#endregion // IsHorizontalScrollbarVisible

		#region IsVerticalScrollbarVisible

        internal virtual bool IsVerticalScrollbarVisible
        {
            get 
            { 
                // With AutoScroll on, the VScroll flag holds the state; otherwise the
                // VerticalScroll properties do.
                if (this.AutoScroll)
                    return this.VScroll;
                    
                return this.VerticalScroll.Visible;                
            }
        }
        
		#endregion // IsVerticalScrollbarVisible

        #region Owner

        internal IAutoScrollControl Owner
        {
            get { return this.owner; }
        }

        #endregion // Owner

        #region PanelName

        internal abstract string PanelName { get; }

		#endregion PanelName

        #region ShouldInterceptAdjustFormScrollbars

        /// <summary>
        /// True only when a handle exists and AutoScroll is on.
        /// </summary>
        internal virtual bool ShouldInterceptAdjustFormScrollbars
        {
            get
            { 
                if (!this.IsHandleCreated)
                    return false;

                if (!this.AutoScroll)
                    return false;

                return true;
            }
        }

		#endregion // ShouldInterceptAdjustFormScrollbars

        #region ShouldUpdateScrollInfo

        internal virtual bool ShouldUpdateScrollInfo
        {
            get { return true; }
        }

		#endregion // ShouldUpdateScrollInfo

        
		#region VScrollInternal

        internal bool VScrollInternal
        {
            get { return this.VScroll; }
            set { this.VScroll = value; }
        }

		#endregion // VScrollInternal
        
		#endregion // Internal Properties

		#endregion // Properties

        #region Abstract Methods

        internal abstract void DirtyOwnerElement();

		#endregion // Abstract Methods
	}
}
