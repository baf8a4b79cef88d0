/*
 * Manages in-place editing of list view items. It creates and caches one embeddable editor per
 * value kind, passes the hooked editor's enter and exit notifications on to the list view's item
 * edit-mode events, and records which item is being edited. The handlers run only for an editor
 * hooked with HookEditorEvents(editor, true), and they unhook it again when entry is cancelled or
 * edit mode ends. The shared state lives in editModeItem and editModePhase: OnBeforeEnterEditMode
 * sets them, and OnBeforeExitEditMode clears them unless the exit is cancelled or an edit error
 * keeps the editor open. A single click can schedule edit entry through
 * EnterEditModeByMousePending, whose timer calls BeginEdit after the system double-click time
 * unless a double click cancels it first.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{

	internal class UltraListViewEmbeddableEditorManager
	{
		#region Private Members

		/// <summary>
		/// Owning control; every event this class raises goes through its EventManager.
		/// </summary>
		private UltraListView				listView;

		/// <summary>
		/// Item currently being edited; non-null exactly while IsInEditMode is true.
		/// </summary>
		private UltraListViewItem			editModeItem = null;		
		/// <summary>
		/// Moves to EnteringEditMode while ItemEnteringEditMode runs, then to InEditMode or back to
		/// NotInEditMode once entry succeeds or fails.
		/// </summary>
		private EditModePhase				editModePhase = EditModePhase.NotInEditMode;
		/// <summary>
		/// Backing field for EnterEditModeByMousePending; the timer tick writes it directly so the
		/// setter's timer logic is skipped.
		/// </summary>
		private bool						enterEditModeByMousePending = false;

		/// <summary>
		/// Each editor is created on first use by its property below and disposed only in
		/// OnDispose, so one instance serves every edit of that kind.
		/// </summary>
		private EditorWithText			editorWithText = null;
		private EditorWithCombo			editorWithCombo = null;
		private DateTimeEditor			dateTimeEditor = null;
		private CheckEditor				checkEditor = null;
		private ColorPickerEditor		colorPickerEditor = null;
		private EmbeddableImageRenderer	imageRenderer = null;

		/// <summary>
		/// Exists only while a mouse-triggered edit is pending; DestroyEditModeTimer disposes it
		/// and sets it back to null.
		/// </summary>
		private Timer					editModeTimer = null;

		// Keeps track of whether or not the last mouse click may put the item
		// into edit mode on the next mouse up.
		//
		private bool					canEnterEditModeOnNextMouseUp = false;

		#endregion // Private Members

		#region Constructor

		internal UltraListViewEmbeddableEditorManager( UltraListView listView )
		{
			this.listView = listView;

			this.listView.DoubleClick += new EventHandler( this.OnListViewDoubleClick );
		}
		
		#endregion // Constructor

		#region Properties

		#region Control

		internal UltraListView Control
		{
			get
			{ 
				return this.listView;
			}
		}

		#endregion // Control

		#region EditModeItem

		internal UltraListViewItem EditModeItem
		{
			get { return this.editModeItem; }
		}

		#endregion // EditModeItem

		#region IsInEditMode

		internal bool IsInEditMode
		{
			get
			{
				return null != this.editModeItem;
			}
		}

		#endregion // IsInEditMode

		#region EditModePhase

		internal EditModePhase EditModePhase
		{
			get { return this.editModePhase; }
		}

		#endregion // EditModePhase

		#region CanEnterEditModeOnNextMouseUp

		internal bool CanEnterEditModeOnNextMouseUp
		{
			get { return this.canEnterEditModeOnNextMouseUp; }
			set { this.canEnterEditModeOnNextMouseUp = value; }
		}

		#endregion // CanEnterEditModeOnNextMouseUp

		#region EnterEditModeByMousePending

		/// <summary>
		/// Setting true restarts the delay from zero: any earlier timer is destroyed and a new one
		/// starts with the double-click interval. Setting false just stops the timer, so the
		/// pending entry never happens.
		/// </summary>
		internal bool EnterEditModeByMousePending
		{
			get { return this.enterEditModeByMousePending; }
			set 
			{ 
				this.enterEditModeByMousePending = value; 

				if ( this.enterEditModeByMousePending )
				{
					this.DestroyEditModeTimer( );
					this.editModeTimer = Infragistics.Win.Utilities.CreateTimer( );
					this.editModeTimer.Interval = SystemInformation.DoubleClickTime;
					this.editModeTimer.Tick += new EventHandler( this.OnEditModeTimerTick );
					this.editModeTimer.Enabled = true;
				}
				else
				{
					this.DestroyEditModeTimer( );
				}
			}
		}

		#endregion // EnterEditModeByMousePending

		#region EditorWithText

		/// <summary>
		/// Lazily created on first access and then reused; GetEditor is the only caller shown.
		/// </summary>
		private EditorWithText EditorWithText
		{
			get
			{
				if ( null == this.editorWithText )
					this.editorWithText = new EditorWithText( );

				return this.editorWithText;
			}
		}
		
		#endregion // EditorWithText

		#region EditorWithCombo

		private EditorWithCombo EditorWithCombo
		{
			get
			{
				if ( null == this.editorWithCombo )
					this.editorWithCombo = new EditorWithCombo( );

				return this.editorWithCombo;
			}
		}

		#endregion // EditorWithCombo
		
		#region DateTimeEditor

		private DateTimeEditor DateTimeEditor
		{
			get
			{
				if ( null == dateTimeEditor )
					dateTimeEditor = new DateTimeEditor( );

				return dateTimeEditor;
			}
		}

		#endregion // DateTimeEditor

		#region CheckEditor

		private CheckEditor CheckEditor
		{
			get
			{
				if ( null == this.checkEditor )
					this.checkEditor = new CheckEditor( );

				return this.checkEditor;
			}
		}

		#endregion // CheckEditor

		#region ColorPickerEditor

		private ColorPickerEditor ColorPickerEditor
		{
			get
			{
				if ( null == this.colorPickerEditor )
					this.colorPickerEditor = new ColorPickerEditor( );

				return this.colorPickerEditor;
			}
		}

		#endregion // ColorPickerEditor

		#region ImageRenderer

		private EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if ( null == this.imageRenderer )
					this.imageRenderer = new EmbeddableImageRenderer( );

				return this.imageRenderer;
			}
		}

		#endregion // ImageRenderer

		#endregion // Properties

		#region Methods

		#region HookEditorEvents

		/// <summary>
		/// Subscribes or unsubscribes all eight editor handlers as one set. Unsubscribing with new
		/// delegates works because delegates with the same target and method compare equal. A null
		/// editor is ignored.
		/// </summary>
		internal void HookEditorEvents( EmbeddableEditorBase editor, bool hook )
		{
			if ( null == editor )
				return;

			if ( hook )
			{
				editor.BeforeEnterEditMode	+= new CancelEventHandler( this.OnBeforeEnterEditMode );
				editor.AfterEnterEditMode	+= new EventHandler( this.OnAfterEnterEditMode );
				editor.BeforeExitEditMode	+= new BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );
				editor.AfterExitEditMode	+= new EventHandler( this.OnAfterExitEditMode );
				editor.KeyDown				+= new KeyEventHandler( this.OnKeyDown );
				editor.KeyPress				+= new KeyPressEventHandler( this.OnKeyPress );
				editor.KeyUp				+= new KeyEventHandler( this.OnKeyUp );
				editor.ValueChanged			+= new EventHandler( this.OnValueChanged );
			}
			else
			{
				editor.BeforeEnterEditMode	-= new CancelEventHandler( this.OnBeforeEnterEditMode );
				editor.AfterEnterEditMode	-= new EventHandler( this.OnAfterEnterEditMode );
				editor.BeforeExitEditMode	-= new BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );
				editor.AfterExitEditMode	-= new EventHandler( this.OnAfterExitEditMode );
				editor.KeyDown				-= new KeyEventHandler( this.OnKeyDown );
				editor.KeyPress				-= new KeyPressEventHandler( this.OnKeyPress );
				editor.KeyUp				-= new KeyEventHandler( this.OnKeyUp );
				editor.ValueChanged			-= new EventHandler( this.OnValueChanged );
			}
		}

		#endregion // HookEditorEvents 

		#region OnListViewMouseDown

		/// <summary>
		/// Resets the mouse-up flag on every press. A press on any item other than the one being
		/// edited, including empty space, ends the current edit by calling EndEdit with false.
		/// </summary>
		internal void OnListViewMouseDown( MouseEventArgs e )
		{
			this.canEnterEditModeOnNextMouseUp = false;

			UltraListViewItem element = this.listView.ItemFromPoint( new Point( e.X, e.Y ) );

			if ( null == element || element != this.EditModeItem )
			{
				if ( null != this.EditModeItem )
					this.EditModeItem.EndEdit( false );
			}
		}

		/// <summary>
		/// Clearing the pending flag disposes the timer, so a second click within the double-click
		/// time stops the first click from starting an edit.
		/// </summary>
		private void OnListViewDoubleClick( object sender, EventArgs e )
		{
			// A double click cancels any edit mode entry pending from a mouse click.
			// 
			this.EnterEditModeByMousePending = false;

			this.CanEnterEditModeOnNextMouseUp = false;
		}

		#endregion // OnListViewMouseDown 

		#region OnKeyDown

		/// <summary>
		/// Editor key events are passed on to the list view, so its key handling still runs while
		/// an editor has focus.
		/// </summary>
		internal void OnKeyDown( object sender, KeyEventArgs e )
		{
			UltraListView lv = this.Control;

			lv.InternalOnKeyDown( e );
		}

		#endregion // OnKeyDown

		#region OnKeyPress

		internal void OnKeyPress( object sender, KeyPressEventArgs e )
		{
			UltraListView lv = this.Control;

			lv.InternalOnKeyPress( e );
		}

		#endregion // OnKeyPress

		#region OnKeyUp

		internal void OnKeyUp( object sender, KeyEventArgs e )
		{
			UltraListView lv = this.Control;

			lv.InternalOnKeyUp( e );
		}

		#endregion // OnKeyUp

		#region OnValueChanged

		private void OnValueChanged( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView lv = this.Control;

			if ( null != editor )
			{
			}
		}

		#endregion // OnValueChanged

		#region OnBeforeEnterEditMode

		internal void OnBeforeEnterEditMode( object sender, CancelEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView listView = this.Control;

			if ( null != editor && null != listView )
			{
				bool entered = false;
				UltraListViewItem item = null;

				try
				{
					// The phase is set before the event fires so that handlers of
					// ItemEnteringEditMode see EnteringEditMode.
					this.editModePhase = EditModePhase.EnteringEditMode;

					item = listView.ActiveItem;

					ItemEnteringEditModeEventArgs args = new ItemEnteringEditModeEventArgs( item );
					listView.EventManager.FireEvent( UltraListViewEventIds.ItemEnteringEditMode, args );

					// A handler that cancels ItemEnteringEditMode cancels the editor's own entry
					// as well.
					e.Cancel = args.Cancel;

					entered = !e.Cancel;
				}
				finally
				{
					// This runs even if a handler throws; entered then stays false, so the editor
					// is unhooked and the state goes back to NotInEditMode instead of staying in
					// EnteringEditMode.
					if ( entered )
					{
						this.editModeItem = item;
						this.editModePhase = EditModePhase.InEditMode;
					}
					else
					{
						this.HookEditorEvents( editor, false );
						this.editModeItem = null;
						this.editModePhase = EditModePhase.NotInEditMode;
					}
				}
			}
		}

		#endregion // OnBeforeEnterEditMode

		#region OnAfterEnterEditMode

		internal void OnAfterEnterEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView listView = this.Control;

			if ( null != editor && null != listView )
			{
				UltraListViewItem item = listView.ActiveItem;

				ItemEnteredEditModeEventArgs args = new ItemEnteredEditModeEventArgs( item );
				listView.EventManager.FireEvent( UltraListViewEventIds.ItemEnteredEditMode, args );

				listView.OnItemStateChange( item, ItemStates.InEditMode );
			}
		}

		#endregion // OnAfterEnterEditMode

		#region OnBeforeExitEditMode

		/// <summary>
		/// Raises ItemExitingEditMode, then either keeps the editor open or commits its value.
		/// success is true only when a handler cancels the exit, and success2 is false only when an
		/// edit error keeps edit mode. Only when both allow it are editModeItem and the phase
		/// cleared.
		/// </summary>
		internal void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView listView = this.Control;
			
			if ( null != editor && null != listView )
			{
				bool success = false;
				UltraListViewItem item = listView.ActiveItem;
				ItemExitingEditModeEventArgs args = new ItemExitingEditModeEventArgs( item );

				try
				{
					// The editor's ApplyChanges request is passed on, and handlers may change it;
					// the value is written only when the final args.ApplyChanges is true.
					args.ApplyChanges = e.ApplyChanges;

					listView.EventManager.FireEvent( UltraListViewEventIds.ItemExitingEditMode, args );
					
					e.Cancel = args.Cancel;
					
					// If the event is cancelled.
					//
					if ( e.Cancel )
					{
						// A cancelled exit returns focus to the editor and selects all of its
						// text, for example all five characters of "12x34", so the user can retype
						// it.
						success = true;

						if ( editor.CanFocus )
							editor.Focus( );

						if ( editor.SupportsSelectableText )
						{
							editor.SelectionStart = 0;
							editor.SelectionLength = editor.CurrentEditText.Length;
						}
					}
				}
				finally
				{
					if ( success )
					{
						// The user has canceled exiting edit mode, therefore we don't need 
						// to unhook or change any members variables.
						//
						((UIElement)listView.UIElement).DirtyChildElements( true );
					}
					else
					{
						bool success2 = true;

						#region Apply Changes

						if ( args.ApplyChanges )
						{
							UltraListViewMainColumn mainColumn = this.listView.MainColumn;
							// An invalid editor value is passed on as null. ValueToDataValue then
							// decides whether it converts; a null result is treated as an edit
							// error below.
							object editModeValue = editor.IsValid ? editor.Value : null;
							object dataValue = editor.ValueToDataValue( editModeValue,
								this.listView.ItemSettings.EditorOwner, this.editModeItem );

							if ( null == dataValue )
							{
								EditErrorEventArgs args2 = new EditErrorEventArgs( 
									this.editModeItem, Shared.SR.GetString( "EditErrorEventMessageBoxText", editor.CurrentEditText ), editor );

								listView.EventManager.FireEvent( 
									UltraListViewEventIds.EditError, args2 );

								// The message box appears only when DisplayMessageBox is true and
								// ErrorText is not empty.
								if ( args2.DisplayMessageBoxResolved )
								{
									UltraMessageBoxManager.Show( args2.ErrorText, Shared.SR.GetString( "EditErrorEventMessageBoxTitle" ), 
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
								}

								// Puts the item's stored value back into the editor before the
								// choice to stay or leave is made.
								if ( args2.RestoreOriginalValue )
									editor.Value = this.editModeItem.Value;

								if ( args2.StayInEditMode && editor.SupportsSelectableText )
								{
									editor.SelectionStart = 0;
									editor.SelectionLength = editor.CurrentEditText.Length;
								}
								
								// Staying cancels the exit, which keeps editModeItem and the phase
								// as they are, then refocuses the editor and rebuilds and repaints
								// the control's elements.
								if ( args2.StayInEditMode )
								{
									// We don't have to fire ItemExitingEditMode event twice if the user
									// returns null, but stays in edit mode the second time.
									//
									success = success2 = false;

									e.Cancel = true;

									if ( editor.CanFocus )
										editor.Focus( );

									((UIElement)listView.UIElement).DirtyChildElements( false );
									((UIElement)listView.UIElement).VerifyChildElements( );
									listView.Refresh( );
								}
							}
							else
							{
								// This write happens only for a non-null converted value. When
								// StayInEditMode is false after an error, edit mode ends and the
								// item keeps its old value.
								this.editModeItem.Value = dataValue;
							}
						}
						#endregion // Apply Changes
							
						if ( success2 )
						{
							this.editModeItem = null;
							this.editModePhase = EditModePhase.NotInEditMode;
						}
					}
				}
			}
		}

		#endregion // OnBeforeExitEditMode

		#region OnAfterExitEditMode

		/// <summary>
		/// Runs after the editor has left edit mode. It unhooks the editor, raises
		/// ItemExitedEditMode for the active item and updates that item's InEditMode state, then
		/// marks the child elements dirty.
		/// </summary>
		internal void OnAfterExitEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView listView = this.Control;

			if ( null != editor && null != listView )
			{
				this.HookEditorEvents( editor, false );

				UltraListViewItem item = listView.ActiveItem;

				// Dirties the item's text-size version, since the edited text may now measure
				// differently.
				item.versionNumbers.DirtyVersionNumber( ref item.versionNumbers.TextSizeVersion );

				ItemExitedEditModeEventArgs args = new ItemExitedEditModeEventArgs( item );
				listView.EventManager.FireEvent( UltraListViewEventIds.ItemExitedEditMode, args );

				listView.OnItemStateChange( item, ItemStates.InEditMode );

				((UIElement)listView.UIElement).DirtyChildElements( true );
			}
		}

		#endregion // OnAfterExitEditMode

		#region BeginEdit

		/// <summary>
		/// Puts the active item into edit mode.
		/// </summary>
		public void BeginEdit( )
		{
			// Does nothing when there is no active item.
			UltraListViewItem item = this.listView.ActiveItem;

			if ( null != item )
				item.BeginEditHelper( true );
		}
		
		#endregion // BeginEdit

		#region OnDispose

		/// <summary>
		/// Undoes the constructor's DoubleClick subscription, stops any pending mouse edit and
		/// disposes only the editors that were actually created.
		/// </summary>
		internal void OnDispose( )
		{
			this.listView.DoubleClick -= new EventHandler( this.OnListViewDoubleClick );

			this.DestroyEditModeTimer( );

			if ( null != this.editorWithText )
			{
				this.editorWithText.Dispose( );
				this.editorWithText = null;
			}

			if ( null != this.editorWithCombo )
			{
				this.editorWithCombo.Dispose( );
				this.editorWithCombo = null;
			}

			if ( null != this.dateTimeEditor )
			{
				this.dateTimeEditor.Dispose( );
				this.dateTimeEditor = null;
			}

			if ( null != this.checkEditor )
			{
				this.checkEditor.Dispose( );
				this.checkEditor = null;
			}

			if ( null != this.colorPickerEditor )
			{
				this.colorPickerEditor.Dispose( );
				this.colorPickerEditor = null;
			}

			if ( null != this.imageRenderer )
			{
				this.imageRenderer.Dispose( );
				this.imageRenderer = null;
			}
		}
		
		#endregion // OnDispose

		#region GetEditor

		/// <summary>
		/// Returns the corresponding editor based upon the data type of the specified column
		/// and whether it has a value list.
		/// </summary>
		public EmbeddableEditorBase GetEditor( UltraListViewColumnBase column )
		{
			// The order of checks matters: a DateTime, Color, bool/CheckState or Image column gets
			// its dedicated editor even if it has a ValueList. Any other type, such as int, gets
			// the combo editor when a ValueList is set and the text editor otherwise. A Bitmap
			// column matches the Image check through IsAssignableFrom.
			if ( null == column )
				throw new ArgumentNullException( "column" );            

			EmbeddableEditorBase editor = null;

			Type type = column.DataType;

			if ( type == typeof( DateTime ) )
				editor = this.DateTimeEditor;
			else if ( type == typeof( Color ) )
				editor = this.ColorPickerEditor;
			else if ( type == typeof( bool ) || type == typeof( CheckState ) )
				editor = this.CheckEditor;
			else if ( typeof( Image ).IsAssignableFrom( type ) )
				editor = this.ImageRenderer;
			
            if ( null == editor )
			{
				if ( null != column.ValueList )
					editor = this.EditorWithCombo;
				else
					editor = this.EditorWithText;
			}
			
			return editor; 
		}

		#endregion // GetEditor

		#region OnEditModeTimerTick

		/// <summary>
		/// The timer fires at most once per pending request: an edit is started only if the request
		/// is still pending, and the timer is always destroyed afterwards.
		/// </summary>
		private void OnEditModeTimerTick( object sender, EventArgs e )
		{
			if ( this.EnterEditModeByMousePending )
			{
				this.enterEditModeByMousePending = false;
				this.BeginEdit( );
			}

			this.DestroyEditModeTimer( );
		}

		#endregion // OnEditModeTimerTick

		#region DestroyEditModeTimer

		/// <summary>
		/// Does nothing when no timer exists, so it can be called repeatedly; the Tick handler is
		/// removed before the timer is disposed.
		/// </summary>
		private void DestroyEditModeTimer( )
		{
			if ( null != this.editModeTimer )
			{
				this.editModeTimer.Tick -= new EventHandler( this.OnEditModeTimerTick );
				this.editModeTimer.Dispose( );
				this.editModeTimer = null;
			}
		}

		#endregion // DestroyEditModeTimer

		#endregion // Methods
	}

}
