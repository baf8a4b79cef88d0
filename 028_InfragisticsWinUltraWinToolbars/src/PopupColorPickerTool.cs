using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Globalization;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupColorPickerTool Class

	/// <summary>
	/// A tool that allows a user to select one color. 
	/// </summary>
    /// <remarks>
	/// <p class="body">The <b>PopupColorPickerTool</b> displays a color picker interface in a popup window and allows a user to select a custom color.</p>
    /// </remarks>
    [TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.PopupColorPickerTool.PopupColorPickerToolConverter))]
    [Serializable]
    public class PopupColorPickerTool : PopupControlContainerToolBase, ISerializable
    {
        #region PopupColorPickerToolConverter TypeConverter
		/// <summary>
		/// A PopupColorPickerTool Type Converter.
		/// </summary>
		public class PopupColorPickerToolConverter : ExpandableObjectConverter 
		{		
			/// <summary>
			/// OVerride of CanConvertTo
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// An InstanceDescriptor is what the designer code generator asks for, so the tool
				// can be emitted as a constructor call taking only its key.
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

            /// <summary>
            /// Overridden. Called when a value needs to be converted to another type, for example to display it in the Properties window or to generate code.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to. </param>
            /// <returns>An Object that represents the converted value. </returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// Only the key is passed; the other properties are written separately by the
					// designer through their ShouldSerialize methods, so the descriptor is marked
					// incomplete.
					ConstructorInfo ci = typeof(PopupColorPickerTool).GetConstructor(new Type[] {typeof(string)});
					PopupColorPickerTool pdpt = (PopupColorPickerTool)value;
					return new InstanceDescriptor(ci, new object[] {pdpt.Key}, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
        #endregion // PopupColorPickerToolConverter TypeConverter
        #region PopupColorPickerToolExtraSharedProps Class

		/// <summary>
		/// Holds the color settings shared by every instance of one tool. The owning tool is the
		/// root tool, so change checks and notifications always run against the root, whichever
		/// instance made the change.
		/// </summary>
		private class PopupColorPickerToolExtraSharedProps : SubObjectBase
		{
			private PopupColorPickerTool owningTool;
            internal bool showTransparentColor;
			internal Color selectedColor = Color.Empty;
			/// <summary>
			/// The defaults here must match the Reset and ShouldSerialize methods: Magenta, Empty,
			/// false and true.
			/// </summary>
			internal Color replaceableColor = Color.Magenta;
			internal bool showAutomaticColor = true;

			internal PopupColorPickerToolExtraSharedProps(PopupColorPickerTool owningTool)
			{
				this.owningTool = owningTool;
			}

			internal Color ReplaceableColor
			{
				get
				{
					return this.replaceableColor;
				}
				set
				{
					// Assigning an equal value does nothing, so there is no modification check and
					// no notification for it.
					if (this.replaceableColor != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.replaceableColor = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ReplaceableColor);
					}
				}
			}

			internal Color SelectedColor
			{
				get
				{
					return this.selectedColor;
				}
				set
				{
					if (this.selectedColor != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.selectedColor = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.SelectedColor);
					}
				}
			}

			internal bool ShowTransparentColor
			{
				get
				{
					return this.showTransparentColor;
				}
				set
				{
					if (value != this.showTransparentColor)
					{
						this.owningTool.VerifyCanBeModified();

						this.showTransparentColor = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.ShowTransparentColor);						
					}
				}
			}

			internal bool ShowAutomaticColor
			{
				get
				{
					return this.showAutomaticColor;
				}
				set
				{
					if (value != this.showAutomaticColor)
					{
						this.owningTool.VerifyCanBeModified();

						this.showAutomaticColor = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.ShowAutomaticColor);						
					}
				}
			}
		}
        #endregion // PopupColorPickerToolExtraSharedProps Class

        #region Nested Data

		private CustomColorBox colorControl;
        private PopupColorPickerToolExtraSharedProps serializedProps;
        /// <summary>
        /// Custom colors set to the CustomColors property of the color control.
        /// </summary>
        private CustomColor[] customColors;

        #endregion //Nested Data

        #region Constructors
        /// <summary>
		/// Initializes a new <b>PopupColorPickerTool</b>.
		/// </summary>
		/// <param name="key">The value to use for the <see cref="ToolBase.Key"/>.</param>
        public PopupColorPickerTool(string key) : base(key)
        {
        }
        #endregion //Constructors

        #region ISerializable Implementation

        /// <summary>
        /// Initializes a new instance of the class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected PopupColorPickerTool(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            // Entries are read by name and any unknown name is skipped. A missing entry keeps its
            // default, because each one falls back to the current field value.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while ( enumerator.MoveNext() )
            {
                SerializationEntry entry = enumerator.Current;

                switch ( entry.Name )
                {
					case "ReplaceableColor":
						// Values go into the temporary SerializedProps because the shared props
						// are not reachable until the tool is initialized. Initialize copies them
						// across later.
						this.SerializedProps.replaceableColor     = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.SerializedProps.replaceableColor );
						break;
					case "SelectedColor":
						this.SerializedProps.selectedColor     = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.SerializedProps.selectedColor );
						break;
					case "ShowTransparentColor":
						this.SerializedProps.showTransparentColor     = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.SerializedProps.showTransparentColor );
						break;
					case "ShowAutomaticColor":
						this.SerializedProps.showAutomaticColor     = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.SerializedProps.showAutomaticColor );
						break;
                }
            }            
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion //ISerializable Implementation

        #region Properties

            #region Public

                #region ReplaceableColor

        /// <summary>
        /// Indicates the color to match and replace when the color image is drawn.
        /// </summary>
		/// <remarks>
        /// <p class="body">When the <see cref="ToolBase.DefaultImage">image</see> is drawn, the <b>ReplaceableColor</b> is matched by color and replaced with the <see cref="SelectedColor"/>. The default <b>ReplaceableColor</b> is Color.Magenta, if the <b>ReplaceableColor</b> is not found, no drawing is performed but the <b>SelectedColor</b> can still be viewed as the background color of the tool.</p>
        /// </remarks>
        /// <seealso cref="SelectedColor"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupColorPickerTool_P_ReplaceableColor")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public Color ReplaceableColor
        {
            get
            {
                return this.ExtraSharedProps.ReplaceableColor;
            }
            set
            {
                this.ExtraSharedProps.ReplaceableColor = value;
            }
        }

        /// <summary>
        /// Returns true if ReplaceableColor should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeReplaceableColor()
        {
            // Only the root tool writes shared settings, so instances do not store copies of them.
            // Magenta is the default and is not written.
            return this.IsRootTool && this.ReplaceableColor != Color.Magenta;
        }

        /// <summary>
        /// Resets the ReplaceableColor to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetReplaceableColor()
        {
            this.ReplaceableColor = Color.Magenta;
        }
            #endregion // ReplaceableColor

                #region SelectedColor

        /// <summary>
        /// Indicates the color selected by the user. May be Color.Empty.
        /// </summary>
        /// <seealso cref="ReplaceableColor"/>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_PopupColorPickerTool_P_SelectedColor")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public Color SelectedColor
        {
            get
            {
                return this.ExtraSharedProps.SelectedColor;
            }
            set
            {
                // The equality check stops a re-entrant set, such as one coming from the color
                // control's change event, from raising ToolValueChanged a second time.
                if (this.ExtraSharedProps.SelectedColor != value)
                {
					this.ExtraSharedProps.SelectedColor = value;

					UltraToolbarsManager manager = this.ToolbarsManager;

                    // While the manager is still initializing, for example during deserialization,
                    // no instances are synchronized and no event is raised.
                    if ( null != manager && manager.Initialized )
                    {
                        foreach (PopupColorPickerTool referencedTool in this.SharedProps.ToolInstances)
                        {
                            // The root tool is skipped here; only non-root instances refresh their
                            // own color controls.
                            if (referencedTool.IsRootTool == false)
                                referencedTool.SynchronizeColorChange();
                        }

                        manager.FireEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( this ) );
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if SelectedColor should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSelectedColor( )
		{
			// Color.Empty is the default and means no color has been chosen, so it is not written.
			return this.IsRootTool && this.SelectedColor != Color.Empty;
		}

        /// <summary>
        /// Resets the SelectedColor to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSelectedColor()
        {
            this.SelectedColor = Color.Empty;
        }
                #endregion // SelectedColor

                #region ShowTransparentColor

        /// <summary>
        /// Returns or sets a boolean value indicating whether to show transparent color.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupColorPickerTool_P_ShowTransparentColor")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public bool ShowTransparentColor
        {
            get
            {
                return this.ExtraSharedProps.ShowTransparentColor;
            }
            set
            {
                this.ExtraSharedProps.ShowTransparentColor = value;
            }
        }

        /// <summary>
        /// Returns true if ShowTransparentColor should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeShowTransparentColor()
        {
            return this.IsRootTool && this.ShowTransparentColor;
        }

        /// <summary>
        /// Resets the ShowTransparentColor to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowTransparentColor()
        {
            this.ShowTransparentColor = false;
        }
                #endregion // ShowTransparentColor

                #region ShowAutomaticColor

        /// <summary>
        /// Returns or sets a boolean value indicating whether to show automatic color button.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupColorPickerTool_P_ShowAutomaticColor")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public bool ShowAutomaticColor
        {
            get
            {
                return this.ExtraSharedProps.ShowAutomaticColor;
            }
            set
            {
                this.ExtraSharedProps.ShowAutomaticColor = value;
            }
        }

        /// <summary>
        /// Returns true if ShowAutomaticColor should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeShowAutomaticColor()
        {
            // The default is true, so only a false value is written.
            return this.IsRootTool && !this.ShowAutomaticColor;
        }

        /// <summary>
        /// Resets the ShowAutomaticColor to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowAutomaticColor()
        {
            this.ShowAutomaticColor = true;
        }
                #endregion // ShowAutomaticColor

            #endregion Public

            #region Base Class Overrides

                #region SerializedProps
        /// <summary>
        /// Returns the tool serialized properties object
        /// </summary>
        private PopupColorPickerToolExtraSharedProps SerializedProps { get { if (null == this.serializedProps) this.serializedProps = new PopupColorPickerToolExtraSharedProps(this); return this.serializedProps; } }
                #endregion // SerializedProps

            #endregion Base Class Overrides

        #endregion Properties

        #region Methods

            #region Base Class Overrides

                #region Reset

        /// <summary>
        /// Resets the appearance properties to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            // Only SelectedColor is reset here. ReplaceableColor and the show flags keep their
            // values.
            this.ResetSelectedColor();
        }
                #endregion // Reset

            #endregion // Base Class Overrides

            #region Private

                #region SynchronizeColorChange

        /// <summary>
        /// Pushes the tool's settings into the color control. It does nothing until the Control
        /// getter has created that control.
        /// </summary>
        internal void SynchronizeColorChange()
        {
            if (this.colorControl != null)
            {
                this.colorControl.Color = this.SelectedColor;
                this.colorControl.ShowTransparentColor = this.ShowTransparentColor;
				this.colorControl.ShowAutomaticColor = this.ShowAutomaticColor;

				// Maps the toolbar style to the picker's look. Office2007, ScenicRibbon and
				// Office2010 share the Office2007 look. Any other style uses Standard.
				switch ( this.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.OfficeXP:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.OfficeXP;
						break;
					case ToolbarStyle.Office2003:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2003;
						break;
					case ToolbarStyle.VisualStudio2005:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.VisualStudio2005;
						break;
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2007;
						break;
                    case ToolbarStyle.Office2013:
                        this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2013;
						break;
					default:
						this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Default;
						break;
				}
            }
        }
                #endregion // SynchronizeColorChange

                #region DisposeColorControl
        private void DisposeColorControl()
        {
            if (this.colorControl != null)
            {
                // The handlers are removed before Dispose so that OnControlDisposed does not run
                // again for a control that is already being torn down.
                this.colorControl.Disposed -= new EventHandler(this.OnControlDisposed);
                this.colorControl.ColorChanged -= new System.EventHandler(this.OnColorChange);
                this.colorControl.Dispose();
                this.colorControl = null;
            }
        }
                #endregion // DisposeColorControl

                #region OnBeforeShowMoreColorsDialog

        /// <summary>
        /// The dialog's result arrives through a one-shot handler that unhooks itself. The custom
        /// colors saved earlier are restored so they are kept between openings of the dialog.
        /// </summary>
        private void OnBeforeShowMoreColorsDialog(object sender, CancelEventArgs e)
        {
            if (this.colorControl != null)
            {
                this.colorControl.ColorChanged += new System.EventHandler(this.OnMoreColorsDialogColorChanged);

                if (this.customColors != null)
                    this.colorControl.CustomColors = this.customColors;
            }

            // If the tool is not on BackStageControl then close all the popups, since the
            // more colors dialog is shown modally.
            // 
            if (this.IsOnBackStage == false)
                this.ToolbarsManager.PopupManager.CloseAllPopups();
        }

                #endregion // OnBeforeShowMoreColorsDialog

                #region OnMoreColorsDialogColorChanged

        private void OnMoreColorsDialogColorChanged(object sender, EventArgs e)
        {
            CustomColorBox colorBox = sender as CustomColorBox;

            if (colorBox != null)
            {
                // Reset the selected color.
                this.SelectedColor = colorBox.Color;

                // Unhook for the events
                colorBox.ColorChanged -= new System.EventHandler(this.OnMoreColorsDialogColorChanged);

                // Save the custom colors
                this.customColors = colorBox.CustomColors;
            }
        }
                #endregion // OnMoreColorsDialogColorChanged

                #region OnColorChange
        private void OnColorChange(object sender, System.EventArgs e)
        {
            // Choosing a color in the dropdown sets SelectedColor and closes every open popup at
            // once.
            this.SelectedColor = this.colorControl.Color;
            this.ToolbarsManager.PopupManager.CloseAllPopups(true);
        }
                #endregion // OnColorChange

                #region OnControlDisposed
        /// <summary>
        /// Runs when the control is disposed from outside, so it only unhooks the handlers and
        /// drops the reference. It does not call Dispose again.
        /// </summary>
        private void OnControlDisposed(object sender, System.EventArgs e)
        {
            if (this.colorControl != null)
            {
                this.colorControl.Disposed -= new EventHandler(this.OnControlDisposed);
                this.colorControl.ColorChanged -= new System.EventHandler(this.OnColorChange);
                this.colorControl.BeforeShowMoreColorsDialog -= new CancelEventHandler(this.OnBeforeShowMoreColorsDialog);
                this.colorControl = null;
            }
        }
                #endregion // OnControlDisposed

            #endregion Private

        #endregion Methods

        #region Base Class Overrides

            #region Clone

        /// <summary>
        /// Returns a cloned copy of the tool.
        /// </summary>
        /// <param name="cloneNewInstance">Indicates whether we are cloning a new instance.</param>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            PopupColorPickerTool tool = new PopupColorPickerTool(this.Key);
            // The base decides what to copy. This override copies the shared color settings only
            // when cloneNewInstance is false.
            tool.InitializeFrom(this, cloneNewInstance);
            return tool;
        }

            #endregion // Clone

            #region Control

        /// <summary>
        /// The control being hosted by the control container.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override Control Control
        {
            get
            {
				// The control is created on first use, and only once a manager exists. Without a
				// manager this returns null, and OkToDropDown then refuses to drop down.
				if (this.colorControl == null && this.ToolbarsManager != null)
				{
					this.colorControl = new CustomColorBox();
					this.colorControl.Name = "CustomColorBox";
                    this.colorControl.ColorChanged += new System.EventHandler(this.OnColorChange);
                    this.colorControl.Disposed += new EventHandler(this.OnControlDisposed);
                    this.colorControl.BeforeShowMoreColorsDialog += new CancelEventHandler(this.OnBeforeShowMoreColorsDialog);
                    this.SynchronizeColorChange();
				}

                return this.colorControl;
            }
            set
            {
                // The control is always owned by the tool itself, so setting it is not allowed.
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_35"));
            }
        }

            #endregion // Control

            #region DefaultAccessibleRole

        /// <summary>
        /// Returns the AccessibleRole for the tool. May be overridden by derived tools.
        /// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.ButtonDropDown;
			}
		}
            #endregion // DefaultAccessibleRole

            #region DefaultImage

        /// <summary>
        /// Returns the default image to be displayed for the tool.
        /// </summary>
        protected internal override System.Drawing.Image DefaultImage
        {
			get
			{
		    	UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
		    	return null != toolbarsManager ? toolbarsManager.GetDefaultPopupColorPickerBitmap( ) : null;
			}
        }

            #endregion // DefaultImage

            #region GetColorRemapTable

        /// <summary>
        /// Overridden. The ColorMap array to use to render the image.
        /// </summary>
        /// <param name="image">Image/Glyph being rendered</param>
        /// <param name="isOnToolbar">True if the related tool is on a toolbar or menu that is not behind a Tool.  
        /// Specify 'true' to return the colormap 
        /// used when the Tool is on a toolbar.</param>
        /// <param name="isHotTracked">True if the related tool is the HotTracked tool.  
        /// Doesn't get used.</param>
        protected internal override ColorMap[] GetColorRemapTable(object image, bool isOnToolbar, bool isHotTracked)
        {
            ColorMap[] colorMap;
            // The map has one or two entries. If the manager supplies a transparent mapping it
            // goes first, so the ReplaceableColor to SelectedColor mapping sits at index 1;
            // otherwise it sits at index 0.
            ColorMap transparentColorMap = this.ToolbarsManager.GetTransparentColorMap(image, isOnToolbar);

            int baseIndex = 0;
            if (transparentColorMap != null)
            {
                colorMap = new ColorMap[2];
                colorMap[0] = transparentColorMap;
                baseIndex = 1;
            }
            else
            {
                colorMap = new ColorMap[1];
                baseIndex = 0;
            }

            colorMap[baseIndex] = new ColorMap();
            // When nothing has been selected, SelectedColor is Color.Empty, and that is the value
            // the replaceable color is mapped to.
            colorMap[baseIndex].NewColor = this.SelectedColor;
            colorMap[baseIndex].OldColor = this.ReplaceableColor;

            return colorMap;
        }

        #endregion // GetColorRemapTable

            #region GetObjectData

        /// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The GetObjectData info</param>
		/// <param name="context">The GetObjectData context.</param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );
		
			// Each value is written only when its ShouldSerialize method agrees, so only
			// non-default values on the root tool are stored.
			if ( this.ShouldSerializeReplaceableColor() )
				Utils.SerializeProperty( info, "ReplaceableColor", this.ReplaceableColor );

			if ( this.ShouldSerializeSelectedColor() )
				Utils.SerializeProperty( info, "SelectedColor", this.SelectedColor );

			if ( this.ShouldSerializeShowTransparentColor() )
				Utils.SerializeProperty( info, "ShowTransparentColor", this.ShowTransparentColor );

			if ( this.ShouldSerializeShowAutomaticColor() )
				Utils.SerializeProperty( info, "ShowAutomaticColor", this.ShowAutomaticColor );
		}
            #endregion // GetObjectData

            #region Initialize

        /// <summary>
        /// Initializes an instance of a tool.
        /// </summary>
        /// <param name="parentCollection">The tool collection this tool is a member of. If this is a programmatically 
        /// added tool then it might not have an owning collection or may be a member of the ToolbarsManager tool 
        /// collection.</param>
        protected internal override void Initialize( ToolsCollectionBase parentCollection )
        {
            base.Initialize( parentCollection );

            // Moves any deserialized values into the shared props. After that the temporary object
            // is cleared so the copy happens only once.
            if ( null != this.serializedProps )
            {
                this.ExtraSharedProps.replaceableColor       = this.serializedProps.replaceableColor;
                this.ExtraSharedProps.selectedColor          = this.serializedProps.selectedColor;
                this.ExtraSharedProps.showTransparentColor   = this.serializedProps.showTransparentColor;
                this.ExtraSharedProps.showAutomaticColor     = this.serializedProps.showAutomaticColor;

                this.serializedProps = null;
            }
        }
            #endregion // Initialize

            #region InitializeFrom

        /// <summary>
        /// Initializes the current instance from source instance.
        /// </summary>
        /// <param name="sourceTool">The source tool whose properties to copy onto the current instance.</param>
        /// <param name="cloneNewInstance">Indicates whether we are cloning a new instance.</param>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            PopupColorPickerTool src = sourceTool as PopupColorPickerTool;

            if ( !cloneNewInstance && null != src )
            {
                this.ExtraSharedProps.selectedColor = src.ExtraSharedProps.SelectedColor;
                this.ExtraSharedProps.replaceableColor = src.ExtraSharedProps.ReplaceableColor;
                this.ExtraSharedProps.showTransparentColor = src.ExtraSharedProps.ShowTransparentColor;
                // The fields are assigned directly rather than through the properties, which skips
                // the modification check and the change notifications.
                this.ExtraSharedProps.showAutomaticColor = src.ExtraSharedProps.showAutomaticColor;
            }
        }
            #endregion // InitializeFrom

            #region ToolWithContainedControl

        /// <summary>
        /// Returns the tool with the contained control (such the tool in the popup).
        /// </summary>
        internal protected override ToolBase ToolWithContainedControl
        {
            get
            {
                // Touching Control can create it or fail partway through setup. Any exception is
                // treated the same as the control having no parent.
                try
                {
                    if ( this.Control.Parent != null )
                        return this.ToolBeingDisplayed;
                }
                catch ( System.Exception )
                {
                }

                return null;
            }
        }

            #endregion // ToolWithContainedControl

            #region OnDispose
        /// <summary>
        /// Called when the object is being disposed
        /// </summary>
        protected override void OnDispose()
        {
            this.DisposeColorControl();

            // The shared props belong to the root tool, so only the root disposes them.
            if ( this.IsRootTool )
                this.ExtraSharedProps.Dispose( );

            base.OnDispose();
        }
            #endregion // OnDispose	

			#region OnToolbarManagerDisposing

		internal override void OnToolbarManagerDisposing( )
		{
			this.DisposeColorControl( );
            base.OnToolbarManagerDisposing();
		}
			#endregion // OnToolbarManagerDisposing

            #region UIRoleOnMenus 

        /// <summary>
        /// Gets the pre-resolved <see cref="UIRole"/> assigned to the tool while displayed on a menu.
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemPopupColorPicker);
            }
        }

            #endregion //UIRoleOnMenus

            #region UIRoleOnRibbonGroups

        /// <summary>
        /// Gets the pre-resolved <see cref="UIRole"/> assigned to the tool while displayed on a ribbon group.
        /// </summary>
        public override UIRole UIRoleOnRibbonGroups
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemPopupColorPicker);
            }
        }

            #endregion //UIRoleOnRibbonGroups

            #region UIRoleOnToolbars 

        /// <summary>
        /// Gets the pre-resolved <see cref="UIRole"/> assigned to the tool.
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemPopupColorPicker);
            }
        }

            #endregion UIRoleOnToolbars

 		#endregion // Base Class Overrides

        #region Implementation

        #region ExtraSharedProps

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            // This class adds one slot after the base class's slots. Its own props live at index
            // base.ExtraSharedPropsCount.
            get { return base.ExtraSharedPropsCount + 1; }
        }

        private PopupColorPickerToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                PopupColorPickerToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as PopupColorPickerToolExtraSharedProps;

                if (extraSharedProps == null)
                {
                    // A new shared-props object is owned by the root tool when one exists, so all
                    // instances notify and verify through that root.
                    if (this.SharedProps.RootTool != null)
                        extraSharedProps = new PopupColorPickerToolExtraSharedProps(this.SharedProps.RootTool as PopupColorPickerTool);
                    else
                        extraSharedProps = new PopupColorPickerToolExtraSharedProps(this);

                    this.SetExtraSharedProps(extraSharedProps, base.ExtraSharedPropsCount);
                }

                return extraSharedProps;
            }
        } 

        #endregion // ExtraSharedProps


        #endregion // Implementation
    }

	#endregion // PopupColorPickerTool Class
}
