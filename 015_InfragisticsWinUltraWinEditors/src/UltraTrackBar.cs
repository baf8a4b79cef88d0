using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A light-weight control that displays a scalar value graphically, similar to the Windows TrackBar control.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The <b>UltraTrackBar</b> hosts a single embeddable editor (<see cref="TrackBarEditor"/>) that performs the drawing
	/// and the keyboard and mouse handling. The editor can be retrieved through the <see cref="Editor"/> property and used
	/// by other controls to display trackbars.
	/// </p>
	/// <p class="body">
	/// The thumb, the track, the track buttons, the major and minor tickmarks and the midpoint can be customized
	/// through appearances, and the control supports application styling.
	/// </p>
	/// </remarks>
	/// <seealso cref="TrackBarEditor"/>
	/// <seealso cref="EmbeddableEditorBase"/>
	/// <seealso cref="EmbeddableEditorOwnerBase"/>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(UltraTrackBar), "ToolboxBitmaps.CLR2.UltraTrackBar.png")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultProperty("Value")]
	[DefaultEvent("ValueChanged")]
	[DefaultBindingProperty("Value")]
	[UltraLicense("UltraTrackBar")]
	[LocalizedDescription("LD_UltraTrackBar")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraTrackBarDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]	
	public class UltraTrackBar : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize
	{
		#region Nested Types

		/// <summary>
		/// Represents a basic trackbar with MSAA implementation.
		/// </summary>		
		/// <remarks>
		/// The UltraTrackBarAccessibleObject class provides information to client applications or accessibility aids
		/// about the basic TrackBar operations with MSAA (Microsoft Active Accessibility).
		/// </remarks>
		/// <seealso cref="UltraTrackBar"/>
		protected class UltraTrackBarAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject 
		{
			private System.Windows.Forms.AccessibleObject trackbar = null;
			private UltraTrackBar trackBarControl = null;

			/// <summary>
			/// Initializes a new instance of the accessible object for the specified trackbar control.
			/// </summary>			
			/// <param name="ownerControl">The trackbar control</param>
			public UltraTrackBarAccessibleObject(UltraTrackBar ownerControl) : base(ownerControl) 
			{
				this.trackBarControl = ownerControl;
			}

			/// <summary>
			/// Retrieves the specified child object of the accessible object.
			/// </summary>			
			/// <param name="index">The child's index.</param>
			public override System.Windows.Forms.AccessibleObject GetChild(int index) 
			{
				if (index == 0)
				{
					// The editor's accessible object is created on first request and reused
					// afterwards, so clients keep a stable child.
					if (trackbar == null)
						trackbar = trackBarControl.TrackBarEditor.CreateAccessibilityInstance(this, trackBarControl.OwnerInfo, this.Owner);

					return trackbar;
				}
				return base.GetChild(index);
			}

			/// <summary>
			/// Number of child accessible objects.
			/// </summary>
			public override int GetChildCount() 
			{
				// The control exposes exactly one accessible child: the trackbar created in
				// GetChild(0).
				return 1;
			}

			/// <summary>
			/// Role of the UltraTrackBar for accessibility.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role 
			{
				get 
				{
					return AccessibleRole.Slider;
				}
			}
		}

		internal class TrackBarEditorUIAutomationStub : EditorControlUIAProviderStub
		{
			internal TrackBarEditorUIAutomationStub( UltraTrackBar ultraTrackBar, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner )
				: base( ultraTrackBar, editor, editorOwner )
			{
			}

			private UltraTrackBar UltraTrackBar { get { return this.UltraControl as UltraTrackBar; } }
		}
		#endregion //Nested Types

		#region Events

		private static readonly object EVENT_VALUECHANGED = new object();

		/// <summary>
		/// Occurs when the value of the <see cref="Value"/> property of the control is changed either by the user or in code.
		/// </summary>		
		/// <seealso cref="UltraTrackBar.Value"/>
		/// <seealso cref="UltraTrackBar.ValueObject"/>
		[LocalizedDescription("LD_TrackBar_E_ValueChanged")]
		public event System.EventHandler ValueChanged
		{
			add { 
				this.Events.AddHandler(EVENT_VALUECHANGED, value); 
			}
			remove { 
				this.Events.RemoveHandler(EVENT_VALUECHANGED, value); 
			}
		}

		/// <summary>
		/// Fires the ValueChanged event.
		/// </summary>
		private void FireValueChanged()
		{
			System.EventHandler handler = (System.EventHandler)this.Events[EVENT_VALUECHANGED];
			
			if (handler != null)
				handler(this, System.EventArgs.Empty);
		}

		private static readonly object EVENT_VALUEOBJECTCHANGED = new object();

		/// <summary>
		/// Occurs when the value of the <see cref="ValueObject"/> property of the control is changed either by the user or in code.
		/// </summary>
		/// <seealso cref="UltraTrackBar.Value"/>
		/// <seealso cref="UltraTrackBar.ValueObject"/>
		[LocalizedDescription("LD_TrackBar_E_ValueObjectChanged")]
		public event System.EventHandler ValueObjectChanged
		{
			add { 
				this.Events.AddHandler(EVENT_VALUEOBJECTCHANGED, value); 
			}
			remove { 
				this.Events.RemoveHandler(EVENT_VALUEOBJECTCHANGED, value); 
			}
		}

		/// <summary>
		/// Fires the ValueObjectChanged event.
		/// </summary>
		private void FireValueObjectChanged()
		{
			System.EventHandler handler = (System.EventHandler)this.Events[EVENT_VALUEOBJECTCHANGED];
			
			if (handler != null)
				handler(this, System.EventArgs.Empty);
		}

		private static readonly object EVENT_VALUEOBJECTCHANGING = new object();

		/// <summary>
		/// Occurs when the value of the <see cref="ValueObject"/> property of the control is changing either by the user or in code.
		/// </summary>		
		/// <seealso cref="UltraTrackBar.Value"/>
		/// <seealso cref="UltraTrackBar.ValueObject"/>
		[LocalizedDescription("LD_TrackBar_E_ValueObjectChanging")]
		public event TrackBarValueChangingEventHandler ValueObjectChanging
		{
			add { 
				this.Events.AddHandler(EVENT_VALUEOBJECTCHANGING, value); 
			}
			remove { 
				this.Events.RemoveHandler(EVENT_VALUEOBJECTCHANGING, value); 
			}
		}

		/// <summary>
		/// Fires the ValueObjectChanging event.
		/// </summary>
		/// <param name="e"><p class="body">A <see cref="TrackBarValueChangingEventArgs"/> that contains event information.</p></param>
		private void FireValueObjectChanging( TrackBarValueChangingEventArgs e )
		{
			TrackBarValueChangingEventHandler handler = (TrackBarValueChangingEventHandler)this.Events[EVENT_VALUEOBJECTCHANGING];
			
			if( handler != null )
			{
				// Handlers see both values after the data filter's DisplayToEditor conversion, in
				// a new args object. The caller's args stay untouched unless a handler changes
				// NewValue.
				object oldValue = this.TrackBarEditor.GetDataFilteredDestinationValue( e.OldValue, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
				object newValue = this.TrackBarEditor.GetDataFilteredDestinationValue( e.NewValue, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				TrackBarValueChangingEventArgs filteredArgs = new TrackBarValueChangingEventArgs( newValue, oldValue, e.Source );
				
				handler( this, filteredArgs );

				// Convert back and write into the caller's args only when a handler actually
				// changed the value. Otherwise e.NewValue keeps its original, unfiltered object.
				if (false == object.Equals(filteredArgs.NewValue, newValue) )
				{
					object convertedNewValue = this.TrackBarEditor.GetDataFilteredDestinationValue( filteredArgs.NewValue, ConversionDirection.EditorToDisplay, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
					e.NewValue = convertedNewValue;
				}
			}
		}
		#endregion //Events

		#region Private\Internal Members

		// the main element for control
		//
		private UltraTrackBarUIElement				mainElement;

		// we need this to save our license
		//
		private Infragistics.Shared.UltraLicense	license;

		// Required designer variable that will keep our controls
		//
		private System.ComponentModel.Container components;
			
		// The editor actually doing all the work.
		//
		private Infragistics.Win.TrackBarEditor editor;
		
		private UltraTrackBarOwnerInfo ownerInfo;
	
		// these mirror some of the trackbareditor property defaults
		//
		// styles and behavior
		private TrackBarViewStyle viewStyle;
		private System.Windows.Forms.Orientation orientation;
		private int trackThickness = -1; // Note - not the same as the editor's value
		private int maxValue = 10;
		private int minValue;
		private int largeChange = 5;
		private int smallChange = 1;
		private TrackClickAction trackClickAction;

		private TrackBarEditor providedEditor;

		private int originalValue;

		private AppearanceHolder appearanceHolder;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private UIElementButtonStyle buttonStyle;

		private Size padding;

		private Size defaultPadding;

		private static Size DefaultHorizontalPadding = new Size( 8, 2 );
		private static Size DefaultVerticalPadding = new Size( 2, 8 );

		// JDN 9/1/04
		private Color backColorInternal = Color.Empty;

		// External editors don't pick up any changes to the internal editor until
		// version numbers are in sync. Thus the minimum int32 used so that
		// when versions are incremented, will force synchronization.
		//
		private int internalEditorVersion = Int32.MinValue;
		/// <summary>
		/// The two counters start unequal, so the first check after the editor is provided copies
		/// the settings across.
		/// </summary>
		private int externalEditorVersion = Int32.MaxValue;

		#endregion // Private\Internal Members 

		#region Constructors and Destructor

		/// <summary>
		/// Initializes a new <see cref="UltraTrackBar"/>.
		/// </summary>
		public UltraTrackBar() : base()		
		{
            try
            {
                this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTrackBar), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                // for some reason .Validate can throw this exception in some weird scenarios. Just ignore it.
            }

			// JDN 8/18/04
			// If the BackColor is set to Transparent then this enables the control's
			// parent to paint the background for us.
            // 
#pragma warning disable 0618
            SetStyle( ControlStyles.SupportsTransparentBackColor, true );
#pragma warning restore 0618

			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			// this could be set by the designer serialization of the padding, 
			// so figure it out after calling InitializeComponent().
			//
			if ( this.Orientation == Orientation.Horizontal )
				this.defaultPadding = UltraTrackBar.DefaultHorizontalPadding;
			else 				
				this.defaultPadding = UltraTrackBar.DefaultVerticalPadding;

			// Padding starts at the orientation's default, so ShouldSerializePadding is false
			// until it is changed.
			this.padding = this.defaultPadding;

			// make AutoSize default to true
			//
			base.AutoSize = true;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion // Constructors and Destructor

		#region Base Class Overrides

		#region AutoSize
		/// <summary>
		/// Gets or sets if the control should have AutoSize enabled.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTrackBar_P_AutoSize")]
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				bool changed = base.AutoSize != value;

				base.AutoSize = value;

				// when enabling AutoSize, update the size
				//
				if ( value )
					this.UpdateSize();

				if ( changed )
					this.NotifyPropChange( TrackBarPropertyIds.AutoSize );
			}
		}
		#endregion
		#region BackColor






		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;

				// JDN 9/1/04
				this.BackColorInternal = value;
			}
		}
		#endregion //BackColor

		#region BackgroundImage
		/// <summary>
		/// Gets or sets the background image of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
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

		#region ControlUIElement

		/// <summary>
		/// Retrieves the control's master UIElement.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The <see cref="UltraTrackBar.ControlUIElement"/> is a root of UI hierarchy. It manages drawing 
		/// of all the other elements and implements the standard behavior associated with the control. 
		/// </para>
		/// </value>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.mainElement == null )
				{
					this.mainElement = new UltraTrackBarUIElement(this);
					this.mainElement.Rect = this.Bounds;
				}

				return this.mainElement;
			}
		}


		#endregion // ControlUIElement

		#region CreateAccessibilityInstance
		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>		
		protected override AccessibleObject CreateAccessibilityInstance() 
		{
			return new UltraTrackBarAccessibleObject(this);
		}

		#endregion // CreateAccessibilityInstance

		#region CreateComponentRole
		//
		/// <summary>
		/// Creates component role object for this instance.
		/// </summary>
		/// <returns>A role object that represents the component for this instance.</returns>
		protected override ComponentRole CreateComponentRole( )
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraTrackBar );
		}

		#endregion // CreateComponentRole

		#region Cursor






		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
				this.Appearance.Cursor = value;
			}
		}
		#endregion // Cursor
		
		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// The default size puts the long side along the orientation: 150 long and 31
				// thick.
				if ( this.Orientation == Orientation.Horizontal )
					return new Size(150, 31);
				else
					return new Size(31, 150);
			}
		}
		#endregion DefaultSize
		#region Dispose

		/// <summary>
		/// Releases the unmanaged and managed resources used by the control.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose (bool disposing)
		{
			if( disposing )
			{	
				if (components != null) 
				{
					components.Dispose();
				}

				if (editor != null)
				{
					// Unhook before disposing so the editor's teardown raises nothing back into
					// this control.
					editor.ValueObjectChanging -= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
					editor.ValueChanged -= new System.EventHandler(this.TrackBarEditor_ValueChanged);

					// Unhook from the property change notification
					// of the old editor's subobject.
					// 
					editor.SubObjectPropChanged -= this.SubObjectPropChangeHandler.Invoke;

					editor.Dispose( );
					editor = null;
				}

				if( null != this.providedEditor )
				{
					this.providedEditor.Dispose();
					this.providedEditor = null;
				}

				// The main element may already have been disposed elsewhere, so it is disposed
				// only once.
				if ( this.mainElement != null && false == this.mainElement.Disposed )
					this.mainElement.Dispose();
			}

			// call the base class
			//
			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region Font






		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		#endregion //Font

		#region ForeColor






		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				this.Appearance.ForeColor = value;
			}

		}
		#endregion // ForeColor

		#region GetPreferredSize
		/// <summary>
		/// Called to calculate the preferredsize of the control.
		/// </summary>
		/// <param name="proposedSize">The proposed size for control.</param>
		/// <returns></returns>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
		{
			// The thickness dimension always comes from the editor, whatever size is proposed.
			int calculatedThickness = this.TrackBarEditor.CalculatePreferredThickness();

			int width;
			int height;
			if( this.Orientation == Orientation.Horizontal )
			{
				// Trackbars are parsimonious in their Width requests, so first check for empty (0) or unconstrained (1)
				//
				width = proposedSize.Width;
				// A proposed width of 0 or 1 counts as unconstrained. The result is then the
				// current width, e.g. proposed 0 with Width 150 gives 150.
				if( width == 0 || width == 1 )
					width = int.MaxValue;

				// Otherwise, the Width we request is the smaller of the Width & proposed
				//
				width = System.Math.Min( this.Width, width );

				// Construct, and return, the proposed size
				//
				return new Size( width, calculatedThickness );
			}
			else
			{
				// Trackbars are also parsimonious in their Height requests, so first check for empty (0) or unconstrained (1)
				//
				height = proposedSize.Height;
				// Same rule for the vertical case: 0 or 1 means unconstrained, so the current
				// height is used.
				if( height == 0 || height == 1 )
					height = int.MaxValue;

				// Otherwise, the Height we request is the smaller of the Height & proposed
				//
				height = System.Math.Min( this.Height, height );

				// Calculate the result
				//
				Size blah = new Size( calculatedThickness, height );

				return blah;
			}
		}
		#endregion // GetPreferredSize

		#region IsInputKey
		/// <summary>
		/// Process tab and arrow keys.
		/// </summary>
		/// <param name="keyData">The keystroke.</param>
		/// <returns>True if input key.</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData) 
		{
			return this.TrackBarEditor.IsInputKey(keyData);
		}
		#endregion // IsInputKey

		#region OnCreateControl

		/// <summary>
		/// Raises the <see cref="Control.CreateControl"/> event.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// JDN 9/1/04
			this.SyncBackColor();
		}

		#endregion //OnCreateControl

		#region OnGotFocus

		/// <summary>
		/// Raises the <see cref="Control.OnGotFocus"/> event.
		/// </summary>
		/// <param name="e">Provides event data for the base <see cref="Control.GotFocus"/> event</param>
		protected override void OnGotFocus( System.EventArgs e )
		{
			base.OnGotFocus (e);

			if ( this.IsHandleCreated )
			{
				AccessibilityNotifyClients(AccessibleEvents.Focus, 1);
			}
		}
		#endregion // OnGotFocus	
	
		#region OnKeyDown

		/// <summary>
		/// Provide a hook for prekeydown behavior when in the middle of an EditSession.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			this.OwnerInfo.RaiseKeyDown(e);

			base.OnKeyDown (e);
		}
		#endregion // OnKeyDown

		#region OnPropertyChanged

		/// <summary>
		/// Called to inform the parent control that a property value that had previously 
		/// dirtied the control's metrics has been changed.
		/// </summary>
		/// <param name="e">The Event arguments</param>
        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
			if ( this.IsHandleCreated )
			{
				PropChangeInfo propChange = e.ChangeInfo.FindTrigger(null);
				if ( propChange != null && propChange.PropId is TrackBarPropertyIds )
				{
					switch ( (TrackBarPropertyIds)propChange.PropId )
					{
						// A padding change needs no accessibility notification. It is listed only
						// so it falls out of the switch.
						case TrackBarPropertyIds.Padding:
							break;

						case TrackBarPropertyIds.Orientation:
						case TrackBarPropertyIds.LargeChange:
						case TrackBarPropertyIds.SmallChange:
							// These properties change the slider's layout or step sizes, so
							// accessibility clients are told the structure changed.
							AccessibilityNotifyClients(AccessibleEvents.Reorder, -1);

							// The automation event is raised only once a stub exists, i.e. after a
							// host has asked for the provider.
							if ( null != this.trackBarEditorUIAutomationStub )
								this.RaiseUIAutomationEvent( AutomationEventIds.StructureChanged, this.trackBarEditorUIAutomationStub.Provider );

							break;

						case TrackBarPropertyIds.ValueInt:
						case TrackBarPropertyIds.ValueObject:
							AccessibilityNotifyClients(AccessibleEvents.ValueChange, 0);
							break;
					}
				}
			}

			base.OnPropertyChanged( e );
		}
		#endregion // OnPropertyChanged

		#region Padding

		/// <summary>
		/// Specifies the amount of space to leave between the UltraTrackBar's client edge and the UltraTrackBar's contents.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTrackBar_P_Padding")]
		public Size Padding
		{
			get 
			{
				return this.padding;
			}
			set
			{
				if ( this.padding != value )
				{
					this.padding = value;

					// update the size, since the padding can affect it
					//
					this.UpdateSize();
					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( TrackBarPropertyIds.Padding );
				}
			}
		}

		/// <summary>
		/// Returns true if the Padding property differs from its default value.
		/// </summary>				
		protected bool ShouldSerializePadding( )
		{
			return this.padding != this.defaultPadding;
		}

		/// <summary>
		/// Resets the Padding property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPadding( )
		{
			this.Padding = this.defaultPadding;
		}

		#endregion // Padding
		
		#region SetBoundsCore
		/// <summary>
		/// Called when the Width, Height, Left, or Top changes.
		/// </summary>
		/// <param name="x">The new x coordinate.</param>
		/// <param name="y">The new Y coordinate.</param>
		/// <param name="width">The new width of the control.</param>
		/// <param name="height">The new height of the control.</param>
		/// <param name="specified">The bounds </param>
        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
        {
			// With AutoSize, only the thickness dimension is forced to the preferred thickness:
			// height when horizontal, width when vertical. The length stays free. During
			// initialization nothing is forced.
			if ( this.AutoSize && !isInitializing )
			{
				if ( this.Orientation == Orientation.Horizontal )
				{
					if ( ( specified & System.Windows.Forms.BoundsSpecified.Height ) != 0 )
						height = this.TrackBarEditor.CalculatePreferredThickness();
				}
				else
				{
					if ( ( specified & System.Windows.Forms.BoundsSpecified.Width ) != 0 )
						width = this.TrackBarEditor.CalculatePreferredThickness();
				}
			}
	
			base.SetBoundsCore( x, y, width, height, specified );
        }
        #endregion

		#region Text






		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return string.Empty;
			}
			set
			{
				throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_Text"));
			}
		}
		#endregion // Text

		#endregion //Base Class Overrides

		#region Methods

		#region PerformAction
		/// <summary>
		/// Executes a <see cref="TrackBarAction"/> on the TrackBar.
		/// </summary>
		/// <param name="actionCode">A <see cref="TrackBarAction"/> to perform.</param>
		/// <param name="shift">true if the SHIFT key was down, false otherwise.</param>
		/// <param name="control">true if the CTRL key was down, false otherwise.</param>
		/// <returns>true if the action was recognized and executed, false otherwise.</returns>
		public virtual bool PerformAction(TrackBarAction actionCode, bool shift, bool control )
		{
			return this.TrackBarEditor.PerformAction( actionCode, shift, control );
		}
		#endregion // PerformAction

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for this instance of the UltraTrackBar.
		/// </summary>
		/// <param name="appearance">AppearanceData to populate</param>
		/// <param name="requestedProps">Flags determining which properties to resolve</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );
			UIRole role = StyleUtils.GetMainRole( this );

			// style before control
			if ( resolutionOrder.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// control info
			if ( resolutionOrder.UseControlInfo && this.HasAppearance )
				 this.Appearance.MergeData( ref appearance, ref requestedProps );			

			// StyleAfter
			if ( resolutionOrder.UseStyleAfter && role != null )
				 role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}


		#endregion // ResolveAppearance

		#region SubObjectPropChangeHandler



		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectPropChangeHandler

		#endregion

		#region Public Properties

		#region About






		[DesignOnly( true ),
		LocalizedDescription( "LD_UltraTrackBar_P_About" ),
		LocalizedCategory( "LC_Design" ),
		EditorBrowsable( EditorBrowsableState.Never ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		ParenthesizePropertyName( true ),
		Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof( System.Drawing.Design.UITypeEditor ))]
		public object About
		{
			get { return null; }
		}
		#endregion //About

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance object used to customize the look of the UltraTrackBar.
		/// </summary>
		/// <value>
		/// <p class="body">
		/// The <see cref="UltraTrackBar.Appearance"/> allows you to customize the look of the UltraTrackBar using 
		/// an AppearanceBase-derived object.
		/// </p>
		/// </value>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_Appearance")]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					// The holder's changes reach OnSubObjectPropChanged, which redraws and raises
					// an Appearance notification.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Also assign when no holder or no appearance exists yet, even if the references
				// compare equal, so a holder is created and the back color is resynced.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// JDN 9/1/04
					this.SyncBackColor();

					this.NotifyPropChange( TrackBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns a value that indicates whether an Appearance object exists.
		/// </summary>
		[Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if the appearance should be serialized.</returns>
		protected bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default state.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				// Redraw and notify only when there was an appearance to reset.
				this.ControlUIElement.DirtyChildElements( );
				this.NotifyPropChange( TrackBarPropertyIds.Appearance );
			}
		}
 
		#endregion //Appearance

		#region BackColorInternal

		// JDN 9/1/04
		/// <summary>
		/// Returns or sets the BackColorInternal.
		/// </summary>
		/// <remarks>
		/// <p class="body">The property is used to indicate the BackColor of the control that
		/// you wish to draw with themes disabled.
		/// </p>
		/// <p class="body">
		/// This is typically used when the control is to be placed onto another
		/// container control like a UltraPanelPanel.
		/// </p>
		/// </remarks>
		[DefaultValue(typeof(Color), "")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
				if ( value != this.backColorInternal )
				{
					this.backColorInternal = value;
					this.SyncBackColor();
				}
			}
		}

		#endregion // BackColorInternal

		#region ButtonSettings

		/// <summary>
		/// Returns an object used to specify the <see cref="Infragistics.Win.Appearance"/> to use for the track buttons in its various states.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_TrackBar_P_ButtonSettings") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public TrackBarButtonSettings ButtonSettings
		{
			get
			{
				return this.TrackBarEditor.ButtonSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonSettings"/> need to be serialized.
		/// </summary>
		/// <returns>True if track buttons should be serialized.</returns>
		protected bool ShouldSerializeButtonSettings( )
		{
			return this.ButtonSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="ButtonSettings"/> to the defaults.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonSettings( )
		{
			this.ButtonSettings.Reset( );
		}

		#endregion //ButtonSettings

		#region ButtonStyle

		/// <summary>
		/// Sets or gets the normal button style of this control. 
		/// </summary>
		/// <seealso cref="UIElementButtonStyle"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_UltraTrackBar_P_ButtonStyle")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle 
		{
			get
			{
				return this.buttonStyle;
			}

			set
			{
				if ( this.buttonStyle != value )
				{
					if ( false == Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );

					this.buttonStyle = value;

					if ( this.IsHandleCreated )
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange( TrackBarPropertyIds.ButtonStyle );
				}

			}
		}

		/// <summary>
		/// Returns the Resolved ButtonStyle value
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property returns the value of the ButtonStyle property if it is explicitly set to a value other than 
		/// Default. Otherwise the value is resolved from the application style, falling back to a default button style.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle(this, 
										StyleUtils.GetMainRole( this ), 
										this.buttonStyle,
										UIElementButtonStyle.Button); 
			}
		}
		#endregion ButtonStyle

		#region CurrentState

		/// <summary>
		/// Retrieves the current state of the TrackBar.
		/// </summary>
		/// <value>A <see cref="TrackBarState"/>.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TrackBarState CurrentState
		{
			get
			{
				return this.TrackBarEditor.CurrentState;
			}
		}

		#endregion //CurrentState

		#region DataFilter
		
		/// <summary>
		/// Gets or sets the object implementing the <see cref="IEditorDataFilter"/> interface on the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// DataFilter allows translating values between the data and the values used by the editor. 
		/// Developers can create their own filter by implementing the <see cref="IEditorDataFilter"/> interface.
		/// </p>
		/// </remarks>
		/// <seealso cref="IEditorDataFilter"/>
        [DefaultValue(null)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		public IEditorDataFilter DataFilter
		{
            get
            {
                // Reading through Editor creates the provided editor if needed and syncs it. The
                // setter writes the filter to both editors so they convert values alike.
                return this.Editor.DataFilter;
            }
			set
			{
				this.TrackBarEditor.DataFilter = value;
				this.Editor.DataFilter = value;
			}
		}
		#endregion // DataFilter

		#region Editor
		
		/// <summary>
		/// Provides access to the editor held by the <see cref="UltraTrackBar"/> instance.
		/// </summary>
		/// <remarks>
		/// By default, the editor's properties are the same properties as the parent control. 
		/// Typical scenario is using the editor to create control arrays. 
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public EmbeddableEditorBase Editor
		{
			get
			{
				if ( this.providedEditor == null )
				{
					// On first access the provided editor is a clone of the internal one, so it
					// already holds the current settings and needs no sync here.
					this.providedEditor = this.TrackBarEditor.Clone( this.OwnerInfo ) as TrackBarEditor;
				}
				else
				{
					// If there have been changes in the internal editor then propagate them to the provided
					// editor. Only properties that need to be synchronized are synchronized. All other
					// properties can be set by the user directly on the provided editor.
					// 
					this.VertifyExternalEditorSettings( );
				}
				return this.providedEditor;
			}
		}
		#endregion // Editor
		
		#region IsDesignMode

		/// <summary>
		/// Internal exposure iff DesignMode
		/// </summary>
		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		#endregion // IsDesignMode

		#region KeyActionMappings

		/// <summary>
		/// Returns a collection of <see cref="TrackBarKeyActionMappings.TrackBarKeyActionMapping"/> entities that define how keys will be mapped to actions.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TrackBarKeyActionMappings KeyActionMappings
		{
			get
			{
				return this.TrackBarEditor.KeyActionMappings;
			}		
		}		
		#endregion //KeyActionMappings
	
		#region LargeChange

		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the <see cref="Value"/> property when the trackbar is adjusted with the mouse.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <see cref="LargeChange"/> is the amount that the trackbar will adjust if the trackbar is clicked either to the 
		/// left or right of the trackbar. If the user clicks to the left of the thumb then the <see cref="Value"/> will decrease by the amount of
		/// the large change; if the user clicks to the right then the <see cref="Value"/> will increase by the <see cref="LargeChange"/>amount.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_LargeChange")]
		public int LargeChange
		{
			get
			{
				return this.largeChange;
			}
			set
			{
				// Set a value even if it's the same. The trackbaredit will validate
				// the value as well. This is the best way to emulate ISupportInitialize
				// and still validate values.
				//
				this.TrackBarEditor.LargeChange = value;

				if ( this.largeChange != value )
				{
					this.largeChange = value;
					this.ControlUIElement.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LargeChange"/> property differs from its default value.
		/// </summary>
		protected bool ShouldSerializeLargeChange( )
		{
			return 5 != this.largeChange;
		}

		/// <summary>
		/// Resets the <see cref="LargeChange"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLargeChange( )
		{
			this.LargeChange = 5;
		}
		#endregion //LargeChange

		#region MaxValue
		
		/// <summary>
		/// Returns or sets the maximum value allowed by the trackbar.
		/// </summary>
		/// <remarks><p class="body">The default value is 10. If the value is set less than the minimum value, the minimum value is lowered to match.</p></remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_MaxValue")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				if ( this.maxValue == value )
					return;

				// make sure the MaxValue is not less than the 
				// MinValue
				//
				if (value < this.MinValue)
					this.MinValue = value;

				// If the value would fall above the new maximum during an edit, move it down to
				// the new maximum through the data filter before the range changes. MinValue has
				// already been lowered above, so the range stays valid.
				if ( this.TrackBarEditor.IsInEditMode && value < this.Value )
				{
					object newValue = this.TrackBarEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
					this.ValueObject = newValue;
				}
				
				// Store the new maximum only after any clamping of MinValue and Value.
				this.maxValue = value;
				this.ControlUIElement.DirtyChildElements( );
				this.NotifyPropChange( TrackBarPropertyIds.MaxValue );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MaxValue"/> property differs from its default value.
		/// </summary>		
		protected bool ShouldSerializeMaxValue( )
		{
			return 10 != this.maxValue;
		}

		/// <summary>
		/// Resets the <see cref="MaxValue"/> property to its default value.
		/// </summary>		
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxValue( )
		{
			this.MaxValue = 10;
		}

		#endregion //MaxValue
		
		#region MidpointSettings

		/// <summary>
		/// The <see cref="MidpointSettings"/> object on the <see cref="UltraTrackBar"/> used to draw the midpoint tickmark of a  <see cref="UltraTrackBar"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The settings of the midpoint tickmark are identical to normal tickmarks and any midpoint not having 
		/// settings initialized explicitly will inherit the settings from the appropriate TickmarkSettings object.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_MidpointSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MidpointSettings MidpointSettings 
		{
			get 
			{
				return this.TrackBarEditor.MidpointSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MidpointSettings"/> need to be serialized.
		/// </summary>
		protected bool ShouldSerializeMidpointSettings( )
		{
			return this.TrackBarEditor.HasMidpointSettings && this.TrackBarEditor.MidpointSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="MidpointSettings"/> to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMidpointSettings( )
		{
			if ( this.TrackBarEditor.HasMidpointSettings )
				this.TrackBarEditor.MidpointSettings.Reset( );
		}
		#endregion // MidpointSettings

		#region MinValue
		
		/// <summary>
		/// Returns or sets the minimum value allowed by the trackbar.
		/// </summary>
		/// <remarks><p class="body">The default value is 0. If the value is set greater than the maximum value, the maximum value is raised to match.</p></remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_MinValue")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				if ( this.minValue == value )
					return;

				// make sure the MinValue is not greater than the 
				// MaxValue. increase it if it is.
				//
				if ( value > this.MaxValue )
					MaxValue = value;			

				// Same rule as MaxValue: while editing, a value below the new minimum is raised to
				// it before the field changes.
				if ( this.TrackBarEditor.IsInEditMode && value > this.Value )
				{
					object newValue = this.TrackBarEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
					this.ValueObject = newValue;
				}
				
				this.minValue = value;
				this.ControlUIElement.DirtyChildElements( );
				this.NotifyPropChange( TrackBarPropertyIds.MinValue );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinValue"/> property differs from its default value.
		/// </summary>		
		protected bool ShouldSerializeMinValue( )
		{
			return 0 != this.minValue;
		}

		/// <summary>
		/// Resets the <see cref="MinValue"/> property to its default value.
		/// </summary>			
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinValue( )
		{
			this.MinValue = 0;
		}
		#endregion // MinValue	

		#region Orientation

		/// <summary>
		/// Specifies the orientation of the <see cref="UltraTrackBar"/>
		/// </summary>
		/// <remarks><p class="body">By default the orientation will be horizontal. Orientation can be set to vertical at design
		/// time, or change in code. If changed in code, make sure to change the height/width to a comparable value, if not, the
		/// trackbar will appear short/small.</p></remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TrackBar_P_Orientation")]
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				// Setting it to the same orientation.
				//
				if ( this.orientation == value )
					return;

				// The local field and the editor are both updated. The editor then raises an
				// Orientation change, which swaps the control's size in OnSubObjectPropChanged.
				this.orientation = value;
				this.TrackBarEditor.Orientation = value;

				if ( this.orientation == Orientation.Horizontal )
					this.defaultPadding = UltraTrackBar.DefaultHorizontalPadding;
				else 				
					this.defaultPadding = UltraTrackBar.DefaultVerticalPadding;

				// Don't reset the padding if the user has explicitly set it.
				//
				this.Padding = new Size( this.Padding.Height, this.Padding.Width );

				// The children don't just get dirtied from computing from scratch, 
				// they get repositioned as well, so tell the child elements to 
				// reposition to make sure z-orders are maintained. 
				// 
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Orientation"/> property differs from its default value.
		/// </summary>
		protected bool ShouldSerializeOrientation( )
		{
			return (int)Orientation.Horizontal != (int)this.orientation;
		}

		/// <summary>
		/// Resets the <see cref="Orientation"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetOrientation( )
		{
			this.Orientation = Orientation.Horizontal;
		}
		#endregion //Orientation

		#region SmallChange

		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the <see cref="Value"/> property when the trackbar is adjusted with the keys; UP, DOWN, LEFT, RIGHT.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_SmallChange")]
		[DefaultValue(1)]
		public int SmallChange
		{
			get
			{
				return this.smallChange;
			}
			set
			{
				TrackBarEditor piEditor = this.TrackBarEditor;

				// Set a value even if it's the same. The trackbaredit will validate
				// the value as well. This is the best way to emulate ISupportInitialize
				// and still validate values.
				//
					piEditor.SmallChange = value;

				if ( this.smallChange != value )
				{
					this.smallChange = value;
					this.ControlUIElement.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SmallChange"/> property differs from its default value.
		/// </summary>
		protected bool ShouldSerializeSmallChange( )
		{
			return 1 != this.smallChange;
		}

		/// <summary>
		/// Resets the <see cref="SmallChange"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSmallChange( )
		{
			this.SmallChange = 1;
		}
		#endregion //SmallChange

		#region ThumbAppearance

		/// <summary>
		/// The <see cref="UltraTrackBar.ThumbAppearance"/> used to draw the thumb of a <see cref="UltraTrackBar"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An <see cref="Infragistics.Win.AppearanceBase"/> that represents the appearance of the thumb for the <see cref="UltraTrackBar"/>.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbAppearance")]
		public Infragistics.Win.AppearanceBase ThumbAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ThumbAppearance"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeThumbAppearance( )
		{
			return this.TrackBarEditor.HasThumbAppearance && this.TrackBarEditor.ThumbAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="ThumbAppearance"/> to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetThumbAppearance( )
		{
			this.TrackBarEditor.ResetThumbAppearance( );
		}

		#endregion // ThumbAppearance

		#region ThumbHotTrackAppearance

		/// <summary>
		/// Appearance used to draw the thumb of a <see cref="UltraTrackBar"/> when the mouse is hovering over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An <see cref="Infragistics.Win.AppearanceBase"/> that represents the appearance of the thumb's hot track state for the <see cref="UltraTrackBar"/>.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbHotTrackAppearance")]
		public Infragistics.Win.AppearanceBase ThumbHotTrackAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbHotTrackAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbHotTrackAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ThumbHotTrackAppearance"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeThumbHotTrackAppearance( )
		{
			return this.TrackBarEditor.HasThumbHotTrackAppearance && this.TrackBarEditor.ThumbHotTrackAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="ThumbHotTrackAppearance"/> to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetThumbHotTrackAppearance( )
		{
			this.TrackBarEditor.ResetThumbHotTrackAppearance( );
		}

		#endregion // ThumbHotTrackAppearance

		#region ThumbOffset
		
		/// <summary>
		/// Specifies the amount to offset the thumb image that will be displayed on each side of the track.
		/// </summary>
		/// <remarks><p class="body">The default value is an empty point, which will cause the thumb to be displayed over the center of the track.</p></remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbOffset")]
		public System.Drawing.Point ThumbOffset
		{
			get
			{
				return this.TrackBarEditor.ThumbOffset;
			}
			set
			{
				this.TrackBarEditor.ThumbOffset = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ThumbOffset"/> differs from its default value.
		/// </summary>	
		protected bool ShouldSerializeThumbOffset( )
		{
			return this.ThumbOffset != Point.Empty;
		}

		/// <summary>
		/// Resets the <see cref="ThumbOffset"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetThumbOffset( )
		{
			this.ThumbOffset = Point.Empty;
		}
		#endregion // ThumbOffset

		#region ThumbPressedAppearance

		/// <summary>
		/// Appearance used to draw the thumb of a <see cref="UltraTrackBar"/> when the mouse button is down on it.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An <see cref="Infragistics.Win.AppearanceBase"/> that represents the appearance of the thumb's pressed state for the <see cref="UltraTrackBar"/>.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBar_P_ThumbPressedAppearance")]
		public Infragistics.Win.AppearanceBase ThumbPressedAppearance
		{
			get
			{
				return this.TrackBarEditor.ThumbPressedAppearance;
			}
			set
			{
				this.TrackBarEditor.ThumbPressedAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ThumbPressedAppearance"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeThumbPressedAppearance( )
		{
			return this.TrackBarEditor.HasThumbPressedAppearance && this.TrackBarEditor.ThumbPressedAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="ThumbPressedAppearance"/> to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetThumbPressedAppearance( )
		{
			this.TrackBarEditor.ResetThumbPressedAppearance( );
		}

		#endregion // ThumbPressedAppearance

		#region TickmarkSettingsMajor

		/// <summary>
		///  The <see cref="TickmarkSettings"/> object on the <see cref="UltraTrackBar"/> used to draw the major tickmarks of a  <see cref="UltraTrackBar"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">Major tickmarks are used to identify the important divisions and must have a frequency greater than zero if they are to be displayed.
		/// By default there are no major tickmarks.</p>
		///</remarks> 
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_TickmarkSettingsMajor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TickmarkSettings TickmarkSettingsMajor 
		{
			get 
			{
				return this.TrackBarEditor.TickmarkSettingsMajor;
			}
		}

		/// <summary>
		/// Returns true to have the TickmarkSettingsMajor serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTickmarkSettingsMajor( )
		{
			return this.TickmarkSettingsMajor.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="TickmarkSettingsMajor"/> to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTickmarkSettingsMajor( )
		{
			this.TickmarkSettingsMajor.Reset( );
		}
		#endregion // TickmarkSettingsMajor

		#region TickmarkSettingsMinor

		/// <summary>
		/// The <see cref="TickmarkSettings"/> object on the <see cref="UltraTrackBar"/> used to draw the minor tickmarks of a  <see cref="UltraTrackBar"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">Minor tickmarks are used to identify the following division levels below a set of major tickmarks and must have a frequency greater than zero if they are to be displayed.
		/// By default there are no minor tickmarks.</p>
		///</remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_TickmarkSettingsMinor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TickmarkSettings TickmarkSettingsMinor 
		{
			get 
			{
				return this.TrackBarEditor.TickmarkSettingsMinor;
			}
		}

		/// <summary>
		/// Returns true to have the TickmarkSettingsMinor serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTickmarkSettingsMinor( )
		{
			return this.TickmarkSettingsMinor.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="TickmarkSettingsMinor"/> to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTickmarkSettingsMinor( )
		{
			this.TickmarkSettingsMinor.Reset( );
		}
		#endregion // TickmarkSettingsMinor

		#region TrackAppearance

		/// <summary>
		/// The <see cref="Infragistics.Win.Appearance"/> object used to draw the track of a <see cref="UltraTrackBar"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use this property to use an appearance other than the default when drawing the track.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_TrackAppearance")]
		public Infragistics.Win.AppearanceBase TrackAppearance
		{
			get
			{
				return this.TrackBarEditor.TrackAppearance;
			}
			set
			{
				this.TrackBarEditor.TrackAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackAppearance"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTrackAppearance( )
		{
			return this.TrackBarEditor.HasTrackAppearance && this.TrackBarEditor.TrackAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="TrackAppearance"/> to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTrackAppearance( )
		{
			this.TrackBarEditor.ResetTrackAppearance( );
		}
		#endregion // TrackAppearance

		#region TrackClickAction

		/// <summary>
		/// The action to take when the trackbar is clicked. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_TrackClickAction")]
		public TrackClickAction TrackClickAction
		{
			get
			{
				return this.trackClickAction;
			}
			set
			{
				if ( value == this.trackClickAction )
					return;
			
				this.trackClickAction = value;
				this.TrackBarEditor.TrackClickAction = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackClickAction"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeTrackClickAction( )
		{
			return (int)TrackClickAction.Default != (int)this.trackClickAction;
		}

		/// <summary>
		/// Resets the <see cref="TrackClickAction"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTrackClickAction( )
		{
			this.TrackClickAction = TrackClickAction.Default;
		}
		#endregion //TrackClickAction

		#region TrackThickness
		
		/// <summary>
		/// Gets or sets the thickness of the track in pixels.
		/// </summary>
		/// <remarks><p class="body">The default value is -1, which lets the editor resolve the thickness.</p></remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_TrackThickness")]
		[DefaultValue(-1)]		
		public int TrackThickness
		{
			get
			{
				return this.trackThickness;
			}
			set
			{
				TrackBarEditor piEditor = this.TrackBarEditor;

				// Set a value even if it's the same. The trackbaredit will validate
				// the value as well. This is the best way to emulate ISupportInitialize
				// and still validate values.
				//
					piEditor.TrackThickness = value;

				if ( this.trackThickness != value )
				{
					this.trackThickness = value;
					this.ControlUIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Returns resolved thickness of the track.
		/// </summary>
		/// <seealso cref="UltraTrackBar.TrackThickness"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int TrackThicknessResolved
		{
			get
			{
				return this.TrackBarEditor.TrackThicknessResolved;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackThickness"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeTrackThickness( )
		{
			return -1 != this.trackThickness;
		}

		/// <summary>
		/// Resets the <see cref="TrackThickness"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTrackThickness( )
		{
			this.TrackThickness = -1;
		}
		#endregion // TrackThickness
	
		#region UIElement

		/// <summary>
		/// The main UIElement of the control
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion // UIElement

		#region Value
		
		/// <summary>
		/// Returns or sets the value of the editor. This may or may not be the data value, as <see cref="UltraTrackBar"/> can apply overrides.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_TrackBar_P_Value")]
		[Bindable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Value
		{
			get
			{			
				object val = 
					this.TrackBarEditor.GetDataFilteredDestinationValue( this.ValueObject, ConversionDirection.EditorToDisplay, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );

				// A null or DBNull value reads as MinValue, so Value always returns an int in
				// range for an empty editor.
				if ( EditorUtilities.IsNullOrDBNull( val ) )
					return this.MinValue;
				else
					return Convert.ToInt32( val );
			}
			set
			{
				// Read the old value before assigning, for the automation property-changed event
				// below.
				int oldValue = this.Value;

				object newValue = this.TrackBarEditor.GetDataFilteredDestinationValue( value, ConversionDirection.DisplayToEditor, this.TrackBarEditor.ElementBeingEdited.Owner, this.TrackBarEditor.ElementBeingEdited.OwnerContext );
				this.ValueObject = newValue;

				// Raise the UIAutomation event
				//
				if( null != this.trackBarEditorUIAutomationStub )
				{
					// Get the converted value for the event raising
					//
					object convertedValue = ValueConstraint.ValueToDataValue(newValue, typeof(double), null, null);

					// A value that cannot convert to double is reported to automation as 0.
					if (null == convertedValue || convertedValue is DBNull)
						convertedValue = (double)0;

					this.RaiseUIAutomationPropertyChangedEvent( AutomationPropertyIds.RangeValueValue, 
						(double)oldValue, 
						(double)convertedValue, 
						this.trackBarEditorUIAutomationStub.Provider );
				}

			}
		}

		/// <summary>
		/// Returns true if the <see cref="Value"/> needs to be serialized.
		/// </summary>		
		protected bool ShouldSerializeValue( )
		{
			// An empty ValueObject that reads as MinValue is not serialized. Otherwise only a
			// nonzero value is.
			if ( EditorUtilities.IsNullOrDBNull( this.ValueObject ) && this.Value == this.MinValue )
				return false;
			return 0 != this.Value;
		}

		/// <summary>
		/// Resets the <see cref="Value"/> to its default value.
		/// </summary>		
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValue( )
		{
			this.ResetValueObject( );
		}
		#endregion // Value

		#region ValueObject

		/// <summary>
		/// Returns or sets the value of the editor as a System.Object.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_TrackBar_P_ValueObject")]
		[TypeConverter( typeof( StringConverter ))]
		[Bindable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public object ValueObject
		{
			get
			{
				return this.TrackBarEditor.Value;
			}
			set
			{
				// at design time an empty string is treated as null
				if (this.DesignMode)
				{
					// At design time an empty string from the property grid becomes null, so it
					// never reaches the editor as text.
					if (value is string)
					{
						if (((string)value).Length == 0)
						{
							value =null;
						}
					}
				}

				// Capture the integer value before the editor changes. TrackBarEditor_ValueChanged
				// compares against it to decide whether ValueChanged fires.
				this.originalValue = this.Value;

				this.TrackBarEditor.Value = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ValueObject"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeValueObject( )
		{
			// ValueObject is serialized whenever it differs from the default 0, including when it
			// is null.
			return !EditorUtilities.AreValuesEqual( this.ValueObject, 0 );
		}

		/// <summary>
		/// Resets the <see cref="ValueObject"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValueObject( )
		{
			this.ValueObject = 0;
		}
		#endregion // ValueObject

		#region ViewStyle
		
		/// <summary>
		/// Specifies the View Style of the control.		
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescriptionAttribute("LD_TrackBar_P_ViewStyle")]
		public TrackBarViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				TrackBarEditor piEditor = this.TrackBarEditor;

				// Set a value even if it's the same. The trackbaredit will validate
				// the value as well. This is the best way to emulate ISupportInitialize
				// and still validate values.
				//
					piEditor.ViewStyle = value;

				if ( this.viewStyle != value )
				{
					this.viewStyle = value;

					// when the view style is changed, the auto size has to be
					// updated, since the track thickness may depend on the ViewStyle
					//
					this.UpdateSize();					

					this.ControlUIElement.DirtyChildElements( true );				
				}				
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ViewStyle"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeViewStyle( )
		{
			return (int)TrackBarViewStyle.Standard != (int)this.viewStyle;
		}

		/// <summary>
		/// Resets the <see cref="ViewStyle"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetViewStyle( )
		{
			this.ViewStyle = TrackBarViewStyle.Standard;
		}
		#endregion // ViewStyle

		#endregion // Public Properties

		#region Internal Properties

		#region OwnerInfo
		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				// Created lazily and shared by the internal editor, the clone and the automation
				// stub.
				if ( this.ownerInfo == null )
					this.ownerInfo = new UltraTrackBarOwnerInfo( this );

				return this.ownerInfo;
			}
		}
		#endregion // OwnerInfo
		
		#region TrackBarEditor
		internal TrackBarEditor TrackBarEditor
		{
			get 
			{ 
				if ( this.editor == null )
				{
					// Created on first use and hooked to relay value changes and sub-object
					// property changes to this control's events.
					this.editor				= new TrackBarEditor( this.OwnerInfo );
					this.editor.ValueObjectChanging += new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
					this.editor.ValueChanged	+= new System.EventHandler(this.TrackBarEditor_ValueChanged);

					// Hook into the property change notification
					// of the editor's subobject.
					// 
					this.editor.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.editor.SubObjectDisposed += new SubObjectDisposedEventHandler( this.TrackBarEditor_SubObjectDisposed );


					TrackBarEmbeddableUIElement uiElement = (TrackBarEmbeddableUIElement)this.ControlUIElement.GetDescendant(typeof(TrackBarEmbeddableUIElement) );
				}


				return this.editor; 
			}
		}
 		#endregion // TrackBarEditor
		
		private void TrackBarEditor_ValueObjectChanging(object sender, TrackBarValueChangingEventArgs e)
		{
			this.FireValueObjectChanging( e );
		}

		private void TrackBarEditor_SubObjectDisposed(SubObjectBase notifier)
		{
			// React only to disposal of the current editor. Unhooking all handlers and clearing
			// the field makes TrackBarEditor create and hook a fresh editor on next use.
			if ( notifier == this.editor )
			{
				this.editor.ValueObjectChanging -= new TrackBarValueChangingEventHandler( this.TrackBarEditor_ValueObjectChanging );
				this.editor.ValueChanged	-= new System.EventHandler(this.TrackBarEditor_ValueChanged);
                this.editor.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.editor.SubObjectDisposed -= new SubObjectDisposedEventHandler(this.TrackBarEditor_SubObjectDisposed);
                this.editor = null;
			}
		}

		private void TrackBarEditor_ValueChanged(object sender, System.EventArgs e)
		{
			this.ControlUIElement.DirtyChildElements( true );

			int currentValue = this.Value;
			// ValueChanged and the ValueInt notification fire only when the integer value really
			// differs. ValueObjectChanged below fires on every editor value change.
			if (!EditorUtilities.AreValuesEqual(currentValue, originalValue))
			{
				originalValue = currentValue;
				this.NotifyPropChange( TrackBarPropertyIds.ValueInt );
				this.FireValueChanged( );
			}

			this.NotifyPropChange( TrackBarPropertyIds.ValueObject );
			this.FireValueObjectChanged( );
		}	
	
		#region Editor Syncing
    
		#region VertifyExternalEditorSettings

		// Only the properties relevant to the drawing are synchronized to the provided editor.
		// Everything else can be set directly on the provided editor and does not need any synchronization.
		// 
		private void VertifyExternalEditorSettings( )
		{
			// If the external editor's version numbers and the internal editor's version numbers are 
			// the same then just return.
			//
			if ( this.internalEditorVersion == this.externalEditorVersion )
				return;

			// Record the version before reading this.Editor below. That getter calls back into
			// this method, and with the versions now equal the nested call returns at once instead
			// of recursing.
			this.externalEditorVersion = this.internalEditorVersion;

			TrackBarEditor externalEditor = (TrackBarEditor)this.Editor;
			TrackBarEditor internalEditor = this.TrackBarEditor;

			// Only these drawing-related settings are pushed to the provided editor. Everything
			// else set on it directly is left alone.
			externalEditor.ViewStyle = internalEditor.ViewStyle;
			externalEditor.TrackClickAction = internalEditor.TrackClickAction;
			externalEditor.TrackThickness = internalEditor.TrackThickness;
			externalEditor.SmallChange = internalEditor.SmallChange;
			externalEditor.Orientation = internalEditor.Orientation;
			externalEditor.LargeChange = internalEditor.LargeChange;

			// Copy the tickmark settings
			//
			if ( internalEditor.HasTickmarkSettingsMajor )
			{
				TickmarkSettings mfs = internalEditor.TickmarkSettingsMajor;
				TickmarkSettings mfd = externalEditor.TickmarkSettingsMajor;
				this.CopyTickMarkSettings( mfs, mfd );
			}
			else
			{
				// With no major settings on the internal editor, the external one is reset so no
				// stale tickmarks remain.
				externalEditor.TickmarkSettingsMajor.Reset( );
			}

			if ( internalEditor.HasTickmarkSettingsMinor )
			{
				TickmarkSettings mfs = internalEditor.TickmarkSettingsMinor;
				TickmarkSettings mfd = externalEditor.TickmarkSettingsMinor;
				this.CopyTickMarkSettings( mfs, mfd );
			}
			else
			{
				externalEditor.TickmarkSettingsMinor.Reset( );
			}

			// Copy the midpoint settings. If the internal editor does not have the MidpointSettings
			// object, then reset the external editor's MidpointSettings as well.
			//
			if ( internalEditor.HasMidpointSettings )
			{
				MidpointSettings imps = internalEditor.MidpointSettings;
				MidpointSettings emps = externalEditor.MidpointSettings;
				this.CopyTickmarkSettingsBase( imps, emps );
			}
			else
			{
				// Reset only an existing midpoint object. Reading MidpointSettings on the external
				// editor would otherwise create one.
				if ( externalEditor.HasMidpointSettings )
					externalEditor.MidpointSettings.Reset( );
			}
		}
		#endregion	// VertifyExternalEditorSettings

		#region CopyTickMarkSettings

		private void CopyTickMarkSettings( TickmarkSettings source, TickmarkSettings destination )
		{
			// Frequency exists only on TickmarkSettings. The shared settings are copied by
			// CopyTickmarkSettingsBase.
			destination.Frequency = source.Frequency;
			this.CopyTickmarkSettingsBase( source, destination );
		}
		#endregion // CopyTickMarkSettings

		#region CopyTickmarkSettingsBase

		private void CopyTickmarkSettingsBase( TickmarkSettingsBase source, TickmarkSettingsBase destination )
		{
			// The appearance is copied only when the destination already has one. The remaining
			// settings are always copied.
			if ( destination.HasAppearance )
				destination.Appearance = (AppearanceBase)source.Appearance.Clone( );

			destination.Extent = source.Extent;
			destination.Location = source.Location;
			destination.Thickness = source.Thickness;
			destination.TrackOffset = source.TrackOffset;
			destination.Visible = source.Visible;		
		}
		#endregion // CopyTickmarkSettingsBase
    
		#endregion // Editor Syncing

		#endregion // Internal Properties

		#region Private\Internal Methods

		#region OnAppStyleChanged

		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
		}

		#endregion // OnAppStyleChanged

		#region OnSubObjectPropChanged



		private void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( propChange.PropId is TrackBarPropertyIds )
			{
				switch ( (TrackBarPropertyIds)propChange.PropId )
				{
					// Mirror range changes made directly on the editor, so the local fields and
					// serialization stay in step.
					case TrackBarPropertyIds.MaxValue:
						this.maxValue = this.TrackBarEditor.MaxValue;
						break;
					case TrackBarPropertyIds.MinValue:
						this.minValue = this.TrackBarEditor.MinValue;
						break;
					case TrackBarPropertyIds.TrackThickness:
					case TrackBarPropertyIds.ViewStyle:
						this.UpdateSize();
						this.ControlUIElement.DirtyChildElements();
						this.BumpInternalEditorVersion( );
						break;
					case TrackBarPropertyIds.MidpointSettings:
						this.ControlUIElement.DirtyChildElements();
						this.BumpInternalEditorVersion( );
						break;
					case TrackBarPropertyIds.TrackClickAction:
					case TrackBarPropertyIds.SmallChange:
					case TrackBarPropertyIds.LargeChange:
						this.BumpInternalEditorVersion( );
						break;
					case TrackBarPropertyIds.Orientation:
						if ( !this.isInitializing )
							this.Size = new System.Drawing.Size(this.Size.Height, this.Size.Width);
						this.ControlUIElement.DirtyChildElements();
						this.BumpInternalEditorVersion( );
						break;
					case TrackBarPropertyIds.ColorScheme:
					case TrackBarPropertyIds.ThumbAppearance:
					case TrackBarPropertyIds.ThumbHotTrackAppearance:
					case TrackBarPropertyIds.ThumbPressedAppearance:
                    case TrackBarPropertyIds.MidpointButtonSettings:
					case TrackBarPropertyIds.TrackAppearance:
                    case TrackBarPropertyIds.ButtonSettings:
                        this.UpdateSize();
						this.ControlUIElement.DirtyChildElements();
						// These appearance-related changes, like the settings that
						// VertifyExternalEditorSettings copies, bump the version that triggers
						// copying to the provided editor.
						this.BumpInternalEditorVersion( );
						break;
					case TrackBarPropertyIds.TickmarkSettingsMajor:
					case TrackBarPropertyIds.TickmarkSettingsMinor:
						this.UpdateSize();
						this.ControlUIElement.DirtyChildElements();
						this.BumpInternalEditorVersion( );
						break;

					default:
						break;
				}
			}
			else if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				// A change in the control's own appearance is reported as an Appearance change and
				// returns. This skips the generic notification below so it is not reported twice.
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( TrackBarPropertyIds.Appearance, propChange );
				return;
			}

			// Every other sub-object change, including those not matched above, is forwarded with
			// its original trigger.
			this.NotifyPropChange( propChange.PropId, propChange.Trigger );
		}
		#endregion //OnSubObjectPropChanged

		#region SyncBackColor

		// JDN 9/1/04
		private void SyncBackColor()
		{
			base.BackColor = Utilities.ResolveControlBackColor( StyleUtils.GetRole( this, StyleUtils.Role.UltraCheckEditor ),
				// The control's resolution order: the out-of-box order unless a style sets another.
                StyleUtils.GetResolutionOrder(this),
				this.HasAppearance ? this.Appearance : null, this.BackColorInternal );
		}

		#endregion // SyncBackColor

		#region UpdateSize

		/// <summary>
		/// Set between BeginInit and EndInit. It suppresses auto-sizing and the orientation size
		/// swap while serialized properties are applied in any order.
		/// </summary>
		private bool isInitializing = false;

		/// <summary>
		/// Updates the size of the control.
		/// </summary>
		private void UpdateSize()
		{
			// Set the Size to the preferred size.
			//
			if ( this.AutoSize && !this.isInitializing )
				this.Size = this.GetPreferredSize( this.Size );
		}
		#endregion // UpdateSize

		#region BumpInternalEditorVersion
		
		private void BumpInternalEditorVersion( )
		{
			// Wrap from Int32.MaxValue to Int32.MinValue instead of overflowing, e.g. 2147483647
			// becomes -2147483648. Only inequality with the external version matters, so wrapping
			// is enough.
			if ( this.internalEditorVersion < Int32.MaxValue )
				this.internalEditorVersion++;
			else
				this.internalEditorVersion = Int32.MinValue;
		}
		#endregion // BumpInternalEditorVersion
		#endregion // Private\Internal Methods
		
		#region IUltraLicensedComponent Members

		// Keep the internal implementation of this interface private...
		//
		#region License
		/// <summary>
		/// Returns the license
		/// </summary>
		[ Browsable( false), EditorBrowsable( EditorBrowsableState.Never) ]
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion // License

		#endregion // Ultra License

		#region ISupportInitialize Members

		void System.ComponentModel.ISupportInitialize.BeginInit( )
		{
			this.isInitializing = true;
		}

		void System.ComponentModel.ISupportInitialize.EndInit( )
		{
			// Auto-sizing was suppressed during initialization, so apply it once now that all
			// properties are set.
			this.isInitializing = false;
			this.UpdateSize( );
		}

		#endregion

		#region UIAutomation

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates a UIAutomation provider for this UltraTrackBar.
		/// </summary>
		/// <param name="context">The initializing context for this provider.</param>
		/// <returns>The created UIAutomation provider.</returns>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			// The control will be the context only for hosts that don't support
			// the windowless control pattern
			if ( context == this )
			{
				// Create a new stub if we haven't already got one
				if ( this.trackBarEditorUIAutomationStub == null )
					this.trackBarEditorUIAutomationStub = new TrackBarEditorUIAutomationStub( this, this.TrackBarEditor, ownerInfo );

				// The stub is created once and reused, so automation clients always get the same
				// provider for this control.
				return this.trackBarEditorUIAutomationStub.Provider;
			}

			// Other contexts come from hosts using the windowless pattern and are handled by the
			// base class.
			return base.CreateUIAutomationProvider( context );
		}

		#endregion // CreateUIAutomationProvider

		#endregion // UIAutomation

		#region Private Data Members

		#region TrackBarEditorUIAutomationStub

		private UltraTrackBar.TrackBarEditorUIAutomationStub trackBarEditorUIAutomationStub = null;

		#endregion // TrackBarEditorUIAutomationStub

		#endregion // Private Data Members
	}
}
