using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

using Infragistics.Win.UltraWinScrollBar;


namespace Infragistics.Win.Printing
{
	/// <summary>
	/// UltraPrintPreviewControl is a control which generates a preview of PrintDocument
    /// object and displays it. It also allow for interaction with the preview.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof (Infragistics.Win.Misc.ControlBase),"ToolboxBitmaps.CLR2.UltraPrintPreviewControl.png")]
	[DefaultProperty( "Document" )]
	[ UltraLicense("UltraPrintPreviewControl") ]
    [LicenseProvider(typeof(UltraLicenseProvider))]
	[Shared.LocalizedDescription( "LD_UltraPrintPreviewControl" )]
	public class UltraPrintPreviewControl : UltraPrintPreviewControlBase, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraPreviewPageInfoCollection pageInfo;
		private string printExceptionMsg;
		private PrintDocument document;

		private const bool UseAntiAliasDefault = false;
		private bool useAntiAlias;

		private const bool DisplayPreviewStatusDefault = true;
		private const bool AutoGeneratePreviewDefault = true;

		private const int MaximumPreviewPagesDefault = 0;
		private int maximumPreviewPages;

		private const PreviewMouseAction MouseActionDefault = PreviewMouseAction.Hand;

		private UltraLicense license;
		private PreviewControlKeyActionMappingsCollection keyActionMappings;

		private bool isPreviewGenerationPending;
		private bool isIdleHooked;
		private System.Windows.Forms.Timer previewTimer;

		private bool isPreviewDirty = true;
		private bool displayPreviewStatus = DisplayPreviewStatusDefault;
		private bool autoGeneratePreview = AutoGeneratePreviewDefault;
		private PreviewMouseAction mouseAction = MouseActionDefault;
		private PreviewMouseAction currentMouseAction = MouseActionDefault;

		#endregion Member Variables

		#region Events

        #region PreviewGenerated Event

        private static readonly object EventPreviewGenerated = new object();

        /// <summary>
        /// Occurs when the preview pages are generated.
        /// </summary>
        [Shared.LocalizedDescription( "LD_UltraPrintPreviewControl_E_PreviewGenerated" )]
        [ Shared.LocalizedCategory( "LC_Behavior" )]
        public event EventHandler PreviewGenerated
        {
            add
            {
                this.Events.AddHandler (UltraPrintPreviewControl.EventPreviewGenerated, value);
            }

            remove
            {
                this.Events.RemoveHandler (UltraPrintPreviewControl.EventPreviewGenerated, value);
            }
        }

        /// <summary>
        /// Called when the preview pages are generated.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
        protected virtual void OnPreviewGenerated( EventArgs e )
        {
            EventHandler handler = ( EventHandler )this.Events[ EventPreviewGenerated ];
            if ( handler != null )
                handler( this, e );
        }

        #endregion // PreviewGenerated Event

		#region PreviewInvalidated Event

        private static readonly object EventPreviewInvalidated = new object();

        internal event EventHandler PreviewInvalidated
        {
            add
            {
                this.Events.AddHandler (UltraPrintPreviewControl.EventPreviewInvalidated, value);
            }

            remove
            {
                this.Events.RemoveHandler (UltraPrintPreviewControl.EventPreviewInvalidated, value);
            }
        }

        internal void OnPreviewInvalidated( EventArgs e )
        {
            EventHandler handler = ( EventHandler )this.Events[ EventPreviewInvalidated ];
            if ( handler != null )
                handler( this, e );
        }

        #endregion // PreviewInvalidated Event	
		
        #region ViewHistoryChanged Event

        private static readonly object EventViewHistoryChanged = new object();

        /// <summary>
        /// Occurs when the view history changes.
        /// </summary>
        [Shared.LocalizedDescription( "LD_UltraPrintPreviewControl_E_ViewHistoryChanged" )]
        [ Shared.LocalizedCategory( "LC_Behavior" )]
        public event EventHandler ViewHistoryChanged
        {
            add
            {
                this.Events.AddHandler( UltraPrintPreviewControl.EventViewHistoryChanged, value );
            }

            remove
            {
                this.Events.RemoveHandler( UltraPrintPreviewControl.EventViewHistoryChanged, value );
            }
        }

        /// <summary>
        /// Called when the view history is changed.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
        protected internal virtual void OnViewHistoryChanged( EventArgs e )
        {
            EventHandler handler = ( EventHandler )this.Events[ EventViewHistoryChanged ];
            if ( handler != null )
                handler( this, e );
        }
        #endregion // ViewHistoryChanged Event	
		
        #region SnapshotCreated Event

        private static readonly object EventSnapshotCreated = new object();

        /// <summary>
        /// Occurs when a snapshot is created.
        /// </summary>
        [Shared.LocalizedDescription( "LD_UltraPrintPreviewControl_E_SnapshotCreated" )]
        [ Shared.LocalizedCategory( "LC_Behavior" )]
        public event EventHandler SnapshotCreated
        {
            add
            {
                this.Events.AddHandler( UltraPrintPreviewControl.EventSnapshotCreated, value );
            }

            remove
            {
                this.Events.RemoveHandler( UltraPrintPreviewControl.EventSnapshotCreated, value );
            }
        }

        /// <summary>
        /// Called when a snapshot is created.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
        protected internal virtual void OnSnapshotCreated( EventArgs e )
        {
            EventHandler handler = ( EventHandler )this.Events[ EventSnapshotCreated ];
            if ( handler != null )
                handler( this, e );
        }
        #endregion // SnapshotCreated Event


        #endregion Events
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraPrintPreviewControl( ) 
		{			
            // Store the license from the validation so it does not need to be revalidated.
            this.license = Infragistics.Win.Misc.Utilities.ValidateLicense( typeof( UltraPrintPreviewControl ), this );
        }

		#endregion Constructor	

		#region Base Class Overrides

		#region PageCount

		/// <summary>
		/// Returns the number of preview pages that are displayed.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false )]
		public override int PageCount 
		{
			get 
			{
				if ( this.PageInfo == null )
					return 0;

				return this.PageInfo.Count;
			}
		}
		#endregion //PageCount
	
		#region OnEndInit

		/// <summary>
		/// Called when initialization is complete.
		/// </summary>
		protected override void OnEndInit( )
		{
			// Regenerate preview pages..
			this.InvalidatePreviewInfo( );
			base.OnEndInit( );
		}
		#endregion //OnEndInit

