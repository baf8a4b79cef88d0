using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView 
{
	#region UltraDateTimeEditorColumn

	/// <summary>
	/// The <b>UltraDateTimeEditorColumn</b> lets you create a column for entering date/time, date only or time only 
	/// values; dates can be typed in manually or specified using a date selection control from a drop-down calendar.
	/// </summary>
	/// <remarks>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.Value"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.MaskInput"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.Mask"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.MaskDataMode"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.MaskDisplayMode"/>
	/// <seealso cref="UltraDataGridView.UltraDateTimeEditorColumn.DropDownAppearance"/>
	/// <seealso cref="UltraDataGridView.UltraDateTimeEditorColumn.DropDownCalendarAlignment"/>
	/// </remarks>
	[ System.Drawing.ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraDateTimeEditor.png") ]
	public class UltraDateTimeEditorColumn : UltraMaskEditorColumnBase
	{

			#region Private Memebers
			
		/// <summary>
		/// Created lazily by DropDownAppearance and hooked to SubObjectPropChanged; Dispose unhooks
		/// it.
		/// </summary>
		private AppearanceHolder dropDownAppearanceHolder;

		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();

			#endregion Private Memebers

		#region Constructor

		/// <summary>
		/// Initializes a new instance of UltraDateTimeEditorColumn.
		/// </summary>
		public UltraDateTimeEditorColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of UltraDateTimeEditorColumn.
		/// </summary>
		public UltraDateTimeEditorColumn( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		#endregion Constructor
	
		#region EventHandlers

		/// <summary>
		/// Invoked after the drop-down portion has been displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_E_AfterDropDown") ]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
		}

		/// <summary>
		/// Invoked after the drop-down portion has been dismissed.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_E_AfterCloseUp") ]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
		}

		/// <summary>
		/// Invoked when the calendar is about to be dropped down.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_E_BeforeDropDown") ]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
		}

		private void EditorWithCombo_AfterCloseUp( object sender, System.EventArgs e )
		{
			this.OnAfterCloseUp( e );
		}

		private void EditorWithCombo_AfterDropDown( object sender, System.EventArgs e )
		{
			this.OnAfterDropDown( e );
		}

		/// <summary>
		/// Passes the editor's CancelEventArgs on, so cancelling in a column handler stops the
		/// calendar from opening.
		/// </summary>
		private void EditorWithCombo_BeforeDropDown( object sender, System.ComponentModel.CancelEventArgs e )
		{
			this.OnBeforeDropDown( e );		
		}
		#endregion EventHandlers

		#region CreateEditor

		protected override EmbeddableEditorBase CreateEditor()
		{
			// Every DateTimeEditor-backed member casts with "as", so this must stay a
			// DateTimeEditor.
			return new DateTimeEditor( (EmbeddableEditorOwnerBase)this.Owner );
		}

		#endregion CreateEditor

		#region InitializeEditor

		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			this.DateTimeEditor.AfterCloseUp += new EventHandler( this.EditorWithCombo_AfterCloseUp );
			this.DateTimeEditor.AfterDropDown += new EventHandler( this.EditorWithCombo_AfterDropDown );
			this.DateTimeEditor.BeforeDropDown += new CancelEventHandler( this.EditorWithCombo_BeforeDropDown );
		}

		#endregion InitializeEditor
		
		#region CreateOwner

		/// <summary>
		/// Called to create an instance of the 'ColumnOwner' object
		/// </summary>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			return new UltraDateTimeEditorColumn.ColumnOwner( this );
		} 

		#endregion CreateOwner

		#region Dispose

		/// <summary>
		/// Called when the columns are about to be disposed
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unhooks the forwarding handlers so the editor holds no reference to a disposed
			// column.
			this.DateTimeEditor.AfterCloseUp -= new System.EventHandler( this.EditorWithCombo_AfterCloseUp );
			this.DateTimeEditor.AfterDropDown -= new System.EventHandler( this.EditorWithCombo_AfterDropDown );
			this.DateTimeEditor.BeforeDropDown -= new System.ComponentModel.CancelEventHandler( this.EditorWithCombo_BeforeDropDown );

			if ( null != this.dropDownAppearanceHolder )
			{
				this.dropDownAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.dropDownAppearanceHolder = null;
			}

			// Call base classe's Dispose
			//
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region InitializeFrom
		/// <summary>
		/// Copies one instance of the Column into another
		/// </summary>
		/// <param name="source">Source object</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			// Copy properties from another instance

			base.InitializeFrom( source );
			UltraDateTimeEditorColumn sourceColumn = source as UltraDateTimeEditorColumn;
			if ( sourceColumn == null )
				return;

			this.DropDownCalendarAlignment = sourceColumn.DropDownCalendarAlignment;
			// HasDropDownAppearance is checked first, because reading DropDownAppearance on the
			// source would create an empty holder there. The clone keeps the columns from sharing
			// one appearance object.
			if ( sourceColumn.HasDropDownAppearance )
			{
				this.DropDownAppearance = sourceColumn.DropDownAppearance.Clone() as AppearanceBase;
			}
			else if ( this.HasDropDownAppearance )
			{
				// Resets rather than assigns null, so the existing holder and its change hook stay
				// in place.
				this.ResetDropDownAppearance();
			}
		}
		#endregion InitializeFrom

		#region DropDown
		/// <summary>
		/// Drops down the dropdown for this column.
		/// </summary>
		/// <returns>True if the drop down got dropped down or false otherwise.</returns>
		public bool DropDown( )
		{
			// Focus comes first because the calendar can open only while the editor is in edit
			// mode. Returns false when focusing did not start an edit.
			this.DataGridView.Focus( );

			if ( ! this.DateTimeEditor.IsInEditMode )
				return false;

			return this.DateTimeEditor.DropDown( );
		}

			#endregion // DropDown

		#region Virtual

		#region Virtual (Protected)

		#region OnAfterCloseUp

		/// <summary>
		/// Raises the <see cref="UltraDataGridView.UltraDateTimeEditorColumn.AfterCloseUp"/> event
		/// </summary>
		protected virtual void OnAfterCloseUp(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_AFTERCLOSEUP ];

			if( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion OnAfterCloseUp

		#region OnAfterDropDown

		/// <summary>
		/// Raises the <see cref="UltraDataGridView.UltraDateTimeEditorColumn.AfterDropDown"/> event
		/// </summary>
		protected virtual void OnAfterDropDown(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_AFTERDROPDOWN ];

			if( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion OnAfterDropDown

		#region OnBeforeDropDown

		/// <summary>
		/// Raises the <see cref="UltraDataGridView.UltraDateTimeEditorColumn.BeforeDropDown"/> event
		/// </summary>
		protected virtual void OnBeforeDropDown(EventArgs e)
		{
			CancelEventHandler eventHandler = (CancelEventHandler)this.Events[ UltraDateTimeEditorColumn.EVENT_BEFOREDROPDOWN ];

			if( eventHandler != null )
				eventHandler( this, e as CancelEventArgs ?? new CancelEventArgs() );
		}

		#endregion OnBeforeDropDown

		#endregion Virtual (Protected)

		#endregion Virtual
	
		#region Properties

		#region Properties (Protected) 

		#region DateTimeEditor
		private DateTimeEditor DateTimeEditor
		{
			get
			{
				// Null when the editor is not a DateTimeEditor; the properties and handlers here
				// would then throw.
				return this.Editor as DateTimeEditor;
			}
		}

		#endregion DateTimeEditor

				#endregion Properties (Protected)

		#region Properties (Public) 
				
				#region DropDownAppearance

		/// <summary>
		/// Lets you set the appearance you want to apply to a drop-down editor embedded in a column base
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_P_DropDownAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DropDownAppearance
		{
			get
			{
				// The getter never returns null; the holder supplies an appearance on demand.
				if (this.dropDownAppearanceHolder == null)
				{
					this.dropDownAppearanceHolder = new AppearanceHolder();
					this.dropDownAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}
				return this.dropDownAppearanceHolder.Appearance;
			}
			set
			{
				// The assignment is skipped only when an appearance is already held and is the
				// same instance as the new value.
				if (this.dropDownAppearanceHolder == null || !this.dropDownAppearanceHolder.HasAppearance ||
					value != this.dropDownAppearanceHolder.Appearance)
				{
					if (this.dropDownAppearanceHolder == null)
					{
						this.dropDownAppearanceHolder = new AppearanceHolder();
						this.dropDownAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					// we should not use appearance setters since old setter will reset,
					// strip, and set the instance
					this.dropDownAppearanceHolder.Appearance = value;

					this.SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns true if the DropDownAppearance is not null and in that has any values set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[ Browsable(false) ]
		public bool HasDropDownAppearance
		{
			get
			{
				// False when no holder exists, so callers can test for an appearance without
				// creating one.
				return this.dropDownAppearanceHolder != null && this.dropDownAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true of the Appearance has been created and has values that need to be serialized.
		/// </summary>
		/// <returns>True if the appearance property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDropDownAppearance()
		{
			// Skips serialization unless an appearance exists and the holder reports values that
			// need saving.
			return this.HasDropDownAppearance && this.dropDownAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance by releasing the instance if it exists
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownAppearance()
		{
			if (this.HasDropDownAppearance)
			{
				this.dropDownAppearanceHolder.Reset();
			}
		}

				#endregion DropDownAppearance

				#region DropDownCalendarAlignment

		/// <summary>
		/// Gets or sets the alignment of the calendar  relative to the cell.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditorColumn_P_DropDownCalendarAlignment") ]
		[ LocalizedCategory("LC_Appearance") ]
		public DropDownListAlignment DropDownCalendarAlignment 
		{

			get 
			{
				return this.DateTimeEditor.DropDownListAlignment;
			}
			
			set
			{
				if ( this.DateTimeEditor.DropDownListAlignment != value ) 
				{
					this.DateTimeEditor.DropDownListAlignment = value;
				}
			}		
		}

				#endregion DropDownCalendarAlignment

		#endregion Properties (Public) 

		#endregion Properties

		#region ColumnOwner subclass

		/// <summary>
		/// Implements the object that contains the various properties on the Column e.g. MaxLength, Format, etc.
		/// </summary>
		protected class ColumnOwner : UltraMaskEditorColumnBase.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Creates a new instance of the <see cref="UltraDateTimeEditorColumn.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The column to which the owner belongs.</param>
			public ColumnOwner( UltraDateTimeEditorColumn column ) : base ( column )
			{
			}

			#endregion Constructor

			#region Public Methods

			/// <summary>
			/// Returns the type of the data in the column, which is always <see cref="System.DateTime"/>.
			/// </summary>
			/// <param name="ownerContext">The context in which this method is called.</param>
			public override Type GetDataType( object ownerContext )
			{
				// The column always reports DateTime, whatever type the bound data has.
				return typeof( DateTime );
			}

			#endregion Public Methods
		}

		#endregion ColumnOwner subclass

	}

	#endregion UltraDateTimeEditorColumn
}
