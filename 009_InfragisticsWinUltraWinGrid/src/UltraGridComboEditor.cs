#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridComboEditor Class

	/// <summary>
	/// An embeddable real estate sensitive editor that can be used standalone inside an UltraGridCell.
	/// </summary>
	public partial class UltraGridComboEditor : EditorWithCombo, IEmbeddableTextBoxListener
	{
		#region Member variables

		// This flag will be true if the combo editor created the combo and allows us to auto
		// dispose the combo in the OnDispose.
		// 
		private bool createdCombo;

		// This flag indicates if the the combo and the combo editor where dropped to the
		// design.
		// 
		private readonly bool isExternalEditor = false;

		// The combo whose list this editor drops down.
		//
		private UltraCombo control;

		#endregion

		#region Constructors


		/// <summary>
		/// Runs after the chained constructor has forced isExternalEditor to true, so the value
		/// passed in here is the one that sticks.
		/// </summary>
		internal UltraGridComboEditor( UltraCombo combo, bool isExternalEditor ) : this( combo, null )
		{
			this.isExternalEditor = isExternalEditor;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public UltraGridComboEditor()
			: this( null, null )
		{
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public UltraGridComboEditor(Infragistics.Win.EmbeddableEditorOwnerBase defaultOwner)
			: this(null, defaultOwner)
		{
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public UltraGridComboEditor( UltraCombo combo )
			: this( combo, null )
		{
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public UltraGridComboEditor(UltraCombo combo, Infragistics.Win.EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
			// These two assignments are provisional. createdCombo is recomputed from the combo
			// argument below, and the internal constructor may overwrite isExternalEditor.
			this.createdCombo = true;
			this.isExternalEditor = true;

			//'set the control reference to the passed in UltraCombo
			this.control = combo;

			// The combo is auto disposed in OnDispose only if the editor creates it.
			//
			this.createdCombo = null == this.control;
		}

		#endregion Constructor

		#region Control
		/// <summary>
		/// Gets combo that is wrapped by this editor.
		/// </summary>
		public UltraCombo Control
		{
			// Creates the combo lazily on first access. When no combo was passed in, createdCombo
			// is true, so OnDispose also disposes the combo made here.
			get
			{
				if ( null == this.control )
				{
					// The combo is built with this editor and starts at an empty size, so it is
					// not laid out as a visible control of its own.
					this.control = new UltraCombo( this );
					this.control.Size = System.Drawing.Size.Empty;
				}

				return this.control;
			}
		}
		#endregion Control

		#region ValueList
		/// <summary>
		/// Implementation of IValueList interface's ValueList property.
		/// </summary>
		public override Infragistics.Win.IValueList ValueList
		{
			get
			{
				// Going through Control rather than the field makes sure a combo exists before the
				// value list is used.
				return this.Control;
			}
		}
		#endregion // ValueList

		#region Clone

		/// <summary>
		/// Overridden. Creates a deep copy of the editor.
		/// </summary>
		/// <returns>Returns a deep copy of the editor.</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			// The clone wraps the same combo instance. If this editor was given a combo, the
			// clone's createdCombo is false and it never disposes the shared combo. If the combo
			// was null, the clone gets its own lazily created combo.
			UltraGridComboEditor clone = new UltraGridComboEditor( this.control, defaultOwner );
			clone.InitializeFrom( this );

			return clone;
		}

		#endregion Clone

		#region ResetValueListOnExitEditMode
		
		/// <summary>
		/// Overridden. Returns true if the value list should be reset after edit mode.
		/// </summary>
		protected override bool ResetValueListOnExitEditMode
		{
			get
			{
				// The value list is reset on leaving edit mode only for external editors. The
				// public constructors always set this to true; only the internal constructor can
				// make it false.
				return this.isExternalEditor;
			}
		}
		#endregion //ResetValueListOnExitEditMode

		#region SSP CODE LIBRARY - MOVED FROM UIELEMENTS
	
		#region OnTextBoxMouseWheel

		/// <summary>
		/// Called to ensure that the mouse wheel events get raised.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextBoxMouseWheel( System.Windows.Forms.MouseEventArgs e )
		{
			System.Drawing.Point comboPt = this.MapTextBoxPtToCombo( new System.Drawing.Point( e.X, e.Y ) );
			System.Windows.Forms.HandledMouseEventArgs hme = e as System.Windows.Forms.HandledMouseEventArgs;

			// The wheel event is forwarded to the combo only when the args can carry a Handled
			// flag and nothing has handled them yet.
			if ( null != hme && ! hme.Handled )
				this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseWheel, hme );

			// The base handler runs when the args cannot report Handled, or when nothing handled
			// them, which includes the combo call just above.
			if ( null == hme || ! hme.Handled )
				base.OnTextBoxMouseWheel( e );
		}

		#endregion // OnTextBoxMouseWheel

		#region MapTextBoxPtToCombo

		private System.Drawing.Point MapTextBoxPtToCombo( System.Drawing.Point textboxPt )
		{
			System.Windows.Forms.Control textBox = this.TextBox;
			System.Windows.Forms.Control combo = this.control;

			// If either control is missing or disposed, the point is returned unmapped rather than
			// touching a disposed handle.
			if ( null != textBox && null != combo && ! textBox.IsDisposed && ! combo.IsDisposed )
			{
				// Converts through screen coordinates because the text box and the combo have
				// different client origins. For example, text box (5,3) becomes screen (105,203)
				// and then combo client (25,13), if the text box client origin sits 80,10 inside
				// the combo.
				System.Drawing.Point screenPt = textBox.PointToScreen( textboxPt );
				return combo.PointToClient( screenPt );
			}

			return textboxPt;
		}

		#endregion // MapTextBoxPtToCombo

		#endregion // SSP CODE LIBRARY - MOVED FROM UIELEMENTS

		#region On Dispose/Enter/Exit Edit Mode

		/// <summary>
		/// Called after the editor enters edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// Throws before the base runs if the editor has already been disposed.
			this.VerifyNotDisposed();
			base.OnAfterEnterEditMode();
		}

		/// <summary>
		/// Called after the editor exits edit mode. 
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();
		}

		/// <summary>
		/// Called when the editor is Disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Disposes only a combo this editor created. The Disposing and IsDisposed checks avoid
			// disposing twice when the combo is already being torn down.
			if ( this.createdCombo && null != this.control && ! this.control.Disposing && ! this.control.IsDisposed )
			{
				this.control.Dispose();

				// Clearing the field means a later Control access builds a new combo instead of
				// returning a disposed one.
				this.control = null;
			}

			base.OnDispose();
		}

		#endregion On Dispose/Enter/Exit Edit Mode

		#region ProcessOnMouseWheel

		/// <summary>
		/// For the combo editor, we need to suppress the mouse wheel events from occuring on 
		/// the text box embedded in the combo editor. The combo editor will take care of invoking 
		/// mouse wheel events that were intended for the text box on the combo. 
		/// </summary>
		/// <param name="e"></param>
		protected override void ProcessOnMouseWheel( System.Windows.Forms.MouseEventArgs e )
		{
			// Every wheel message goes to the combo, and the base processing is skipped.
			this.Control.OnMouseWheelInternal( e );
		}

		#endregion // ProcessOnMouseWheel

		#region OnSuggestModeCloseUp

		/// <summary>
		/// Overriden. Called when Suggest mode close up occurs.
		/// </summary>
		/// <param name="valueList"></param>
		/// <param name="selectedIndex"></param>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable( false ) ]
		protected override void OnSuggestModeCloseUp( IFilterableValueList valueList, int selectedIndex )
		{
			UltraCombo combo = valueList as UltraCombo;
			// The combo's text is a restore candidate only when the close-up left no item
			// selected, which is what an index of -1 means.
			bool restoreBaseText = null != combo && -1 == selectedIndex;
			// The text is captured before the base call, because the base close-up may change it.
			string origBaseText = null != combo ? combo.BaseText : null;

			base.OnSuggestModeCloseUp( valueList, selectedIndex );

			// user typing something in the embeddable text box so leave the new text as is.
			bool isBaseTextEmpty = string.IsNullOrEmpty( this.CurrentEditText );
			// If the edit text is now empty but the combo had text before, the empty edit text is
			// kept and the old text is not brought back.
			if ( isBaseTextEmpty && ! string.IsNullOrEmpty( origBaseText ) )
				restoreBaseText = false;

			if ( restoreBaseText )
				combo.BaseText = origBaseText;
		}

		#endregion // OnSuggestModeCloseUp

		#region IEmbeddableTextBoxListener implementation

		/// <summary>
		/// The text box listener callbacks forward each event to the combo as if the combo's text
		/// box had raised it.
		/// </summary>
		void IEmbeddableTextBoxListener.OnClick(  )
		{
			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.Click, System.EventArgs.Empty );
		}

		void IEmbeddableTextBoxListener.OnDoubleClick(  )
		{
			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.DoubleClick, System.EventArgs.Empty );
		}

		void IEmbeddableTextBoxListener.OnMouseHover(  )
		{
			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseHover, System.EventArgs.Empty );
		}

		void IEmbeddableTextBoxListener.OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			// Mouse coordinates are moved from text box space into combo space before the args are
			// rebuilt, so combo handlers see positions relative to the combo.
			System.Drawing.Point comboPt = this.MapTextBoxPtToCombo( new System.Drawing.Point( e.X, e.Y ) );
			System.Windows.Forms.MouseEventArgs newArgs = new System.Windows.Forms.MouseEventArgs( e.Button, e.Clicks, comboPt.X, comboPt.Y, e.Delta );

			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseMove, newArgs );
		}

		void IEmbeddableTextBoxListener.OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			System.Drawing.Point comboPt = this.MapTextBoxPtToCombo( new System.Drawing.Point( e.X, e.Y ) );
			System.Windows.Forms.MouseEventArgs newArgs = new System.Windows.Forms.MouseEventArgs( e.Button, e.Clicks, comboPt.X, comboPt.Y, e.Delta );

			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseDown, newArgs );
		}

		void IEmbeddableTextBoxListener.OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			System.Drawing.Point comboPt = this.MapTextBoxPtToCombo( new System.Drawing.Point( e.X, e.Y ) );
			System.Windows.Forms.MouseEventArgs newArgs = new System.Windows.Forms.MouseEventArgs( e.Button, e.Clicks, comboPt.X, comboPt.Y, e.Delta );

			this.control.InvokeTextBoxEvent( UltraCombo.TextBoxEvent.MouseUp, newArgs );
		}

		#endregion // IEmbeddableTextBoxListener implementation

		#region GetAutoConvertedDestinationValue

		/// <summary>
		/// Overriden. Takes into account the check state.
		/// </summary>
		/// <param name="direction"></param>
		/// <param name="sourceVal"></param>
		/// <param name="destinationType"></param>
		/// <param name="isValidConversion"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Only bindable/control conversions are affected. When the value does not come from
			// checked items, the value passes through unchanged and is reported as valid.
			if ( ConversionDirection.OwnerToEditor == direction || ConversionDirection.EditorToOwner == direction )
			{
				if ( this.IsValueProvidedByCheckedItems( owner, ownerContext ) )
					return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
				else
				{
					isValidConversion = true;
					return sourceVal;
				}
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		#endregion // GetAutoConvertedDestinationValue

		#region ValueChangeRoute

		internal void InternalRaiseValueChangedEvent( )
		{
			base.RaiseValueChangedEvent( );
		}
		
		/// <summary>
		/// Overriden. Returns false since checked changed event itself will fire that the value has been changed.
		/// </summary>
		protected override bool RaiseValueChangedWhenCheckStateChanged
		{
			get
			{
				return false;
			}
		}

		#endregion // ValueChangedRoute

		#region IsValueProvidedByCheckedItems

		/// <summary>
		/// A null element or an element with no owner counts as not providing the value from
		/// checked items.
		/// </summary>
		internal bool IsValueProvidedByCheckedItems( EmbeddableUIElementBase embeddableElement )
		{
			EmbeddableEditorOwnerBase owner = null != embeddableElement ? embeddableElement.Owner : null;
			object ownerContext = null != embeddableElement ? embeddableElement.OwnerContext : null;

			if ( null == owner )
				return false;

			return this.IsValueProvidedByCheckedItems( owner, ownerContext );
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override bool IsValueProvidedByCheckedItems( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			UltraCombo combo = this.Control;
			// With no CheckStateColumn on the combo, the value can never come from checked items,
			// whatever the base class would decide.
			if ( null == combo || null == combo.CheckStateColumn )
				return false;
			return base.IsValueProvidedByCheckedItems( owner, ownerContext );
		}

		internal bool InternalIsValueProvidedByCheckedItems
		{
			get
			{
				// Evaluated against the element currently being edited. When nothing is being
				// edited, the element is null and the result is false.
				return this.IsValueProvidedByCheckedItems( this.ElementBeingEdited );
			}
		}

		#endregion // IsValueProvidedByCheckedItems

		#region InternalSuppressEventFiring

		internal bool InternalSuppressEventFiring
		{
			get
			{
				return this.SuppressEventFiring;
			}
		}

		#endregion // InternalSuppressEventFiring

		#region CreateAccessibilityInstance

		/// <summary>
		/// Overridden. Used to create instances of accessibility object for this editor. This method
		/// will be called for each editor that is exposed in the accessibility interface.
		/// </summary>
		/// <param name="parent">Accessible object for the Ultra Grid</param>
		/// <param name="owner">Embeddable owner of that editor</param>
		/// <param name="ownerContext">The context that is currently used to get values for various properties.
		/// This is most of the time the column or an object that derives from ColumnBase.</param>
		/// <returns></returns>
		public override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( System.Windows.Forms.AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return (new UltraGridComboEditorAccessibleObject( parent, this, owner, ownerContext )).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

		#region UltraGridComboEditorAccessibleObject Class

		/// <summary>
		/// Accessible object for the UltraGridComboEditor class.
		/// </summary>
		protected class UltraGridComboEditorAccessibleObject : EditorWithCombo.EditorWithComboAccessibleObject
		{
			private System.Windows.Forms.AccessibleObject valueListAccessibleObject;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="parent"></param>
			/// <param name="editor"></param>
			/// <param name="owner"></param>
			/// <param name="ownerContext"></param>
			public UltraGridComboEditorAccessibleObject( System.Windows.Forms.AccessibleObject parent, EditorWithCombo editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// Overriden. Returns the value list accessible object to which the exporation and navigation events
			/// will be forwarded to.
			/// </summary>
			protected override System.Windows.Forms.AccessibleObject ValueListObject
			{
				get
				{
					// The value list accessible object is created once and cached for the lifetime
					// of this accessible object.
					if ( null == this.valueListAccessibleObject )
					{
						// Assumes the editor is an UltraGridComboEditor; any other editor would
						// cause a null dereference here.
						UltraCombo combo = ( this.Editor as UltraGridComboEditor ).Control;
						this.valueListAccessibleObject = combo.CreateAccessibilityInstance( combo.ControlForGridDisplay );
					}

					return this.valueListAccessibleObject;
				}
			}
		}

		#endregion // UltraGridComboEditorAccessibleObject Class
	}

	#endregion UltraGridComboEditor Class

	#region UltraGridComboEditorOwner Class

	/// <summary>
	/// A required class that must be passed in from an UltraGridControl to any editors are used standalone inside grid cells.
	/// </summary>
	public partial class UltraGridComboEditorOwner : EmbeddableEditorOwnerBase
	{
		private Object editorContext = null;
		private UltraCombo control;

		/// <summary>
		/// Class Constructor that takes a UltraGridCombo
		/// </summary>
		/// <param name="control"></param>
		public UltraGridComboEditorOwner(UltraCombo control) 
		{
			this.control = control;
		}

		/// <summary>
		/// Returns the UltraGridCombo that this editor is wrapping.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Windows.Forms.Control GetControl(Object ownerContext)
		{
			return control;
		}

		/// <summary>
		/// Returns the base Data type of the UltraGridCombo
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Type GetDataType(Object ownerContext)
		{
			// DataType of the editor's owner better be object. Having the datatype be string was causing
			// problems. The editor in conjunction with the owner can handle any data type.
			//
			return typeof(object);
		}

		/// <summary>
		/// Returns the padding of the embeddable editor.
		/// </summary>
		/// <param name="ownerContext">Context of the editor. Editors that are used in grid columns will have
		/// this set to the corresponding ColumnHeader object but the editors embedded in other places will have a different context.</param>
		/// <param name="size">Out parameter.</param>
		/// <returns></returns>
		public override bool GetPadding( object ownerContext, out System.Drawing.Size size )
		{
			size = this.control.Padding;
			return true;
		}

		#region Embeddable Editor Owner Implementation
		
		/// <summary>
		/// Returns the Value of the UltraGridCombo that this editor is wrapping.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Object GetValue( object ownerContext )
		{
			object value = this.control.Value;


			// When the data source was not loaded and the combo has no value, the initial data
			// value is reported instead of null.
			if ( this.control.dontLoadDataSource && null == value && null != this.control.dontLoadDataSource_initialDataValue )
				return this.control.dontLoadDataSource_initialDataValue;

			// When the list is locked down, it expects the exact value so the typed text
			// is not returned.
			// 
			if ( ownerContext == this.control && null == value
				&& ! this.MustSelectFromList( ownerContext )
				)
			{
				// When the combo is its own context, has no value and allows free text, the typed
				// text becomes the value.
				string baseText = this.control.BaseText;

				// In suggest filter mode where users are suppose to specify invalid
				// values sometimes, the value list can return null even though there
				// is something typed.
				//
				DefaultableBoolean allowNull = this.control.AllowNull;
				// When AllowNull is True, empty typed text maps to null. Otherwise empty text is
				// returned as an empty string.
				if ( DefaultableBoolean.True == allowNull )
				{
					if ( null == baseText || 0 == baseText.Length )
						return null;
					
					return baseText;
				}

				return baseText;
			}

			return value;
		}

		/// <summary>
		/// Returns State of the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsEnabled(Object ownerContext)
		{
			return this.control.Enabled;
		}

		/// <summary>
		/// Returns BorderStyle for this editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="borderStyle"></param>
		/// <returns></returns>
		public override bool GetBorderStyle(Object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}

		/// <summary>
		/// Returns the ButtonStyle of the button, if any, in this Editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="buttonStyle"></param>
		/// <returns></returns>
		public override bool GetButtonStyle(Object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			// Use the ButtonStyleResolved property that returns the resolved button style.
			//
			UIElementButtonStyle bstyle = this.control.ButtonStyleResolved;

			// Default means unresolved, so the base implementation decides in that case.
			if ( UIElementButtonStyle.Default != bstyle )
			{
				buttonStyle = bstyle;
				return true;
			}

			return base.GetButtonStyle( ownerContext, out buttonStyle );
		}

		#region GetDisplayStyle

		/// <summary>
		/// Returns the display style.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( Object ownerContext )
		{
			return this.control.DisplayStyleResolved;
		}

		#endregion // GetDisplayStyle

		/// <summary>
		/// Returns the Get/Set property of the UltraGridCombo's ReadOnly property
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsReadOnly(Object ownerContext)
		{
			return this.control.ReadOnly;
		}

		/// <summary>
		/// This method returns the ImageList property of the UltraGridCombo
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Windows.Forms.ImageList GetImageList(Object ownerContext)
		{
			return this.control.ImageList;
		}

		/// <summary>
		/// Returns the ContextMenu property of the UltraGridCombo
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Windows.Forms.ContextMenu GetContextMenu(Object ownerContext)
		{
			return this.control.ContextMenu;
		}

		/// <summary>
		/// Returns the ContextMenuStrip property of the UltraGridCombo
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Windows.Forms.ContextMenuStrip GetContextMenuStrip( Object ownerContext )
		{
			return this.control.ContextMenuStrip;
		}

		/// <summary>
		/// This method returns the editors to let them know if it should draw a focus rect
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			// Return true when list is not dropped down and the UltraCombo has Focus.
			// We don't want the focus rect to be drawn otherwise.
			//
			return this.control.DropDownStyle == UltraComboStyle.DropDownList
				&& ! this.control.IsDroppedDown && this.control.Focused;
		}

		/// <summary>
		/// This method returns the editors to let them know if it should only accept
		/// values for it's valuelist.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool MustSelectFromList(object ownerContext)
		{
			return this.control.DropDownStyle == UltraComboStyle.DropDownList;
		}

		/// <summary>
		/// This method returns the editors to let it know if it should draw as active/inactive
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			if ( this.DesignMode )
				return DefaultableBoolean.True;

			// Outside design mode and outside the VisualStudio2005 display style, a combo that is
			// not on the active form draws as inactive. Default leaves the choice to the editor.
			if ( EmbeddableElementDisplayStyle.VisualStudio2005 != this.control.DisplayStyleResolved 
				&& ! Utilities.IsControlOnActiveForm( control ) )
				return DefaultableBoolean.False;
			
			return DefaultableBoolean.Default;
		}

		#region DesignMode

		/// <summary>
		/// Returns whether the combo is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.control.DesignMode;
			}
		}
		#endregion //DesignMode

		#region GetEditorContext/SetEditorContext

		// The check state editor is attached to the same combo editor object as the 
		// combo. In order to being able to call the method on the appropriate owner 
		// context the owner keeps track of the context and provides the implementation 
		// of the Get/SetEditorContext methods. 
		//
		/// <summary>
		/// The editor context for this object
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override object GetEditorContext( object ownerContext ) 
		{
			// One context is kept for every ownerContext value, because the combo and its
			// check-state editor share this owner.
			return this.editorContext;
		}

		/// <summary>
		/// Sets the editor context for this object
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="editorContext"></param>
		public override void SetEditorContext( object ownerContext, object editorContext ) 
		{
			this.editorContext = editorContext;
		}

		#endregion // GetEditorContext/SetEditorContext

		#region GetValueList

		/// <summary>
		/// Returns the value list to which we may forward helper methods to.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Infragistics.Win.IValueList GetValueList( object ownerContext )
		{
			return control;
		}

		#endregion // GetValueList

		#region AutoEditSupport

		/// <summary>
		/// Returns whether auto edit mode should be turned on when this editor is being embedded.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>A boolean indicating whether auto edit is supported for this editor.</returns>
		/// <remarks>This method will never be called when this editor is utilized with an embeddable ui element
		/// as the ui elements do not support auto edit.</remarks>
		public override bool GetAutoEdit( object ownerContext )
		{
			// Auto edit is on only when the resolved auto-complete mode is exactly Append.
			if ( AutoCompleteMode.Append != this.control.AutoCompleteModeResolved )
				return false;

			return true;
		}

		/// <summary>
		/// Returns the auto edit mode.
		/// </summary>
		/// <param name="ownerContext">Context of the editor.</param>
		/// <returns>Auto edit mode.</returns>
		public override AutoCompleteMode GetAutoCompleteMode( object ownerContext )
		{
			return this.control.AutoCompleteModeResolved;
		}

		/// <summary>
		/// Returns the AutoSuggestFilterMode for this editor
		/// </summary>
		/// <param name="ownerContext">The owner context of the editor.</param>
		/// <returns>The AutoSuggestFilterMode for this editor</returns>
		public override AutoSuggestFilterMode GetAutoSuggestFilterMode( object ownerContext )
		{
			return this.control.AutoSuggestFilterModeResolved;
		}

		#endregion // AutoEditSupport

		#region IsKeyMapped

		/// <summary>
		/// Returns true if specified key is of any use to the editor. If false then the embeddable ui element
		/// will ignore the keyboard messages corresponding to that key.
		/// </summary>
		/// <param name="keyData">Keys to test and see if the editor will make use of.</param>
		/// <param name="element">Element that is being editing or otherwise passed in by the caller.
		/// Should not be used.</param>
		/// <returns></returns>
		public override bool IsKeyMapped( System.Windows.Forms.Keys keyData, 
			Infragistics.Win.EmbeddableUIElementBase element )
		{
			return this.control.InternalIsInputKey( keyData );
		}

		#endregion // IsKeyMapped

		#region GetEditor

		/// <summary>
		/// Returns the current editor being used. 
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The current editor being used. If null is returned then ownerContext's editor
		/// will be used.</returns>
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.control.InternalEditor;
		}

		#endregion // GetEditor

		#region GetSizeOfImages/ResolveAppearance

		/// <summary>
		/// Returns the size of the images used for this editor.
		/// </summary>
		/// <param name="ownerContext">Can by a GridColumn or null which indicates the context of the editor. In other
		/// words the editor can be used in multiple places and the owner context is like a context for one such usage. For
		/// example, an editor that is used as the cell editor, the owner context will be the ColumnHeader of that editor.
		/// The owner context helps the owner resolve such things as shared properties.</param>
		/// <param name="sizeOfImages">Value to return.</param>
		/// <returns></returns>
		public override bool GetSizeOfImages( object ownerContext, out System.Drawing.Size sizeOfImages )
		{
			sizeOfImages = this.control.DisplayLayout.SizeOfImages;
			// A size of 0x0 is treated as not set, so false lets the caller fall back.
			return sizeOfImages.Width != 0 || sizeOfImages.Height != 0;
		}

		#region ResolveAppearance

		/// <summary>
		/// Resolves appearance
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="area">Area of the check editor for which appearance needs to be resolved</param>
		/// <param name="hotTracking">Indicates if the resolved appearance needs to be adjusted based on the button hot tracking appearance</param>
		/// <param name="customArea">Editor may pass in custom area along with Custom area type.
		/// Owner needs to know how to resolve appearance for the custom area. It is up to the editor to
		/// enforce its own internal contract with the owner in regards to communication of custom area type
		/// and custom area.</param>
		/// <returns></returns>
		public override bool ResolveAppearance( object ownerContext, ref Infragistics.Win.AppearanceData appearance,
			ref Infragistics.Win.AppearancePropFlags requestedProps, 
			Infragistics.Win.EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			if ( EmbeddableEditorArea.Value == area || EmbeddableEditorArea.Editor == area )
			{
				this.control.ResolveAppearance( ref appearance, ref requestedProps );
				return true;
			}
			else if ( EmbeddableEditorArea.Button == area )
			{
				// The appearance set on the combo with button takes affect only in the
				// control info based styles.
				//
				if ( this.control.HasButtonAppearance && StyleUtils.UseControlInfo( control.DisplayLayout ) )
					this.control.ButtonAppearance.MergeData( ref appearance, ref requestedProps );
				
				return true;
			}

			// Handle highlighting the text in the text box.
			// 
			else if ( EmbeddableEditorArea.Custom == area && "SelectedText".Equals( customArea ) )
			{
				bool handled = false;
				
				if ( this.control.HasAppearance && StyleUtils.UseControlInfo( control.DisplayLayout ) )
				{
					this.control.Appearance.MergeData( ref appearance, ref requestedProps );
					handled = true;
				}

				// Outside a focused, closed DropDownList combo, false is returned even if the
				// control appearance was merged above.
				if ( ! this.control.Focused || ! this.MustSelectFromList( ownerContext ) || control.IsDroppedDown )
					return false;

				// Applies the system highlight colors and clears their request flags, so later
				// resolution does not override them. The WindowsVista display style is left to its
				// own rendering.
				if ( this.control.Focused && this.control.DropDownStyle == UltraComboStyle.DropDownList
					&& ! this.control.IsDroppedDown && this.control.DisplayStyleResolved != EmbeddableElementDisplayStyle.WindowsVista )
				{
					appearance.BackColor = System.Drawing.SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
					appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
					handled = true;
				}

				if ( handled )
					return true;
			}

			
			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}

		#endregion // ResolveAppearance

		#endregion // GetSizeOfImages/ResolveAppearance

		#region GetEditorElement
		// The UltraCombo doesn't have a property to expose the editor element.
		//
		/// <summary>
		/// Returns the editor element.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UIElement mainElem = ((IUltraControlElement)control).MainUIElement;
			if ( null == mainElem )
				return null;

			// The combo has no direct accessor for its editor element, so the first embeddable
			// descendant of its main element is used.
			return mainElem.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}
		#endregion // GetEditorElement

		#region SSP CODE LIBRARY - MOVED FROM HOST INTERFACE

		/// <summary>
		/// Forwards OnEditorMouseDown to the owner.
		/// </summary>
		/// <param name="embeddableElem">The embeddable element whose editor owner is to be notified.</param>
		/// <param name="e">Event args whose EatMessage indicates whether the mouse event should be passed onto the element.</param>
		public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
			UltraCombo combo = this.control;
			// The message is eaten by default. It is passed on only below, once the combo is
			// enabled and the element lies inside it.
			bool eatMessage = true;
			if ( null != combo && combo.Enabled && null != embeddableElem && embeddableElem.HasAncestor( combo.UIElement ) )
			{
				// Focus the combo if it's not focused.
				// 
				if ( ! combo.ContainsFocus )
				{
					try
					{
						// Combos from this assembly's signed family go through the grid's focus
						// helper; any other type uses a plain Focus call.
						if ( DisposableObject.HasSamePublicKey( combo.GetType( ) ) )
							GridUtils.FocusControl( combo );
						else
							combo.Focus( );
					}
					catch ( Exception )
					{
					}
				}

				// Pass the mouse down event on only if the combo doesn't contain focus.
				// Otherwise the combo's button won't be able to drop down because of the mouse
				// event having been handled by the element.
				//
				eatMessage = ! combo.Enabled || ! combo.ContainsFocus;
			}

			e.EatMessage = eatMessage;
		}

		/// <summary>
		/// Method that returns whether to enter edit mode on mouse click.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			// If the control already contains focus, then enter edit mode
			// when the mouse is clicked over it.
			//
			return this.control.ContainsFocus;
		}

		#region AccessibilityNotifyClients

		/// <summary>
		/// Notifies the accessibility client of events taking place and specifies which
		/// UI element changed.
		/// </summary>
		/// <param name="ownerContext">The context in which the editor is being used. For example
		/// UltraGridColumn, UltraGridGroup, Setting object, etc...</param>
		/// <param name="eventId">Type of the event.</param>
		public override void AccessibilityNotifyClients( object ownerContext, System.Windows.Forms.AccessibleEvents eventId )
		{
			// Selection and value changes are reported against child object 1. Every other event
			// is reported against object 0.
			int objectID = 0;
			switch ( eventId )
			{
				case System.Windows.Forms.AccessibleEvents.Selection: // Selection changed
					objectID = 1;
					break;
				case System.Windows.Forms.AccessibleEvents.ValueChange:	// Value in the element changed.
					objectID = 1;
					break;
			}

			this.control.AccessibilityNotifyClientsInternal( eventId, objectID );
		}

		#endregion // AccessibilityNotifyClients

		#region GetCharacterCasing

		/// <summary>
		/// Returns the CharacterCasing from the owner.
		/// </summary>
		/// <param name="ownerContext">Context of the editor. Editors that are used in grid columns will have
		/// this set to the corresponding ColumnHeader object but the editors embedded in other places will have a different context.</param>
		/// <returns></returns>
		public override System.Windows.Forms.CharacterCasing GetCharacterCasing( object ownerContext )
		{
			if ( null == this.control )
				return base.GetCharacterCasing( ownerContext );
			return this.control.CharacterCasing;
		}

		#endregion // GetCharacterCasing

		#region GetMaxLength

		/// <summary>
		/// Returns the maximum text length.
		/// </summary>
		/// <param name="ownerContext">Context of the editor. Editors that are used in grid columns will have
		/// this set to the corresponding ColumnHeader object but the editors embedded in other places will have a different context.</param>
		/// <param name="maxLength">Out parameter.</param>
		/// <returns></returns>
		public override bool GetMaxLength( object ownerContext, out int maxLength )
		{
			maxLength = this.control.MaxLength;
			return true;
		}

		#endregion // GetMaxLength

		#region GetTextRenderingMode

		// The TextRenderingMode property on the control determines the rendering mode
		// that UI elements (like ultra combo) will use to draw its text.
		//
		/// <summary>
		/// Owner provides the text rendering mode.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override TextRenderingMode GetTextRenderingMode( Object ownerContext )
		{
			return this.control.TextRenderingMode;
		}

		#endregion // GetTextRenderingMode

		#region GetNullText

		/// <summary>
		/// Returns NullText. This is the text that is displayed for a null editor value.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="nullText"></param>
		/// <returns></returns>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			nullText = this.control.NullText;
			// Empty or null null-text counts as not supplied.
			return null != nullText && nullText.Length > 0;
		}

		#endregion // GetNullText

		#region GetCheckedListSettings

		/// <summary>
		/// Returns CheckedListSettings
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Infragistics.Win.EditorCheckedListSettings GetCheckedListSettings( object ownerContext )
		{
			return this.control.CheckedListSettings;
		}

		#endregion // GetCheckedListSettings

		#region NAS 7.3 - Auto-suggest support for Ink Controller

		/// <summary>
		/// Returns whether the ink recognition support is enabled or column's ink recognition button should
		/// be shown.
		/// </summary>
		/// <param name="ownerContext">Column context.</param>
		/// <returns>Returns ShowInkButton.</returns>
		public override ShowInkButton GetShowInkButton( object ownerContext )
		{
			// An explicit ShowInkButton on the combo wins, and Default falls back to the base
			// owner.
			if ( ShowInkButton.Default != this.control.ShowInkButton )
				return this.control.ShowInkButton;

			return base.GetShowInkButton( ownerContext );
		}

		#endregion // NAS 7.3 - Auto-suggest support for Ink Controller

		#endregion // SSP CODE LIBRARY - MOVED FROM HOST INTERFACE

		#endregion // Embeddable Editor Owner Implementation
	} 
		
	#endregion UltraGridComboEditorOwner Class
}
