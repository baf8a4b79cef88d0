using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// A class which wraps the standard MonthCalendar control
	/// </summary>
	[ToolboxItem(false)]
	public class MonthDropDown : MonthCalendar
	{
		#region Member Variables

		private DateTimeEditor editor;

		internal Timer			dropdownButtonTimer;

		internal bool			valueWasInvalidOnDropDown;

		private DateTime		originalSelectedDate	= DateTime.Now;

		private DateTime?		lastAutomaticallySelectedDate = null;

		/// <summary>
		/// A Control which will be used to get the font for
		/// the MonthDropDown if the appearance resolution 
		/// returns a null font
		/// </summary>
		protected Control ownerControl;

		internal bool dateWasSelectedByUser = false;

		internal bool isInOnDateChanged = false;

		private MonthCalendar.HitArea lastMouseDownHitArea = MonthCalendar.HitArea.Nowhere;

		private int currentView = (int)MonthCalendarView.Month;

		#endregion Member Variables

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public MonthDropDown( DateTimeEditor editor ) : base()
		{
			this.editor					= editor;

			this.MaxSelectionCount = 1;

			// need to access the handle here so that we don't lose our parent window
			// when it is reparented later on - this bug fix us to deactivate the parent
			// window whenever some mouse activity takes place on this month scroll control
			//
			IntPtr handle = this.Handle;
		}

		#endregion Constructors

		#region Methods

		#region DoDropDown
		internal void DoDropDown( EmbeddableUIElementBase element )
		{
			// cast the passed editor back to a DateTimeEditor
			//
			this.editor = element.Editor as DateTimeEditor;
				
			this.ownerControl = element.Owner.GetControl( element.OwnerContext );

			// Support appearances for the child pop-up windows. Set the colors
			// using the appearance.
			//
			// ------------------------------------------------------------------------
			// get an appearance 
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor |
				AppearancePropFlags.FontName | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize 
				| AppearancePropFlags.Cursor
				;

			// App Styling - support for the UIRole property.
			// 
			EmbeddableEditorOwnerBase owner = this.editor.ElementBeingEdited.Owner;
			object ownerContext = this.editor.ElementBeingEdited.OwnerContext;			

			ResolutionOrderInfo ro;
			UIRole role		= StyleUtilities.GetRole( owner, ownerContext, "DotNetMonthDropDown", out ro );

			// The order of resolution matters because each step fills only the flags still unset.
			// First the role's own settings, then the owner's drop-down area if the role says to
			// use control info, then the role defaults, and last the owner's general appearance.
			StyleUtilities.ResolveAppearance( true, ro, role, ref appData, ref flags, RoleState.Normal );

			bool restOfAppearancePropsResolved = false;
			if ( ro.UseControlInfo )
				restOfAppearancePropsResolved = owner.ResolveAppearance( this.editor.ElementBeingEdited.OwnerContext, ref appData, ref flags, 
					EmbeddableEditorArea.DropDown );

			StyleUtilities.ResolveAppearance( false, ro, role, ref appData, ref flags, RoleState.Normal );

			if ( ! restOfAppearancePropsResolved )
				owner.ResolveAppearance( this.editor.ElementBeingEdited.OwnerContext, ref appData, ref flags );

			// apply the appearance data to the popup
			//
			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( this.editor.ElementBeingEdited.OwnerContext );
			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appData, ref flags, this.editor.ElementBeingEdited );

			// Make sure that we use the opacity from the back color only if the control supports transparent
			// back colors by checking the SupportsTransparentBackColor using GetStyle method.
			//
			appData.BackColor =  VerifyColorOpacity( appData.BackColor );
			appData.ForeColor = VerifyColorOpacity( appData.ForeColor );

			if ( appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
				this.BackColor = appData.BackColor;

			if ( appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) )
				this.ForeColor = appData.ForeColor;

			if ( appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.Cursor ) )
				this.Cursor = appData.Cursor;

			// Get the colors for title portion of the drop down.
			//
			// App Styling - support for the MonthDropDownTitle role.
			// 
			UIRole titleRole = StyleUtilities.GetRole( owner, ownerContext, "DotNetMonthDropDownTitle", out ro );
		
			AppearanceData titleAppData				= new AppearanceData( );
			AppearancePropFlags	titleAppFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

			StyleUtilities.ResolveAppearance( true, ro, titleRole, ref titleAppData, ref titleAppFlags, RoleState.Normal );
			StyleUtilities.ResolveAppearance( false, ro, titleRole, ref titleAppData, ref titleAppFlags, RoleState.Normal );

			if ( titleAppData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				this.TitleBackColor = titleAppData.BackColor;

			if ( titleAppData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				this.TitleForeColor = titleAppData.ForeColor;

			// The owner's font is the base, and the appearance overrides only the font attributes
			// that were set. A clone is assigned so the temporary font can be disposed without
			// touching this.Font.
			this.Font = this.ownerControl != null ? this.ownerControl.Font : this.Font;
			// get a font from the appearance
			//
			Font font = appData.FontData.CreateFont( this.Font );

			if ( font != null )
				this.Font = font.Clone() as Font;

			if ( font != null )
				font.Dispose();
			// ------------------------------------------------------------------------

			// Set the RightToLeft property on this control to the resoloved 
			// value of the control that it is attached to.
			//
			bool isRTL = element.RightToLeftResolved;

			this.RightToLeft		= isRTL ? RightToLeft.Yes : RightToLeft.No;
			this.RightToLeftLayout	= isRTL;

			//obtain the size of the monthscroll
			//
			Size size = this.Size;

			Rectangle editorRect = element.DrawingRect;

			// get the location of the owner control of the editor
			// because we need to show this control relative to the 
			// owner control
			//
			Point editorLocation = new Point( editorRect.Left, editorRect.Bottom );
			editorLocation = element.Owner.GetControl( element.OwnerContext ).PointToScreen( editorLocation );

			Size listOffset = element.Owner.GetDropDownListOffset( element.OwnerContext );
			editorLocation.X += listOffset.Width;
			editorLocation.Y += listOffset.Height;

			// Ensure that the popup is always appears o the window.
			// 
			if ( this.editor.DropDownListAlignment == Infragistics.Win.DropDownListAlignment.Right )
			{
				// Right alignment moves the pop-up left by the amount a single month is wider than
				// the editor, so their right edges line up. If the editor is wider, the pop-up
				// moves right instead.
				int rightDiff = this.SingleMonthSize.Width - editorRect.Width;
				editorLocation.X -= rightDiff;
			}
			else if ( this.editor.DropDownListAlignment == Infragistics.Win.DropDownListAlignment.Center )
			{
				// Center alignment puts the middle of one month under the middle of the editor.
				editorLocation.X += editorRect.Width / 2;
				editorLocation.X -= this.SingleMonthSize.Width / 2;
			}

			DateTime valueToDropDownWith = System.DateTime.Today;

			//initialize a flag which says whether or not this value is invalid
			//
			this.valueWasInvalidOnDropDown = false;
			
			// the editor valid only if value it has is valid
			//
			bool editorValid = false;

			// declare a variable to hold the raw or masked text or value
			//
			object			editorText = null;
			
			//the editor is valid only if the mask error if mask is programmatically set!!
			//
			if ( this.editor.IsValid )
			{
				// determine if we should use the raw or the masked text by checking if the editor has valid input.
				//
				editorText	= this.editor.EditorWithMaskValue;

				// determine our validity based on the editor's input,
				// otherwise, default to using the editor's (raw) value
				//
				if ( null != editorText && System.DBNull.Value != editorText )
					editorValid = true;
			}

			// A value that can't be read or parsed falls back to today and sets
			// valueWasInvalidOnDropDown, which later lets a click on the same date still push it
			// to the editor.
			if ( editorValid )
			{
				// Determine which object we should be trying to parse the value from.
				//
				string stringToParse = editorText as string;

				// First, get the input string 
				if ( null != stringToParse )
				{
					string formatString = null;
					IFormatProvider formatProvider = null;

					// call the virtual method that will allow abasetring object
					// to read which format info object is being used
					//
					this.editor.ElementBeingEdited.Owner.GetFormatInfo( this.editor.ElementBeingEdited.OwnerContext, out formatString, out formatProvider );

					// Now that we have a culture object and a format string, 
					// turn around and use them to get a DateTime out of the string.
					//
					try
					{
						// Get correct (masked) text using the apropriate mask mode and attempt to parse
						// that as date time.
						//
						// --------------------------------------------------------------------------------
						if ( null != this.editor.ElementBeingEdited )
						{
							UltraWinMaskedEdit.MaskMode maskMode, textMaskMode, valueMaskMode;
							string mask = null;
							this.editor.ElementBeingEdited.Owner.GetMaskInfo( this.editor.ElementBeingEdited.OwnerContext, out mask, out maskMode, out textMaskMode, out valueMaskMode );
							// With a mask, the text is taken again in the owner's mask mode so it
							// parses with the owner's format provider. Without a mask, the editor
							// text is parsed as it is.
							if ( null != mask )
							{
								string text = this.editor.GetText( maskMode );
								if ( null != text )
									stringToParse = text;
							}
						}
						// --------------------------------------------------------------------------------

						valueToDropDownWith = System.DateTime.Parse( stringToParse, formatProvider );
					}

					// If the parsing failed, fall back to today's date.
					catch
					{
						valueToDropDownWith = DateTime.Today;

						this.valueWasInvalidOnDropDown = true;
					}
				}
				else
				{
					// We know that we've gotten valid input.  We're also dealing with a MaskEdit.
					// So turn around and just give it a date.
					//
					try
					{
						valueToDropDownWith = (DateTime)editorText;
					}
					catch
					{
						valueToDropDownWith = DateTime.Today;

						this.valueWasInvalidOnDropDown = true;
					}
				}
			}
			else
			{
				this.valueWasInvalidOnDropDown = true;
			}

			//put the value inside the month scroll... either the valid one the
			// user had entered or the current date and time if input wasn't valid
			//

			// Check against the min and max value of the mask manager and if outside the
			// limits set the date to the limit closer to that value.
			//
			// --------------------------------------------------------------------------
			object minValue = this.editor.EditInfo.CalculateTrueMinValue( );
			object maxValue = this.editor.EditInfo.CalculateTrueMaxValue( );
			
			DateTime minDate = minValue is DateTime ? (DateTime)minValue : this.editor.MinDate;
			DateTime maxDate = maxValue is DateTime ? (DateTime)maxValue : this.editor.MaxDate;

			// Set these even if we set the selection start below because until the
			// drop down happens min and max date properties won't get synced up and
			// any date set beyond min max will get changed to min max.
			// If we set the selection start first they will capture the value we
			// set and re-set the min/max according to that.
			// 
			try
			{
				// Setting MinDate and MaxDate can throw when the new value conflicts with the
				// other bound. Any failure is ignored and the previous bound is kept, which is why
				// the range checks below test both the editor's limits and this control's limits.
				this.MinDate = minDate;
			}
			catch
			{
			}

			try
			{
				this.MaxDate = maxDate;
			}
			catch
			{
			}

			//set the max and min date of the month scroll
			//
			if( valueToDropDownWith >= minDate
				&& valueToDropDownWith <= maxDate
				&& valueToDropDownWith >= this.MinDate && valueToDropDownWith <= this.MaxDate
				)
			{
				//Now parse it to the datetime object which we need to pass
				//while creating the control
				//
				this.SelectionEnd = this.SelectionStart = valueToDropDownWith;
			}

			// set end and start anyway because the above condition might fail as it
			// will (above code) compare valueToDropDownWith which was set to 
			// DateTime.Today if it couldn't be parsed.
			else if( valueToDropDownWith < minDate || valueToDropDownWith < this.MinDate )
			{
				// Instead of this.editor.MinDate, use the larger of editor.MinDate and our min date.
				// 
				if ( this.MinDate > this.editor.MinDate )
					this.SelectionStart = this.SelectionEnd = this.MinDate;
				else
					this.SelectionStart = this.SelectionEnd = this.editor.MinDate;
			}
			else
			{
				// The remaining case is a date above a maximum. The selection goes to maxDate,
				// which stays within this control's MaxDate only if setting MaxDate above
				// succeeded.
				this.SelectionStart = this.SelectionEnd = maxDate;
			}
			// --------------------------------------------------------------------------
			System.Diagnostics.Debug.Assert( this.SelectionStart == this.SelectionEnd );

			Rectangle dropWindowRect = element.Control.RectangleToScreen( editorRect );

			this.dateWasSelectedByUser = false;
			// Stored as the selection shown on opening. OnMouseUp and the close-up handler compare
			// against this to spot a re-pick of the same date.
			this.originalSelectedDate = this.SelectionStart;

			DropDownManager.DropDown( element.Owner.GetControl(element.OwnerContext), this, null,
				new System.EventHandler( this.OnDropDownManagerCloseUp ), dropWindowRect, size, editorLocation, false );

			
			// Show the MonthScroll control.
			//
			NativeWindowMethods.ShowWindow( this.Handle, 8 );

			// Added code to immediately show the dropdown button as pushed in
			//
			DateTimeEditorDropDownButtonUIElement dropdownbutton = element.GetDescendant( typeof( DateTimeEditorDropDownButtonUIElement ) ) as DateTimeEditorDropDownButtonUIElement;
			if ( null != dropdownbutton )
			{
				// Added code to immediately show the dropdown button as pushed in
				//
				this.dropdownButtonTimer = Utilities.CreateTimer( );
				this.dropdownButtonTimer.Tick += new EventHandler( this.OnDropDownButtonTimerTick );
				this.dropdownButtonTimer.Interval = 150;
				this.dropdownButtonTimer.Enabled = true;
			}
		}
		#endregion // DoDropDown

		#region OnDropDownButtonTimerTick
		
		internal void OnDropDownButtonTimerTick( object sender, EventArgs e )
		{
			// Added code to immediately show the dropdown button as pushed in
			//
			if ( null != this.editor.ElementBeingEdited )
			{
				DateTimeEditorDropDownButtonUIElement dropdownbutton 
					= this.editor.ElementBeingEdited.GetDescendant( typeof( DateTimeEditorDropDownButtonUIElement ) )
					as DateTimeEditorDropDownButtonUIElement;                

				if ( null != dropdownbutton )
				{
					// Set it to mouse over to show it as pressed.
					//
					dropdownbutton.ButtonState = UIElementButtonState.MouseOver;
					dropdownbutton.Invalidate( );
				}
			}

			//dispose of the timer...
			//
			this.dropdownButtonTimer.Tick -= new EventHandler( this.OnDropDownButtonTimerTick );
			this.dropdownButtonTimer.Dispose( );
			this.dropdownButtonTimer = null;
		}
		#endregion // OnDropDownButtonTimerTick

		#region OnDropDownManagerCloseUp

		[SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
		internal void OnDropDownManagerCloseUp(object sender, EventArgs e)
		{
			// When the editor held an invalid value and the user clicked the very date shown on
			// drop-down, the selection never changed, so no DateChanged was raised. It is raised
			// here so the editor takes that date and becomes valid.
			if (this.valueWasInvalidOnDropDown && this.SelectionStart == this.originalSelectedDate.Date && this.dateWasSelectedByUser)
			{
				this.OnDateChanged(new DateRangeEventArgs(this.SelectionStart, this.SelectionEnd));
			}

			// This method is called directly from the DropDownManager when
			// it is deactivating one dropdown and activating a new one.
			//				
			this.DoCloseUp(false, true);
		}
		#endregion // OnCloseUp

		#region DoCloseUp

		/// <summary>
		/// closeDropDownManager is false when the DropDownManager is already closing this pop-up,
		/// so CloseDropDown isn't called again.
		/// </summary>
		internal void DoCloseUp(bool closeDropDownManager, bool callEditorCloseUp)
		{
			// get the editor control
			Control editorControl = null != this.editor.ElementBeingEdited ? this.editor.ElementBeingEdited.Owner.GetControl( this.editor.ElementBeingEdited.OwnerContext ) : this.ownerControl;

			// Deactivating the dropdown manager raises an OnDeactivate event for the
			// top dropdown that can have results such as calling CloseUp() when the
			// thread is closing the DropDownManager's floaters - this will cause an
			// infinite loop because we're in this method before the dropdown has
			// finished deactivating completely; we will tell the DropDownManager
			// not to automatically deactivate the current top dropdown, because it will be
			// already deactivating itself

			if ( closeDropDownManager )
				DropDownManager.CloseDropDown( editorControl );

			// call the editor's CloseUp if asked to
			if ( callEditorCloseUp && null != this.editor )
				this.editor.CloseUp();

			// since we're done with this dropdown, put it in the list of controls to dispose of
			//
			this.editor.CacheForDisposal( this );
		}
		#endregion // DoCloseUp

		#region OnKeyDown



		// We will do this so that when a up, down key is pressed then the month scroll goes 1 month down or 1 month up or 1 week
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// The editor's key event is raised first, and a handler that sets Handled stops all
			// further processing, including closing the pop-up.
			if ( null != this.editor.ElementBeingEdited )
				this.editor.ElementBeingEdited.Editor.RaiseKeyDownEvent( e );

			if ( e.Handled )
				return;

			// Keyboard Support
			if ( null == this.editor.ElementBeingEdited || ! this.editor.ElementBeingEdited.Editor.IsInEditMode )
			{
				this.DoCloseUp( true, true );
				e.Handled = true;
				return;
			}

			// Ctrl+Up, Ctrl+Down and F4 toggle the drop-down, so they close it.
			if ( ( ( ( e.KeyData & Keys.Control ) == Keys.Control && ( ( e.KeyCode == Keys.Down ) || ( e.KeyCode == Keys.Up ) ) ) || ( e.KeyData == Keys.F4 ) ) )
			{
				this.DoCloseUp( true, true );
				e.Handled = true;
				return;
			}

			// Only Enter and Escape close the pop-up here; every other key, and Enter outside
			// month view, falls through to the base calendar so it can navigate.
			bool deActivate = false;
			// At this stage the CurrentView should not be updated and should hold
			// its last value as updated in OnKeyUp and OnMouseUp.
			//
			MonthDropDown.MonthCalendarView currView = this.CurrentView;
			// Undefined counts as month view, so off Vista, where CurrentView always returns
			// Undefined, Enter always closes the pop-up.
			bool isNotInMonthView = currView != MonthDropDown.MonthCalendarView.Month
				&& currView != MonthDropDown.MonthCalendarView.Undefined;

			switch( e.KeyData )
			{
				case Keys.Enter:
					// In year, decade or century view Enter drills into the calendar instead of
					// closing, letting the user pick a month first.
					deActivate = ! isNotInMonthView;
					break;

				case Keys.Escape:
					deActivate = true;
					break;
			}

			if ( deActivate )
			{
				this.DoCloseUp( true, true );
				e.Handled = true;
			}

			base.OnKeyDown( e );
		}

		#endregion // OnKeyDown

		#region OnKeyUp


		// We will do this so that when a up, down key is pressed then the month scroll goes 1 month down or 1 month up or 1 week
		protected override void OnKeyUp( KeyEventArgs e )
		{
			if ( null != this.editor.ElementBeingEdited )
				this.editor.ElementBeingEdited.Editor.RaiseKeyUpEvent( e );

			if ( e.Handled )
				return;

			// Update the view only when the left, right, down or up arrow key is not 
			// pressed so that the user can select a month with these keys regardless of the view.
			//
			bool isArrowKey = e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right;
			// Arrow keys leave currentView alone, so moving between months in a master view
			// doesn't change which view Enter and OnMouseUp think is active.
			if ( !isArrowKey && this.IsHandleCreated )
				this.currentView = (int)NativeWindowMethods.SendMessage( this.Handle, NativeWindowMethods.MCM_GETCURRENTVIEW, IntPtr.Zero, IntPtr.Zero );

			base.OnKeyUp( e );
		}

		#endregion // OnKeyUp

		#region OnKeyPress



		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			if ( null != this.editor.ElementBeingEdited )
				this.editor.ElementBeingEdited.Editor.RaiseKeyPressEvent( e );

			if ( e.Handled )
				return;

			base.OnKeyPress( e );
		}

		#endregion // OnKeyPress

		#region OnMouseDown
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			HitTestInfo info = this.HitTest( e.X, e.Y );
				
			// Hit areas seem to change in XP. Check for title background 
			// instead of year.
			//
			if ( info != null )
			{
				HitArea hitArea = info.HitArea;

				// Only the first title click since the pop-up opened switches the tracked view to
				// Year, because lastMouseDownHitArea starts at Nowhere.
				if ( HitArea.Nowhere == this.lastMouseDownHitArea
					&& HitArea.TitleBackground == hitArea
					&& Utilities.IsVista )
				{
					// In Vista, we don't show month view when the drop down is shown.
					//
					this.currentView = (int)MonthDropDown.MonthCalendarView.Year;
				}

				this.lastMouseDownHitArea = hitArea;
			}
		}
		#endregion // OnMouseDown
		
		#region OnMouseUp

		// Here we are overriding OnMouseUp to handle the case when user clicks on a day. Then Normally we would close up
		// the control but we don't want to close it since user may want to select another day. So we will overwrite the 
		// the functionality to not close the control. Then when user click again in some random area then we will close the
		// control.
		protected override void OnMouseUp( MouseEventArgs e )
		{
			// A mouse-down on the year title opens the calendar's own year control, so the
			// matching mouse-up must not be read as picking a date.
			if ( this.lastMouseDownHitArea != HitArea.TitleYear )
			{
				//get the hit test...
				//
				HitTestInfo info = this.HitTest( e.X, e.Y );

				// A click on the Today link counts only when today lies within MinDate and
				// MaxDate, because otherwise the calendar can't select it.
				if ( ( info.HitArea == HitArea.Date || info.HitArea == HitArea.NextMonthDate || info.HitArea == HitArea.PrevMonthDate )
					|| ( HitArea.TodayLink == info.HitArea && this.TodayDate <= this.MaxDate && this.TodayDate >= this.MinDate ) 
					)
				{
					// If the value of the editor was invalid and the user selected the
					// same date as the value of the editor then set the DateWasSelectedByUser to true so we
					// refresh the editor value and thereby cause it to become a valid value.
					// 
					// ------------------------------------------------------------------------------------------
					if ( this.valueWasInvalidOnDropDown )
					{
						if ( HitArea.Date == info.HitArea ||
							( HitArea.TodayLink == info.HitArea && Utilities.IsVista ) )
						{
							if ( this.SelectionStart == this.originalSelectedDate.Date )
							{
								this.dateWasSelectedByUser = true;
							}
						}
					}
					// ------------------------------------------------------------------------------------------

					// If the current view is month view then apply the date that was selected
					// automatically while in another view.
					//
					// ------------------------------------------------------------------------------------
					if ( HitArea.Date == info.HitArea && MonthDropDown.MonthCalendarView.Month == this.CurrentView
						&& this.lastAutomaticallySelectedDate != null )
					{
						// Applies the date the calendar chose while the user browsed a master
						// view, now that the user has picked a day in month view.
						DateRangeEventArgs dr = new DateRangeEventArgs( this.lastAutomaticallySelectedDate.Value, this.lastAutomaticallySelectedDate.Value );
						this.OnDateChanged( dr );
						this.lastAutomaticallySelectedDate = null;
					}
					// ------------------------------------------------------------------------------------

					bool isNotInMonthView = this.currentView != (int)MonthCalendarView.Month;

					// The pop-up closes only after a pick in month view. A click in a master view
					// just drills down a level.
					if ( ! isNotInMonthView )
						this.DoCloseUp( true, true );
				}
			}

			//call the base class's implementation
			//
			base.OnMouseUp( e );

			//update the view after the selection has been made...
			//
			if ( Utilities.IsVista )
			{
				// The view is read after the base handler has run, so it reflects any drill-down
				// caused by this click.
				IntPtr newView = NativeWindowMethods.SendMessage( this.Handle, NativeWindowMethods.MCM_GETCURRENTVIEW, IntPtr.Zero, IntPtr.Zero );
				this.currentView = newView.ToInt32( );
			}
		}
		#endregion // OnMousUp
		#region OnDateSelected
		protected override void OnDateSelected( DateRangeEventArgs drevent )
		{
			base.OnDateSelected( drevent );

			// Pass the date on to the editor when its value is invalid, or when it is
			// empty and the single selected date matches the current selection.
			// 
			// --------------------------------------------------------------------------------
			if ( ! this.editor.IsValid 
				|| ( string.IsNullOrEmpty( this.editor.GetText( UltraWinMaskedEdit.MaskMode.Raw ) ) && drevent.Start == drevent.End && drevent.Start == this.SelectionStart ) 
				)
			{
				this.OnDateChanged( new System.Windows.Forms.DateRangeEventArgs(drevent.Start, drevent.End) );
			}
			// --------------------------------------------------------------------------------
		}
		#endregion // OnDateSelected

		#region OnDateChanged
		protected override void OnDateChanged(DateRangeEventArgs e)
		{
			DateTime date = e.Start;

			// The date is clamped to this control's range before SelectionEnd is set, since a
			// value outside MinDate and MaxDate would make that setter throw.
			if (date > this.MaxDate)
				date = this.MaxDate;
			else if (date < this.MinDate)
				date = this.MinDate;

			//set the selection end too...
			//
			this.SelectionEnd = date;

			// Don't call the base.OnDateChanged if the date had been automatically
			// changed rather than the user selecting a date. On vista, when displaying the day
			// month view on the dropdown, the user can click 'Today' to select today's date in
			// which case OnDateChanged gets called. But we shouldn't call OnDateChanged at that
			// time because if the user changes the view to something like three month day view, 
			// and then selects a date, OnDateChanged will get called with that new date, and we
			// don't want to change the date that has been already selected because when the user
			// closes the drop down we will call OnDateChanged for current selection.
			//
			if ( ! this.lastAutomaticallySelectedDate.HasValue 
				// Check for whether the month drop down is not the same as the
				// editor's lastMonthDropDown. The reason for doing that is that in this method
				// we set the editor's value and this method could end up getting called again.
				// For example, OnDateChanged gets called which sets the value on the editor which
				// then triggers call to the month drop down's OnDateChanged (because of the synching
				// between the ValueChanged and MonthDropDown.OnDateChanged), bwteen them calling
				// each other recursively.
				// 
				&& this == this.editor.lastMonthDropDown )
				return;

			// From here on the date is treated as picked by the user, so any pending automatic
			// date is dropped before the view check may set it again.
			this.lastAutomaticallySelectedDate = null;

			// Guard against an infinite loop: don't change the date when the calendar
			// is in its master view (year, decade or century) in which case the selected
			// date changing shouldn't cause the date to change.
			// 
			MonthCalendarView view = this.CurrentView;
			// In a master view the calendar moves its selection by itself as the user browses.
			// That date is held back and applied on the next click on a day in month view, so
			// browsing never writes to the editor.
			if ( view == MonthCalendarView.Year || view == MonthCalendarView.Decade || view == MonthCalendarView.Century )
			{
				this.lastAutomaticallySelectedDate = e.Start;
				return;
			}

			// The out of proc implementation of OnDateChanged is not an issue
			// since we are preventing the OnDeactivate for the MonthDropDown
			// from occurring. This is done through the isInOnDateChanged flag.
			
			// the reason we're allowing out-of-proc event processing:
			// the grid will throw an error if ChangeEditorType tries to enter
			// wait state while in the OnDateChanged processing because the
			// grid's synchronization object was taken synchronously (rightfully so) -
			// windows will process messages though un-waits the current thread,
			// so the message goes through and the synchronization object is left hanging
			//
			// there was no way to tell if the server was OOP or not without
			// getting into the grid's code, so just allow it to process outgoing
			// events that might take place while command processing in the thread

			try
			{
				// Indicate that we are in OnDateChanged call so that we don't close the
				// editor under it.
				//
				// DropDownManager's IsComboPopup method will return true until this flag
				// is reset to false
				this.isInOnDateChanged = true;
				// Closing on deactivate stays suspended while the editor value is set, so focus or
				// message traffic raised by that write can't close the pop-up from under this
				// call. The finally block always resumes it.
				DropDownManager.SuspendCloseOnDeactivate();

				// we use this flag so that if the value is invalid (Null)
				// and we attempt to close up the editor we will still keep
				// the 2 values as considered equal by the MonthScroll control
				//
				// This keeps the dropdown from closing up on dates selection
				// when they were outside of the editor's defined min and max dates
				this.dateWasSelectedByUser = true;

				if( this.editor == null || this.editor.ElementBeingEdited == null )
					return;

				// Give the user an opportunity to cancel the operation by 
				// hooking into the SelectionChanged event of the editor. 
				// 
				if ( this.editor.IsDroppedDown )
				{
					this.editor.RaiseSelectionChangedEvent( );
				}

				// set the editor's value
				//
				DateTime dt = e.Start;

				// if the editor had a valid date then preserve the value's time portion when setting the date
				//
				try
				{
					// Rather than first looking at ValueInternal look at EditorWithMaskValue because
					// editor.Value isn't updated until after after the value is parsed.
					//
					object value = this.editor.EditorWithMaskValue;						

					// if the editor already had a valid date then preserve the value'a time portion
					//
					if ( value != System.DBNull.Value )
					{
						DateTime oldDT = (DateTime)value;
						// The time of day carries over only when the old value has a non-zero
						// hour, minute or second. For example, an old value of 10:30:00 and a
						// picked day of the 5th give the 5th at 10:30:00.
						if ( 0 != oldDT.Hour || 0 != oldDT.Minute || 0 != oldDT.Second )
							dt = new DateTime( dt.Year, dt.Month, dt.Day, oldDT.Hour, oldDT.Minute, oldDT.Second );
					}
				}
				catch
				{
					// do nothing
				}

				// Make sure that we set the datetime to valid value by making sure it is between min and max.
				//
				DateTime minDate = this.editor.MinDate;
				// The value is clamped to the editor's own limits, which can be narrower or wider
				// than the calendar's MinDate and MaxDate. The else branch is safe because a date
				// below the minimum can't also be above the maximum.
				if ( dt < minDate )
					dt = minDate;
				else
				{
					DateTime maxDate = this.editor.MaxDate;
					if ( dt > maxDate )
						dt = maxDate;
				}

				// Rather than directly setting the ValueInternal, set the dropdown maskedit's value
				// so that it performs certain checks.
				//
				this.editor.EditorWithMaskValue = dt;

				// We need to also notify the element since the value may not 
				// have been set if the editor was in AcceptsFocus = false
				// - or, we can just mark the element's children dirty since
				// it will sync them anyway..
				//
				if ( this.editor.ElementBeingEdited != null )
					this.editor.ElementBeingEdited.DirtyChildElements();
			}
			finally
			{
				// The base event, the reset of isInOnDateChanged and the resume all run even after
				// the early return when there is no element being edited, so the suspend and
				// resume calls stay paired.
				base.OnDateChanged( e );

				this.isInOnDateChanged = false;
				DropDownManager.ResumeCloseOnDeactivate();
			}
		}
		#endregion // OnDateChanged

		#region IsInputKey
		/// <summary>
		/// Determines if a key is to be pre-processed
		/// </summary>
		/// <param name="keyData">The keys to check</param>
		/// <returns>Returns if the key is a key that is recognized for this control</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// If we are not in edit mode then ignore all keys as they are ment for the 
			// shortcuts.
			//
			if ( null == this.editor || ! this.editor.IsInEditMode )
				return false;

			// Rather than first checking to see if the key is mapped,
			// we should first call our base's implementation.
			// The reasoning behind this is that ppl quite often map the keys
			// to the same keys as they do on the editor. So we should give
			// the priority to the new behavior wether the keys are mapped or not.
			//
			if ( base.IsInputKey(keyData))
				return true;

			// Take care of mapped keys.
			//
			if ( this.editor.ElementBeingEdited.Owner.IsKeyMapped( keyData, this.editor.ElementBeingEdited ) )
				return true;

			// if the editor wants the key then return true.
			//
			if ( this.editor.IsInputKey( keyData ) )
				return true;

			return false;
		}
		#endregion // IsInputKey

		#region VerifyColorOpacity
		internal Color VerifyColorOpacity( Color color )
		{
			// Make sure that we use the opacity from the back color only if the control supports transparent
			// back colors by checking the SupportsTransparentBackColor using GetStyle method.
			//
			if ( GetStyle( ControlStyles.SupportsTransparentBackColor ) )
				return color;
			else
				return Color.FromArgb( 255, color );
		}
		#endregion // VerifyColorOpacity

		#region Dispose

		/// <summary>
		/// Disposes the resources used by the month scroll control
		/// </summary>
		/// <param name="disposing">Indicates whether or not we are being disposed explicitly rather than from an object finalizer</param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion // Dispose

		#endregion Methods

		#region Properties

		#region MonthCalendarView

		internal enum MonthCalendarView : int
		{
			Undefined	= -1,
			Month		= 0,
			Year		= 1,
			Decade		= 2,
			Century		= 3,
		}

		#endregion // MonthCalendarView

		#region CurrentView
		internal MonthCalendarView CurrentView
		{
			get
			{
				// Don't query if it is not vista because the value is always Month.
				// 
				if ( ! Utilities.IsVista )
					return MonthCalendarView.Undefined;

				return (MonthCalendarView)this.currentView;
			}
		}
		#endregion // CurrentView

		#endregion // Properties
	}
}
