#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentModel = System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The UltraTreeNodeCell class represents a cell element within a <b>UltraTreeNode</b> instance within a column in an <b>UltraTree</b> control.
	/// </summary>
	[Serializable]	
	public class UltraTreeNodeCell : KeyedSubObjectBase,
									 System.Runtime.Serialization.ISerializable,
									 System.Runtime.Serialization.IDeserializationCallback
	{
		#region Private/internal members

		/// <summary>
		/// Set by the internal constructor or InitNodeAndColumn. The key, Control, Text, Value and
		/// the UI element all depend on it, so a cell without a column has no tree and no key.
		/// </summary>
		private UltraTreeNodeColumn column;
		private AppearanceHolder    appearanceHolder;
		private EmbeddableEditorBase editor;
		private System.Windows.Forms.Control editorControl;
		private string editorControlName;
		private UltraTreeNode       node;
		private AllowCellEdit       allowEdit;

		// System.Component members
		//
		private System.ComponentModel.Component editorComponent;
		private string editorComponentName;

		private AccessibleObject accessibilityObject;
		private CellUiaProviderStub cellUiaProviderStub;
		private CellHeaderUiaProviderStub cellHeaderUiaProviderStub;
		/// <summary>
		/// -1 is the starting value, and nothing in this class changes it except the EditorContext
		/// setter.
		/// </summary>
		private int editorContext = -1;

		#endregion

		/// <summary>
		/// The UltraTreeNodeCell constructor.
		/// </summary>
		public UltraTreeNodeCell()
		{
		}

		/// <summary>
		/// Used when a node creates its own cells. The public constructor leaves node and column
		/// null until InitNodeAndColumn is called.
		/// </summary>
		internal UltraTreeNodeCell( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			this.node = node;
			this.column = column;
		}

		#region Public properties
        #region AllowEdit

		/// <summary>
		/// Controls whether a cell can be activated and managed for editing.
		/// </summary>
		public AllowCellEdit AllowEdit
		{
			get
			{
				return this.allowEdit;
			}
			set
			{
				// Raises a notification only on a real change, so assigning the current value
				// again does not trigger any listeners.
				if ( value != this.allowEdit )
				{
					this.allowEdit = value;
					this.NotifyPropChange(PropertyIds.AllowEdit);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowEdit()
		{
			// AllowCellEdit.Default counts as "not set", so only an explicit choice is persisted.
			return this.allowEdit != AllowCellEdit.Default;
		}

		/// <summary>
		/// Resets AllowEdit related properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowEdit()
		{
			this.AllowEdit = AllowCellEdit.Default;
		}

		#endregion // AllowEdit

		#region Appearance

		/// <summary>
		/// Returns or sets an object that determines the formatting attributes that will be applied to a table cell or column when it is displayed.
		/// </summary>
		/// <returns>An <see cref="AppearanceBase">AppearanceBase</see> object.</returns>
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read so that cells that never touch Appearance
				// allocate nothing. It is hooked here so that changes made inside the appearance
				// bubble up through SubObjectPropChangeHandler.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The appearances collection can only be attached once the cell reaches a tree
				// through its column. This is retried on every read, so a cell read before it was
				// attached still picks up the collection later.
				if ( null == this.appearanceHolder.Collection && this.Control != null )
					this.appearanceHolder.Collection = this.Control.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The setter creates and hooks the holder the same way as the getter, so either
				// one can run first.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( value != this.appearanceHolder.Appearance )
				{
					this.appearanceHolder.Appearance = value;

					// Notify listeners
					//
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns whether an appearance instance has been created.
		/// </summary>
		/// <para>When true, indicates that an appearance instance has been created and that it may contain property settings.</para>
		[ComponentModel.Browsable( false ), ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				// This is false until the holder exists, so reading it never creates an appearance
				// as a side effect.
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether there are any non-default settings to persist for the <see cref="Appearance"/> property.
		/// </summary>
		/// <returns><b>true</b> if the there are any non-default settings to persist; otherwise <b>false</b> indicating that none of the properties on the <see cref="Appearance"/> property need to be persisted.</returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first, so appearanceHolder is known to be non-null when
			// ShouldSerialize is called.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance object to it's default settings.
		/// </summary>
		/// <seealso cref="Appearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// Without an appearance there is nothing to reset, and no change notification is
			// raised.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

        #region Column

		/// <summary>
		/// Returns the column the cells data is bound to.
		/// </summary>
		/// <remarks>
		/// <para>There is something to note in the case of cells in <see cref="UltraTreeNode"/> instances located in orphan <see cref="UltraTreeColumnSet"/> instances. 
		/// In this case, the owning column set cannot be determined, but the <b>Column</b> property of each cell will still be non-null. If an application adds a node containing 
		/// such a cell to the main hierarchy, the cell will become orphaned by effectively becoming disconnected from any ultimate data column that it's <b>Column</b> property 
		/// referred to and the appearance of the elements of the cell will change, but the cell will still have a non-null column reference.</para> 
		/// </remarks>
		[ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[ComponentModel.Browsable( false )]
		public UltraTreeNodeColumn Column
		{
			get
			{
				return this.column;
			}
		}

		/// <summary>
		/// Private, and reached only through Reset. It detaches the cell from its column, which
		/// also makes Control and Key return null.
		/// </summary>
		private void ResetColumn()
		{
			this.column = null;
		}

		#endregion // Column

		#region Editor
        #region Editor

		/// <summary>
		/// Returns or sets the type of editor for editing the data in the associated column or cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">The specified editor is not automatically added to the <see cref="Infragistics.Win.UltraWinTree.UltraTree.EditorControlContainer"/> collection.</p>
		/// <p class="body">Note that any setting in the EditorResolved property overrides the editor set in the associated column.</p>
		/// </remarks>
		[ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[ComponentModel.Browsable( false )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}

			set
			{
				if ( value != this.editor )
				{
					this.editor = value;

					// Notify listeners
					//
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

		/// <summary>
		/// Indicates whether there are any non-default settings to persist for the <see cref="Editor"/> property.
		/// </summary>
		/// <returns><b>true</b> if the there are any non-default settings to persist; otherwise <b>false</b> indicating that none of the properties on the <see cref="Editor"/> property need to be persisted.</returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditor()
		{
			return null != this.editor;
		}

		/// <summary>
		/// Resets the Editor object to it's default settings.
		/// </summary>
		/// <seealso cref="Editor"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditor()
		{
			this.Editor = null;
		}

		#endregion // Editor

        #region EditorControl

		/// <summary>
		/// Returns or sets a <see cref="System.Windows.Forms.Control"/> instance used for editing cells.
		/// </summary>
		/// <remarks>
		/// <p class="body">The specified control is not automatically added to the <see cref="UltraTree.EditorControlContainer"/> collection.</p>
		/// <p class="body">Note that any setting in the EditorComponent property overrides the editor control set in the associated column.</p>
		/// <p class="note"><b>Note:</b> This property has been deprecated in favor of the <see cref="N:Infragistics.Win.UltraWinTree.UltraTreeNodeCell.EditorComponent"/> property.</p>
		/// </remarks>
		[ComponentModel.Browsable( false ), ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ Obsolete("This property has been deprecated; use the EditorComponent property instead.", false) ]
		public System.Windows.Forms.Control EditorControl
		{
			// Forwards to EditorComponent, so this property and EditorComponent share one stored
			// value. A component that is not a Control reads back as null here.
			get { return this.EditorComponent as System.Windows.Forms.Control; }
			set { this.EditorComponent = value; }
		}

		/// <summary>
		/// Indicates whether there are any non-default settings to persist for the <see cref="EditorControl"/> property.
		/// </summary>
		/// <returns><b>true</b> if the there are any non-default settings to persist; otherwise <b>false</b> indicating that none of the properties on the <see cref="EditorControl"/> property need to be persisted.</returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorControl()
		{
			// This checks editorControl, which none of the setters shown assign; EditorControl
			// writes to editorComponent instead.
			return null != this.editorControl;
		}

		/// <summary>
		/// Resets the EditorControl object to it's default settings.
		/// </summary>
		/// <seealso cref="EditorControl"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorControl()
		{
			this.EditorControl = null;
		}

		#endregion // EditorControl

        #region EditorComponent

		/// <summary>
		/// Returns or sets a component that provides the editor used for editing the cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">The component must implement <see cref="IProvidesEmbeddableEditor"/>. It is not automatically added to the <see cref="UltraTree.EditorControlContainer"/> collection.</p>
		/// <p class="body">Note that any setting in the EditorComponent property overrides the editor component set in the associated column.</p>
		/// </remarks>
		public System.ComponentModel.Component EditorComponent
		{
			get
			{
				UltraTree tree = this.Control;

				// The component may exist only as a name restored by deserialization. It is looked
				// up on first read, and only once the tree has finished initializing and is not
				// being disposed, because before that the container may not hold it yet.
				if ( this.editorComponent == null && this.editorComponentName != null && tree != null &&
					 !tree.Initializing && !tree.Disposing && !tree.IsDisposed )
				{
					try
					{
						// Looking up the container's components may require the UI permission.
						// When Utilities.CanAssert is false, the demand is left to the caller.
						System.Security.Permissions.UIPermission permission = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
						if ( Utilities.CanAssert )
							permission.Assert();

						System.Windows.Forms.Control container = tree.EditorControlContainer;
						System.ComponentModel.Component component = null;
						if ( container != null )
							component = Utilities.FindContainedComponentByName( container, this.editorComponentName );

						// A found component that does not provide an editor is ignored, matching
						// the rule the setter enforces.
						if ( component is IProvidesEmbeddableEditor )
							this.editorComponent = component;

						// The name is cleared after one lookup whether or not a match was found,
						// so the search runs at most once. A SecurityException skips this line and
						// leaves the name in place for the next read.
						this.editorComponentName = null;
					}
					catch ( System.Security.SecurityException )
					{
					}
				}

				return this.editorComponent;
			}

			set
			{
				if ( value != this.editorComponent )
				{
					// Rejects any component that cannot supply an editor. Null is allowed and
					// clears the setting.
					if ( value != null && !( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString("LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor") );

					this.editorComponent = value;
					// An explicit assignment replaces any name that is still waiting to be
					// resolved.
					this.editorComponentName = null;

					// Notify listeners
					//
					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		/// <summary>
		/// Indicates whether there are any non-default settings to persist for the <see cref="EditorComponent"/> property.
		/// </summary>
		/// <returns><b>true</b> if the there are any non-default settings to persist; otherwise <b>false</b>.</returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorComponent()
		{
			// Only a resolved component counts here. A name that is still pending is persisted
			// through GetObjectData instead.
			return null != this.editorComponent;
		}

		/// <summary>
		/// Resets the EditorComponent to its default setting.
		/// </summary>
		/// <seealso cref="EditorComponent"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorComponent()
		{
			this.EditorComponent = null;
		}

		#endregion // EditorComponent
        
        #region EditorResolved

		/// <summary>
		/// Returns the editor for editing the data in the cell. 
		/// </summary>
		/// <remarks>
		/// <p>This property returns the editor for this particular cell. If no editor is set at the cell level, then the editor will be retrieved from 
		/// the column for this cell.</p>
		/// </remarks>
		[ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[ComponentModel.Browsable( false )]
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				// Precedence is the cell's own Editor, then the cell's EditorComponent, then the
				// column's resolved settings. The last step reads this.column, so a cell without a
				// column reaches it with column null.
				EmbeddableEditorBase editor = null;

				if ( this.ShouldSerializeEditor() )
					editor = this.editor;

				else if ( this.ShouldSerializeEditorComponent() )
				{
					// ShouldSerializeEditorComponent has just confirmed a component is set, and
					// the setter only accepts IProvidesEmbeddableEditor, so the cast yields a
					// provider.
					IProvidesEmbeddableEditor provider = this.EditorComponent as IProvidesEmbeddableEditor;
					editor = provider.Editor;
				}
				else
					editor = this.column.SettingsResolved.Editor;

				return editor;
			}
		}

		#endregion // EditorResolved
        #endregion // Editor

		#region Key

		/// <summary>
		/// Returns the key for the cell.
		/// </summary>
		/// <remarks>
		/// <p>This property does nothing more than simply delegate the call onto the cell's column, meaning that
		/// the cell's column must be non-null for this property to return a valid value.</p>
		/// </remarks>
		[ComponentModel.MergableProperty( false )]
		public override string Key
		{
			get
			{
				// A cell whose column was cleared has no key.
				if ( null == this.column )
					return null;

				return this.column.Key;
			}

			set
			{
				// The key always follows the column's key and cannot be set on the cell.
				throw new NotSupportedException( SR.GetString("LD_Exception_UltraTreeNodeCell_CannotSetKey") );
			}
		}

		#endregion // Key

        #region Node

		/// <summary>
		/// Returns the node the cell is located in.
		/// </summary>
		/// <remarks>
		/// <para>There is something to note in the case of cells in <see cref="UltraTreeNode"/> instances located in orphan <see cref="UltraTreeColumnSet"/> instances. 
		/// In this case, the owning column set cannot be determined, but the <b>Column</b> property of each cell will still be non-null. If an application adds a node containing 
		/// such a cell to the main hierarchy, the cell will become orphaned by effectively becoming disconnected from any ultimate data column that it's <b>Column</b> property 
		/// referred to and the appearance of the elements of the cell will change, but the cell will still have a non-null column reference.</para> 
		/// </remarks>
		[ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[ComponentModel.Browsable( false )]
		public UltraTreeNode Node
		{
			get
			{
				return this.node;
			}
		}

		/// <summary>
		/// Private, and reached only through Reset.
		/// </summary>
		private void ResetNode()
		{
			this.node = null;
		}

		#endregion // Node

        #region Text

		/// <summary>
		/// Gets the text of the cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Text</b> property returns a string representation of the value contained in the <see cref="Value"/> property.</p>
		/// <p class="body">Any editing performed on the cell will affect both the <b>Value</b> and the <b>Text</b> properties.</p>
		/// </remarks>
		public string Text
		{
			get
			{
				// Text, Value and UIElement all delegate to the node, keyed by column, so each of
				// them needs both node and column to be set.
				return this.node.GetCellText( this.column );
			}
		}

		#endregion // Text

        #region Value

		/// <summary>
		/// Returns or sets the value of the data item associated with the specified Column.
		/// </summary>		
		[ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public object Value
		{
			get
			{
				return this.node.GetCellValue( this.column );
			}

			set
			{
				this.node.SetCellValue( this.column, value );
			}
		}

		/// <summary>
		/// Indicates whether there are any non-default settings to persist for the <see cref="UltraTreeNodeCell.Value"/> property.
		/// </summary>
		/// <returns><b>true</b> if the there are any non-default settings to persist; otherwise <b>false</b> indicating that none of the properties on the <see cref="UltraTreeNodeCell.Value"/> property need to be persisted.</returns>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeValue()
		{
			// A detached cell has no value to persist.
			if ( null == this.node || null == this.column ) return false;
			return this.node.ShouldSerializeCellValue( this.column );
		}

		/// <summary>
		/// Resets the Value object to its default setting.
		/// </summary>
		/// <seealso cref="UltraTreeNodeCell.Value"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValue()
		{
			// With no node or column there is nowhere to store the value, so the reset does
			// nothing.
			if ( null != this.node && null != this.column )
				this.node.SetCellValue( this.column, null );
		}

		#endregion // Value
        #endregion // Public properties
		#region Non-browsable public properties

		/// <summary>
		/// Returns a reference to the cell's <see cref="UltraTreeNodeCellUIElement"/>.
		/// </summary>
		public UltraTreeNodeCellUIElement UIElement
		{
			get
			{
				return this.node.GetCellElement( this.column );
			}
		}

		#region IsActive

		/// <summary>
		/// Returns whether the cell is the active cell.
		/// </summary>
		[ ComponentModel.Browsable( false ), ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public bool IsActive
		{
			get
			{
				UltraTree tree = this.Control;
				// The tree tracks the active cell as a node and column pair. Without a tree the
				// cell cannot be active.
				return tree != null && tree.IsActiveCell( this.node, this.column );
			}
		}

		#endregion // IsActive

		#region IsInEditMode

		/// <summary>
		/// Returns whether the cell is the active cell and its editor is active.
		/// </summary>
		[ ComponentModel.Browsable( false ), ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public bool IsInEditMode
		{
			get
			{
				UltraTree tree = this.Control;
				// IsCellInEditMode is a tree-wide flag, so it only applies to this cell when this
				// cell is also the active one.
				return tree != null && this.IsActive && tree.IsCellInEditMode;
			}
		}


		#endregion // IsInEditMode
		#region IsBound

		internal bool IsBound
		{
			get
			{
				return this.node.IsBound( this.column );
			}
		}

		#endregion // IsBound
		#endregion // Non-browsable public properties
		#region Internal properties

		#region EditorContext
		
		internal int EditorContext
		{
			get { return this.editorContext; }
			set { this.editorContext = value; }
		}
		#endregion EditorContext

		#region Control
		internal UltraTree Control
		{
			// The cell reaches its tree through its column. A null column means there is no tree.
			get { return this.column != null ? this.column.Control : null; }
		}
		#endregion Control

		#endregion // Internal properties

		#region Methods

		/// <summary>
		/// Resets all developer settable properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Order matters: node and column are cleared before ResetValue, which only writes a
			// value while both are still set.
			this.ResetNode( );
			this.ResetColumn( );
			this.ResetAllowEdit( );
			this.ResetAppearance( );
			this.ResetEditor( );
			this.ResetEditorControl( );
			this.ResetEditorComponent( );
			this.ResetValue( );
			this.ResetTag( );
		}

		/// <summary>
		/// Returns true if any properties are not set to their default or if the Tag has been set.
		/// </summary>
		public bool ShouldSerialize()
		{
			// Tag is not part of this check, but GetObjectData serializes it separately.
			return this.ShouldSerializeAppearance() ||
				   this.ShouldSerializeEditor() ||
				   this.ShouldSerializeEditorControl() ||
				   this.ShouldSerializeEditorComponent() ||
				   this.ShouldSerializeValue() ||
				   this.ShouldSerializeAllowEdit();
		}

		/// <summary>
		/// Activates the cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the cell is able to be activated (see <see cref="AllowEdit"/> for additional restrictions) and is not currently active, this method will fire the 
		/// <see cref="UltraTree.BeforeCellActivate"/> event, make the cell active, and then fire the <see cref="UltraTree.AfterCellActivate"/> event.</p>
		/// </remarks>
		/// <returns>Returns <b>true</b> if the call was successful.</returns>
		public bool Activate()
		{
			return this.node.ActivateCell( this.column );
		}

		/// <summary>
		/// Begins an edit operation on the associated cell's data associated with the specified column and node.
		/// </summary>
		/// <remarks>
		/// <p class="body">If edit mode is not already active for the specified cell, this method will fire the <see cref="UltraTree.BeforeEnterEditMode"/> event, configure the resolved editor instance,
		/// and enter edit mode. If all these operations succeed, <b>BeginEdit</b> fires the <see cref="UltraTree.AfterEnterEditMode"/> event & returns true.
		/// If the before event is canceled or the editor could not be configured, <b>BeginEdit</b> returns <b>false</b> and edit mode is not activated.</p>
		/// </remarks>
		/// <returns><b>true</b> if the cell entered edit mode, <b>false</b> otherwise.</returns>
		/// <seealso cref="EndEdit"/>
		/// <seealso cref="EditorResolved"/>
		/// <seealso cref="Editor"/>
		/// <seealso cref="EditorControl"/>
		/// <seealso cref="Infragistics.Win.UltraWinTree.UltraTree.EditorControlContainer"/>
		public bool BeginEdit()
		{
			return this.node.BeginCellEdit( this.Column );
		}

		/// <summary>
		/// Commits or cancels an edit operation on the cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">In the case of <i>cancel</i> being <b>false</b>, this method will fire the <see cref="UltraTree.BeforeExitEditMode"/> event, close the active editor,
		/// restore the original cell value if the editor has <see cref="EmbeddableEditorBase.PerformActionResult"/> with <see href="infragistics.win/uitypeeditor-performactionresult.html#UiTypeEditorPerformActionResult_Value"/>,
		/// release the editor and then exit edit mode. If these operations succeed,
		/// <b>EndEdit</b> will fire the <see cref="UltraTree.AfterExitEditMode"/> event.</p>
		/// <p class="body">If the before event is canceled, <b>BeginEdit</b> will not call the editor's <i>CloseEditor</i> method and will return <b>false</b>, meaning that edit mode is not exited.</p>
		/// <p class="body"><b>Note:</b> If you are writing a custom editor your editor should handle discarding any changes when the editor's <i>CloseEditor</i> method
		/// is invoked with <i>cancel</i> being <b>true</b>.</p>
		/// <p class="body">In the case of <i>cancel</i> being <b>true</b>, this method restores the original cell value, closes the active editor, releases the editor
		/// and then exits edit mode. If these operations succeed, <b>EndEdit</b> will return <b>true</b>.</p>
		/// </remarks>
		/// <param name="cancel">If <b>true</b> indicates that the edit should be canceled.</param>
		/// <returns>Returns <b>true</b> if the call was successful.</returns>
		/// <seealso cref="BeginEdit"/>
		/// <seealso cref="UltraTree.EditorControlContainer"/>
		public bool EndEdit( bool cancel )
		{
			// Only the cancel flag is passed, not the column; the node is given no indication of
			// which cell is being ended.
			return this.node.EndCellEdit( cancel );
		}

		/// <summary>
		/// Rebinds an existing cell to a node and column. No notification is raised.
		/// </summary>
		internal void InitNodeAndColumn( UltraTreeNode node, UltraTreeNodeColumn column )
		{
			this.node = node;
			this.column = column;
		}
		#endregion // Methods

		#region ISerializable Members & Related

		#region GetObjectData

		/// <summary>
		/// Retrieves the data necessary to serialize this object
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/> instance to which the data is to be added.</param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/> indicating where the data is being serialized to.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if ( this.ShouldSerializeAllowEdit() )
				Utils.SerializeProperty(info, "AllowEdit", this.allowEdit);

			// The AppearanceHolder is serialized rather than the Appearance.
			if ( null != this.appearanceHolder && this.appearanceHolder.ShouldSerialize() )
			{
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
			}

			if ( this.ShouldSerializeEditor( ) )
				Utils.SerializeProperty(info, "Editor", this.Editor);

			// The EditorControlName entry exists for older readers. A pending control name is
			// written back as-is, so it survives a round trip even when it was never resolved.
			if ( this.ShouldSerializeEditorControl() )
				Utils.SerializeProperty(info, "EditorControlName", this.EditorControl.Name );
			else if ( this.editorControlName != null && this.editorControlName.Length > 0 )
				Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );

			// Reading EditorComponent here may trigger the one-time lookup by name. If no
			// component is found, a name that is still pending is written instead, so the setting
			// is not lost.
			System.ComponentModel.Component editorComponent = this.EditorComponent;
			INamedComponent inamed = editorComponent as INamedComponent;
			System.Windows.Forms.Control control = editorComponent as System.Windows.Forms.Control;
			// A Control's own Name is preferred. Other components need INamedComponent to provide
			// a name.
			if ( control != null )
				Utils.SerializeProperty( info, "EditorComponentName", control.Name );
			else if ( inamed != null )
				Utils.SerializeProperty( info, "EditorComponentName", inamed.Name );
			else if ( this.editorComponentName != null )
				Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag(info, "Tag");
        
			// Column and Node are always written, even when they are null, so the cell keeps its
			// links when it is restored.
			Utils.SerializeProperty( info, "Column", this.column );
			Utils.SerializeProperty( info, "Node", this.node );

			// The protected virtual overload lets subclasses append their own entries after the
			// base entries.
			this.GetObjectData(info, context);
		}
		#endregion // GetObjectData
		
		#region DeserializeProperties
		/// <summary>
		/// Called during deserialization
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/> instance from which the object is being deserialized.</param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/> indicating the source of the serialized data.</param>
		protected UltraTreeNodeCell( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context )
		{
			// Reset just to make sure we localize everything
			//
			this.Reset( );

			// Entries are matched by name and any unknown name is skipped, so data written with
			// extra or missing entries still loads.
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "AllowEdit":
						this.allowEdit = (AllowCellEdit)Utils.DeserializeProperty( entry, typeof(AllowCellEdit), this.allowEdit );
						break;

					case "Appearance":
						// Replaces the holder directly, without the subscription the property
						// getter would add. OnDeserialization adds it afterwards.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;

					case "Editor":
						this.editor = (EmbeddableEditorBase)Utils.DeserializeProperty( entry, typeof(EmbeddableEditorBase), this.editor );
						break;

					case "EditorControlName":
						this.editorControlName = (string)Utils.DeserializeProperty( entry, typeof(string), this.editorControlName );
						break;

					case "EditorComponentName":
						this.editorComponentName = (string)Utils.DeserializeProperty( entry, typeof(string), this.editorComponentName );
						break;

					case "Column":
						this.column = (UltraTreeNodeColumn)Utils.DeserializeProperty( entry, typeof(UltraTreeNodeColumn), this.column );
						break;

					case "Node":
						this.node = (UltraTreeNode)Utils.DeserializeProperty( entry, typeof(UltraTreeNode), this.node );
						break;

					case "Tag":
						this.DeserializeTag( info, "Tag" );
						break;
				}
			}
			
			// 3.0 deserialization support
			if ( this.editorComponentName == null  || this.editorComponentName.Length == 0 )
			{
				// Data that has only an EditorControlName is moved into editorComponentName, so
				// that from here on EditorComponent is the only path used for lookup.
				this.editorComponentName = this.editorControlName;
				
				// clear control name - not used anymore
				this.editorControlName = null;
			}
		}

		#endregion // DeserializeProperties

		#region ISerializable.GetObjectData - non-standard
		///<summary>
		///Retrieves the data necessary to serialize this object
		///</summary>
		///<param name="info">SerializationInfo instance to which the data is to be added.</param>
		///<param name="context">StreamingContext indicating where the data is being serialized to.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true)]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
		#endregion // ISerializable.GetObjectData - non-standard

		#region ISerializable.ISerializable.OnDeserialization
		/// <summary>
		/// Runs after the whole object graph is restored, so the holder is fully built before it is
		/// hooked to the change handler.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			// Hook our SubObjectPropChange Event handler
			//
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );

			// Subclasses get their hook after the appearance wiring is in place.
			this.OnDeserialization();
		}

		#endregion // ISerializable.ISerializable.OnDeserialization

		#region ISerializable.OnDeserialization - non-standard

		/// <summary>
		/// Called after the object's properties have been serialized.
		/// </summary>
		protected virtual void OnDeserialization()
		{
		}

		#endregion // ISerializable.OnDeserialization - non-standard

		#endregion // ISerializable Members & Related

		#region SubObjectPropChanged

		/// <summary>
		/// Handles the notification that a sub-object has been modified.
		/// </summary>
		/// <param name="propChangeInfo">Object that encapsulates a reference to the originating object and optionally a PropChangeInfo describing
		/// the what prop id changed and why.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Any change within a sub-object is reported as a Cells change, passing the original
			// info along as nested detail.
			this.NotifyPropChange( PropertyIds.Cells, propChangeInfo );
		}

		#endregion // SubObjectPropChanged

		#region AccessibilityObject

		/// <summary>
		/// Returns an instance of the <see cref="System.Windows.Forms.AccessibleObject"/> class for the cell.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// Created once and cached per cell. Without a tree, null is returned and nothing
				// is cached, so a later call can still create it.
				if (this.accessibilityObject == null)
				{
					UltraTree tree = this.Control;

					if (tree != null)
					{
						this.accessibilityObject = tree.CreateCellAccessibilityInstance(this);

						System.Diagnostics.Debug.Assert(this.accessibilityObject != null);
					}
				}

				return this.accessibilityObject;
			}
		}

		private AccessibleObject editorAccessibilityObject = null;
		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				EmbeddableEditorBase resolvedEditor = this.EditorResolved;
				// Created once from whichever editor is resolved at that moment. Changing the
				// editor afterwards does not replace this cached object. The cell's Control must
				// be non-null at this point.
				if (resolvedEditor != null && this.editorAccessibilityObject == null)
				{
					this.editorAccessibilityObject = resolvedEditor.CreateAccessibilityInstance(this.AccessibilityObject, (EmbeddableEditorOwnerBase)this.Control.EditorOwner, this);
				}

				return this.editorAccessibilityObject;
			}
		}

		#endregion AccessibilityObject

		#region UiaProviderStubs

		internal CellUiaProviderStub GetUiaProviderStub()
		{
			return this.GetUiaProviderStub(true);
		}

		internal CellUiaProviderStub GetUiaProviderStub(bool createIfNeeded)
		{
			// Passing createIfNeeded false lets callers check whether a stub already exists
			// without allocating one.
			if (this.cellUiaProviderStub == null && createIfNeeded)
				this.cellUiaProviderStub = new CellUiaProviderStub(this);

			return this.cellUiaProviderStub;
		}

		internal CellHeaderUiaProviderStub GetColumnHeaderUiaProviderStub()
		{
			return this.GetColumnHeaderUiaProviderStub(true);
		}

		internal CellHeaderUiaProviderStub GetColumnHeaderUiaProviderStub(bool createIfNeeded)
		{
			// Same lazy create-or-query pattern as the cell stub, kept in a separate field so the
			// cell and its header each get their own provider.
			if (this.cellHeaderUiaProviderStub == null && createIfNeeded)
				this.cellHeaderUiaProviderStub = new CellHeaderUiaProviderStub(this);

			return this.cellHeaderUiaProviderStub;
		}

		#endregion // UiaProviderStubs

		#region CellAccessibleObject Class

		/// <summary>
		/// Provides the accessible information about a cell.
		/// </summary>
		public class CellAccessibleObject : AccessibleObjectWrapper
		{
			private UltraTreeNodeCell cell;

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the AccessibleObject class.
			/// </summary>
			public CellAccessibleObject(UltraTreeNodeCell cell)
			{
				// Every member of this class dereferences the cell, so null is rejected here.
				if (cell == null)
				{
					throw new ArgumentNullException("cell");
				}

				this.cell = cell;
			}

			#endregion Constructor

			#region Properties

			/// <summary>
			/// Gets the location and size of the accessible object in screen coordinates.
			/// </summary>
			/// <value>
			/// A <see cref="System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates.
			/// </value>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UIElement cellElement = this.cell.UIElement;

					// An empty rectangle stands for "not displayed". State relies on this to
					// report Offscreen.
					if (cellElement == null)
					{
						return System.Drawing.Rectangle.Empty;
					}
					else
					{
						System.Windows.Forms.Control control = cellElement.Control;
						Debug.Assert(control != null);

						if (control == null)
						{
							return System.Drawing.Rectangle.Empty;
						}

						// ClipRect is the visible part of the cell, converted to screen
						// coordinates.
						return control.RectangleToScreen(cellElement.ClipRect);
					}
				}
			}

			/// <summary>
			/// Gets a string that describes the default action of the object.
			/// </summary>
			/// <value>A string that describes the default action.</value>
			/// <remarks>
			/// <para class="body">
			/// This value should be a valid <see cref="AccessibilityObject.Name"/> value.
			/// </para>
			/// </remarks>
			public override string DefaultAction
			{
				get
				{
					return SR.GetString("DefaultAction_EnterEditMode");
				}
			}

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			/// <value>The name of the accessible object.</value>
			public override string Name
			{
				get
				{
					string name = base.Name;
					// A name set explicitly takes priority. Otherwise the column's caption is
					// used, which requires a column.
					if (name != null && name.Length > 0)
						return name;

					return this.cell.Column.TextResolved;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			/// <value>
			/// An AccessibleObject instance that represents the parent object.
			/// </value>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.cell.Node.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object, describing the type of object.
			/// </summary>
			/// <value>
			/// One of the AccessibleRole values describing the type of accessible object.
			/// </value>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Cell;
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			/// <value>
			/// One of more AccessibleStates values indicating the state(s) of this object.
			/// </value>
			/// <remarks>
			/// <para class="body">
			/// States describe the current appearance or status of an object.
			/// </para>
			/// </remarks>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraTreeNodeColumn column	= this.cell.Column;
					ColumnSettingsResolved settingsResolved = column.SettingsResolved;

					// A cell that cannot be activated is Unavailable and never Focusable or
					// Selected. Selected means it is the active cell, and Focused additionally
					// requires the tree itself to have focus.
					if (false == settingsResolved.CanActivateCell(this.cell.Node))
						state |= AccessibleStates.Unavailable;
					else
					{
						state |= AccessibleStates.Focusable;

						if ( this.cell.IsActive )
						{
							state |= AccessibleStates.Selected;

							if ( this.cell.Control.Focused )
								state |= AccessibleStates.Focused;
						}
					}

					// Offscreen is added on top of any other state whenever there is no visible
					// element.
					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			/// <value>
			/// The value of an accessible object.
			/// </value>
			public override string Value
			{
				get
				{
					return this.cell.Text;
				}
				set
				{
					// The text from the accessibility client is stored as the raw value, without
					// any conversion to the column's type.
					this.cell.Value = value;
				}
			}

			/// <summary>
			/// Gets the cell associated with this <see cref="CellAccessibleObject"/>.
			/// </summary>
			public UltraTreeNodeCell Cell
			{
				get { return this.cell; }
			}
			#endregion Properties

			#region Methods

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			/// <remarks>
			/// <p class="body">Puts the cell into edit mode if it is able to enter edit mode.</p>
			/// </remarks>
			public override void DoDefaultAction()
			{
				UltraTreeNodeColumn column = this.cell.Column;
				// This checks the resolved settings first, so a cell that cannot be edited ignores
				// the default action instead of raising a failed BeginEdit.
				if ( column.SettingsResolved.CanCellEnterEditMode(this.cell.Node) )
					this.cell.BeginEdit();
			}

			/// <summary>
			/// Returns a reference to the child accessible object with the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the child accessible object to return.</param>
			/// <returns>
			/// The AccessibleObject instance of the specified child object.
			/// </returns>
			public override AccessibleObject GetChild(int index)
			{
				// The only child is the editor's accessible object, and it exists only while this
				// cell is being edited.
				if (index == 0 && this.cell.IsActive && this.cell.IsInEditMode)
					return this.cell.EditorAccessibilityObject;

				return null;
			}

			/// <summary>
			/// Gets the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>
			/// The number of children belonging to an accessible object.
			/// </returns>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Gets the currently focused child, if any.
			/// </summary>
			/// <returns>
			/// An AccessibleObject that represents the currently focused child, this object if it is focused itself, or a null reference (Nothing in Visual Basic) if no object has the focus or the object is unavailable.
			/// </returns>
			public override AccessibleObject GetFocused()
			{
				// When the tree is not focused on this cell, nothing inside it counts as focused.
				if ( (this.State & AccessibleStates.Focused) != AccessibleStates.Focused )
					return null;

				if ( this.cell.IsInEditMode )
				{
					// The editor's focused part is reported ahead of the cell itself when there is
					// one.
					AccessibleObject focusedEditor = this.cell.EditorAccessibilityObject.GetFocused();

					if ( null != focusedEditor )
						return focusedEditor;
				}

				return this.AccessibleObject;
			}

			/// <summary>
			/// Gets the currently selected child.
			/// </summary>
			/// <returns>
			/// An AccessibleObject that represents the currently selected child or selectable child element, or null if no child is currently selected.
			/// </returns>
			public override AccessibleObject GetSelected()
			{
				// Unlike GetFocused, the editor is consulted before the cell's own Selected state.
				if ( this.cell.IsInEditMode )
				{
					AccessibleObject focusedEditor = this.cell.EditorAccessibilityObject.GetSelected();

					if ( null != focusedEditor )
						return focusedEditor;
				}

				if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
					return null;

				return this.AccessibleObject;
			}

			/// <summary>
			/// Locates or traverses an accessible object that has a specified spatial relationship with the current object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values indicating how to navigate from the current object.</param>
			/// <returns>An AccessibleObject instance located at the specified relationship to this object, or null reference (Nothing) if either no object exists or the requested object is invalid.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						//cannot navigate down because we only have one child element
						return null;

					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						// Spatial moves are done through the UI elements, restricted to cell
						// elements, so they land only on neighbouring cells.
						return this.cell.UIElement.Navigate(navdir, new Type[] { typeof(UltraTreeNodeCellUIElement), });

					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						// Next and Previous move through the visible columns of the node's
						// displayed column set. For example, index 2 of 4 visible columns moves to
						// 3 for Next; moving from index 3, or before index 0, returns null.
						UltraTreeColumnSet columnSet = this.cell.node.DisplayColumnSetResolved;

						int index = columnSet.VisibleColumns.IndexOf(this.cell.Column);

						if (navdir == AccessibleNavigation.Next)
							index++;
						else
							index--;

						if (index < 0 || index >= columnSet.VisibleColumns.Count)
							return null;

						UltraTreeNodeColumn newColumn = columnSet.VisibleColumns[index];
						// The neighbouring cell is reached through the node's cell collection, so
						// it may be created on demand.
						return this.cell.Node.Cells[newColumn].AccessibilityObject;

					default:
						return base.Navigate(navdir);
				}
			}

			/// <summary>
			/// Gets the marshalling control for the cell.
			/// </summary>
			/// <returns>The control that should be accessed when marshalling code to the UI thread.</returns>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.cell.Control;
			}

			#endregion Methods
		}
		#endregion

		#region CellUiaProviderStub

		/// <summary>
		/// UI Automation provider for the cell. Its Context is the cell, and its child is the
		/// editor's provider.
		/// </summary>
		internal class CellUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub,
			System.Windows.Automation.Provider.IScrollItemProvider,
			Infragistics.Win.IProvideEditorContext
		{
			internal CellUiaProviderStub(UltraTreeNodeCell cell)
				: base(cell)
			{
			}

			private UltraTreeNodeColumn DataColumn
			{
				get
				{
					return this.Cell.Column;
				}
			}

			private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorUIAProviderStub;
			public EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
			{
				get
				{
					// The editor provider is built once, from the editor resolved at first access,
					// and placed under the tree's fragment root. The display column's owner is
					// passed because that owner draws the cell.
					if (this.editorUIAProviderStub == null)
					{
						EmbeddableEditorBase editor = this.Cell.EditorResolved;
						Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub rootStub;
						System.Windows.Automation.Provider.IRawElementProviderFragmentRoot fragmentRoot = this.GetFragmentRoot();
						rootStub = Infragistics.Win.UIAutomation.Utilities.GetStub(fragmentRoot) as Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub;

						UltraTreeNodeColumn column = this.GetDisplayColumn();
                        EmbeddableEditorOwnerBase owner = column.EditorOwner;
						
                        // The stub itself is passed as context so the editor can reach
                        // GetOwnerContext.
                        object editorContext = this;
						this.editorUIAProviderStub = editor.CreateUIAutomationProvider(this, rootStub, owner, editorContext);
					}

					return this.editorUIAProviderStub;
				}
			}

			private UltraTreeNode Node
			{
				get { return this.Cell.Node; }
			}

			#region IProvideEditorContext Members

			public object GetOwnerContext()
			{
				UltraTreeNodeCellUIElement cellElement = this.Cell.UIElement;

				// The live UI element is preferred. When the cell is not on screen, the cell
				// object is used instead.
				if (cellElement != null)
					return cellElement;

				return this.Cell;
			}

			#endregion IProvideEditorContext Members

			public UltraTreeNodeCell Cell
			{
				get { return this.Context as UltraTreeNodeCell; }
			}

			internal UltraTreeNodeColumn GetDisplayColumn()
			{
				UltraTreeNode node = this.Node;
				UltraTreeNodeColumn column = this.DataColumn;
				// The data column and the column that displays it can differ, so layout, name and
				// id use the display column.
				return node.GetDisplayColumnFromDataColumn(column);
			}

			internal Infragistics.Win.Layout.ILayoutItem GetLayoutItem()
			{
				return this.GetDisplayColumn().CellLayoutItem;
			}

			protected override string GetAutomationId()
			{
				UltraTreeNodeColumn column = this.GetDisplayColumn();
				// The id is built from the display column's index, for example "[Cell] 3".
				return string.Format("[Cell] {0}", column.Index.ToString());
			}

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UIElement cellElement = this.Cell.UIElement;
				if (cellElement != null)
				{
					System.Windows.Forms.Control control = cellElement.Control;

					// A control that is disposing cannot convert coordinates, so an empty
					// rectangle is reported instead.
					if (control != null && !control.Disposing && !control.IsDisposed)
						return control.RectangleToScreen(cellElement.DrawingRect);
				}

				return System.Drawing.Rectangle.Empty;
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				// The control type is taken from the editor, so a cell holding a check editor
				// appears as whatever that editor reports.
				return this.EditorUIAProviderStub.GetControlType();
			}
			

			protected internal override string GetDefaultName()
			{
				UltraTreeNodeColumn column = this.GetDisplayColumn();
				return column.TextResolved;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
			{
				if (this.EditorUIAProviderStub != null)
					return this.EditorUIAProviderStub.Provider;

				return null;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
			{
				return this.GetFirstChild();
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				UltraTree tree = this.Cell.Control;
				if (tree == null)
					return null;

				return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(tree.UIElement);
			}

			protected override bool GetIsEnabled()
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			protected override bool GetIsOffscreen(out bool isOffScreen)
			{
				UIElement element = this.Cell.UIElement;
				// Returning true tells the base class the answer is set here. The cell counts as
				// off screen exactly when it has no UI element.
				isOffScreen = element == null;
				return true;
			}
			
			public override bool GetIsPassword()
			{
				return this.EditorUIAProviderStub.GetIsPassword();
			}

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.Cell.Control;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
			{
				// this will have the header view check too
				return this.Cell.Node.Cells.GetUiaProviderStub().Provider;
			}

			void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView()
			{
				UltraTreeNode node = this.Cell.Node;
				UltraTreeNodeColumn column = node.GetDisplayColumnFromDataColumn(this.Cell.Column);
				this.Cell.Node.BringCellIntoView(column);
			}
		}
		#endregion //CellUiaProviderStub

		#region CellHeaderUiaProviderStub

		/// <summary>
		/// UI Automation provider for the column header tied to this cell. It is not keyboard
		/// focusable and reports HeaderItem.
		/// </summary>
		internal class CellHeaderUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub,
			System.Windows.Automation.Provider.IScrollItemProvider
		{
			internal CellHeaderUiaProviderStub(UltraTreeNodeCell cell)
				: base(cell)
			{
			}

			private UltraTreeNodeColumn DataColumn
			{
				get
				{
					return this.Cell.Column;
				}
			}

			private UltraTreeNode Node
			{
				get { return this.Cell.Node; }
			}
			
			internal UltraTreeNodeColumn GetDisplayColumn()
			{
				UltraTreeNode node = this.Node;
				UltraTreeNodeColumn column = this.DataColumn;
				return node.GetDisplayColumnFromDataColumn(column);
			}			

			internal Infragistics.Win.Layout.ILayoutItem GetLayoutItem()
			{
				return this.GetDisplayColumn().HeaderLayoutItem;
			}
			
			public UltraTreeNodeCell Cell
			{
				get { return this.Context as UltraTreeNodeCell; }
			}

			protected override string GetAutomationId()
			{
				UltraTreeNodeColumn column = this.GetDisplayColumn();
				string key = column.Key;
				// When the column has no key, its index is used instead. For example, column 2
				// gives "[Column Header] 2".
				if (string.IsNullOrEmpty(key))
				{
					key = column.Index.ToString();

#pragma warning disable 168

					bool exists = column.ColumnSet.Columns.Exists(key);
					Debug.Assert(exists);

#pragma warning restore 168
				}

				return string.Format("[Column Header] {0}", key);
			}

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UltraTreeNode node = this.Node;

				// we pass the edit area element which will be null in cases
				// where we display the header area off to the side
				UIElement element = node.UIElement;

				if (element != null)
				{
					ColumnHeaderAreaUIElement headerAreaUIElement = node.GetColumnHeaderAreaUIElement();
					if (headerAreaUIElement != null)
						element = headerAreaUIElement;

					UltraTreeNodeColumnHeaderUIElement columnHeader = element.GetDescendant(typeof(UltraTreeNodeColumnHeaderUIElement), this.Cell) as UltraTreeNodeColumnHeaderUIElement;

					if (columnHeader != null)
					{
						System.Windows.Forms.Control control = columnHeader.Control;

						if (control != null && !control.Disposing && !control.IsDisposed)
							return control.RectangleToScreen(columnHeader.DrawingRect);
					}
				}

				return System.Drawing.Rectangle.Empty;
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.HeaderItem;
			}

			protected internal override string GetDefaultName()
			{
				UltraTreeNodeColumn column = this.GetDisplayColumn();
				return column.TextResolved;
			}
			
			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				UltraTree tree = this.Cell.Control;
				if (tree == null)
					return null;

				return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(tree.UIElement);
			}

			protected override bool GetIsEnabled()
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}			

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.Cell.Control;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
			{
				UltraTreeNode node = this.Cell.node;
				// A node that shows its own header area is the header's parent. Otherwise the
				// header sits under the cells provider.
				if (node.DisplaysHeaderArea)
				{
					return node.GetColumnHeaderAreaUiaProviderStub().Provider;
				}
				else
				{
					// this will have the header view check too
					return this.Cell.Node.Cells.GetUiaProviderStub().Provider;
				}
			}
			void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView()
			{
				UltraTreeNode node = this.Cell.Node;
				UltraTreeNodeColumn column = node.GetDisplayColumnFromDataColumn(this.Cell.Column);

				// Headers drawn beside the label are scrolled through the label. Otherwise the
				// node is brought into view first and then the cell column, so the header area
				// becomes visible.
				if (node.DisplaysHeaderArea == false)
					this.Cell.Node.BringLabelIntoView(column);
				else
				{
					this.Cell.Node.BringIntoView(false);
					this.Cell.Node.BringCellIntoView(column);
				}
			}
		}
		#endregion //CellHeaderUiaProviderStub
    }
}
