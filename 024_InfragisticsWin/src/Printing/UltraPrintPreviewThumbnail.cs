namespace Infragistics.Win.Printing
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.Misc;

	using Drawing = System.Drawing;

	/// <summary>
	/// Provides a smaller 'thumbnail' image representative of an UltraPrintPreview control.
	/// </summary>
	[ToolboxBitmap(typeof(Infragistics.Win.Misc.ControlBase), "ToolboxBitmaps.CLR2.UltraPrintPreviewThumbnail.png")] 
	[ DefaultProperty( "PreviewControl" )]
	[Infragistics.Shared.UltraLicense("UltraPrintPreviewThumbnail")]
	[System.ComponentModel.LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ LocalizedDescription("LD_UltraPrintPreviewThumbnail") ]
	public class UltraPrintPreviewThumbnail : UltraPrintPreviewControlBase, Infragistics.Shared.IUltraLicensedComponent
	{
		/// <summary>
		/// Initializes a new instance of the UltraPrintPreviewThumbnail class.
		/// </summary>
		public UltraPrintPreviewThumbnail()
		{
			// The licence is validated before anything else, so a failed check stops construction
			// before any style or event wiring is done.
			this.license = Infragistics.Win.Misc.Utilities.ValidateLicense(typeof(UltraPrintPreviewThumbnail), this);

			// Selectable follows DefaultAcceptsFocus, which this class overrides to false, so the
			// thumbnail does not take focus by default.
			this.SetStyle(ControlStyles.Selectable, this.DefaultAcceptsFocus);

		}

		#region PreviewControl

		/// <summary>
		/// Returns or sets the UltraPrintPreview control from which the thumbnail is generated and with which the thumbnail interacts.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_PreviewControl")]
		public UltraPrintPreviewControl PreviewControl
		{
			get 
			{
				return this.previewControl;
			}

			set 
			{
				// Assigning the same control again returns early, so handlers are never attached
				// twice and the metrics are not reset for no reason.
				if ( this.previewControl == value )
					return;

				// Every handler attached below is detached from the old control first; if the two
				// lists drift apart, a replaced or disposed preview control keeps calling into
				// this thumbnail.
				if ( this.previewControl != null )
				{
					this.previewControl.Disposed -= new System.EventHandler(this.OnPreviewControlDisposed);
					this.previewControl.PreviewGenerated -= new System.EventHandler(this.OnPreviewGenerated);
					this.previewControl.PreviewInvalidated -= new System.EventHandler(this.OnPreviewInvalidated);
					this.previewControl.VisiblePreviewPagesChanged -= new System.EventHandler(this.OnVisiblePreviewPagesChanged);
					this.previewControl.Paint -= new PaintEventHandler(this.OnPreviewPaint);
					this.previewControl.CurrentPageChanged -= new System.EventHandler(this.OnPreviewCurrentPageChanged);
				}

				this.previewControl = value;

				if ( this.previewControl != null )
				{
					this.previewControl.Disposed += new System.EventHandler(this.OnPreviewControlDisposed);
					this.previewControl.PreviewGenerated += new System.EventHandler(this.OnPreviewGenerated);
					this.previewControl.PreviewInvalidated += new System.EventHandler(this.OnPreviewInvalidated);
					this.previewControl.VisiblePreviewPagesChanged += new System.EventHandler(this.OnVisiblePreviewPagesChanged);
					this.previewControl.Paint += new PaintEventHandler(this.OnPreviewPaint);
					this.previewControl.CurrentPageChanged += new System.EventHandler(this.OnPreviewCurrentPageChanged);
				}

				// While initializing, the metrics are left alone because other properties may not
				// be set yet. Outside initialization the pages are always reset first and only
				// rebuilt when a new control is assigned, so clearing the property leaves the
				// thumbnail empty.
				if ( !this.IsInitializing )
				{
					this.Metrics.OnPreviewPagesReset();

					if ( value != null )
						this.Metrics.OnPreviewPagesGenerated();
				}

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.PreviewControl );
			}
		}

		#endregion PreviewControl

		#region ViewBoxAppearance

		/// <summary>
		/// Provides access to the <see cref="Infragistics.Win.Appearance"/> object that defines the behaviors of the preview page view box.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The UltraPrintPreviewThumbnail provides the ability to assign an <see cref="Infragistics.Win.Appearance"/> to specific components of the thumbnail. This provides the ability to have much more control over the appearance, context, state, and allowed actions for particular component.
		/// </para>
		/// <para class="note"><b>Note:</b> The &quot;sum total&quot; appearance that is applied to a particular component of the UltraPrintPreviewThumbnail is based upon the AppStyle selected for the UltraPrintPreview instance and resolved via the method described in the AppStyle topic for &quot;Specifying Resolution Order&quot;. The allowed properties of the &quot;root&quot; control-level Appearance set in this step are also bounded by the component-specific properties which are exposed through the properties controlling AppStyling of that particular component.
		/// <see cref="ViewBoxAppearance" /> is NOT a root-level appearance, and cannot be specified as a role in the AppStylingRoles collection on an AppStyleBase.
		/// </para>
		/// <seealso cref="Infragistics.Win.Printing.Metrics.PreviewPageViewBoxRectangle"/>
		/// <seealso cref="Infragistics.Win.Printing.UltraPrintPreviewElement.Style"/>
		/// <seealso cref="PageAppearance"/>
		/// <seealso cref="PageNumberAppearance"/>
		/// <seealso cref="CurrentPageAppearance"/>
		/// <seealso cref="CurrentPageNumberAppearance"/>
		/// <seealso cref="Infragistics.Win.Appearance.Merge(Infragistics.Win.Appearance)"/>
		/// <seealso cref="Infragistics.Win.Appearance.MergeData(ref Infragistics.Win.AppearanceData, ref AppearancePropFlags)"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_ViewBoxAppearance")]
		public AppearanceBase ViewBoxAppearance
		{
			get 
			{
				// The holder is created lazily on first read, so reading the property is enough to
				// make it exist, and HasViewBoxAppearance then depends on the holder's own state.
				if ( this.viewBoxAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.viewBoxAppearanceHolder );

				return this.viewBoxAppearanceHolder.Appearance;
			}

			set 
			{
				this.SetAppearanceHolder( ref this.viewBoxAppearanceHolder, value );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ViewBoxAppearance);
			}
		}

		/// <summary>
		/// Returns true if the ViewBoxAppearance property has been set (non-default value).
		/// </summary>
		/// <seealso cref="ViewBoxAppearance"/>
		/// <seealso cref="ResetViewBoxAppearance"/>
		/// <seealso cref="ShouldSerializeViewBoxAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasViewBoxAppearance
		{
			get 
			{
				return (this.viewBoxAppearanceHolder != null) ? this.viewBoxAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Determines whether the <b>ViewBoxAppearance</b> property should be persisted.
		/// </summary>
		/// <seealso cref="ResetViewBoxAppearance"/>
		/// <seealso cref="ViewBoxAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeViewBoxAppearance()
		{
			return this.viewBoxAppearanceHolder != null && this.viewBoxAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ViewBoxAppearance to its default values.
		/// </summary>
		/// <seealso cref="ViewBoxAppearance"/>
		/// <seealso cref="ShouldSerializeViewBoxAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetViewBoxAppearance()
		{
			if ( this.HasViewBoxAppearance )
			{
				// Elements are invalidated before the holder is reset, while the old appearance is
				// still attached.
				this.InvalidateElements();
				this.viewBoxAppearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ViewBoxAppearance );
			}
		}
		#endregion ViewBoxAppearance

		#region CurrentState

		/// <summary>
		/// Returns the current state of the UltraPrintPreviewThumbnail.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraPrintPreviewThumbnailStates CurrentState
		{
			get 
			{
				// The result is a flag set. With no preview control PageCount is 0, so the Pages
				// flag is absent and key mappings that need pages are filtered out.
				UltraPrintPreviewThumbnailStates currentState = 0;

				if ( this.PageCount > 0 )
					currentState |= UltraPrintPreviewThumbnailStates.Pages;

				if ( this.HasPreviousPage )
					currentState |= UltraPrintPreviewThumbnailStates.HasPreviousPage;

				if ( this.HasNextPage )
					currentState |= UltraPrintPreviewThumbnailStates.HasNextPage;

				return currentState;
			}
		}

		#endregion CurrentState

		#region KeyActionMappings

		/// <summary>
		/// Contains the associations between a key and an action.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PreviewThumbnailKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				// The mappings collection is created on first use and kept for the life of the
				// control.
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new PreviewThumbnailKeyActionMappingsCollection();

				return this.keyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region CurrentPreviewPageNumberAppearance

		/// <summary>
		/// Provides access to the <see cref="Infragistics.Win.Appearance"/> object that defines the settings for the current page number of the underlying UltraPrintPreview control's appearances.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The UltraPrintPreviewThumbnail provides the ability to assign an <see cref="Infragistics.Win.Appearance"/> to specific components of the thumbnail. This provides the ability to have much more control over the appearance, context, state, and allowed actions for particular component.
		/// </para>
		/// <para class="note"><b>Note:</b> The &quot;sum total&quot; appearance that is applied to a particular component of the UltraPrintPreviewThumbnail is based upon the AppStyle selected for the UltraPrintPreview instance and resolved via the method described in the AppStyle topic for &quot;Specifying Resolution Order&quot;. The allowed properties of the &quot;root&quot; control-level Appearance set in this step are also bounded by the component-specific properties which are exposed through the properties controlling AppStyling of that particular component&quot;.</para>
		/// <seealso cref="PageAppearance"/>
		/// <seealso cref="PageNumberAppearance"/>
		/// <seealso cref="CurrentPageAppearance"/>
		/// <seealso cref="UltraPrintPreviewThumbnail.CurrentPreviewPageAppearance"/>
		/// <seealso cref="UltraPrintPreviewThumbnail.ViewBoxAppearance"/>
		/// <seealso cref="Infragistics.Win.Appearance.Merge(Infragistics.Win.Appearance)"/>
		/// <seealso cref="Infragistics.Win.Appearance.MergeData(ref Infragistics.Win.AppearanceData, ref AppearancePropFlags)"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_CurrentPreviewPageNumberAppearance")]
		public AppearanceBase CurrentPreviewPageNumberAppearance
		{
			get 
			{
				if ( this.currentPreviewPageNumberAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.currentPreviewPageNumberAppearanceHolder );

				return this.currentPreviewPageNumberAppearanceHolder.Appearance;
			}

			set 
			{
				this.SetAppearanceHolder( ref this.currentPreviewPageNumberAppearanceHolder, value );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance);
			}
		}

		/// <summary>
		/// Returns true if the CurrentPreviewPageNumberAppearance property has been set (non-default value).
		/// </summary>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="ResetCurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="ShouldSerializeCurrentPreviewPageNumberAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCurrentPreviewPageNumberAppearance
		{
			get 
			{
				return (this.currentPreviewPageNumberAppearanceHolder != null) ? this.currentPreviewPageNumberAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Determines whether the <b>CurrentPreviewPageNumberAppearance</b> property should be persisted.
		/// </summary>
		/// <seealso cref="ResetCurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCurrentPreviewPageNumberAppearance()
		{
			return this.currentPreviewPageNumberAppearanceHolder != null && this.currentPreviewPageNumberAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CurrentPreviewPageNumberAppearance to its default values.
		/// </summary>
		/// <seealso cref="CurrentPreviewPageNumberAppearance"/>
		/// <seealso cref="ShouldSerializeCurrentPreviewPageNumberAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCurrentPreviewPageNumberAppearance()
		{
			if ( this.HasCurrentPreviewPageNumberAppearance )
			{
				this.InvalidateElements();
				this.currentPreviewPageNumberAppearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance );
			}
		}
		#endregion CurrentPreviewPageNumberAppearance

		#region CurrentPreviewPageAppearance

		/// <summary>
		/// Provides access to the <see cref="Infragistics.Win.Appearance"/> object that defines the settings for the preview page being displayed in the underlying UltraPrintPreview control's appearances.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The UltraPrintPreviewThumbnail provides the ability to assign an <see cref="Infragistics.Win.Appearance"/> to specific components of the thumbnail. This provides the ability to have much more control over the appearance, context, state, and allowed actions for particular component.
		/// </para>
		/// <para class="note"><b>Note:</b> The &quot;sum total&quot; appearance that is applied to a particular component of the UltraPrintPreviewThumbnail is based upon the AppStyle selected for the UltraPrintPreview instance and resolved via the method described in the AppStyle topic for &quot;Specifying Resolution Order&quot;. The allowed properties of the &quot;root&quot; control-level Appearance set in this step are also bounded by the component-specific properties which are exposed through the properties controlling AppStyling of that particular component&quot;.</para>
		/// <seealso cref="PageAppearance"/>
		/// <seealso cref="PageNumberAppearance"/>
		/// <seealso cref="CurrentPageAppearance"/>
		/// <seealso cref="CurrentPageNumberAppearance"/>
		/// <seealso cref="UltraPrintPreviewThumbnail.ViewBoxAppearance"/>
		/// <seealso cref="UltraPrintPreviewThumbnail.CurrentPreviewPageNumberAppearance"/> 
		/// <seealso cref="Infragistics.Win.Appearance.Merge(Infragistics.Win.Appearance)"/>
		/// <seealso cref="Infragistics.Win.Appearance.MergeData(ref Infragistics.Win.AppearanceData, ref AppearancePropFlags)"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_CurrentPreviewPageAppearance")]
		public AppearanceBase CurrentPreviewPageAppearance
		{
			get 
			{
				if ( this.currentPreviewPageAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.currentPreviewPageAppearanceHolder );

				return this.currentPreviewPageAppearanceHolder.Appearance;
			}

			set 
			{
				this.SetAppearanceHolder( ref this.currentPreviewPageAppearanceHolder, value );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPreviewPageAppearance);
			}
		}

		/// <summary>
		/// Returns true if the CurrentPreviewPageAppearance property has been set (non-default value).
		/// </summary>
		/// <seealso cref="CurrentPreviewPageAppearance"/>
		/// <seealso cref="ResetCurrentPreviewPageAppearance"/>
		/// <seealso cref="ShouldSerializeCurrentPreviewPageAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCurrentPreviewPageAppearance
		{
			get 
			{
				return (this.currentPreviewPageAppearanceHolder != null) ? this.currentPreviewPageAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Determines whether the <b>CurrentPreviewPageAppearance</b> property should be persisted.
		/// </summary>
		/// <seealso cref="ResetCurrentPreviewPageAppearance"/>
		/// <seealso cref="CurrentPreviewPageAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCurrentPreviewPageAppearance()
		{
			return this.currentPreviewPageAppearanceHolder != null && this.currentPreviewPageAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CurrentPreviewPageAppearance to its default values.
		/// </summary>
		/// <seealso cref="CurrentPreviewPageAppearance"/>
		/// <seealso cref="ShouldSerializeCurrentPreviewPageAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCurrentPreviewPageAppearance()
		{
			if ( this.HasCurrentPreviewPageAppearance )
			{
				this.InvalidateElements();
				this.currentPreviewPageAppearanceHolder.Reset();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPreviewPageAppearance );
			}
		}
		#endregion CurrentPreviewPageAppearance

		#region ViewBoxDisplayStyle

		private const ViewBoxDisplayStyle ViewBoxDisplayStyleDefault = ViewBoxDisplayStyle.AllVisiblePreviewPages;

		private ViewBoxDisplayStyle viewBoxDisplayStyle;

		/// <summary>
		/// Determines how the UltraPrintPreviewThumbnail's dragging view box is displayed.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ViewBoxDisplayStyle"/>
		/// <seealso cref="Metrics.PreviewPageViewBoxRectangle"/>
		/// </remarks>
		[DefaultValue(ViewBoxDisplayStyle.AllVisiblePreviewPages)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_ViewBoxDisplayStyle")]
		public ViewBoxDisplayStyle ViewBoxDisplayStyle
		{
			get 
			{
				return this.viewBoxDisplayStyle;
			}

			set
			{
				if ( value == this.viewBoxDisplayStyle )
				    return;

				Misc.Utilities.VerifyIsValidEnum(typeof(ViewBoxDisplayStyle), (int)value);

				this.viewBoxDisplayStyle = value;

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ViewBoxDisplayStyle );
			}
		}

		#endregion ViewBoxDisplayStyle


		#region ViewBoxDragMode
		
		private ViewBoxDragMode viewBoxDragMode;

		/// <summary>
		/// Determines the dragging behavior of the UltraPrintPreviewThumbnail's dragging view box.
		/// </summary>
		/// <remarks>
		/// <p class="body">NOTE: By default (i.e. the ViewBoxDragMode property being set to the default ViewBoxDragMode.Default value) if Ctrl is pressed during the drag of the view box the behavior is view box is restricted within the page limits. Otherwise, the view box can be dragged freely.</p>
		/// <seealso cref="ViewBoxDragModeResolved"/>
		/// </remarks>
		[DefaultValue(ViewBoxDragMode.Default)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraPrintPreviewThumbnail_P_ViewBoxDragMode")]
		public ViewBoxDragMode ViewBoxDragMode
		{
			get
			{
				return viewBoxDragMode;
			}

			set
			{
				if (value == viewBoxDragMode)
					return;

				Misc.Utilities.VerifyIsValidEnum(typeof(ViewBoxDragMode), (int)value);

				this.viewBoxDragMode = value;

				this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ViewBoxDragMode);
			}
		}

		/// <summary>
		/// Returns the actual ViewBoxDragMode that will be used when the user drag's the UltraPrintPreviewThumbnail's dragging view box.
		/// </summary>
		/// <remarks>
		/// NOTE: By default (i.e. the ViewBoxDragMode property being set to the default ViewBoxDragMode.Default value) if Ctrl is pressed during the drag of the view box the behavior is view box is restricted within the page limits. Otherwise, the view box can be dragged freely.
		/// </remarks>
		/// <seealso cref="ViewBoxDragMode"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ViewBoxDragMode ViewBoxDragModeResolved
		{
			get
			{
				// An explicit mode always wins. Default is resolved each time it is read from the
				// live Ctrl key state, so its value can change during a drag.
				if (viewBoxDragMode != ViewBoxDragMode.Default)
					return viewBoxDragMode;

				return (Control.ModifierKeys & Keys.Control) != 0
					? ViewBoxDragMode.RestrictWithinPage
					: ViewBoxDragMode.Free;
			}
		}

		#endregion ViewBoxDragMode

		#region PerformAction

		/// <summary>
		/// Executes an UltraPrintPreviewThumbnailAction on the UltraPrintPreviewThumbnail.
		/// </summary>
		/// <returns>True if the action was successfully executed. False if the action was not allowed.</returns>
		/// <remarks>
		/// <seealso cref="KeyActionMappings"/>
		/// </remarks>
		public bool PerformAction(UltraPrintPreviewThumbnailAction actionCode)
		{
			// verify that the action is allowed
			// 
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, this.CurrentState))
				return false;

			// check if the action was performed
			// 
			int beforeScrollPosition;
			int afterScrollPosition;

			switch (actionCode)
			{
				case UltraPrintPreviewThumbnailAction.ScrollUp:
					// Each scroll case compares the position before and after, so a scroll already
					// at its limit reports false. For example, ScrollToTop when Value is already 0
					// returns false.
					beforeScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					this.Metrics.VerticalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.SmallDecrement);
					afterScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollDown:
					beforeScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					this.Metrics.VerticalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.SmallIncrement);
					afterScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollPageUp:
					beforeScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					this.Metrics.VerticalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.LargeDecrement);
					afterScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollPageDown:
					beforeScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					this.Metrics.VerticalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.LargeIncrement);
					afterScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollToTop:
					beforeScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					this.Metrics.VerticalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.First);
					afterScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollToBottom:
					beforeScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					this.Metrics.VerticalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.Last);
					afterScrollPosition = this.Metrics.VerticalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollLeft:
					beforeScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					this.Metrics.HorizontalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.SmallDecrement);
					afterScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollRight:
					beforeScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					this.Metrics.HorizontalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.SmallIncrement);
					afterScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollPageLeft:
					beforeScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					this.Metrics.HorizontalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.LargeDecrement);
					afterScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollPageRight:
					beforeScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					this.Metrics.HorizontalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.LargeIncrement);
					afterScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollToLeft:
					beforeScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					this.Metrics.HorizontalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.First);
					afterScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollToRight:
					beforeScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					this.Metrics.HorizontalScrollInfo.PerformAction(UltraWinScrollBar.ScrollBarAction.Last);
					afterScrollPosition = this.Metrics.HorizontalScrollInfo.Value;
					return beforeScrollPosition != afterScrollPosition;

				case UltraPrintPreviewThumbnailAction.ScrollToFirstPage:
					// The page actions report true without checking whether the page actually
					// changed, unlike the scroll actions above.
					this.CurrentPage = 1;
					return true;

				case UltraPrintPreviewThumbnailAction.ScrollToLastPage:
					this.CurrentPage = this.PageCount;
					return true;

				case UltraPrintPreviewThumbnailAction.ScrollToPreviousPage:
					return this.Metrics.ScrollToPreviousPage();

				case UltraPrintPreviewThumbnailAction.ScrollToNextPage:
					return this.Metrics.ScrollToNextPage();

				case UltraPrintPreviewThumbnailAction.ZoomOut:
				case UltraPrintPreviewThumbnailAction.ZoomIn:
					// Both zoom actions share one call; the flag is true for ZoomOut and false for
					// ZoomIn.
					return this.ChangeZoomUsingIncrements(actionCode == UltraPrintPreviewThumbnailAction.ZoomOut);
			}

			// Action codes with no case here report false.
			return false;
		}
		#endregion PerformAction

		#region Event Handlers

		private void OnPreviewControlDisposed(object sender, System.EventArgs e)
		{
			// Clearing the property goes through the setter, which detaches every handler from the
			// disposed control and resets the metrics.
			this.PreviewControl = null;
		}

		private void OnPreviewGenerated(object sender, System.EventArgs e)
		{
			this.Metrics.OnPreviewPagesGenerated();
		}

		private void OnPreviewInvalidated(object sender, System.EventArgs e)
		{
			this.Metrics.OnPreviewPagesReset();
		}

		private void OnPreviewPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// When the preview control paints, the thumbnail repaints synchronously so both stay
			// in step. This is skipped without a handle, while hidden, or while updates are
			// suspended.
			if ( this.IsHandleCreated && this.Visible && !this.IsUpdating )
				this.Update();
		}

		private void OnVisiblePreviewPagesChanged(object sender, System.EventArgs e)
		{
			// Change notifications raised while the metrics are verifying are ignored, so the
			// verification does not re-dirty the elements it is computing.
			if ( this.Metrics.IsVerifyingMetrics )
				return;

			this.DirtyChildElements(true);
		}

		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( appearanceHolder == null )
			{
				appearanceHolder = new AppearanceHolder();

				appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
		}

		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			// The holder is replaced when it is missing, has no appearance, or holds a different
			// object; the same appearance assigned again is a no-op.
			if ( appearanceHolder == null || !appearanceHolder.HasAppearance || value != appearanceHolder.Appearance ) 
			{
				if ( appearanceHolder == null )
					this.CreateAppearanceHolder( ref appearanceHolder );
				
				appearanceHolder.Appearance = value;
			}
		}

		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( appearanceHolder != null )
			{
				// The handler is detached before the reset, so resetting the holder during
				// disposal raises no property change back into this control.
				appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}
		
		private void OnPreviewCurrentPageChanged( object sender, System.EventArgs e )
		{
			this.EnsureCurrentPreviewPageIsInView();
		}
		#endregion Event Handlers

		#region Misc Methods

		internal void EnsureCurrentPreviewPageIsInView()
		{
			if ( this.PreviewControl == null )
				return;

			// verify that the thumbnail is displaying pages
			if ( this.PageCount == 0 )
				return;

			// if the user is dragging the view box, don't mess with the scroll position
			if (this.ControlUIElement != null && this.ControlUIElement.ElementWithMouseCapture is PreviewPageViewBoxUIElement)
				return;

			// verify that the preview page is visible
			int pageNumber = this.PreviewControl.CurrentPage;

			// The preview control's CurrentPage is 1-based while EnsurePageIsInView takes a
			// 0-based index; page 3 becomes index 2.
			this.Metrics.EnsurePageIsInView( pageNumber - 1 );
		}

		internal void ResolveViewBoxAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// resolve the appearance in order based on the resolution order
			// 
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPageViewBox, out order);

			// resolve appearance from the role
			//
			if (order.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// resolve appearance from the control
			//
			if (this.HasViewBoxAppearance && order.UseControlInfo)
				this.ViewBoxAppearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && role != null)
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
	
			// set some defaults
			if ( Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor ) )
			{ 
				appearance.BorderColor = System.Drawing.Color.Red; 
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}


		internal override void ResolvePageAppearance(UltraPreviewPageInfo page, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The thumbnail's own current page is merged before the page current in the preview
			// control, so where both match, thumbnail settings win for any property they set.
			if ( page    != null &&
				 page.PageNumber == this.CurrentPage &&
				 this.Settings.HasCurrentPageAppearance )
			{
				this.Settings.CurrentPageAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( page    != null && 
			   this.previewControl != null && 
			   page.PageNumber == this.previewControl.CurrentPage &&
			   this.HasCurrentPreviewPageAppearance )
			{
				this.CurrentPreviewPageAppearance.MergeData( ref appearance, ref requestedProps );
			}

			base.ResolvePageAppearance(page, ref appearance, ref requestedProps);
		}

		internal override void ResolvePageNumberAppearance(int pageNumber, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolvePageNumberAppearance( pageNumber == this.CurrentPage, 
				this.previewControl != null && pageNumber == this.previewControl.CurrentPage, 
				ref appearance, 
				ref requestedProps );
		}

		internal void ResolvePageNumberAppearance( bool currentThumbnailPage,
			bool currentPrintPreviewPage,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// resolve the appearance in order based on the resolution order
			// 
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.PrintPreviewPageNumber, out order);

			// The current-thumbnail layers run before the current-preview-page layers and the
			// normal layers, so the most specific state supplies properties first.
			if (currentThumbnailPage)
			{
				// resolve appearance from the role
				//
				if (order.UseStyleBefore && role != null)
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.CurrentThumbanailPage );

				// resolve appearance from the control
				//
				if (this.Settings.HasCurrentPageNumberAppearance && order.UseControlInfo)
					this.Settings.CurrentPageNumberAppearance.MergeData(ref appearance, ref requestedProps);

				if (order.UseStyleAfter && role != null)
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.CurrentThumbanailPage );
			}

			if (currentPrintPreviewPage)
			{
				// resolve appearance from the role
				//
				if (order.UseStyleBefore && role != null)
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.CurrentPrintPreviewPage );

				// resolve appearance from the control
				//
				if (this.HasCurrentPreviewPageNumberAppearance && order.UseControlInfo)
					this.CurrentPreviewPageNumberAppearance.MergeData(ref appearance, ref requestedProps);

				if (order.UseStyleAfter && role != null)
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.CurrentPrintPreviewPage );

				// this takes precedence over both of the control-level objects
				if (Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~(AppearancePropFlags.BackColor);
				}

				if (Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor))
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~(AppearancePropFlags.ForeColor);
				}
			}

			if (order.UseStyleBefore && role != null)
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if (this.Settings.HasPageNumberAppearance && order.UseControlInfo)
				this.Settings.PageNumberAppearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && role != null)
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			this.ResolveDefaultPageNumberAppearance(ref appearance, ref requestedProps);
		}
		#endregion Misc Methods

		#region Cleanup

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Clearing PreviewControl detaches all handlers, so a preview control that
				// outlives this thumbnail no longer references it.
				this.PreviewControl = null;

				this.DisposeAppearanceHolder( ref this.viewBoxAppearanceHolder );
				this.DisposeAppearanceHolder( ref this.currentPreviewPageAppearanceHolder );
				this.DisposeAppearanceHolder( ref this.currentPreviewPageNumberAppearanceHolder );
			}

			base.Dispose( disposing );
		}

		#endregion Cleanup

		#region Base Class Overrides

		#region PageCount

		/// <summary>
		/// Returns the number of preview pages in the underlying UltraPrintPreview control.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int PageCount						
		{ 
			get 
			{ 
				// With no preview control there are no pages; CurrentState and
				// EnsureCurrentPreviewPageIsInView rely on this 0.
				if ( this.PreviewControl == null )
					return 0;

				return this.PreviewControl.PageCount; 
			} 
		}
		#endregion PageCount

		#region GetPreviewPage

		internal protected override UltraPreviewPageInfo GetPreviewPage( int pageIndex )
		{
			if ( this.PreviewControl == null )
				return null;

			return this.PreviewControl.GetPreviewPage( pageIndex );
		}
		#endregion GetPreviewPage

		#region MinimumZoom

		/// <summary>
		/// The thumbnail zoom range is 2% to 75%, the same as the first and last entries of
		/// DefaultZoomIncrements.
		/// </summary>
		internal protected override double MinimumZoom	{ get { return 2.0 / 100.0;	} }
		#endregion MinimumZoom
			
		#region MaximumZoom

		internal protected override double MaximumZoom	{ get { return 3.0 / 4.0;	} }
		#endregion MaximumZoom

		#region DefaultZoom

		/// <summary>
		/// The default zoom is 10%, used with the AutoFlow zoom mode below.
		/// </summary>
		internal protected override double DefaultZoom { get { return 10.0 / 100.0; } }
		#endregion DefaultZoom

		#region DefaultZoomMode

		internal protected override ZoomMode DefaultZoomMode {	get { return ZoomMode.AutoFlow; } }
		#endregion DefaultZoomMode

		#region DefaultAcceptsFocus

		internal protected override bool DefaultAcceptsFocus { get { return false;} }
		#endregion DefaultAcceptsFocus

		#region DefaultPageNumberDisplayStyle

		internal protected override PageNumberDisplayStyle DefaultPageNumberDisplayStyle { get { return PageNumberDisplayStyle.LeftOfRow; } }

		#endregion DefaultPageNumberDisplayStyle

		#region PageAreaMessage

		/// <summary>
		/// Returns the message to be displayed in the PageArea.
		/// </summary>
		protected internal override string PageAreaMessage
		{
			get
			{
				// prompt the developer to set the PreviewControl property
				if ( this.DesignMode && this.PreviewControl == null )
					return Shared.SR.GetString("PrintPreview_PreviewControl_NotSet");
				else
					return base.PageAreaMessage;
			}
		}

		#endregion PageAreaMessage

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Changes are matched by reference to each holder's root appearance. Any change that
			// matches none of them goes to the base class, so appearances the base class owns
			// still get notified.
			if ( this.HasViewBoxAppearance &&
				ReferenceEquals( this.viewBoxAppearanceHolder.RootAppearance, propChangeInfo.Source )  )
			{
				this.InvalidateElements();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.ViewBoxAppearance, propChangeInfo );
			}
			else if ( this.HasCurrentPreviewPageAppearance &&
				ReferenceEquals( this.currentPreviewPageAppearanceHolder.RootAppearance, propChangeInfo.Source ) )
			{
				this.InvalidateElements();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPreviewPageAppearance, propChangeInfo );
			}
			else if ( this.HasCurrentPreviewPageNumberAppearance &&
				ReferenceEquals( this.currentPreviewPageNumberAppearanceHolder.RootAppearance, propChangeInfo.Source ) )
			{
				this.InvalidateElements();

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.CurrentPreviewPageNumberAppearance, propChangeInfo );
			}

			else	
				base.OnSubObjectPropChanged( propChangeInfo );
		}
		#endregion OnSubObjectPropChanged

		#region IsInputKey

		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// if the mapping exists for this key and the action is allowed given
			// the current thumbnail state return true so it will come into our
			// OnKeyDown handler
			//
			if (this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState))
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion IsInputKey

		#region DefaultZoomIncrements

        internal protected override double[] DefaultZoomIncrements
        {
            // A new array is built on each read, so a caller changing it cannot change the
            // defaults. The steps rise from 0.02 to 0.75 to match MinimumZoom and MaximumZoom.
            get { return new double[] { 0.02, 
                                        0.04, 
                                        0.06, 
                                        0.0833, 
                                        0.12, 
                                        0.25, 
                                        0.3333, 
                                        0.5, 
                                        0.6667, 
										0.75}; }
		}
		#endregion DefaultZoomIncrements

		#endregion Base Class Overrides

        #region CreateComponentRole

        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new Infragistics.Win.Misc.MiscControlRole(this, Infragistics.Win.Misc.StyleUtils.ComponentType.UltraPrintPreviewThumbnail);
        }

        #endregion //CreateComponentRole

        #region IUltraLicensedComponent
		
        #region About

		/// <summary>
		/// Returns or sets a structure that contains information about the control's licensing status. This property is read-only at runtime.
		/// </summary>
		[DesignOnly(true)]
		[ LocalizedDescription( "LD_UltraPrintPreviewThumbnail_P_About" ) ]
		[ LocalizedCategory( "LC_Design" ) ]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName( true )]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[MergableProperty( false )]
		public object About 
		{
			get
			{
				// This always returns null; the About editor attribute uses the property only as a
				// design-time hook.
				return	null;
			}
		}

        #endregion About

		// Private internal members
		private UltraPrintPreviewControl	previewControl;
		Infragistics.Shared.UltraLicense    license	= null;

		private AppearanceHolder			viewBoxAppearanceHolder;
		private PreviewThumbnailKeyActionMappingsCollection	keyActionMappings;
		private AppearanceHolder			currentPreviewPageNumberAppearanceHolder;
		private AppearanceHolder			currentPreviewPageAppearanceHolder;

		/// <summary>
		/// Returns or sets the valid license for the component. This property is read-only at runtime.
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License { get { return license; } }

		#endregion IUltraLicensedComponent
	}
}
