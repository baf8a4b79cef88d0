using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A class that can be used as an Editor button that drops down a form.
	/// </summary>
	public class DropDownEditorButton : DropDownEditorButtonBase, IDropDownResizeHandleOwner
	{
		private Control control;
		private bool isDroppedDown = false;
		private static Dictionary<Control, DropDownEditorButton> dropDownTable = null;
		private EmbeddableUIElementBase editorElement = null;

		#region Private Members



		private bool autoFocus = true;

		private DropDownResizeHandleStyle dropDownResizeHandleStyle = DropDownResizeHandleStyle.Default;
		private AppearanceHolder dropdownResizeHandleAppearanceHolder;

		// Maintain a PreferredDropDownSize when the dropdown is resized
		private Size preferredDropDownSize = Size.Empty;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="DropDownEditorButton"/> class.
		/// </summary>
		public DropDownEditorButton()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="DropDownEditorButton"/> class.
		/// </summary>
		/// <param name="key">The key of the button.</param>
		public DropDownEditorButton(string key) 
			: base(key) 
		{
		}


		#endregion //Constructors

		#region Events

		/// <summary>
		/// Occurs before the resize operation begins to resize the dropdown.
		/// </summary>
		public event EventHandler BeforeDropDownResizeStart;

		/// <summary>
		/// Occurs after the resize operation that resizes the dropdown has completed.
		/// </summary>
		public event EventHandler AfterDropDownResize;

		#endregion //Events

		#region Properties

		#region Public Properties

		#region Control

		/// <summary>
		/// Gets/Sets the <see cref="Control"/> that is dropped down for this button.
		/// </summary>
		[TypeConverter(typeof(DropDownEditorButtonControlConverter))]
		[LocalizedDescription("LD_DropDownEditorButton_P_Control")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		public Control Control
		{
			get { return this.control; }
            set
            {
                if (this.control == value)
                    return;

                // Changing the control while it is shown would leave the manager and the lookup
                // table pointing at the old control.
                if (this.isDroppedDown)
                {
                    throw new InvalidOperationException("The 'Control' property cannot be changed while the control is dropped down.");
                }

                this.control = value;

                // The newly assigned control is hidden so it only appears when dropped down. Null
                // is ignored.
                DropDownEditorButton.HideControl(this.Control);

                this.NotifyPropChange(EditorButtonPropertyId.Control);
            }
		}

		#endregion //Control

        #region IsDroppedDown

        /// <summary>
        /// Indicates if the associated control, if any, is currently dropped down.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsDroppedDown
        {
            get
            {
                if (false == this.isDroppedDown)
                    return false;

                return true;
            }
        }

        #endregion //IsDroppedDown

		#region AutoFocus

		/// <summary>
		/// Determines if the <see cref="Control"/> should be focused when it is displayed
		/// </summary>
		[DefaultValue(true)]
		public bool AutoFocus
		{
			get { return this.autoFocus; }
			set
			{
				this.autoFocus = value;
			}
		}

		#endregion //AutoFocus

		#region DisplayStyle

		EmbeddableElementDisplayStyle IDropDownResizeHandleOwner.DisplayStyle
		{
			get
			{
				if (this.editorElement != null && this.editorElement.Owner != null)
					return this.editorElement.Owner.GetDisplayStyle(this.editorElement.OwnerContext);

				return EmbeddableElementDisplayStyle.Default;
			}
		}

		#endregion //DisplayStyle

		#region DropDownResizeHandleStyle

		/// <summary>
		/// Gets/Sets the style of the resize handle and caption that are drawn in the lower right corner of the dropdown.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The DropDownResizeHandleStyle determines whether a caption will appear in the lower right corner of the 
		/// dropdown associated with the editor button and if the dropdown can be resized by the user. When the 
		/// DropDownResizeHandleStyle is set to <see cref="Infragistics.Win.DropDownResizeHandleStyle.None"/>, 
		/// no handle or caption are drawn and the dropdown cannot be resized by the user. When it is set 
		/// to <see cref="Infragistics.Win.DropDownResizeHandleStyle.Default"/> the default style is resolved 
		/// and used for this editor button instead.
		/// </para>
		/// <para class="body">
		/// This resolved value of this property is used when the dropdown is displayed and 
		/// determines if the size grip will appear at the bottom right corner of the dropdown.
		/// </para></remarks>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleStyleResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleAppearance"/>
		[LocalizedDescription("LD_DropDownEditorButton_P_DropDownResizeHandleStyle")]
		[LocalizedCategory("LC_Behavior")]
		public DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get { return this.dropDownResizeHandleStyle; }
			set
			{
				if (this.dropDownResizeHandleStyle != value)
				{
					if (false == System.Enum.IsDefined(typeof(DropDownResizeHandleStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("DropDownResizeHandleStyle", (int)value, typeof(DropDownResizeHandleStyle));

					this.dropDownResizeHandleStyle = value;
					this.NotifyPropChange(EditorButtonPropertyId.DropDownResizeHandleStyle);
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleStyle"/> to its 
		/// default value of <see cref="Infragistics.Win.DropDownResizeHandleStyle.Default"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleStyleResolved"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownResizeHandleStyle()
		{
			this.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
		}

		/// <summary>
		/// Returns true if the property should be persisted in code serialization.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, false otherwise</returns>
		protected bool ShouldSerializeDropDownResizeHandleStyle()
		{
			return Infragistics.Win.DropDownResizeHandleStyle.Default != this.dropDownResizeHandleStyle;
		}

		#endregion //DropDownResizeHandleStyle

		#region DropDownResizeHandleStyleResolved

		/// <summary>
		/// Returns the resolved <see cref="Infragistics.Win.DropDownResizeHandleStyle"/> for the editor button which takes
		/// into account the default settings.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This resolved value of this property is used when the 
		/// dropdown is displayed and determines if a size grip will be 
		/// displayed in the bottom right corner of the dropdown.
		/// </para></remarks>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinEditors.DropDownEditorButton.DropDownResizeHandleAppearance"/>
		[Browsable(false)]
		[LocalizedDescription("LD_DropDownEditorButton_P_DropDownResizeHandleStyleResolved")]
		[LocalizedCategory("LC_Behavior")]
		public DropDownResizeHandleStyle DropDownResizeHandleStyleResolved
		{
			get
			{
				return DropDownManager.GetResolvedDropDownHandleStyle(this.DropDownResizeHandleStyle);
			}
		}

		#endregion //DropDownResizeHandleStyleResolved

		#region DropDownResizeHandleAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> to apply to the resize handle and caption in the bottom right corner of the dropdown.
		/// </summary>
		/// <value>
		/// An <see cref="Infragistics.Win.AppearanceBase"/> object defining the formatting characteristics.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// This appearance is used when the 
		/// dropdown is displayed and determines the backcolor and border of the
		/// size grip and the image of the resize handle drawn in the bottom right 
		/// corner.
		/// </para></remarks>
		[LocalizedDescription("LD_UltraDropDownBase_P_DropDownResizeHandleAppearance")]
		[LocalizedCategory("LC_DropDownResizeHandleAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DropDownResizeHandleAppearance
		{
			get 
			{
				if (null == this.dropdownResizeHandleAppearanceHolder)
				{
					this.dropdownResizeHandleAppearanceHolder = new AppearanceHolder();
					this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.dropdownResizeHandleAppearanceHolder.Appearance;
			}

			set
			{
				if (null == this.dropdownResizeHandleAppearanceHolder)
				{
					this.dropdownResizeHandleAppearanceHolder = new AppearanceHolder();
					this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.dropdownResizeHandleAppearanceHolder.Appearance = value;
				this.NotifyPropChange(EditorButtonPropertyId.DropDownResizeHandleAppearance, null);
			}
		}

		/// <summary>
		/// Resets the <see cref="DropDownEditorButton.DropDownResizeHandleAppearance"/> 
		/// to its default settings.
		/// </summary>
		/// <seealso cref="DropDownResizeHandleAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownResizeHandleAppearance()
		{
			if (this.HasDropdownResizeHandleAppearance)
			{
				this.dropdownResizeHandleAppearanceHolder.Reset();
				this.NotifyPropChange(EditorButtonPropertyId.DropDownResizeHandleAppearance);
			}
		}

		/// <summary>
		/// Returns true if the property should be persisted in code serialization.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, false otherwise</returns>
		protected bool ShouldSerializeDropDownResizeHandleAppearance()
		{
			return this.HasDropdownResizeHandleAppearance && this.dropdownResizeHandleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Indicates is the <see cref="DropDownResizeHandleAppearance" /> property has been set to a non-default value.
		/// </summary>
		/// <seealso cref="DropDownResizeHandleAppearance"/>
		[Browsable(false)]
		public bool HasDropdownResizeHandleAppearance
		{
			get
			{ 
				return null != this.dropdownResizeHandleAppearanceHolder 
					&& this.dropdownResizeHandleAppearanceHolder.HasAppearance;
			}
		}

		#endregion //DropDownResizeHandleAppearance

		#region PreferredDropDownSize

		/// <summary>
		/// Returns or sets the size of the dropdown.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If an empty size is supplied, the dropdown will be sized automatically based on its content and any 
		/// <see cref="DropDownEditorButton.DropDownResizeHandleStyleResolved">resize-handle</see> that appears.
		/// </para></remarks>
		public Size PreferredDropDownSize
		{
			get { return this.preferredDropDownSize; }
			set 
			{
				// Values set through the public property are scaled down by the owner's zoom
				// factor before being stored, so the stored size is unzoomed. The interface setter
				// stores its value as given.
				Size size = ((IDropDownResizeHandleOwner)this).GetScaledSize(value, true);
				this.SetPreferedDropDownSize(size, true);
			}
		} 

		/// <summary>
		/// Resets the value of the <see cref="PreferredDropDownSize"/> property to its default value
		/// which will cause the dropdown to be sized automatically based on its content and any 
		/// <see cref="DropDownEditorButton.DropDownResizeHandleStyleResolved">resize-handle</see> that appears.
		/// </summary>
		/// <seealso cref="PreferredDropDownSize"/>
		/// <seealso cref="ShouldSerializePreferredDropDownSize"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPreferredDropDownSize()
		{
			this.PreferredDropDownSize = Size.Empty;
		}

		/// <summary>
		/// Returns true if the property should be persisted in code serialization.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, false otherwise</returns>
		/// <seealso cref="PreferredDropDownSize"/>
		/// <seealso cref="ResetPreferredDropDownSize"/>
		protected bool ShouldSerializePreferredDropDownSize()
		{
			return this.preferredDropDownSize != Size.Empty;
		}

		/// <summary>
		/// Returns or sets the preferred size of the drop-down when <see cref="Control"/> is displayed.
		/// </summary>
		Size IDropDownResizeHandleOwner.PreferredDropDownSize
		{
			get { return this.PreferredDropDownSize; }
			set 
			{
				// When the PreferredDropDownSize is set through the interface, we shouldn't refresh the dropdown
				// because no changes have occurred that would require the dropdown to be refreshed.
				this.SetPreferedDropDownSize(value, false); 
			}
		}

		/// <summary>
		/// Assigning the same size does nothing: no property-change notification and no refresh.
		/// Only the public property passes true, so only it repositions an open dropdown.
		/// </summary>
		private void SetPreferedDropDownSize(Size value, bool refreshIfDroppedDown)
		{
			if (this.preferredDropDownSize != value)
			{
				this.preferredDropDownSize = value;
				this.NotifyPropChange(ValueListPropIds.PreferredDropDownSize);

				if (refreshIfDroppedDown)
					this.RefreshDropDownSize();
			}
		}

		#endregion //PreferredDropDownSize

		#endregion //Public Properties

		#endregion //Properties

		#region Methods

		#region Public Methods

		/// <summary>
		/// Returns a clone of this instance of the <see cref="DropDownEditorButton"/> object.
		/// </summary>
		/// <returns>A clone of this instance of the button</returns>
		public override object Clone()
		{
			DropDownEditorButton cloned = new DropDownEditorButton();
			cloned.InitializeFrom(this);

			return cloned;
		}

		#endregion //Public Methods

		#region Internals Methods

		internal override protected void InitializeFrom(EditorButtonBase button)
		{
			base.InitializeFrom (button);

			DropDownEditorButton o = button as DropDownEditorButton;

			if (null == o)
				return;

			// The control reference is shared with the source, not copied. Preferred size is not
			// copied.
			this.control = o.control;

			this.dropDownResizeHandleStyle = o.DropDownResizeHandleStyle;

			// Touching the getter creates the holder and hooks its change event before it is
			// copied into.
			if (o.HasDropdownResizeHandleAppearance)
			{
				// touch the appearance to ensure that the holder is created
				AppearanceBase appearance = this.DropDownResizeHandleAppearance;
				this.dropdownResizeHandleAppearanceHolder.InitializeFrom(o.dropdownResizeHandleAppearanceHolder);
			}
			else
				this.ResetDropDownResizeHandleAppearance();
		}

		/// <summary>
		/// Called to create an instance descriptor. This is an advanced concept used in design 
		/// time code serialization that should not be used from user code.
		/// </summary>
		/// <param name="context">The design-time serializer context for the method.</param>
		/// <returns>An InstanceDescriptor or null.</returns>
		/// <exclude/>
		protected override InstanceDescriptor CreateInstanceDescriptor(System.ComponentModel.ITypeDescriptorContext context)
		{
			Type type = typeof(DropDownEditorButton);

			// A non-empty key is serialized through the string constructor. Otherwise the
			// parameterless one is used.
			if (this.Key != null && this.Key.Length > 0)
			{
				return new InstanceDescriptor
					(
					type.GetConstructor(new Type[] { typeof(string) }),
					new object[] { this.Key },
					false
					);
			}

			return new InstanceDescriptor
				(
				type.GetConstructor(Type.EmptyTypes),
				new object[0],
				false
				);
		}

        /// <summary>
        /// Closes up the control if it is currently dropped down.
        /// </summary>
        public override void CloseUp()
        {
            // Closing an already closed button does nothing. The flag is cleared before the
            // manager closes, so re-entrant calls from the close-up handler return early.
            if (this.isDroppedDown == false)
                return;

            this.isDroppedDown = false;

            if (this.Editor != null)
            {
				EmbeddableUIElementBase embeddable = this.editorElement ?? this.Editor.ElementBeingEdited;

                if (embeddable != null)
                {
                    // The owner's control is needed because the manager tracks dropdowns by owner.
                    Control owner = embeddable.Owner.GetControl(embeddable.OwnerContext);

                    DropDownManager.CloseDropDown(owner);
                }
            }

			// The cached element is cleared even when Editor is null.
			this.editorElement = null;
        }

		internal void InitEditorElement(EmbeddableUIElementBase editorElement)
		{
			this.editorElement = editorElement;
		}

        /// <summary>
        /// Drops the associated <see cref="Control"/> down if one is specified and the <see cref="EditorButtonBase.Editor"/>
        /// is in edit mode.
        /// </summary>
        public override void DropDown()
        {
            if (this.isDroppedDown)
                return;

            if (this.Editor == null || this.Control == null)
                return;

			// Cache the editor element
			EmbeddableUIElementBase editorElement = this.GetEditorElement();

            // check for isInEditMode
            if (false == this.Editor.IsInEditMode)
            {
				// Even if the editor isn't in edit mode, we should see if the embeddable element
				// owner always fires editor button events, and if so, just ignore the edit mode
				// check.
                if ( null == editorElement || !editorElement.Owner.AlwaysRaiseEditorButtonEvents(editorElement.OwnerContext) )
				    throw new InvalidOperationException("The associated editor must be in edit mode to be dropped down.");
            }

			if (editorElement != null)
			{
				Control owner = this.GetOwnerControl(editorElement);

				Rectangle rect = editorElement.Rect;
				Rectangle screenRect = owner.RectangleToScreen(rect);
				bool rightAlign = this.RightAlignDropDownResolved;

				Point location;

				if (rightAlign)
				{
					location = new Point(screenRect.Right, screenRect.Bottom);
				}
				else
				{
					location = new Point(screenRect.Left, screenRect.Bottom);
				}

                // The location is handed to the event args and read back from them, so handlers
                // can move the drop point.
                BeforeEditorButtonDropDownEventArgs eventArgs = new BeforeEditorButtonDropDownEventArgs(this, editorElement.Owner, editorElement.OwnerContext, location);

				this.OnBeforeDropDown(eventArgs);

                if (true == eventArgs.Cancel)
                    return;

                // Check to see if the embedded editor is still valid before we attempt to drop it down
                if (this.Editor == null)
                    return;

				// The before-drop-down handlers may end edit mode or move editing to another
				// element. The drop only proceeds if this element is still being edited, or if its
				// owner always raises editor button events.
				if (this.Editor.ElementBeingEdited != editorElement
                    &&  (null == editorElement || false == editorElement.Owner.AlwaysRaiseEditorButtonEvents(editorElement.OwnerContext)))
                    return;

				System.Drawing.Rectangle bounds = screenRect;

				// Make sure the handle of a MonthCalendar is created before it is dropped down.
				if (this.control is MonthCalendar)
				{
					// Reading Handle forces the handle to be created. The local variable itself is
					// never used.
					IntPtr handle = this.control.Handle;
				}

                this.editorElement = editorElement;

                // Call the static drop down method
                DropDownManager.DropDown(
					new DropDownManagerParameters(
						owner,
						this.Control,
						null,
						new EventHandler(this.OnCloseUp),
						bounds,
						this.Control.Size,
						eventArgs.Location, 
						rightAlign
					)
				{
					ClearExisting = true,
					AutoCloseUp = true,
					IgnoreClicksInExclusionArea = true,
					DropDownPosition = DropDownPosition.BelowExclusionRect, 
					EatMouseMessageOnAutoCloseup = true,					

					DropDownResizeHandleOwner = this,

					BeforeCloseUpHandler = new EventHandler(
						delegate( object s, EventArgs e)
						{ this.editorElement = null; })
				}
				);

                // The flag is set from the manager's actual state, not assumed. If the manager did
                // not open the dropdown, the flag stays false and the control is neither recorded
                // nor focused.
                this.isDroppedDown = this.Control != null && DropDownManager.IsDroppedDown(owner);

                if (this.isDroppedDown)
                {
                    DropDownEditorButton.AddToDropDownList(this, this.control);

                    if (this.autoFocus)
                        this.Control.Focus();
                }
			}
		}

		/// <summary>
		/// The event handler called by <see cref="DropDownManager"/> when the control
		/// is auto closed up.
		/// </summary>
		private void OnCloseUp(object sender, EventArgs e)
		{
            this.isDroppedDown = false;

            // Remove the reference we kept to the control up
            DropDownEditorButton.RemoveFromDropDownList(this, control);

			// Use a cached element in case we had a resize in the dropdown
			EmbeddableUIElementBase embeddableElement = this.editorElement;

			// There is a chance that we might not have a cached element
			if (this.editorElement == null && this.Editor != null &&  this.Editor.IsInEditMode)
				embeddableElement = this.Editor.ElementBeingEdited;

			this.OnAfterCloseUp(new EditorButtonEventArgs(this, embeddableElement == null ? null : embeddableElement.Owner, embeddableElement == null ? null : embeddableElement.OwnerContext));
		}

		/// <summary>
		/// Holds a reference to a control that has been dropped down.  Used in the <see cref="DropDownEditorButton.FromControl"/> method.
		/// </summary>
		/// <param name="button">The <see cref="DropDownEditorButton"/> that dropped the control down.</param>
		/// <param name="droppedDownControl">The control that was dropped down.</param>
		private static void AddToDropDownList(DropDownEditorButton button, Control droppedDownControl)
		{
			// Dictionary.Add throws if this control is already a key. That can happen if it is
			// still registered by another button that has not closed up.
			DropDownList.Add(droppedDownControl, button);
		}

		/// <summary>
		/// Removes a reference that was added through <see cref="DropDownEditorButton.AddToDropDownList"/>.
		/// </summary>
		/// <param name="button">The button that dropped the control down.</param>
		/// <param name="droppedDownControl">The control that was displayed.</param>
		private static void RemoveFromDropDownList(DropDownEditorButton button, Control droppedDownControl)
		{
			// Only the control is used as the key. Removing also unregisters it when another
			// button is the one that last added it.
			DropDownList.Remove(droppedDownControl);
		}

		/// <summary>
		/// Returns the dictionary that maintains a reference to controls displayed by embedded editors.
		/// </summary>
		private static Dictionary<Control, DropDownEditorButton> DropDownList
		{
			get
			{
				if (DropDownEditorButton.dropDownTable == null)
					DropDownEditorButton.dropDownTable = new Dictionary<Control, DropDownEditorButton>(4);

				return DropDownEditorButton.dropDownTable;
			}
		}

		/// <summary>
		/// Returns the <see cref="DropDownEditorButton"/> that has dropped down the specified control or one of its containers.
		/// </summary>
		/// <param name="control">The control to check.</param>
		/// <returns>The button that dropped the control down, or null if there is none.</returns>
		public static DropDownEditorButton FromControl(Control control)
		{
			// Testing the field first avoids creating the dictionary just to look in it.
			if (DropDownEditorButton.dropDownTable != null && DropDownEditorButton.DropDownList.Count > 0)
			{
                ICollection<Control> keys = DropDownEditorButton.dropDownTable.Keys;

                foreach (Control c in keys)
                {
                    // we support multiple embedded editors dropping down the same control
                    if (control == c || DropDownManager.IsChildControl(c, control))
                    {
                        return DropDownList[c];
                    }
                }
			}

			// We may not find a match, so just return null
			return null;
		}
		#endregion //Internals Methods

        #region Private Methods

        #region HideControl


        private static void HideControl(Control control)
        {
            if (control != null)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(control);

                // Call SetValue instead of simply setting the Visible property so the 
                // Value Changed event will fire.
                PropertyDescriptor p = props == null ? null : props["Visible"];

                if (p != null)
                {
                    p.SetValue(control, false);
                }
                else
                {
                    control.Visible = false;
                }
            }
        } 
        #endregion //HideControl

		/// <summary>
		/// Called to cleanup the instance. This would be equivelant to the dispose method of the button but since these items are primatives
		/// we want to call OnDispose and not Dispose.
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.dropdownResizeHandleAppearanceHolder)
			{
				// The handler is unhooked so the holder no longer refers back to this button.
				this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.dropdownResizeHandleAppearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion //Private Methods

		#endregion //Methods

		#region IDropDownResizeHandleOwner Members

		void IDropDownResizeHandleOwner.ResolveDropDownResizeHandleAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags appearancePropFlags)
		{
			// Use our cached editorElement so if we were resized, we'll use that element
			EmbeddableUIElementBase embeddableElement = this.editorElement;

			if (null == embeddableElement && this.Editor != null)
				embeddableElement = this.Editor.ElementBeingEdited;

			// With no element there is no role to resolve against, so only the button's own
			// appearance is merged.
			if (null == embeddableElement)
			{
				if (this.HasDropdownResizeHandleAppearance)
					this.DropDownResizeHandleAppearance.MergeData(ref appearanceData, ref appearancePropFlags);

				return;
			}

			// The style role may apply before and/or after the control's appearance. MergeData
			// fills only the properties not already set, so earlier sources take precedence.
			AppStyling.ResolutionOrderInfo resolutionOrderInfo;
			AppStyling.UIRole role = AppStyling.StyleUtilities.GetRole(embeddableElement, "DropDownEditorButtonDropDownResizeHandle", out resolutionOrderInfo);

			if (resolutionOrderInfo.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearanceData, ref appearancePropFlags, AppStyling.RoleState.Normal);

			if (this.HasDropdownResizeHandleAppearance && resolutionOrderInfo.UseControlInfo)
				this.DropDownResizeHandleAppearance.MergeData(ref appearanceData, ref appearancePropFlags);

			if (resolutionOrderInfo.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearanceData, ref appearancePropFlags, AppStyling.RoleState.Normal);
		}

		void IDropDownResizeHandleOwner.FireBeforeDropDownResizeStart()
		{
			this.OnBeforeDropDownResizeStart(System.EventArgs.Empty);
		}

		/// <summary>
		/// Called before the resize operation begins to resize the dropdown.
		/// </summary>
		protected virtual void OnBeforeDropDownResizeStart(System.EventArgs e)
		{
			if (this.BeforeDropDownResizeStart != null)
			{
				this.BeforeDropDownResizeStart(this, e);
			}
		}

		void IDropDownResizeHandleOwner.FireAfterDropDownResize()
		{
			this.OnAfterDropDownResize(System.EventArgs.Empty);
		}

		/// <summary>
		/// Called after the resize operation that resizes the dropdown has completed.
		/// </summary>
		protected virtual void OnAfterDropDownResize(System.EventArgs e)
		{
			if (this.AfterDropDownResize != null)
			{
				this.AfterDropDownResize(this, e);
			}
		}

		Size IDropDownResizeHandleOwner.GetScaledSize(Size originalSize, bool scaleDown)
		{
			// When the button is not associated with an editor, we
			// should return our originalSize
			if (this.Editor == null)
				return originalSize;

			// Need to adjust for the ZoomFactor
			UltraControlBase owner = this.GetOwnerControl() as UltraControlBase;

			if (null == owner)
				return originalSize;

			Size size = originalSize;

			// The height of the resize handle is not zoomed
			if (this.DropDownResizeHandleStyleResolved != DropDownResizeHandleStyle.None)
			{
				// The resize handle is a fixed 11 pixels that does not zoom, so it is removed
				// before scaling and added back after. Example: height 111 at zoom 2 scaling down
				// gives (111 - 11) / 2 + 11 = 61, not 55.
				size.Height -= 11;
			}

			size.Width = Utilities.GetZoomedValue(size.Width, owner.ZoomFactor, scaleDown);
			size.Height = Utilities.GetZoomedValue(size.Height, owner.ZoomFactor, scaleDown);

			if (this.DropDownResizeHandleStyleResolved != DropDownResizeHandleStyle.None)
			{
				size.Height += 11;
			}

			return size;
		}

		private EmbeddableUIElementBase GetEditorElement()
		{
			return this.editorElement ?? this.Editor.ElementBeingEdited;
		}

		private Control GetOwnerControl()
		{
			EmbeddableUIElementBase embeddable = this.GetEditorElement();

			if (embeddable == null)
				return null;

			return this.GetOwnerControl(embeddable);
		}

		private Control GetOwnerControl(EmbeddableUIElementBase editorElement)
		{
			Control owner = editorElement.Owner.GetControl(editorElement.OwnerContext);

			// A disposed or disposing owner is reported as null. Callers in DropDown do not check
			// for null.
			if (owner.IsDisposed || owner.Disposing)
				return null;

			return owner;
		}

		private bool RightAlignDropDownResolved
		{
			get
			{
				bool rightAlign;

				// With Default, the dropdown right-aligns when the editor is not an
				// EmbeddableEditorButtonBase or when this button sits in its right-side buttons.
				if (this.RightAlignDropDown == DefaultableBoolean.False)
					rightAlign = false;
				else if (this.RightAlignDropDown == DefaultableBoolean.True)
					rightAlign = true;
				else
				{
					EmbeddableEditorButtonBase embeddableEditor = this.Editor as EmbeddableEditorButtonBase;
					rightAlign = embeddableEditor == null || embeddableEditor.ButtonsRightInternal.Contains(this);
				}

				return rightAlign;
			}
		}

		private void RefreshDropDownSize()
		{
			// Refresh the dropdown to update its bounds to conform to the PreferredDropDownSize
			if (this.IsDroppedDown == false)
				return;

			if (this.Editor == null || this.Control == null)
				return;

			Control owner = this.GetOwnerControl();

			if (owner == null)
				return;

			bool rightAlign = this.RightAlignDropDownResolved;
			// IsDroppedDown being true implies DropDown cached an element, unless
			// BeforeCloseUpHandler has cleared it.
			Rectangle rect = this.editorElement.Rect;
			Rectangle screenRect = owner.RectangleToScreen(rect);

			Point location = rightAlign
				? new Point(screenRect.Right, screenRect.Bottom)
				: new Point(screenRect.Left, screenRect.Bottom);

			// An empty preferred size produces a zero-size exterior, which is passed to the
			// manager to calculate from.
			Rectangle exterior = new Rectangle(location, this.PreferredDropDownSize);

			Rectangle newRect = DropDownManager.CalculateDropRect(screenRect, exterior, owner, rightAlign, DropDownPosition.BelowExclusionRect, default(DropDownRepositionInfo));

			DropDownManager.ResetDropDownPositionAndSize(owner, newRect, screenRect);
		}

		#region DropDownEditorButtonControlConverter

		/// <summary>
		/// The type converter for the Control. It only allows controls that are not forms
		/// and that are not among the currently selected components.
		/// </summary>
		public class DropDownEditorButtonControlConverter : ReferenceConverter
		{
			/// <summary>
			/// Creates a new instance of the <see cref="DropDownEditorButtonControlConverter"/> class.
			/// </summary>
			/// <param name="type">The type of the referenced values.</param>
			public DropDownEditorButtonControlConverter(Type type)
				:
				base(type)
			{ }

			/// <summary>Determines whether this converter can convert an object in the given source type to the native type of the converter.</summary>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="value">The value that this string is being validated for.</param>
			protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
			{
				// Null is allowed so the property can be cleared.
				if (value == null)
					return true;

				Control control = value as Control;

				// Only allow for controls that are not forms
				if (control == null || control is Form)
					return false;

				// Without a context the selection cannot be checked, so every non-null control is
				// rejected.
				if (context == null)
					return false;

				// Don't allow any of the currently selected components.
				System.ComponentModel.Design.ISelectionService svc = context.GetService(typeof(System.ComponentModel.Design.ISelectionService)) as System.ComponentModel.Design.ISelectionService;

				if (svc != null)
				{
					ICollection componentsToCompareTo = svc.GetSelectedComponents();

					foreach (object component in componentsToCompareTo)
					{
						if (component == control)
						{
							return false;
						}
					}
				}

				return true;
			}

		}
		#endregion //DropDownEditorButtonControlConverter


		#endregion //IDropDownResizeHandleOwner Members
	}
}
