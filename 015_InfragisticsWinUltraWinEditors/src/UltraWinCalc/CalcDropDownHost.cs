/*
 * Hosts an UltraCalculator inside the calculator drop-down, places it above an optional OK/Cancel
 * button row, and records whether the drop-down should commit the calculator's value.
 * InitializeComponent creates the calculator, hooks its events and adds it as a child control.
 * Each calculator event is forwarded to the owning UltraCalculatorDropDown. SizeChanged keeps the
 * calculator sized to the host, leaving a strip for the buttons, while CalcDropDownHostUIElement
 * draws the buttons and routes their clicks to OKButtonPressed or CancelButtonPressed. Those
 * handlers set shouldCommitValue and close the editor that AttachToCalcDropDownEditor supplied, so
 * that call must come before any button press.
 */
using System;


using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Kept out of the designer toolbox because the host is created by the drop-down, which passes
	/// itself to the constructor.
	/// </summary>
	[ ToolboxItem( false ) ]
	
	public class CalcDropDownHost : Infragistics.Win.UltraControlBase
	{
		// This is a member used to prevent/allow calculator values from being committed to the editor
		bool shouldCommitValue = true;

		/// <summary>
		/// Unscaled height reserved below the calculator for the button row; Control_SizeChanged
		/// scales it by the zoom factor, so 30 at zoom 1.5 takes 45 pixels.
		/// </summary>
		private readonly int defaultButtonSpace = 30;
		/// <summary>
		/// Horizontal gap between the OK and Cancel buttons, and the left inset when
		/// CalcDropDownHostUIElement stretches the buttons to fit.
		/// </summary>
		private readonly int defaultButtonHPad = 5;
		/// <summary>
		/// Vertical gap between the bottom of the calculator and the top of the buttons.
		/// </summary>
		private readonly int defaultButtonVPad = 5;

		/// <summary>
		/// Read by Control_SizeChanged and by the UI element's positioning, so a new value shows
		/// only at the next resize or element layout.
		/// </summary>
		bool bShowOKCancel = true;	
		/// <summary>
		/// Editor whose CloseUp is called by both button handlers; it is null until
		/// AttachToCalcDropDownEditor runs.
		/// </summary>
		CalcDropDownEditor calcDropDownEditor = null;

		/// <summary>
		/// Explicit border style handed to StyleUtils, which resolves it against the application
		/// style and the theme fallback.
		/// </summary>
		private Infragistics.Win.UIElementBorderStyle dropDownBorderStyle;

		/// <summary>
		/// Both buttons use this size; its width right-aligns Cancel with the calculator's right
		/// edge.
		/// </summary>
		private readonly Size defaultButtonSize = new Size(80, 25);

		/// <summary>
		/// Owning drop-down that supplies UseOsThemes and ZoomFactor and receives every forwarded
		/// calculator event.
		/// </summary>
		private UltraCalculatorDropDown			ultraCalculatorDropDown;

		/// <summary>
		/// Cached so both appearance holders subscribe the same delegate instance.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private System.ComponentModel.Container components = null;

		// Button appearances

		private Infragistics.Win.AppearanceHolder okButtonAppearanceHolder;
		private Infragistics.Win.AppearanceHolder cancelButtonAppearanceHolder;


		/// <summary>
		/// Falls back to Solid when OS themes are in use and Raised otherwise.
		/// CalcDropDownHostUIElement returns this value as its BorderStyle.
		/// </summary>
		internal Infragistics.Win.UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle(this, StyleUtils.Role.UltraCalculatorDropDownHost, this.dropDownBorderStyle, UseOsThemesResolved ? UIElementBorderStyle.Solid : UIElementBorderStyle.Raised);
			}
		}

		/// <summary>
		/// Exposes the hosted calculator; the UI element reads its Bounds to place the buttons and
		/// asks it to resolve appearance.
		/// </summary>
		internal UltraCalculator UltraCalculator
		{
			get { return this.ultraCalculator; }
		}

		/// <summary>
		/// Layout defaults exposed so CalcDropDownHostUIElement can compute button rectangles from
		/// the same numbers the host uses.
		/// </summary>
		internal Size DefaultButtonSize { get { return this.defaultButtonSize; } }
		internal int DefaultButtonSpace { get { return this.defaultButtonSpace; } }
		internal int DefaultButtonHPad { get { return this.defaultButtonHPad; } }
		internal int DefaultButtonVPad { get { return this.defaultButtonVPad; } }

		#region Button Appearances
		/// <summary>
		/// Created on first use, so both holders share one handler that points back to
		/// OnSubObjectPropChanged.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				if (null == this.subObjectPropChangeHandler)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}      

		/// <summary>
		/// Retrieves or sets an object that controls how the cancel button looks
		/// </summary>
		[ 
		LocalizedDescription("LD_CalcDropDownHost_P_CancelButtonAppearance"),
		LocalizedCategory("LC_OK Button Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase CancelButtonAppearance
		{
			// Reading the property creates the holder if needed, so callers always get an
			// appearance object to set values on.
			get
			{
				if ( cancelButtonAppearanceHolder == null )
				{
					cancelButtonAppearanceHolder = new AppearanceHolder();

					// initialize the properties and hook up prop change notifications
					//
					cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
					
				return cancelButtonAppearanceHolder.Appearance;
			}
			set
			{
				// Assigns only when there is no holder, the holder has no appearance yet, or the
				// value differs, so setting the same object twice raises no notification.
				if ( (cancelButtonAppearanceHolder == null)	|| 
					!cancelButtonAppearanceHolder.HasAppearance		||
					value != cancelButtonAppearanceHolder.Appearance )
				{
					if ( cancelButtonAppearanceHolder == null )
					{
						cancelButtonAppearanceHolder = new AppearanceHolder();

						// hook up prop change notifications
						//
						cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					cancelButtonAppearanceHolder.Appearance = value;

					// Both the Cancel and OK setters report the same PropertyID.
					this.NotifyPropChange(PropertyID.OKButtonsAppearance);
				}
			}
		}
		
		/// <summary>
		/// Retrieves or sets an object that controls how the 'OK' part of the button looks
		/// </summary>
		[ 
		LocalizedDescription("LD_CalcDropDownHost_P_OKButtonAppearance"),
		LocalizedCategory("LC_OK Button Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase OKButtonAppearance
		{
			// Same lazy creation as the cancel getter, using the OK holder.
			get
			{
				if ( okButtonAppearanceHolder == null )
				{
					okButtonAppearanceHolder = new AppearanceHolder();

					// initialize the properties and hook up prop change notifications
					//
					okButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
					
				return okButtonAppearanceHolder.Appearance;
			}
			set
			{
				// Same guard as the cancel setter, so an unchanged value raises no notification.
				if ( (okButtonAppearanceHolder == null)	|| 
					!okButtonAppearanceHolder.HasAppearance		||
					value != okButtonAppearanceHolder.Appearance )
				{
					if ( okButtonAppearanceHolder == null )
					{
						okButtonAppearanceHolder = new AppearanceHolder();

						// hook up prop change notifications
						//
						okButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					okButtonAppearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyID.OKButtonsAppearance);
				}
			}
		}
		#endregion //Button Appearances

		/// <summary>
		/// Creates a drop down host for the specified calculator drop down
		/// </summary>
		public CalcDropDownHost( UltraCalculatorDropDown ultraCalculatorDropDown )
		{
			// save our parent
			this.ultraCalculatorDropDown = ultraCalculatorDropDown;		
		
			// The calculator is created and added before UseOsThemes is copied from the drop-down.
			InitializeComponent( ultraCalculatorDropDown );

			this.UseOsThemes = this.ultraCalculatorDropDown.UseOsThemes;
		
		}	

		/// <summary>
		/// Internal Property: Provides access to the parent object
		/// </summary>
		internal Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown UltraCalculatorDropDown
		{
			get { return ultraCalculatorDropDown; }
		}

		/// <summary>
		/// Created in InitializeComponent and set to null in Dispose after its handlers are
		/// removed.
		/// </summary>
		UltraCalculator ultraCalculator = null;

		/// <summary>
		/// Creates the calculator and hooks up its events.
		/// </summary>
		private void InitializeComponent( UltraCalculatorDropDown ultraCalculatorDropDown )
		{
			// Hook up the events

			this.ultraCalculator = new UltraCalculator( ultraCalculatorDropDown );
			this.ultraCalculator.BeforeCalculateImmediate += new BeforeCalculateImmediateEventHandler( this.Calculator_BeforeCalculateImmediate );
			this.ultraCalculator.BeforeCalculatePending += new BeforeCalculatePendingEventHandler( this.Calculator_BeforeCalculatePending );
			this.ultraCalculator.DefaultCalculationFail += new BeforeDefaultCalculationFailEventHandler( this.Calculator_DefaultCalculationFail );
			this.ultraCalculator.AfterCalculateImmediate += new EventHandler( this.Calculator_AfterCalculateImmediate );
			this.ultraCalculator.BeforeActionButtonPressed += new BeforeCalculateImmediateEventHandler( this.Calculator_BeforeActionButtonPressed );
			this.ultraCalculator.AfterCalculatePending += new EventHandler( this.Calculator_AfterCalculatePending );
			this.ultraCalculator.AfterActionButtonPressed += new EventHandler( this.Calculator_AfterActionButtonPressed );
			this.ultraCalculator.AfterCalculationComplete += new EventHandler( this.Calculator_AfterCalculationComplete );

			this.ultraCalculator.BeforeButtonClicked += new BeforeButtonClickedEventHandler(this.Calculator_BeforeButtonClicked );
			this.ultraCalculator.AfterButtonClicked += new CalculatorButtonEventHandler(this.Calculator_AfterButtonClicked );

			base.Controls.AddRange( new System.Windows.Forms.Control[] 
				{ 
					this.ultraCalculator
				}
				);

			this.SizeChanged += new EventHandler (Control_SizeChanged);
		}

		/// <summary>
		/// Returns the control's control element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			// Creates the CalcDropDownHostUIElement on first access and reuses the cached instance
			// after that.
			get
			{
				if (this.mainElement == null)
					this.mainElement = new CalcDropDownHostUIElement( this );

				return this.mainElement;
			}
		}

		CalcDropDownHostUIElement mainElement; 

		/// <summary>
		/// Returns the control's control element.
		/// </summary>
		private CalcDropDownHostUIElement CalcDropDownHostUIElement
		{
			// Typed view of the control element, used to dirty the button elements when their
			// appearances change.
			get { return this.ControlUIElement as CalcDropDownHostUIElement; }
		}

		#region CreateComponentRole
		/// <summary>
		/// Used internally to create a ComponentRole for this component.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			// Registers the host under the UltraCalculatorDropDownHost component type so
			// application styling can target it.
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraCalculatorDropDownHost);
		}
		#endregion //CreateComponentRole

		#region OnSubObjectPropChanged

		/// <summary>
		/// Acts only once the control is created. It checks which holder's root appearance raised
		/// the change, dirties the child elements so the buttons redraw, and then forwards the
		/// change as OKButtonsAppearance. A change from any other source returns without notifying.
		/// </summary>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// If the control has been created, update the control ui element
			//
			if ( this.Created )
			{
				// if one of the appearances that apply to some of the buttons is changed especify 
				// what button's property was changed
				//
				PropertyID propId;
				// The Has check comes first, so a null holder is never dereferenced.
				if ( HasCancelButtonAppearance && propChangeInfo.Source == this.cancelButtonAppearanceHolder.RootAppearance  )
				{
					propId = PropertyID.OKButtonsAppearance;
					this.CalcDropDownHostUIElement.DirtyChildElements(true);
				}
				else if ( (this.HasOkButtonAppearance 
					&& (this.okButtonAppearanceHolder.RootAppearance == propChangeInfo.Source)))
				{
					propId = PropertyID.OKButtonsAppearance;
					this.CalcDropDownHostUIElement.DirtyChildElements(true);
				}
				else
					return;

				// notify the control of a general change
				//
				this.NotifyPropChange( propId, propChangeInfo );
			}
		}
		#endregion OnSubObjectPropChanged


		#region Dispose
		/// <summary>
		/// When disposing, releases the components, detaches all ten calculator handlers and drops
		/// the calculator reference; base.Dispose runs either way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				//Unhook the events
				if ( this.ultraCalculator != null )
				{
					// A new delegate with the same target and method compares equal to the one
					// added, so -= removes the original subscription.
					this.ultraCalculator.BeforeCalculateImmediate -= new BeforeCalculateImmediateEventHandler( this.Calculator_BeforeCalculateImmediate );
					this.ultraCalculator.BeforeCalculatePending -= new BeforeCalculatePendingEventHandler( this.Calculator_BeforeCalculatePending );
					this.ultraCalculator.DefaultCalculationFail -= new BeforeDefaultCalculationFailEventHandler( this.Calculator_DefaultCalculationFail );
					this.ultraCalculator.AfterCalculateImmediate -= new EventHandler( this.Calculator_AfterCalculateImmediate );
					this.ultraCalculator.BeforeActionButtonPressed -= new BeforeCalculateImmediateEventHandler( this.Calculator_BeforeActionButtonPressed );
					this.ultraCalculator.AfterCalculatePending -= new EventHandler( this.Calculator_AfterCalculatePending );
					this.ultraCalculator.AfterActionButtonPressed -= new EventHandler( this.Calculator_AfterActionButtonPressed );
					this.ultraCalculator.AfterCalculationComplete -= new EventHandler( this.Calculator_AfterCalculationComplete );

					this.ultraCalculator.BeforeButtonClicked -= new BeforeButtonClickedEventHandler(this.Calculator_BeforeButtonClicked );
					this.ultraCalculator.AfterButtonClicked -= new CalculatorButtonEventHandler(this.Calculator_AfterButtonClicked );

					// Clearing the field makes the null check skip the unhook on a repeated
					// Dispose.
					this.ultraCalculator = null;
				}
			}


			base.Dispose (disposing);
		}

						
		#endregion Dispose

		#region EventHandlers

		#region EventHandlers Calculator

		/// <summary>
		/// The handlers below forward each calculator event to the drop-down, passing this host
		/// rather than the calculator as sender.
		/// </summary>
		private void Calculator_AfterCalculationComplete(object sender, EventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterCalculationComplete( this, e );
		}

		private void Calculator_BeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeButtonClicked( this, e );		
		}

		private void Calculator_AfterActionButtonPressed(object sender, EventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterActionButtonPressed( this, e );
		}

		private void Calculator_AfterCalculateImmediate(object sender, EventArgs e )
		{
			this.UltraCalculatorDropDown.OnAfterCalculateImmediate( this, e );
		}

		private void Calculator_AfterCalculatePending(object sender, EventArgs e )
		{
			this.UltraCalculatorDropDown.OnAfterCalculatePending( this, e );
		}

		/// <summary>
		/// This event and AfterButtonClicked pass only the event args and no sender.
		/// </summary>
		private void Calculator_DefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
		{
			this.UltraCalculatorDropDown.OnDefaultCalculationFail( e );
		}

		private void Calculator_BeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeActionButtonPressed( this, e );
		}

		private void Calculator_BeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeCalculateImmediate( this, e );
		}

		private void Calculator_BeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
		{
			this.UltraCalculatorDropDown.OnBeforeCalculatePending( this, e );
		}

		private void Calculator_AfterButtonClicked(object sender, CalculatorButtonEventArgs e)
		{
			this.UltraCalculatorDropDown.OnAfterButtonClicked( e );
		}

		#endregion EventHandlers Calculator
		#endregion EventHandlers

		#region Properties

		/// <summary>
		/// Indicates whether the editor has overriden the property value 
		/// </summary>		
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasOkButtonAppearance
		{
			get
			{
				// True only when the holder exists and reports an appearance; it never creates the
				// holder.
				return okButtonAppearanceHolder != null && okButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the editor has overriden the property value 
		/// </summary>		
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasCancelButtonAppearance
		{
			get
			{
				// Same test as HasOkButtonAppearance, applied to the cancel holder.
				return cancelButtonAppearanceHolder != null && cancelButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates if the OK and Cancel buttons are displayed at the bottom of the calculator
		/// </summary>
		public bool ShowOKCancel
		{
			// Only stores the flag; layout picks it up at the next resize or element positioning.
			get { return bShowOKCancel; }
			set { bShowOKCancel = value; }
		}

		#endregion Properties


		#region Control_Layout

		/// <summary>
		/// Shrinks the client area by 2 on each side and shifts it 1 right. A 200x250 host gives
		/// (3,2,196,246). With buttons shown at zoom 1 the calculator height is 246-30=216. At zoom
		/// 1.25, Math.Round(37.5) rounds to even and gives 38, so the height is 208.
		/// </summary>
		private void Control_SizeChanged(object sender, EventArgs e)
		{
			Rectangle r = new Rectangle( new Point(0,0), this.Size );
			r.Inflate( -2, -2 );
			r.Offset( 1, 0 );

			if ( bShowOKCancel )
			{   
				this.ultraCalculator.Location = r.Location;
				Size calculatorSize = r.Size;
				calculatorSize.Height -= (int)Math.Round(this.defaultButtonSpace * this.UltraCalculatorDropDown.ZoomFactor);
				this.ultraCalculator.Size = calculatorSize;
			}
			else
			{
				this.ultraCalculator.Location = r.Location;
				this.ultraCalculator.Size = r.Size;
			}
			
		}

		#endregion //Control_Layout

		#region OnHostResolveAppearanceOkCancelButtons
		/// <summary>
		/// Merges the explicit Cancel appearance first, which clears the flags it satisfies. If
		/// nothing is left it returns; otherwise the centered alignment defaults fill the rest.
		/// </summary>
		public void ResolveCancelButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if (HasCancelButtonAppearance)
			{
				this.cancelButtonAppearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);
                
				if (requestedProps == 0) 
				{
					return;
				}
			}
	
			this.ResolveOkCancelAppearanceDefaults( ref appData, ref requestedProps);
		}

		/// <summary>
		/// Same resolution order as the cancel button, using the OK holder.
		/// </summary>
		public void ResolveOkButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if (this.HasOkButtonAppearance)
			{
				this.okButtonAppearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);
                
				if (requestedProps == 0) 
				{
					return;
				}
			}
		
			this.ResolveOkCancelAppearanceDefaults( ref appData, ref requestedProps);
		}


		/// <summary>
		/// Supplies centered text only for alignment flags that are still requested and not already
		/// set. It clears each flag it fills so later resolvers skip it, and leaves every other
		/// flag for the caller.
		/// </summary>
		internal void ResolveOkCancelAppearanceDefaults( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Center;
				// if we resolved a value then remove the AppearancePropFlags.TextHAlignFlag flag from 'requestedProps'
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
				
			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				// if we resolved a value then remove the AppearancePropFlags.TextVAlign flag from 'requestedProps'
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}
		#endregion //OnHostResolveAppearanceOkCancelButtons

		#region ResolveAppearance
		/// <summary>
		/// Looks up the host's style role and applies it at the before and after positions its
		/// resolution order enables. CalcDropDownHostUIElement calls this before the calculator's
		/// own ResolveAppearance.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			ResolutionOrderInfo roi;
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.UltraCalculatorDropDownHost, out roi);
			if (roi.UseStyleBefore && role != null)
			{
				role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			}

			if (roi.UseStyleAfter && role != null)
			{
				role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			}
		}
		#endregion //ResolveAppearance

		#region AttachToCalcDropDownEditor
		/// <summary>
		/// Must run before the user can press OK or Cancel, because both handlers call CloseUp on
		/// this editor.
		/// </summary>
		internal void AttachToCalcDropDownEditor( CalcDropDownEditor editor )
		{
			this.calcDropDownEditor = editor;
		}
		#endregion //AttachToCalcDropDownEditor

		#region OKButtonPressed
		/// <summary>
		/// The flag is set before CloseUp, so it is already true if it is read while the drop-down
		/// closes.
		/// </summary>
		internal void OKButtonPressed( System.Object sender, UIElementEventArgs e )
		{
			this.shouldCommitValue = true;
			this.calcDropDownEditor.CloseUp();
		}
		#endregion //OKButtonPressed

		#region CancelButtonPressed
		/// <summary>
		/// Marks the value as not to be committed before closing, so Cancel discards the calculator
		/// result.
		/// </summary>
		internal void CancelButtonPressed( System.Object sender, UIElementEventArgs e )
		{
			this.shouldCommitValue = false;
			this.calcDropDownEditor.CloseUp();
		}

		#endregion //CancelButtonPressed

		#region ResetControl
		/// <summary>
		/// Restores the default commit state, so a Cancel from an earlier drop-down does not carry
		/// over.
		/// </summary>
		internal void ResetControl()
		{
			this.shouldCommitValue = true;
		}
		#endregion //ResetControl

		#region ShouldCommitControlValue
		/// <summary>
		/// True unless Cancel was pressed since the last OK or ResetControl.
		/// </summary>
		internal bool ShouldCommitControlValue()
		{
			return this.shouldCommitValue;
		}
		#endregion //ShouldCommitControlValue
	}
}
