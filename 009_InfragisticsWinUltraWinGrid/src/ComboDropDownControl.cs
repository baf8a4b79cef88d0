using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	#region ComboDropDownControl class

	/// <summary>
	/// Summary description for ComboDropDownControl.
	/// </summary>
	//
	[ToolboxItem(false)]
	internal partial class ComboDropDownControl : Control
		// we require a ControlUIElementBase at the root of our UIElements
		// hierarchy so our support structure doesn't get confused
		,IUltraControlElement
        // Gesture Support
		,IGestureConsumer
		,Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
        // Gesture Support
        private IDisposable                             gestureManager;
		private UltraCombo combo;
        
        private System.Windows.Automation.Provider.IRawElementProviderFragment uiAutomationProvider;
        private object nativeWindow;

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		internal ComboDropDownControl( UltraCombo combo )
		{
			this.combo = combo;

			// Set the control styles. We want DoubleBuffering.
			//
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.ResizeRedraw, true );
			// Not selectable, so focus stays on the combo while its drop-down is in use.
			SetStyle( ControlStyles.Selectable, false );

			SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,true);

			// turn mouse clicks and double clicks on
			//
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardClick, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardDoubleClick, true );

            // Gesture Support
            this.gestureManager = GestureInfo.CreateGestureManager(this);
		}
		#endregion Constructor

		#region DisposeGestureManager

		internal void DisposeGestureManager()
        {
            if (this.gestureManager != null)
            {
                this.gestureManager.Dispose();
                this.gestureManager = null;
            }
        }

		#endregion DisposeGestureManager

		#region Refresh

		/// <summary>
		/// Overridden Refresh method that prevents excessive repainting when scrolling
		/// </summary>
		public override void Refresh()
		{
			// to prevent excessive repainting don't refresh if we are scrolling
			//
			if ( this.combo != null && 
				this.combo.DisplayLayout != null &&
				this.combo.DisplayLayout.IsScrolling == false )
				base.Refresh();
		}
		#endregion Refresh

		#region OnResize
		/// <summary>
		/// Catches any resize events forces a redraw of the grid
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnResize(EventArgs eventArgs)
		{
			UltraGridLayout layout = this.combo.DisplayLayout;

			// Skipped while the column regions are initializing their metrics, so resizing then
			// does not dirty metrics being built.
			if (layout != null && !layout.Disposed && !layout.ColScrollRegions.InitializingMetrics)
			{
				layout.DirtyGridElement();

				layout.ColScrollRegions.DirtyMetrics();
				layout.RowScrollRegions.DirtyAllVisibleRows();
			}

			base.OnResize(eventArgs);
		}
		#endregion OnResize

		#region OnPaint
		/// <summary>
		/// Redraws the grid
		/// </summary>
		/// <param name="pe">The paint event arguments</param>
		protected override void OnPaint(PaintEventArgs pe)	
		{
			UIElement uiElement = this.combo.DisplayLayout.UIElementInternal;

			if ( null != uiElement )
			{
				// Use a layout flag to let the row UIElements know that we are drawing. Without this, they
				// could scroll the row into view while they were drawing, which caused the grid rows to be placed 
				// in the wrong spot.
				this.combo.DisplayLayout.InitializeDrawingFlag(true);

				try
				{
					// Draws directly only when double buffering is off, since an off-screen buffer
					// is otherwise in use.
					uiElement.Draw(
						pe.Graphics,
						pe.ClipRectangle,
						!this.GetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer),
						combo.AlphaBlendMode);
				}
				finally
				{
					// Cleared in finally so a drawing failure does not leave the layout believing
					// it is still drawing.
					this.combo.DisplayLayout.InitializeDrawingFlag(false);
				}
			}
		}
		#endregion OnPaint

		#region OnPaintBackground
		/// <summary>
		/// We will always svae paint time by not drawing the background since it's all opaque
		/// </summary>
		/// <param name="pe">The paint event arguments</param>
		protected override void OnPaintBackground(PaintEventArgs pe)
		{}
		#endregion OnPaintBackground

		#region Cursor

		/// <summary>
		/// Returns the cursor for the combo's display layout on ComboDropDownControl.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// A cursor set on the layout's appearance wins; otherwise the current cursor of
				// the main UI element is used.
				if ( null != this.combo && null != this.combo.DisplayLayout 
					&& null != this.combo.DisplayLayout.UIElementInternal )
				{
					AppearanceData appData = new AppearanceData( );

					Infragistics.Win.ResolveAppearanceContext context = new ResolveAppearanceContext( 
						typeof( UltraGridLayout ), AppearancePropFlags.Cursor );

					this.combo.DisplayLayout.ResolveAppearance( ref appData, ref context );

					if ( null != appData.Cursor )
						return appData.Cursor;
				}

				return ((IUltraControlElement)this).MainUIElement.CurrentCursor;
			}
		}

		#endregion Cursor

		#region IUltraControlElement.MainUIElement property implementation

		Infragistics.Win.ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				if ( null == this.combo || null == this.combo.DisplayLayout )
					return null;

				return this.combo.DisplayLayout.UIElement as ControlUIElementBase;
			}
		}


		#endregion IUltraControlElement.MainUIElement

        #region CreateAccessibilityInstance
        /// <summary>
        /// Returns the System.Windows.Forms.AccessibleObject for this control.
        /// </summary>
        /// <returns>A System.Windows.Forms.AccessibleObject for this control.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return this.combo.CreateAccessibilityInstance(this);
        }        
        #endregion //CreateAccessibilityInstance

        // Gesture Support
		#region Gestures

		#region Infragistics.Win.Touch.IGestureConsumer Members

		int Infragistics.Win.Touch.IGestureConsumer.ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
		{
			return GestureConsumer.ConvertItemsToScrollUnits(containerElement, orientation, items);
		}

		int Infragistics.Win.Touch.IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
		{
			return GestureConsumer.ConvertPixelsToScrollUnits(this.combo.DisplayLayout, containerElement, orientation, pixels);
		}

		GestureInfo Infragistics.Win.Touch.IGestureConsumer.GetGestureInfo(Point clientPos)
		{
			return GestureConsumer.GetGestureInfo(this.combo.DisplayLayout, clientPos);
		}

		bool Infragistics.Win.Touch.IGestureConsumer.StartDragSelection(UIElement containerElement, Keys modifierKeys, out System.Collections.Generic.IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType)
		{
			// No grid is passed for drag selection, so the drop-down starts none of its own.
			return GestureConsumer.StartDragSelection(null, containerElement, modifierKeys, out initialSelection, out selectableItemType);
		}

		bool Infragistics.Win.Touch.IGestureConsumer.GesturesEnabled
		{
			get { return this.combo.Enabled && this.combo.GesturesEnabledResolved; }
		}

		bool Infragistics.Win.Touch.IGestureConsumer.SupportsPressAndHold(Point clientPos)
		{
			return GestureConsumer.SupportsPressAndHold(this.combo, null, clientPos);
		}

		SupportedPanningActions Infragistics.Win.Touch.IGestureConsumer.GetSupportedPanningActions(UIElement containerElement, Point clientPos)
		{
			return GestureConsumer.GetSupportedPanningActions(containerElement, clientPos);
		}

		bool Infragistics.Win.Touch.IGestureConsumer.PerformDefaultAction(GestureEventArgs eventArgs)
		{
			return GestureConsumer.PerformDefaultAction(eventArgs);
		}

		void Infragistics.Win.Touch.IGestureConsumer.StartGesture(Gesture gesture)
		{
			GestureConsumer.StartGesture(this.combo, this, null, gesture);
		}

		void Infragistics.Win.Touch.IGestureConsumer.RaiseEvent(GestureEventIds eventId, EventArgs eventArgs)
		{
			this.combo.RaiseGestureEventInternal(eventId, eventArgs);
		}

		#endregion

		#region OnMouseWheel
		/// <summary>
		/// Overridden. Raises the MouseEvent event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			// Do not send our message to the associated grid if the mouse wheel scrolling
			// has been handled since it will be preformed twice. This should only happen
			// when subscribing to the grids MouseWheel Event.
			HandledMouseEventArgs handledEventArgs = e as HandledMouseEventArgs;
			// A handler that marked the wheel event handled stops the combo from scrolling a
			// second time.
			if (handledEventArgs != null && handledEventArgs.Handled)
				return;

			this.combo.OnMouseWheelInternal(e);
		}
		#endregion //OnMouseWheel

		#endregion

		#region UIAutomation

		/// <summary>
		/// Returns a value that is recognized by the UI Automation system as a UIA proxy.  
		/// </summary>
		/// <param name="context">The object that is asking for the proxy object.</param>
		/// <returns>By default null is returned.  Elements and Layouts will override this and 
		/// return a UIA provider instance.</returns>
		protected virtual System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{			
			if (context == this)
				return (new ComboDropDownControlUIAProviderStub(this)).Provider;

			return null;
		}
		
		/// <summary>
		/// Returns the IRawElementProviderFragment for this instance of the ComboDropDownControl.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]	
		[Browsable(false)]
		public virtual System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// only export UIA provider if enabled
				if (!UltraControlBase.UIAutomationForCodedUITestingEnabled)
					return null;

				// Created once and cached for later calls.
				if (this.uiAutomationProvider == null)
					this.uiAutomationProvider = this.CreateUIAutomationProvider(this);

				if (this.uiAutomationProvider != null)
					return this.uiAutomationProvider;

				return null;
			}
		}		
		#endregion //UIAutomation		

		#region CreateSubclasser
		private void CreateSubclasser(  )
		{
            try
            {
                // Creating the native window subclass needs unmanaged code permission; in partial
                // trust the SecurityException is caught and automation proceeds without the
                // subclass.
                System.Security.Permissions.SecurityPermission permission = new System.Security.Permissions.SecurityPermission(
                    System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

                if (Infragistics.Win.Utilities.CanAssert)
                    permission.Assert();

                this.CreateSubclasserUnsafe();
            }
            catch (System.Security.SecurityException) { }
		}

		private void CreateSubclasserUnsafe()
		{
			this.nativeWindow = new UIAutomation.UiaProviderControlNativeWindow( this );
		}

		#endregion //CreateSubclasser

		#region OnHandleCreated
		/// <summary>
		/// Raises the HandleCreated event
		/// </summary>
		/// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
			// The subclass is created only on the first handle; a recreated handle keeps the
			// existing subclass.
			if (!this.RecreatingHandle)
				this.CreateSubclasser();

            base.OnHandleCreated(e);
        }
		#endregion //OnHandleCreated

		#region ComboDropDownControlUIAProviderStub private class

		/// <summary>
		/// ComboDropDownControlUIAProviderStub class
		/// </summary>
		protected internal class ComboDropDownControlUIAProviderStub : UltraGridBase.UltraGridUIAProviderStub
		{
			private ComboDropDownControl comboDropDownControl;

			/// <summary>
			/// Initializes a new <see cref="ComboDropDownControlUIAProviderStub"/>
			/// </summary>
			/// <param name="comboDropDownControl"></param>
			public ComboDropDownControlUIAProviderStub(ComboDropDownControl comboDropDownControl)
				: base(comboDropDownControl.combo, comboDropDownControl)
			{
				this.comboDropDownControl = comboDropDownControl;
			}

			/// <summary>
			/// Returns the marshalling control.
			/// </summary>
			/// <returns>The drop down control</returns>
			protected override Control GetMarshallingControl()
			{
				// UIA calls are marshalled to the drop-down's thread, not to the combo's.
				return this.comboDropDownControl;
			}
		}

		#endregion // ComboDropDownControlUIAProviderStub private class
	}
	#endregion ComboDropDownControl class

	#region ComboKeyActionMapping class

	/// <summary>
	/// Provides data for the UltraGridKeyActionMapping class.
	/// </summary>
	public class ComboKeyActionMapping : Infragistics.Win.KeyActionMappingBase 
	{ 
		/// <summary>
		/// Constructor.
		/// </summary>
		public ComboKeyActionMapping( Keys keyCode, UltraComboAction actionCode, 
			UltraComboState stateDisallowed, UltraComboState stateRequired, 
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
            : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired ) { }

        /// <summary>
        /// Enum specifying the action to be performed when mapped key is pressed.
        /// </summary>
		public UltraComboAction ActionCode { get { return (UltraComboAction)base.ActionCode; } 
			// Make sure the value being set is within bounds.
			// 
			set 
			{
				// Values not defined in UltraComboAction are rejected.
				if ( ! Enum.IsDefined( typeof( UltraComboAction ), value ) )
					throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_120") );
				base.ActionCode = value; 
			} 
		}

        /// <summary>
        /// Required state for the action mapping.
        /// </summary>
        public UltraComboState StateDisallowed { get { return (UltraComboState)(int)base.StateDisallowed; } set { base.StateDisallowed = (long)(int)value; } }

        /// <summary>
        /// Required state for the action mapping.
        /// </summary>
        public UltraComboState StateRequired { get { return (UltraComboState)(int)base.StateRequired; } set { base.StateRequired = (long)(int)value; } } 
    }

	#endregion ComboKeyActionMapping class
}
