using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using UIRole = Infragistics.Win.AppStyling.UIRole;
using ResolutionOrderInfo = Infragistics.Win.AppStyling.ResolutionOrderInfo;
using StyleUtils = Infragistics.Win.Misc.StyleUtils;
using CachedProperty = Infragistics.Win.Misc.StyleUtils.CachedProperty;
using Role = Infragistics.Win.Misc.StyleUtils.Role;
using ScrollBarLook = Infragistics.Win.UltraWinScrollBar.ScrollBarLook;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// An abstract base class for print preview controls providing common functionality.
	/// </summary>
	[Designer("Infragistics.Win.Printing.Design.UltraPrintPreviewControlBaseDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	public abstract class UltraPrintPreviewControlBase : UltraControlBase, ISupportInitialize
	{
		/// <summary>
		/// A row count of 0 means pages flow continuously rather than in a fixed grid.
		/// </summary>
		internal const int RowCountContinuous = 0;

		// drawing related constants for page and page number drawing
		internal const bool DrawShadow = true;

		internal const int ShadowOffsetX = 2;
		internal const int ShadowOffsetY = 2;
		internal const int InterPageSpacingX = 6;
		internal const int InterPageSpacingY = 6;

		internal const int PageAreaPaddingBase = 2;
		internal const int PageAreaPaddingLeft = 4;
		internal const int PageAreaPaddingRight = 2;
		internal const int PageAreaPaddingTop = 4;
		internal const int PageAreaPaddingBottom = 2;

		internal const UIElementBorderStyle PageBorderStyle		= UIElementBorderStyle.Solid;
		internal const UIElementBorderStyle ZoomBorderStyle		= UIElementBorderStyle.Solid;

		// post and pre spacing values...
		internal const int PostPageNumberSpaceX = ShadowOffsetX + InterPageSpacingX;
		internal const int PostPageNumberSpaceY = ShadowOffsetY + InterPageSpacingY;

		internal const int PrePageNumberSpaceY = 2;

		/// <summary>
		/// Event id for the 'VisiblePreviewPagesChanged' event.
		/// </summary>
		private static readonly object EventVisiblePreviewPagesChanged = new object();

		/// <summary>
		/// Occurs when the Preview Pages that are visible have changed. 
		/// </summary>
		internal event EventHandler VisiblePreviewPagesChanged
		{
			add { this.Events.AddHandler(EventVisiblePreviewPagesChanged, value); }
			remove { this.Events.RemoveHandler(EventVisiblePreviewPagesChanged, value); }
		}

		/// <summary>
		/// Event id for the 'CurrentZoomChanged' event.
		/// </summary>
		private static readonly object EventCurrentZoomChanged = new object();

		/// <summary>
		/// Occurs after the current zoom has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintPreviewControlBase_E_CurrentZoomChanged")]
		[LocalizedCategory("LC_Appearance")]
		public event EventHandler CurrentZoomChanged
		{
			add { this.Events.AddHandler(EventCurrentZoomChanged, value); }
			remove { this.Events.RemoveHandler(EventCurrentZoomChanged, value); }
		}

		private static readonly object EventCurrentPageChanged = new object();

		/// <summary>
		/// Occurs after the current page has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintPreviewControlBase_E_CurrentPageChanged")]
		[LocalizedCategory("LC_Appearance")]
		public event EventHandler CurrentPageChanged
		{
			add { this.Events.AddHandler(EventCurrentPageChanged, value); }
			remove { this.Events.RemoveHandler(EventCurrentPageChanged, value); }
		}

		/// <summary>
		/// Accessibility object for the <see cref="UltraPrintPreviewControlBase"/>. Takes into consideration the fact that this control may have more 
		/// children than in those visible on the UIElement e.g. the vertical and horizontal scroll bar may not be visible but we still need
		/// these children, similar argument applies for all visible preview pages.
		/// </summary>
		protected class PrintPreviewAccessibleObject : UltraControlAccessibleObject
		{
			private UltraPrintPreviewControlBase control;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="control"><see cref="UltraPrintPreviewControlBase"/>.</param>
			public PrintPreviewAccessibleObject(UltraPrintPreviewControlBase control) : base(control)
			{
				this.control = control;
			}

			#region Public Methods

			/// <summary>
			/// Returns the child at the index supplied.
			/// </summary>
			/// <param name="index">Index of child to be retrieved.</param>
			/// <returns>The child at the passed in <paramref name="index"/> or null if the index is invalid.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Child order is pages, then the base children, then the horizontal scroll bar,
				// then the vertical one. The index is rebased at each group, and a bar only takes
				// a slot when it is visible.
				if (index < 0 || index >= GetChildCount())
					return null;

				// page object
				if (index < control.PageCount)
					return control.Metrics.GetPageAccessibleObject(index);

				// Removes the page slots so the index becomes relative to the base children.
				index -= control.PageCount;
				if (index < base.GetChildCount())
					return base.GetChild(index);

				index -= base.GetChildCount();

				if (control.IsHorizontalScrollBarVisible)
				{
					if (index == 0)
					{
						UltraPrintPreviewControlUIElement elem = control.ControlUIElement as UltraPrintPreviewControlUIElement;
						if (elem == null)
							return null;

						return elem.HorizontalScrollBar.AccessibilityInstance;
					}
					else
						index--;
				}

				if (control.IsVerticalScrollBarVisible)
				{
					if (index == 0)
					{
						UltraPrintPreviewControlUIElement elem = control.ControlUIElement as UltraPrintPreviewControlUIElement;
						if (elem == null)
							return null;

						return elem.VerticalScrollBar.AccessibilityInstance;
					}
					else
						index--;
				}

				return null;
			}

			/// <summary>
			/// Returns the number of children including preview pages. The number of children returned may even exceed the ones displayed on the print preview,
			/// e.g. the vertical/horizontal scroll bars may or may not be visible but we still want to take these into consideration.
			/// </summary>
			public override int GetChildCount()	
			{
				// Must count the same groups, in the same visibility conditions, as GetChild uses.
				int idx = control.PageCount; 
				if (control.IsHorizontalScrollBarVisible)
					idx++;

				if (control.IsVerticalScrollBarVisible)
					idx++;

				idx += base.GetChildCount();

				return idx;
			}

			/// <summary>
			/// Retrieves the child object at a given point.
			/// </summary>
			/// <param name="x">X coordinate.</param>
			/// <param name="y">Y coordinate.</param>
			/// <returns>Child object located at the point.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				AccessibleObject accessibleObject = base.HitTest(x, y);
				// Only when the base resolves the point to this object itself does the hit test
				// fall through to the UI elements.
				if (accessibleObject != this)
					return accessibleObject;

				UIElement control = this.control.ControlUIElement;
				if (control == null)
					return null;
				return control.HitTest(x, y);
			}
			#endregion Public Methods	
		
			#region Public Properties

			/// <summary>
			/// Gets the AccessibleRole for the Print Preview Control.
			/// </summary>
			/// <value>
			/// Returns an AccessibleRole value indicating the role of the control.
			/// </value>
			public override AccessibleRole Role
			{
				get 
				{
					// An AccessibleRole set explicitly on the control takes precedence over
					// Grouping.
					if (this.control.AccessibleRole != AccessibleRole.Default)
						return base.Role;

					return AccessibleRole.Grouping; 
				}
			}
			#endregion Public Properties
	
		}
	
		/// <summary>
		/// Accessibile object for an individual preview page within the <see cref="UltraPrintPreviewControl"/>.
		/// </summary>
		protected class PreviewPageAccessibleObject : AccessibleObjectWrapper
		{
			private UltraPrintPreviewControlBase control;
			private int pageIndex;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="pageIndex">Index of the page.</param>
			/// <param name="control">Owner control.</param>
			public PreviewPageAccessibleObject(int pageIndex, UltraPrintPreviewControlBase control)
			{
				this.pageIndex = pageIndex;
				this.control = control;
			}

			/// <summary>
			/// Returns the control which will be supplying the marshalling. BeginInvoke of that control will be used.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return control;
			}

			private PreviewPageUIElement Element
			{
				get 
				{
					// Pages outside the possible view range have no element. Returning null makes
					// Bounds empty and State Offscreen.
					if (pageIndex < control.Metrics.FirstPossiblePageInView || pageIndex > control.Metrics.LastPossiblePageInView)
						return null;

					UltraPreviewPageInfo pageInfo = control.GetPreviewPage(pageIndex);
					return control.ControlUIElement.GetDescendant(typeof(PreviewPageUIElement), pageInfo) as PreviewPageUIElement;
				}
			}

			/// <summary>
			/// Gets the location and size of the AccessibleObject.
			/// </summary>
			/// <value>
			/// Returns a Rectangle containing the size and location of the control in screen coordinates.
			/// </value>
			public override Rectangle Bounds
			{
				get 
				{
					// RectangleToScreen needs a window handle, so an empty rectangle is returned
					// until one exists.
					if (!control.IsHandleCreated)
						return Rectangle.Empty;
					
					UIElement elem = Element;
					if (elem == null)
						return Rectangle.Empty;

					return control.RectangleToScreen(elem.Rect);
				}
			}

			/// <summary>
			/// Gets a string that describes the default action of the object.
			/// </summary>
			/// <value>
			/// Returns a string that represents the default actions.
			/// </value>
			public override string DefaultAction
			{
				get { return SR.GetString("DefaultAction_PreviewPage"); }
			}

			/// <summary>
			/// Gets a description of the object's visual appearance to the user.
			/// </summary>
			/// <value>
			/// Returns a string describing the visual appearance.
			/// </value>
			public override string Description
			{
				// Page indexes are zero based but are shown one based.
				get { return SR.GetString("AccessibleDesc_PreviewPage", pageIndex + 1); }
			}

			/// <summary>
			/// Gets the object name. 
			/// </summary>
			/// <value>
			/// Returns the object name.
			/// </value>
			public override string Name
			{
				get 
				{
					// Non default use the base class verion
					string name = base.Name;
					if ( name == null )
						return SR.GetString("AccessibleName_PreviewPage", pageIndex + 1);
	
					return name;
				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Gets the parent object.
			/// </summary>
			/// <value>
			/// An System.Windows.Forms.AccessibleObject that represents the containing 
			/// object, or null if this is a top level object without a parent.
			/// </value>
			public override AccessibleObject Parent
			{
				get 
				{
					return control.AccessibilityObject; 
				}
			}

			/// <summary>
			/// Gets the AccessibleRole for the UltraPreviewPageInfo.
			/// </summary>
			/// <value>
			/// Returns an AccessibleRole value indicating the role of the control.
			/// </value>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Graphic; }
			}

			/// <summary>
			/// Gets the state of this AccessibleObject.
			/// </summary>
			/// <value>
			/// Returns an AccessibleStates value indicating the state of the control.
			/// </value>
			public override AccessibleStates State
			{
				get 
				{
					AccessibleStates state = AccessibleStates.None;
					
					UIElement elem = this.Element;
					if (elem == null)
						state |= AccessibleStates.Offscreen;

					return state; 
				}
			}
			
			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				control.Metrics.SetCurrentPage(pageIndex, false);
			}

			/// <summary>
			/// Returns the number of accessible child objects in the collection.
			/// </summary>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Returns the child object at the given screen location.
			/// </summary>
			/// <param name="x">The horizontal location to test.</param>
			/// <param name="y">The vertical location to test.</param>
			/// <returns>The accessible object at the given location.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				UIElement elem = Element;
				if (elem != null)
					return elem.HitTest(x, y);

				return null;
			}

			/// <summary>
			/// Returns the child accessible object in the specified direction.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>An AccessibleObject regarading the navigation. This method returns null if there is no object in the specified direction.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return control.Metrics.Navigate(pageIndex, navdir);
			}
		}

		private UltraPrintPreviewControlUIElement controlElement;
		private bool isInitializing;
		private PreviewMetrics metrics;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private ToolTip toolTip;
		private PreviewSettings settings;
		private Cursor[] cursors			= null;		// All cursors used in PrintPreviewControl.
		private System.IO.Stream[] cursorStreams;       // All cursor streams used by PrintPreviewControl.

		/// <summary>
		/// Constructor.
		/// </summary>
		protected UltraPrintPreviewControlBase() : base()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

			this.ResetForeColor();
			this.ResetBackColor();

			// Do not hook or unhook from SystemEvents if in a safe mode environment. The app will crash from the
			// user's perspective without handling this exception. Just wrap it in a try..catch and ignore it.
			try {
				this.HookUserPreferenceChanged(true);
			} catch {	}
		}


		#region Properties

		#region Public

		#region BorderStyleResolved

		/// <summary>
		/// Returns the resolved <see cref="UIElementBorderStyle"/> for the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object value;

				if (!StyleUtils.GetCachedPropertyVal(this, CachedProperty.BorderStyle, out value))
				{
					value = StyleUtils.CacheBorderStylePropertyValue(this, CachedProperty.BorderStyle,
						StyleUtils.GetMainRole(this), this.Settings.BorderStyle, 
						UIElementBorderStyle.Inset);
				}

				return (UIElementBorderStyle)value;
			}
		}

		#endregion //BorderStyleResolved

		#region ScrollMode

		/// <summary>
		/// Returns the resolved ScrollMode for the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public UltraWinScrollBar.ScrollMode ScrollModeResolved
		{
			get
			{
				// An explicit ScrollMode wins. Otherwise a fixed row count (Rows > 0) fills the
				// window, and continuous layout scrolls to the bottom.
				if (this.Settings.ScrollMode != UltraWinScrollBar.ScrollMode.Default)
					return this.Settings.ScrollMode;

				if (this.IsFixedLayout)
					return UltraWinScrollBar.ScrollMode.ScrollToFillWindow;

				return UltraWinScrollBar.ScrollMode.ScrollToBottom;
			}
		}
		#endregion //ScrollMode

		#region ScrollTipStyleResolved

		/// <summary>
		/// Returns the resolved scroll tips style for the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public UltraWinScrollBar.ScrollTipStyle ScrollTipStyleResolved
		{
			get
			{
				if (this.Settings.ScrollTipStyle != UltraWinScrollBar.ScrollTipStyle.Default)
					return this.Settings.ScrollTipStyle;

				// associate page number scroll tips with fixed layout
				if (this.ScrollModeResolved == UltraWinScrollBar.ScrollMode.ScrollToFillWindow)
					return UltraWinScrollBar.ScrollTipStyle.PageNumberHints;

				return UltraWinScrollBar.ScrollTipStyle.ShowHints;
			}
		}
		#endregion //ScrollTipStyleResolved

		#region MousePanning
		/// <summary>
		/// Returns the resolved mouse panning setting for the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false ) ]
		public MousePanning MousePanningResolved
		{
			get 
			{ 
				// doesn't support panning in fixed layout, so don't check all props
				if ( this.Settings.MousePanning == MousePanning.Default && 
					 this.ScrollModeResolved == UltraWinScrollBar.ScrollMode.ScrollToFillWindow )
					return MousePanning.Horizontal;

				return this.Settings.MousePanning; 
			}
		}
		#endregion //MousePanning

		/// <summary>
		/// Returns the preview settings associated with the control.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintPreviewControlBase_P_Settings")]
		[LocalizedCategory("LC_Behavior")]		
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PreviewSettings Settings
		{
			get 
			{ 
				if ( null == this.settings )
				{
					this.settings = new PreviewSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings; 
			}
		}

		
		/// <summary>
		/// Returns true or false for the various properties to which this applies, whether they should be serialized.		
		/// </summary>
		/// <returns>True if the properties should be serialized</returns>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeSettings()			
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets multiple properties on the control back to their default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()			
		{
			if (null != this.settings)
			{
				this.settings.Reset();
				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.Settings);
			}
		}

		#region CurrentZoom
		/// <summary>
		/// Returns the current zoom for the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public double CurrentZoom
		{ 
			get 
			{
				// if no pages currently show zoom as settng 
				// else show the metrics ActualZoom...
				return this.PageCount == 0 ? this.Settings.Zoom : this.Metrics.CurrentZoom;
			}
		}
		#endregion //CurrentZoom

		#region CurrentPage
		/// <summary>
		/// Gets/sets the page shown at the top of the print preview area.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public int CurrentPage
		{ 
			get
			{
				// Returns a one-based page number, or -1 when there are no pages. The setter
				// converts back to zero based.
				return this.PageCount == 0 ? -1 : this.Metrics.GetCurrentPage() + 1; 
			}
			set 
			{
				// set current page acounts for 'visible' page first...
				this.Metrics.SetCurrentPage(value - 1, true); 
			}
		}

		#endregion //CurrentPage

		#region HasPreviousPage

		/// <summary>
		/// Returns a boolean indicating if there is a previous page relative to the 
		/// <see cref="CurrentPage"/> property.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasPreviousPage
		{ 
			get { return this.Metrics.HasPreviousPage; } 
		}
		#endregion //HasPreviousPage

		#region HasNextPage

		/// <summary>
		/// Returns a boolean indicating if there is a next page relative to the 
		/// <see cref="CurrentPage"/> property.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public  bool HasNextPage
		{ 
			get { return this.Metrics.HasNextPage; } 
		}
		#endregion //HasNextPage

		#region CanZoomIn
		/// <summary>
		/// Returns true if the control supports zooming.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public bool CanZoomIn 
		{ 
			get 
			{ 
				if (this.PageCount == 0)
					return false;

				double newZoom;
				return this.CanZoom(false, out newZoom);	// zoom in? = not zoom out	
			} 
		}
		#endregion //CanZoomIn

		#region CanZoomOut
		/// <summary>
		/// Returns true if the control supports zooming.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false)]
		public bool CanZoomOut 
		{ 
			get 
			{ 
				if (this.PageCount == 0)
					return false;

				double newZoom;
				return this.CanZoom(true, out newZoom);	// zoom out? = zoom out		
			} 
		}
		#endregion //CanZoomOut

		#endregion Public

		#region Overloaded Public

		#region BackColor
		/// <summary>
		/// Overridden. Returns or sets the background color for the control.
		/// </summary>
		/// <value>
		///		<p class="body">
		///		The color in which the control's background is displayed. 
		///		<b>BackColor</b> is one of the ambient properties and when its value is empty 
		///		(<see cref="System.Drawing.Color.Empty"/>), the setting for the control's parent will be used instead.
		///		</p>
		///		<p class="body">
		///		If the control has no parent (or is a top-level control), and no other criteria is used to determine the color, 
		///		then the value returned is the <see cref="System.Drawing.SystemColors.ControlDark"/> system color.
		///		</p>
		/// </value>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		override public System.Drawing.Color BackColor 
		{
			get { return base.BackColor; }
			set 
			{
				base.BackColor = value;
				// The value is also stored as BackColorInternal so SyncBackColor can merge it with
				// app styling. SyncBackColor writes base.BackColor directly to avoid recursion.
				this.BackColorInternal = value;
			}
		}

		#endregion //BackColor

		#region ImeMode

		/// <summary>
		/// Returns or sets the IME mode of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		#endregion //ImeMode

		#region BackgroundImage

		/// <summary>
		/// Overridden. Returns or sets the background image of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		#endregion //BackgroundImage

		#region Text

		/// <summary>
		/// Overridden. Returns or sets the text of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		#endregion //Text

		#region Hidden events

		/// <summary>
		/// Occurs when the text of the control changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler TextChanged
		{
			add { base.TextChanged += value; }
			remove { base.TextChanged -= value; }
		}

		/// <summary>
		/// Occurs when the background image of the control changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler BackgroundImageChanged
		{
			add { base.BackgroundImageChanged += value; }
			remove { base.BackgroundImageChanged -= value; }
		}

		/// <summary>
		/// Occurs when the IME mode of the control changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler ImeModeChanged
		{
			add { base.ImeModeChanged += value; }
			remove { base.ImeModeChanged -= value; }
		}

		#endregion //Hidden events

		#endregion //Overloaded Public
		#region Infragistics Utility

		#region BackColorInternal
		/// <summary>
		/// <p class="body">Returns or sets the Back Color property
		/// used internally by Infragistics controls to hide the default.</p>
		/// </summary>
		/// <remarks>
		///		<p class="body">
		///		This property is the same as <see cref="BackColor"/>, with the exception that it is not hidden from Intellisense and the Design-Time Environment. 
		///		This is useful to inheritors who need to access the original <see cref="BackColor"/> property. Since <see cref="BackColor"/> 
		///		is hidden by Infragistics controls, this can only be done using this property. 
		///		</p>
		/// </remarks>
		/// <value>
		///		<p class="body">
		///			The color in which the control's background is displayed. 
		///			<b>BackColor</b> is one of the ambient properties and when its value is empty 
		///			(<see cref="System.Drawing.Color.Empty"/>), the setting for the control's parent will be used instead.
		///		</p>
		///		<p class="body">
		///			If the control has no parent (or is a top-level control), and no other criteria is used to determine the color, 
		///			then the value returned is the <see cref="System.Drawing.SystemColors.Control"/> system color.
		///		</p>
		/// </value>
		/// <seealso cref="BackColor"/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color),"")]
		public Color BackColorInternal
		{
			get { return this.backColorInternal; }
			set 
			{ 
				if (value != this.backColorInternal)
				{
					this.backColorInternal = value;
					this.SyncBackColor();
				}
			}
		}

		private Color backColorInternal = Color.Empty; 
		#endregion //BackColorInternal

		#region IsInitializing
		/// <summary>
		/// Indicates if within BeginInit/EndInit pair.
		/// </summary>
		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion IsInitializing

		#region PageBorderSize
		/// <summary>
		/// Returns the border thickness used in drawing page boundries.
		/// </summary>
		internal Size PageBorderSize
		{
			get { return new Size(2, 2); }
		}
		#endregion // PageBorderSize

		#region VerticalScrollBarWidth

		/// <summary>
		/// Returns the system's vertical scrollbar width.
		/// </summary>
		internal int VerticalScrollBarWidth
		{
			get
			{
				// if we're not initialized, we don't know what scroll bar style we'll use.
				if (null != this.metrics)
				{
					// if not allocated, just return the default. its not worth allocating the scrollbar look just for this
					ScrollBarLook scrollBarLook = this.metrics.HasVerticalScrollInfo ? this.metrics.VerticalScrollInfo.GetScrollBarLookIfAllocated() : null;
					return UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollBarLook, this.ComponentRole); 
				}
				
				return SystemInformation.VerticalScrollBarWidth;
			}
		}

		#endregion VerticalScrollBarWidth
	
		#region HorizontalScrollBarHeight

		/// <summary>
		/// Returns the system's horizontal scrollbar height.
		/// </summary>
		internal int HorizontalScrollBarHeight
		{
			get
			{
				// if we're not initialized, we don't know what scroll bar style we'll use.
				if (null != this.metrics)
				{
					// if not allocated, just return the default. its not worth allocating the scrollbar look just for this
					ScrollBarLook scrollBarLook = this.metrics.HasVerticalScrollInfo ? this.metrics.VerticalScrollInfo.GetScrollBarLookIfAllocated() : null;
					return UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved(scrollBarLook, this.ComponentRole); 
				}
				
				return SystemInformation.HorizontalScrollBarHeight;
			}
		}

		#endregion HorizontalScrollBarHeight
	
		#region IsVerticalScrollBarVisible
		/// <summary>
		/// Returns whether the vertical scroll bar is visible.
		/// </summary>
		internal bool IsVerticalScrollBarVisible
		{
			get 
			{ 
				switch (this.Settings.ShowVerticalScrollBar)
				{
					case UltraWinScrollBar.ScrollBarDisplayStyle.Always:
						return true;

					case UltraWinScrollBar.ScrollBarDisplayStyle.Never:
						return false;

					case UltraWinScrollBar.ScrollBarDisplayStyle.WhenNeeded:
					default:
						return this.Metrics.IsVerticalScrollBarRequired;
				}
			}
		}

		#endregion //IsVerticalScrollBarVisible

		#region IsHorizontalScrollBarVisible
		/// <summary>
		/// Returns whether the horizontal scroll bar is visible.
		/// </summary>
		internal bool IsHorizontalScrollBarVisible
		{
			get 
			{ 
				switch (this.Settings.ShowHorizontalScrollBar)
				{
					case UltraWinScrollBar.ScrollBarDisplayStyle.Always:
						return true;

					case UltraWinScrollBar.ScrollBarDisplayStyle.Never:
						return false;

					case UltraWinScrollBar.ScrollBarDisplayStyle.WhenNeeded:
					default:
						return this.Metrics.IsHorizontalScrollBarRequired;
				}
			}
		}

		#endregion //IsHorizontalScrollBarVisible

		#region Metrics

		/// <summary>
		/// Returns the <see cref="PreviewMetrics"/> for the control.
		/// </summary>
		internal PreviewMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new PreviewMetrics( this );
				
				return this.metrics;
			}
		}
	
		#endregion //Metrics

		#region IsDesignMode

		internal bool IsDesignMode { get { return this.DesignMode; } }

		#endregion //IsDesignMode

		#region ColumnsResolved

		/// <summary>
		/// Returns the number of columns to layout each preview page.
		/// </summary>
		internal int ColumnsResolved
		{
			get 
			{ 
				// A Columns value of 0 means default and resolves to a single column. AutoFlow
				// always uses one column.
				bool columnsSetToDefault = this.Settings.Columns == 0 ;

				switch (this.Settings.ZoomMode)
				{
					case ZoomMode.AutoFlow:
						return 1;

					case ZoomMode.Standard:
					case ZoomMode.WholePage:
					default: // Default is .Standard...
					{
						if (columnsSetToDefault)
							return 1;
						else
							return this.Settings.Columns;
					}
				}
			}
		}

		#endregion //ColumnsResolved

		#region SupportsHorizontalMousePanning

		internal bool SupportsHorizontalMousePanning
		{
			get
			{
                // Bail out when the control is being disposed.
                if ( this.IsDisposed || this.Disposing )
                    return false;

				MousePanning mousePanning = this.MousePanningResolved;
				if (mousePanning == MousePanning.None || mousePanning == MousePanning.Vertical)
					return false;

				return this.Metrics.HorizontalScrollInfo.EnabledResolved  ;
			}
		}

		#endregion //SupportsHorizontalMousePanning
	
		#region SupportsVerticalMousePanning

		internal bool SupportsVerticalMousePanning
		{
			get
			{
                // Bail out when the control is being disposed.
                if ( this.IsDisposed || this.Disposing )
                    return false;

				MousePanning mousePanning = this.MousePanningResolved;
				if (mousePanning == MousePanning.None || mousePanning == MousePanning.Horizontal)
					return false;

				if ( this.IsFixedLayout
					&& this.PageCount > 0
					&& 
					// fixed layout page may never get bigger than preview area
					this.Metrics.ActualClientSize.Height > this.Metrics.VisibleRowAreaSize.Height + 
						PageAreaPaddingTop + PageAreaPaddingBottom  )
					return false;

				return this.Metrics.VerticalScrollInfo.EnabledResolved ;
			}
		}

		#endregion //SupportsVerticalMousePanning

		#region Resolvers

		#region PageBorderStyleResolved

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/> which is resolved for the page area border element. 
		/// The resolved value is based on the <see cref="UIElementBorderStyle"/> property values of the <see cref="Infragistics.Win.AppStyling.UIElementRole"/> and 
		/// <see cref="Infragistics.Win.AppStyling.UIRoleResolution"/> specified for the page area border element.
		/// </summary>
		internal UIElementBorderStyle PageBorderStyleResolved
		{
			get
			{
				object value;

				if (!StyleUtils.GetCachedPropertyVal(this, CachedProperty.PageBorderStyle, out value))
				{
					value = StyleUtils.CacheBorderStylePropertyValue(this, CachedProperty.PageBorderStyle,
						 Role.PrintPreviewPage, UIElementBorderStyle.Default,
						 PageBorderStyle);
				}

				return (UIElementBorderStyle)value;
			}
		}
		#endregion // PageBorderStyleResolved
	
		#region PageNumberBorderStyleResolved

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/> which is resolved for the page number element. 
		/// The resolved value is based on the <see cref="UIElementBorderStyle"/> property values of the <see cref="Infragistics.Win.AppStyling.UIElementRole"/> and 
		/// <see cref="Infragistics.Win.AppStyling.UIRoleResolution"/> specified for the page number element.
		/// </summary>
		internal UIElementBorderStyle PageNumberBorderStyleResolved
		{
			get
			{
				object value;

				if (!StyleUtils.GetCachedPropertyVal(this, CachedProperty.PageNumberBorderStyle, out value))
				{
					value = StyleUtils.CacheBorderStylePropertyValue(this, CachedProperty.PageNumberBorderStyle,
						Role.PrintPreviewPageNumber, UIElementBorderStyle.Default,
						PageBorderStyle);
				}

				return (UIElementBorderStyle)value;
			}
		}
		#endregion // PageNumberBorderStyleResolved
	
		#region PageViewBoxBorderStyleResolved

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/> which is resolved for the view box element. 
		/// The resolved value is based on the <see cref="UIElementBorderStyle"/> property values of the <see cref="Infragistics.Win.AppStyling.UIElementRole"/> and 
		/// <see cref="Infragistics.Win.AppStyling.UIRoleResolution"/> specified for the view box element.
		/// </summary>
		internal UIElementBorderStyle PageViewBoxBorderStyleResolved
		{
			get
			{
				object value;

				if (!StyleUtils.GetCachedPropertyVal(this, CachedProperty.PageViewBoxBorderStyle, out value))
				{
					value = StyleUtils.CacheBorderStylePropertyValue(this, CachedProperty.PageViewBoxBorderStyle,
						 Role.PrintPreviewPageViewBox, UIElementBorderStyle.Default,
						 ZoomBorderStyle);
				}

				return (UIElementBorderStyle)value;
			}
		}

		#endregion // PageViewBoxBorderStyleResolved

		#endregion //Resolvers

		#region Private

		/// <summary>
		/// Returns true if is a fixed layout.
		/// </summary>
		private bool IsFixedLayout
		{
			// Rows equal to RowCountContinuous (0) means continuous layout, and any positive value
			// means a fixed grid.
			get { return this.Settings.Rows > 0; }
		}

		#region ToolTip
		private ToolTip ToolTip
		{
			get
			{
				if (null == this.toolTip)
				{
					this.toolTip = new ToolTip(this);
					// With an AutoPopDelay of 0 the tip is not popped automatically on a timer.
					// HideScrollTip disposes it instead.
					this.toolTip.AutoPopDelay = 0;
				}

				return this.toolTip;
			}
		} 
		#endregion //ToolTip

		#endregion //Private

		#region Protected

		/// <summary>
		/// Determines the minimum allowable zoom level.
		/// </summary>
		protected double MinimumZoomResolved
		{
			// The Min/Max pairs tolerate MinimumZoom and MaximumZoom being supplied in either
			// order. The result is then clamped to the range 0.02 to 100.
			get { return Math.Max(0.02, Math.Min(this.MinimumZoom, this.MaximumZoom)); }
		}


		/// <summary>
		/// Determines the maximum allowable zoom level.
		/// </summary>
		protected double MaximumZoomResolved
		{
			get { return Math.Min(100, Math.Max(this.MinimumZoom, this.MaximumZoom)); }
		}

		#region PageAreaMessage
		/// <summary>
		/// Returns the message displayed in the print preview area when the print preview area
		/// is visible but there are no preview pages to show.
		/// </summary>
		protected internal virtual string PageAreaMessage { get { return null; } }


		#endregion //PageAreaMessage

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the event handler for sub object prop changes.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion //SubObjectPropChangeHandler

		#endregion // Protected

		#region Abstract

		#region PageCount
		/// <summary>
		/// Returns the number of pages.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public abstract int PageCount { get; }
		#endregion //PageCount

		#region MinimumZoom
		/// <summary>
		/// Determines the minimum allowable zoom level.
		/// </summary>
		protected internal abstract double MinimumZoom { get; }

		#endregion //MinimumZoom

		#region MaximumZoom
		/// <summary>
		/// Determines the maximum allowable zoom level.
		/// </summary>
		protected internal abstract double MaximumZoom { get; }

		#endregion //MaximumZoom

		#region DefaultZoom
		/// <summary>
		/// Returns the value used when <see cref="ZoomMode"/> = <see cref="Printing.ZoomMode.Standard"/> and 
		/// the zoom has yet to be user initialized.
		/// </summary>
		protected internal abstract double DefaultZoom { get; }
		#endregion //DefaultZoom

		#region DefaultZoomMode
		/// <summary>
		/// Returns the default zoom mode of the control.
		/// </summary>
		protected internal abstract ZoomMode DefaultZoomMode { get; }
		#endregion //DefaultZoomMode

		#region DefaultAcceptsFocus

		/// <summary>
		/// Returns the default value for the AcceptsFocus property for this type of preview control.
		/// </summary>
		protected internal abstract bool DefaultAcceptsFocus { get; }

		#endregion //DefaultAcceptsFocus

		#region DefaultPageNumberDisplayStyle
		/// <summary>
		/// The default style to display page numbers.
		/// </summary>
		protected internal abstract PageNumberDisplayStyle DefaultPageNumberDisplayStyle { get; }
		
		#endregion //DefaultPageNumberDisplayStyle

		#region DefaultZoomIncrements
		/// <summary>
		/// Returns the default set of zoom increments.
		/// </summary>
		protected internal abstract double[] DefaultZoomIncrements { get; }

		#endregion //DefaultZoomIncrements

		#region GetPreviewPage

		/// <summary>
		/// Returns the page information for the given page.
		/// </summary>
		/// <param name="pageIndex">Zero based index of the page whose info is requested.</param>
		/// <returns>A new instance of <see cref="UltraPreviewPageInfo"/> representing the page at index <paramref name="pageIndex"/>.</returns>
		/// <seealso cref="PreviewMetrics.GetCurrentPage"/>
		/// <seealso cref="PreviewMetrics.SetCurrentPage(int, bool)"/>
		/// <seealso cref="PreviewMetrics.FirstPossiblePageInView"/>
		/// <seealso cref="PreviewMetrics.LastPossiblePageInView"/>
		protected internal abstract UltraPreviewPageInfo GetPreviewPage(int pageIndex);
		
		#endregion //GetPreviewPage

		#endregion //Abstract
		#endregion Infragistics Utility
	

		#endregion //Properties

		#region Methods

		#region Overrides

		#region ControlUIElement

		/// <summary>
		/// Overridden. Returns the root element for the control.
		/// </summary>
		/// <value>
		/// The root UIElement for the control.
		/// </value>
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{
				// Don't create the element while the control is being disposed.
				if ( null == this.controlElement && ! this.IsDisposed && ! this.Disposing )
					this.controlElement = new UltraPrintPreviewControlUIElement( this );

				return this.controlElement;  
			}
		}
		#endregion //ControlUIElement
		#region OnPropertyChanged

		/// <summary>
		/// Overridden. 
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> containing information about the change.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Metrics sees every change first so its layout is updated before any styling caches
			// are dirtied or base handlers run.
			this.Metrics.OnPropertyChanged(e.ChangeInfo);

			PropChangeInfo trigger = e.ChangeInfo.FindTrigger(null);

			if (trigger.PropId is UltraPrintPreviewControlPropertyIds)
			{
				switch ((UltraPrintPreviewControlPropertyIds)trigger.PropId)
				{
					case UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle:
					case UltraPrintPreviewControlPropertyIds.BorderStyle:
					{
						// Border and page number style changes invalidate the cached resolved
						// style values.
						StyleUtils.DirtyCachedPropertyVals(this);
					}break;

					case UltraPrintPreviewControlPropertyIds.Settings:
					case UltraPrintPreviewControlPropertyIds.AcceptsFocus:
						// AcceptsFocus is re-applied whenever Settings as a whole changes, because
						// it may have changed as part of that.
						this.SetStyle(ControlStyles.Selectable, this.Settings.AcceptsFocus );
						break;
				}
			}

			base.OnPropertyChanged(e);
		}
		#endregion //OnPropertyChanged

		#region OnResize
		/// <summary>
		/// Overridden. Called when the control is resized.
		/// </summary>
		/// <param name="e">Standard event args.</param>
		/// <remarks>
		/// <p class="body">Derived classes should call the base class implementation after executing their code.</p>
		/// </remarks>
		protected override void OnResize(System.EventArgs e)
		{
			// Layout is not recalculated during BeginInit/EndInit, since properties may still be
			// inconsistent.
			if (!this.IsInitializing)
				this.Metrics.OnClientAreaChanged();

			base.OnResize(e);
		}
		#endregion //OnResize

		#region BeginInit

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit();
		}

		#endregion //BeginInit

		#region EndInit

		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;
			// The back color is synced after initialization because BackColorInternal may have
			// been set while initializing.
			this.SyncBackColor();
			this.OnEndInit();
		}

		#endregion //EndInit

		#region Dispose

		/// <summary>
		/// Overridden. Performs the actual release or resetting of unmanaged resources.
		/// </summary>
		/// <param name="disposing">When true, release all resources; otherwise only release unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dispose of the tool tip...
				this.DisposeToolTip();

				if (null != this.settings)
				{
					// The handler is detached before the settings are disposed so that disposal
					// cannot raise a change back into this control.
					this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.settings.Dispose();
					this.settings = null;
				}

				if (null != this.metrics)
				{
					this.metrics.Dispose();
					this.metrics = null;
				}

				if (null != this.cursors)
				{
					for (int index=0; index < this.cursors.Length; index++)
					{
						if (null != this.cursors[index])
							this.cursors[index].Dispose();
					}
					this.cursors = null;
				}

				if (null != this.cursorStreams)
				{
					for (int index=0; index < this.cursorStreams.Length; index++)
					{
						if (null != this.cursorStreams[index])
							this.cursorStreams[index].Close();
					}
					this.cursorStreams = null;
				}

				// Do not hook or unhook from SystemEvents if in a safe mode environment. The app will crash from the
				// user's perspective without handling this exception. Just wrap it in a try..catch and ignore it.
				try {
					this.HookUserPreferenceChanged( false );
				} catch {	}
			}

			base.Dispose(disposing);
		}
		#endregion //Dispose

		#region OnMouseWheel

		/// <summary>
		/// Overridden. Called when the mouse wheel is moved. Processes mouse wheel messages
		/// to zoom print preview control or to scroll it.
		/// </summary>
		/// <param name="e">Standard event args.</param>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseWheel(e);

            HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
            // Handle the mouse wheel event if it hasn't already been handled.
            //
            if ( null != handledArgs  )
            {
                // If an earlier handler has consumed the wheel, it is ignored. Otherwise the event
                // is marked handled so that parents do not scroll as well.
                if ( handledArgs.Handled )
                    return;

                handledArgs.Handled = true;
            }

            this.Metrics.ProcessMouseWheelMessage(e);
		}

		#endregion //OnMouseWheel

		#region DefaultSize

		/// <summary>
		/// Overridden. Returns the default size of the control when it is created.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This value is only used at design time. If the control is inside of a container (form, panel, etc.), then
		/// the values <i>Width</i> and <i>Height</i> will be set to the resulting size of the <i>DefaultSize</i>.
		/// </p>
		/// </remarks>
		protected override System.Drawing.Size DefaultSize
		{
			get { return new Size(100, 100); }
		}

		#endregion //DefaultSize

		#region OnFontChanged
		
		/// <summary>
		/// Overridden. Raises the <see cref="Control.FontChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnFontChanged(EventArgs e)
		{
			this.Metrics.OnFontChanged();

			base.OnFontChanged(e);
		}

		#endregion //OnFontChanged	

		#region ShouldSerializeForeColor

		/// <summary>
		/// Returns whether the <see cref="Control.ForeColor"/> property should be persisted.
		/// </summary>
		/// <returns>True if the related property value should be persisted in code gen; False otherwise.</returns>
		protected virtual bool ShouldSerializeForeColor()
		{
			return !this.ForeColor.Equals(System.Drawing.SystemColors.ControlLightLight);
		}
		#endregion //ShouldSerializeForeColor

		#region ResetForeColor

		/// <summary>
		/// Overridden. Resets the ForeColor property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetForeColor() 
		{
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		}

		#endregion //ResetForeColor

		#region ShouldSerializeBackColor

		/// <summary>
		/// Indicates whether the BackColor property should be persisted.
		/// </summary>
		/// <returns>Indicates whether the BackColor property should be persisted.</returns>
		protected virtual bool ShouldSerializeBackColor()
		{
			return !this.BackColor.Equals(System.Drawing.SystemColors.ControlDark);
		}
		#endregion //ShouldSerializeBackColor

		#region ResetBackColor

		/// <summary>
		/// Overridden. Resets the BackColor property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetBackColor()
		{
			this.BackColor = System.Drawing.SystemColors.ControlDark;
		}
		#endregion //ResetBackColor

		#region CreateAccessibilityInstance
		/// <summary>
		/// Overridden. Creates a new accessibility object for this control.
		/// </summary>
		/// <returns>AccessibleObject instance for this control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new PrintPreviewAccessibleObject(this);
		}
		#endregion //CreateAccessibilityInstance

		#endregion //Overrides

		#region Protected

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the change.</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Only changes coming from this control's own Settings are handled. Layout-affecting
			// properties mark all metrics dirty, unless the control is being disposed.
			if (this.Settings == propChangeInfo.Source)
			{
				if (propChangeInfo.PropId is UltraPrintPreviewControlPropertyIds)
				{
					switch ((UltraPrintPreviewControlPropertyIds)propChangeInfo.PropId)
					{
						case UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle:
						case UltraPrintPreviewControlPropertyIds.BorderStyle:
						case UltraPrintPreviewControlPropertyIds.ShowHorizontalScrollBar:
						case UltraPrintPreviewControlPropertyIds.ShowVerticalScrollBar:
						case UltraPrintPreviewControlPropertyIds.Appearance:
						case UltraPrintPreviewControlPropertyIds.PageAppearance:
						case UltraPrintPreviewControlPropertyIds.ScrollBarLook:
						case UltraPrintPreviewControlPropertyIds.MaximumPreviewPages:
						case UltraPrintPreviewControlPropertyIds.PageNumberAppearance:
						case UltraPrintPreviewControlPropertyIds.ViewBoxAppearance:
						case UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance:
						case UltraPrintPreviewControlPropertyIds.CurrentPageAppearance:
						case UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance:
						case UltraPrintPreviewControlPropertyIds.ViewBoxDisplayStyle:
						{
							// No metrics work is done during disposal, because the Metrics getter
							// would recreate a disposed metrics object.
							bool isDisposing = this.IsDisposed || this.Disposing;
							if (!isDisposing)
								this.Metrics.Dirty(MetricsDirtyStates.All);
						}break;
					}
				}

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.Settings, propChangeInfo);
			}
		}

		#endregion //OnSubObjectPropChanged

		#region OnBeginInit / OnEndInit

		/// <summary>
		/// Invoked when the control begins initialization.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Invoked when the control ends initialization.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		#endregion //OnBeginInit / OnEndInit

		#region OnPreviewPagesGenerated

		/// <summary>
		/// Invoked after the preview pages have been generated.
		/// </summary>
		protected void OnPreviewPagesGenerated()
		{
			this.Metrics.OnPreviewPagesGenerated();
		}

		#endregion //OnPreviewPagesGenerated

		#region CreatePageAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the preview page at the specified index.
		/// </summary>
		/// <param name="pageNumber">Index of the page.</param>
		/// <returns>The accessible object representing the page.</returns>
		protected internal virtual AccessibleObject CreatePageAccessibilityInstance(int pageNumber)
		{
			return new PreviewPageAccessibleObject(pageNumber, this).AccessibleObject;
		}

		#endregion //CreatePageAccessibilityInstance

		#region OnAppStyleChanged

		/// <summary>
		/// Invoked when the application style has changed.
		/// </summary>
		protected internal virtual void OnAppStyleChanged()
		{
			// The ControlUIElement getter is avoided during disposal so it cannot create a new
			// element.
			UIElement element = !this.Disposing && !this.IsDisposed ? this.ControlUIElement : null;
			if (null != element && !element.Disposed)
			{
				this.SyncBackColor();
				element.DirtyChildElements();
			}
		}

		#endregion //OnAppStyleChanged

		#region OnCurrentZoomChanged

		/// <summary>
		/// Raises the <see cref="CurrentZoomChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected internal virtual void OnCurrentZoomChanged(EventArgs e)
		{
			if (null == e)
				throw new ArgumentNullException("e", SR.GetString("LE_InvalidObjectInstance", typeof(EventArgs).Name));

			EventHandler handler = (EventHandler)this.Events[EventCurrentZoomChanged];
			if (null != handler)
				handler(this, e);
		}

		#endregion //OnCurrentZoomChanged

		#region OnCurrentPageChanged

		/// <summary>
		/// Raises the <see cref="CurrentPageChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected internal virtual void OnCurrentPageChanged(EventArgs e)
		{
			if (null == e)
				throw new ArgumentNullException("e", SR.GetString("LE_InvalidObjectInstance", typeof(EventArgs).Name));

			EventHandler handler = (EventHandler)this.Events[EventCurrentPageChanged];
			if (null != handler)
				handler(this, e);
		}

		#endregion //OnCurrentPageChanged

		#endregion //Protected

		#region Private

		#region ImeMode

		/// <summary>
		/// Since we do not support data entry via the control's surface,
		/// we turn off its input support.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}
		#endregion //ImeMode

		#region OnUserPreferenceChanged
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		private void HookUserPreferenceChanged(bool hook)
		{
			if (hook)
				Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			else
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
		}

		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			if (e.Category == Microsoft.Win32.UserPreferenceCategory.Window)
			{
				// This uses Metrics, so the metrics are created if they do not exist yet.
				this.Metrics.OnClientAreaChanged();
			}
		}
		#endregion // OnUserPreferenceChanged
	
		#region ValidateZoomRange
		/// <summary>
		/// For cross checking in a debug build. Should not show up in a retail build.
		/// </summary>
		/// <param name="zoomRange"></param>
		[ System.Diagnostics.Conditional("DEBUG") ]
		private void ValidateZoomRange(double[] zoomRange)
		{
			// An empty or null set is not checked. The check only runs in DEBUG builds.
			if (null == zoomRange || 0 == zoomRange.Length)				
				return;

			double last = double.MinValue;

			for (int index = 0; index < zoomRange.Length; index++)
			{
				double zoom = zoomRange[index];
				System.Diagnostics.Debug.Assert(MinimumZoom <= zoom); 
				System.Diagnostics.Debug.Assert(zoom <= MaximumZoom); 
				System.Diagnostics.Debug.Assert(0 < zoom, "Zoom must be greater than 0 to be valid!");
			}
		}
		#endregion // ValidateZoomRange

		#region GetScrollTip

		private string GetScrollTip(int pageNumber)
		{
			// Formats the tip with the given page number and the total page count.
			return SR.GetString("PrintPreview_Page_Number_ScrollTip", pageNumber, this.PageCount);
		}

		#endregion //GetScrollTip

		#region DisposeToolTip

		private void DisposeToolTip()
		{
			if (null == this.toolTip)
				return;

			// The tip is hidden before it is disposed so that it does not stay on screen.
			this.toolTip.Hide();
			this.toolTip.Dispose();
			this.toolTip = null;
		}

		#endregion //DisposeToolTip

		#endregion //Private

		#region Infragistics
		#region SyncBackColor
		/// <summary>
		/// Sets the control's background color based on the current settings and app-styling.
		/// </summary>
		internal void SyncBackColor()
		{
			// A settings object that has not been created is treated as having no appearance, so
			// syncing never allocates Settings.
			base.BackColor = Utilities.ResolveControlBackColor( 
				StyleUtils.GetMainRole( this ),
				Infragistics.Win.Misc.StyleUtils.GetResolutionOrder( this ),
				this.settings != null && this.Settings.HasAppearance ? this.Settings.Appearance : null,
				this.backColorInternal );
		}

		#endregion //SyncBackColor

		#region ResolvePageAppearance
		/// <summary>
		/// Resolves the appearance for the page element.
		/// </summary>
		/// <param name="page">UltraPreviewPageInfo of the page whose appearance is being resolved.</param>
		/// <param name="appearance">AppearanceData to be update with resolved appearance.</param>
		/// <param name="requestedProps">AppearancePropFlags to struct to be returned indicating which properties were just set.</param>
		internal virtual void ResolvePageAppearance(UltraPreviewPageInfo page, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// UIElementRole ResolutionOrder
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPage, out order);

			// The current page is first resolved with the Active role state and
			// CurrentPageAppearance. The normal pass then only fills properties still requested.
			if (page != null && page.PageNumber == this.CurrentPage)
			{
				// UIElementRole
				if (order.UseStyleBefore && null != role)
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Active);

				// Current Page Appearance
				if (false != this.Settings.HasCurrentPageAppearance && order.UseControlInfo)
					this.Settings.CurrentPageAppearance.MergeData(ref appearance, ref requestedProps);

				// UIElementRole
				if (order.UseStyleAfter && null != role)
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Active);
			}

			// UIElementRole
			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Page Appearance
			if (false != this.Settings.HasPageAppearance && order.UseControlInfo)
				this.Settings.PageAppearance.MergeData(ref appearance, ref requestedProps);

			// UIElementRole
			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Default values

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{
				// Any page properties left unresolved default to white paper with a black border.
				appearance.BackColor = Color.White;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		
		}
		#endregion //ResolvePageAppearance

		#region ResolveMainElemAppearance

		internal void ResolveMainElemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// UIElementRole ResolutionOrder
			ResolutionOrderInfo order = Infragistics.Win.Misc.StyleUtils.GetResolutionOrder(this);
			UIRole role = StyleUtils.GetMainRole(this);

			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (this.Settings.HasAppearance && order.UseControlInfo)
				this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
		
			// Default Values

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.ControlDark;
				requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase) &&
				 appearance.BackColor == SystemColors.ControlDark)
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}
		}
		#endregion //ResolveMainElemAppearance	
	
		#region ResolvePageAreaAppearance
		/// <summary>
		/// Resolves the appearance for the page area element.
		/// </summary>
		/// <param name="appearance">AppearanceData to be update with resolved appearance.</param>
		/// <param name="requestedProps">AppearancePropFlags to struct to be returned indicating which properties were just set.</param>
		internal virtual void ResolvePageAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// UIElementRole ResolutionOrder
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPageArea, out order);

			// UIElementRole
			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// PageAreaAppearance
			if (this.Settings.HasAppearance && order.UseControlInfo)
				this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

			// UIElementRole
			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
		}
		#endregion //ResolvePageAreaAppearance	
	
		#region ResolvePageNumberAppearance
		/// <summary>
		/// Resolves the appearance of the requested page number element.
		/// </summary>
		/// <param name="pageNumber">Index of the page whose page number element is being resolved.</param>
		/// <param name="appearance">AppearanceData to be update with resolved appearance.</param>
		/// <param name="requestedProps">AppearancePropFlags to struct to be returned indicating which properties were just set.</param>
		internal virtual void ResolvePageNumberAppearance(int pageNumber, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolvePageNumberAppearance( pageNumber == this.CurrentPage, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance of the page number element based upon if it is the current page or not.
		/// </summary>
		/// <param name="isCurrentPage">Whether or not the page number represents the current page.</param>
		/// <param name="appearance">AppearanceData to be update with resolved appearance.</param>
		/// <param name="requestedProps">AppearancePropFlags to struct to be returned indicating which properties were just set.</param>
		internal void ResolvePageNumberAppearance(bool isCurrentPage, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// UIElementRole ResolutionOrder
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPageNumber, out order);

			// CurrentPageNumberAppearance or page number appearance
			if ( isCurrentPage )
			{
				// UIElementRole
				if (order.UseStyleBefore && null != role)
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Active);

				if (this.Settings.HasCurrentPageNumberAppearance && order.UseControlInfo)
					this.Settings.CurrentPageNumberAppearance.MergeData(ref appearance, ref requestedProps);

				// UIElementRole
				if (order.UseStyleAfter && null != role)
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Active);
			}

			// UIElementRole
			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (this.Settings.HasPageNumberAppearance && order.UseControlInfo)
				this.Settings.PageNumberAppearance.MergeData(ref appearance, ref requestedProps);

			// UIElementRole
			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			this.ResolveDefaultPageNumberAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Resolves the default properties for the page number element.
		/// </summary>
		/// <param name="appearance">AppearanceData to be update with resolved appearance.</param>
		/// <param name="requestedProps">AppearancePropFlags to struct to be returned indicating which properties were just set.</param>
		internal virtual void ResolveDefaultPageNumberAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Default values
			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{
				appearance.BackColor = Color.White;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}
		#endregion //ResolvePageNumberAppearance	

		#region DirtyChildElements
		internal void DirtyChildElements( bool invalidate )
		{
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( invalidate && !this.IsUpdating && this.IsHandleCreated );
		}

		#endregion //DirtyChildElements

		#region InvalidateElements
		internal void InvalidateElements()
		{
			if ( !this.IsUpdating && this.IsHandleCreated )
				this.Invalidate( );
		}
		#endregion // InvalidateElements	

		#region TerminateCapture
		internal void TerminateCapture()
		{
			if (this.IsHandleCreated && null != this.ControlUIElement)
				this.ControlUIElement.TerminateCapture();
		}
		#endregion //TerminateCapture

		#region OnVisiblePreviewPagesChanged

		internal void OnVisiblePreviewPagesChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[EventVisiblePreviewPagesChanged];
			if (null != handler)
				handler(this, e);
		}

		#endregion //OnVisiblePreviewPagesChanged

		#region EnsureZoomIsInRange

		internal double EnsureZoomIsInRange(double potentialZoom)
		{
			// Example: with the resolved range 0.1 to 4, a zoom of 5 becomes 4 and a zoom of 0.01
			// becomes 0.1.
			return Math.Min(Math.Max(this.MinimumZoomResolved, potentialZoom), this.MaximumZoomResolved);
		}

		#endregion //EnsureZoomIsInRange

		#region ShowScrollTip

		internal void ShowScrollTip(int previewPageNumber)
		{
			if (this.ScrollTipStyleResolved != UltraWinScrollBar.ScrollTipStyle.PageNumberHints)
				return;

			// Checks the field, not the ToolTip property, because the property getter would create
			// the tip.
			bool toolTipExisted = null != this.toolTip;
			this.ToolTip.ToolTipText = this.GetScrollTip(this.GetPreviewPage(previewPageNumber).PageNumber);

			// Only the first call positions and shows the tip. Later calls while scrolling just
			// update its text.
			if (!toolTipExisted)
			{
				// find the vertical scroll bar element
				UIElement scrollBarElement = null;
				foreach (UIElement child in this.ControlUIElement.ChildElements)
				{
					UltraWinScrollBar.ScrollBarUIElement scrollBar = child as UltraWinScrollBar.ScrollBarUIElement;
					if (null != scrollBar && scrollBar.Orientation != System.Windows.Forms.Orientation.Horizontal)
					{
						scrollBarElement = scrollBar;
						break;
					}
				}

				if (null == scrollBarElement)
				{
					this.ToolTip.Show(Control.MousePosition, false);
					return;
				}

				// size the tip using a wide page number so it doesn't resize while scrolling
				string text = this.ToolTip.ToolTipText;
				// The tip is measured with ten times the page count, a wider number than any real
				// one. That keeps its size fixed while the page number changes during scrolling,
				// and the real text is restored right after.
				this.ToolTip.ToolTipText = this.GetScrollTip(this.PageCount * 10);
				this.ToolTip.SetMargin(3, 3, 3, 3);
				Size tipSize = this.ToolTip.CalcRequiredSize();
				this.ToolTip.ToolTipText = text;

				Rectangle tipRect = new Rectangle(Control.MousePosition, tipSize);
				Rectangle scrollBarRect = this.RectangleToScreen(scrollBarElement.Rect);

				// keep the tip from covering the scroll bar
				if (tipRect.IntersectsWith(scrollBarRect))
					tipRect.X -= tipRect.Right - scrollBarRect.Left + 10;

				this.ToolTip.Show(tipRect, 0, true, false, false, scrollBarRect, true, false);
			}
		}

		#endregion //ShowScrollTip

		#region HideScrollTip

		internal void HideScrollTip()
		{
			this.DisposeToolTip();
		}

		#endregion //HideScrollTip

		#region ProcessHorizontalMousePan

		internal void ProcessHorizontalMousePan(int delta)
		{
			UltraWinScrollBar.ScrollBarInfo hSbInfo =this.Metrics.HorizontalScrollInfo;

			// use the value and 1/3 the delta passed in 
			int newValue = hSbInfo.Value + delta/3;

			// enforce range
			newValue = 	Math.Max(hSbInfo.Minimum, Math.Min(hSbInfo.MaximumDragValue, newValue));

			// jump directly to value
			this.Metrics.ScrollHorizontal(newValue, false);
		}

		#endregion //ProcessHorizontalMousePan

		#region ProcessVerticalMousePan

		internal void ProcessVerticalMousePan(int delta)
		{
			UltraWinScrollBar.ScrollBarInfo vSbInfo = this.Metrics.VerticalScrollInfo;

			// use the value and 1/3 the delta passed in 
			int newValue = vSbInfo.Value + delta/3;

			// enforce range for fixed layout
			newValue = 	Math.Min(this.Metrics.VisibleFixedRowScrollBottom, Math.Max(this.Metrics.VisibleFixedRowScrollTop, newValue));
	
			// enforce scrollbar range
			newValue = 	Math.Max(vSbInfo.Minimum, Math.Min(vSbInfo.MaximumDragValue, newValue));

			// jump directly to value
			this.Metrics.ScrollVertical(newValue, false);
		}

		#endregion //ProcessVerticalMousePan

		#region GetCursor
		/// <summary>
		/// Get the thumb cursor based on zoom.
		/// </summary>
		/// <param name="cursorType">The type of cursor to retrieve.</param>
		internal Cursor GetCursor(CursorType cursorType)
		{
			// CursorType is used as an array index, so its values are assumed to run 0..count-1.
			int position = (int)cursorType;

			// Allocate all cursot slots in the array...
			if (null == cursors)
			{
				int count = Enum.GetValues(typeof(CursorType)).Length;
				cursors = new Cursor[count];
				cursorStreams = new System.IO.Stream[count];
			}

			// Each cursor is loaded once and kept until Dispose.
			if (null == cursors[position])
			{
                string resourcePath = null;
                switch ( cursorType )
                {
                    case CursorType.DynamicZoom:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.DynamicZoom.cur";
                        break;
                    case CursorType.HandOpen:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.HandOpen.cur";
                        break;
                    case CursorType.HandClosed:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.HandClosed.cur";
                        break;
                    case CursorType.SnapShot:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.SnapShot.cur";
                        break;
                    case CursorType.ZoomIn:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.ZoomIn.cur";
                        break;
                    case CursorType.ZoomOut:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.ZoomOut.cur";
                        break;
                    case CursorType.ZoomNotAllowed:
                        resourcePath = "Infragistics.Win.Misc.Printing.Cursors.NoZoom.cur";
                        break;
                }

				System.IO.Stream resourceStream = typeof(UltraPrintPreviewControlBase).Module.Assembly.GetManifestResourceStream(resourcePath);
                // Returns null if the resource is not found. The slot stays empty, so the load is
                // attempted again on the next call.
                if (null == resourceStream)
                    return null;

                Cursor resourceCursor = new Cursor(resourceStream);
                cursors[position] = resourceCursor;
				// The stream is kept open for as long as the cursor. Both are released together in
				// Dispose.
				cursorStreams[position] = resourceStream;
			}

			return cursors[position];
		}

		#endregion //GetCursor

		#region CanZoom

		/// <summary>
		/// Determines if if the print preview can be zoomed.
		/// </summary>
		/// <param name="zoomOut">Zoom out if true, otherwise zoom in.</param>
		/// <param name="newZoom">The new zoom value.</param>
		/// <returns>True if is allowed.</returns>
		internal bool CanZoom(bool zoomOut, out double newZoom)
		{
			// Default it to the current zoom in case there aren't any increments...
			newZoom = this.Metrics.VisibleZoom;

			double[] increments = this.DefaultZoomIncrements;
			if (null == increments || 0 == increments.Length)
				return false;
			// The lookup below needs ascending order. The array returned by DefaultZoomIncrements
			// is sorted in place, so its owner's order changes too.
			Array.Sort( increments );

			double currentZoom = this.Metrics.VisibleZoom;

			// Below the smallest increment, zooming in snaps to that increment. Zooming out is
			// refused because no increment is lower.
			if (currentZoom < increments[0])
			{
				if (zoomOut)
					return false;

				newZoom = increments[0];
			}
			else if (currentZoom > increments[increments.Length - 1])
			{
				if (!zoomOut)
					return false;

				newZoom = increments[increments.Length - 1];
			}
			else
			{
				int i=0;
				// Increments were sorted above and currentZoom lies within [first, last] here, so
				// this loop stops at the first increment >= currentZoom and never runs past the
				// end.
				while (increments[i] < currentZoom)
					++i;

				// Between two increments, i already points at the next larger step, so zooming in
				// takes it as is and zooming out steps back one. Example: increments {0.5, 1, 2}
				// with zoom 0.75 give i = 1, so in goes to 1 and out goes to 0.5.
				if (currentZoom != increments[i])
					i = zoomOut ? i - 1 : i;
				else
				{
					// Exactly on the smallest increment there is nothing lower to zoom out to.
					if (zoomOut && 0 == i)
						return false;

					// Exactly on the largest increment there is nothing higher to zoom in to.
					if (!zoomOut && increments.Length - 1 == i)
						return false;
					
					i = zoomOut ? i-1 : i+1;
				}

				newZoom = increments[i];
			}


			// Reports false when the chosen step equals the current zoom, so callers do nothing.
			return (newZoom != currentZoom);
		}

		#endregion //CanZoom

		#region ChangeZoomUsingIncrements

		internal bool ChangeZoomUsingIncrements(bool zoomOut)
		{
			// Find Index of new zoom...
			double newZoom;
			bool canZoom = this.CanZoom(zoomOut, out newZoom);
			if (!canZoom)
				return false;
			
			double currentZoom = this.Metrics.VisibleZoom;

			// Set the new zoom ...
			if (currentZoom != newZoom)
			{
				// Create info about page offsets immedietely before zoom. This will allow
				// us to restore the zoomed page after the new zoom is set.
				//
				PageOffsetInfo info = this.Metrics.CreatePageOffsetInfo();

				// VisibleZoom uses the current zoom following by the metrics
				this.Metrics.SetZoom(newZoom);

				// Scroll back to the original page
				this.Metrics.ScrollUsingPageOffsetInfo( info );

				return true;
			}

			return false;
		}

		#endregion //ChangeZoomUsingIncrements

		#endregion //Infragistics
		#endregion //Methods
	}
}