		#region GetPreviewPage

		/// <summary>
		/// Abstract method implementation for retrieving a page.
		/// </summary>
		/// <param name="pageIndex">Index of the page to retrieve.</param>
		/// <returns>PreviewPageInfo object or null if no preview pages have been generated.</returns>
		/// 
		protected internal override UltraPreviewPageInfo GetPreviewPage( int pageIndex )
		{
			// The index is not range checked here; an out-of-range value goes straight to the
			// collection indexer.
			if ( this.PageInfo != null )				
				return this.PageInfo[ pageIndex ];

			return null;
		}
		#endregion //GetPreviewPage

		#region MinimumZoom

		/// <summary>
		/// Gets the minimum zoom that this control supports.
		/// </summary>
		protected internal override double MinimumZoom
		{
			get 
			{
				const double minZoom = 0.05;

				return minZoom;
			}
		}
		#endregion //MinimumZoom

		#region MaximumZoom

		/// <summary>
		/// Gets the maximum zoom that this control supports.
		/// </summary>
		protected internal override double MaximumZoom
		{
			get 
			{
				const double maxZoom = 75.0;

				return maxZoom;
			}
		}
		#endregion //MaximumZoom		 	

		#region DefaultZoom

		/// <summary>
		/// Gets the default zoom for this control.
		/// </summary>
		protected internal override double DefaultZoom
		{
			get 
			{
				// Must be within min and max.
				const double defaultZoom = 1.0;

				// The default must lie between 0.05 and 75, the minimum and maximum returned
				// above.
				Debug.Assert( this.MinimumZoom <= defaultZoom && defaultZoom <= this.MaximumZoom, "This specific control implementation has its MinimumZoom greater than or equal to its DefaultZoom or its DefaultZoom greater than or equal to MaximumZoom." );

				return defaultZoom;
			}
		}
		#endregion //DefaultZoom

		#region IsPointDesignTimeActive

		/// <summary>
		/// Overridden. Returns true if the point is over any part of the control that the designer supports. This function is used by the host and the framework to support design time command routing.
		/// </summary>
		/// <param name="pt">The point to test.</param>
		/// <returns></returns>
		protected internal override bool IsPointDesignTimeActive( Point pt )
		{
			// At design time the classes are placed in design mode to disallow user manipulation of them,
			// thus without this code a user also couldn't click on the areas.
			//
			switch ( this.MouseActionResolved )
			{
				case PreviewMouseAction.DynamicZoom:
				case PreviewMouseAction.ZoomOut:
				case PreviewMouseAction.ZoomIn:
					// Need to make a PreviewPageAreaUIElement active.
					UIElement element = this.ControlUIElement.ElementFromPoint( pt );
					if ( element != null )
					{
						if ( element.GetAncestor( typeof( PreviewPageAreaUIElement ) ) != null )
							return true;
					}
					break;
			}			
            
			return base.IsPointDesignTimeActive( pt );
		}
		#endregion //IsPointDesignTimeActive
	
		#region Dispose

		/// <summary>
		/// Overridden. Called when the control is being disposed.
		/// </summary>
		/// <param name="disposing">True if the control is in the process of being disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Unhooks the static Application.Idle handler and disposes the timer, which would
				// otherwise keep the control alive and fire after disposal.
				this.StopDelayedPrint( );				

