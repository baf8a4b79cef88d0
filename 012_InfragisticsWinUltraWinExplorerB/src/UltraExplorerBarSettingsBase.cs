using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	///  Summary description for UltraExplorerBarSettingsBase.
	/// </summary>
	public abstract class UltraExplorerBarSettingsBase : Infragistics.Shared.SubObjectBase
	{
		/// <summary>
		/// With MaxLines at 0 the value is not persisted. ResetMaxLines returns it to 0.
		/// </summary>
		internal const int defaultMaxLines = 0;

		private object							owner;
		private DefaultableBoolean				allowEdit;
		private EmbeddableEditorBase			embeddableEditor;
		private System.Windows.Forms.Control	editorControl;
        private string							editorControlName;
		private DefaultableBoolean				hotTracking;
		private int								maxLines;
		private DefaultableBoolean				showToolTips;
        private DefaultableBoolean				useMnemonics;
        private ShowInkButton                   showInkButton;
        private System.ComponentModel.Component	editorComponent;
        private string                          editorComponentName;

        /// <summary>
        /// INTERNAL USE ONLY; DO NOT CALL
        /// </summary>
        /// <param name="owner"></param>
        internal UltraExplorerBarSettingsBase(object owner)
		{
			if (!(owner is UltraExplorerBar) && 
				!(owner is UltraExplorerBarGroup))
			{
			}

			this.owner = owner;
		}

        #region Serialization Support

        /// <summary>
		/// Deserializes this <see cref="UltraExplorerBarSettingsBase"/> instance from the specified <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		/// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0).</exception>
		protected UltraExplorerBarSettingsBase(SerializationInfo info, StreamingContext context)
		{
			// Entries with unrecognized names are skipped. Properties missing from the data keep
			// their field defaults.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			
			while (infoEnum.MoveNext())
			{
				SerializationEntry infoEntry = infoEnum.Current;
				switch (infoEntry.Name)
				{
					case "AllowEdit":
						this.allowEdit = (DefaultableBoolean)Utils.DeserializeProperty(infoEntry, typeof(DefaultableBoolean), (DefaultableBoolean)this.allowEdit);
						break;
					
					case "HotTracking":
						this.hotTracking = (DefaultableBoolean)Utils.DeserializeProperty(infoEntry, typeof(DefaultableBoolean), (DefaultableBoolean)this.hotTracking);
						break;

					case "MaxLines":
						this.maxLines = (int)Utils.DeserializeProperty(infoEntry, typeof(int), this.maxLines);
						break;

					case "ShowToolTips":
						this.showToolTips = (DefaultableBoolean)Utils.DeserializeProperty(infoEntry, typeof(DefaultableBoolean), (DefaultableBoolean)this.showToolTips);
						break;

					// Tag is read and written through the base class helpers rather than as a
					// plain property.
					case "Tag":
						this.DeserializeTag(infoEntry);
						break;

					case "UseMnemonics":
						this.useMnemonics = (DefaultableBoolean)Utils.DeserializeProperty(infoEntry, typeof(DefaultableBoolean), (DefaultableBoolean)this.useMnemonics);
						break;

					case "EditorControlName":
						this.editorControlName = (string)Utils.DeserializeProperty(infoEntry, typeof(string), this.editorControlName);
						break;

					case "EditorComponentName":
						this.editorComponentName = (string)Utils.DeserializeProperty(infoEntry, typeof(string), this.editorComponentName);
						break;

                    case "ShowInkButton":
                        this.showInkButton = (ShowInkButton)Utils.DeserializeProperty(infoEntry, typeof(ShowInkButton), this.showInkButton);
                        break;
				}
			}

            // Saved data that names only an editor control is read as the editor component name,
            // and the control name is cleared. GetObjectData then writes it once, under
            // EditorComponentName only. A non-empty EditorComponentName in the data wins and
            // leaves EditorControlName as read.
            if (this.editorComponentName == null || this.editorComponentName.Length == 0)
            {
                this.editorComponentName = this.editorControlName;
                this.editorControlName = null;
            }
		}

		/// <paramref name="context"><see cref="StreamingContext"/></paramref>
		/// <paramref name="info"><see cref="SerializationInfo"/></paramref>
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="ArgumentNullException"></exception>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeAllowEdit())
				Utils.SerializeProperty(info, "AllowEdit", this.allowEdit);

			if (this.ShouldSerializeHotTracking())
				Utils.SerializeProperty(info, "HotTracking", this.hotTracking);

			if (this.ShouldSerializeMaxLines())
				Utils.SerializeProperty(info, "MaxLines", this.maxLines);

			if (this.ShouldSerializeShowToolTips())
				Utils.SerializeProperty(info, "ShowToolTips", this.showToolTips);

            if (this.ShouldSerializeShowInkButton())
                Utils.SerializeProperty(info, "ShowInkButton", this.showInkButton);

            // This tests the editorControl field, not EditorComponent. The else branch keeps a
            // control name that was read but not yet moved or resolved.
            if ( this.ShouldSerializeEditorControl() )
                Utils.SerializeProperty( info, "EditorControlName", this.EditorControl.Name );
            else if ( this.editorControlName != null && this.editorControlName.Length > 0 )
                // Retain any editor control name for objects that still aren't created
                Utils.SerializeProperty( info, "EditorControlName", editorControlName );

            // Reading EditorComponent here can trigger name resolution. The component is saved by
            // name, not by reference: a Control's Name is preferred, then an INamedComponent's
            // Name. Otherwise a still-pending name is written so it survives another round trip.
            Component comp = this.EditorComponent;
            INamedComponent named = comp as INamedComponent;
            Control control = comp as Control;
            if ( control != null )
            {
                Utils.SerializeProperty( info, "EditorComponentName", control.Name );
            }
            else if ( named != null )
            {
                Utils.SerializeProperty( info, "EditorComponentName", named.Name );
            }
            else if (this.editorComponentName != null)
                // Retain any editor component name for objects that still aren't created
                Utils.SerializeProperty( info, "EditorComponentName", editorComponentName );

            this.SerializeTag(info);

            if (this.ShouldSerializeUseMnemonics())
				Utils.SerializeProperty(info, "UseMnemonics", this.useMnemonics);
		}

        #endregion //Serialization Support

        #region Public Properties

        /// <summary>
		/// Returns or sets a value determining whether editing is allowed within an UltraExplorerBar
		/// </summary>
		public DefaultableBoolean AllowEdit
		{
			get {return this.allowEdit;}
			set
			{
                // The check runs before the equality test. Assigning the current value to a
                // read-only owner's settings is still subject to the owner's check.
                this.VerifyCanBeModified();

                if (value != this.allowEdit)
				{
					this.allowEdit = value;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.AllowEdit);
				}
			}
		}

		/// <summary>
		/// Returns a reference to the owning UltraExplorerBar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// The owning bar is found from the owner's type. A group or an item defers to its
				// own ExplorerBar.
				if (this.owner is UltraExplorerBar)
					return this.owner as UltraExplorerBar;

				if (this.owner is UltraExplorerBarGroup)
				{
					UltraExplorerBarGroup group = this.owner as UltraExplorerBarGroup;
					return group.ExplorerBar;
				}

				if (this.owner is UltraExplorerBarItem)
				{
					UltraExplorerBarItem item = this.owner as UltraExplorerBarItem;

					// The group of an item may be null, since an item can live outside
					// a group.
					if (item.Group != null)
						return item.Group.ExplorerBar;
				}

				// Null is returned when the owner is an item that is not in a group, or an object
				// of any other type. Lazy editor resolution and ForceSerialization then do
				// nothing.
				return null;
			}
		}
   
		/// <summary>
		/// Returns or sets the embeddable <see cref="EmbeddableEditorBase"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorBase Editor
		{
			get {return this.embeddableEditor;}
			set
			{
				// Unlike the other setters, this one makes no modification check. The change is
				// detected by reference, not by Equals.
				if (!object.ReferenceEquals(value, this.embeddableEditor))
				{
					this.embeddableEditor = value;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.Editor);
				}
			}
		}

		/// <summary>
		/// [Obsolete] Use EditorComponent instead.
		/// </summary>
		[TypeConverterAttribute(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Obsolete( "This property has been deprecated; use the EditorComponent property instead." )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public System.Windows.Forms.Control EditorControl
		{
			// This is a view onto EditorComponent: it returns null when the component is not a
			// Control, and the setter goes through EditorComponent's validation.
			get { return this.EditorComponent as Control; }
			set
			{
				this.EditorComponent = value;
			}
		}

		/// <summary>
		/// Gets/Sets the flag to override serialization filtering.  CAUTION: Visual Studio 2005 will 
		/// serialize this setting out in the designer when running in inherited form.
		/// </summary>
        [Browsable( false )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[DefaultValue( false )]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ForceSerialization
		{
			get	
			{ 
				// This returns true only at design time, for the bar's shared GroupSettings or
				// ItemSettings, when the bar is inherited and every setting is default. That makes
				// the designer emit something for settings that would otherwise be skipped.
				if ( this.ExplorerBar != null && this.ExplorerBar.IsDesignMode )
				{
					if ( this == this.ExplorerBar.GroupSettings ||
						this == this.ExplorerBar.ItemSettings )
					{
						InheritanceAttribute ih = Utilities.GetInheritanceAttribute( this.ExplorerBar );
						if ( ih != null && ih.InheritanceLevel == InheritanceLevel.Inherited )
                            return ! this.ShouldSerialize();
					}
				}

				return false;
			}
			// The setter is a no-op. It exists only so the designer can write the value back.
			set	
			{
				//do nothing, just needed dummy so that it will serialize. VS 2005 serializes this out any way if set to true
			}
		}

		/// <summary>
		/// Returns or sets a value that determines whether items in the <b>UltraExplorerBar</b> are highlighted when the mouse passes over them.
		/// </summary>
		/// <remarks>
		/// <p class="body">When an item is highlighted with hot tracking, the item is rendered using the colors supplied by the HotTracking appearance attribute of the <see cref="UltraExplorerBarGroup"/> and <see cref="UltraExplorerBarItem"/> objects.</p>
		/// </remarks>
		public DefaultableBoolean HotTracking
		{
			get {return this.hotTracking;}
			set
			{
                this.VerifyCanBeModified();

                if (value != this.hotTracking)
				{
					this.hotTracking = value;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.HotTracking);
				}
			}
		}

		/// <summary>
		/// Returns or sets the maximum number of lines per item. Will only take effect if the <see cref="UltraExplorerBarGroup"/>'s Style property is set to <strong>ButtonsSubItem</strong> or <strong>ButtonsContainer</strong>
		/// </summary>
		public int MaxLines
		{
			get {return this.maxLines;}
			set
			{
                this.VerifyCanBeModified();

                if (value != this.maxLines)
				{
					this.maxLines = value;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.MaxLines);
				}
			}
		}

		/// <summary>
		/// Returns or sets whether to show tooltips.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can specify tooltips for individual <see cref="UltraExplorerBarItem"/> objects. Tooltips are embedded in the Item's <see cref="ToolTipText"/> property. You can use this property to disable tooltips altogether, or to display tooltips but disallow multi-line tooltips.</p>
		/// </remarks>
		public DefaultableBoolean ShowToolTips
		{
			get {return this.showToolTips;}
			set
			{
                this.VerifyCanBeModified();

                if (value != this.showToolTips)
				{
					this.showToolTips = value;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.ShowToolTips);
				}
			}
		}

		/// <summary>
		/// Returns or sets whether to use mnemonics for navigation
		/// </summary>
		public DefaultableBoolean UseMnemonics
		{
			get {return this.useMnemonics;}
			set
			{
                this.VerifyCanBeModified();

                if (value != this.useMnemonics)
				{
					this.useMnemonics = value;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.UseMnemonics);
				}
			}
		}

        /// <summary>
        /// <p class="body">Determines whether the ink button is visible.</p>
        /// <p class="body">If <strong>True</strong>, the ink control is always visible. If <strong>False</strong> the ink control is always hidden.</p>
        /// <p class="body">If <strong>Default</strong>, the ink control visibility is determined by the <see cref="UltraExplorerBarContainerControl.InkControl">UltraExplorerBarContainerControl.InkControl</see> property. </p>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ShowInkButton ShowInkButton
        {
            get
            {
                return this.showInkButton;
            }
            set
            {
                this.VerifyCanBeModified();

                if (value != this.showInkButton)
                {
                    this.showInkButton = value;

                    // Notify the property change
                    this.NotifyPropChange((PropertyIds)PropertyIds.ShowInkButton);
                }
            }
        }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
		/// Indicates whether the instance should be serialized.
		/// </summary>
		/// <returns>Returns true if the instance should be serialized, false otherwise.</returns>
		public virtual bool ShouldSerialize()
		{
			// The instance needs persisting if any single property differs from its default. For
			// example, only MaxLines = 2 is enough.
			return this.ShouldSerializeAllowEdit() ||
				this.ShouldSerializeEditor() ||
				this.ShouldSerializeEditorControl() ||
                this.ShouldSerializeEditorComponent() ||
				this.ShouldSerializeHotTracking() ||
				this.ShouldSerializeMaxLines() ||
				this.ShouldSerializeShowToolTips() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeUseMnemonics() ||
                this.ShouldSerializeShowInkButton();
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeAllowEdit()
		{
			return this.allowEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeEditor()
		{
			return this.embeddableEditor != null;
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeEditorControl()
		{
			return this.editorControl != null;
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeHotTracking()
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeMaxLines()
		{
			return this.maxLines != defaultMaxLines;
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeShowToolTips()
		{
			return this.showToolTips != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns true if there is any non-default data to persist
		/// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeUseMnemonics()
		{
			return this.useMnemonics != DefaultableBoolean.Default;
		}

        /// <summary>
        /// Returns true if there is any non-default data to persist
        /// </summary>
        /// <returns>True if there is data that needs to be serialized</returns>
        public bool ShouldSerializeShowInkButton()
        {
            return this.showInkButton != ShowInkButton.Default;
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
		public virtual void Reset()
		{
			// Each reset goes through the public setter, so each one is subject to the
			// modification check and raises a change notification if the value differed.
			this.ResetAllowEdit();
			this.ResetEditor();
			this.ResetEditorControl();
            this.ResetEditorComponent();
			this.ResetHotTracking();
			this.ResetMaxLines();
			this.ResetShowToolTips();
			this.ResetTag();
			this.ResetUseMnemonics();
		}

		/// <summary>
		/// Resets the AllowEdit property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowEdit()
		{
			this.AllowEdit = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Editor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditor()
		{
			this.Editor = null;
		}

		/// <summary>
		/// Resets the EditorControl property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditorControl()
		{
			this.EditorControl = null;
		}

		/// <summary>
		/// Resets the HotTracking property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTracking()
		{
			this.HotTracking = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the MaxLines property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxLines()
		{
			this.MaxLines = defaultMaxLines;
		}

		/// <summary>
		/// Resets the ShowToolTips property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the UseMnemonics property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = DefaultableBoolean.Default;
		}

        /// <summary>
        /// Resets the ShowInkButton property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInkButton()
        {
            this.ShowInkButton = ShowInkButton.Default;
        }
        #endregion //Public Methods

        #region Private/Internal Methods

		/// <summary>
		/// Initializes the instance based on the specified owner
		/// </summary>
		/// <param name="owner"></param>
		protected internal virtual void Initialize (object owner)
		{
			// Only the owner reference changes; settings values are left as they are.
			this.owner = owner;
		}

        /// <summary>
        /// Initialize this object's properties from the supplied source.
        /// </summary>
		protected internal virtual void InitializeFrom(UltraExplorerBarSettingsBase sourceSettingsBase)
		{
			// Fields are copied directly, with no modification check and no change notifications.
			// Editor references are shared with the source, not cloned.
			this.allowEdit = sourceSettingsBase.allowEdit;
			this.embeddableEditor = sourceSettingsBase.embeddableEditor;
			this.editorControl = sourceSettingsBase.editorControl;
            this.editorComponent = sourceSettingsBase.editorComponent;
            this.editorComponentName = sourceSettingsBase.editorComponentName;
            this.hotTracking = sourceSettingsBase.hotTracking;
			this.maxLines = sourceSettingsBase.maxLines;
			this.showToolTips = sourceSettingsBase.showToolTips;
			this.showInkButton = sourceSettingsBase.showInkButton;
			this.useMnemonics = sourceSettingsBase.useMnemonics;
        }

		/// <summary>
		/// Returns the object that owns this instance
		/// </summary>
		protected internal object Owner { get { return this.owner; } }

		/// <summary>
		/// Checks whether the instance can be modifed, and throws an InvalidOperationException if it cannot be.
		/// </summary>
		protected internal void VerifyCanBeModified()
		{
			// A group owner's check is used and the method returns, so an item check never runs
			// for it. When the bar itself owns the settings, nothing is checked.
			UltraExplorerBarGroup group = this.Owner as UltraExplorerBarGroup;

			if (group != null)
			{
				group.VerifyCanBeModified();
				return;
			}

			UltraExplorerBarItem item = this.Owner as UltraExplorerBarItem;

			if (item != null)
			{
				item.VerifyCanBeModified();
			} 
		}

        #endregion //Private/Internal Methods

        #region EditorComponent
        /// <summary>
        /// Returns or sets a control which can provide embeddable editors
        /// </summary>
        [TypeConverterAttribute(typeof(EmbeddableEditorBase.EmbeddableEditorComponentConverter))]
        public System.ComponentModel.Component EditorComponent
        {
            get
            {
                // Resolve the deserialized control name, if any.
                //
                if (this.editorComponent == null)
                {
                    // A saved name is resolved lazily, on the first read after load. This waits
                    // until the bar is not initializing or being disposed, because the form's
                    // components may not exist yet.
                    if (null != this.editorComponentName && null != this.ExplorerBar &&
                        !this.ExplorerBar.IsInitializing && !this.ExplorerBar.Disposing
						&& !this.ExplorerBar.IsDisposed)
                    {
                        try
                        {
                            // The form walk needs UI permission. The assert is made only where
                            // Utilities.CanAssert allows it.
                            UIPermission perm1 = new UIPermission( UIPermissionWindow.AllWindows );
                            if ( Utilities.CanAssert )
                                perm1.Assert( );

                            System.ComponentModel.Component resolvedComp = Utilities.FindContainedComponentByName((Control)this.ExplorerBar.FindForm(), this.editorComponentName);
                            if ( resolvedComp is Infragistics.Win.IProvidesEmbeddableEditor )
                                this.editorComponent = resolvedComp;

                            // The name is cleared after one lookup, whether or not a match was
                            // found, so the form is searched only once. A component found without
                            // IProvidesEmbeddableEditor is dropped, and EditorComponent stays
                            // null.
                            this.editorComponentName = null;
                        }
                        catch ( System.Security.SecurityException )
                        {
                        }
                    }
                }

                return this.editorComponent;
            }
            set
            {
				this.VerifyCanBeModified();

				// Reassigning the same instance does nothing: there is no notification and no
				// pending name is cleared. The modification check above still runs first.
				if (!object.ReferenceEquals(value, this.editorComponent))
				{
                    string componentName;
                    if ( value is Control )
						componentName = ((Control)value).Name;
                    else if ( value is Infragistics.Win.INamedComponent )
                        componentName = ((Infragistics.Win.INamedComponent)value).Name;
                    else
                        componentName = string.Empty;

					// Validation comes before any field is written, so a rejected value leaves
					// both the component and the pending name unchanged. The name is taken only
					// for the exception text.
					if 
						(
						null != value &&
						!(value is Infragistics.Win.IProvidesEmbeddableEditor)
						)
					{
						throw new ArgumentException( Shared.SR.GetString("LER_Exception_EditorComponent", componentName ));
					}

					// The component is stored only after it has passed the
					// IProvidesEmbeddableEditor test. A null value clears it.
					this.editorComponent = value;

                    // Code that resolves the deserialized control name may get called 
                    // later even after someone specifically set the EditorComponent. Therefore make sure
                    // to null out the deserialized control name in such cases.
                    //
					this.editorComponentName = null;

                    // Notify the property change
					this.NotifyPropChange((PropertyIds)PropertyIds.EditorComponent);
				}
            }
        }
        /// <summary>
        /// Resets the editorComponent property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditorComponent()
        {
            this.EditorComponent = null;
        }

        /// <summary>
		/// Returns true if there is any non-default data to persist
        /// </summary>
		/// <returns>True if there is data that needs to be serialized</returns>
		public bool ShouldSerializeEditorComponent()
        {
            // Only a resolved component counts here. A pending name alone does not make
            // ShouldSerialize true, though GetObjectData still writes it.
            return this.editorComponent != null;
        }

        #endregion //EditorComponent

        #region Tag
		
		/// <summary>
		/// Returns or sets supplemental data, which is unused by the control.
		/// </summary>
		public override object Tag
		{
			get {return base.Tag;}
			set
			{
				// Tag follows the same read-only rule as the other settings. The check runs before
				// the base setter stores the value.
				this.VerifyCanBeModified();
				base.Tag = value;
			}
		}
		#endregion Tag
    }
}
