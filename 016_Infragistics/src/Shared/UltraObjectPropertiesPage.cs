/*
 * Hosts a property page that pairs a tree of an object's nested property values with a property
 * grid that shows whichever node is selected. InitializeControl hands the root object to
 * InitializeProperties, which clears the tree and lets AddPropertiesToTree walk TypeConverter
 * properties recursively, filtering types through IsUsableType and stopping at cycles via
 * IsRecursive. Each node's Tag holds the value the grid is pointed at when that node is selected.
 * The Modified Only button rebuilds the tree from a DirtyObjectTypeDescriptorAdapter around the
 * same object, and restores the previous selection by matching node texts. Pane layout and grid
 * options are read from the current user's registry in the constructor and written back from
 * SaveState.
 */
#region Using directives

using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Globalization;

#endregion // Using directives


namespace Infragistics.Shared
{	
	using IWin32Window = System.Windows.Forms.IWin32Window;

	
	/// <summary>
	/// The page's own state is baseObject, the root being edited, plus the tree, whose node Tags
	/// are the only record of which value each node shows.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false ), System.Runtime.InteropServices.ComVisible(false)]
	public class UltraObjectPropertiesPage : Infragistics.Shared.UltraPropertyPageBase
	{
        /// <summary>
        /// Initializes a new <see cref="UltraObjectPropertiesPage"/>
        /// </summary>
        public UltraObjectPropertiesPage()
        {
            // Must run first, because every control field used below and in
            // ApplySettingsFromRegistry is created there.
            this.InitializeComponent();

            // These assignments replace the literal texts set in InitializeComponent.
            this.menuItemReset.Text                 = SR.GetString("CustomPropertiesPageMenuReset");
            this.menuItemShowDescription.Text       = SR.GetString("CustomPropertiesPageMenuShowDescription");
            this.menuItemShowToolBar.Text           = SR.GetString("CustomPropertiesPageMenuShowToolBar");

            this.toolBarButtonObject.Text           = SR.GetString("CustomPropertiesPageToolBarObject");
			this.toolBarButtonRefresh.Text          = SR.GetString("CustomPropertiesPageToolBarRefresh");
			this.labelObjects.Text                  = SR.GetString("CustomPropertiesPageLabelObjects");
			this.toolBarButtonDirty.Text            = SR.GetString("CustomPropertiesPageToolBarModifiedOnly");

			// The button size is applied only when the looked-up object is a Size; otherwise the
			// toolbar keeps its default.
			object toolbarButtonSize = SR.GetObject("CustomPropertiesPageToolbarButtonSize");
			if ( toolbarButtonSize != null && toolbarButtonSize is Size )
				this.toolBarMain.ButtonSize = (Size)toolbarButtonSize;

			// Runs after the controls exist but before any object is assigned, so the saved
			// visibility and splitter position apply even to an empty page.
			this.ApplySettingsFromRegistry();
        }

        /// <summary>
        /// Initializes a new <see cref="UltraObjectPropertiesPage"/>
        /// </summary>
        public UltraObjectPropertiesPage( object obj )
            : this()
        {
            // The parameterless constructor has already run, so saved settings are in place before
            // the tree is built.
            this.InitializeControl( obj );
        }

