using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;
using System.Runtime.Remoting;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Display object properties, its behavior is similar to PropertyGrid
	/// The result dialog contains the page that display object properties, and the pages that display
	/// pages defined in UltraPropertyPageAttribute.
	/// </summary>
	[ComVisible(false)]
	public class UltraPropertyPageDialog : System.Windows.Forms.Form
	{
		private Button buttonOk;
		private Button buttonCancel;
        private Button buttonApply;

		// The components container
		private Container components;

		// The object to be displayed
		private object baseObject;

        // Tab control containing the properties pages
		private TabControl tabControlPropPages;
        // Last selected tab index
        private int lastSelectedTabIndex;
        // Registry key for storing form setting
        private const string REG_KEY = @"Software\Infragistics\Shared\CustomPropertyDialog";
		private DesignerTransaction transaction;
		public UltraPropertyPageDialog()
		{
			InitializeComponent();

            buttonApply.Text = SR.GetString("UltraPropertyPageDialogButtonApply");
            buttonOk.Text = SR.GetString("UltraPropertyPageDialogButtonOk");
            buttonCancel.Text = SR.GetString("UltraPropertyPageDialogButtonCancel");

            StartPosition = FormStartPosition.CenterParent;

            // Position the buttons on the form based on their size
            Size buttonSize = (Size)SR.GetObject("CustomPropertiesDialogButtonSize");
            
            // Capture the Apply button's bottom-right corner before resizing, so the row of
            // buttons stays right-aligned to where the designer placed it.
            Point buttonLocation = new Point(buttonApply.Right, buttonApply.Bottom);

            // All three buttons share the localized size, so each offset below steps back by
            // exactly one button width.
            buttonOk.Size = buttonCancel.Size = buttonApply.Size = buttonSize;

			// With the designer layout and an 88x24 size, the corner is (568, 387) and Apply lands
			// at (480, 363).
			buttonLocation.Offset(-buttonSize.Width, -buttonSize.Height);
			buttonApply.Location = buttonLocation;

			// Cancel sits one width to the left of Apply, at (392, 363) in the example above.
			buttonLocation.Offset(-buttonSize.Width, 0);
			buttonCancel.Location = buttonLocation;
			
			// OK sits one more width to the left, at (304, 363), giving the order OK, Cancel,
			// Apply.
			buttonLocation.Offset(-buttonSize.Width, 0);
			buttonOk.Location = buttonLocation;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="obj">Object to be displayed in properties page</param>
		public UltraPropertyPageDialog(object obj) : this ()
		{
			// The parameterless constructor runs first, so the buttons are laid out before any
			// tabs are added.
			InitializeDialog(obj);
		}



		/// <summary>
		/// Initializes the dialog
		/// </summary>
		/// <param name="obj">Object whose properties is to be displayed</param>
		public void InitializeDialog(object obj)
		{
			// A null object leaves nothing to inspect and no type to read page attributes from.
			if (obj == null)
			{
				throw new ArgumentNullException();
			}

			Type objType = obj.GetType();
			baseObject = obj;

			// The transaction is opened before any page is created, so that edits made by the
			// pages fall inside it.
			this.InitializeTransaction();

			this.Text = SR.GetString("UltraPropertyPageDialogTitle", objType.Name);

			// Add New Tab
            AddTab(SR.GetString("UltraPropertyPageCustomPropertyTabCaption"),new UltraObjectPropertiesPage());
			
			// Get pages attribute
			object[] pageAttribute = objType.GetCustomAttributes(typeof(UltraPropertyPageAttribute), true);

			// Without page attributes, the dialog shows only the general properties tab.
			if (pageAttribute.Length == 0)
			{
				return;
			}

			// Any attribute whose page cannot be created is skipped, so one bad entry does not
			// stop the other pages from loading.
			foreach (UltraPropertyPageAttribute propAttr in pageAttribute)
			{
				// Get the page control type
				Type ctrlType = propAttr.UltraPropertyControlType;
				
				Control ctrl = null;

				try
				{
					// Only attributes built from a type-name string reach this branch, because the
					// Type constructor rejects a null type.
					if (ctrlType == null)
					{
						string asmTypeName = propAttr.PropertyPageTypeName;
						// The name is expected in "TypeName, AssemblyName" form. If there is no
						// comma, IndexOf returns -1 and Substring throws, and the outer catch
						// skips the attribute.
						int indexComma = asmTypeName.IndexOf(",");

						if (indexComma == 0)
						{
							continue;
						}

						string type = asmTypeName.Substring(0, indexComma);
						// Everything after the first comma is treated as the assembly name. For
						// example, "A.B, Asm" gives the type "A.B" and the assembly "Asm".
						string assembly = asmTypeName.Substring(indexComma+1);
						assembly = assembly.Trim();
						
						ObjectHandle handle = null;
						try
						{
							// If the demand fails, the catch below leaves the handle null, and the
							// page is skipped rather than created.
							SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
							sp.Demand();

							// create instance of the page
							handle = Activator.CreateInstance(assembly, type);
						}
						catch{}
						
						if (handle == null)
						{
							continue;
						}

						// A created object that is not a Control becomes null, and AddTab ignores
						// it.
						ctrl = handle.Unwrap() as Control;
					}
					else
					{
						ctrl = Activator.CreateInstance(propAttr.UltraPropertyControlType) as Control;
					}
				}
				catch
				{
					continue;
				}

				AddTab(propAttr.TabCaption, ctrl);
			}
		}



		/// <summary>
		/// Only a sited Component that has a designer host gets a transaction. For any other
		/// object, the transaction stays null, and Apply and Cancel do no transaction work.
		/// </summary>
		private void InitializeTransaction()
		{
			try
			{
				if (!(baseObject is System.ComponentModel.Component))
				{
					return;
				}

				System.ComponentModel.Component basecomp = (System.ComponentModel.Component)baseObject;

				System.IServiceProvider sp = basecomp.Site;

				if (sp == null)
				{
					return;
				}

				// The host is fetched from the component's own site, so the transaction belongs to
				// the designer that owns the component.
				IDesignerHost host = sp.GetService(typeof(IDesignerHost)) as IDesignerHost;

				if (host != null)
				{
					// Create a transaction and notify changes
					this.transaction = host.CreateTransaction(SR.GetString("TransactionDescription_CustomPropertyPages"));
					IComponentChangeService ccService = sp.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

					if (ccService != null)
					{
						// Notify that the componenet is changing
						ccService.OnComponentChanging(baseObject, null);
						ccService.OnComponentChanged(baseObject, null, null, null);
					}
				}
			}
			catch(Exception){}
		}

		private void AddTab(string caption, Control ctrl)
		{
			// Only UltraPropertyPageBase pages are accepted, because Apply, Cancel and SaveState
			// all reach the page through the tab's Tag.
			if (ctrl == null || !(ctrl is UltraPropertyPageBase))
			{
				return;
			}

			// create new tabpage with specified caption
			TabPage tab = new TabPage(caption);
			UltraPropertyPageBase pageCtrl = (UltraPropertyPageBase)ctrl;

			// attach the events
			pageCtrl.DirtyStateChanged += this.OnDirtyStateChanged;
			
			pageCtrl.InitializeControl(baseObject);

            tab.Controls.Add(ctrl);
			ctrl.Dock = DockStyle.Fill;
			// The page is stored in Tag. The tab-switch, apply, cancel and save logic all find the
			// page through this field.
			tab.Tag = ctrl;
			
			this.tabControlPropPages.TabPages.Add(tab);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlPropPages = new System.Windows.Forms.TabControl();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabControlPropPages
			// 
			this.tabControlPropPages.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tabControlPropPages.ItemSize = new System.Drawing.Size(0, 18);
			this.tabControlPropPages.Location = new System.Drawing.Point(0, 0);
			this.tabControlPropPages.Name = "tabControlPropPages";
			this.tabControlPropPages.SelectedIndex = 0;
			this.tabControlPropPages.Size = new System.Drawing.Size(584, 359);
			this.tabControlPropPages.TabIndex = 0;
			this.tabControlPropPages.SelectedIndexChanged += new System.EventHandler(this.tabControlPropPages_SelectedIndexChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOk.Location = new System.Drawing.Point(304, 363);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(88, 24);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(392, 363);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonApply.Enabled = false;
			this.buttonApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonApply.Location = new System.Drawing.Point(480, 363);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(88, 24);
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// UltraPropertyPageDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 392);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.tabControlPropPages);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UltraPropertyPageDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Custom Property Pages";
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Apply commits the current transaction and then opens a new one, so each Apply becomes
		/// its own undo step.
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Only the selected tab is applied here. Other tabs are applied when the user leaves
			// them.
			this.ApplyChanges();

			// Create another transaction to represent future changes
			InitializeTransaction();
            
			buttonApply.Enabled = false;
            // Apply is now disabled and cannot hold focus, so focus moves to the next control.
            this.SelectNextControl(buttonApply, true, true, true, true);
		}

		/// <summary>
		/// Nothing happens when no tab is selected or the selected tab holds no page.
		/// </summary>
		private void ApplyChanges()
		{
		    if (baseObject == null || tabControlPropPages.SelectedIndex == -1 || !(tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase))
			{
				return;
			}

			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The form is disabled while the page writes its changes, which blocks a second
				// click. The finally block always re-enables it.
				this.Enabled = false;

				UltraPropertyPageBase page = tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;

				// The page is applied only if it is dirty, but the transaction is committed either
				// way.
				if (page.IsDirty)
				{
					page.ApplyChanges();
				}

				if (transaction != null)
				{
					transaction.Commit();
				}
			}
			finally
			{
				this.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{    
			ApplyChanges();

			this.Close();
		}

		/// <summary>
		/// Only the selected page is asked to cancel. Pages that were applied on a tab switch stay
		/// applied until the transaction itself is cancelled.
		/// </summary>
		private void CancelChanges()
		{
			if (baseObject == null  || tabControlPropPages.SelectedIndex == -1 || !(tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase))
			{
				return;
			}

			IUltraPropertyPageDialogComponent pageDialogComponent = baseObject as IUltraPropertyPageDialogComponent;

			try
			{
				this.Cursor = Cursors.WaitCursor;
				this.Enabled = false;

                UltraPropertyPageBase page = tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;

				if (page.IsDirty)
				{
					page.CancelChanges();
				}

				if (transaction != null)
				{
					// The component is told before and after the transaction is cancelled. The
					// after-call is in finally, so it runs even when cancelling throws.
					if (pageDialogComponent != null)
						pageDialogComponent.BeforeCancelTransaction();

					transaction.Cancel();
				}
			}
			catch
			{
			}
			finally
			{
				this.Enabled = true;
				this.Cursor = Cursors.Default;

				if(pageDialogComponent != null)
					pageDialogComponent.AfterCancelTransaction();
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.CancelChanges();

			this.Close();
		}

		private void OnDirtyStateChanged (object sender, System.EventArgs e)
		{
			UltraPropertyPageBase ctrl = sender as UltraPropertyPageBase;
			
			if (ctrl == null)
			{
				return;
			}

			// Apply follows the dirty state of whichever page raised the event, not all pages.
			this.buttonApply.Enabled = ctrl.IsDirty;
		}

		private void tabControlPropPages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (baseObject == null || tabControlPropPages.SelectedIndex == -1 || !(tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase))
			{
				return;
			}

			// Leaving a tab applies its pending changes before the next tab loads, so the new tab
			// shows the applied values.
			if (lastSelectedTabIndex != -1)
			{
                UltraPropertyPageBase page = tabControlPropPages.TabPages[lastSelectedTabIndex].Tag as UltraPropertyPageBase;
				if (page.IsDirty)
				{
					page.ApplyChanges();
				}
			}

			UltraPropertyPageBase pageSel = tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;

			// The newly selected page is loaded again from the object, so it picks up changes
			// applied by other tabs.
			pageSel.InitializeControl(baseObject);

			// Save last tab index
			lastSelectedTabIndex = tabControlPropPages.SelectedIndex;
		}

        #region Registry operations
		private void SaveSettingsToRegistry()
		{
			RegistryKey key = null;

			try 
			{
			    key = Registry.CurrentUser.CreateSubKey(REG_KEY);
			
				if (key != null)
				{
					// The location and client size are stored per user under HKCU.
					// ApplySettingsFromRegistry reads the same value names.
					key.SetValue("DialogX", this.Location.X);
					key.SetValue("DialogY", this.Location.Y);
				 
					key.SetValue("DialogWidth", this.ClientSize.Width);
					key.SetValue("DialogHeight", this.ClientSize.Height);
				}
			}
			finally
			{
				if  (key != null)
				{
					key.Close();
				}
			}
		}

		private void ApplySettingsFromRegistry()
		{
			RegistryKey key = null;

			try 
			{
				// The key is opened read-only. If it is missing, the designer's default position
				// and size are kept.
				key = Registry.CurrentUser.OpenSubKey(REG_KEY);
			
				if (key != null)
				{
                    // calculate desierd location
                    int clientX = Convert.ToInt32(key.GetValue("DialogX", this.Left));
                    // A missing value falls back to the current position, which leaves the
                    // location unchanged.
                    int clientY = Convert.ToInt32(key.GetValue("DialogY", this.Top));

                    Point desiredLocation = new Point(clientX, clientY);

                    //get the screen in which this location will appear
                    Screen screen = Screen.FromPoint(desiredLocation);

                    // wee should check that the desierd location is visible.
                    if (screen.Bounds.Contains(desiredLocation))
                    {
                        // A saved position is applied only when it falls inside a screen, so a
                        // monitor that is no longer attached cannot place the dialog off-screen.
                        this.Location = desiredLocation;
                    }
					// These defaults, 584x392, match the client size set in InitializeComponent.
					int width = Convert.ToInt32(key.GetValue("DialogWidth", 584));
					int height = Convert.ToInt32(key.GetValue("DialogHeight", 392));

					this.ClientSize = new Size(width, height);
				}
			}
			finally
			{
				if  (key != null)
				{
					key.Close();
				}
			}
		}

        /// <summary>
        /// Saves the state of the UI before closing
        /// </summary>
        private void SaveState()
        {
            // save the location of the dialog
            this.SaveSettingsToRegistry();

            // save the state of each property page
            foreach ( TabPage tab in tabControlPropPages.TabPages )
            {
                // Tabs without a page are skipped.
                UltraPropertyPageBase page = tab.Tag as UltraPropertyPageBase;

                if ( page != null )
                    page.SaveState();
            }
        }
        #endregion //Registry operations

        /// <summary>
        /// Called before the dialog is closed. The event is cancelable.
        /// </summary>
        /// <param name="e">A <see cref="CancelEventArgs"/> containing the data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base handlers run first, so a handler that cancels the close prevents both
            // saving and cancelling the transaction.
            base.OnClosing(e);

            //
            // save the UI's state if the event is not cancelled
            //
            if (!e.Cancel)
            {
                this.SaveState();

				if (this.transaction != null)
				{
					// Closing cancels whatever transaction is still open. Changes already
					// committed by Apply or OK are kept.
					this.transaction.Cancel();
				}
            }
        }

		/// <summary>
		/// Called when the form is loaded.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contained the data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// The settings are applied on load rather than in the constructor, so they override
			// the CenterParent start position.
			this.ApplySettingsFromRegistry();
		}
	}


	/// <summary>
	/// The base class for properties pages user controls, the derived class must override it and 
	/// implement its specific functionality.
	/// </summary>
	[ComVisible(false), ToolboxItem(false)] // no need to be in toolbox
	public abstract class UltraPropertyPageBase : System.Windows.Forms.UserControl
	{
		// Dirty state of the control
		private bool isDirty;
		
		/// <summary>
		/// Must be overriden by the derived class to initialize its self
		/// </summary>
		/// <param name="baseObject">The object whose properties is to be displayed</param>
		public abstract void InitializeControl(object baseObject);

		/// <summary>
		/// Must be overriden by the derived class to respond to the commiting changes
		/// by the user. This method is called automatically when the IsDirty property
		/// of the control is true. 
		/// </summary>
		public abstract void ApplyChanges();


		/// <summary>
		/// gets the dirty state of the control.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
		}

        /// <summary>
        /// Occurs when the IsDirty property changes.
        /// </summary>
        public event EventHandler DirtyStateChanged;

        /// <summary>
        /// Occurs whenever Dirty() is invoked - even if the dirty state doesn't change.
        /// </summary>
        public event EventHandler StateDirtied;

		/// <summary>
		/// Sets the dirty state of the control.
		/// </summary>
		protected void Dirty()
		{
            // StateDirtied is raised on every call, while DirtyStateChanged is raised only on the
            // clean-to-dirty change.
            if (StateDirtied != null)
                this.StateDirtied( this, EventArgs.Empty );

			if (isDirty == true)
			{
				return;
			}

			this.isDirty = true;
			this.OnDirtyStateChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the dirty state changes 
		/// </summary>
		protected virtual void OnDirtyStateChanged(System.EventArgs e)
		{
			if (this.DirtyStateChanged != null)
			{
				this.DirtyStateChanged(this, e);
			}
		}

		/// <summary>
		/// This resets the page to clean and raises DirtyStateChanged only if the page was dirty.
		/// </summary>
		protected void Clean()
		{
			// IF the state is not dirty, do nothing
			if (isDirty == false)
			{
				return; 
			}
			
			this.isDirty = false;
			this.OnDirtyStateChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Called when a the Cancel button is clicked. A derived class may override this method to cancel its changes
		/// </summary>
		public virtual void CancelChanges()
		{
		}

        /// <summary>
        /// Called when the UI is closed to save the current state (e.g. last visible tab)
        /// </summary>
        protected internal virtual void SaveState() {}
	}

	/// <summary>
	/// UltraPropertyPageAttribute that specifies that a class has its own UltraPropertyPageBase defined
	/// This ensures that the class will have its unique UltraPropertyPageBase.
	/// This attribute may be applied multiple times that specifies that a class has multiple pages 
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true), ComVisible(false)]
	public class UltraPropertyPageAttribute : Attribute
	{
		private string tabCaption;
		private Type ultraPropControlType;
		private string propControlTypeName;

		public UltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
		{
			// A type must be a strict subclass of UltraPropertyPageBase. The base type itself is
			// rejected.
			if (ultraPropControlType == null)
			{
				throw new ArgumentNullException();
			}
			
			if (! ultraPropControlType.IsSubclassOf(typeof(UltraPropertyPageBase)))
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_20"));
			}
			
			// A null caption becomes empty here. The string-based constructor keeps a null caption
			// as it is.
			this.tabCaption = tabCaption == null ? String.Empty : tabCaption;
			this.ultraPropControlType = ultraPropControlType;
		}

        /// <summary>
        /// The type is resolved only when the dialog opens, and it must be given in "TypeName,
        /// AssemblyName" form.
        /// </summary>
        public UltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
        {
            this.propControlTypeName = ultraPropControlType;
            this.tabCaption = tabCaption;
        }

		/// <summary>
		/// gets the type of the UltraPropertyPageBase supported by this attribute.
		/// </summary>
		public Type UltraPropertyControlType
		{
			get 
			{ 
				return this.ultraPropControlType; 
			}
		}

            
		/// <summary>
		/// gets the caption of the Tab that presents the page.
		/// </summary>	
		public virtual string TabCaption
		{
			get
			{
				return this.tabCaption;
			}
		}
        internal string PropertyPageTypeName
        {
            get
            {
                // The full name of a Type carries no assembly part, so the dialog reads it only in
                // the string-based case, where the Type is null.
                if ( this.ultraPropControlType != null )
                    return this.ultraPropControlType.FullName;
                else
                    return this.propControlTypeName;
            }
        }
	}


    /// <summary>
    /// Represents a property grid for <see cref="UltraPropertyPageBase"/> that uses Reset context menu
    /// </summary>
	[ComVisible(false), ToolboxItem(false)] // no need to be in toolbox
	public class UltraPropPagePropertyGrid : System.Windows.Forms.PropertyGrid, IServiceProvider
	{
        private ContextMenu propertyGridContextMenu;
        private MenuItem menuItemReset;
        private System.ComponentModel.IComponent component;

        /// <summary>
        /// Constructor
        /// </summary>
		public UltraPropPagePropertyGrid()
		{
			this.InitializeContextMenu();
			
			this.DrawFlatToolbar = true;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="component">An <see cref="IComponent"/></param>
		public UltraPropPagePropertyGrid(System.ComponentModel.IComponent component):this()
		{
            this.component = component;
		}

        /// <summary>
        /// Initializes the property grid with a spedified <see cref="IComponent"/>
        /// </summary>
        /// <param name="component"></param>
        public void Initialize (System.ComponentModel.IComponent component)
        {
            this.component = component;
        }

        /// <summary>
        /// Initialize the context menu
        /// </summary>
        private void InitializeContextMenu()
        {
            this.menuItemReset = new MenuItem();
            this.menuItemReset.Enabled = false;
            this.menuItemReset.Index = 0;
            this.menuItemReset.Text = SR.GetString("CustomPropertiesPageMenuReset");
            this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);

            this.propertyGridContextMenu = new ContextMenu();
            this.propertyGridContextMenu.MenuItems.AddRange(new MenuItem[] { this.menuItemReset });
            this.propertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propertyGridContextMenu.Popup += new System.EventHandler(this.PropertyGridContextMenu_Popup);

            this.ContextMenu = this.propertyGridContextMenu;
        }

        /// <summary>
        /// Gets Service for a given type
        /// </summary>
        /// <param name="serviceType">Service type</param>
        /// <returns>An instance of the service if it is found, otherwise returns null</returns>
        protected override object GetService(Type serviceType)
        {
            // The component's site is asked first, so designer services such as the events tab's
            // binding service come from the host. The grid's own services are the fallback.
            if ( this.component != null && this.component.Site != null )
            {
                object foundService = this.component.Site.GetService(serviceType);

                if ( foundService != null )
                    return foundService;
            }

            return base.GetService (serviceType);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return this.GetService (serviceType);
        }

        /// <summary>
        /// Gets a value indicating whether the user can reset
        /// the selected object's properties.
        /// </summary>
        private bool CanResetSelectedItems
        {
            get
            {
                // The Reset item is enabled only if the selected property can be reset on every
                // selected object.
                if ( this.SelectedObjects == null || this.SelectedObjects.Length == 0 || this.SelectedGridItem == null )
                    return false;

                foreach ( object selectedObj in this.SelectedObjects )
                {
                    try
                    {
                        GridItem item = this.SelectedGridItem;

                        // if the selected item is a property with sub-items, get the value from the parent object.
                        if ( item.Parent != null )
                        {
                            if ( item.PropertyDescriptor.CanResetValue(item.Parent.Value) == false )
                                return false;
                        }
                        else if ( item.PropertyDescriptor.CanResetValue(selectedObj) == false )
                                return false;
                    }
                    catch ( System.InvalidCastException )
                    {
                        return false;
                    }
                    catch ( Exception )
                    {
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Enable or disable the context menu on popup
        /// </summary>
        private void PropertyGridContextMenu_Popup(object sender, System.EventArgs e)
        {
            this.menuItemReset.Enabled = this.CanResetSelectedItems;
        }

        /// <summary>
        /// Resets the selected items
        /// </summary>
        private void menuItemReset_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.ResetSelectedPropertyWithEvents();
            }
            catch ( Exception ex )
            {
                string message = ex.Message;
                // The innermost exception's message is shown, since outer ones often only wrap it.
                for ( Exception temp = ex; temp.InnerException != null; temp = temp.InnerException )
                    message = temp.InnerException.Message;

                MessageBox.Show(this.FindForm(), message, SR.GetString("PropertySetErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ( this.propertyGridContextMenu != null )
            {
                this.propertyGridContextMenu.Dispose();
                this.propertyGridContextMenu = null;
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Resets the selected properties and fires change events
        /// </summary>
        internal void ResetSelectedPropertyWithEvents()
        {
                // The old value is read before the reset, so the change event carries the previous
                // value.
                object oldValue = this.SelectedGridItem.Value;

                this.ResetSelectedProperty();

                // fire the events
                PropertyValueChangedEventArgs se = new PropertyValueChangedEventArgs(this.SelectedGridItem, oldValue);
                // ResetSelectedProperty is followed by an explicit change event, so listeners are
                // notified of the reset.
                this.OnPropertyValueChanged(se);
        }
	}

	/// <summary>
    /// A property grid for <see cref="UltraPropertyPageBase"/> which may or may not display the Events tab
	/// </summary>
    public class UltraPropPagePropertyGridWithEventsTab : Infragistics.Shared.UltraPropPagePropertyGrid
	{
		private bool showEventsTab = true;
        
        /// <summary>
        /// Constructor
        /// </summary>
		public UltraPropPagePropertyGridWithEventsTab() : base()
		{
			this.DrawFlatToolbar = true;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="component">An <see cref="Component"/></param>
		public UltraPropPagePropertyGridWithEventsTab(System.ComponentModel.Component component) : base(component)
		{
		}

        /// <summary>
        /// Determines whether the Events tab will be visible or not
        /// </summary>
		public bool ShowEventsTab
		{
			get
			{
				return this.showEventsTab;
			}
			set
			{
				this.showEventsTab = value;
			}
		}

		protected override System.Windows.Forms.Design.PropertyTab CreatePropertyTab (Type tabType)
		{
			if (tabType == typeof(System.Windows.Forms.Design.EventsTab))
			{
				// The events tab is built with this grid as its service provider, which routes
				// lookups to the component's site.
				return new System.Windows.Forms.Design.EventsTab(this);
			}

            return base.CreatePropertyTab (tabType);
        }

		protected override void OnSelectedObjectsChanged (System.EventArgs e)
		{
			base.OnSelectedObjectsChanged(e);

			// hide events tab
			try
			{
				// This can fail , or do nothing
				this.PropertyTabs.RemoveTabType(typeof(System.Windows.Forms.Design.EventsTab));
			}
			catch(Exception)
			{
			}
			
			this.ShowEventsButton(false);
			
            // show events tab only if the flag is on
			if (this.ShowEventsTab)
			{
				this.PropertyTabs.AddTabType(typeof(System.Windows.Forms.Design.EventsTab));

				this.ShowEventsButton(true);
			}
		}
	}
}
