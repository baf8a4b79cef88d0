/*
 * Links a standard Windows Forms control to an application styling component role and holds that
 * control's style settings: style set name, style library name and whether styling is enabled.
 * Until InitializeComponentRole supplies a role, the setters only store values; after that, each
 * change pushes the resolved value into the role. OnComponentRoleStyleChanged copies the role's
 * style values onto matching control properties through TypeDescriptor. It keeps each property's
 * pre-styling value in a cache keyed by property name, so the value can be restored when the
 * resolution order favours the control. Disposing runs the same pass in reset mode, which restores
 * the cached values, clears the cache and disposes the role. A nested type converter lets designer
 * code serialization recreate the settings through one of the constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
    [LocalizedDescription("LD_InboxControlStyleSettings")]
    [TypeConverter(typeof(InboxControlStyleSettings.InboxControlStyleSettingsConverter))]
    public class InboxControlStyleSettings : SubObjectBase
    {
        /// <summary>
        /// Cache entry for one property. It holds the control's value before styling, or the
        /// UnSetValue sentinel when the control held its default (ShouldSerializeValue was false).
        /// It also holds the value styling last wrote, which a later pass compares with the
        /// control's current value to detect changes made by other code.
        /// </summary>
        private class PropValueHolder
        {
            internal PropValueHolder(object originalControlValue, object lastStyleValue)
            {
                this._originalControlValue = originalControlValue;
                this._lastStyleValue = lastStyleValue;
            }

            internal object LastStyleValue
            {
                get { return _lastStyleValue; }
                set { _lastStyleValue = value; }
            }

            internal object OriginalControlValue
            {
                get { return _originalControlValue; }
                set { _originalControlValue = value; }
            }

            private object _originalControlValue;
            private object _lastStyleValue;
        }

        /// <summary>
        /// Sentinel meaning "no explicit value". A private singleton is used instead of null
        /// because null can be a real property value. Code tests for it with "is UnSetValue" or by
        /// reference comparison with Default.
        /// </summary>
        private class UnSetValue
        {
            internal static readonly UnSetValue Default = new UnSetValue();

            private UnSetValue()
            {
            }
        }

        /// <summary>
        /// Styler whose defaults (style set, library and ApplyAppStyling mode) back the Resolved
        /// properties. Those getters read it directly, so it must be assigned before they run.
        /// </summary>
        private InboxControlStyler _inboxControlStyler;
        /// <summary>
        /// Control whose properties are styled; the styling passes, the handle-created handlers and
        /// the dispose path all read it.
        /// </summary>
        private Control _control;
        private DefaultableBoolean _useAppStyling;
        /// <summary>
        /// Null until InitializeComponentRole stores a role; whether it is set is what
        /// IsInitialized reports.
        /// </summary>
        private ComponentRole _componentRole;

        /// <summary>
        /// Keyed by property name; created lazily through PropValues and emptied after a reset
        /// pass.
        /// </summary>
        private Dictionary<string, PropValueHolder> __propValues;

        /// <summary>
        /// Default for StyleSetName; a blank value makes StyleSetNameResolved fall back to the
        /// styler's DefaultStyleSetName.
        /// </summary>
        private const string DEFAULT_SETTINGS_STYLESETNAME = "";
		private const DefaultableBoolean DEFAULT_SETTINGS_USEAPPSTYLING = DefaultableBoolean.Default;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public InboxControlStyleSettings() : this(InboxControlStyleSettings.DEFAULT_SETTINGS_STYLESETNAME, InboxControlStyleSettings.DEFAULT_SETTINGS_USEAPPSTYLING)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public InboxControlStyleSettings(DefaultableBoolean useAppStyling): this(InboxControlStyleSettings.DEFAULT_SETTINGS_STYLESETNAME, useAppStyling)
        {
        }

        string _styleSetName = InboxControlStyleSettings.DEFAULT_SETTINGS_STYLESETNAME;
		string _styleLibraryName = "";

        /// <summary>
		/// Constructor
		/// </summary>
        public InboxControlStyleSettings(string styleSetName, DefaultableBoolean useAppStyling)
		{
			this._styleSetName = styleSetName;
            this._useAppStyling = useAppStyling;
        }
        #endregion


        

		#region Object Model

        #region StyleLibraryName

		[DefaultValue(InboxControlStyleSettings.DEFAULT_SETTINGS_STYLESETNAME)]
		[LocalizedDescription("LD_InboxControlStyleSettings_P_StyleLibraryName")]
		[LocalizedCategory("LC_Behavior")]
		public string StyleLibraryName
		{
			get { return this._styleLibraryName; }

			set
			{
				// Null is stored as empty, so the change test below and StyleLibraryNameResolved
				// treat null and empty alike.
				if (value == null)
				{
					value = string.Empty;
				}

				if (value != this._styleLibraryName)
				{
					this._styleLibraryName = value;
                    // Pushes the resolved name into the role; this does nothing before
                    // InitializeComponentRole.
                    this.VerifyComponentRoleStyleLibraryName();
					this.NotifyPropChange(InboxControlStylerPropertyIds.StyleLibraryName);
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="StyleLibraryName"/> value if it is specified; otherwise, returns the <see cref="Infragistics.Win.AppStyling.Runtime.InboxControlStyler.DefaultStyleLibraryName"/> value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is read-only at run time.</p>
		/// </remarks>
		[Browsable(false)]
		public string StyleLibraryNameResolved
		{
			get
			{
				// Unlike StyleSetNameResolved, this does not trim, so a whitespace-only name such
				// as " " is returned as is instead of falling back to the default.
				if (this.StyleLibraryName != null && this.StyleLibraryName.Length > 0)
				{
					return this.StyleLibraryName;
				}
				return this.InboxControlStyler.DefaultStyleLibraryName;
			}
		}

		#endregion //StyleLibraryName

		#region StyleSetName

		/// <summary>
		/// Gets or sets the name of the style set used to style the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default value is an empty string (""), in which case the <see cref="Infragistics.Win.AppStyling.Runtime.InboxControlStyler.DefaultStyleSetName"/> is used.</para>
		/// </remarks>
		[LocalizedDescription("LD_InboxControlStyleSettings_P_StyleSetName")]
		[LocalizedCategory("LC_Behavior")]
		public string StyleSetName
		{
			get { return this._styleSetName; }

			set
			{
				// Null is not normalized here, unlike StyleLibraryName; StyleSetNameResolved
				// treats null and blank names as unspecified.
				if (value != this._styleSetName)
				{
					this._styleSetName = value;

                    // Before a role exists the value is only stored; InitializeComponentRole
                    // applies it later through VerifyComponentRoleStyleSetName.
                    if (this.IsInitialized)
                    {
                        this.ComponentRole.StyleSetName = this.StyleSetNameResolved;
                    }

					this.NotifyPropChange(InboxControlStylerPropertyIds.StyleSetName);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StyleSetName"/> was changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyleSetName()
		{
			return this._styleSetName != InboxControlStyleSettings.DEFAULT_SETTINGS_STYLESETNAME;
		}

		/// <summary>
		/// Resets <see cref="StyleSetName"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyleSetName()
		{
			this.StyleSetName = InboxControlStyleSettings.DEFAULT_SETTINGS_STYLESETNAME;
		}

		/// <summary>
		/// Returns the <see cref="StyleSetName"/> value if it is specified; otherwise, returns the <see cref="Infragistics.Win.AppStyling.Runtime.InboxControlStyler.DefaultStyleSetName"/> value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is read-only at run time.</p>
		/// </remarks>
		[Browsable(false)]
		public string StyleSetNameResolved
		{
			get
			{
				// Trim makes whitespace-only names count as unspecified, so "  " resolves to
				// DefaultStyleSetName.
				if (this.StyleSetName != null && this.StyleSetName.Trim().Length > 0)
				{
					return this.StyleSetName;
				}
				return this.InboxControlStyler.DefaultStyleSetName;
			}
		}

		#endregion // StyleSetName

        #region UseAppStyling
        /// <summary>
        /// Gets/sets whether to treat the settings semantics default or to enable/disable the AppStyling system
        /// </summary>
        [LocalizedDescription("LD_InboxControlStyleSettings_P_UseAppStyling")]
		[LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean UseAppStyling
        {
            get { return this._useAppStyling; }
            set
            {
                if (value != this._useAppStyling)
                {
                    this._useAppStyling = value;

                    // Recomputes the role's Enabled flag, since UseAppStylingResolved depends on
                    // this value.
                    this.VerifyComponentRoleEnabled();

                    this.NotifyPropChange(InboxControlStylerPropertyIds.UseAppStyling);
                }
            }
        }

		/// <summary>
		/// Returns true if the <see cref="UseAppStyling"/> was changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeUseAppStyling()
        {
            return this._useAppStyling != DEFAULT_SETTINGS_USEAPPSTYLING;
        }

		/// <summary>
		/// Resets <see cref="UseAppStyling"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseAppStyling()
        {
            this.UseAppStyling = DEFAULT_SETTINGS_USEAPPSTYLING;            
        }

		/// <summary>
		/// Returns the <see cref="UseAppStyling"/> value if it is specified; otherwise, returns the <see cref="InboxControlStyler.ApplyAppStyling"/> value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is read-only at run time.</p>
		/// </remarks>
		[Browsable(false)]
        public bool UseAppStylingResolved
        {
            // The styler-wide mode is checked first, then the control's explicit True or False,
            // and finally the styler mode decides the Default case. Example: with mode
            // UseControlSettingAndDefaultToDisabled and UseAppStyling Default, both earlier checks
            // fall through and the result is false. With UseAppStyling True, the second check
            // returns true.
            get 
            {
                if (this.InboxControlStyler.ApplyAppStyling == ApplyAppStyling.AutoEnable)
                {
                    return true;
                }
                else if (this.InboxControlStyler.ApplyAppStyling == ApplyAppStyling.Never)
                {
                    return false;
                }
                
                if (this.UseAppStyling == DefaultableBoolean.True)
                {
                    return true;
                }
                else if (this.UseAppStyling == DefaultableBoolean.False)
                {
                    return false;
                }

                if (this.InboxControlStyler.ApplyAppStyling == ApplyAppStyling.UseControlSettingAndDefaultToDisabled)
                {
                    return false;
                }

                // Reached when the control setting is Default and the styler mode is none of
                // AutoEnable, Never or UseControlSettingAndDefaultToDisabled.
                return true;
            }
        }
        #endregion // UseAppStyling
        #endregion //Object Model

        #region Internal Properties

        internal ComponentRole ComponentRole
        {
            get { return this._componentRole; }
        }

        internal Control Control
        {
            get
            {
                return this._control;
            }

            set
            {
                if (this._control != value)
                {
                    this._control = value;
                }
            }
        }

        internal InboxControlStyler InboxControlStyler
        {
            get { return this._inboxControlStyler; }
            set { this._inboxControlStyler = value; }
        }

        /// <summary>
        /// True once InitializeComponentRole has stored a non-null role. The Verify methods and the
        /// styling pass do nothing before that.
        /// </summary>
        internal bool IsInitialized
        {
            get { return this._componentRole != null; }
        }

        /// <summary>
        /// A PropertyGrid gets an extra styling pass after its handle is created (see
        /// OnComponentRoleStyleChanged).
        /// </summary>
        private bool PropertiesRequirePostHandleCreation
        {
            get
            {
                return this.Control is PropertyGrid;
            }
        }

        /// <summary>
        /// Created lazily with a capacity equal to the role's style property count. It dereferences
        /// ComponentRole, so it is only used after initialization.
        /// </summary>
        private Dictionary<string, PropValueHolder> PropValues
        {
            get
            {
                if (this.__propValues == null)
                {
                    this.__propValues = new Dictionary<string, PropValueHolder>(
                        StyleManager.GetComponentProperties(this.ComponentRole.Name).Length);
                }
                return this.__propValues;
            }
        }

        #endregion //Internal Properties

        #region Methods

        #region Internal Methods

        /// <summary>
        /// A null role is ignored. The role is stored before the Verify calls because each of them
        /// checks IsInitialized. The final call then applies the role's current style to the
        /// control.
        /// </summary>
        internal void InitializeComponentRole(ComponentRole componentRole)
        {
            if (componentRole != null)
            {
                this._componentRole = componentRole;

                this.VerifyComponentRoleEnabled();
                this.VerifyComponentRoleStyleSetName();
                this.VerifyComponentRoleStyleLibraryName();

                this.OnComponentRoleStyleChanged();
            }
        }

        /// <summary>
        /// Entry point for style changes from the role; it does nothing once disposed and always
        /// runs in non-reset mode.
        /// </summary>
        internal void OnComponentRoleStyleChanged()
        {
            if (this.Disposed)
            {
                return;
            }

            this.OnComponentRoleStyleChanged(false);
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Applies the role's style values to matching control properties. When reset is true, it
        /// instead restores the cached original control values and empties the cache. Nothing
        /// happens at design time or before a role exists.
        /// </summary>
        private void OnComponentRoleStyleChanged(bool reset)
        {
            if (!this.IsInitialized)
            {
                return;
            }

            if (this._inboxControlStyler != null)
            {
                if (this._inboxControlStyler.IsDesignMode)
                {
                    return;
                }
            }

            if (this._control.Site != null && this._control.Site.DesignMode)
            {
                return;
            }

            // For a PropertyGrid without a handle, the handler is removed first, so repeated calls
            // leave a single subscription; in reset mode it is only removed. Styling still
            // proceeds now, and the handler triggers another pass later.
            if (!this._control.IsHandleCreated && this.PropertiesRequirePostHandleCreation)
            {
                this._control.HandleCreated -= new EventHandler(OnControlHandleCreated);
                if (!reset)
                {
                    this._control.HandleCreated += new EventHandler(OnControlHandleCreated);
                }
            }

            // Both lookups happen on every call: the property descriptors for the control's type
            // and the style properties registered under the role's name.
            PropertyDescriptorCollection control_Properties = TypeDescriptor.GetProperties(this._control.GetType());
            AppStyleProperty[] componentProperties = StyleManager.GetComponentProperties(this.ComponentRole.Name);

            // Reset mode forces ControlOnly, so every property goes back to its original control
            // value.
            ResolutionOrderInfo resolutionOrderInfo = (!reset ? 
                this.ComponentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly));
            
            // These flags split the three resolution bits into the branches below. Example:
            // UseControlInfo together with UseStyleAfter makes useControlOnly and
            // useStyleAfterStyleBefore true. Properties the role defines then take the style
            // value, and the rest fall back to the original control value.
            bool useControlOnly = resolutionOrderInfo.UseControlInfo;
            bool useControlOnlyEnabled = resolutionOrderInfo.UseControlInfo && !resolutionOrderInfo.UseStyleAfter && !resolutionOrderInfo.UseStyleBefore;
            bool useStyleAfterStyleBefore = resolutionOrderInfo.UseStyleAfter || resolutionOrderInfo.UseStyleBefore;
            bool useStyleInfoOnly = !resolutionOrderInfo.UseControlInfo && (resolutionOrderInfo.UseStyleAfter || resolutionOrderInfo.UseStyleBefore);
            bool useDefault = !resolutionOrderInfo.UseControlInfo && !resolutionOrderInfo.UseStyleAfter && !resolutionOrderInfo.UseStyleBefore;
            
            if (componentProperties != null)
            {
                foreach (AppStyleProperty appStyleProperty in componentProperties)
                {
                    string propertyName = appStyleProperty.PropertyName;

                    // The lookup ignores case; a style property the control type does not expose
                    // is skipped.
                    PropertyDescriptor controlProperty = control_Properties.Find(propertyName, true);
                    if (controlProperty != null)
                    {
                        PropValueHolder origControlValHolder;
                        object controlValue = controlProperty.GetValue(this._control);
                        // On the first encounter, the current value counts as original only if it
                        // is explicitly set (ShouldSerializeValue). Otherwise UnSetValue records
                        // that the control held its default. LastStyleValue starts as null.
                        if (!this.PropValues.TryGetValue(propertyName, out origControlValHolder))
                        {
                            object originalControlValue = (controlProperty.ShouldSerializeValue(this._control) ? controlValue : UnSetValue.Default);

                            origControlValHolder = new PropValueHolder(originalControlValue, null);
                            this.PropValues.Add(propertyName, origControlValHolder);
                        }
                        else
                        {
                            bool changeOriginalControlValue;

                            // Decides whether other code changed the property since styling last
                            // touched it. After a reset to default (UnSetValue), any explicit
                            // value now present counts as a change; otherwise the value must
                            // differ from what styling wrote. Example: styling wrote Red and the
                            // application then set Blue, so Blue becomes the new original. A null
                            // LastStyleValue (never styled) makes any non-null current value be
                            // recorded again as the original.
                            if (origControlValHolder.LastStyleValue is UnSetValue)
                            {
                                changeOriginalControlValue = controlProperty.ShouldSerializeValue(this._control);
                            }
                            else
                            {
                                changeOriginalControlValue = !object.Equals(controlValue, origControlValHolder.LastStyleValue);
                            }

                            if (changeOriginalControlValue)
                            {
                                origControlValHolder.OriginalControlValue = 
                                    (controlProperty.ShouldSerializeValue(this._control) ? 
                                     controlValue : UnSetValue.Default);
                            }
                        }

                        // An exception from one property is caught so the remaining properties are
                        // still processed.
                        try
                        {                            
                            // Style-only order: the property takes the role's value, or its
                            // default when the role has no value for it.
                            if (useStyleInfoOnly)
                            {
                                if (this.ComponentRole.HasProperty(propertyName))
                                {
                                    object styleValue = this.ComponentRole.GetProperty(propertyName);
                                    controlProperty.SetValue(this._control, styleValue);
                                    // Remembered so the next pass can tell whether other code has
                                    // changed the property since.
                                    origControlValHolder.LastStyleValue = styleValue;
                                }
                                else
                                {
                                    this.ResetValue(controlProperty);
                                    origControlValHolder.LastStyleValue = UnSetValue.Default;
                                }
                            }
                            else if (useControlOnlyEnabled)
                            {
                                // Control-only order: the cached original is restored, or the
                                // property is reset to its default when the control had no
                                // explicit value.
                                if (origControlValHolder.OriginalControlValue is UnSetValue)
                                {
                                    this.ResetValue(controlProperty);
                                }
                                else
                                {
                                    controlProperty.SetValue(this._control, origControlValHolder.OriginalControlValue);
                                }
                            }
                            else if (useStyleAfterStyleBefore && 
                                this.ComponentRole.HasProperty(propertyName))
                            {
                                // Control info mixed with style info: a property the role defines
                                // takes the style value; otherwise the next branch restores the
                                // control's original.
                                object styleValue = this.ComponentRole.GetProperty(propertyName);
                                controlProperty.SetValue(this._control, styleValue);
                                origControlValHolder.LastStyleValue = styleValue;
                            }
                            else if (useControlOnly)
                            {
                                // Reached when control info is used alongside style info but the
                                // role lacks this property.
                                if (origControlValHolder.OriginalControlValue is UnSetValue)
                                {
                                    this.ResetValue(controlProperty);
                                }
                                else
                                {
                                    controlProperty.SetValue(this._control, origControlValHolder.OriginalControlValue);
                                }
                            }
                            else if (useDefault)
                            {
                                // No source of values: the property returns to its default and is
                                // marked as not styled.
                                this.ResetValue(controlProperty);
                                origControlValHolder.LastStyleValue = UnSetValue.Default;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // After a reset pass the cache is emptied, so a later initialization records fresh
                // originals.
                if (reset)
                {
                    this.PropValues.Clear();
                }
            }
        }

        /// <summary>
        /// Does nothing when the property already holds its default (ShouldSerializeValue false).
        /// Otherwise it uses the descriptor's reset, and falls back to ResetValueCustom for
        /// properties the descriptor cannot reset.
        /// </summary>
        private void ResetValue(PropertyDescriptor property)
        {
            if (!property.ShouldSerializeValue(this._control))
            {
                return;
            }

            if (property.CanResetValue(this._control))
            {
                property.ResetValue(this._control);
            }
            else
            {
                this.ResetValueCustom(property);
            }
        }

        /// <summary>
        /// Maps property names to fixed defaults for properties whose descriptors cannot reset
        /// them. An unknown name leaves the property unchanged. Size is handled only on a Splitter,
        /// where it is set to 3 by 3.
        /// </summary>
        private void ResetValueCustom(PropertyDescriptor property)
        {
            object defaultValue;
            switch (property.Name)
            {
                case "LineColor":
                    defaultValue = SystemColors.ScrollBar;
                    break;
                case "ActiveLinkColor":
                case "DisabledLinkColor":
                case "LinkColor":
                case "VisitedLinkColor":
                case "CommandsBackColor":
                case "CommandsForeColor":
                    defaultValue = Color.Empty;
                    break;
                case "CalendarTitleForeColor":
                case "TitleForeColor":
                    defaultValue = SystemColors.ActiveCaptionText;
                    break;
                case "CalendarTitleBackColor":
                case "TitleBackColor":
                    defaultValue = SystemColors.ActiveCaption;
                    break;
                case "CalendarTrailingForeColor":
                case "TrailingForeColor":
                    defaultValue = SystemColors.GrayText;
                    break;
                case "CalendarForeColor":
                    defaultValue = SystemColors.ControlText;
                    break;
                case "CalendarMonthBackground":
                    defaultValue = SystemColors.Window;
                    break;
                case "HelpBackColor":
                    defaultValue = SystemColors.Control;
                    break;
                case "HelpForeColor":
                    defaultValue = SystemColors.ControlText;
                    break;
                case "ViewBackColor":
                    defaultValue = SystemColors.Window;
                    break;
                case "ViewForeColor":
                    defaultValue = SystemColors.WindowText;
                    break;
                default:
                     if (property.Name == "Size" && this._control is Splitter)
	                    defaultValue = new Size(3, 3);
                     else
                        defaultValue = UnSetValue.Default;
                    break;
                
            }
            // This is a reference comparison with the singleton sentinel, so every mapped default,
            // Color.Empty included, is written.
            if (defaultValue != UnSetValue.Default)
            {
                property.SetValue(this._control, defaultValue);
            }
        }

        internal void VerifyComponentRoleEnabled()
        {
            if (this.IsInitialized)
            {                                                
                // Pushes UseAppStylingResolved into the role's Enabled flag once a role exists.
                this.ComponentRole.Enabled = this.UseAppStylingResolved;
            }
        }

        internal void VerifyComponentRoleStyleLibraryName()
        {
            if (this.IsInitialized)
            {
                this.ComponentRole.StyleLibraryName = this.StyleLibraryNameResolved;
            }
        }

        internal void VerifyComponentRoleStyleSetName()
        {
            if (this.IsInitialized)
            {
                // Assigns only when the resolved name differs, so an unchanged name does not
                // reassign the role.
                if (this.ComponentRole.StyleSetName != this.StyleSetNameResolved)
                {
                    this.ComponentRole.StyleSetName = StyleSetNameResolved;
                }
            }
        }

        #endregion //Private Methods

        #region Event Handling Methods

        /// <summary>
        /// Unsubscribes itself, so one subscription handles one handle creation. It then posts the
        /// styling pass through BeginInvoke, so the pass runs later from the control's message
        /// queue rather than inside the HandleCreated event.
        /// </summary>
        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            ((Control)sender).HandleCreated -= new EventHandler(OnControlHandleCreated);
            ((Control)sender).BeginInvoke(new MethodInvoker(OnComponentRoleStyleChangedDelayed));
        }

        private void OnComponentRoleStyleChangedDelayed()
        {
            // The posted call can run after disposal or after the control has been cleared, so
            // both are checked first.
            if (!this.Disposed && this._control != null)
            {
                this.OnComponentRoleStyleChanged();
            }
        }

        #endregion //Event Handling Methods

        #region Standard


        /// <summary>
        /// StyleLibraryName has no Reset method, so it is assigned directly. Each setter performs
        /// its own role update and change notification.
        /// </summary>
        public void Reset()
        {
            this.ResetStyleSetName();
            this.ResetUseAppStyling();            
            this.StyleLibraryName = "";
        }

        /// <summary>
        /// Reports that the settings need serializing whatever their values.
        /// </summary>
        public bool ShouldSerialize()
        {
            return true;
        }

        /// <summary>
        /// While the control is still alive, a reset pass restores its pre-styling property values
        /// and clears the cache. The handle-created handler is then detached and the role is
        /// disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.Control != null && !this.Control.IsDisposed && !this.Control.Disposing)
            {
                this.OnComponentRoleStyleChanged(true);
            }

            if (this._control != null)
            {
                // Removed here in every case, since the reset pass above only detaches it for a
                // PropertyGrid without a handle and may be skipped entirely.
                this._control.HandleCreated -= new EventHandler(OnControlHandleCreated);
            }

            if (this._componentRole != null)
            {
                // The role is disposed together with these settings.
                this._componentRole.Dispose();
            }

            base.OnDispose();
        }
        #endregion // Standard

        #endregion //Methods

        #region TypeConverters

        /// <summary>
        /// Defines a converter from a <see cref="InboxControlStyleSettings"/> object to another type.
        /// </summary>
        public sealed class InboxControlStyleSettingsConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type, using the specified context.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Support for InstanceDescriptor lets code serialization emit a constructor call
                // for this object.
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the specified value object to the specified type.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor) && value is InboxControlStyleSettings)
                {
                    InboxControlStyleSettings inboxControlStyleSettings = (InboxControlStyleSettings)value;
                    InstanceDescriptor instanceDescriptor;

                    // An empty StyleSetName uses the constructor that takes only UseAppStyling;
                    // otherwise the two-argument constructor is used. The last argument
                    // (isComplete) is false when StyleLibraryName is set, because no constructor
                    // takes it. This tells the serializer that the constructor call alone does not
                    // capture the object.
                    if (string.IsNullOrEmpty(inboxControlStyleSettings.StyleSetName))
                    {
                        instanceDescriptor = new InstanceDescriptor(
                            value.GetType().GetConstructor(new Type[] { typeof(DefaultableBoolean) }),
                            new object[] { inboxControlStyleSettings.UseAppStyling }, string.IsNullOrEmpty(inboxControlStyleSettings.StyleLibraryName));
                    }
                    else
                    {

                        instanceDescriptor = new InstanceDescriptor(
                            value.GetType().GetConstructor(new Type[] { typeof(string), typeof(DefaultableBoolean) }),
                            new object[] { inboxControlStyleSettings.StyleSetName, inboxControlStyleSettings.UseAppStyling }, string.IsNullOrEmpty(inboxControlStyleSettings.StyleLibraryName));
                    }


                    if (instanceDescriptor != null)
                    {
                        return instanceDescriptor;
                    }
                }
                // Other target types and other values are left to ExpandableObjectConverter.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //TypeConverters
    }
}
