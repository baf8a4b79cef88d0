using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Diagnostics;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Defines the base class for columns that display cell buttons.
	/// </summary>
	/// 
	/// <remarks>
	/// <p>The <b>UltraEditorButtonColumnBase</b> class defines properties and implementation common to column classes that
	/// support button cells, such as <see cref="UltraButtonColumn"/> and its derived classes.</p>
	/// </remarks>
	/// 
	/// <seealso cref="UltraButtonColumn"/>
	/// <seealso cref="UltraColumn"/>
	public abstract class UltraEditorButtonColumnBase : UltraColumnBase, IImageListProvider
	{
		#region Nested Class - ColumnOwner

		/// <summary>
		/// Class which provides the column's settings to its editor.
		/// </summary>
		protected class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="column">Associated object.</param>
			protected ColumnOwner(UltraEditorButtonColumnBase column) : base(column)
			{
			}

			#endregion // Constructor

			#region Properties

			/// <summary>
			/// Returns null if the column given to the constructor is not an
			/// UltraEditorButtonColumnBase.
			/// </summary>
			private UltraEditorButtonColumnBase UltraEditorButtonColumnBase { get { return this.Column as UltraEditorButtonColumnBase; } }

			#endregion // Properties

			#region Base Overrides

				#region GetImageList

			/// <summary>
			/// [For internal use] Returns the ImageList used by the column's editor.
			/// </summary>
			/// <param name="ownerContext">A context object which determines which layout's propeties should be considered.</param>
			/// <returns></returns>
			public override ImageList GetImageList(object ownerContext)
			{
				// Image list and ink button come from the column's current values on every call,
				// so changes on the column reach the editor without copying.
				return this.UltraEditorButtonColumnBase.ImageList;
			}

				#endregion // GetImageList

				#region GetShowInkButton

			/// <summary>
			/// Returns whether to display the ink button.
			/// </summary>
			/// <param name="ownerContext">A context object which determines which layout's propeties should be considered.</param>
			/// <returns>An <see cref="ShowInkButton"/> value that determines whether the ink button is displayed.</returns>
			public override ShowInkButton GetShowInkButton(object ownerContext)
			{
				return this.UltraEditorButtonColumnBase.ShowInkButton;
			}

				#endregion // GetShowInkButton

			#endregion // Base Overrides
		}

		#endregion // Nested Class - ColumnOwner

		#region Member Variables

		internal DefaultableBoolean selectAllText;
		private AppearanceHolder cellButtonAppearanceHolder;
		private ShowInkButton showInkButton;
		private AppearancesCollection appearances;
		private System.Windows.Forms.ImageList imageList;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraEditorButtonColumnBase"/> class.
		/// </summary>
		public UltraEditorButtonColumnBase()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraEditorButtonColumnBase"/> class.
		/// </summary>
		/// <param name="container">The container that holds the column.</param>
		public UltraEditorButtonColumnBase(IContainer container) : base(container)
		{
		}

		#endregion Constructors

		#region Events

			#region AfterEditorButtonCheckStateChanged

		private static readonly object EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED = new object();

		/// <summary>
		/// Occurs after an editor button's check state has been modified.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_AfterEditorButtonCheckStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
		{
			add { this.Events.AddHandler(EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED, value); }
		}

			#endregion AfterEditorButtonCheckStateChanged

			#region AfterEditorButtonCloseUp

		private static readonly object EVENT_AFTEREDITORBUTTONCLOSEUP = new object();

		/// <summary>
		/// Occurs after the drop down component of an EditorButton has been closed.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_AfterEditorButtonCloseUp")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler AfterEditorButtonCloseUp
		{
			add { this.Events.AddHandler(EVENT_AFTEREDITORBUTTONCLOSEUP, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTEREDITORBUTTONCLOSEUP, value); }
		}

			#endregion AfterEditorButtonCloseUp

			#region BeforeEditorButtonCheckStateChanged

		private static readonly object EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED = new object();
	
		/// <summary>
		/// Occurs before an editor button's check state is modified.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_BeforeEditorButtonCheckStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
		{
			add { this.Events.AddHandler(EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED, value); }
		}

			#endregion BeforeEditorButtonCheckStateChanged

			#region BeforeEditorButtonDropDown

		private static readonly object EVENT_BEFOREEDITORBUTTONDROPDOWN = new object();

		/// <summary>
		/// Occurs before an editor button's drop down component becomes visible.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_BeforeEditorButtonDropDown")]
		[LocalizedCategory("LC_Action")]
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
		{
			add { this.Events.AddHandler(EVENT_BEFOREEDITORBUTTONDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREEDITORBUTTONDROPDOWN, value); }
		}

			#endregion BeforeEditorButtonDropDown

			#region EditorButtonClick

		private static readonly object EVENT_EDITORBUTTONCLICK = new object();

		/// <summary>
		/// Occurs when an <see cref="EditorButton"/> is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_EditorButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler EditorButtonClick
		{
			add { this.Events.AddHandler(EVENT_EDITORBUTTONCLICK, value); }
			remove { this.Events.RemoveHandler(EVENT_EDITORBUTTONCLICK, value); }
		}

			#endregion EditorButtonClick

			#region EditorSpinButtonClick

		private static readonly object EVENT_EDITORSPINBUTTONCLICK = new object();
	
		/// <summary>
		/// Occurs when the spin or up ButtonDisplayStyle is being used and one of the spin buttons is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_EditorSpinButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add { this.Events.AddHandler(EVENT_EDITORSPINBUTTONCLICK, value); }
			remove { this.Events.RemoveHandler(EVENT_EDITORSPINBUTTONCLICK, value); }
		}

			#endregion EditorSpinButtonClick

			#region InitializeEditorButtonCheckState

		private static readonly object EVENT_INITIALIZEEDITORBUTTONCHECKSTATE = new object();

		/// <summary>
		/// Occurs when it is necessary for the control to know what check state an editor button should have.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_E_InitializeEditorButtonCheckState")]
		[LocalizedCategory("LC_Action")]
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
		{
			add { this.Events.AddHandler(EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value); }
			remove { this.Events.RemoveHandler(EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value); }
		}

			#endregion InitializeEditorButtonCheckState

		#endregion Events

		#region Methods

			#region Protected

				#region OnAfterEditorButtonCheckStateChanged

		/// <summary>
		/// Raises the <see cref="AfterEditorButtonCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnAfterEditorButtonCheckStateChanged(EditorButtonEventArgs e)
		{
			// Handlers are kept in the component's Events list under a static key and read when
			// raised; with no subscribers nothing is called.
			EditorButtonEventHandler eventHandler = (EditorButtonEventHandler)this.Events[EVENT_AFTEREDITORBUTTONCHECKSTATECHANGED];
			if (eventHandler != null)
				eventHandler(this, e);
		}
	
				#endregion OnAfterEditorButtonCheckStateChanged

				#region OnAfterEditorButtonCloseUp

		/// <summary>
		/// Raises the <see cref="AfterEditorButtonCloseUp"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnAfterEditorButtonCloseUp(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler eventHandler = (EditorButtonEventHandler)this.Events[EVENT_AFTEREDITORBUTTONCLOSEUP];
			if (eventHandler != null)
				eventHandler(this, e);
		}

				#endregion OnAfterEditorButtonCloseUp

				#region OnBeforeEditorButtonCheckStateChanged

		/// <summary>
		/// Raises the <see cref="BeforeEditorButtonCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">A BeforeCheckStateChangedEventArgs that contains the event data.</param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged(BeforeCheckStateChangedEventArgs e)
		{
			BeforeCheckStateChangedEventHandler eventHandler = (BeforeCheckStateChangedEventHandler)this.Events[EVENT_BEFOREEDITORBUTTONCHECKSTATECHANGED];
			// Handlers get the same args object, so a change a handler makes to it can be read by
			// the editor after this returns.
			if (eventHandler != null)
				eventHandler(this, e);
		}

				#endregion OnBeforeEditorButtonCheckStateChanged

				#region OnBeforeEditorButtonDropDown

		/// <summary>
		/// Raises the <see cref="BeforeEditorButtonDropDown"/> event.
		/// </summary>
		/// <param name="e">A BeforeEditorButtonDropDownEventArgs that contains the event data.</param>
		protected virtual void OnBeforeEditorButtonDropDown(BeforeEditorButtonDropDownEventArgs e)
		{
			BeforeEditorButtonDropDownEventHandler eventHandler = (BeforeEditorButtonDropDownEventHandler)this.Events[EVENT_BEFOREEDITORBUTTONDROPDOWN];
			if (eventHandler != null)
				eventHandler(this, e);
		}

				#endregion OnBeforeEditorButtonDropDown

				#region OnEditorButtonClick

		/// <summary>
		/// Raises the <see cref="EditorButtonClick"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnEditorButtonClick(EditorButtonEventArgs e)
		{
			EditorButtonEventHandler eventHandler = (EditorButtonEventHandler)this.Events[EVENT_EDITORBUTTONCLICK];
			if (eventHandler != null)
				eventHandler(this, e);
		}

				#endregion OnEditorButtonClick

				#region OnInitializeEditorButtonCheckState

		/// <summary>
		/// Raises the <see cref="InitializeEditorButtonCheckState"/> event.
		/// </summary>
		/// <param name="e">An InitializeCheckStateEventArgs that contains the event data.</param>
		protected virtual void OnInitializeEditorButtonCheckState(InitializeCheckStateEventArgs e)
		{
			InitializeCheckStateEventHandler eventHandler = (InitializeCheckStateEventHandler)this.Events[EVENT_INITIALIZEEDITORBUTTONCHECKSTATE];
			if (eventHandler != null)
				eventHandler(this, e);
		}

				#endregion OnInitializeEditorButtonCheckState

				#region OnEditorSpinButtonClick

		/// <summary>
		/// Raises the <see cref="EditorSpinButtonClick"/> event.
		/// </summary>
		/// <param name="e">A SpinButtonClickEventArgs that contains the event data.</param>
		protected virtual void OnEditorSpinButtonClick(SpinButtonClickEventArgs e)
		{
			SpinButtonClickEventHandler eventHandler = (SpinButtonClickEventHandler)this.Events[EVENT_EDITORSPINBUTTONCLICK];
			if (eventHandler != null)
				eventHandler(this, e);
		}

				#endregion OnEditorSpinButtonClick

			#endregion Protected

		#endregion Methods

		#region Base Class Overrides

			#region Private

				#region EmbeddableEditorButtonBase

		private EmbeddableEditorButtonBase EmbeddableEditorButtonBase
		{
			get { return this.Editor as EmbeddableEditorButtonBase; }
		}

				#endregion EmbeddableEditorButtonBase

				#region EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged

		private void EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged(object sender, EditorButtonEventArgs e)
		{
			this.OnAfterEditorButtonCheckStateChanged(e);
		}

				#endregion EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged

				#region EmbeddableEditorButtonBase_AfterEditorButtonCloseUp

		private void EmbeddableEditorButtonBase_AfterEditorButtonCloseUp(object sender, EditorButtonEventArgs e)
		{
			this.OnAfterEditorButtonCloseUp(e);
		}

				#endregion EmbeddableEditorButtonBase_AfterEditorButtonCloseUp

				#region EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged

		private void EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged(object sender, BeforeCheckStateChangedEventArgs e)
		{
			this.OnBeforeEditorButtonCheckStateChanged(e);
		}

				#endregion EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged

				#region EmbeddableEditorButtonBase_BeforeEditorButtonDropDown

		private void EmbeddableEditorButtonBase_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			this.OnBeforeEditorButtonDropDown(e);
		}

				#endregion EmbeddableEditorButtonBase_BeforeEditorButtonDropDown

				#region EmbeddableEditorButtonBase_EditorButtonClick

		private void EmbeddableEditorButtonBase_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			this.OnEditorButtonClick(e);
		}

				#endregion EmbeddableEditorButtonBase_EditorButtonClick

				#region EmbeddableEditorButtonBase_EditorSpinButtonClick

		private void EmbeddableEditorButtonBase_EditorSpinButtonClick(object sender, SpinButtonClickEventArgs e)
		{
			this.OnEditorSpinButtonClick(e);
		}

				#endregion EmbeddableEditorButtonBase_EditorSpinButtonClick

				#region EmbeddableEditorButtonBase_InitializeEditorButtonCheckState

		private void EmbeddableEditorButtonBase_InitializeEditorButtonCheckState(object sender, InitializeCheckStateEventArgs e)
		{
			this.OnInitializeEditorButtonCheckState(e);
		}

				#endregion EmbeddableEditorButtonBase_InitializeEditorButtonCheckState

			#endregion Private

			#region Protected

				#region Dispose

		/// <summary>
		/// Cleans up unmanaged resources held by an instance of this class.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Unhook the events from the control
			this.EmbeddableEditorButtonBase.AfterEditorButtonCheckStateChanged	-= new EditorButtonEventHandler(this.EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged);
			// These handlers mirror those added in InitializeEditor; each must be removed with the
			// same handler type and method so the editor no longer calls into a disposed column.
			this.EmbeddableEditorButtonBase.AfterEditorButtonCloseUp				-= new EditorButtonEventHandler(this.EmbeddableEditorButtonBase_AfterEditorButtonCloseUp);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonCheckStateChanged	-= new BeforeCheckStateChangedEventHandler(this.EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonDropDown				-= new BeforeEditorButtonDropDownEventHandler(this.EmbeddableEditorButtonBase_BeforeEditorButtonDropDown);
			this.EmbeddableEditorButtonBase.EditorButtonClick									-= new EditorButtonEventHandler(this.EmbeddableEditorButtonBase_EditorButtonClick);
			this.EmbeddableEditorButtonBase.EditorSpinButtonClick							-= new SpinButtonClickEventHandler(this.EmbeddableEditorButtonBase_EditorSpinButtonClick);
			this.EmbeddableEditorButtonBase.InitializeEditorButtonCheckState			-= new InitializeCheckStateEventHandler(this.EmbeddableEditorButtonBase_InitializeEditorButtonCheckState);

			// Unhook from the CellButtonAppearance
			if (this.cellButtonAppearanceHolder != null)
			{
				// Unhooked and dropped so the holder no longer calls back into this column; a
				// later read of CellButtonAppearance would create and hook a new holder.
				this.cellButtonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.cellButtonAppearanceHolder = null;
			}

			// The base is disposed last, after the editor handlers are removed.
			base.Dispose(disposing);
		}

				#endregion Dispose

				#region InitializeEditor

		/// <summary>
		/// Creates the editor control.
		/// </summary>
		protected override void InitializeEditor()
		{
			// The base creates the editor first; the handlers below need it to exist and be an
			// EmbeddableEditorButtonBase.
			base.InitializeEditor();

			// Hook the events from the control
			this.EmbeddableEditorButtonBase.AfterEditorButtonCheckStateChanged	+= new EditorButtonEventHandler(this.EmbeddableEditorButtonBase_AfterEditorButtonCheckStateChanged);
			// Each editor event is passed on through the matching On method, so a derived class
			// overriding it sees the event before column subscribers.
			this.EmbeddableEditorButtonBase.AfterEditorButtonCloseUp				+= new EditorButtonEventHandler(this.EmbeddableEditorButtonBase_AfterEditorButtonCloseUp);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonCheckStateChanged	+= new BeforeCheckStateChangedEventHandler(this.EmbeddableEditorButtonBase_BeforeEditorButtonCheckStateChanged);
			this.EmbeddableEditorButtonBase.BeforeEditorButtonDropDown				+= new BeforeEditorButtonDropDownEventHandler(this.EmbeddableEditorButtonBase_BeforeEditorButtonDropDown);
			this.EmbeddableEditorButtonBase.EditorButtonClick									+= new EditorButtonEventHandler(this.EmbeddableEditorButtonBase_EditorButtonClick);
			this.EmbeddableEditorButtonBase.EditorSpinButtonClick							+= new SpinButtonClickEventHandler(this.EmbeddableEditorButtonBase_EditorSpinButtonClick);
			this.EmbeddableEditorButtonBase.InitializeEditorButtonCheckState			+= new InitializeCheckStateEventHandler(this.EmbeddableEditorButtonBase_InitializeEditorButtonCheckState);
		}

				#endregion InitializeEditor

				#region OnCellMouseDown

		/// <summary>
		/// Called when [cell mouse down].
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellMouseEventArgs"/> instance containing the event data.</param>
		protected internal override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
		{
			// The cell is looked up from the grid's row and column indices; the "as" cast yields
			// null for a cell that is not an UltraDataGridViewCell, so this assumes every cell of
			// this column is one.
			UltraDataGridViewCell ultraCell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;

			// Only enter edit mode when the clicked cell is already the current cell.
			this.shouldEnterEditMode = ultraCell == ultraCell.DataGridView.CurrentCell;

			base.OnCellMouseDown(e);
		}

				#endregion OnCellMouseDown

				#region PrepareForEdit

		/// <summary>
		/// Invoked when a column is about to set focus to its cell editor. 
		/// </summary>
		/// <param name="selectAll">True to select all of the editor's text when no explicit selection setting applies.</param>
		/// <param name="cell">Specifies the cell which is about to be entered into edit mode.</param>
		protected internal override void PrepareForEdit(bool selectAll, UltraDataGridViewCell cell)
		{
			// Edit mode is entered only when the resolved flag allows it and the editor is not
			// already editing this cell, so repeated calls do not re-enter edit mode or reset the
			// selection.
			if (this.ShouldEnterEditModeResolved)
			{
				if (cell.EditorIsInEditMode == false)
				{
					// Cleared before entering edit mode so the next mouse down must set it again;
					// without this every later focus change would re-enter edit mode.
					this.shouldEnterEditMode = false;

					// The cell is deselected so the grid's selection highlight does not draw over
					// the editor while it is in edit mode.
					cell.Selected = false;

					// The editor is entered against the UI element found for this cell, so the
					// cell must already have an element in the grid's control.
					this.Editor.EnterEditMode(ControlUIElement.GetElementFromCell(cell));
					// Process mouse down/up to show pressed appearance in the cell button
					this.ProcessMouseDown(cell);
					// Mouse down is always paired with mouse up here; leaving out the up call
					// would leave the cell button looking pressed.
					this.ProcessMouseUp(cell);

					// We need to set this and not touch it when processing the control EnterEditMode event
					this.lastEditorInEditMode = this.Editor;

					// Select all of the text, or place the caret at the end of it.
					if (this.Editor.SupportsSelectableText)
					{
						// Starts false so that, when the editor failed to enter edit mode, the
						// caret branch runs instead of selecting all.
						bool doSelection = false;

						if (this.Editor.IsInEditMode)
						{
							// An explicit True or False on the column overrides the caller's
							// selectAll; only the default value falls back to it. For example,
							// with selectAllText at its default and selectAll true, all text is
							// selected.
							if (DefaultableBoolean.True == this.selectAllText)
								doSelection = true;
							else if (DefaultableBoolean.False == this.selectAllText)
								doSelection = false;
							else
								doSelection = selectAll;
						}

						if (doSelection == true)
							this.Editor.SelectAll();
						else
						{
							// The caret goes after the last character of the value's text; for a
							// value whose text is "1234" the selection starts at 4. A null value
							// leaves SelectionStart as it is.
							if (this.Editor.Value != null)
								this.Editor.SelectionStart = this.Editor.Value.ToString().Length;

							// A zero length means a caret with nothing selected.
							this.Editor.SelectionLength = 0;
						}
					}
				}
			}
		}

				#endregion PrepareForEdit

				#region ResolveAppearancePhase

		protected internal override void ResolveAppearancePhase(
			object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea,

			UltraColumnBase.AppearancePhase phase)
		{
			// Only the button area takes the column's CellButtonAppearance, and it is merged
			// before the base phase so these values are set first.
			if (area == EmbeddableEditorArea.Button)
			{
				// Reading CellButtonAppearance creates the holder on first use, so resolving a
				// button area always allocates it.
				CellButtonAppearance.MergeData(ref appearance, ref requestedProps);
			}

			base.ResolveAppearancePhase(
				ownerContext,
				ref appearance,
				ref requestedProps,
				area,
				hotTracking,
				customArea,
				phase);
		}

				#endregion ResolveAppearancePhase

			#endregion Protected

		#endregion Base Class Overrides

		#region Internal Class Overrides

			#region InitializeFrom

		/// <summary>
		/// Initializes properties of <b>UltraColumnBase</b>.
		/// </summary>
		/// <param name="source">The source object to copy values from.</param>
		protected override void InitializeFrom(UltraColumnBase source)
		{
			// Base settings are copied first; the rest applies only when the source is also a
			// button column.
			base.InitializeFrom(source);

			UltraEditorButtonColumnBase ustyle = source as UltraEditorButtonColumnBase;

			if (ustyle == null)
				return;

			// Only copy the cell button appearance if it is not at its default state.
			if (ustyle.HasCellButtonAppearance)
				this.CellButtonAppearance = ustyle.CellButtonAppearance.Clone() as AppearanceBase;
			else if (this.HasCellButtonAppearance)
				this.ResetCellButtonAppearance();

			// The image list is shared by reference, not cloned, and showInkButton is read from
			// the field to skip the property's redraw.
			this.imageList = ustyle.ImageList;
			this.showInkButton = ustyle.showInkButton;
			// Use instance data members to avoid accessing
			// these properties when not needed.
			//
			if (ustyle.appearances != null && ustyle.appearances.Count > 0)
			{
				// Cleared before appending so existing entries are replaced, not added to.
				this.Appearances.Clear();
				this.Appearances.CloneAndAppendContents(ustyle.Appearances);
			}
			else if (this.appearances != null)
			{
				this.Appearances.Clear();
			}

			// Each button set is replaced from the source, or emptied when the source has none, so
			// the result always matches the source.
			if (ustyle.ButtonsLeft.Count > 0)
			{
				this.ButtonsLeft.InitializeFrom(ustyle.ButtonsLeft);
			}
			else if (this.ButtonsLeft.Count > 0)
			{
				this.ButtonsLeft.Clear();
			}

			if (ustyle.ButtonsRight.Count > 0)
			{
				this.ButtonsRight.InitializeFrom(ustyle.ButtonsRight);
			}
			else if (this.ButtonsRight.Count > 0)
			{
				this.ButtonsRight.Clear();
			}
		}

			#endregion InitializeFrom

		#endregion Internal Class Overrides

		#region Properties

			#region Public

				#region Appearances

		/// <summary>
		/// Controls the appearance settings of the DataGridView cell according the column's current state a the grid's state.
		/// </summary>
		/// <seealso cref="AppearancesCollection"/>
		/// <seealso cref="UltraCombo.Appearances"/>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				// Created lazily on first read; ShouldSerializeAppearances and InitializeFrom
				// check the field so they do not force this allocation.
				if (this.appearances == null)
					this.appearances = new AppearancesCollection(this);

				return this.appearances;
			}
		}

		/// <summary>
		/// Indicates whether the Appearances collection needs to be serialized.
		/// </summary>
		/// <returns>True, if the collection has been allocated and contains appearances.</returns>
		/// <SubSystem>Column</SubSystem>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearances()
		{
			if (this.appearances != null && this.appearances.Count > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances collection, releasing the reference to the collection.
		/// </summary>
		/// <SubSystem>Column</SubSystem>
		public void ResetAppearances()
		{
			// Clears the entries but keeps the collection object; ShouldSerializeAppearances then
			// returns false since the count is zero.
			if (this.appearances != null)
				this.appearances.Clear();
		}

				#endregion Appearances

				#region ButtonsLeft
		
		/// <summary>
		/// Returns the collection of EditorButtons that were added to the left of the editor, like the spin button.
		/// </summary>
		/// <remarks>
		/// <p><b>Note:</b> The buttons that will be shown are determined by the <see cref="UltraColumnBase.ButtonDisplayStyle"/> property.</p>
		/// </remarks>
		/// <seealso cref="UltraColumnBase.ButtonDisplayStyle"/>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ButtonsLeft")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public EditorButtonsCollection ButtonsLeft
		{
			// Both button sets are held by the editor, not the column, so they need the editor
			// cast to succeed.
			get { return this.EmbeddableEditorButtonBase.ButtonsLeft; }
		}

		/// <summary>
		/// Indicates whether the ButtonsLeft collection needs to be serialized.
		/// </summary>
		/// <returns>True, if the collection contains buttons.</returns>
		/// <SubSystem>Column</SubSystem>
		protected bool ShouldSerializeButtonsLeft()
		{
			return this.EmbeddableEditorButtonBase.ButtonsLeft.Count > 0;
		}

		/// <summary>
		/// Resets the ButtonsLeft collection.
		/// </summary>
		/// <SubSystem>Column</SubSystem>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsLeft()
		{
			this.EmbeddableEditorButtonBase.ResetButtonsLeft();
		}

				#endregion ButtonsLeft

				#region ButtonsRight
		
		/// <summary>
		/// Returns the collection of EditorButtons that were added to the right of the editor, like the drop-down button.
		/// </summary>
		/// <remarks>
		/// <p><b>Note:</b> The buttons that will be shown are determined by the <see cref="UltraColumnBase.ButtonDisplayStyle"/> property.</p>
		/// </remarks>
		/// <seealso cref="UltraColumnBase.ButtonDisplayStyle"/>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ButtonsRight")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public EditorButtonsCollection ButtonsRight
		{
			get { return this.EmbeddableEditorButtonBase.ButtonsRight; }
		}

		/// <summary>
		/// Indicates whether the ButtonsRight collection needs to be serialized.
		/// </summary>
		/// <returns>True, if the collection contains buttons.</returns>
		/// <SubSystem>Column</SubSystem>
		protected bool ShouldSerializeButtonsRight()
		{
			return this.EmbeddableEditorButtonBase.ButtonsRight.Count > 0;
		}

		/// <summary>
		/// Resets the ButtonsRight collection.
		/// </summary>
		/// <SubSystem>Column</SubSystem>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsRight()
		{
			this.EmbeddableEditorButtonBase.ResetButtonsRight();
		}

				#endregion ButtonsRight

				#region CellButtonAppearance

		/// <summary>
		/// Appearance data used for the cell buttons.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_CellButtonAppearance")]
		[LocalizedCategory("LC_Action")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CellButtonAppearance
		{
			get
			{
				// The holder is created on first read and hooked so that later property changes on
				// the appearance reach the column.
				if (this.cellButtonAppearanceHolder == null)
				{
					this.cellButtonAppearanceHolder = new AppearanceHolder();
					this.cellButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.cellButtonAppearanceHolder.Appearance;
			}
			set
			{
				// A change is applied when no holder exists, the holder has no appearance yet, or
				// the value differs; setting the same appearance again does nothing.
				if (this.cellButtonAppearanceHolder == null ||
					this.cellButtonAppearanceHolder.HasAppearance == false ||
					value != this.cellButtonAppearanceHolder.Appearance)
				{
					if (this.cellButtonAppearanceHolder == null)
					{
						this.cellButtonAppearanceHolder = new AppearanceHolder();
						this.cellButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}
					// The holder, not the column, keeps the appearance, and the hook made above
					// stays in place across changes.
					this.cellButtonAppearanceHolder.Appearance = value;

					this.SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns whether this object has a CellButtonAppearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public bool HasCellButtonAppearance
		{
			get
			{
				// True only after an appearance object exists; merely creating the holder does not
				// make this true.
				return (this.cellButtonAppearanceHolder != null && this.cellButtonAppearanceHolder.HasAppearance);
			}
		}

		/// <summary>
		/// Indicates whether the CellButtonAppearance needs to be serialized.
		/// </summary>
		/// <returns>True, if the object has been allocated and the appearance needs to be serialized.</returns>
		/// <SubSystem>Column</SubSystem>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCellButtonAppearance()
		{
			// Both checks are needed: an appearance must exist and the holder must report
			// non-default content.
			return this.HasCellButtonAppearance && this.cellButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CellButtonAppearance to its default state.
		/// </summary>
		/// <SubSystem>Column</SubSystem>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCellButtonAppearance()
		{
			// Resets the holder's appearance but keeps the holder and its change hook.
			if (this.HasCellButtonAppearance)
				this.cellButtonAppearanceHolder.Reset();
		}

				#endregion CellButtonAppearance

				#region ImageList

		/// <summary>
		/// Returns or sets the List of Images to use when painting the button cells.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set this property to the ImageList that is used to provide the images displayed in the cell buttons.</p>
		/// </remarks>
		/// <SubSystem>Tools</SubSystem>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				// Assigning the same list again does not redraw.
				if (value != this.imageList)
				{
					this.imageList = value;

					this.SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Resets the ImageList to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageList()
		{
			// Serialization of this property depends only on whether a list is set, so this reset
			// does nothing when no list is set.
			if (this.ShouldSerializeImageList())
			{
				imageList = null;

				this.SafeDirtyChildElements();
			}
		}

		/// <summary>
		/// Returns whether the ImageList property should be serialized.
		/// </summary>
		/// <returns></returns>
		/// <SubSystem>Layout</SubSystem>
		/// <remarks>
		/// <p class="body"><b>ShouldSerialize</b> is used to determine whether we should emit serialization code for this property.
		/// Role conditions do not apply to calls to <b>ShouldSerialize</b>.</p> 
		/// </remarks>
		protected bool ShouldSerializeImageList()
		{
			// Only serialize the ImageList if the user set a list.
			return (this.imageList != null);
		}

				#endregion ImageList

				#region ShowInkButton

		/// <summary>
		/// Returns or sets whether to display the ink button for cell editors whose <see cref="EmbeddableEditorBase.InkButtonDisplayStyle"/> is based on the associated column's <see cref="UltraColumnBase.Editor"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorButtonColumnBase_P_ShowInkButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(ShowInkButton), "Default")]
		// This should not be browsable since it has no real purpose in this model.
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public ShowInkButton ShowInkButton
		{
			get { return this.showInkButton; }
			set
			{
				// Every assignment redraws, even when the value is unchanged.
				this.showInkButton = value;

				this.SafeDirtyChildElements();
			}
		}

				#endregion ShowInkButton

		#endregion Public

		#endregion Properties	
    
		#region Methods

			#region Public

		/// <summary>
		/// Closes any dropped down ButtonsLeft and ButtonsRight column-level drop-down editor buttons.
		/// </summary>
		public virtual void CloseUp()
		{
			// Checks the Has flags first so that collections not yet created are not allocated
			// just to close drop-downs.
			if (this.EmbeddableEditorButtonBase.HasButtonsLeft)
				CloseDropDownHelper(this.EmbeddableEditorButtonBase.ButtonsLeftInternal);

			if (this.EmbeddableEditorButtonBase.HasButtonsRight)
				CloseDropDownHelper(this.EmbeddableEditorButtonBase.ButtonsRightInternal);
		}

			#endregion Public

			#region Private

		private static void CloseDropDownHelper(EditorButtonsCollection buttons)
		{
			foreach (EditorButtonBase button in buttons)
			{
				// Only drop-down buttons that are currently open are closed; other button kinds
				// are skipped.
				DropDownEditorButtonBase dropDownButton = button as DropDownEditorButtonBase;

				if (dropDownButton != null && dropDownButton.IsDroppedDown)
					dropDownButton.CloseUp();
			}
		}

			#endregion Private

		#endregion Methods		
		
		#region Implementation of IImageListProvider

				#region ImageList

		/// <summary>
		/// Explicit implementation that returns the same list as the public ImageList property, so
		/// both always agree.
		/// </summary>
		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get
			{
				return this.ImageList;
			}
		}

				#endregion ImageList

		#endregion Implementation of IImageListProvider
	}
}
