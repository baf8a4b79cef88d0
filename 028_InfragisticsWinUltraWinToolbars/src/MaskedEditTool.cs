using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MaskedEditTool Class

	/// <summary>
	/// A tool that displays an EmbeddableEditorBase object. 
	/// </summary>
	/// <remarks>
	/// <p class="body">The MaskedEditTool, based on the <see cref="EmbeddableEditorBase"/> object, is a Tool that contains an
	/// embedded <see cref="Infragistics.Win.EditorWithMask"/> object. This tool allows all of the validation and formatting functionality of
	/// the UltraMaskedEdit control to be exposed in different user interface areas.</p>
	/// <p class="body">For additional information on editors, see the <see cref="Infragistics.Win.EmbeddableEditorBase"/> class and the help on Editor Elements and Administration.</p>
	/// <seealso cref="Infragistics.Win.EditorWithMask"/>
	/// <seealso cref="Infragistics.Win.EmbeddableEditorBase"/>
	/// </remarks>
	[Serializable()]
	public class MaskedEditTool : Infragistics.Win.UltraWinToolbars.MaskedEditToolBase
	{
		#region Constructor
        /// <summary>
        /// Initializes a new <see cref="MaskedEditTool"/>
        /// </summary>
        /// <param name="key">The unique key of the tool.</param>
		public MaskedEditTool(string key) : base(key)
		{
		}
		#endregion // Constructor

		#region Protected Constructor when Deserializing
		/// <summary>
		/// Called during deserialization to restore state.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">The context of the operation.</param>
		protected MaskedEditTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
			
		}
		#endregion // Protected Constructor when Deserializing

		#region Properties

		#region DefaultMask

		/// <summary>
		/// Returns the mask used when the MaskInput property has not been set.
		/// </summary>
		protected internal override string DefaultMask
		{
			get
			{
				// No default mask. With MaskInput unset, MaskInputResolved is null here.
				return null;
			}
		}

		#endregion // DefaultMask

		#region UIRoles

        /// <summary>
        /// Returns the AppStyling.UIRole that should be used when drawing the
        /// edit area within the tool.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleForEditArea
		{ 
			// Vertical toolbars use the vertical edit-area role for both the edit area and the
			// tool itself.
			get
			{
				// Use the toolbar's Edit Area UI Role
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, 
                    StyleUtils.Role.ToolbarEditAreaMaskedEdit);
			}
		}

        /// <summary>
        /// Returns the AppStyling.UIRole that should be used when drawing this
        /// tool on menus.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemMaskedEdit);
            }
        }

        /// <summary>
        /// Returns the AppStyling.UIRole that should be used when drawing this
        /// tool on ribbon grouops.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                // Unlike the other role getters, a tool with no manager returns no ribbon role
                // instead of calling GetRole.
                return null != manager
                    ? StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemMaskedEdit)
                    : null;
            }
        }

        /// <summary>
        /// Returns the AppStyling.UIRole that should be used when drawing this
        /// tool on toolbars.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl,
                    StyleUtils.Role.ToolbarItemMaskedEdit);
            }
        }

		#endregion //UIRoles

		#endregion // Properties
	}

	#endregion //MaskedEditTool Class

	#region MaskedEditToolBase Class

	/// <summary>
	/// Provides methods and properties that are common to <see cref="MaskedEditTool"/>.
	/// </summary>
	[Serializable()]
	public abstract class MaskedEditToolBase : TextEditorToolBase, Infragistics.Win.IEditType
	{
		#region Private Class Members

		private MaskedEditToolBaseExtraSharedProps serializedProps;
        private bool inGetValue = false;

		#endregion //Private Class Members

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="MaskedEditToolBase"/>
		/// </summary>
        /// <param name="key">The unique key of the tool.</param>
        public MaskedEditToolBase(string key)
            : base(key)
		{
		
		}
		#endregion // Constructor

		#region Protected Constructor when Deserializing
		/// <summary>
		/// Called during deserialization to restore state.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">The context of the operation.</param>
		protected MaskedEditToolBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Deserialized settings go into a separate holder, not the shared props. Initialize
			// moves them across and then drops the holder.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
				
			while(infoEnum.MoveNext())
			{
				SerializationEntry currEntry = infoEnum.Current;

				switch(currEntry.Name)
				{
					// Each case name must match the name written in GetObjectData. A renamed key
					// would drop the setting without any error.
					case "MaskClipMode" :
						// The holder's current field, still the class default at this point, is
						// passed as the fallback value.
						this.SerializedProps.maskClipMode = (UltraWinMaskedEdit.MaskMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty (currEntry, typeof(UltraWinMaskedEdit.MaskMode), this.SerializedProps.maskClipMode);
						break;
					case "MaskDisplayMode" :
						this.SerializedProps.maskDisplayMode = (UltraWinMaskedEdit.MaskMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty (currEntry, typeof(UltraWinMaskedEdit.MaskMode), this.SerializedProps.maskDisplayMode);
						break;
					case "MaskInput" :
						this.SerializedProps.maskInput = (System.String) Infragistics.Shared.Serialization.Utils.DeserializeProperty (currEntry, typeof(System.String), this.SerializedProps.maskInput);
						break;
					case "PromptChar" :
						this.SerializedProps.promptChar = (System.Char) Infragistics.Shared.Serialization.Utils.DeserializeProperty (currEntry, typeof(System.Char), this.SerializedProps.promptChar);
						break;
					case "SpinButtonDisplayStyle" :
						this.SerializedProps.spinButtonDisplayStyle = (Infragistics.Win.SpinButtonDisplayStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty (currEntry, typeof(Infragistics.Win.SpinButtonDisplayStyle), this.SerializedProps.spinButtonDisplayStyle);
						break;
					case "Value" :
						this.SerializedProps.toolValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty (currEntry);
						break;
					default :
					{
						// An unknown entry only asserts in debug builds. In release builds it is
						// skipped and the rest of the data still loads.
						Debug.Assert (false, "Invalid entry in MaskedEditToolBase deserialization ctor! " + currEntry.Name);
						break;
					}
				}
			}
		}
		#endregion // Protected Constructor when Deserializing

		#region Properties

        #region DefaultMask

        /// <summary>
        /// Returns the mask used when the MaskInput property has not been set.
        /// </summary>
        protected internal abstract string DefaultMask
        {
            get;
        }

        #endregion // DefaultMask

        #region CurrentEditText

        /// <summary>
        /// Returns the current displayed text in the tool's text box. This property is read-only.
        /// </summary>
        /// <remarks>
        /// <p class="note">This property is not available at design-time.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentEditText
        {
            get
            {
                // Reads from the shared editor, so the first call creates that editor.
                return this.Editor.CurrentEditText;
            }
        }

        #endregion // CurrentEditText

        #region MaskInput

        /// <summary>
        /// Gets or sets the input mask.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>MaskInput</b> property to specify the input mask. If no input mask is specified, the tool will not validate the data during input and will reformat the display at the end of each editing session based on the
        /// tool's data type.</p>
        /// <p class="body">The string used for the <b>MaskInput</b> property determines the input masking behavior of the tool. Refer to the <see cref="Infragistics.Win.EditorWithMask.MaskInput"/> topic for more information.</p>
        /// <ul>
        /// <li>Minimum: Null (empty)</li>
        /// <li>Maximum: 255</li>
        /// </ul>
        /// <seealso cref="Infragistics.Win.EditorWithMask.MaskInput"/>
        /// </remarks>
        [LocalizedDescription("LD_MaskedEditToolBase_P_MaskInput")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        [TypeConverter(typeof(Infragistics.Win.MaskTypeConverter))]
        [Editor(typeof(Infragistics.Win.MaskUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MaskInput
        {
            get
            {
                return this.ExtraSharedProps.MaskInput;
            }
            set
            {
                this.ExtraSharedProps.MaskInput = value;
            }
        }

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskInput()
		{
			// Only the root tool serializes the shared settings, so instances do not write
			// duplicates. Null and empty masks both count as unset.
			if ( this.IsRootTool && null != this.ExtraSharedProps.MaskInput && this.ExtraSharedProps.MaskInput.Length > 0 )
				return true;

			return false;
		}
	
		/// <summary>
		/// Resets the property to its default value which is intended to be the same value as the root tool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskInput()
		{
            // Null rather than an empty string is the reset state. Both are treated as unset by
            // ShouldSerializeMaskInput and MaskInputResolved.
            this.MaskInput = null;
		}

        #endregion // MaskInput

        #region MaskInputResolved

        /// <summary>
        /// Returns the input mask. If the MaskInput property has not been 
        /// set, this property returns the default mask.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string MaskInputResolved
        {
            get
            {
                // An empty mask string is treated the same as null and falls back to DefaultMask.
                return null != this.MaskInput && this.MaskInput.Length > 0
                    ? this.MaskInput
                    : this.DefaultMask;
            }
        }

        #endregion // MaskInputResolved

        #region MaskDisplayMode

        /// <summary>
        /// Determines if the tool displays the current tool value in masked
        /// format when the tool is not in edit mode.
        /// </summary>
        /// <value>Allows or bans display of the tool value in masked format.</value>
        /// <remarks>
		/// <p class="body">Refer to the <see cref="Infragistics.Win.EditorWithMask.MaskDisplayMode"/> topic for information on the settings of the <b>MaskDisplayMode</b> property. </p>
		/// <p class="body">The default value for this property is IncludeBoth.</p>
        /// <seealso cref="MaskInput"/>
        /// </remarks>
		[LocalizedDescription("LD_MaskedEditToolBase_P_MaskDisplayMode")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public UltraWinMaskedEdit.MaskMode MaskDisplayMode
        {
            get
            {
				return this.ExtraSharedProps.MaskDisplayMode;
            }
            set
            {
				this.ExtraSharedProps.MaskDisplayMode = value;
            }
        }

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskDisplayMode()
		{
			// IncludeBoth must match MaskDisplayModeDefault. Otherwise a default value would be
			// written out, or a changed one left out.
			if ( this.IsRootTool && this.ExtraSharedProps.MaskDisplayMode != Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth )
				return true;

			return false;
		}
	
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDisplayMode()
		{
            this.MaskDisplayMode = UltraWinMaskedEdit.MaskMode.IncludeBoth;
		}

        #endregion // MaskDisplayMode

        #region MaskClipMode

        /// <summary>
        /// Determines if the tool allows partial user input.
        /// </summary>
        /// <value>Allows or bans partial user input.</value>
        /// <remarks>
		/// <p class="body">Refer to the <see cref="Infragistics.Win.EditorWithMask.MaskClipMode"/> topic for information on the settings of the <b>MaskClipMode</b> property.
		/// <seealso cref="Infragistics.Win.EditorWithMask.MaskClipMode"/></p>
		/// <p class="body">The default setting for this property is IncludeLiterals.</p>
        /// </remarks>
		[LocalizedDescription("LD_MaskedEditToolBase_P_MaskClipMode")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public UltraWinMaskedEdit.MaskMode MaskClipMode
        {
			get
			{
				return this.ExtraSharedProps.MaskClipMode;
            }
            set
            {
				this.ExtraSharedProps.MaskClipMode = value;
            }
        }

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskClipMode()
		{
			// IncludeLiterals must match MaskClipModeDefault.
			if ( this.IsRootTool && this.ExtraSharedProps.MaskClipMode != Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals )
				return true;

			return false;
		}
	
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskClipMode()
		{
            this.MaskClipMode = UltraWinMaskedEdit.MaskMode.IncludeLiterals;
		}

        #endregion // MaskClipMode

        #region SpinButtonDisplayStyle


		/// <summary>
		/// Indicates the position of the button used to spin through a range of values.
		/// </summary>
		/// <remarks>
		/// <p class="body">The SpinButtonDisplayStyle property indicates the position of the up/down buttons used to spin through a range of values.
		/// The default value is None.</p>
		/// </remarks>
		[LocalizedDescription("LD_MaskedEditToolBase_P_SpinButtonDisplayStyle")]
		[LocalizedCategory("LC_Behavior")]
		[Localizable(true)]
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get
			{
				return this.ExtraSharedProps.SpinButtonDisplayStyle;
			} 
			set
			{
				this.ExtraSharedProps.SpinButtonDisplayStyle = value;
			}
		}

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			// None must match SpinButtonDisplayStyleDefault.
			if (  this.IsRootTool && this.ExtraSharedProps.SpinButtonDisplayStyle != SpinButtonDisplayStyle.None )
				return true;

			return false;
		}
	
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonDisplayStyle()
		{
			this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
		}


		#endregion // SpinButtonDisplayStyle

		#region PromptChar



        /// <summary>
        /// Specifies the character used to prompt the user for input.
        /// </summary>
        /// <value>Prompt character used for unfilled mask characters.</value>
        /// <remarks>
		/// <p class="body">Use the<b>PromptChar</b> property to specify the character used to prompt the user for input. The specified PromptChar is the character that appears in the tool when the tool has focus. 
		/// When the control loses focus, this character is replaced by a space. The PromptChar also is the default literal to use when an instance of the <see cref="MaskedEditTool"/> class is validated against a mask consisting of special mask characters.
		/// The character used for the prompt cannot be a character specified in the mask input or one of the following special characters: 0, 9, C, c, A, a, L, l, &amp;</p>
        /// </remarks>
		[LocalizedDescription("LD_MaskedEditToolBase_P_PromptChar")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public char PromptChar
        {
            get
            {
                return this.ExtraSharedProps.PromptChar;
            }
            set
            {
				this.ExtraSharedProps.PromptChar = value;
            }
        }

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePromptChar()
		{
			// '_' must match PromptCharDefault.
			if ( this.IsRootTool && this.ExtraSharedProps.PromptChar != '_' )
				return true;

			return false;
		}
	
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPromptChar()
		{
			this.PromptChar = '_';
		}

		#endregion // PromptChar

        #region Value



		/// <summary>
		/// Gets or sets the value of the tool.
		/// </summary>
		/// <value>Gets or sets the value of the tool as an <see cref="object"/> type.</value>
		/// <remarks>
        /// <p class="body">Setting the MaskedEditToolBase's Value property will set the value shown in the embedded EditorWithMask regardless if the 
        /// tool is in edit mode or not. Setting this property on the tool is the same as setting the value 
        /// on the associated EditorWithMask.</p> 
		/// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Value
		{
			get
			{
                // The flag guards against re-entry: if reading the editor's state calls back into
                // Value, the nested call skips the editor and returns the stored shared value.
                if (!this.inGetValue)
                {
                    try
                    {
                        this.inGetValue = true;

                        // While in edit mode, a valid editor value takes precedence.
                        // 
                        if (this.IsInEditMode && !this.Editor.IsEnteringEditMode && this.Editor.IsValid)
                            return this.Editor.Value;
                    }
                    finally
                    {
                        // The flag is cleared in finally, so an exception thrown by the editor
                        // cannot leave Value stuck on the stored value.
                        this.inGetValue = false;
                    }
                }

                return this.ExtraSharedProps.Value;
			}
			set
			{
                // The editor is updated first, so text shown in edit mode matches the new value.
                // It is written when it differs or when its current content is invalid, so that
                // invalid text is replaced even if the value is equal.
                if ( this.IsInEditMode )
                {
                    if (!this.Editor.IsValid ||
                        !object.Equals(value, this.Editor.Value))
                        this.Editor.Value = value;
                }

                // The shared value is changed, and ToolValueChanged raised, only on a real change.
                // Setting an equal value, including null over null, does nothing further.
                if (!object.Equals(this.ExtraSharedProps.Value, value))
                {
                    // The tool that was set is passed along so the event names that instance
                    // rather than the owner of the shared props.
                    this.ExtraSharedProps.SetValue(value, this);

                    // Refresh the element so that we can differentiate an undo/redo of a value that used state.
                    //
                    if ( this.SharedProps != null )
                    {			
                        // Every instance of the tool shares this value, so each instance's element
                        // is dirtied, not just this one.
                        foreach ( ToolBase tool in this.SharedProps.ToolInstances )
                        {
                            UIElement element = tool.UIElement;

                            if (null != element)
                                element.DirtyChildElements();
                        }
                    }
                }
			}
		}

        /// <summary>
        /// Returns whether the property should be serialized.
        /// </summary>
        /// <returns>True if property should be serialized.</returns>
        protected bool ShouldSerializeValue()
        {
            // The value is serialized only from the root tool, and only when the shared props
            // allow it.
            return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeValue();
        }

        #endregion // Value

        #region DefaultValue

        /// <summary>
        /// Returns the default value for the Value property.
        /// </summary>
        /// <remarks>
        /// <p class="body">This is the value to be returned from the Value property if the Value property 
        /// has never been set but GetValue is called.</p>
        /// </remarks>
        protected virtual object DefaultValue
        {
            get
            {
                return null;
            }
        }
		#endregion // DefaultValue

        #region SerializedProps

        private MaskedEditToolBaseExtraSharedProps SerializedProps
        {
            get
            {
                if (null == this.serializedProps)
                    this.serializedProps = new MaskedEditToolBaseExtraSharedProps(this);

                return this.serializedProps;
            }
        }

        #endregion // SerializedProps

        #region ExtraSharedPropsCount

        /// <summary>
        /// Returns the number of extra shared props instances used by the tool.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                // One extra slot is reserved on top of the base classes' count for
                // MaskedEditToolBaseExtraSharedProps.
                return base.ExtraSharedPropsCount + 1;
            }
        }

        #endregion // ExtraSharedPropsCount

        #region ExtraSharedProps

        private MaskedEditToolBaseExtraSharedProps ExtraSharedProps
        {
            get
            {
                // This class's props sit in the slot just past those used by the base classes.
                // That matches the extra slot reserved in ExtraSharedPropsCount, so the two must
                // change together.
                MaskedEditToolBaseExtraSharedProps props = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as MaskedEditToolBaseExtraSharedProps;

                if (null == props)
                {
                    // New props are built around the root tool when there is one. Then all
                    // instances share one set of settings, one value and one editor, and
                    // DefaultValue and the modify check come from the root.
                    if (null != this.SharedProps.RootTool)
                        props = new MaskedEditToolBaseExtraSharedProps(this.SharedProps.RootTool as MaskedEditToolBase);
                    else
                        props = new MaskedEditToolBaseExtraSharedProps(this);

                    // The props are stored on first use, so later calls return the same instance
                    // rather than building a new one each time.
                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return props;
            }
        }

        #endregion // ExtraSharedProps

        #endregion // Properties

        #region Methods

		/// <summary>
		/// Creates a new EditorWithMask instance for this tool.
		/// </summary>
		/// <returns>A new EditorWithMask.</returns>
		protected virtual EditorWithMask CreateEditor()
		{
			return new EditorWithMask();
		}

		/// <summary>
		/// Called after the editor has been created.
		/// </summary>
		/// <param name="editor"></param>
		protected virtual void OnEditorCreated(EditorWithMask editor)
		{
			// Runs on the newly created editor before it is returned from the shared props' Editor
			// getter.
			editor.SpinButtonDisplayStyle = this.SpinButtonDisplayStyle;
		}

		/// <summary>
		/// Returns the editor associated with this tool.
		/// </summary>
		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return this.ExtraSharedProps.Editor;
			}
		}


        #endregion // Methods

        #region Overrides

        #region EditValue

		/// <summary>
		/// Returns or sets the value specifiied by the user for the tool.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property is intended for internal use only by the tool and its related components.</p>
		/// </remarks>
		protected internal override object EditValue
		{
			get
			{
				// EditValue is an alias of Value, with the same edit-mode precedence and change
				// events.
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}
		#endregion //EditValue
	
		#region GetObjectData
		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first. Each setting below is written only when its
			// ShouldSerialize method returns true, so defaults and non-root instances add no
			// entries.
			base.GetObjectData (info, context);

			if ( this.ShouldSerializeMaskClipMode() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskClipMode", this.MaskClipMode );

			if ( this.ShouldSerializeMaskDisplayMode() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskDisplayMode", this.MaskDisplayMode );

			if ( this.ShouldSerializeMaskInput() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskInput", this.MaskInput );

			if ( this.ShouldSerializePromptChar() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "PromptChar", this.PromptChar );

			if ( this.ShouldSerializeSpinButtonDisplayStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SpinButtonDisplayStyle", this.SpinButtonDisplayStyle );

			if (this.ShouldSerializeValue())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Value", this.Value);
		}
		#endregion // GetObjectData

		#region Initialize

		/// <summary>
		/// Performs the initialization specific to this tool class and is usually called from the base constructor or from the DeSerialization constructor.
		/// </summary>
		/// <param name="parentCollection">The collection containing this tool.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection )
		{
			base.Initialize(parentCollection);

            // Only a tool built by the deserialization constructor has this holder. Tools created
            // in code skip the copy.
            if (null != this.serializedProps)
            {
                // The fields are assigned directly, skipping the property setters. No modify
                // check, no validation and no property-change or value-change notification happens
                // during load.
                this.ExtraSharedProps.maskClipMode = this.serializedProps.maskClipMode;
                this.ExtraSharedProps.maskDisplayMode = this.serializedProps.maskDisplayMode;
                this.ExtraSharedProps.maskInput = this.serializedProps.maskInput;
                this.ExtraSharedProps.promptChar = this.serializedProps.promptChar;
                this.ExtraSharedProps.spinButtonDisplayStyle = this.serializedProps.spinButtonDisplayStyle;
                this.ExtraSharedProps.toolValue = this.serializedProps.toolValue;

                // The holder is cleared so a second Initialize call cannot overwrite settings
                // changed since loading.
                this.serializedProps = null;
            }
		}

		#endregion //Initialize

		#region InitializeFrom

		/// <summary>
		/// Makes this instance a copy of source
		/// </summary>
		/// <param name="sourceTool">The tool to copy</param>
		/// <param name="cloneNewInstance">If true clone'ing create a new instance and copy all the properties over to the new instance. In addition this also copies the Key and ID properties.
		/// Otherwise will copy all properties except Key and ID. cloneNewInstance will always be true unless called from the toolsmanager to add the tool to itself.
		/// </param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);

			MaskedEditToolBase srcTool = sourceTool as MaskedEditToolBase;

            // Settings are copied only when cloneNewInstance is false, which the parameter
            // description ties to the manager adding the tool to itself. The fields are assigned
            // directly, so no notifications are raised.
            if (!cloneNewInstance && srcTool != null && !cloneNewInstance)
            {
                this.ExtraSharedProps.maskClipMode = srcTool.ExtraSharedProps.maskClipMode;
                this.ExtraSharedProps.maskDisplayMode = srcTool.ExtraSharedProps.maskDisplayMode;
                this.ExtraSharedProps.maskInput = srcTool.ExtraSharedProps.maskInput;
                this.ExtraSharedProps.promptChar = srcTool.ExtraSharedProps.promptChar;
                this.ExtraSharedProps.spinButtonDisplayStyle = srcTool.ExtraSharedProps.spinButtonDisplayStyle;
                this.ExtraSharedProps.toolValue = srcTool.ExtraSharedProps.toolValue;
            }
		}
		#endregion //InitializeFrom

		#region Reset

		/// <summary>
		/// Resets the properties to their default values (Overridden)
		/// </summary>
		public override void Reset()
		{
			// Only the root resets the shared settings, because instances read and write the same
			// props. On an instance, Reset affects base state only.
			if ( this.IsRootTool )
			{
				this.ResetMaskClipMode();
				this.ResetMaskDisplayMode();
				this.ResetMaskInput();
				this.ResetPromptChar();
				this.ResetSpinButtonDisplayStyle();
				// The value is reset through the Value setter, so ToolValueChanged is raised if it
				// was not already the default.
				this.Value = this.DefaultValue;
			}

			base.Reset();
		}

		#endregion //Reset

		#region ResolveEditorAppearance

        /// <summary>
		/// Resolves a specified embeddable editor appearance.
		/// </summary>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Requested properties to be resolved</param>
		/// <param name="area">Editor area to resolve the appearance for</param>
		/// <param name="hotTracking">If true, the appearance is just for hot tracking purposes</param>
		/// <param name="customArea">Custom area associated with the appearance</param>
		/// <returns>True if an appearance is supplied</returns>
		protected internal override bool ResolveEditorAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, Infragistics.Win.EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// The Text and Value areas take the tool's own appearance, passing whether the tool is
			// active. Other areas use the base resolution.
			if ( area == Infragistics.Win.EmbeddableEditorArea.Text || area == Infragistics.Win.EmbeddableEditorArea.Prompt )
			{
				// The editor needs to be passed the editor specific appearance so it can pass
				// it on to the edit text box as ForeColor gets inherited from the parent. When
				// a button is pressed down, we need to change the ForeColor. Passing the 
				// editor specific appearance along with the hotTracking and isActive params
				// accomplishes this.
				// 
				this.ResolveAppearance( true, ref appearance, ref requestedProps,
					this.IsActiveTool, false );

				// Returning true reports that an appearance was supplied for these areas.
				return true;
			}

			return base.ResolveEditorAppearance( ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
        #endregion // ResolveEditorAppearance

        #endregion // Overrides

        #region Implementation of IEditType

        System.Type Infragistics.Win.IEditType.EditType
        {
            get
            {
                // The explicit interface member forwards to the tool's own EditType.
                return this.EditType;
            }
        }

        #endregion // Implementation of IEditType

        #region MaskedEditToolBaseExtraSharedProps Class

        // The specific tool properties are held by the shared props class as an extra
        // shared props instance.
        //
        private class MaskedEditToolBaseExtraSharedProps : Infragistics.Shared.SubObjectBase
        {
            #region Constants

            internal const Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayModeDefault = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;

            internal const Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipModeDefault = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;

            internal const Infragistics.Win.SpinButtonDisplayStyle SpinButtonDisplayStyleDefault = Infragistics.Win.SpinButtonDisplayStyle.None;

            internal const char PromptCharDefault = '_';

            #endregion // Constants

            #region Member Vars

            private MaskedEditToolBase owningTool = null;
            internal string maskInput = null;
            internal UltraWinMaskedEdit.MaskMode maskDisplayMode = MaskedEditToolBase.MaskedEditToolBaseExtraSharedProps.MaskDisplayModeDefault;
            internal UltraWinMaskedEdit.MaskMode maskClipMode = MaskedEditToolBase.MaskedEditToolBaseExtraSharedProps.MaskClipModeDefault;
            internal Infragistics.Win.SpinButtonDisplayStyle spinButtonDisplayStyle = MaskedEditToolBase.MaskedEditToolBaseExtraSharedProps.SpinButtonDisplayStyleDefault;
            internal char promptChar = MaskedEditToolBase.MaskedEditToolBaseExtraSharedProps.PromptCharDefault;
            internal object toolValue = null;

            private EditorWithMask editor = null;

            #endregion // Member Vars

            #region Constructor

            internal MaskedEditToolBaseExtraSharedProps(MaskedEditToolBase owningTool)
            {
                this.owningTool = owningTool;
                // The starting value comes from the virtual DefaultValue of the tool passed in.
                // With a root tool available, that is the root's default.
                this.toolValue = owningTool.DefaultValue;
            }

            #endregion // Constructor

            #region Properties

            #region Editor

            /// <summary>
            /// Returns the instance of the embeddable editor that the tool uses.
            /// </summary>
            public Infragistics.Win.EditorWithMask Editor
            {
                get
                {
                    if (null == this.editor)
                    {
                        // The editor is created lazily on first access and then shared by all
                        // instances through these props.
                        this.editor = owningTool.CreateEditor();
                        // OnEditorCreated pushes the current spin style into the new editor. Later
                        // changes reach it through the SpinButtonDisplayStyle setter.
                        owningTool.OnEditorCreated(this.editor);
                    }

                    return this.editor;
                }
            }

			#endregion // Editor
			
			#region MaskInput

            internal string MaskInput
            {
                get
                {
                    return this.maskInput;
                }
                set
                {
                    // Assigning an equal mask returns early, with no modify check and no
                    // notification.
                    if (maskInput != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.maskInput = value;

						this.owningTool.CallNotifyPropChange( (Enum)PropertyIds.MaskInput );
                    }
                }
            }

            #endregion // MaskInput

			#region MaskDisplayMode

			internal UltraWinMaskedEdit.MaskMode MaskDisplayMode
			{
				get
				{
					return this.maskDisplayMode;
				} 
				set
				{
					if ( this.maskDisplayMode != value )
					{
						// An undefined enum value throws before the modify check, and the field
						// stays unchanged.
						if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode) );				
					
						this.owningTool.VerifyCanBeModified();
						
						this.maskDisplayMode = value;
						
						this.owningTool.CallNotifyPropChange( (Enum)PropertyIds.MaskDisplayMode );
					}
				}
			}

			#endregion // MaskDisplayMode

			#region MaskClipMode

			internal UltraWinMaskedEdit.MaskMode MaskClipMode
			{
				get
				{
					return this.maskClipMode;
				} 
				set
				{
					if ( this.maskClipMode != value )
					{
						// An undefined enum value throws before the modify check, and the field
						// stays unchanged.
						if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode) );				
					
						this.owningTool.VerifyCanBeModified();
						
						this.maskClipMode = value;
						
						this.owningTool.CallNotifyPropChange( (Enum)PropertyIds.MaskClipMode );
					}
				}
			}

			#endregion // MaskClipMode

			#region PromptChar

			internal char PromptChar
			{
				get
				{
					return this.promptChar;
				} 
				set
				{
					if (this.promptChar != value)
					{
						// The modify check runs before the character is coerced or validated. A
						// rejected character therefore throws only after the check has passed, and
						// the stored character stays unchanged.
						this.owningTool.VerifyCanBeModified();

						// Makes sure people don't set promptChar to 0.
						if (value == (char)0)
							value = ' ';

						// Throw an exception if setting PromptChar the mask literal.
						//
						if (!EditorWithMask.IsValidPromptChar(value))
							throw new ArgumentException("LE_Exception_1");

						// The coerced value is stored. For example, setting (char)0 stores ' ',
						// provided ' ' passes IsValidPromptChar.
						this.promptChar = value;
						
						this.owningTool.CallNotifyPropChange( (Enum)PropertyIds.PromptChar );
					}
				}
			}

			#endregion // PromptChar

			#region SpinButtonDisplayStyle

			internal Infragistics.Win.SpinButtonDisplayStyle SpinButtonDisplayStyle
			{
				get
				{
					return this.spinButtonDisplayStyle;
				} 
				set
				{
					if ( this.spinButtonDisplayStyle != value )
					{
						// An undefined enum value throws before the modify check, and the field
						// stays unchanged.
						if ( !System.Enum.IsDefined( typeof(Infragistics.Win.SpinButtonDisplayStyle), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof(Infragistics.Win.SpinButtonDisplayStyle) );				

						this.owningTool.VerifyCanBeModified();

						this.spinButtonDisplayStyle = value;

						// The style is pushed only if an editor already exists. Otherwise
						// OnEditorCreated applies it when the editor is created.
						if (null != this.editor)
							editor.SpinButtonDisplayStyle = value;
						
						this.owningTool.CallNotifyPropChange( (Enum)PropertyIds.SpinButtonDisplayStyle );
					}
				}
			}

			#endregion // SpinButtonDisplayStyle

			#region Value

			internal object Value
			{
				get
				{
					return this.toolValue;
				}
			}

            internal void SetValue(object value, MaskedEditToolBase tool)
            {
                // Equality uses object.Equals, so a boxed value equal to the current one does not
                // raise the event.
                if (!object.Equals(value, this.toolValue))
                {
                    this.owningTool.VerifyCanBeModified();

                    this.toolValue = value;

                    // Without a manager the value still changes, but no ToolValueChanged event is
                    // raised.
                    UltraToolbarsManager manager = this.owningTool.ToolbarsManager;
                    if (manager != null)
                        manager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool));
                }
            }
            
            internal bool ShouldSerializeValue()
			{
				// Null, non-serializable and default values are not written. For example, a value
				// equal to DefaultValue produces no "Value" entry, and loading leaves toolValue at
				// the default.
				return null != this.toolValue && this.toolValue.GetType().IsSerializable
                    && !object.Equals(this.toolValue, this.owningTool.DefaultValue);
			}

			#endregion // Value

            #endregion // Properties
        }

        #endregion // MaskedEditToolBaseExtraSharedProps Class
    }

	#endregion //MaskedEditToolBase Class

}