		/// <summary>
		/// Clean up resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Grid references, handlers and menu items are released only on explicit disposal; the
			// finalizer path goes straight to the base.
			if( disposing )
			{
                if (this.propertyGridObject != null)
                {
                    // Clearing both selection properties drops the grid's references to the edited
                    // objects.
                    this.propertyGridObject.SelectedObject = null;
                    this.propertyGridObject.SelectedObjects = null;
                    this.propertyGridObject.ContextMenu = null;
                    this.propertyGridObject.PropertyValueChanged -= this.propertyGridObject_PropertyValueChanged;
                }

                if (this.menuItemReset != null)
                {
                    this.menuItemReset.Click -= this.menuItemReset_Click;
                    this.menuItemReset.Dispose();
                    this.menuItemReset = null;
                }

                if (this.menuItemSeparator != null)
                {
                    this.menuItemSeparator.Dispose();
                    this.menuItemSeparator = null;
                }

                if (this.menuItemShowToolBar != null)
                {
                    this.menuItemShowToolBar.Click -= this.menuItemShowToolBar_Click;
                    this.menuItemShowToolBar.Dispose();
                    this.menuItemShowToolBar = null;
                }

                if (this.menuItemShowDescription != null)
                {
                    this.menuItemShowDescription.Click -= this.menuItemShowDescription_Click;
                    this.menuItemShowDescription.Dispose();
                    this.menuItemShowDescription = null;
                }
                
                if ( this.PropertyGridContextMenu != null )
                {
                    this.PropertyGridContextMenu.Dispose();
                    this.PropertyGridContextMenu.Popup -= this.PropertyGridContextMenu_Popup;
                    this.PropertyGridContextMenu = null;
                }

				// The container owns only the toolbar image list, which was created with it in
				// InitializeComponent.
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Controls added later are docked first, so the toolbar takes the top, the objects panel
		/// the left, then the splitter, and the grid fills what remains.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Infragistics.Shared.UltraObjectPropertiesPage));
            this.PropertyGridContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemReset = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemShowToolBar = new System.Windows.Forms.MenuItem();
            this.menuItemShowDescription = new System.Windows.Forms.MenuItem();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolBarButtonObject = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDirty = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.panelObjects = new System.Windows.Forms.Panel();
            this.treeViewObjects = new System.Windows.Forms.TreeView();
            this.panelObjectsTitle = new System.Windows.Forms.Panel();
            this.buttonCloseObjects = new UltraObjectPropertiesPage.CloseButton();
            this.labelObjects = new System.Windows.Forms.Label();
            this.splitterVert = new System.Windows.Forms.Splitter();
            this.propertyGridObject = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.panelObjects.SuspendLayout();
            this.panelObjectsTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // PropertyGridContextMenu
            // 
            this.PropertyGridContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemReset,
            this.menuItemSeparator,
            this.menuItemShowToolBar,
            this.menuItemShowDescription});
            this.PropertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PropertyGridContextMenu.Popup += new System.EventHandler(this.PropertyGridContextMenu_Popup);
            // 
            // menuItemReset
            // 
            this.menuItemReset.Enabled = false;
            this.menuItemReset.Index = 0;
            this.menuItemReset.Text = "Reset";
            this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
            // 
            // menuItemSeparator
            // 
            this.menuItemSeparator.Index = 1;
            this.menuItemSeparator.Text = "-";
            // 
            // menuItemShowToolBar
            // 
            this.menuItemShowToolBar.Checked = true;
            this.menuItemShowToolBar.Index = 2;
            this.menuItemShowToolBar.Text = "Show ToolBar";
            this.menuItemShowToolBar.Click += new System.EventHandler(this.menuItemShowToolBar_Click);
            // 
            // menuItemShowDescription
            // 
            this.menuItemShowDescription.Index = 3;
            this.menuItemShowDescription.Text = "Show Description";
            this.menuItemShowDescription.Click += new System.EventHandler(this.menuItemShowDescription_Click);
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonObject,
            this.toolBarButtonRefresh,
            this.toolBarButtonDirty});
            this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarMain.DropDownArrows = true;
            this.toolBarMain.ImageList = this.imageListToolbar;
            this.toolBarMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(380, 25);
            this.toolBarMain.TabIndex = 9;
            this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolBarButtonObject
            // 
            this.toolBarButtonObject.ImageIndex = 0;
            this.toolBarButtonObject.Pushed = true;
            this.toolBarButtonObject.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonObject.Text = "Objects";
            // 
            // toolBarButtonRefresh
            // 
            this.toolBarButtonRefresh.ImageIndex = 1;
            this.toolBarButtonRefresh.Text = "Refresh";
            // 
            // toolBarButtonDirty
            // 
            this.toolBarButtonDirty.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonDirty.Text = "Modified Only";
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // panelObjects
            // 
            this.panelObjects.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewObjects,
            this.panelObjectsTitle});
            this.panelObjects.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelObjects.Location = new System.Drawing.Point(0, 25);
            this.panelObjects.Name = "panelObjects";
            this.panelObjects.Size = new System.Drawing.Size(184, 383);
            this.panelObjects.TabIndex = 10;
            // 
            // treeViewObjects
            // 
            this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewObjects.FullRowSelect = true;
            this.treeViewObjects.HideSelection = false;
            this.treeViewObjects.ImageIndex = -1;
            this.treeViewObjects.Indent = 19;
            this.treeViewObjects.Location = new System.Drawing.Point(0, 22);
            this.treeViewObjects.Name = "treeViewObjects";
            this.treeViewObjects.PathSeparator = ".";
            this.treeViewObjects.SelectedImageIndex = -1;
            this.treeViewObjects.Size = new System.Drawing.Size(184, 361);
            this.treeViewObjects.TabIndex = 7;
            this.treeViewObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterSelect);
            // 
            // panelObjectsTitle
            // 
            this.panelObjectsTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonCloseObjects,
            this.labelObjects});
            this.panelObjectsTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelObjectsTitle.Name = "panelObjectsTitle";
            this.panelObjectsTitle.Size = new System.Drawing.Size(184, 22);
            this.panelObjectsTitle.TabIndex = 0;
            // 
            // buttonCloseObjects
            // 
            this.buttonCloseObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseObjects.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCloseObjects.Font = new System.Drawing.Font("Marlett", 7F);
            this.buttonCloseObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCloseObjects.Location = new System.Drawing.Point(166, 4);
            this.buttonCloseObjects.Name = "buttonCloseObjects";
            this.buttonCloseObjects.Size = new System.Drawing.Size(16, 16);
            this.buttonCloseObjects.TabIndex = 14;
            this.buttonCloseObjects.Text = "r";
            this.buttonCloseObjects.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCloseObjects.Click += new System.EventHandler(this.buttonCloseObjects_Click);
            // 
            // labelObjects
            // 
            this.labelObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelObjects.BackColor = System.Drawing.Color.Transparent;
            this.labelObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelObjects.Location = new System.Drawing.Point(4, 4);
            this.labelObjects.Name = "labelObjects";
            this.labelObjects.Size = new System.Drawing.Size(160, 16);
            this.labelObjects.TabIndex = 1;
            this.labelObjects.Text = "Objects";
            // 
            // splitterVert
            // 
            this.splitterVert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitterVert.Location = new System.Drawing.Point(184, 25);
            this.splitterVert.Name = "splitterVert";
            this.splitterVert.Size = new System.Drawing.Size(4, 383);
            this.splitterVert.TabIndex = 11;
            this.splitterVert.TabStop = false;
            // 
            // propertyGridObject
            // 
            this.propertyGridObject.CommandsVisibleIfAvailable = false;
            this.propertyGridObject.ContextMenu = this.PropertyGridContextMenu;
            this.propertyGridObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridObject.HelpVisible = false;
            this.propertyGridObject.LargeButtons = false;
            this.propertyGridObject.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGridObject.Location = new System.Drawing.Point(188, 25);
            this.propertyGridObject.Name = "propertyGridObject";
            this.propertyGridObject.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGridObject.Size = new System.Drawing.Size(192, 383);
            this.propertyGridObject.TabIndex = 12;
            this.propertyGridObject.Text = "propertyGrid1";
            this.propertyGridObject.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGridObject.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // UltraObjectPropertiesPage
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.propertyGridObject,
            this.splitterVert,
            this.panelObjects,
            this.toolBarMain});
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "UltraObjectPropertiesPage";
            this.Size = new System.Drawing.Size(380, 408);
            this.panelObjects.ResumeLayout(false);
            this.panelObjectsTitle.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The check mark is the state that SaveSettingsToRegistry persists, and the grid's toolbar
		/// mirrors it.
		/// </summary>
		private void menuItemShowToolBar_Click(object sender, System.EventArgs e)
		{
			this.menuItemShowToolBar.Checked = ! this.menuItemShowToolBar.Checked;
			this.propertyGridObject.ToolbarVisible = menuItemShowToolBar.Checked;
		}

		private void menuItemShowDescription_Click(object sender, System.EventArgs e)
		{
			this.menuItemShowDescription.Checked = ! this.menuItemShowDescription.Checked;
			this.propertyGridObject.HelpVisible = menuItemShowDescription.Checked;
		}

		/// <summary>
		/// Reset is re-evaluated on every popup because the selected grid item can change between
		/// openings.
		/// </summary>
		private void PropertyGridContextMenu_Popup(object sender, System.EventArgs e)
		{
			this.menuItemReset.Enabled = CanResetSelectedItems(propertyGridObject);
		}

		private void menuItemReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.propertyGridObject.ResetSelectedPropertyWithEvents();
			}
			catch (Exception exc)
			{
				// Walks to the innermost exception, so a wrapped error shows its real cause; for
				// example, an ArgumentException inside a TargetInvocationException shows the
				// ArgumentException text.
				string message = exc.Message;
				Exception ex = exc;
				while (ex.InnerException != null)
				{
					message = ex.InnerException.Message;
                    ex = ex.InnerException;
				}
				// FindForm may return null, in which case the box is shown without an owner.
				MessageBox.Show( this.FindForm() as IWin32Window, message, SR.GetString("PropertySetErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

    /// <summary>
    /// Determines whether all selected items in the <see cref="PropertyGrid"/> can be reset.
    /// </summary>
    /// <param name="propGrid">The <see cref="PropertyGrid"/></param>
		/// <returns>True if all selected items in the property grid can have their values reset to their defaults.</returns>
		private static bool CanResetSelectedItems(PropertyGrid propGrid)
		{
			// A null grid, an empty selection or no selected item all leave Reset disabled.
			if ( propGrid == null )
				return false;

			if ( propGrid.SelectedObjects == null || propGrid.SelectedObjects.Length == 0 ||
				propGrid.SelectedGridItem == null )
				return false;

			foreach ( object obj in propGrid.SelectedObjects )
			{
				try
				{
					// For a nested item, the check uses the parent item's value, which owns the
					// property; a top-level item is checked against each selected object in turn.
					GridItem selectedItem = propGrid.SelectedGridItem;
					if (selectedItem.Parent != null)
					{
						if ( !selectedItem.PropertyDescriptor.CanResetValue(selectedItem.Parent.Value) )
							return false;
					}
					else
					{
						if ( !selectedItem.PropertyDescriptor.CanResetValue(obj) )
							return false;
					}
				}
                catch (System.InvalidCastException)
				{
					// A cast failure disables Reset; any other exception is swallowed and the loop
					// moves on to the next object.
					return false;
				}
				catch (Exception)
				{
				}
			}
			// Reached only when no selected object vetoed the reset.
			return true;
		}

		/// <summary>
		/// When false, the root's properties become top-level nodes instead of children of a node
		/// named after the root's type. The flag is read at each rebuild, so a change takes effect
		/// on the next InitializeProperties.
		/// </summary>
		private bool includeBaseObject = true;

		/// <summary>
		/// Gets/sets a value indicating whether the object passed into the constructor should be included in the tree
		/// </summary>
		public bool IncludeBaseObject
		{
			get
			{
				return this.includeBaseObject;
			}
			set
			{
				this.includeBaseObject = value;
			}
		}

		private void InitializeProperties(object obj)
		{
			// The tree is cleared before the null check, so a null object leaves an empty tree and
			// a null baseObject.
			this.treeViewObjects.Nodes.Clear();
			// May hold a DirtyObjectTypeDescriptorAdapter; Refresh and the Objects toggle reuse it
			// exactly as stored.
			this.baseObject	    = obj;
			if ( obj == null )
				return;

			// Uses the wrapped object's type, so the root node is named after the real type rather
			// than the adapter.
			Type type = GetUnderlyingType(obj);

			TreeNode baseNode = null;
			if ( this.includeBaseObject )
			{
                baseNode = this.treeViewObjects.Nodes.Add(type.Name);
				baseNode.Tag = obj;
			}

            AddPropertiesToTree(baseNode == null ? this.treeViewObjects.Nodes : baseNode.Nodes, obj, null);
			// Selecting the first node raises AfterSelect, which points the grid at it; with
			// includeBaseObject off, that node is the alphabetically first property.
			if (this.treeViewObjects.Nodes.Count > 0)
			{
                this.treeViewObjects.SelectedNode = this.treeViewObjects.Nodes[0];
                this.treeViewObjects.Nodes[0].Expand();
			}
		}

		/// <summary>
		/// Adds one node per usable, non-null property of obj. When converter is null, it is looked
		/// up from obj. Values that expose properties are expanded recursively; values that expose
		/// none but are enumerable get one child per usable element.
		/// </summary>
		private void AddPropertiesToTree(TreeNodeCollection nodes, object obj, TypeConverter converter)
		{
			if ( obj == null || nodes == null )
				return;
			
			if ( converter == null )
				converter = TypeDescriptor.GetConverter(obj);

			if ( converter != null )
			{
				// A converter without property support yields no children, so expansion stops at
				// leaf values.
				if ( !converter.GetPropertiesSupported() )
					return;

                PropertyDescriptorCollection propCollection = converter.GetProperties(obj);
                if (propCollection == null || propCollection.Count < 1)
					return;

				// The descriptors are copied to an array so SortDescriptorArray can order them by
				// name, keeping the tree alphabetical like the grid.
				PropertyDescriptor[] props = new PropertyDescriptor[propCollection.Count];
				propCollection.CopyTo(props, 0);
				if ( propCollection.Count > 1 )
					TypeDescriptor.SortDescriptorArray(props);

				foreach ( PropertyDescriptor prop in props )
				{
					TreeNode node = null;
					try
					{
						if ( !IsUsableType(prop.PropertyType) )
							continue;

						// baseValue keeps any adapter wrapping and is stored in the Tag for the
						// grid; value is unwrapped and is used for the null and empty-collection
						// tests.
						object baseValue = prop.GetValue(obj);
						object value	 = GetUnderlyingObject(baseValue);
						// skip null values and empty collections
						if ( value == null 
                            || value is ICollection && ((ICollection)value).Count == 0 
                            ) 
							continue;

						// The node is added before its subtree so IsRecursive can walk its
						// ancestors; the catch removes it again if anything below throws.
						node = new TreeNode(prop.DisplayName);
						nodes.Add(node);
						node.Tag = baseValue;

						// The property's own converter takes precedence over one looked up from
						// the value's type.
						TypeConverter valueConverter = prop.Converter;
						if ( valueConverter == null )
							valueConverter = TypeDescriptor.GetConverter(baseValue);

						// A null converter also takes this branch, and the recursive call then
						// looks one up from the value.
						if ( valueConverter == null || valueConverter.GetPropertiesSupported() )
						{
                            // Expansion is skipped when an ancestor already holds an equal value,
                            // which stops endless recursion on back-references such as a child
                            // pointing to its parent.
                            if ( !IsRecursive(node, baseValue) )
                                AddPropertiesToTree(node.Nodes, baseValue, valueConverter);
						}
						else
						{
							// handle collections...
							baseValue = value;
							// Collections whose converter exposes no properties are shown element
							// by element.
							if ( baseValue is IEnumerable )
							{
								IEnumerable enumerableValue = (IEnumerable)baseValue;
								int count = 0;
                                foreach (object elem in enumerableValue)
								{
                                    if (elem != null && IsUsableType(elem.GetType()))
									{
                                        // Labels read "index - text", or just the index when the
                                        // text is empty or equals the index; element 2 whose
                                        // ToString is "Column1" becomes "2 - Column1". The index
                                        // counts only usable elements, so skipped elements don't
                                        // use up a number.
                                        string numberPart = count.ToString();
                                        StringBuilder sb = new StringBuilder(3);
                                        sb.Append(numberPart);
                                        string elemStr = elem.ToString();
                                        if (elemStr.Length > 0
                                            && elemStr != numberPart)
                                        {
                                            sb.Append(" - ");
                                            sb.Append(elemStr);
                                        }

                                        TreeNode newNode = new TreeNode(sb.ToString());
                                        
				                        object elemValue	= elem;
				                        // In Modified Only mode, each element is wrapped so that
				                        // its subtree and its grid view show only serializable
				                        // properties.
				                        if ( this.toolBarButtonDirty.Pushed )
					                        elemValue = new DirtyObjectTypeDescriptorAdapter(elemValue);
				                        newNode.Tag = elemValue;

				                        node.Nodes.Add(newNode);

				                        if ( !IsRecursive(newNode, elemValue) )
				                        {
					                        AddPropertiesToTree(newNode.Nodes, elemValue, null);
				                        }

				                        count++;
			                        }
								}
								// A collection with no usable elements leaves no node behind.
								if ( node.Nodes.Count == 0 )
									node.Remove();
							}
						}
					}
					catch (Exception)
					{
						// A failure while reading or expanding a property drops that node together
						// with any children already added; the loop then continues with the next
						// property.
						if ( node != null )
							node.Remove();
					}
				}
			}
		}

		private static bool IsUsableType(Type propType)
		{
			// Only reference types qualify, so structs such as Size or Point never get nodes.
			if ( !propType.IsClass || propType.IsValueType )
				return false;

			// Components are excluded, except types whose base chain contains the web Style class,
			// which is matched by full name.
			if ( propType.IsSubclassOf( typeof(Component) ) )
			{
				// special case webcontrols so they can be edited!
				if ( IsTypeOf("System.Web.UI.WebControls.Style", propType) )
					return true;

				return false;
			}

			// These listed classes get no node of their own.
			if ( propType == typeof(string) ||
				propType == typeof(ControlBindingsCollection) ||
				propType == typeof(Image) || propType == typeof(Bitmap) || propType == typeof(Icon) ||
				propType == typeof(Cursor) || propType == typeof(object) || propType == typeof(Type) ||
				propType == typeof(Font) 
				)
				return false;
				

			// Matched by full name, so these types need not be loaded or referenced here.
			string name = propType.FullName;
			if ( name == "Infragistics.Win.ImageBackgroundStretchMargins"  || 
				name == "Infragistics.Win.FontData" ||		
				name == "Microsoft.VisualStudio.Configuration.ComponentSettings"
				|| name == "Microsoft.VisualStudio.Windows.Forms.ConfigBindings"
				)
				return false;


			return true;
		}

		/// <summary>
		/// Walks the BaseType chain comparing full names; interfaces are never considered.
		/// </summary>
		private static bool IsTypeOf(string fullTypeName, Type type)
		{
			if ( type.FullName == fullTypeName )
				return true;

			if ( type.BaseType == null )
				return false;

			return IsTypeOf(fullTypeName, type.BaseType);
		}

		/// <summary>
		/// Returns true when objValue is null or when any ancestor's Tag Equals it; a root node
		/// with no parent is never recursive for a non-null value.
		/// </summary>
		private static bool IsRecursive (TreeNode node, object objValue)
		{
			if ( node == null )
				return false;

			if ( objValue == null )
				return true;

			TreeNode parent = node.Parent;
			while ( parent != null )
			{
				if ( parent.Tag.Equals(objValue) )
					return true;

				parent = parent.Parent;
			}
			return false;
		}

	
		private void treeViewObjects_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The Tag is passed to the grid as stored, adapter included, so Modified Only
			// filtering carries over into the grid.
			object baseValue	= e.Node.Tag;
			object value		= GetUnderlyingObject(baseValue);
			
			if ( value != null && value is IEnumerable )
			{
				if ( TypeDescriptor.GetConverter(value) == null || !TypeDescriptor.GetConverter(value).GetPropertiesSupported() )
					value = null;
			}

			try
			{
				this.propertyGridObject.SelectedObject = baseValue;
			}
			catch ( Exception )
			{
				// If the grid rejects the object, it is cleared rather than left showing the
				// previous node.
				this.propertyGridObject.SelectedObject = null;
			}
		}

		private void buttonCloseObjects_Click(object sender, System.EventArgs e)
		{
			this.panelObjects.Visible	= false;
			this.splitterVert.Visible	= false;
			// Keeps the toolbar toggle in step with the now-hidden pane.
			this.toolBarButtonObject.Pushed = false;
		}

		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ( e.Button == this.toolBarButtonObject )
			{
				bool show = e.Button.Pushed;
				this.panelObjects.Visible	= show;
				this.splitterVert.Visible	= show;
				// Sending the toolbar to the back makes it dock first, so it stays across the top
				// when the panel reappears.
				toolBarMain.SendToBack();
				// Showing the tree restores the selected node's value in the grid; hiding it
				// points the grid back at the root.
				if ( show )
				{
					if ( treeViewObjects.SelectedNode != null )
						propertyGridObject.SelectedObject = treeViewObjects.SelectedNode.Tag;
					else
						propertyGridObject.SelectedObject = null;
				}
				else
					propertyGridObject.SelectedObject = baseObject;
			}
			else if (e.Button == this.toolBarButtonRefresh)
				this.InitializeProperties(this.baseObject);
			else if (e.Button == this.toolBarButtonDirty)
			{
				// The path is captured before the rebuild, which discards the old nodes.
				string [] path = this.GetCurrentNodePath();

				bool show = e.Button.Pushed;
				
				object currentSel		= this.propertyGridObject.SelectedObject;
				// Both objects are unwrapped first, so toggling never stacks one adapter on
				// another.
				object currentSelValue	= GetUnderlyingObject(currentSel);
				object baseObjectValue	= GetUnderlyingObject(baseObject);

				object newSel		 = (show ? new DirtyObjectTypeDescriptorAdapter(currentSelValue) : currentSelValue);
				object newBaseObject = (show ? new DirtyObjectTypeDescriptorAdapter(baseObjectValue) : baseObjectValue);

				// Redrawing is suspended while the tree is cleared, rebuilt and reselected, and
				// the finally block ends the update even if the rebuild throws.
				this.treeViewObjects.BeginUpdate();

				try
				{
					this.propertyGridObject.SelectedObject = newSel;
					this.InitializeProperties(newBaseObject);
					this.SelectClosestNodeFromPath(path);
				}
				finally
				{
					this.treeViewObjects.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Returns node texts from the root down to the selected node; selecting Appearance under
		/// Grid yields {"Grid", "Appearance"}. With no selection the array is empty.
		/// </summary>
		private string[] GetCurrentNodePath()
		{
			TreeNode currNode = this.treeViewObjects.SelectedNode;

			TreeNode node = currNode;
			int count = 0;
			while ( node != null )
			{
				count++;
				node = node.Parent;
			}

			string[] path = new string[count];

			for ( int i = count - 1; i >= 0; i-- )
			{
				path[i] = currNode.Text;
				currNode = currNode.Parent;
			}

			return path;

		}

		/// <summary>
		/// Descends one level at a time, taking the first node whose text matches, and selects the
		/// deepest match found. For {"Grid", "Bands", "3 - X"}, Bands is selected when element 3 is
		/// gone. Duplicate sibling texts resolve to the first.
		/// </summary>
		private void SelectClosestNodeFromPath(string [] nodeTexts)
		{
			if ( nodeTexts == null || nodeTexts.Length == 0 )
				return;
			
			TreeNodeCollection nodes = this.treeViewObjects.Nodes;
			TreeNode lastNode = null;

			for (int i = 0; i < nodeTexts.Length; i++)
			{
				string nodeText = nodeTexts[i];

				TreeNode newNode = null;
				foreach ( TreeNode node in nodes )
				{
					if ( node.Text == nodeText )
					{
						newNode = node;
						break;
					}
				}

				if ( newNode == null )
					break;

				lastNode = newNode;
				nodes = newNode.Nodes;
			}

			if ( lastNode != null )
			{
				lastNode.EnsureVisible();
				lastNode.TreeView.SelectedNode = lastNode;
			}
		}

		/// <summary>
		/// Strips one adapter layer; any other object is returned as is.
		/// </summary>
		private static object GetUnderlyingObject(object obj)
		{
			if ( obj is DirtyObjectTypeDescriptorAdapter )
				return ((DirtyObjectTypeDescriptorAdapter)obj).Component;

			return obj;
		}

		/// <summary>
		/// Precondition: obj must be non-null; InitializeProperties calls this only after its own
		/// null check.
		/// </summary>
		private static Type GetUnderlyingType(object obj)
		{
			if ( obj is DirtyObjectTypeDescriptorAdapter )
				return ((DirtyObjectTypeDescriptorAdapter)obj).Component.GetType();
			
			return obj.GetType();
		}

        /// <summary>
        /// Causes the PropertyPageBase to enter a state where no editing has been performed.
        /// </summary>
		public override void ApplyChanges()
		{
			// The grid writes edits straight to the object, so applying only clears the dirty
			// state.
			this.Clean();
		}

        /// <summary>
        /// Called when the property page is assigned a new underlying object.
        /// </summary>
        /// <param name="baseObject">The underlying object.</param>
		public override void InitializeControl(object baseObject)
		{
			// The grid is pointed at the raw object even in "Modified Only" mode; the tree is
			// rebuilt below from the object as that mode shows it.
			propertyGridObject.Initialize( baseObject as IComponent );
			propertyGridObject.SelectedObject = baseObject;

			// Unsubscribing first keeps repeated InitializeControl calls from attaching the
			// handler more than once.
			propertyGridObject.PropertyValueChanged -= this.propertyGridObject_PropertyValueChanged;
			propertyGridObject.PropertyValueChanged += this.propertyGridObject_PropertyValueChanged;

			string [] path = null;

			object objNewBase = (this.toolBarButtonDirty.Pushed ? new DirtyObjectTypeDescriptorAdapter(baseObject) : baseObject);

			// The tree selection is kept only when the new object Equals the stored baseObject; a
			// different object starts with the first node selected.
			bool saveTreeState = object.Equals(this.baseObject, objNewBase);

			if ( saveTreeState )
				path = GetCurrentNodePath();

			
			try
			{
				this.treeViewObjects.BeginUpdate();
				this.InitializeProperties(objNewBase);
			}
			finally
			{
				// Restoring inside finally, before EndUpdate, puts the reselection in the same
				// suspended update.
				if ( saveTreeState )
					SelectClosestNodeFromPath(path);

				this.treeViewObjects.EndUpdate();
				
			}
		}

		private void SaveSettingsToRegistry()
		{
			RegistryKey key = null;
			try
			{
				// CreateSubKey opens or creates the per-user key; the finally block closes it
				// whenever it was obtained.
				key = Registry.CurrentUser.CreateSubKey(REG_KEY);

				if(key != null)
				{
					key.SetValue("SplitPosition",	this.splitterVert.SplitPosition);
					// Written as invariant text, the form GetBoolRegValue reads back.
					key.SetValue("ObjectTree",		this.toolBarButtonObject.Pushed.ToString(CultureInfo.InvariantCulture));
					key.SetValue("ShowToolbar",		this.menuItemShowToolBar.Checked);
					key.SetValue("ShowDescription", this.menuItemShowDescription.Checked);
				}
			}
			finally
			{
				if( key != null )
					key.Close();
			}

		}

		private static bool GetBoolRegValue(RegistryKey key, string name, bool defaultValue)
		{
            // The default is supplied as invariant text, the same form the values are written in,
            // so a missing value converts like a stored one.
            return (bool)Serialization.Utils.ConvertValue(key.GetValue(name, defaultValue.ToString(CultureInfo.InvariantCulture)), typeof(bool), defaultValue);
		}

		private void ApplySettingsFromRegistry()
		{
			RegistryKey key = null;
			try
			{
				// OpenSubKey returns null when nothing has been saved yet, which leaves the
				// designer defaults in place.
				key = Registry.CurrentUser.OpenSubKey(REG_KEY);

				if(key != null)
				{
					// Convert.ToInt32 accepts either the stored value or the current position
					// supplied as the fallback.
					int position = Convert.ToInt32(key.GetValue("SplitPosition", this.splitterVert.SplitPosition));								   
					this.splitterVert.SplitPosition = position;

					bool isTreeVisible	= GetBoolRegValue(key, "ObjectTree", false);
					// Only the hidden case needs action, because the pane starts visible with the
					// Objects button pushed.
					if ( ! isTreeVisible  )
					{
						this.panelObjects.Visible = false;
						this.splitterVert.Visible = false;
						this.toolBarButtonObject.Pushed = false;
						this.toolBarMain.SendToBack();
					}

					bool isToolbarVisible	= GetBoolRegValue(key, "ShowToolbar", true);
					bool isDescrVisible		= GetBoolRegValue(key, "ShowDescription", false);

					// The chained assignment keeps the menu check mark and the grid flag equal.
					this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked = isDescrVisible;
					this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked = isToolbarVisible;
				}
			}
			finally
			{
				if( key != null )
					key.Close();
			}

		}

		/// <summary>
		/// Called before the control gets disposed
		/// </summary>
		protected internal override void SaveState()
		{
			// Persists the splitter position, tree visibility and grid options so the next page
			// instance can read them back.
			SaveSettingsToRegistry();
		}

		private void propertyGridObject_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			// Any grid edit marks the page dirty; ApplyChanges clears it again.
			this.Dirty();
		}

        /// <summary>
        /// Forces a refresh on the properties displayed in the PropertyPageBase.
        /// </summary>
		public void RefreshProperties()
		{
			this.propertyGridObject.SelectedObject = null;
			
			if ( baseObject != null )
			{
				this.InitializeProperties(baseObject);
				// Rebuilding selects the first node, which points the grid at that node; this line
				// then re-points the grid at the root.
				this.propertyGridObject.SelectedObject = baseObject;
			}
			else
				this.treeViewObjects.Nodes.Clear();
		}

        /// <summary>
        /// Returns or sets a boolean value indicating if the toolbar on the property grid is visible
        /// </summary>
        public bool PropertyGridToolbarVisible
        {
            get { return this.propertyGridObject.ToolbarVisible; }
            // The setters also update the menu check marks, so the context menu and the saved
            // settings agree.
            set { this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked = value; }
        }

        /// <summary>
        /// Returns or sets a boolean value indicating if the help on the property grid is visible
        /// </summary>
        public bool PropertyGridHelpVisible
        {
            get { return this.propertyGridObject.HelpVisible; }
            set { this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked = value;; }
        }

		#region CloseButton Class
		/// <summary>
		/// Being non-selectable and showing no focus cues, the button leaves focus where it was
		/// when clicked.
		/// </summary>
		[System.ComponentModel.ToolboxItem( false )]
		private class CloseButton : Button
		{
			public CloseButton()
			{
				this.SetStyle( ControlStyles.Selectable, false );
			}

			protected override bool ShowFocusCues
			{
				get
				{
					return false;
				}
			}
		}
		#endregion // CloseButton Class

		private System.Windows.Forms.ContextMenu	PropertyGridContextMenu;
		private System.Windows.Forms.MenuItem		menuItemReset;
		private System.Windows.Forms.MenuItem		menuItemSeparator;
		private System.Windows.Forms.MenuItem		menuItemShowToolBar;
		private System.Windows.Forms.MenuItem		menuItemShowDescription;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar		toolBarMain;
		private System.Windows.Forms.TreeView		treeViewObjects;
		private System.Windows.Forms.Label			labelObjects;
		private UltraPropPagePropertyGrid propertyGridObject;
		private object							baseObject = null;
		private CloseButton			buttonCloseObjects;
		private System.Windows.Forms.Panel				panelObjects;
		private System.Windows.Forms.Panel			panelObjectsTitle;
		private System.Windows.Forms.Splitter						splitterVert;
		private System.Windows.Forms.ImageList		imageListToolbar;
		private System.Windows.Forms.ToolBarButton	toolBarButtonObject;
		private System.Windows.Forms.ToolBarButton	toolBarButtonRefresh;
		private System.Windows.Forms.ToolBarButton	toolBarButtonDirty;

		private const string REG_KEY = @"Software\Infragistics\Shared\CustomPropertyPage";

		#region DirtyObjectTypeDescriptorAdapter Class

		/// <summary>
		/// Exposes only properties whose ShouldSerializeValue is true on the wrapped component.
		/// Non-primitive property values are wrapped the same way, so the filtering extends down
		/// the tree.
		/// </summary>
		private class DirtyObjectTypeDescriptorAdapter : CustomTypeDescriptorAdapter
		{
			internal DirtyObjectTypeDescriptorAdapter(object component) : base(component) {}

			protected override bool ShouldIncludeProperty(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
			{
				// check for surrogate properties...
				SurrogatePropertySerializerAttribute attr = propertyDescriptor.Attributes[ typeof(SurrogatePropertySerializerAttribute) ] as SurrogatePropertySerializerAttribute;

				// A property carrying this attribute is also shown when the property it names on
				// the same component would serialize, even if its own ShouldSerializeValue is
				// false.
				if ( attr != null)
				{
					PropertyDescriptor descriptor = TypeDescriptor.GetProperties( component )[ attr.PropertyName ];
					if ( descriptor != null && descriptor.ShouldSerializeValue( component ) )
						return true; 
				}

				return propertyDescriptor.ShouldSerializeValue( component );
			}

			protected override object WrapPropertyValue(object value)
			{
				if ( value != null )
				{
					// Primitives and enums stay unwrapped; strings and structs such as Size are
					// wrapped.
					Type t = value.GetType();
                    // enums are not primitives, so they are excluded explicitly
                    if (!t.IsPrimitive && !t.IsEnum)
                        return new DirtyObjectTypeDescriptorAdapter(value);
				}
                return value;
			}
		}
		#endregion // DirtyObjectTypeDescriptorAdapter Class
	}

	#region SurrogatePropertySerializerAttribute Class
	/// <summary>
	/// Placed on a property to name another property of the same object whose serialization state
	/// also counts for it in Modified Only filtering.
	/// </summary>
	[System.AttributeUsage( AttributeTargets.Property, AllowMultiple=false ), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SurrogatePropertySerializerAttribute : System.Attribute
	{
		public SurrogatePropertySerializerAttribute( string serializableProperty )
		{
			// A null name is stored as an empty string, so PropertyName is never null.
			this.serializableProperty = serializableProperty == null ? string.Empty : serializableProperty;
		}

		public string PropertyName
		{
			get
			{
				return this.serializableProperty;
			}
		}

		private string serializableProperty;
	}
	#endregion // SurrogatePropertySerializerAttribute Class
}
