using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The ControlContainerTool instance acts as a container for a hosted 
    /// <see cref="System.Windows.Forms.Control"/>, like a ComboBox or similar WinForms control.
    /// </summary>
    [Serializable()]
	[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.ControlContainerTool.ControlContainerToolConverter))]
    public class ControlContainerTool : ToolBase, System.Runtime.Serialization.ISerializable
    {
        #region Private Vars
        /// <summary>
        /// This holds values read by the deserialization constructor until Initialize copies them
        /// into the real shared props and drops this object.
        /// </summary>
        private ControlContainerTool.ControlContainerToolExtraSharedProps serializedProps;

        // state flag indicating whether resizing needs
        // to be performed
        private int                     resizeSequence;

        // name of the control associated with the tool
        private string                  controlName;

        // Hook Control events here so it is independent of any extra shared props
        private Control controlEventHooked;

        /// <summary>
        /// Set while the size of the control is being set.
        /// </summary>
        private bool isSettingSize;
        #endregion Private Vars

        internal const int MINIMUM_CONTROL_CONTAINER_HEIGHT = 8;
        internal const int MINIMUM_CONTROL_CONTAINER_WIDTH = 8;

        internal const int CONTROL_CONTAINER_WIDTH_BUFFER = 0;

        // Appearance properties needed to measure text.
        private const AppearancePropFlags TextMeasurementFlags = (AppearancePropFlags)0x3E00008;

        /// <summary>
        /// Creates an instance of the ControlContainerTool
        /// </summary>
        /// <param name="key">The unique Key of the new Tool</param>
		public ControlContainerTool(string key)
            : base(key)
		{
		}

        /// <summary>
        /// Explicit constructor to support ISerializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ControlContainerTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
            bool deserialized = false;

            // loop through items we've saved
            foreach (SerializationEntry entry in info)
            {
                string entryName = entry.Name;

                switch (entryName)
                {
                    case "CanSetWidth":
                        // SerializedProps is written only when the entry really deserialized.
                        // Otherwise the default false stays in place.
                        bool tmpBool = (bool)Utils.DeserializeProperty(entry, typeof(bool), false, out deserialized);
                        if (deserialized)
                            this.SerializedProps.canSetWidth = tmpBool;
                        break;
                    // The "Control" entry holds a name, not a control, because a control reference
                    // cannot be restored directly. Initialize resolves the name later.
                    case "Control":
                        // This is treated specially in Initialize.  We just cache the
                        // name here.
                        //
                        this.controlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.controlName);
                        break;

                    case "VerticalDisplayStyle":
                        this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty(entry, typeof(VerticalDisplayStyle), this.SerializedProps.verticalDisplayStyle);
                        break;
                }
            }
		}

		#region ISerializable Members

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        #endregion

        #region Public Properties

        #region CanSetWidth

        /// <summary>
        /// Returns or sets a value indicating if the width of the contained control can be changed (i.e. set).
        /// </summary>
        /// <returns>The 'true' value indicates that the control may be resized. The 'false' value is the default setting.</returns>
        /// <remarks>
        /// <p class="body">This property determines if the control contained in the ControlContainerTool instance can be resized.</p>
        /// </remarks>
        [LocalizedDescription("LD_ControlContainerTool_P_CanSetWidth")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
        public bool CanSetWidth 
        {
            get { return this.ExtraSharedProps.CanSetWidth; }
            set { this.ExtraSharedProps.CanSetWidth = value; }
        }

		/// <summary>
		/// Used for serialization of the <see cref="CanSetWidth"/> property.
		/// </summary>
		/// <returns>True if the property's value should be serialized</returns>
		protected bool ShouldSerializeCanSetWidth()
		{
			return this.ExtraSharedProps.CanSetWidth;
		}

		/// <summary>
		/// Resets CanSetWidth back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCanSetWidth()
		{
			this.ExtraSharedProps.CanSetWidth = false;
		}
        #endregion //CanSetWidth

        #region Control

        /// <summary>
        /// Returns/sets a <see cref="System.Windows.Forms.Control"/> associated with the ControlContainerTool instance.
        /// </summary>
        /// <remarks>
        /// <p class="body">The contained control must be placed on the form outside of any group, or other container such as the UltraDockManager.</p>
        /// <p class="body">When a control is added to the ControlContainerTool instance, it is removed from the parents Controls collection and 
        /// wherever possible kept hidden. If the ControlContainerTool is removed, or the Control property is set to null, the contained control
        /// is restored to its original state.</p>
        /// <p class="body">Initially set to a null reference (Nothing in Visual Basic).</p>
        /// </remarks>
        [LocalizedDescription("LD_ControlContainerTool_P_Control")]
        [LocalizedCategory("LC_Data")]
        [TypeConverter("Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable( EditorBrowsableState.Always )]
		[Browsable(true)]
		public override Control Control
		{
			get 
			{
				// Make sure the visibility of the associated control is in sync.
				this.SynchronizeVisibleSetting();

                return this.ExtraSharedProps.Control;
			}
			set 
            {
                // When SetControl reports success, the cached deserialized name is no longer
                // needed. Otherwise, clearing the control while a cached name exists can, under
                // the manager flag, hand that name to the shared props so it can be resolved
                // later.
                if (ControlContainerUtilities.SetControl(this, this.ExtraSharedProps, value))                
                    this.controlName = null;
                else if (null == value &&
                    null != this.controlName &&
                    ToolbarsManager.ForceControlNameToExtraSharedProps)
                {
                    this.ExtraSharedProps.ControlName = this.controlName;
                }
			}
		}

		/// <summary>
		/// Used for serialization of the <see cref="Control"/> property.
		/// </summary>
		/// <returns>True if the property's value should be serialized</returns>
		protected bool ShouldSerializeControl()
		{
			return ControlContainerTool.ShouldSerializeControlReference(this);
		}

		/// <summary>
		/// Resets Control back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControl()
		{
			this.ExtraSharedProps.Control = null;
		}
		#endregion //Control

        #region ControlName

        /// <summary>
        /// Returns or sets the name of the control that's been hooked into this container tool instance.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting a value for this property causes the 
        /// specified control to be associated with the control container tool.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string ControlName 
        {
            get 
			{ 
				// Make sure the visibility of the associated control is in sync.
				this.SynchronizeVisibleSetting();

                return this.ExtraSharedProps.ControlName; 
            }
            set { this.ExtraSharedProps.ControlName = value; }
        }

		/// <summary>
		/// Used for serialization of the <see cref="ControlName"/> property.
		/// </summary>
		/// <returns>True if the property's value should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeControlName()
		{
            // We do not want to serialize the ControlName property if the Control is
            // being serialized.
            //
            return this.ExtraSharedProps.ControlName != null && !this.ShouldSerializeControl();
		}
		#endregion //ControlName

        #region VerticalDisplayStyle
		/// <summary>
		/// Determines how the ControlContainerTool should be displayed on toolbars while the toolbar is in a vertical position.
		/// </summary>
		[LocalizedDescription("LD_ControlContainerTool_P_VerticalDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public VerticalDisplayStyle VerticalDisplayStyle
		{
			get
			{
                return this.ExtraSharedProps.VerticalDisplayStyle;
			}

			set
			{
				this.ExtraSharedProps.VerticalDisplayStyle = value;
			}
		}
        #endregion //VerticalDisplayStyle
        #endregion Public Properties

        #region Internal Methods

		/// <summary>
		/// Used for serialization of the <see cref="VerticalDisplayStyle"/> property.
		/// </summary>
		/// <returns>True if the property's value should be serialized</returns>
		protected internal bool ShouldSerializeVerticalDisplayStyle()
		{
			// Only the root instance writes a non-default style. Other instances share the root's
			// props, so writing it again would be redundant.
			if (this.IsRootTool)
			{
				// Only serialize the non-default value for the root tool instance.
				//
				if (this.ExtraSharedProps.VerticalDisplayStyle != Infragistics.Win.UltraWinToolbars.VerticalDisplayStyle.ShowAsButton)
					return true;
			}

			return false;
		}

        /// <summary>
        /// Resets VerticalDisplayStyle back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVerticalDisplayStyle()
        {
            this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
        }
        #endregion Internal Methods

        #region Private/Internal Properties

        /// <summary>
        /// True if IsSettingSize flag is set.
        /// </summary>
        internal bool IsSettingSize
        {
            get { return this.isSettingSize; }
        }
        
        /// <summary>
        /// Flag indicating whether the tool needs to be resized. When this flag is set, 
        /// any change to the tool results in the control container tool being resized.
        /// Once the tool is resized, the resizeSequence is set to the SettingsSequence
        /// of the associated manager causing future changes performed on the tool to
        /// no longer be reflected in the associated control container tool's size.
        /// </summary>
        internal bool ResizePending
        {
            // Pending means the stored sequence differs from the manager's current
            // SettingsSequence. Setting it true stores 0 as the marker. Setting it false records
            // the current sequence so later changes no longer count as pending.
            get { return this.resizeSequence != this.ToolbarsManager.SettingsSequence; }
            set 
            { 
                if (value == true)
                    this.resizeSequence = 0;
                else
                    this.resizeSequence = this.ToolbarsManager.SettingsSequence;
            }
        }

        /// <summary>
        /// Returns if the ControlContainerTool instance or the controls it contains have focus.
        /// </summary>
        internal override bool HasControlWithFocus
        {
            get 
            {
				Control control = this.Control;

                return control != null && control.ContainsFocus;
            }
        }
        #endregion //Private/Internal Properties

        #region Private Properties

        private ControlContainerTool.ControlContainerToolExtraSharedProps SerializedProps
        {
            get
            {
                if (null == this.serializedProps)
                    this.serializedProps = new ControlContainerTool.ControlContainerToolExtraSharedProps(this);

                return this.serializedProps;
            }
        }

        /// <summary>
        /// Returns the ControlContainerTool that is being displayed.
        /// </summary>
        private ControlContainerTool ToolForTextSize
        {
            get
            {
                ControlContainerTool controlContainerTool = null;

                // find a visible tool to display the image & text.
                foreach (ToolBase toolBase in this.SharedProps.ToolInstances)
                {
                    if (toolBase.InstanceDisplaysText)
                    {
                        controlContainerTool = toolBase.UnderlyingTool as ControlContainerTool;
                        break;
                    }
                }

                return controlContainerTool == null ? this : controlContainerTool;
            }
        }
        #endregion Private Properties

        #region Overrides

        #region Reset
        /// <summary>
        /// Resets the properties of the ContolContainerTool to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            this.ResetControl();
            this.ResetCanSetWidth();
			this.ResetVerticalDisplayStyle();
        }
        #endregion //Reset

        #region OnControlSet
        internal void OnControlSet()
        {
            // Handlers are detached from the previous control before attaching to the new one, so
            // a control set twice never receives duplicate handlers.
            if (null != this.controlEventHooked)
            {
                this.controlEventHooked.Resize -= new EventHandler(this.OnControlResized);
                this.controlEventHooked.Disposed -= new EventHandler(this.OnControlDisposed);
            }

            this.controlEventHooked = this.ExtraSharedProps.Control;

			// Need to mark the metrics so we can update the width.
			//
			this.DirtyMetrics();

            if (null != this.controlEventHooked)
            {
                this.controlEventHooked.Resize += new EventHandler(this.OnControlResized);
                this.controlEventHooked.Disposed += new EventHandler(this.OnControlDisposed);
            }
        }
        #endregion //OnControlSet

        #region SetControlSize
        internal void SetControlSize(Size size)
        {
            Control control = this.Control;

            if (null == control)
                return;

            // The previous flag values are captured and restored in finally, so a call nested
            // inside another sizing pass does not clear the flags that the outer pass still relies
            // on.
            bool wasSynchronizingWidth = this.ExtraSharedProps.SynchronizingWidth;
            bool wasSettingSize = this.isSettingSize;

            try
            {
                this.ExtraSharedProps.SynchronizingWidth = true;
                this.isSettingSize = true;

                control.Size = size;

                // If the control did not take the requested size, the ribbon groups
                // showing the tool need to be measured again.
                if (control.Size != size)
                {
                    foreach (ToolBase tool in this.SharedProps.ToolInstances)
                    {
                        RibbonGroup ribbonGroup = tool.OwningRibbonGroup;

                        if (null != ribbonGroup)
                        {
                            ribbonGroup.DirtyAllMetrics();

                            UIElement groupElement = ribbonGroup.UIElement;

                            if (null != groupElement)
                            {
                                UIElement tabPageElement = groupElement.GetAncestor(typeof(RibbonTabPageUIElement));

                                if (null != tabPageElement)
                                    tabPageElement.DirtyChildElements();
                            }
                        }
                    }
                }
            }
            finally
            {
                this.isSettingSize = wasSettingSize;
                this.ExtraSharedProps.SynchronizingWidth = wasSynchronizingWidth;
            }
        }

        #endregion SetControlSize

        #region ShouldSerializeControlReference
        /// <summary>
        /// This returns true only when the tool's control has a name that the manager cannot
        /// resolve to a control. In that case the reference is serialized rather than relying on
        /// name lookup.
        /// </summary>
        internal static bool ShouldSerializeControlReference(ToolBase tool)
        {
            if (tool != null)
            {
                // If the control that the tool is referencing was replaced
                // with another, such as when another UltraToolbarsManager
                // sets the Control property of the same ControlContainerTool
                // then we should serialize the control name instead of the
                // control.
                //
                Control control = tool.Control;
                string controlName = ToolbarsManagerUtilities.GetName(control);

                if (null != controlName)
                {
                    UltraToolbarsManager manager = tool.ToolbarsManager;

                    // A null manager also gives false here, because without a manager there is no
                    // way to check the name.
                    if (null != manager && null == manager.GetControlFromName(controlName))
                        return true;
                }
            }

            return false;
        }
        #endregion //ShouldSerializeControlReference

        #region SyncControlWithName
        internal void SyncControlWithName()
        {
            ControlContainerUtilities.SyncControlWithName(this, this.ExtraSharedProps);
        }
        #endregion //SyncControlWithName
        #endregion Overrides

        #region Methods

        #region CalculateLogicalSizeHelper
        private Size CalculateLogicalSizeHelper(bool calcMinimumSize)
        {
            // Take a snapshot of the control's size and use it throughout the calculation.
            return CalculateLogicalSizeHelper(calcMinimumSize, this.Control != null ? this.Control.Size : Size.Empty);
        }

        /// <summary>
        /// This measures the tool horizontally in a few steps. It starts with the control, the
        /// minimum, or the placeholder text as the base. It then adds the caption and image widths
        /// and raises the height to the tallest part. It finally clamps the width to the resolved
        /// minimum and maximum. Vertical tools are measured as buttons instead.
        /// </summary>
        private Size CalculateLogicalSizeHelper(bool calcMinimumSize, Size controlSize)
        {
            if (this.IsVertical)
                return this.CalculateLogicalSizeOfToolInstanceAsButton();

            Size size = Size.Empty;
            Size textSize;
            bool isActive = this.DrawAsActive;       // might be called this during a zone dock auto hide

            if (calcMinimumSize)
            {
				// We need to have some space for the control.
				//
				size = new Size(MINIMUM_CONTROL_CONTAINER_WIDTH, MINIMUM_CONTROL_CONTAINER_HEIGHT);
            }
            else if (null != this.Control)
            {
                size = controlSize;

                size.Width += CONTROL_CONTAINER_WIDTH_BUFFER;

                // We need to have some space for non-autosize controls
                // such as a toolbar or menu
                size.Width = Math.Max(MINIMUM_CONTROL_CONTAINER_WIDTH, size.Width);
            }
            else
            {
                AppearanceData appData = new AppearanceData();

				AppearancePropFlags resFlags = TextMeasurementFlags;

                this.ResolveAppearance(false, ref appData, ref resFlags, isActive, false);

                // Display specific text if no control is present
                //
				string sampleText = SR.GetString("ControlNotSet");

                // When the localized placeholder is missing or empty, a short fixed sample still
                // gives the element a text-height size.
                if (null != sampleText && sampleText.Length > 0)
                {
                    size = this.MeasureString(ref appData, null, sampleText);
                }
                else
                {
                    size = this.MeasureString(ref appData, null, "Wy");
                }
            }

            textSize = this.CalculateTextSize();
            
            if (!textSize.IsEmpty)
            {                
                size.Width += textSize.Width;
                size.Height = Math.Max(size.Height, textSize.Height);
            }

			// We need to calculate the image size too.
			//
			if (this.InstanceDisplaysImage)
			{
				AppearanceData appData = new AppearanceData();

				AppearancePropFlags resFlags = AppearancePropFlags.Image;

                this.ResolveAppearance(false, ref appData, ref resFlags, isActive, false);

                Image image = appData.GetImage(this.ImageList);

				if (null == image)
					image = this.DefaultImage;

                if (null != image)
				{
					UltraToolbarsManager manager = this.ToolbarsManagerInControl;
					Size imageSize;

                    // Added padding so the image doesn't show up at the left of the bounds.
                    //
                    Size imagePadding = new Size(2, 2);

					if (null != manager)
					{
                        bool isOfficeXp = (manager.StyleResolved == ToolbarStyle.OfficeXP);
                        Size maxImageSize = ImageSizeResolved;
                        // The manager decides whether the image should be scaled to the resolved
                        // maximum image size.
                        ScaleImage isHighResolution = manager.ShouldScaleImage(image.Size, maxImageSize) ? ScaleImage.Yes : ScaleImage.No;
						
						imageSize = ImageAndTextUIElement.CalculateImageSize(image, isHighResolution, maxImageSize, isOfficeXp);	
					}
					else
						imageSize = this.ImageSizeResolved;
				
					imageSize.Width += imagePadding.Width + 2;
                    imageSize.Height += imagePadding.Height + 2;

                    size.Width += imageSize.Width;
                    size.Height = Math.Max(size.Height, imageSize.Height);

				}
                
			}

            // Only constrain to the resolved widths when the tool has instance props.
            // 
            if (!calcMinimumSize &&
                this.InstanceProps != null)
            {
                int maxWidth = this.MaxWidthResolved;
                // A maximum of 0 or less means no maximum. The minimum is applied afterwards, so
                // it wins if the two conflict.
                if (maxWidth > 0)
                    size.Width = Math.Min(size.Width, maxWidth);

                size.Width = Math.Max(size.Width, this.MinWidthResolved);
            }

            return size;
        }
        #endregion //CalculateLogicalSizeHelper

        #region CalculateTextSize
        private Size CalculateTextSize()
        {
			Size textSize = Size.Empty;
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if (this.InstanceDisplaysText && null != toolbarsManager)
			{
				string text = this.CaptionResolved;

				if (null != text && text.Length > 0)
				{
					AppearanceData textAppData = new AppearanceData();

					AppearancePropFlags resFlags = TextMeasurementFlags;

                    this.ResolveAppearance(false, ref textAppData, ref resFlags, this.DrawAsActive, false);

					textSize = this.MeasureString(ref textAppData, null, text);

					// Text margin of 2 pixels.
					textSize.Width += 2;

				}
			}

            return textSize;
		}
        #endregion //CalculateTextSize

        #region OnControlDisposed
        /// <summary>
        /// Only a dispose of the currently held control clears the reference. A stale handler from
        /// an older control is ignored.
        /// </summary>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            if (sender == this.ExtraSharedProps.Control)
                this.Control = null;
        }
        #endregion //OnControlDisposed

        #region OnControlEnter
        private void OnControlEnter(object sender, EventArgs args)
        {
            UltraToolbarsManager manager = this.ToolbarsManagerInControl;

            // Enter is ignored while the manager has a tool entering edit mode, so the active tool
            // is not changed underneath it.
            if (null != manager && null != manager.ToolEnteringEditMode)
                return;

            if (null == this.UIElement)
                return;

            // On ribbon groups, and on the toolbar of bumped tools, focusing the control makes
            // this the manager's active tool.
            if (this.OwnerIsRibbonGroup)
            {
                this.ToolbarsManager.ActiveTool = this;
                return;
            }

            if (this.OwnerIsToolbar && this.OwningToolbar.IsBumpedToolsToolbar)
                this.ToolbarsManager.ActiveTool = this;
        }
        #endregion //OnControlEnter

        #region OnControlResized
        private void OnControlResized(object sender, EventArgs e)
        {
            try
            {
                // Resize events from a control no longer held are ignored. Exceptions are
                // swallowed so that a layout failure does not surface from the control's Resize
                // event.
                if (sender == this.ExtraSharedProps.Control)
                    this.SynchronizeToolWidthFromControl();
            }
            catch { }
        }
        #endregion //OnControlResized

        #region GetControlContainerToolUIElement
        private UIElement GetControlContainerToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			// If the previousElement passed in is of the right type, we will re-use it.
			//
			ControlContainerToolUIElement controlContainerToolUIElement = null;

            // Only an exact ControlContainerToolUIElement is reused. A derived element type gets a
            // new element.
            if (previousElement != null && (previousElement.GetType() == typeof(ControlContainerToolUIElement)))
			{
				controlContainerToolUIElement = previousElement as ControlContainerToolUIElement;
            }
			
			// If the element that we got isn't of the right type,
			// then just create a new one.
			// 
			if (controlContainerToolUIElement == null)
				controlContainerToolUIElement = new ControlContainerToolUIElement(parentElement, tool, this.Control);
			else
				// Initialize it to whatever it should now be.
				//
				controlContainerToolUIElement.InitializeElement(tool, this.Control);
            
			return controlContainerToolUIElement;
        }
        #endregion //GetControlContainerToolUIElement

        #region SetToolWidthHelper
        /// <summary>
        /// The shared width and the width of every non-root instance that has instance props are
        /// set together, so every instance reports the same width.
        /// </summary>
        private void SetToolWidthHelper(int width)
        {
			this.SharedProps.Width = width;

			foreach (ToolBase tool in this.SharedProps.ToolInstances)
			{
				if (tool.IsRootTool == false &&
					null != tool.InstanceProps)
				{
					tool.InstanceProps.Width = width;
				}
			}
            
			UltraToolbarBase toolbarBase;

			// it is more efficient tell the containing toolbar to resize itself when its
			// associated controls have resized vs. waiting for the toolbar dock area
			// to update its position.
			//
			if (this.OwnerIsToolbarInternal)
			{
				toolbarBase = this.OwningToolbarInternal;

				UltraToolbarsDockArea dockArea = this.ToolbarsManagerInControl.GetToolbarDockArea(toolbarBase);

				if (null != dockArea)
					dockArea.DirtyChildElements();
			}
        }
		#endregion //SetToolWidthHelper

		#region SynchronizeControlWidthFromTool
		private void SynchronizeControlWidthFromTool()
		{
			// This returns without doing anything if a width sync in either direction is already
			// running on these shared props.
			if (this.ExtraSharedProps.SynchronizingWidth)
				return;

            // We need to make sure that the UltraToolbarsManager is initialized and not loading before
            // sizing the tool
            UltraToolbarsManager manager = this.ToolbarsManager;
            // Sizing is skipped until the manager has finished initializing and loading, so widths
            // read during load are not pushed onto the control.
            if ((null == manager) || (false == manager.Initialized) || (true == manager.Loading))
                return;

			Control controlWithoutTextBuffer = this.ExtraSharedProps.Control;

			if (null == controlWithoutTextBuffer)
				return;

			// Vertical tools render as buttons, so the control width is not tied to the tool
			// width.
			if (this.IsVertical)
			{
				return;
			}

			if (this.IsToolbarBeingDragged)
				return;

			// This flag stops the control's Resize event, raised by the size change below, from
			// re-entering through SynchronizeToolWidthFromControl and resizing the tool a second
			// time.
			this.ExtraSharedProps.SynchronizingWidth = true;

			int width = this.WidthResolved;
			// The helper gets Size.Empty for the control, so this is the width of everything
			// except the control: caption, image, and the minimum-width floor and width clamps
			// that still apply. Example: a tool width of 150 with 40 of text and image leaves 110
			// for the control.
			int textWidth = this.ToolForTextSize.CalculateLogicalSizeHelper(false, Size.Empty).Width;

			width -= textWidth;

			// Compare the overall width to determine if we actually need to set the
			// size, but set the width of the control directly.
			Size controlSize = controlWithoutTextBuffer.Size;
			if (width != controlSize.Width)
			{
                controlWithoutTextBuffer.Size = new Size(width, controlSize.Height);
				// The tool width is rebuilt from the size the control actually took, not the size
				// requested. A control that refuses a width still ends up with a tool that matches
				// it.
				this.SetToolWidthHelper(controlWithoutTextBuffer.Size.Width + textWidth);
			}

			this.ExtraSharedProps.SynchronizingWidth = false;
		}
		#endregion //SynchronizeControlWidthFromTool

		#region SynchronizeToolWidthFromControl
        private void SynchronizeToolWidthFromControl()
        {
            if (this.ExtraSharedProps.SynchronizingWidth)
                return;

            UltraToolbarsManager toolbars = this.ToolbarsManager;

            if (null == toolbars || !toolbars.Initialized || toolbars.Loading)
                return;

            Control control = this.ExtraSharedProps.Control;

            if (null == control)
                return;

            if (this.IsVertical)
            {
                return;
            }

			if (this.IsToolbarBeingDragged)
				return;

			// The same flag as in SynchronizeControlWidthFromTool guards against re-entry. The
			// finally block clears it even when measurement throws.
			this.ExtraSharedProps.SynchronizingWidth = true;
            try
            {
                ControlContainerTool toolForTextSize = this.ToolForTextSize;

                // The tool's current resolved width is compared with the width the control now
                // needs, and the tool is only written to when they differ.
                int oldWidth = toolForTextSize.CalculateWidthResolved(false);
                Size newSize = toolForTextSize.CalculateLogicalSizeHelper(false);

                if (oldWidth != newSize.Width)
                {
                    this.SetToolWidthHelper(newSize.Width);                
                }
            }
            catch { }
            finally
            {
                this.ExtraSharedProps.SynchronizingWidth = false;
            }
        }
		#endregion //SynchronizeToolWidthFromControl
		
		#region SynchronizeVisibleSetting
		private void SynchronizeVisibleSetting()
		{
			ControlContainerUtilities.SynchronizeVisibleSetting(this, this.ExtraSharedProps, typeof(UltraToolbarsDockArea), true);
		}
		#endregion //SynchronizeVisibleSetting

        #endregion //Methods

		#region Base class overrides

        #region AddMenuItems
        internal override void AddMenuItems(ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems)
        {
            menuItems.Add(new ControlContainerToolMenuItem(tool));
        }
        #endregion //AddMenuItems

        #region CalculateLogicalSizeOfToolInstance
        /// <summary>
		/// Called when the size of the tool instance needs to be calculated.
		/// </summary>
		/// <returns>The size of the UIElement for this tool instance.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			return this.CalculateLogicalSizeHelper(false);
		}
		#endregion //CalculateLogicalSizeOfToolInstance

		#region CanSetDisplayStyle
		/// <summary>
		/// Indicates whether the display style can be changed
		/// </summary>
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return this.IsDesignMode;
			}
		}
		#endregion //CanSetDisplayStyle

		#region CanSetToolWidth
		/// <summary>
        /// Indicates whether the width can be changed.
		/// </summary>
		protected internal override bool CanSetToolWidth 
		{ 
			get
			{
				if (this.IsVertical)
				{
					return false;
				}

                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                // Design mode always allows width changes. At run time CanSetWidth decides.
                if (null != toolbarsManager && toolbarsManager.IsDesignMode) 
                    return true;
                
                return this.CanSetWidth; 
            }
		}
		#endregion CanSetToolWidth

		#region Clone
        /// <summary>
        /// Constructs a new ToolBase derived instance based on this instance.
        /// </summary>
		/// <param name="cloneNewInstance">Determines whether this instance will be initialized as new instance of the tool when it is cloned.</param>
		/// <returns>New instance of the tool based on this tool.</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			ControlContainerTool tool = new ControlContainerTool(this.Key);
			tool.InitializeFrom(this, cloneNewInstance);
			return tool;
        }
        #endregion Clone

		#region DefaultAccessibleRole
		/// <summary>
		/// Gets the default accessible role for the tool. Used by the AccessibilityObject when the tool doesn't implement the DefaultAccessibleRole.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole { get { return System.Windows.Forms.AccessibleRole.None; } }
		#endregion //DefaultAccessibleRole

		#region DefaultAction
		/// <summary>
		/// Gets the default action (e.g. Click for a Button). Used by the AccessibilityObject when the tool doesn't implement the DefaultAction.
		/// </summary>
		protected override string DefaultAction { get { return null; } }
		#endregion //DefaultAction

		#region DefaultAllowMultipleInstances
		/// <summary>
		/// Determines whether a new instance is creating each time a tool is added
		/// </summary>
		protected internal override bool DefaultAllowMultipleInstances
		{
			get
			{
                // The tool doesn't support sharing.
                //
                return false;
			}
        }
        #endregion DefaultAllowMultipleInstances

		#region DefaultImage
		/// <summary>
		/// Returns the default image for the tool.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get 
			{
				return null;
			}			
		}
		#endregion DefaultImage

        #region DefaultInstanceDisplaysTextOnToolbars
        /// <summary>
        /// Indicates whether an instance of the tool should be created to display the caption to the right of the 
        /// contained control if any on toolbars when the toolbar is not customized.
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysTextOnToolbars
        {
            get { return false; }
        }
        #endregion DefaultInstanceDisplaysTextOnToolbars

        #region DefaultInstanceDisplaysImageOnToolbars
        /// <summary>
        /// Indicates whether an instance of the tool should be created to display the Image if any to the left of the 
        /// contained control if any on toolbars when the toolbar is not customized.
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysImageOnToolbars
        {
            get { return false; } 
        }
        #endregion DefaultInstanceDisplaysImageOnToolbars

		#region DefaultMinimumSizeOnRibbon
		/// <summary>
		/// Determines the default value of the MinimumSizeOnRibbon Property
		/// </summary>
		protected internal override RibbonToolSize DefaultMinimumSizeOnRibbon
		{
			get { return RibbonToolSize.Large; }
		}
		#endregion DefaultMinimumSizeOnRibbon

		#region DefaultPreferredSizeOnRibbon
		/// <summary>
		/// Determines the default value of the PreferredSizeOnRibbon Property
		/// </summary>
		protected internal override RibbonToolSize DefaultPreferredSizeOnRibbon
		{
			get { return RibbonToolSize.Large; }
		}
		#endregion DefaultPreferredSizeOnRibbon

		#region GetImageRect
		/// <summary>
		/// Returns the screen coordinates rect of the image unadjusted for borders or alignment.
		/// </summary>
		protected internal override Rectangle GetImageRect()
		{
			// Calculate the rect of the image
			//
			ControlContainerToolUIElement ccElement = this.ToolBeingDisplayed.UIElement as ControlContainerToolUIElement;

			if (null != ccElement)
			{
				Rectangle imageRect = Rectangle.Empty;
				UIElement imageUI = ccElement.GetDescendant(typeof(ControlContainerToolUIElement.ToolImageUIElement));
				
				if (null != imageUI)
					imageRect = imageUI.Control.RectangleToScreen(imageUI.Rect);

				return imageRect;
			}
			else
			{
				return base.GetImageRect ();
			}
		}
		#endregion // GetImageRect

		#region GetMenuUIElement
        /// <summary>
        /// Returns the UIElement that represents the tool on a menu.
        /// </summary>
        /// <param name="tool">The associated tool.</param>
        /// <param name="parentElement">The parent element</param>
        /// <param name="menuItemContext">The menu item the element is created for.</param>
        /// <returns>A new menu item UIElement.</returns>
		protected internal override UIElement GetMenuUIElement(ToolBase tool, UIElement parentElement, object menuItemContext)
		{
            return new ControlContainerToolMenuItemUIElement(parentElement, (MenuItemBase)menuItemContext);
        }
		#endregion //GetMenuUIElement

		#region GetMenuUIElementType
		/// <summary>
		/// Returns the type that defines the Menu UI Element for the tool.
		/// </summary>
		protected internal override Type GetMenuUIElementType()
		{
			return typeof(ControlContainerToolUIElement);
		}
		#endregion //GetMenuUIElementType

		#region GetObjectData
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)		{
			base.GetObjectData(info, context);

			if ( this.ShouldSerializeCanSetWidth( ) )
				Utils.SerializeProperty(info, "CanSetWidth", this.CanSetWidth);

			// The name of the control is serialized under the "Control" entry.
			if ( this.ShouldSerializeControl( ) )
				Utils.SerializeProperty( info, "Control", ToolbarsManagerUtilities.GetName( this.Control ) );
            else if ( this.ShouldSerializeControlName( ) )
                Utils.SerializeProperty( info, "Control", this.ControlName );

            if (this.ShouldSerializeVerticalDisplayStyle())
				Utils.SerializeProperty(info, "VerticalDisplayStyle", this.VerticalDisplayStyle);
		}
		#endregion //GetObjectData

		#region GetRibbonToolUIElement
		/// <summary>
		/// Returns the UIElement that represents the the tool on the ribbon. A new UIElement will be created and returned if the toolUIElement passed in is null.
		/// </summary>
		/// <param name="tool">The associated tool.</param>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The UIElement to re-use.</param>
		/// <param name="drawAsActive">True if the tool should be drawn in an active state.</param>
		/// <param name="drawAsPressed">True if the tool should be drawn in a pressed state.</param>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return this.GetControlContainerToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }
		#endregion //GetRibbonToolUIElement

		#region GetRibbonToolUIElementType
		/// <summary>
		/// Returns the type that defines the Ribbon Tool UI Element for the tool.
		/// </summary>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(ControlContainerToolUIElement);
        }
		#endregion //GetRibbonToolUIElementType

		#region GetToolbarUIElement
		/// <summary>
		/// Returns the UIElement that represents the the tool on the toolbar. A new UIElement will be created and returned if the toolUIElement passed in is null.
		/// </summary>
		/// <param name="tool">The associated tool.</param>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The UIElement to re-use.</param>
		/// <param name="drawAsActive">True if the tool should be drawn in an active state.</param>
		/// <param name="drawAsPressed">True if the tool should be drawn in a pressed state.</param>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			if (this.IsVertical)
			{
				return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
			}
			else
			{
				return this.GetControlContainerToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
			}
        }
		#endregion //GetToolbarUIElement

		#region GetToolbarUIElementType
		/// <summary>
		/// Returns the type that defines the Toolbar UI element for the tool.
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			if (this.IsVertical)
			{
				return typeof(ButtonToolUIElement);
			}
			else
			{
				return typeof(ControlContainerToolUIElement);
			}
        }
		#endregion //GetToolbarUIElementType

		#region Initialize
		/// <summary>
		/// Called when the tool is being added or inserted. Can be used to initialize/validate the tool.
		/// </summary>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
			base.Initialize(parentCollection);

            // The values cached during deserialization are moved into the shared props here, after
            // base.Initialize has run. Dropping the cache means a second Initialize will not copy
            // stale values over later changes.
            if (this.serializedProps != null)
            {
                this.ExtraSharedProps.canSetWidth = this.serializedProps.canSetWidth;
                this.ExtraSharedProps.verticalDisplayStyle = this.serializedProps.verticalDisplayStyle;
                this.serializedProps = null;
            }

            // The control name cached at deserialization or by InitializeFrom is resolved here.
            // The width is only synchronized when that resolution reports success.
            if (ControlContainerUtilities.InitializeControl(this, this.controlName))
            {
                // Now we need to check to see if the manager is trying to
                // force a particular width
                this.SynchronizeControlWidthFromTool();
            }
        }
		#endregion //Initialize

		#region InitializeFrom
		/// <summary>
		/// Used to initialize a new instance based on an existing one.
		/// </summary>
		/// <param name="sourceTool">The source tool to base the new tool from</param>
		/// <param name="cloneNewInstance">If the source is a new instance, should the cloned tool be a new instance</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

            ControlContainerTool tool = sourceTool as ControlContainerTool;
            if (null == tool)
                return;

			// Shared settings and the cached control name are copied only when the clone is not a
			// new instance.
			if (!cloneNewInstance)
			{
				this.ExtraSharedProps.canSetWidth = tool.ExtraSharedProps.CanSetWidth;
			}

            if (!cloneNewInstance)
            {
                this.ExtraSharedProps.verticalDisplayStyle = tool.ExtraSharedProps.VerticalDisplayStyle;

				// no instance props for the contained control
				this.controlName = tool.controlName;
            }
		}
		#endregion //InitializeFrom

		#region InternalSetToolWithContainedControl
		/// <summary>
		/// Used to set the internal tool reference to the tool that contains the shared version of the contained control. Only valid with ControlContainerTool and derived classes.
		/// </summary>
		protected internal override void InternalSetToolWithContainedControl(ToolBase tool)
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}
		#endregion //InternalSetToolWithContainedControl

		#region IsControlContainer
		/// <summary>
		/// Returns true of the tool represents a control containing tool.
		/// </summary>
		public override bool IsControlContainer 
		{
			get { return true; }
		}
		#endregion //IsControlContainer

		#region IsContainedControlShared
		/// <summary>
        /// Indicates whether the tool instances of this tool share the same contained control
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get { return true; }
        }
        #endregion IsContainedControlShared

		#region IsVisibleOnMenus
		/// <summary>
		/// Determines if the tool is visible in menus
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get { return false; }
		}
		#endregion //IsVisibleOnMenus

		#region IsVisibleOnRibbonGroup
		/// <summary>
		/// Indicates whether the tool is visible when placed on a RibbonGroup
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{ return true; }
		}
		#endregion //IsVisibleOnRibbonGroup

        #region IsVisibleOnToolbar
        internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
        {
            // Only UltraToolbar instances can show this tool, not other toolbar kinds.
            return base.IsVisibleOnToolbar(toolbar) && toolbar is UltraToolbar;
        }
        #endregion //IsVisibleOnToolbar

		#region IsVisibleOnToolbars
		/// <summary>
		/// Determines if the tool is visible on toolbars
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get 
			{
				// If the UltraToolbarsManager is in design mode
				// we're not going to hook the control so the
				// tool needs to be visible.
				//
                UltraToolbarsManager manager = this.ToolbarsManager;
				// With no manager, in design mode, or when a control is set, the tool is visible.
				// A runtime tool without a control stays hidden on toolbars.
				if (null == manager || manager.IsDesignMode || null != this.ExtraSharedProps.Control)
					return true;

				return false; 
			}
		}
		#endregion //IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars
		/// <summary>
		/// Indicates whether an instance of the tool should be created to display 
		/// it on vertically positioned toolbars and zone docked toolbars regardless 
		/// of the cusomization.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				// The Hide style hides the tool on vertical toolbars whatever the horizontal
				// visibility is.
				if (this.ExtraSharedProps.VerticalDisplayStyle == VerticalDisplayStyle.Hide)
				{
					return false;
				}

				return this.IsVisibleOnToolbars;
			}
		}
		#endregion //IsVisibleOnVerticalToolbars
		
		#region MinimumSize
		/// <summary>
		/// Gets the minimum size of the tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Size MinimumSize { get { return this.CalculateLogicalSizeHelper(true); } }
		#endregion //MinimumSize

		#region OnActivate
		/// <summary>
		/// Called when the tool has been activated
		/// </summary>
        protected internal override void OnActivate()
        {
            // If we're setting the focus to the tool that contains
            // the shared control, then set the focus to the contained
            // control.
            //
            if (this.ExtraSharedProps.ToolWithControl == this.ToolBeingDisplayed &&
                null != this.Control &&
                !this.Control.ContainsFocus)
            {
                Control parent = ToolbarsManagerUtilities.GetParent(this.Control);
                // The control is activated through its container control. Without a container this
                // step is skipped.
                IContainerControl container = parent != null ? ToolbarsManagerUtilities.GetContainerControl(parent) : null;

                if (container != null)
                    ToolbarsManagerUtilities.SetActiveControl(container, this.Control);
            }

            base.OnActivate();
        }
        #endregion //OnActivate

		#region OnCustomizeModeBegin
		/// <summary>
		/// Called when the toolbar has entered customization mode.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			// During Customize Mode, contained Controls should not be visible to the End User.
			// Their position will be restored to what they were prior to customization when
			// customization ends.
			//
			this.ExtraSharedProps.OnCustomizeModeBegin();
        }
        #endregion //OnCustomizeModeBegin

		#region OnCustomizeModeEnd
		/// <summary>
		/// Called when the tool is no longer in customization mode.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			// Restore the position the contained Control had prior to customization.
			//
			this.ExtraSharedProps.OnCustomizeModeEnd();
        }
		#endregion //OnCustomizeModeEnd

        #region OnDeactivate
        /// <summary>
        /// Called when the tool has been deactivated
        /// </summary>
        protected internal override void OnDeactivate()
        {
            // Transfer focus to the popup control that displays the tool.
            //
            Control control = this.Control;

            if (null != control && control.Focused)
            {
                UIElement ui = this.UIElement;

                if (null != ui)
                {
	                Control ctl = ui.Control;

                    // This walks up from the element's control to the nearest popup and gives
                    // focus to it, so focus leaves the hosted control when the tool deactivates.
                    while (ctl != null)
                    {
                        if (ctl is PopupControlBase)
                        {
                            ((PopupControlBase)ctl).TakeFocus();
                            break;
                        }

                        ctl = ToolbarsManagerUtilities.GetParent(ctl);
                    }
                }
            }

            base.OnDeactivate();
        }
        #endregion //OnDeactivate

        #region OnSubObjectPropChanged
        /// <summary>
		/// Called when an object that is a subobject of this class notifies us a property is changed. Used by ControlContainerTool to resize the control container tool whenever a tool property is changed.
		/// </summary>
		/// <param name="propChange">Contains information about the property that is changing.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// set the resize pending so that we don't resize the control because
			// of the changes in the table. this way when the table settings are
			// coalesced, we'll resize the control if the width/height was set.
			//
			this.ResizePending = true;

			// call the base to proceed normally.
			//
			base.OnSubObjectPropChanged( propChange );

			// Make sure that if the association is changed immediately
			// that the control is visible/hidden based on the Visible property.
			//
			this.SynchronizeVisibleSetting();

			// Only width changes push back into the control. Other tool properties only mark a
			// resize as pending and resync visibility.
			if (propChange.PropId is PropertyIds)
			{
				switch ((PropertyIds)propChange.PropId)
				{												
					case PropertyIds.Width:
						this.SynchronizeControlWidthFromTool();
						break;
				}
			}
		}
        #endregion //OnSubObjectPropChanged

		#region OnToolbarManagerDisposing
		internal override void OnToolbarManagerDisposing()
		{
			ControlContainerUtilities.OnToolbarManagerDisposing(this);

			base.OnToolbarManagerDisposing();
		}
		#endregion //OnToolbarManagerDisposing

		#region SyncControlAfterLoad
		internal override void SyncControlAfterLoad()
		{
			// After load, the name is taken from the control where needed. When no tool holds the
			// control yet, the manager is asked to assign one.
			if (this.ExtraSharedProps.SyncControlWithName(true))
			{
				if (null == this.ToolWithContainedControl)
					this.ToolbarsManager.InternalSetToolWithControlHelper(null, this, null);
			}

			base.SyncControlAfterLoad();
		}
		#endregion //SyncControlAfterLoad
		
		#region OnVisibleChanged
		/// <summary>
		/// Called when the visible property of the instance has been modified
		/// </summary>
		protected internal override void OnVisibleChanged()
		{
			this.SynchronizeVisibleSetting();
		}
		#endregion //OnVisibleChanged

        #region ShouldSerializeWidthProperties
        /// <summary>
        /// Controls where serialization should include the width properties
        /// </summary>
        protected internal override bool ShouldSerializeWidthProperties
        {
            get { return true; }
        }
		#endregion //ShouldSerializeWidthProperties

		#region ToolWithContainedControl
		/// <summary>
		/// Gets the tool that contains the shared contained control.
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl
		{ 
			get { return this.ExtraSharedProps.ToolWithControl; }
		}
		#endregion //ToolWithContainedControl

		#region UIRoleOnMenus
		/// <summary>
		/// Identifies the default role for the ToolBase on MenuToolUsers.
		/// </summary>
		/// <value>Returns null since <see cref="IsVisibleOnMenus"/> is false.</value>
		/// <remarks>Subclasses should override this property to specify the appropriate role for the Tool.</remarks>
		public override AppStyling.UIRole UIRoleOnMenus
		{
			get 
			{ 
				if (!this.IsVisibleOnMenus)
					return null;

				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if (null == manager)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemControlContainer);
			}            
		}

		/// <summary>
		/// Identifies the default role for the ControlContainerToolUIElement on RibbonGroups.
		/// </summary>
		/// <value>The <see cref="AppStyling.UIRole"/> associated with the ribbon group control container items.</value>
		public override AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get 
			{ 
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if (null == manager)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemControlContainer);
			}            
		}

		/// <summary>
		/// Identifies the default role for the ToolBase on ToolbarUsers.
		/// </summary>
		/// <value>The role for horizontal or vertical toolbar control container items.</value>
		/// <remarks>Subclasses should override this property to specify the appropriate role for the Tool.</remarks>
		public override AppStyling.UIRole UIRoleOnToolbars
		{
            // The role depends on whether the tool is vertical or horizontal.
            //
			get 
			{ 
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemControlContainer : StyleUtils.Role.ToolbarItemControlContainer);
			}            
		}
		#endregion //UIRoleOnMenus

			#endregion //Base class overrides

		#region ExtraSharedPropsCount
		/// <summary>
		/// This count adds one to the base count to reserve the slot that ExtraSharedProps uses.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected override int ExtraSharedPropsCount
		{
			get { return 1 + base.ExtraSharedPropsCount; }
		}
		#endregion //ExtraSharedPropsCount

        #region ExtraSharedProps
        /// <summary>
        /// The extra shared props for this class live in the slot right after the base class's
        /// slots. ExtraSharedPropsCount reports one extra slot to reserve it.
        /// </summary>
        private ControlContainerToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                ControlContainerToolExtraSharedProps ep =
                    this.GetExtraSharedProps(base.ExtraSharedPropsCount) as
                    ControlContainerToolExtraSharedProps;

                if ( null == ep )
                {
					// When the props are created lazily, their owner is the root tool where one
					// exists, so every instance shares props owned by the same tool.
					if (this.SharedProps.RootTool != null)
					{
						ep = new ControlContainerToolExtraSharedProps( this.SharedProps.RootTool as ControlContainerTool );
					}
					else
					{
                    ep = new ControlContainerToolExtraSharedProps( this );
					}

                    this.SetExtraSharedProps( ep,
                        base.ExtraSharedPropsCount );
                }
                                
                return ep;
            }
        }
        #endregion //ExtraSharedProps

        #region CreateUIAutomationStub
        /// <summary>
        /// Creates the UIAutomation stub.
        /// </summary>
        /// <returns>The stub instance.</returns>
        protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new ControlContainerToolUiaProviderStub(this);
        }
        #endregion //CreateUIAutomationStub

        #region ControlContainerToolConverter class
		/// <summary>
		/// Translates a control container tool to and from another format.
		/// </summary>
        public class ControlContainerToolConverter : ExpandableObjectConverter 
        {
            #region CanConvertTo
			/// <summary>
			/// Determines whether the control container tool can be converted to the specified type.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A Type that specifies the type to which you want to convert.</param>
			/// <returns>boolean indicating if conversion is possible.</returns>			
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType) 
            {                
                if (destinationType == typeof(InstanceDescriptor))
                    return true;
                
                return base.CanConvertTo(context,destinationType);
            }
            #endregion //CanConvertTo

            #region ConvertTo            
			/// <summary>
			/// Converts the control container tool to the specified type.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> of the object being converted. A null reference (Nothing in Visual Basic) is valid, and the current culture is assumed.</param>
			/// <param name="value">The <see cref="Object"/> being converted.</param>
			/// <param name="destinationType">The Type to convert the object to.</param>
			/// <returns>The converted <see cref="Object"/>.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {                
                if ( typeof( InstanceDescriptor ) == destinationType )                    
                {                    
                    // The designer recreates the tool through the public constructor that takes a
                    // string, passing only the key. Other properties are serialized separately.
                    ConstructorInfo ctor = typeof( ControlContainerTool ).GetConstructor( new Type[] { typeof( string ) } );
					ControlContainerTool tool = ( ControlContainerTool )value;
					return new InstanceDescriptor( ctor, new object[] { tool.Key }, false );				
				}				
                
                return base.ConvertTo(context, culture, value, destinationType);
            }
            #endregion //ConvertTo
		}
		#endregion //ControlContainerToolConverter class

        #region ControlContainerToolExtraSharedProps class
		private class ControlContainerToolExtraSharedProps : Infragistics.Shared.SubObjectBase, IControlContainerExtraSharedProps
		{
            // The shared props will always have a reference to the 
            // owning ControlContainerTool.
            //
            private ControlContainerTool owningTool;
			private Control control;

            private string controlName;
            private ToolBase toolWithControl;
            internal bool canSetWidth;

            // Position of contained Control prior to customization
            private Point locationPreCustomize;

            // True if toolbars are in customization mode
            private bool customizing = false;

            // Vertical toolbar display style
            internal VerticalDisplayStyle verticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;

            private bool synchronizingWidth;

			#region Constructor
			internal ControlContainerToolExtraSharedProps(ControlContainerTool owningTool)
			{
                this.owningTool = owningTool;
			}
			#endregion Constructor

            #region Public Properties

            #region CanSetWidth

            internal bool CanSetWidth
            {
                get { return this.canSetWidth; }
                set
                {
                    if (value != this.canSetWidth)
                    {
                        // VerifyCanBeModified runs before the field changes, so a refused
                        // modification leaves the value as it was.
                        this.owningTool.VerifyCanBeModified();
                        this.canSetWidth = value;
                        owningTool.CallNotifyPropChange(PropertyIds.CanSetWidth);
					}
				}
			}
            #endregion //CanSetWidth

            #region Control
            public Control Control
            {
                get 
				{
                    return control;
				}
                set
                {
                    if (value != control)
                    {
						this.owningTool.VerifyCanBeModified();

                        // Release the tool that the control was associated with.
                        //
                        if (this.owningTool.ToolWithContainedControl != null)
                            this.owningTool.ToolWithContainedControl.SetToolWithContainedControl(false, null);

                        this.control = value;
                        // The name is refreshed from the new control so that ControlName and
                        // serialization follow it. A null control gives whatever GetName returns
                        // for null.
                        this.controlName = ToolbarsManagerUtilities.GetName(this.control);
                        UltraToolbarsManager manager = this.owningTool.ToolbarsManager;

						// The holder is only reassigned once the manager is initialized. During
						// load this is handled later by SyncControlAfterLoad.
						if (this.control != null && null != manager && manager.Initialized)
							manager.InternalSetToolWithControlHelper(this.owningTool.ToolWithContainedControl, this.owningTool.SharedProps.RootTool, null);

                        this.owningTool.CallNotifyPropChange(PropertyIds.Control);

                        // OnControlSet runs last so that it hooks events on the newly stored
                        // control.
                        this.owningTool.OnControlSet();
					}
				}
			}
            #endregion //Control

            #region ControlName
            internal string ControlName
            {
                get 
				{
                    if (null != this.control)
                        return ToolbarsManagerUtilities.GetName(control);

                    return controlName;
				}
                set
                {
                    // An empty name is treated the same as null, so "" never becomes a name that
                    // can be looked up.
                    if (null != value && value.Length == 0)
                        value = null;

                    if (value != this.controlName)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.controlName = value;
                        // With false, a null name clears the control instead of taking the name
                        // from it.
                        this.SyncControlWithName(false);
                    }
                }
            }
            #endregion //ControlName

            #region SynchronizingWidth
            internal bool SynchronizingWidth
            {
                get { return this.synchronizingWidth; }
                set { this.synchronizingWidth = value; }
            }
            #endregion //SynchronizingWidth

			#region VerticalDisplayStyle
			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get { return this.verticalDisplayStyle; }
				set
				{
					if (value != this.verticalDisplayStyle)
					{
						this.owningTool.VerifyCanBeModified();

						// Undefined enum values are rejected only after VerifyCanBeModified
						// passes, and before the value is stored or a change notification is
						// raised.
						if (!Enum.IsDefined(typeof(VerticalDisplayStyle), value))
							throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_51"));

						this.verticalDisplayStyle = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.VerticalDisplayStyle);
					}
				}
			}
			#endregion //VerticalDisplayStyle

            #region ToolWithControl
            internal ToolBase ToolWithControl
            {
                get 
				{
                    if (this.toolWithControl == null)
                        return null;

                    // This yields null while the control has no parent. If Control itself is null,
                    // the exception is swallowed and the stored tool is returned.
                    try 
					{
                        if (this.Control.Parent == null)
                            return null;
					}
                    catch { }

                    return this.toolWithControl;
				}
                set 
            	{
                    if (value != this.toolWithControl)
                    {
                        ControlContainerTool currentTool = null;

                        // The Enter handler moves from the old holder tool to the new one, so only
                        // the tool that holds the shared control reacts when the control gains
                        // focus.
                        if (this.toolWithControl != null)
                            currentTool = this.toolWithControl.UnderlyingTool as ControlContainerTool;

                        if (currentTool != null && this.Control != null)
                            this.Control.Enter -= new EventHandler(currentTool.OnControlEnter);

                        this.toolWithControl = value;

                        if (this.toolWithControl != null)
                            currentTool = this.toolWithControl.UnderlyingTool as ControlContainerTool;

                        if (currentTool != null && this.Control != null)
                            this.Control.Enter += new EventHandler(currentTool.OnControlEnter);
                    }
				}
            }
            #endregion //ToolWithControl

            #endregion //Public Properties

            #region Methods

            #region OnCustomizeModeBegin

            internal void OnCustomizeModeBegin()
            {
                // Don't permit if there is no control or already
                // in customize mode.
                //
                if (this.customizing || this.control == null)
                    return;

                this.customizing = true;

                // In design mode the flag is set but the control is not moved. OnCustomizeModeEnd
                // skips the restore in design mode for the same reason, so the two calls stay
                // paired.
                if (owningTool.ToolbarsManager.IsDesignMode)
                    return;

                this.locationPreCustomize = this.control.Location;
                // The control is hidden by moving it far off-screen rather than toggling Visible,
                // and the old location is kept for the restore.
                control.Location = new Point(-10000, -10000);
            }
            #endregion //OnCustomizeModeBegin

            #region OnCustomizeModeEnd

            internal void OnCustomizeModeEnd()
            {
                // Only permit if in customize mode.
                //
                if (!this.customizing)
                    return;

                this.customizing = false;

                if (owningTool.ToolbarsManager.IsDesignMode)
                    return;

                // The control may have been cleared during customization, so the restore is
                // skipped when it is null.
                if (this.control != null)
                    this.control.Location = this.locationPreCustomize;
            }
            #endregion //OnCustomizeModeEnd

            #region SyncControlWithName
            // allowUpdateControlName - If true and the control name is null,
            //                       the control name is taken from the control
            //                       instead of the control being set to null.
            //
            public bool SyncControlWithName(bool allowUpdateControlName)
            {
                // With a null name, true adopts the current control's name and false drops the
                // control. Either way the props count as in sync.
                if (null == this.controlName)
                {
                    if (allowUpdateControlName)
                    {
                        if (null != Control)
                            controlName = ToolbarsManagerUtilities.GetName(this.Control);
                    }
                    else
                        this.Control = null;
                    
                    return true;
                }

                // The control already matches the name, so no lookup is needed.
                if (control != null && ToolbarsManagerUtilities.GetName(control) == controlName)
                    return true;

                UltraToolbarsManager manager = owningTool.ToolbarsManager;

                if (null != manager && manager.Initialized)
                {
                    Control o = manager.GetControlFromName(controlName);

                    if (o != null)
                    {
                        Control = o;
                        return true;
                    }
                }

                // Reached when the name cannot be resolved, or the manager is missing or not yet
                // initialized. The control is cleared, the name kept, and false is returned.
                string name = controlName;
                Control = null;
                controlName = name;
                return false;
            }
            #endregion //SyncControlWithName
			
			#endregion //Methods
        }
        #endregion //ControlContainerToolExtraSharedProps class

        #region ControlContainerToolUiaProviderStub class
        /// <summary>
        /// UIAutomation provider stub for the ControlContainerTool.
        /// </summary>
        public class ControlContainerToolUiaProviderStub : ToolBase.ToolBaseUiaProviderStub
        {
            internal ControlContainerToolUiaProviderStub(ControlContainerTool tool)
                : base(tool) { }

            /// <summary>
            /// Gets the type of the control.
            /// </summary>
            /// <returns>The group control type.</returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Group;
            }
        }
        #endregion //ControlContainerToolUiaProviderStub class
    }
}