				// Also need to set the Document to null so the document can be gc'd (which will
                // gc the print controller as well).
                //
				this.Document = null;
			}

			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region OnHandleCreated
		/// <summary>
		/// Indicates that the handle for the control has been created.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated( e );
			// Generation postponed because there was no handle is resumed here, once deferred
			// callbacks can run.
			if ( this.isPreviewDirty && this.autoGeneratePreview)
				this.StartDelayedPrint( );
		}
		#endregion //OnHandleCreated

		#region OnLostFocus
		/// <summary>
		/// Indicates that the focus has been lost.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			this.VerifyCurrentMouseAction( );
			base.OnLostFocus (e);
		}
		#endregion // OnLostFocus

		#region OnKeyDown
		/// <summary>
		/// Called when a key is pressed..
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown( e );

			// Adjust the mouse action based on the modifier keys (ctrl and shift) if
			// a key is pressed. Since we are checking after the base class has processed
			// the key stroke, any user key action mapping would have been processed by now.
			//
			if ( !e.Handled )
			{
				// On key down, KeyData includes the modifier flag of the key itself, so Ctrl alone
				// arrives as ControlKey|Control; key up below compares without the flag.
				if ( e.KeyData == ( Keys.ControlKey | Keys.Control )
					|| e.KeyData == ( Keys.ShiftKey | Keys.Shift ) )
				{
					if ( PreviewMouseAction.ZoomIn == this.mouseAction
						|| PreviewMouseAction.ZoomOut == this.mouseAction )
					{
						// Resetting the cursor position makes the page area resolve its cursor
						// again so the zoom cursor matches the new modifier state.
						Infragistics.Win.Misc.Utilities.ResetCursorPosition( );
						this.VerifyCurrentMouseAction( );
					}
				}
			}
		}
		#endregion // OnKeyDown

		#region OnKeyUp
		/// <summary>
		/// Called when a key is released.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp( e );

			// Adjust the mouse action based on the modifier keys (ctrl and shift) if
			// a key is released. Since we are checking after the base class has processed
			// the key stroke, any user key action mapping would have been processed by now.
			//
			if ( !e.Handled )
			{
				if ( e.KeyData == Keys.ControlKey || e.KeyData == Keys.ShiftKey )
				{
					if ( PreviewMouseAction.ZoomIn == this.mouseAction
						|| PreviewMouseAction.ZoomOut == this.mouseAction )
					{
						Infragistics.Win.Misc.Utilities.ResetCursorPosition( );
						this.VerifyCurrentMouseAction( );
					}
				}
			}
		}
		#endregion // OnKeyUp

		#region IsInputKey
		/// <summary>
        /// Called when a key is pressed to determine if we want to handle it.
		/// </summary>
		/// <param name="keyData">A Keys value representing the pressed key.</param>
		/// <returns>A value indicating whether the key should be handled.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Adjust the mouse action based on the modifier keys (ctrl and shift) if
			// a key is pressed. Normally when a character is pressed, the KeyUp event
			// never fires. Therefore we have to handle ControlKey and ShiftKey key
			// presses here.
			//
			if ( keyData == Keys.ControlKey || keyData == Keys.ShiftKey )
			{
				return this.mouseAction == PreviewMouseAction.DynamicZoom
					|| this.mouseAction == PreviewMouseAction.ZoomIn
					|| this.mouseAction == PreviewMouseAction.ZoomOut;
			}

			// The current state is passed as a long because the mappings compare against a state
			// bit set.
			if ( this.KeyActionMappings.IsKeyMapped( keyData, ( long )this.CurrentState ) )
				return true;

			return base.IsInputKey (keyData);
		}
		#endregion // IsInputKey   

		#region PageAreaMessage

		/// <summary>
		/// Displayed in the page area if the PageCount is zero.
		/// </summary>
		protected internal override string PageAreaMessage
		{
			get
			{
				// Display a different message at design mode without the document.
				// 
				if ( this.DesignMode && null == this.Document )
				{
					// Use the same string resource at design-time as at runtime.
					//
					return SR.GetString( "PrintPreview_Document_NotSet" );
				}

				// A caught print failure message takes precedence over the base message when no
				// pages were produced.
				if ( null != this.printExceptionMsg && this.printExceptionMsg.Length > 0 )
				{
					
					return this.printExceptionMsg;
				}

				return base.PageAreaMessage;
			}
		}

		#endregion // PageAreaMessage

		#endregion //Base Class Overrides

		#region Properties

		#region Private Properties

		private UltraPreviewPageInfoCollection PageInfo
		{
			// Reading PageInfo with AutoGeneratePreview on schedules a deferred generation, so
			// PageCount, GetPreviewPage and the cursor logic can all trigger work as a side
			// effect.
			get 
			{
				bool initializing = this.IsInitializing;

                // There shouldn't be anything to generate if printPreviewControl is 
                // still initializing.
                // 
                Debug.Assert( initializing == false );

				// With AutoGeneratePreview false, pages appear only through GeneratePreview, and
				// this returns whatever was generated last, or null.
				if ( this.AutoGeneratePreview )
					this.GeneratePreviewHelper( false );

				return this.pageInfo;
			}
		}
		#endregion Private Properties

		/// <summary>
		/// Gets or sets the document to be previewed.
		/// </summary>
		[ DefaultValue( null ) ]
		[Shared.LocalizedDescription( "LD_UltraPrintPreviewControl_P_Document" )]
		[ Shared.LocalizedCategory( "LC_Behavior" )]
		public PrintDocument Document
		{
			get
			{
				return this.document;
			}
			set
			{
				// Setting the same document again does not discard generated pages.
				if ( value == this.document )
					return;

				this.document = value;
				this.InvalidatePreviewInfo( );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.Document );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the preview graphics are drawn with antialiasing.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraPrintPreviewControl_P_UseAntiAlias")]
		[DefaultValue( UltraPrintPreviewControl.UseAntiAliasDefault )]
		[ Shared.LocalizedCategory( "LC_Behavior" )]
		public bool UseAntiAlias
		{
			get
			{
				return this.useAntiAlias;
			}
			set
			{
				if ( this.useAntiAlias == value )
					return;

				this.useAntiAlias = value;
				this.InvalidatePreviewInfo( );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.UseAntiAlias );	
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a status dialog is displayed while the preview pages are generated.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraPrintPreviewControl_P_DisplayPreviewStatus")]
		[DefaultValue( UltraPrintPreviewControl.DisplayPreviewStatusDefault )]
		[ Shared.LocalizedCategory( "LC_Behavior" )]
		public bool DisplayPreviewStatus
		{
			get
			{
				return this.displayPreviewStatus;
			}
			set
			{
				if ( this.displayPreviewStatus == value )
					return;

				this.displayPreviewStatus = value;

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.DisplayPreviewStatus );
			}
		}

		/// <summary>
        /// Gets or sets a value indicating whether preview pages are automatically genereted.
        /// Set this value to false if you want to do this manually by the <see cref="GeneratePreview"/> method.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraPrintPreviewControl_P_AutoGeneratePreview")]
		[DefaultValue( UltraPrintPreviewControl.AutoGeneratePreviewDefault )]
		[ Shared.LocalizedCategory( "LC_Behavior" )]
		public bool AutoGeneratePreview
		{
			get
			{
				return this.autoGeneratePreview;
			}
			set
			{
				if ( this.autoGeneratePreview == value)
					return;

				this.autoGeneratePreview = value;

				// Invalidating repaints the control; painting reads PageInfo, which starts the
				// deferred generation if the preview is dirty.
				if ( this.autoGeneratePreview && this.IsHandleCreated )
					this.Invalidate( );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.AutoGeneratePreview );	
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of preview pages that will be created.
		/// Zero indicates that all of the pages of the document will be created.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraPrintPreviewControl_P_MaximumPreviewPages")]
		[DefaultValue( UltraPrintPreviewControl.MaximumPreviewPagesDefault )]
		[ Shared.LocalizedCategory( "LC_Behavior" )]
		public int MaximumPreviewPages
		{
			get
			{
				return this.maximumPreviewPages;
			}
			set
			{
				if ( this.maximumPreviewPages == value )
					return;

				// Zero means no page limit, so only negatives are rejected. A new value is not
				// applied to pages already generated; it takes effect on the next generation.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be at least '{1}'.", "MaximumPreviewPages", 0 ) );

				this.maximumPreviewPages = value;

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.MaximumPreviewPages );
			}
		}

		#region MouseAction

		/// <summary>
		/// Gets or sets the action to perform when the user presses the left mouse button over the page area.
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraPrintPreviewControl_P_MouseAction")]
		[DefaultValue(PreviewMouseAction.Hand)]
		[ Shared.LocalizedCategory( "LC_Behavior" )]
		public PreviewMouseAction MouseAction
		{
			get
			{
				return this.mouseAction;
			}
			set
			{
				if ( this.mouseAction == value )
					return;

				// Validation runs after the equality check, so an out-of-range value equal to the
				// current one is not checked.
				Infragistics.Win.Misc.Utilities.VerifyIsValidEnum( typeof( PreviewMouseAction ), (int)value );

				this.mouseAction = value;

				//	Release the capture if the mouse was being captured.
				this.TerminateCapture( );

				if ( this.IsHandleCreated )
					Infragistics.Win.Misc.Utilities.ResetCursorPosition( );

				this.VerifyCurrentMouseAction( );

				this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.MouseAction );
			}
		}

		/// <summary>
		/// Returns the resolved mouse action.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public PreviewMouseAction MouseActionResolved
		{
			get
			{
				// When the control is not focused, the modifier keys should not affect the resolved state
				if ( !this.Focused )
					return this.mouseAction;

				if ( this.PageCount == 0 )
					return PreviewMouseAction.None;

				// Check only once for the MouseButtons and get the PageArea UIElement directly.
				//
				if ( System.Windows.Forms.Control.MouseButtons == MouseButtons.Left
					&& null != this.ControlUIElement
					&& this.ControlUIElement.ElementWithMouseCapture is PreviewPageAreaUIElement )
					return ((PreviewPageAreaUIElement)this.ControlUIElement.ElementWithMouseCapture).CurrentMouseAction;

				// Ctrl swaps ZoomIn and ZoomOut and Shift switches either one to DynamicZoom; Ctrl
				// is checked first, so Ctrl+Shift yields the swapped zoom.
				switch ( this.mouseAction )
				{
					case PreviewMouseAction.ZoomOut:
						if ( 0 != ( Control.ModifierKeys & Keys.Control ) )
							return PreviewMouseAction.ZoomIn;

						if ( 0 != ( Control.ModifierKeys & Keys.Shift ) )
							return PreviewMouseAction.DynamicZoom;
						
						break;
					case PreviewMouseAction.ZoomIn:
						if ( 0 != ( Control.ModifierKeys & Keys.Control ) )
							return PreviewMouseAction.ZoomOut;

						if ( 0 != ( Control.ModifierKeys & Keys.Shift ) )
							return PreviewMouseAction.DynamicZoom;
						
						break;
				}

				return this.mouseAction;
			}
		}

		#endregion MouseAction
		
		#region CurrentState

		/// <summary>
		/// Gets the value indicating the current state for this control.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraPrintPreviewControlStates CurrentState
		{
			get
			{
				// The result is a bit set used to match key action mappings; each call reads
				// PageCount and so may trigger preview generation.
				UltraPrintPreviewControlStates state = (UltraPrintPreviewControlStates)0;

				if ( this.PageCount > 0 )
					state |= UltraPrintPreviewControlStates.Pages;

				switch ( this.MouseActionResolved )
				{
					case PreviewMouseAction.None:
						state |= UltraPrintPreviewControlStates.MouseActionNone;
						break;
					case PreviewMouseAction.Hand:
						state |= UltraPrintPreviewControlStates.MouseActionHand;
						break;
					case PreviewMouseAction.DynamicZoom:
						state |= UltraPrintPreviewControlStates.MouseActionDynamicZoom;
						break;
					case PreviewMouseAction.Snapshot:
						state |= UltraPrintPreviewControlStates.MouseActionSnapshot;
						break;
					case PreviewMouseAction.ZoomIn:
						state |= UltraPrintPreviewControlStates.MouseActionZoomIn;
						break;
					case PreviewMouseAction.ZoomOut:
						state |= UltraPrintPreviewControlStates.MouseActionZoomOut;
						break;
				}

                if ( this.HasPreviousView )
					state |= UltraPrintPreviewControlStates.HasPreviousView;

                if ( this.HasNextView )
					state |= UltraPrintPreviewControlStates.HasNextView;

                if ( this.HasPreviousPage )
					state |= UltraPrintPreviewControlStates.HasPreviousPage;

                if ( this.HasNextPage )
					state |= UltraPrintPreviewControlStates.HasNextPage;

				return state;
			}
		}

		#endregion CurrentState

		#region KeyActionMappings

		/// <summary>
        /// Returns a collection of <see cref="PreviewControlKeyActionMapping"/> objects that returns all of the keyboard mappings.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public PreviewControlKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new PreviewControlKeyActionMappingsCollection( );

				return this.keyActionMappings;
			}
		}
		#endregion //KeyActionMappings

		#region HasPreviousView

		/// <summary>
		/// Indicates whether there is a previous view in the view history.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPreviousView
		{
			get
			{
				return this.Metrics.CanGoToPreviousView;
			}
		}			
		#endregion HasPreviousView

		#region HasNextView

		/// <summary>
		/// Indicates whether there is a next view in the view history.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNextView
		{
			get
			{
				return this.Metrics.CanGoToNextView;
			}
		}
		#endregion HasNextView

		#region DefaultZoomIncrements

		/// <summary>
		/// Gets the default set of zoom increments when 
		/// none have been explicitly set.
		/// </summary>
		protected internal override double[] DefaultZoomIncrements
		{
		    get
		    {
		        // A new array is returned on each call, so callers may modify it without affecting
		        // later reads.
		        return new double[] 
                { 
                    0.0833, 0.12, 0.25, 0.3333, 0.5, 0.6667, 0.75, 1, 1.25, 1.5, 2, 3, 4, 6, 8, 12, 16
                };
		    }
		}
		#endregion //DefaultZoomIncrements

		#region DefaultZoomMode

		/// <summary>
		/// Gets the default ZoomMode.
		/// </summary>
		protected internal override ZoomMode DefaultZoomMode
		{
		    get
		    {
		        return ZoomMode.Standard;
		    }
		}
		#endregion //DefaultZoomMode

		#region DefaultAcceptsFocus
		/// <summary>
		/// Gets the default value for AcceptsFocus.
		/// </summary>
		protected internal override bool DefaultAcceptsFocus
		{
		    get
		    {
		        return true;
		    }
		}
		#endregion //DefaultAcceptsFocus

		#region DefaultPageNumberDisplayStyle
		/// <summary>
		/// Gets the default PageNumberDisplayStyle.
		/// </summary>
		protected internal override PageNumberDisplayStyle DefaultPageNumberDisplayStyle
		{
		    get
		    {
		        return PageNumberDisplayStyle.None;
		    }
		}
		#endregion //DefaultPageNumberDisplayStyle

		#endregion Properties

		#region Methods	

		#region Public Methods

		#region GeneratePreview

		/// <summary>
		/// Generates the preview pages if they have not already been generated. If the recreate parameter is true, the pages will be regenerated rather than
		/// just checked for existence.
		/// 
		/// This method will override the value of AutoGeneratePreview.
		/// </summary>
		/// <param name="recreate">Indicates whether the preview pages should be recreated rather than simply verified that they exist.</param>
		/// <exception cref="InvalidOperationException">Thrown when the document is not set.</exception>
		public void GeneratePreview( bool recreate )
		{
			// Throw if no document specified.
			// 
			if ( this.document == null )
				throw new InvalidOperationException( SR.GetString( "LE_DocumentNotSet" ) );

			// Recreate discards existing pages and marks the preview dirty; without it, the call
			// below does nothing when the pages are already current.
			if ( recreate )
				this.InvalidatePreviewInfo( );

            // Since this method is public, we should always generate synchronously
			this.GeneratePreviewHelper( true );
		}
		#endregion //GeneratePreview

		#region InvalidatePreview

		/// <summary>
		/// Resets the preview pages. New preview pages will be generated when using the Document when they are needed for display or print.
		/// </summary>
		public void InvalidatePreview( )
		{
			this.InvalidatePreviewInfo( );
		}
		#endregion //InvalidatePreview

        #region PerformAction

        /// <summary>
        /// Performs the specified action.
        /// </summary>
        /// <remarks>
        /// Note: The action is not performed if the state of the control does not resolve to a state
        /// containing all the specified mappings.
        /// </remarks>
        /// <param name="actionCode">The UltraPrintPreviewControlAction code for the action to perform.</param>
        /// <returns>A value indicating whether the action was performed.</returns>
        public bool PerformAction( UltraPrintPreviewControlAction actionCode )
        {
            // Actions are filtered by the mappings against the current state, so for example
            // paging actions are refused when the state lacks the needed bits.
            if ( !this.KeyActionMappings.IsActionAllowed( actionCode, this.CurrentState ) )
                return false;

			// Scroll actions report success only if the position actually changed, so a scroll at
			// the end returns false.
			int originalVertValue = this.Metrics.VerticalScrollInfo.Value;
			int originalHorizValue = this.Metrics.HorizontalScrollInfo.Value;

            switch ( actionCode )
            {
                case UltraPrintPreviewControlAction.ScrollUp:
					this.Metrics.VerticalScrollInfo.PerformAction( ScrollBarAction.LineUp );
					return originalVertValue != this.Metrics.VerticalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollDown:
					this.Metrics.VerticalScrollInfo.PerformAction( ScrollBarAction.LineDown );
					return originalVertValue != this.Metrics.VerticalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollPageUp:
					this.Metrics.VerticalScrollInfo.PerformAction( ScrollBarAction.PageUp );
					return originalVertValue != this.Metrics.VerticalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollPageDown:
					this.Metrics.VerticalScrollInfo.PerformAction( ScrollBarAction.PageDown );
					return originalVertValue != this.Metrics.VerticalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollToTop:
					this.Metrics.VerticalScrollInfo.PerformAction( ScrollBarAction.First );
					return originalVertValue != this.Metrics.VerticalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollToBottom:
					this.Metrics.VerticalScrollInfo.PerformAction( ScrollBarAction.Last );
					return originalVertValue != this.Metrics.VerticalScrollInfo.Value;


                case UltraPrintPreviewControlAction.ScrollLeft:
					this.Metrics.HorizontalScrollInfo.PerformAction( ScrollBarAction.LineUp );
					return originalHorizValue != this.Metrics.HorizontalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollRight:
					this.Metrics.HorizontalScrollInfo.PerformAction( ScrollBarAction.LineDown );
					return originalHorizValue != this.Metrics.HorizontalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollPageLeft:
					this.Metrics.HorizontalScrollInfo.PerformAction( ScrollBarAction.PageUp );
					return originalHorizValue != this.Metrics.HorizontalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollPageRight:
					this.Metrics.HorizontalScrollInfo.PerformAction( ScrollBarAction.PageDown );
					return originalHorizValue != this.Metrics.HorizontalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollToLeft:
					this.Metrics.HorizontalScrollInfo.PerformAction( ScrollBarAction.First );
					return originalHorizValue != this.Metrics.HorizontalScrollInfo.Value;
                case UltraPrintPreviewControlAction.ScrollToRight:
					this.Metrics.HorizontalScrollInfo.PerformAction( ScrollBarAction.Last );
					return originalHorizValue != this.Metrics.HorizontalScrollInfo.Value;


                case UltraPrintPreviewControlAction.ZoomIn:
                    return this.ChangeZoomUsingIncrements( false );
                case UltraPrintPreviewControlAction.ZoomOut:
                    return this.ChangeZoomUsingIncrements( true );


                case UltraPrintPreviewControlAction.PreviousView:
					this.Metrics.GoToPreviousView( );
                    return true;
                case UltraPrintPreviewControlAction.NextView:
					this.Metrics.GoToNextView( );
                    return true;


                case UltraPrintPreviewControlAction.ScrollToFirstPage:
                    this.CurrentPage = 1;
                    return true;
                case UltraPrintPreviewControlAction.ScrollToLastPage:
                    // With no pages this sets CurrentPage to zero.
                    this.CurrentPage = this.PageCount;
                    return true;
                case UltraPrintPreviewControlAction.ScrollToPreviousPage:
                    return this.Metrics.ScrollToPreviousPage( );
                case UltraPrintPreviewControlAction.ScrollToNextPage:
                    return this.Metrics.ScrollToNextPage( );
                

                case UltraPrintPreviewControlAction.ClearViewHistory:
					this.Metrics.ResetViewHistory( true );
                    return true;
            }

            return false;
        }

        #endregion // PerformAction

        #region Print

        /// <summary>
		/// Prints the page(s) that are currently displayed in the control.
		/// </summary>
		/// <param name="showStatusDialog">Indicates whether a print status dialog box should be
		/// shown.</param>
		public void Print( bool showStatusDialog )
		{
			PrintDocument doc = this.Document;
			if ( doc == null )
				return;
	
			// The caller's controller is restored in finally so this print does not replace it
			// permanently.
			PrintController oldController = doc.PrintController;
			
			if ( showStatusDialog )
			{
				// The status dialog wraps a standard controller that sends output to the printer,
				// unlike preview generation which wraps the preview controller.
				UltraStatusPrintController dialogController = new UltraStatusPrintController( new StandardPrintController(), SR.GetString( "UltraStatusPrintDialog_PrintingTitle" ) );
				// The status dialog needs to respect the style settings of the control.
				// 
				dialogController.StyleLibraryName = this.StyleLibraryName;
				dialogController.StyleSetName = this.StyleSetName;
				dialogController.UseAppStyling = this.UseAppStyling;

				doc.PrintController = dialogController;
				( ( UltraStatusPrintController ) doc.PrintController ).DialogCenter = this.CalculateStatusDialogCenter( );
			}else
			{
				doc.PrintController = new ExtendedPrintController();			
			}

			try
			{
				doc.Print( );
				ExtendedPrintController epc = doc.PrintController as ExtendedPrintController;
				UltraStatusPrintController upc = doc.PrintController as UltraStatusPrintController;
				// These controllers record failures instead of throwing, so their exception is
				// checked after Print returns and shown as a warning.
				if ( ( epc != null && epc.PrintException != null ) 
                    || ( upc != null && upc.PrintException != null ) )
				{
					// When both are null the condition above is false, so exactly one of the two
					// is non-null here.
					string exceptionMsg = epc == null ? upc.PrintException.Message : epc.PrintException.Message;
					string msg = SR.GetString( "PrintErrorMessage", exceptionMsg );
                    Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this,
						msg, SR.GetString( "PrintErrorCaption" ),
						MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
			}
			catch( Win32Exception we )
			{
				string msg = SR.GetString( "PrintErrorMessage", we.Message );
                Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this,
					msg, SR.GetString( "PrintErrorCaption" ),
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				doc.PrintController = oldController;
			}
		}
		#endregion //Print

		#endregion Public Methods

		#region Private Methods

		#region ResolvePageAreaAppearance
		
		internal override void ResolvePageAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.Cursor ) )
			{
				appearance.Cursor = this.GetPageAreaCursor( );

				// The cursor flag is cleared only when a cursor was found; a null result leaves it
				// for the base class to resolve.
				if ( appearance.Cursor != null )
					requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
			}

			base.ResolvePageAreaAppearance( ref appearance, ref requestedProps );
		}
		#endregion ResolvePageAreaAppearance

		#region CanPerformMouseAction

		/// <summary>
		/// Indicates if the specified action can be performed given the current state of the control.
		/// </summary>
		/// <param name="action">The PreviewMouseAction code for the action to verify.</param>
		/// <returns>A value indicating whether the action can be performed.</returns>
		internal bool CanPerformMouseAction( PreviewMouseAction action )
		{
			PreviewMouseAction resolvedAction = this.MouseActionResolved;
			
			switch( resolvedAction )
			{
				case PreviewMouseAction.None:
					return true;
				case PreviewMouseAction.Hand:
					{
						// Does the visible area have a scroll range.
						ScrollRange range = this.Metrics.CalculateVisibleAreaScrollRange( );
						// Hand can pan only if the visible area scrolls in some direction;
						// otherwise control falls to the final return, which also returns true.
						if ( range.MaximumHorizontalValue > 0 || range.MaximumVerticalValue > 0 )
							return true;

						break;
					}
				case PreviewMouseAction.ZoomIn:
					return this.Metrics.VisibleZoom < this.MaximumZoomResolved;
				case PreviewMouseAction.ZoomOut:
					return this.Metrics.VisibleZoom > this.MinimumZoomResolved;
				case PreviewMouseAction.DynamicZoom:
					// Always ok to dynamic zoom.
					break;
				// Make sure the operating system actually allows clipboard usage if MouseAction
				// is Snapshot.
				//
				case PreviewMouseAction.Snapshot:
                    // Snapshot copies to the clipboard, so the action is refused when the
                    // environment does not allow clipboard use.
                    return Infragistics.Win.Misc.Utilities.IsClipboardUsagePossible;
            }

			return true;
		}
		#endregion CanPerformMouseAction

		#region ResolveRulerAppearance
		/// <summary>
        /// Resolves the ruler appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		internal void ResolveRulerAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo resolutionOrder;
			UIRole role = Infragistics.Win.Misc.StyleUtils.GetRole( this
				, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRuler, out resolutionOrder );

			// Style roles run before these defaults; each default only fills properties still
			// requested after the role resolved them.
			if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
			{
				if ( null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}

			// backcolor
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.White;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
				
			// forecolor
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = Color.Black;
				
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			// fontsize
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.FontData ) )
			{
				// The ruler font defaults to 7 points when nothing else has set the font.
				appearance.FontData.SizeInPoints = (float)7;
				
				requestedProps = requestedProps & ~AppearancePropFlags.FontData;
			}

		}
		#endregion //ResolveRulerAppearance	
	
		#region ResolveRulerAreaAppearance
		/// <summary>
        /// Resolves the ruler area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isIntersectionArea"></param>
		internal void ResolveRulerAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isIntersectionArea )
		{
			ResolutionOrderInfo resolutionOrder;
			UIRole role = Infragistics.Win.Misc.StyleUtils.GetRole( this
				, isIntersectionArea
					? Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRulerAreaIntersection
					: Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewRulerArea
				, out resolutionOrder );

			if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
			{
				if ( null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			}

			// backcolor
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
				
			
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}
		}
		#endregion //ResolveRulerAreaAppearance	
	
		#region CalculateStatusDialogCenter

		/// <summary>
		/// Calculates the point that will be used as the 
		/// center for the status dialog that is displayed
		/// during generation and printing.
		/// </summary>
		/// <returns>The point around which the status 
		/// dialog will be centered.</returns>
		private Point CalculateStatusDialogCenter()
		{
			Control parent = this.GetTopLevelControlHelper( );

			// If the top level control is null, then we don't have anything to
			// calculate the center from, so simply return an empty point,
			// which will allow the position to be calculated internally.
			//
			if ( parent == null )
				return Point.Empty;

			// Centre of the top-level window in screen coordinates, e.g. Left 100, Width 800 gives
			// X 500.
			return new Point( parent.Left + parent.Width/2, parent.Top + parent.Height/2 );
		}
		#endregion //CalculateStatusDialogCenter

		#region InvalidatePreviewInfo

		/// <summary>
		/// Invalidates the preview page info.
		/// </summary>
		private void InvalidatePreviewInfo( )
		{
			// While initializing, property setters would otherwise drop pages repeatedly;
			// OnEndInit calls this once after initialization completes.
			if ( this.IsInitializing )
				return;

			if ( this.pageInfo != null )
			{				
				this.pageInfo.Dispose( );
				this.pageInfo = null;
			}

			// Clearing the stored exception message lets the next generation show its own result
			// instead of a stale error.
			this.isPreviewDirty		= true;
			this.printExceptionMsg	= null;

            // Allow the metrics class to do whatever it needs to when
            // the document is regenerated.
            this.Metrics.OnPreviewPagesReset();

            // Raised after the metrics are cleared since the metrics will recalculate themselves in response
            this.OnPreviewInvalidated( EventArgs.Empty );
		}
		#endregion InvalidatePreviewInfo

		#region GetTopLevelControlHelper

        private Control GetTopLevelControlHelper()
        {
            try
            {
                // Reading TopLevelControl needs a window permission in partial trust; if it is
                // denied, null is returned and the dialog centre falls back to Point.Empty.
                System.Security.Permissions.UIPermission perm
                    = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                {
                    perm.Assert();
                }


                return this.TopLevelControl;
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
        }
		#endregion GetTopLevelControlHelper

		#region StartDelayedPrint

		/// <summary>
		/// Starts a delayed print operation to generate
		/// new preview pages.
		/// </summary>
		private void StartDelayedPrint()
		{
			// If a preview generation is already pending, then we don't
			// need to do anything.
			//
			if ( this.isPreviewGenerationPending )
				return;

			// The flag is set before hooking so a repeated call while a callback is outstanding
			// returns early instead of adding a second idle handler.
			this.isPreviewGenerationPending = true;

			this.HookAppIdle();
			this.StartPreviewTimer();
		}
		#endregion StartDelayedPrint

		#region StopDelayedPrint

		/// <summary>
		/// Stops a delayed print operation that will
		/// generate a new set of preview pages.
		/// </summary>
		private void StopDelayedPrint()
		{
			this.isPreviewGenerationPending = false;

			this.UnhookAppIdle();
			this.StopPreviewTimer();
		}
		#endregion StopDelayedPrint

		#region HookAppIdle
		/// <summary>
		/// Attaches the idle handler to the Application
		/// Idle event.
		/// </summary>
		private void HookAppIdle()
		{
			if (this.isIdleHooked)
				return;

            // If the control already disposed of itself, we don't want this to be hooked up.
            if (this.IsDisposed || this.Disposing)
                return;

			// Application.Idle is a static event, so this handler keeps the control reachable
			// until it is unhooked; isIdleHooked keeps it from being added twice.
			Application.Idle += new EventHandler(this.OnApplicationIdle);
			this.isIdleHooked = true;
		}
		#endregion HookAppIdle

		#region UnhookAppIdle

		/// <summary>
		/// Detaches the idle handler from the Application
		/// Idle event.
		/// </summary>
		private void UnhookAppIdle()
		{
			// Removing a handler that was never added is harmless for a .NET event, so this runs
			// unconditionally.
			Application.Idle -= new EventHandler(this.OnApplicationIdle);
			this.isIdleHooked = false;
		}
		#endregion UnhookAppIdle

		#region StartPreviewTimer

		/// <summary>
		/// Starts the timer that will track the
		/// auto generation status of the preview.
		/// </summary>
		private void StartPreviewTimer()
		{
			// Always start by stopping the timer.
			//
			this.StopPreviewTimer();

            if (this.IsDisposed || this.Disposing)
                return;

			if ( this.previewTimer == null )
			{
				this.previewTimer = Utilities.CreateTimer();
				this.previewTimer.Tick += new EventHandler(this.OnPreviewTimerTick);
				this.previewTimer.Interval = 1000;
			}

			this.previewTimer.Start( );
		}
		#endregion StartPreviewTimer

		#region StopPreviewTimer

		/// <summary>
		/// Stops the timer that tracks the auto generation
		/// status of the preview (if it is running).
		/// </summary>
		private void StopPreviewTimer()
		{
			// The field is cleared before Stop and Dispose so a re-entrant call finds null and
			// returns.
			System.Windows.Forms.Timer timer = this.previewTimer;
			if ( null == timer )
				return;

			this.previewTimer = null;

			timer.Tick -= new EventHandler(this.OnPreviewTimerTick);
			timer.Stop();
			timer.Dispose();
		}
		#endregion StopPreviewTimer

		#region OnApplicationIdle

		/// <summary>
		/// Called when the application is idle.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnApplicationIdle(object sender, EventArgs e)
		{
			// The pending flag is read before StopDelayedPrint clears it; the idle event and the
			// timer both call here, and whichever fires first does the work while the other finds
			// nothing pending.
			bool pending = this.isPreviewGenerationPending;
			this.StopDelayedPrint();

			if ( pending )
				this.GeneratePreviewHelper( true );
		}
		#endregion OnApplicationIdle

		#region OnPreviewTimerTick

		/// <summary>
		/// Called when the preview timer ticks.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPreviewTimerTick( object sender, EventArgs e )
		{
			// Same handshake as the idle handler: the timer is a fallback at one-second intervals
			// in case the idle event does not arrive.
			bool pending = this.isPreviewGenerationPending;
			this.StopDelayedPrint();

			if ( pending )
				this.GeneratePreviewHelper( true );
		}
		#endregion OnPreviewTimerTick

		#region GeneratePreviewHelper

		/// <summary>
		/// Helper code for extracting the preview generation code.
		/// </summary>
		/// <param name="synchronous">Indicates whether the generation should be synchronous
		/// or performed through the delayed update method.</param>
		private void GeneratePreviewHelper( bool synchronous )
		{
			// If a preview generation is not currently needed, then
			// we don't need to do anything.
			//
			if ( this.isPreviewDirty == false )
				return;

			// The flag is cleared before any work so that re-entrant reads of PageInfo during
			// doc.Print() do not start a second generation; the asynchronous branch sets it back
			// to true.
			this.isPreviewDirty = false;

            if (this.IsDisposed || this.Disposing)
                return;

			// Leaving pageInfo null here makes PageCount report zero, so the page area shows
			// PageAreaMessage instead of pages; the dirty flag has already been cleared, so
			// nothing retries until InvalidatePreviewInfo runs again.
			if ( 
				// There is no document to print so there is no print page info.
				this.document == null 
				||
				// Don't create preview pages while initializing control. Otherwise the print
				// document will more than likely fail because it'll format for the printer instead
				// of format for preview.
				this.IsInitializing
			   )
			{
				this.pageInfo = null;
				this.StopDelayedPrint();
				return;
			}			

			// A non-synchronous request comes from the PageInfo getter, which may run during
			// painting or layout, so generation is deferred to the idle or timer callback instead
			// of printing inline.
			if ( !synchronous )
			{
				// Set the preview as dirty again so that the callback actually
				// does the work.
				//
				this.isPreviewDirty = true;

				// If the handle has not been created, then we can't delay the
				// work since the callback may never get called. In that case,
				// the work will be done the next time anything queries the
				// page info.
				//
				if ( this.IsHandleCreated )
					this.StartDelayedPrint();
			}
			else
			{
				// Cancels any pending idle or timer callback so the same preview is not generated
				// twice after this synchronous pass.
				this.StopDelayedPrint();

				PrintDocument doc = this.document;
				// The document's own controller is saved and restored after printing so the
				// preview controller does not stay attached and affect a later real print.
				PrintController oldController = doc.PrintController;

				UltraPrintPreviewController controller = new UltraPrintPreviewController();
				controller.UseAntiAlias = this.useAntiAlias;
				controller.MaximumPageNumber = this.MaximumPreviewPages;

				if ( this.displayPreviewStatus )
				{
					UltraStatusPrintController statuscontroller = 
						new UltraStatusPrintController( controller );
					statuscontroller.DialogCenter = this.CalculateStatusDialogCenter();
					// Status dialog need to respect the appearance and style settings of the control.
					//
					statuscontroller.StyleLibraryName = this.StyleLibraryName;
					statuscontroller.StyleSetName = this.StyleSetName;
					statuscontroller.UseAppStyling = this.UseAppStyling;

					doc.PrintController = statuscontroller;
				}
				else
					doc.PrintController = controller;

				try
				{
					doc.Print();
				}
				catch ( InvalidPrinterException ipe )
				{
					this.printExceptionMsg = ipe.Message;
				}
				catch ( ArgumentException ae )
				{
					this.printExceptionMsg = ae.Message;
				}

				// Pages are taken from the inner preview controller even when the status
				// controller wrapped it, and even after a caught failure, in which case the
				// collection may hold fewer pages or none.
				this.pageInfo = controller.PreviewPages;

                // Set the dpi for the rulers when the preview is generated
                this.Metrics.RulerInfo.RulerUnitDpi = controller.Dpi;

				doc.PrintController = oldController;

				// Metrics are told about the new pages before the public event is raised, so
				// handlers see up-to-date layout.
				this.OnPreviewPagesGenerated();

				this.OnPreviewGenerated( EventArgs.Empty );
			}
		}

		private delegate void GeneratePreviewCallback( bool synchronous );

		#endregion GeneratePreviewHelper

		#region GetPageAreaCursor
		/// <summary>
        /// Returns the cursor for the page area based on the state.
        /// </summary>
        /// <returns>The underlying cursor or null to use the control's underlying cursor.</returns>
		private Cursor GetPageAreaCursor( )
		{
			if ( false == this.Enabled )
				return null;

			if ( 0 == this.PageCount )
				return null;

			switch ( this.MouseActionResolved )
			{
				case PreviewMouseAction.None:
					return null;
				case PreviewMouseAction.Hand:
					if ( Control.MouseButtons == MouseButtons.Left 
						&& this.ControlUIElement.ElementWithMouseCapture is PreviewPageAreaUIElement )
						return this.GetCursor( CursorType.HandClosed );
					else
						return this.GetCursor( CursorType.HandOpen );
			
				case PreviewMouseAction.ZoomIn:
					// The cursor shows that zoom is not allowed once the current zoom equals the
					// resolved limit exactly.
					if ( this.Settings.Zoom == this.MaximumZoomResolved )
						return this.GetCursor( CursorType.ZoomNotAllowed );

					return this.GetCursor( CursorType.ZoomIn );			

				case PreviewMouseAction.ZoomOut:
					if ( this.Settings.Zoom == this.MinimumZoomResolved )
						return this.GetCursor( CursorType.ZoomNotAllowed );
					
					return this.GetCursor( CursorType.ZoomOut );
				case PreviewMouseAction.DynamicZoom:
					return this.GetCursor( CursorType.DynamicZoom );
				// Make sure the operating system actually allows clipboard usage if MouseAction
				// is Snapshot.
				//
                case PreviewMouseAction.Snapshot:
                    // With clipboard use unavailable the snapshot cursor is not shown and null is
                    // returned.
                    if ( Infragistics.Win.Misc.Utilities.IsClipboardUsagePossible )
                        return this.GetCursor(CursorType.SnapShot);
                    
					break;
			}
		
			return null;
		}
		#endregion //GetPageAreaCursor

		#region VerifyCurrentMouseAction

		private void VerifyCurrentMouseAction()
		{
            // Don't notify prop change when not initialized, because behavior applies may cause problems 
			if (this.IsInitializing)
            {
                this.currentMouseAction = this.mouseAction;
                return;
            }


			// Calculate the mouse action based on the modifier keys and on whether
			// the PreviewPageAreaUIElement is capturing the mouse.
			//
			PreviewMouseAction mouseActionResolved = this.MouseActionResolved;

			// A notification is raised only when the resolved action changes, so repeated key
			// events do not re-notify.
			if ( this.currentMouseAction != mouseActionResolved )
			{
				this.currentMouseAction = mouseActionResolved;

                this.NotifyPropChange( UltraPrintPreviewControlPropertyIds.MouseAction );
			}
		}

		#endregion // VerifyCurrentMouseAction

		#endregion Private Methods

		#endregion Methods

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Returns the license for this instance of the Ultra Licensed component.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
            get { return this.license; }
		}

		#endregion

        #region CreateComponentRole

        /// <summary>
        /// Creates the ComponentRole object for the control
        /// </summary>
        /// <returns>A new ComponentRole</returns>
        protected override ComponentRole CreateComponentRole()
        {
            return new Infragistics.Win.Misc.MiscControlRole(this, Infragistics.Win.Misc.StyleUtils.ComponentType.UltraPrintPreviewControl);
        }

		#endregion CreateComponentRole

		#region About

        /// <summary>
        ///  Retrieves the information about the current build.
        /// </summary>
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraPrintPreviewControl_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [MergableProperty(false)]
        public object About
        {
            get { return null; }
        }

        #endregion // About
    }
}
