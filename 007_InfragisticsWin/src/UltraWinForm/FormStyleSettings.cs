#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.FormattedLinkLabel;


#endregion // Using directives

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// A class used to hold <see cref="Infragistics.Win.UltraWinForm.UltraFormManager"/> specific settings for 
    /// the associated form.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormStyleSettings : SubObjectBaseWithAppearanceManager, 
        ISerializable, 
        IDeserializationCallback
    {
        #region Constants

        /// <summary>
        /// Null is the default for both caption strings. ShouldSerialize, Reset and GetObjectData
        /// compare against this constant, so changing it changes what counts as "set".
        /// </summary>
        private const string DefaultCaption = null;

        #endregion Constants

        #region Member Variables

        private string caption = FormStyleSettings.DefaultCaption;
        private string captionInactive;
        private string accessibleDescription;
        private System.Windows.Forms.AccessibleObject accessibleObject;
        private System.Windows.Forms.AccessibleObject ultraFormCaptionAreaAccessibilityObject;
        private System.Windows.Forms.AccessibleObject ultraFormCaptionMinimizeButtonAccessibilityObject;
        private System.Windows.Forms.AccessibleObject ultraFormCaptionMaximizeButtonAccessibilityObject;
        private System.Windows.Forms.AccessibleObject ultraFormCaptionCloseButtonAccessibilityObject;
        private UltraWinToolbars.FormDisplayStyle formDisplayStyle = UltraWinToolbars.FormDisplayStyle.Default;  
        private UltraFormStyle style = UltraFormStyle.Default;
        /// <summary>
        /// Default here means "not resolved yet". StyleResolved recomputes while the cache holds
        /// Default, and ResetCachedResolvedStyle puts it back to Default.
        /// </summary>
        private UltraFormStyle cachedResolvedStyle = UltraFormStyle.Default;	        
        private bool isGlassSupported;
        /// <summary>
        /// Created lazily by CreateCaptionButtonsAppearancesHolderArray. Each slot stays null until
        /// its property getter or deserialization fills it, so every reader must handle a null
        /// array and null slots.
        /// </summary>
        private CaptionButtonsAppearances[] captionButtonsAppearancesHolder = null;
        private FormStyleSettings.UltraFormMetrics metrics;

        private UltraFormManager formManager;

        /// <summary>
        /// Re-entrancy guard. While RefreshDockAreaSize runs, OnCaptionContainerResized ignores the
        /// resize events that the refresh itself raises.
        /// </summary>
        private bool refreshingDockAreaSize = false;

        /// <summary>
        /// The caption text last returned by FormCaption. VerifyFormCaption compares against it to
        /// detect a form text change that arrived after a maximized-state switch.
        /// </summary>
        private string lastFormText = null;

        /// <summary>
        /// Starts at -1 so the first OnCaptionContainerResized always sees a change, even when the
        /// width is 0.
        /// </summary>
        private int lastCaptionContainerExtent = -1;

        /// <summary>
        /// Slot indexes into captionButtonsAppearancesHolder. They must stay below
        /// CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT, or the getters return null and
        /// Has/ShouldSerialize return false.
        /// </summary>
        private static readonly int DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX = 0;
        private static readonly int STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX = 1;
        private static readonly int MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX = 2;
        /// <summary>
        /// Array length for the holder. A derived class can report a different count through
        /// CaptionButtonsAppearancesPropertyCount.
        /// </summary>
        private static readonly int CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT = 3;

        #endregion //Member Variables

        #region Constructor & event registration

        /// <summary>
        /// The base class is given the manager's shared appearances collection, so the appearance
        /// properties below resolve against the manager's Appearances.
        /// </summary>
        internal FormStyleSettings( UltraFormManager formManager )
            : base( formManager.Appearances )
        {
            this.formManager = formManager;
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the FormStyleSettings.</param>
        /// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream.</param>
        protected FormStyleSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Iterate through the serialization entries, restoring data as needed.
            //
            foreach (SerializationEntry entry in info)
            {
                // Unknown entry names are ignored, so a stream holding extra entries still loads.
                // Entries that are absent keep their field initializers.
                switch (entry.Name)
                {
                    //  SerializationVersion 1
                    //
                    case "AccessibleDescription":
                        // Passes null as the fallback rather than the current field, so a
                        // description that fails to read ends up null.
                        this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    case "Caption":
                        this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption);
                        break;
                    case "CaptionInactive":
                        this.captionInactive = (string)Utils.DeserializeProperty(entry, typeof(string), this.captionInactive);
                        break;
                    case "FormDisplayStyle":
                        this.formDisplayStyle = (UltraWinToolbars.FormDisplayStyle)Utils.DeserializeProperty(entry, typeof(UltraWinToolbars.FormDisplayStyle), formDisplayStyle);
                        break;
                    case "IsGlassSupported":		// AS 7/12/07
                        this.isGlassSupported = (bool)Utils.DeserializeProperty(entry, typeof(bool), isGlassSupported);
                        break;
                    case "Style":
                        this.style = (UltraFormStyle)Utils.DeserializeProperty(entry, typeof(UltraFormStyle), style);
                        break;
                    case "DefaultCaptionButtonsAppearances":
                        // Entries may arrive in any order. Whichever caption-buttons entry comes
                        // first allocates the full array, and later ones reuse it.
                        CreateCaptionButtonsAppearancesHolderArray(CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT);
                        // A slot filled here is not hooked to SubObjectPropChangeHandler, unlike
                        // one created by GetCaptionButtonsAppearances. Its changes reach this
                        // object only through whatever the deserialized instance itself wires up.
                        this.captionButtonsAppearancesHolder[FormStyleSettings.DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX] = (CaptionButtonsAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonsAppearances), null);
                        break;
                    case "CaptionButtonsAppearances":
                        CreateCaptionButtonsAppearancesHolderArray(CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT);
                        this.captionButtonsAppearancesHolder[FormStyleSettings.STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX] = (CaptionButtonsAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonsAppearances), null);
                        break;
                    case "MaximizedMdiChildFormCaptionButtonsAppearances":
                        CreateCaptionButtonsAppearancesHolderArray(CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT);
                        this.captionButtonsAppearancesHolder[FormStyleSettings.MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX] = (CaptionButtonsAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonsAppearances), null);
                        break;
				}
			}
        }
        #endregion //Constructor & event registration

        #region Properties

        #region Public

        #region AccessibleDescription
        /// <summary>
        /// Gets or sets the accessible description.
        /// </summary>
        /// <remarks>
        /// <para class="body">The description is for Microsoft Active Accessibility and can be read by servicing software. Typically, this property is only set for images, icons, and links that do not have associated text.</para>
        /// </remarks>
        [LocalizedDescription("LD_FormStyleSettings_P_AccessibleDescription")]
        [LocalizedCategory("LC_Accessibility")]
        public String AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;
            }

            set
            {
                // Setting the same string again raises no notification. A change between null and
                // empty does count as a change and notifies.
                if (value != this.accessibleDescription)
                {
                    this.accessibleDescription = value;
                    this.NotifyPropChange(UltraFormManagerPropertyIds.AccessibleDescription);
                }
            }
        }

        /// <summary>
        /// Returns true if serialization of the property value is required
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleDescription()
        {
            // An empty description is treated like null and not persisted.
            return this.accessibleDescription != null && this.accessibleDescription.Length > 0;
        }

        /// <summary>
        /// Resets the property value to its default by clearing the existing string
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleDescription()
        {
            // sets the string to null, which is the default
            this.AccessibleDescription = null;
        }
        #endregion // AccessibleDescription

        #region AccessibilityObject
        /// <summary>
        /// Returns the AccessibleObject assigned to the control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                // With a form manager, the object comes from the manager's factory on every call
                // and is never stored in the field. Without a manager, a wrapper is built once and
                // cached.
                if (this.accessibleObject == null)
                {
                    if (this.FormManager != null)
                        return this.FormManager.CreateAccessibilityInstance(this);
                    else
                        this.accessibleObject = new UltraFormAreaAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }
        #endregion //AccessibilityObject


        /// <summary>
        /// The caption to use when the form is active.
        /// </summary>
        /// <remarks>
        /// <seealso cref="FormStyleSettings.CaptionInactive"/>
        /// <seealso cref="Caption"/>
        /// </remarks>
        /// <seealso cref="FormStyleSettings.Style"/>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_FormStyleSettings_P_Caption")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(FormStyleSettings.DefaultCaption)]
        public string Caption
        {
            get { return this.caption; }
            set
            {
                // Clearing the parse cache is required. ParsedUltraFormCaption otherwise keeps
                // returning the text parsed before the change.
                if (value != this.caption)
                {                    
                    this.caption = value;
                    // The UltraFormCaptionChanged bits overlap the CaptionAreaHeight mask, so this
                    // also discards the cached caption height. A taller formatted caption
                    // therefore resizes the caption area.
                    this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged);
                    this.NotifyPropChange(FormStyleSettingsPropertyIds.Caption);
                }
            }
        }

        /// <summary>
        /// The caption to use then the form is inactive
        /// </summary>
        /// <remarks>
        /// <seealso cref="FormStyleSettings.Caption"/>
        /// <seealso cref="Caption"/>
        /// </remarks>
        /// <seealso cref="FormStyleSettings.Style"/>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_FormStyleSettings_P_CaptionInactive")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public string CaptionInactive
        {
            get { return this.captionInactive; }
            set
            {
                if (value != this.captionInactive)
                {
                    this.captionInactive = value;
                    // Same as Caption. The inactive text feeds CaptionAreaHeight too, because the
                    // height takes the larger of the active and inactive label heights.
                    this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged);
                    this.NotifyPropChange(FormStyleSettingsPropertyIds.CaptionInactive);
                }
            }
        }

        #region CaptionActiveResolved

        /// <summary>
        /// Fallback chain: Caption, then CaptionInactive, then the form's text. If only
        /// CaptionInactive is set, the active caption shows it as well.
        /// </summary>
        internal string CaptionActiveResolved
        {
            get 
            {
                string text = this.caption;

                // Only null falls through. An empty Caption is kept and shows an empty caption
                // rather than the form text.
                if (text == null)
                    text = this.captionInactive;

                if (text == null)
                    text = this.FormCaption;

                return text;
            }
        }

        #endregion //CaptionActiveResolved

        #region CaptionInactiveResolved

        /// <summary>
        /// This is the mirror of CaptionActiveResolved: CaptionInactive, then Caption, then the
        /// form's text.
        /// </summary>
        internal string CaptionInactiveResolved
        {
            get 
            {
                string text = this.captionInactive;
                if (text == null)
                    text = this.caption;

                if (text == null)
                    text = this.FormCaption;

                return text;
            }
        }

        #endregion //CaptionInactiveResolved

        /// <summary>
        /// appearance for the caption area, but only when the form is 'active'.
        /// </summary>
        /// <remarks>
        /// <seealso cref="FormStyleSettings.CaptionAreaAppearance"/>
        /// <seealso cref="Caption"/>
        /// </remarks>
        /// <seealso cref="FormStyleSettings.Style"/>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_FormStyleSettings_P_CaptionAreaActiveAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CaptionAreaActiveAppearance
        {
            get
            {
                // Appearance slot numbers are shared with AppearanceManagerPropIds: 0 active
                // caption area, 1 caption area, 2 border, 3 maximized MDI child caption area. The
                // order of that array must match these indexes.
                return this.AppearanceManager.GetAppearance(0);
            }
            set
            {
                this.AppearanceManager.SetAppearance(0, value);
            }
        }

		/// <summary>
		/// Returns true if the object being serialized has any settings that need to be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionAreaActiveAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance(0);
            }
        }

		/// <summary>
		/// Determines if the <see cref="CaptionAreaActiveAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="CaptionAreaActiveAppearance"/> property should be persisted.</returns>
		protected internal bool ShouldSerializeCaptionAreaActiveAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance(0);
        }
        
		/// <summary>
		/// Resets the CaptionAreaActiveAppearance 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionAreaActiveAppearance()
        {
            this.AppearanceManager.ResetAppearance(0);
        }    


		/// <summary>
		/// Returns or sets a collection of CaptionButtonsAppearances used by both 
		/// <see cref="UltraFormManager"/> and <see cref="UltraMdiArea"/>.
		/// </summary>
		/// <remarks>
		/// 
		/// <para class="body">
		/// The CaptionButtonsAppearances is used to determine the appearance of
		/// minimize, maximize, restore, close and context help buttons.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_FormStyleSettings_P_CaptionButtonsAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonsAppearances CaptionButtonsAppearances
        {
            get
            {
                // The getter creates the slot on first access. Reading this property, including
                // from the designer, allocates an empty CaptionButtonsAppearances and hooks its
                // change event.
                return this.GetCaptionButtonsAppearances(FormStyleSettings.STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX);
            }
        }

		/// <summary>
		/// Returns true if there are CaptionButtonsAppearances that should be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionButtonsAppearances
        {
            get
            {
                int index = FormStyleSettings.STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX;
                // Has* does not allocate. It returns false while the holder array or the slot is
                // still null, so it is the right check before touching the property.
                return this.GetHasCaptionButtonsAppearances(index);
            }
        }

		/// <summary>
		/// Determines if the CaptionButtonsAppearances property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCaptionButtonsAppearances()
        {
            int index = FormStyleSettings.STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX;
            // The check needs both non-default content and the sub-object's own ShouldSerialize.
            // An instance that holds only a Tag and nothing serializable is not persisted.
            return this.GetShouldSerializeCaptionButtonsAppearances(index);
        }

		/// <summary>
		/// Removes CaptionButtonsAppearances from the serialization data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionButtonsAppearances()
        {
            int index = FormStyleSettings.STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX;
            // This resets the sub-object in place and does not dispose it or null the slot.
            // Listeners hooked to it stay attached.
            this.ResetCaptionButtonsAppearances(index);
        }


		/// <summary>
		/// Returns or sets a collection of DefaultCaptionButtonsAppearances used by both 
		/// <see cref="UltraFormManager"/> and <see cref="UltraMdiArea"/> when 
		/// their properties named x_CaptionButtonsAppearances are not set.
		/// </summary>
		/// <remarks>
		/// 
		/// <para class="body">
		/// The DefaultCaptionButtonsAppearances is used to determine the appearance of
		/// minimize, maximize, restore, close and context help buttons.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_FormStyleSettings_P_DefaultCaptionButtonsAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonsAppearances DefaultCaptionButtonsAppearances
        {
            get
            {
                // Slot 0 is the fallback set. Per the summary, it applies when the more specific
                // caption-buttons appearances are not set.
                return this.GetCaptionButtonsAppearances(FormStyleSettings.DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX);
            }
        }

		/// <summary>
		/// Returns true if there are DefaultCaptionButtonsAppearances that should be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDefaultCaptionButtonsAppearances
        {
            get
            {
                int index = FormStyleSettings.DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX;
                return this.GetHasCaptionButtonsAppearances(index);
            }
        }

		/// <summary>
		/// Determines if the DefaultCaptionButtonsAppearances property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDefaultCaptionButtonsAppearances()
        {
            int index = FormStyleSettings.DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX;
            return this.GetShouldSerializeCaptionButtonsAppearances(index);
        }

		/// <summary>
		/// Removes CaptionButtonsAppearances from the serialization data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultCaptionButtonsAppearances()
        {
            int index = FormStyleSettings.DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX;
            this.ResetCaptionButtonsAppearances(index);
        }        
    
    
		/// <summary>
		/// Returns or sets a collection of MaximizedMdiChildFormCaptionButtonsAppearances used by both 
		/// <see cref="UltraFormManager"/> and <see cref="UltraMdiArea"/>.
		/// </summary>
		/// <remarks>
		/// 
		/// <para class="body">
		/// The MaximizedMdiChildFormCaptionButtonsAppearances is used to determine the appearance of
		/// minimize, maximize, restore, close and context help buttons when the child form is in 
		/// a maximized state.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_FormStyleSettings_P_MaximizedMdiChildFormCaptionButtonsAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonsAppearances MaximizedMdiChildFormCaptionButtonsAppearances
        {
            get
            {
                // Slot 2 is used for a maximized MDI child, whose caption buttons are shown by the
                // parent.
                return this.GetCaptionButtonsAppearances(FormStyleSettings.MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX);
            }
        }

		/// <summary>
		/// Returns true if there are MaximizedMdiChildFormCaptionButtonsAppearances that should be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMaximizedMdiChildFormCaptionButtonsAppearances
        {
            get
            {
                int index = FormStyleSettings.MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX;
                return this.GetHasCaptionButtonsAppearances(index);
            }
        }

		/// <summary>
		/// Determines if the MaximizedMdiChildFormCaptionButtonsAppearances property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances()
        {
            int index = FormStyleSettings.MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX;
            return this.GetShouldSerializeCaptionButtonsAppearances(index);
        }

		/// <summary>
		/// Removes CaptionButtonsAppearances from the serialization data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximizedMdiChildFormCaptionButtonsAppearances()
        {
            int index = FormStyleSettings.MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX;
            this.ResetCaptionButtonsAppearances(index);
        }  

		/// <summary>
		/// appearance for the caption area when the child form is displayed in a maximized state
		/// </summary>
		/// <remarks>
		/// <seealso cref="FormStyleSettings.CaptionAreaAppearance"/>
		/// <seealso cref="FormStyleSettings.CaptionAreaActiveAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_FormStyleSettings_P_MaximizedMdiChildFormCaptionAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase MaximizedMdiChildFormCaptionAreaAppearance
		{
			get
			{
				// Slot 3 of the appearance manager.
				return this.AppearanceManager.GetAppearance(3);
			}
			set
			{
				this.AppearanceManager.SetAppearance(3, value);
			}
		}

		/// <summary>
		/// Returns true if the object being serialized has any settings that need to be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMaximizedMdiChildFormCaptionAreaAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance(3);
			}
		}

		/// <summary>
		/// Determines if the <see cref="MaximizedMdiChildFormCaptionAreaAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="MaximizedMdiChildFormCaptionAreaAppearance"/> property should be persisted.</returns>
		protected internal bool ShouldSerializeMaximizedMdiChildFormCaptionAreaAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance(3);
		}

		/// <summary>
		/// Resets the MaximizedMdiChildFormCaptionAreaAppearance 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximizedMdiChildFormCaptionAreaAppearance()
		{
			this.AppearanceManager.ResetAppearance(3);
		}



		/// <summary>
		/// appearance for the caption area when the form is NOT active.
		/// </summary>
		/// <remarks>
		/// <seealso cref="FormStyleSettings.CaptionAreaActiveAppearance"/>
		/// <seealso cref="Caption"/>
		/// </remarks>
		/// <seealso cref="FormStyleSettings.Style"/>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_FormStyleSettings_P_CaptionAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CaptionAreaAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance(1);
            }
            set
            {
                this.AppearanceManager.SetAppearance(1, value);
            }
        }

		/// <summary>
		/// Returns true if the object being serialized has any settings that need to be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionAreaAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance(1);
            }
        }

		/// <summary>
		/// Determines if the <see cref="CaptionAreaAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="CaptionAreaAppearance"/> property should be persisted.</returns>
		protected internal bool ShouldSerializeCaptionAreaAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance(1);
        }
        
		/// <summary>
		/// Resets the CaptionAreaAppearance 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionAreaAppearance()
        {
            this.AppearanceManager.ResetAppearance(1);
        }    
    

        /// <summary>
        /// appearance of the form border
        /// </summary>
        /// <remarks>
        /// <seealso cref="Style"/>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_FormStyleSettings_P_FormBorderAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FormBorderAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance(2);
            }
            set
            {
                this.AppearanceManager.SetAppearance(2, value);
            }
        }

		/// <summary>
		/// Returns true if the object being serialized has any settings that need to be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFormBorderAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance(2);
            }
        }

		/// <summary>
		/// Determines if the <see cref="FormBorderAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="FormBorderAppearance"/> property should be persisted.</returns>
		protected internal bool ShouldSerializeFormBorderAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance(2);
        }
        
		/// <summary>
		/// Resets the FormBorderAppearance 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormBorderAppearance()
        {
            this.AppearanceManager.ResetAppearance(2);
        } 

		/// <summary>
		/// Specifies the display style for a <see cref="Infragistics.Win.UltraWinToolbars.FormDockableWindow">docked window</see>.
		/// </summary>
		/// <remarks>
		/// <p>The FormDisplayStyle is used to determine the preferred overall appearance of the form. Using the option Standard will make the <see cref="FormStyleSettings.Style">various aspects</see> of the form independent of the display area. If one of the 'Rounded*' options are used, the DockArea will be pulled into the <see cref="UltraFormManager"/>s UIElement and will show the <see cref="FormStyleSettings.Caption"/> along with the caption buttons.</p>
		/// </remarks>
        [LocalizedDescription("LD_UltraFormManager_P_FormDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UltraWinToolbars.FormDisplayStyle FormDisplayStyle
        {
            get { return this.formDisplayStyle; }
            set
            {
                if (value != this.formDisplayStyle)
                {
                    // Validated before any state changes, so a rejected value leaves the style,
                    // metrics and glass state untouched.
                    if ( false == System.Enum.IsDefined( typeof( UltraWinToolbars.FormDisplayStyle ), value ) )
                        throw new System.ComponentModel.InvalidEnumArgumentException("FormDisplayStyle", (int)value, typeof(UltraWinToolbars.FormDisplayStyle));

                    // Captured before the field changes so the code below can tell whether this
                    // change newly turns the glass area on.
                    bool wasGlassArea = this.HasGlassArea;

                    this.formDisplayStyle = value;

                    // Different display styles place the caption differently, so the cached
                    // caption container layout is discarded.
                    this.Metrics.Dirty(UltraFormMetricsFlags.CaptionContainerResized);
                    // A null caption resolves to the form text, and FormCaption reads different
                    // text depending on the display style. The parsed caption is only stale when
                    // one of the two is null.
                    if (this.Caption == null || this.CaptionInactive == null)
                        this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged);

                    // StyleResolved depends on FormDisplayStyleResolved (the rounded styles force
                    // Office2007, and non-Standard turns WindowsVista into Office2007). The cached
                    // style must therefore be dropped whenever the display style changes.
                    this.ResetCachedResolvedStyle();

                    // AS 3/23/07
                    // If the display style is changed from standard to something else
                    // we need to retest whether standard border styles are applicable.
                    this.SynchronizeFormBorderStyle(false);


                    System.Windows.Forms.Form form = this.FormManager.Form;
                    // The handle is recreated only when glass goes from off to on. Existing glass
                    // is removed first so that the recreated window starts with a plain frame.
                    if (form != null && form.IsHandleCreated && !wasGlassArea && this.HasGlassArea)
                    {
                        RemoveGlass(form.Handle);
                        UltraFormManager.ForceRecreateHandle(form);
                    }

                    this.NotifyPropChange(FormStyleSettingsPropertyIds.FormDisplayStyle);
                }
            }
        }

		/// <summary>
		/// Determines whether the <see cref="FormDisplayStyle"/> property is serialized by the Windows Forms designer.
		/// </summary>
		public bool ShouldSerializeFormDisplayStyle()
        {
            // Compares as uint so that any enum value other than Default persists, including
            // undefined values that arrive through deserialization.
            return (uint)UltraWinToolbars.FormDisplayStyle.Default != (uint)this.formDisplayStyle;
        }

        /// <summary>
        /// Resets the <see cref="FormDisplayStyle"/> to default.
        /// </summary>
        public void ResetFormDisplayStyle()
        {
            // Goes through the setter, so the reset runs the same metric, style and glass side
            // effects as an explicit assignment.
            this.FormDisplayStyle = UltraWinToolbars.FormDisplayStyle.Default;
        }

        /// <summary>
        /// Returns the UltraFormManager to which this object belongs.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraFormManager FormManager
        {
            get { return this.formManager; }
        }

        /// <summary>
        /// Indicates whether the form displayed to the user supports glass display. This property will be true only if the UltraFormManager is hosting 1 of the available FormDisplayStyle options that incorporate a <see cref="Infragistics.Win.UltraWinForm.UltraFormManager.CaptionAreaDockedControl"/>.
        /// </summary>
        /// <remarks>
        /// <p>Glass support indicates whether we should allow the DwmCompositionEnabled to turn on. We inform the Window Manager that there should be a thin frame on the periphery of our Form. If the UltraFormManager's CaptionContainer is redrawn at this point, it will produce a glass like appearance. This appearance is then just a product of the appearances of what is drawn at this point on top of the Ultraform dockarea. Windows may clip off the corners depending on what operating system is being used and the appearance may be different depending on what operating system is being used.</p>
        /// </remarks>
        [LocalizedDescription("LD_FormStyleSettings_P_IsGlassSupported")]
        [LocalizedCategory("LC_Behavior")]
        public bool IsGlassSupported
        {
            get { return this.isGlassSupported; }
            set
            {
                if (this.isGlassSupported != value)
                {
                    this.isGlassSupported = value;

                    // The manager's border style depends on glass support, so it is resynchronized
                    // before HasGlassArea is read below.
                    this.FormManager.SynchronizeToolbarFormBorderStyle();

                    // The handle is recreated only when glass is actually in effect after the
                    // change. Turning support off, or turning it on for a form that cannot use
                    // glass, does not recreate the window.
                    if (this.HasGlassArea)
                    {
                        Form form = this.FormManager.Form;
						if ( form != null )
                            UltraFormManager.ForceRecreateHandle(form);

                        this.FormManager.RefreshGlass();
                    }

                    this.NotifyPropChange(FormStyleSettingsPropertyIds.IsGlassSupported);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="IsGlassSupported"/> property is serialized by the Windows Forms designer.
        /// </summary>
        public bool ShouldSerializeIsGlassSupported()
        {
            return this.isGlassSupported;
        }

        /// <summary>
        /// Resets the <see cref="IsGlassSupported"/> to its default value.
        /// </summary>
        public void ResetIsGlassSupported()
        {
            this.IsGlassSupported = false;
        }


		/// <summary>
		/// Returns the resolved UltraFormStyle. (read-only)
		/// </summary>
		/// <remarks>
		/// <seealso cref="FormStyleSettings.Style"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraFormStyle StyleResolved
		{
			get
			{
				// Resolution order: a value cached by the style utilities for this manager, then
				// this object's Style with a parent-derived default. The default is the MDI
				// parent's resolved style, Office2007 for the rounded display styles, otherwise
				// OfficeXP.
				if (this.cachedResolvedStyle == UltraFormStyle.Default)
				{
					object cachedData;

					if (!UltraFormStyleUtils.GetCachedPropertyVal(this.FormManager, UltraFormStyleUtils.CustomProperty.Style, out cachedData))
					{
						// OfficeXP is the final fallback when there is neither an MDI parent nor a
						// rounded display style.
						UltraFormStyle parentStyle = UltraFormStyle.OfficeXP;

						if (this.FormManager.MdiParentManagerInternal != null)
							parentStyle = this.FormManager.MdiParentManagerInternal.StyleResolved;
						else if (this.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.RoundedSizable || this.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.RoundedFixed)
							parentStyle = UltraFormStyle.Office2007;

						// An explicit WindowsVista under an Office2007 parent is replaced with
						// Office2007 before caching, so an MDI child does not render WindowsVista
						// inside an Office2007 parent.
						if (parentStyle == UltraFormStyle.Office2007 && this.style == UltraFormStyle.WindowsVista)
							cachedData = UltraFormStyleUtils.CachePropertyValue(this.FormManager, UltraFormStyleUtils.CustomProperty.Style, UltraFormStyle.Office2007, UltraFormStyle.Default, parentStyle);
						else
							cachedData = UltraFormStyleUtils.CachePropertyValue(this.FormManager, UltraFormStyleUtils.CustomProperty.Style, this.style, UltraFormStyle.Default, parentStyle);
					}

					this.cachedResolvedStyle = (UltraFormStyle)cachedData;

					// WindowsVista is only honoured with the Standard display style. For example,
					// Style = WindowsVista with RoundedSizable resolves to Office2007.
					if (this.cachedResolvedStyle == UltraFormStyle.WindowsVista && this.FormDisplayStyleResolved != UltraWinToolbars.FormDisplayStyle.Standard)
						this.cachedResolvedStyle = UltraFormStyle.Office2007;
				}

				return this.cachedResolvedStyle;
			}
		}

		/// <summary>
		/// Gets or sets the style of the form.
		/// </summary>
		/// <remarks>
		/// <seealso cref="FormStyleSettings.StyleResolved"/>
		/// </remarks>
		[LocalizedDescription("LD_FormstyleSettings_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		public UltraFormStyle Style
		{
			get { return this.style; }
			set
			{
				if (value != this.style)
				{
					// The check runs before the cache reset and assignment, so an invalid value
					// leaves everything unchanged.
					if (false == System.Enum.IsDefined(typeof(UltraFormStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_101"));

					// The cache is cleared before the new value is stored. Nothing reads
					// StyleResolved between these two lines, so the next read recomputes from the
					// new style.
					this.ResetCachedResolvedStyle();

					this.style = value;

					this.NotifyPropChange(FormStyleSettingsPropertyIds.Style);

					// The toolbar border style is synchronized before the form border style
					// because the form border step can depend on the toolbar border style the
					// manager now reports.
					this.FormManager.SynchronizeToolbarFormBorderStyle();
					this.SynchronizeFormBorderStyle(false);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Style"/> property is serialized by the Windows Forms designer.
		/// </summary>
		protected internal bool ShouldSerializeStyle()
		{
			// Any non-Default style persists, as with FormDisplayStyle.
			return (uint)UltraFormStyle.Default != (uint)this.style;
		}

		/// <summary>
		/// Resets the <see cref="Style"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = UltraFormStyle.Default;
		}

		#region UltraFormCaptionAreaAccessibilityObject
		/// <summary>
		/// Returns the AccessibleObject of the caption area.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject UltraFormCaptionAreaAccessibilityObject
		{
			get
			{
				if (this.ultraFormCaptionAreaAccessibilityObject == null)
				{
					// The context is an object array typed as object. The manager's factory
					// distinguishes caption-area, button and plain-settings requests by what it is
					// handed.
					object context = new object[] { UltraFormAccessibleObjectContext.CaptionArea, this };
					this.ultraFormCaptionAreaAccessibilityObject = this.FormManager.CreateAccessibilityInstance(context);
				}

				return this.ultraFormCaptionAreaAccessibilityObject;
			}
		}
		#endregion //UltraFormCaptionAreaAccessibilityObject

		#region UltraFormCaptionMinimizeButtonAccessibilityObject
		/// <summary>
		/// Returns the AccessibleObject of the minimize caption button.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject UltraFormCaptionMinimizeButtonAccessibilityObject
		{
			get
			{
				if (this.ultraFormCaptionMinimizeButtonAccessibilityObject == null)
				{
					// The third element is the system command, which
					// UltraFormCaptionButtonAccessibleObject stores as its button type. It decides
					// Minimize versus Restore from the current window state.
					object[] context = new object[] { UltraFormAccessibleObjectContext.CaptionButton, this, (int)NativeWindowMethods.SC_MINIMIZE };
					this.ultraFormCaptionMinimizeButtonAccessibilityObject = this.FormManager.CreateAccessibilityInstance(context);
				}

				return this.ultraFormCaptionMinimizeButtonAccessibilityObject;
			}
		}
		#endregion //UltraFormCaptionMinimizeButtonAccessibilityObject

		#region UltraFormCaptionMaximizeButtonAccessibilityObject
		/// <summary>
		/// Returns the AccessibleObject of the maximize caption button.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject UltraFormCaptionMaximizeButtonAccessibilityObject
		{
			get
			{
				if (this.ultraFormCaptionMaximizeButtonAccessibilityObject == null)
				{
					object[] context = new object[] { UltraFormAccessibleObjectContext.CaptionButton, this, (int)NativeWindowMethods.SC_MAXIMIZE };
					this.ultraFormCaptionMaximizeButtonAccessibilityObject = this.FormManager.CreateAccessibilityInstance(context);
				}

				return this.ultraFormCaptionMaximizeButtonAccessibilityObject;
			}
		}
		#endregion //UltraFormCaptionMaximizeButtonAccessibilityObject

		#region UltraFormCaptionCloseButtonAccessibilityObject
		/// <summary>
		/// Returns the AccessibleObject of the close caption button.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject UltraFormCaptionCloseButtonAccessibilityObject
		{
			get
			{
				if (this.ultraFormCaptionCloseButtonAccessibilityObject == null)
				{
					object[] context = new object[] { UltraFormAccessibleObjectContext.CaptionButton, this, (int)NativeWindowMethods.SC_CLOSE };
					this.ultraFormCaptionCloseButtonAccessibilityObject = this.FormManager.CreateAccessibilityInstance(context);
				}

				return this.ultraFormCaptionCloseButtonAccessibilityObject;
			}
		}
		#endregion //UltraFormCaptionCloseButtonAccessibilityObject
		#endregion


		#region Friend

		private bool Initializing
		{
			// Treated as initializing when no manager is attached yet.
			get { return this.formManager == null || this.formManager.Initializing; }
		}

		private bool IsOnInactiveMdiChild
		{
			get
			{
				Form form = this.FormManager != null ? this.FormManager.Form : null;

				// True only for an MDI child that is not its parent's active child. A form that is
				// not an MDI child is never "inactive" here.
				return form != null && form.IsMdiChild && form.MdiParent != null &&
					form.MdiParent.ActiveMdiChild != form;
			}
		}

		/// <summary>
		/// Indicates whether glass is actually used for the form, taking the form, the operating system and the <see cref="IsGlassSupported"/> setting into account.
		/// </summary>
		internal bool IsGlassSupportedResolved
		{
			get
			{
				UltraFormManager formManager = this.FormManager;
                Form form = formManager.Form;
				// Glass is ruled out for the designer, when desktop composition is off, with no
				// form, for an MDI child, for RoundedFixed and for Office2013, whatever
				// IsGlassSupported says.
				if (  formManager.IsFormBeingDesigned || !NativeWindowMethods.IsDWMCompositionEnabled 
					|| form == null || form.IsMdiChild ||
					this.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.RoundedFixed
                    //If Office2013 style is used, there is no glass, so don't fall through with this type of calculation
                    || this.StyleResolved == UltraFormStyle.Office2013)
					return false;

				// With the ribbon embedded in a standard frame, the fixed border styles do not get
				// glass. Only sizable borders (or none) can reach the checks below.
				if (this.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.StandardWithRibbon &&
					(form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedSingle ||
					form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.Fixed3D ||
					form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedDialog ||
					form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedToolWindow))
					return false;

				// Glass needs visual styles on both the client and the non-client area. Any other
				// VisualStyleState disables it.
				if ( System.Windows.Forms.Application.VisualStyleState != System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled )
					return false;

				// The user setting is consulted last, so IsGlassSupported alone never enables
				// glass.
				return this.IsGlassSupported;
			}
		}

        /// <summary>
        /// Returns true if the caption area of the form is displayed. (read-only)
        /// </summary>
        /// <remarks>
        /// <p class="body">The caption areas shows the <see cref="Caption"/> using the <see cref="CaptionAreaAppearance"/> property.</p>
        /// </remarks>
		internal bool IsCaptionAreaVisible
        {
			get
			{
				if (this.formManager == null)
					return false;

				// A tabbed MDI child has no caption area of its own.
				if (this.formManager.IsTabbedMdiChild)
					return false;

				if (this.formManager.IsFormRounded)
				{
					Form form = this.formManager.Form;
					// A rounded form shows the caption area unless it is a maximized MDI child,
					// whose caption is taken over by the parent. A null form counts as visible.
					return form == null || !form.IsMdiChild || form.WindowState != FormWindowState.Maximized;
				}
				else
					return false;
			}
		}
		#endregion

		#region internal

		// internal for testing
		//
		internal UltraFormMetrics Metrics
		{
			get
			{
				// Created on first use. The metrics object subscribes to a static system event in
				// its constructor, so OnDispose must dispose it to release that subscription.
				if (this.metrics == null)
					this.metrics = new UltraFormMetrics(this);

				return this.metrics;
			}
		}

		/// <summary>
		/// The dock area that contains the caption area (read-only)
		/// <seealso cref="Infragistics.Win.UltraWinForm.UltraFormManager.CaptionAreaDockedControl"/>
		/// </summary>
		internal UltraFormDockArea CaptionContainer
        {
			get
			{
				if (this.formManager != null)
					return this.formManager.GetValidDockArea(Infragistics.Win.UltraWinForm.DockedPosition.Top);
				return null;
			}
        }

        internal bool DrawCaptionAsActive
        {
            get { return this.formManager != null && this.formManager.DrawCaptionAsActive; }
        }

		internal int CaptionContainerExtent
		{
			get
			{
				UltraFormDockArea control = this.CaptionContainer;
				// Measured as the client width of the caption container. This is 0 while there is
				// no container, which still differs from the initial -1.
				return control == null ? 0 : control.ClientAreaRect.Width;
			}
		}

		// internal for testing...
		//
		/// <summary>
		/// Indicates how the <see cref="FormDisplayStyle"/> will be resolved.
		/// </summary>
		internal UltraWinToolbars.FormDisplayStyle FormDisplayStyleResolved
		{
			get
			{
				UltraFormManager manager = this.FormManager;
				
				// Any of these conditions forces Standard: the manager is hidden or being
				// disposed, Standard is forced, no dock areas will be created, or Standard was
				// chosen explicitly. Only otherwise can a rounded style apply.
				if (	!manager.CanInitializeRoundedForm ||
						!manager.Visible ||
                        manager.IsDisposing ||
						manager.IsDisposed ||
						manager.forceStandardDisplayStyle ||
					    !manager.ShouldCreateDockingAreas ||
						this.formDisplayStyle == UltraWinToolbars.FormDisplayStyle.Standard)
				{
					return UltraWinToolbars.FormDisplayStyle.Standard;
				}

				else
				{
					UltraFormManager mdiParentManager = manager.ContainersMdiParentFormManager;
					
					// BF 6/4/07
					// If the form isn't visible, there is no concept of being the aggregate parent!
					// Visibility must be tested against the manager of interest, not this manager!

					if (manager.Visible)
					{
						// An explicit non-Default choice wins over the MDI parent's setting.
						if (this.formDisplayStyle != UltraWinToolbars.FormDisplayStyle.Default)
							return this.formDisplayStyle;

						//	BF 6/8/07
						//			We have the passed in formstyle setting, and the mdiParentManager's FormStyleSettings.
						//			If coming into this function as an Mdichild, we will only reach here if the parent is
						//			in Default, since any other setting would have returned earlier.  If the parent is also
						//			in Default, we need to ask the grandparent, so recurse down.

						if (mdiParentManager != null && mdiParentManager.Visible)
							return mdiParentManager.FormStyleSettings.FormDisplayStyleResolved;
					}

					// Default with no visible parent resolves to RoundedSizable.
					return UltraWinToolbars.FormDisplayStyle.RoundedSizable;
				}
			}
		}

		internal bool HasGlassArea
		{
			get
			{
				// Glass must be both allowed (IsGlassSupportedResolved) and drawn by the manager
				// for the resolved display style. Either condition alone is not enough.
				if ( this.IsGlassSupportedResolved && 
					FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.FormDisplayStyleResolved) )
					return true;

				return false;
			}
		}

        internal RibbonStyle RibbonStyle
        {
            get
            {
                if (this.FormManager != null)
                {
                    // Reads the manager's resolved style. Anything other than ScenicRibbon or
                    // Office2013 maps to Fluent.
                    switch (this.FormManager.StyleResolved)
                    {
                        case UltraFormStyle.ScenicRibbon:
                            return RibbonStyle.Scenic;
                        case UltraFormStyle.Office2013:
                            return RibbonStyle.Office2013;
                        default :
                            return RibbonStyle.Fluent;
                    }

                } 

                  // Without a manager the ribbon style is Fluent.
                  return RibbonStyle.Fluent;
            }
        }

		// internal for testing
		/// <summary>
		/// Returns the resolved string for the caption.
		/// </summary>
		internal string FormCaption
		{
			get
			{
				// Empty rather than null, so the caption fallback chains always end in a non-null
				// string once the form text is reached.
				string caption = string.Empty;

				if (this.formManager != null && this.formManager.Form != null)
				{
					System.Windows.Forms.Form form = this.formManager.Form;

					// At design time with a non-Standard display style, Text is read through the
					// property descriptor, because a designer can shadow the form's Text property.
					if (this.formManager.IsDesignMode && form != null &&
						this.FormDisplayStyle != Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard)
					{
						System.ComponentModel.PropertyDescriptor propertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(this.formManager.Form)["Text"];
						if (propertyDescriptor != null)
							caption = propertyDescriptor.GetValue(this.formManager.Form) as string;
					}
					else if (this.formManager.IsFormRounded && form != null)
					{
						// A maximized MDI child leaves its caption empty, because the parent shows
						// the child's caption.
						if (!form.IsMdiChild || form.WindowState != FormWindowState.Maximized)
							caption = this.formManager.Form.Text;
					}
				}

				// Recorded on every read, including empty results. VerifyFormCaption depends on
				// this to notice later text changes.
				this.lastFormText = caption;

				return caption;
			}
		}

        internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue CurrentCaptionValue
        {
            get 
            {
                // An inactive window draws the inactive text. Both values come from the parse
                // cache that UltraFormCaptionChanged clears.
                if ( false == this.DrawCaptionAsActive)
                    return this.Metrics.ParsedUltraFormCaptionInactive;

                return this.Metrics.ParsedUltraFormCaption;
            }
        }

		/// <summary>
		/// Returns true if the form manager is in design mode. (read-only)
		/// </summary>
		internal bool IsDesignMode
		{
			get { return this.formManager != null && this.formManager.IsDesignMode; }
		}			



		/// <summary>
		/// Returns the <see cref="UIElement"/> associated with the <see cref="FormStyleSettings"/>.
		/// </summary>
		internal UIElement UIElement
		{
			get
			{
				return this.GetUltraFormCaptionAreaUIElement(typeof(UltraFormAreaUIElement));
			}
		}

		/// <summary>
		/// Returns the role associated with the <see cref="FormStyleSettings"/>.
		/// </summary>
		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return UltraFormStyleUtils.GetRole(this.FormManager, UltraFormStyleUtils.Role.UltraFormArea);
			}
		}

		/// <summary>
		/// Returns the number of caption button appearance collections held by this object.
		/// </summary>
		protected internal virtual int CaptionButtonsAppearancesPropertyCount
		{
			// Virtual so a derived settings class can hold more caption-button slots. All index
			// checks use this value rather than the constant.
			get { return FormStyleSettings.CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT; }
		}
		#endregion Friend
        #endregion //Properties

        #region Methods

        #region Public

        /// <summary>
        /// Returns true if serialization of the sub-object is required.
        /// </summary>
        /// <returns>True if serialization of the sub-object is required.</returns>
        public override bool ShouldSerialize()
        {
			// Make sure we call the base so the ones with compute methods are let 
			// compute their own values before we return our results.
			//
			return base.ShouldSerialize() || 
				this.caption != FormStyleSettings.DefaultCaption
				|| this.captionInactive != FormStyleSettings.DefaultCaption
                || this.ShouldSerializeAccessibleDescription()
                || this.ShouldSerializeFormDisplayStyle()
                || this.ShouldSerializeStyle()
                || this.ShouldSerializeIsGlassSupported() // AS 7/12/07
                || this.ShouldSerializeCaptionButtonsAppearances()
                || this.ShouldSerializeDefaultCaptionButtonsAppearances()
                || this.ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances()
				|| this.ShouldSerializeMaximizedMdiChildFormCaptionAreaAppearance();
        }			

        /// <summary>
        /// Resets all persistable properties to their default state.
        /// </summary>
        public override void Reset()
        {
			// Reset base
			//
            base.Reset();

			// reset all properties to defaults
			//
			this.Caption = FormStyleSettings.DefaultCaption;
			// Assigned through the setters so the caption metrics are dirtied, not just the
			// fields.
			this.CaptionInactive = FormStyleSettings.DefaultCaption;
            this.ResetAccessibleDescription();
            this.ResetFormDisplayStyle();
            // ResetStyle runs after ResetFormDisplayStyle. Both clear the cached resolved style,
            // so the final resolution sees both defaults.
            this.ResetStyle();
            this.ResetIsGlassSupported(); // AS 7/12/07
            // The three caption-buttons resets only touch slots that already hold content. They
            // never allocate a slot.
            this.ResetCaptionButtonsAppearances();
            this.ResetDefaultCaptionButtonsAppearances();
            this.ResetMaximizedMdiChildFormCaptionButtonsAppearances();
        }
        #endregion Public

        #region Friend
        /// <summary>
        /// Hot tracking needs a manager that is not in design mode and whose form is active.
        /// </summary>
        internal bool CanHotTrack()
        {
            UltraFormManager formManager = this.FormManager;

            if (formManager == null)
                return false;

            if (formManager.IsDesignMode)
                return false;

            if (!formManager.IsFormActiveInternal)
                return false;

            return true;
        }

		/// <summary>
		/// Re resolves all UltraFormStyleSettings metrics.
		/// </summary>
		internal void DirtyAllMetrics()
		{
			this.Metrics.Dirty(UltraFormMetricsFlags.AllMetrics);
		}

		/// <summary>
		/// dirties all metrics that are relevant for the caption area
		/// </summary>
		internal void DirtyCaptionArea()
		{
			// QatTopAreaWidthAvailable is a wide mask. Because Dirty tests for any overlapping
			// bit, it also clears the caption height and the tab area size.
			this.Metrics.Dirty(UltraFormMetricsFlags.QatTopAreaWidthAvailable);
		}

		// SSP 5/18/07
		// Added DirtyUltraFormCaptionAreaElement method.
		//
		internal void DirtyUltraFormCaptionAreaElement()
		{
			// Dirtying the child elements of the caption element makes it rebuild its children on
			// the next layout, for example after the caption buttons change.
			UIElement ultraFormCaptionAreaElement = this.GetUltraFormCaptionAreaUIElement( typeof( UltraFormCaptionAreaUIElement ) );
			if ( null != ultraFormCaptionAreaElement )
				ultraFormCaptionAreaElement.DirtyChildElements( true );
		}

        internal void DisplayFormCaptionToolTip(SystemButtonId id)
        {
            // Tooltips come from the window's system menu, so there must be a handle, and the
            // manager's tooltip setting must be on.
            if (this.FormManager == null || !this.FormManager.ShowToolTipsResolved)
                return;

            System.Windows.Forms.Form form = this.FormManager.Form;
            if (form == null || !form.IsHandleCreated)
                return;

            string buttonMenuLabel = null;

            try
            {
                IntPtr hSystemMenu = NativeWindowMethods.GetSystemMenuApi(form.Handle, false);

                if (hSystemMenu != IntPtr.Zero)
                {
                    // The buffer holds 100 characters. A longer menu label is truncated by the API
                    // to the buffer's capacity.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
                    // The caption button id is passed as the menu command, so the tooltip uses the
                    // same localized text that Windows shows in the system menu.
                    int result = NativeWindowMethods.GetMenuStringApi(hSystemMenu, (uint)id, ref sb, sb.Capacity, 0);

                    if (result > 0)
                    {
                        buttonMenuLabel= sb.ToString();
                        // System menu labels can carry a tab followed by the accelerator text, for
                        // example "Close\tAlt+F4". Only the part before the tab is kept, here
                        // "Close".
                        int indexof = buttonMenuLabel.IndexOf('\t');

                        if (indexof >= 0)
                            buttonMenuLabel= buttonMenuLabel.Substring(0, indexof);

                        // Removes the mnemonic ampersand so "&Close" is shown as "Close".
                        buttonMenuLabel = Infragistics.Win.Utilities.StripMnemonics(buttonMenuLabel);
                    }
                }
            }
            catch
            {
            }

            if (buttonMenuLabel != null)
                formManager.DisplayToolTip(buttonMenuLabel);
        }


		/// <summary>
		/// Returns the instance of the UIElement of a certain type.
		/// </summary>
		/// <param name="elementType">The type of UIelement.</param>
		/// <returns>The UIElement of the specified type or null if it was not found</returns>
		internal UIElement GetUltraFormCaptionAreaUIElement(Type elementType)
		{
			return this.GetUltraFormCaptionAreaUIElement(elementType, null);
		}

		/// <summary>
		/// Returns the instance of the UIElement of a certain type.
		/// </summary>
		/// <param name="elementType">The type of UIelement.</param>
		/// <param name="context">The context used to identify the element, or null.</param>
		/// <returns>The UIElement of the specified type or null if it was not found</returns>
		internal UIElement GetUltraFormCaptionAreaUIElement(Type elementType, Object context)
		{
			// Elements are looked up under the caption container's main element. Without a
			// container, or before it builds its main element, this returns null.
			IUltraControlElement control = this.CaptionContainer;
			ControlUIElementBase mainElement = control != null ? control.MainUIElement : null;

			if (mainElement == null)
				return null;

			// The context overload is used to pick one button element among several of the same
			// type, keyed by its SystemButtonId.
			return context != null
				? mainElement.GetDescendant(elementType, context)
				: mainElement.GetDescendant(elementType);
		}

		internal FormCaptionButtons GetCaptionAreaButtons(bool honorMdiChildActivation, bool isForMaximizedMdiChild)
		{
			Form form = this.FormManager.Form;
			// Starts with no buttons. Every early return below means "show no caption buttons".
			FormCaptionButtons captionButtons = 0;

			Form mdiParent = form == null ? null : FormManagerUtilities.GetMdiParent(form);

			// For a maximized MDI child the query is made on the container, so the buttons are
			// computed for its active child instead.
			if (isForMaximizedMdiChild && form != null && form.IsMdiContainer)
			{
				mdiParent = form;
				// ActiveMdiChild can be null here, and then no buttons are returned.
				form = form.ActiveMdiChild;
			}

			if (form != null)
			{
				// A maximized MDI child (outside the isForMaximizedMdiChild query) gets no buttons
				// of its own, because the parent shows them.
				if (isForMaximizedMdiChild || mdiParent == null ||
					form.WindowState != FormWindowState.Maximized)
				{
					// Buttons are drawn by this code only for rounded forms without glass. With
					// glass, the system frame supplies them.
					if (this.FormManager.IsFormRounded && !this.HasGlassArea)
					{
						// Without a control box there are no caption buttons at all, including
						// Close and help.
						if (!form.ControlBox)
							return captionButtons;

						// Under the Office2007 and Office2010 border styles, an inactive MDI child
						// hides its buttons when activation is honoured. Other styles keep them.
						if (honorMdiChildActivation && form.IsMdiChild && mdiParent != null && 
							false == object.ReferenceEquals( mdiParent.ActiveMdiChild, form ) )
						{
							if (this.FormManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2007 ||
							    this.FormManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2010)
								return 0;
						}

						// Close is always present once ControlBox is true.
						captionButtons |= FormCaptionButtons.Close;

						// Maximize and minimize appear as a pair when either box is enabled. A
						// disabled one is still shown, and IsFormCaptionButtonEnabled decides
						// whether it can be clicked.
						if (form.MaximizeBox || form.MinimizeBox)
						{

							// When maximized, Restore takes the maximize position.
							if (form.WindowState == FormWindowState.Maximized)
								captionButtons |= FormCaptionButtons.Restore;
							else
								captionButtons |= FormCaptionButtons.Maximize;

							// When minimized, Restore takes the minimize position. A minimized
							// form can therefore set the Restore flag from both checks, and since
							// it is a flag, GetButtonCount counts it once.
							if (form.WindowState == FormWindowState.Minimized)
								captionButtons |= FormCaptionButtons.Restore;
							else
								captionButtons |= FormCaptionButtons.Minimize;

							// With min/max boxes present, the help button is shown only under the
							// Office2013 border style. Without them it is shown for any style.
							if (form.HelpButton  && 
								this.FormManager.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2013)
								captionButtons |= FormCaptionButtons.ContextHelp;
						}
						else if (form.HelpButton)
							captionButtons |= FormCaptionButtons.ContextHelp;
					}
				}
			}

			return captionButtons;
		}

		internal void Initialize( UltraFormManager formManager )
        {
            // The manager is set before base.Initialize, so the metric recalculation below can
            // reach it. Passing null detaches the manager and skips initialization.
            this.formManager = formManager;

            if (this.formManager != null)
            {
				// initialize based on given appearances...
				//
                base.Initialize(formManager.Appearances);

				// dirty all metrics for proper initialization
				//
				this.Metrics.Dirty( UltraFormMetricsFlags.AllMetrics );
            }
		}

        internal bool IsSystemMenuVisibleInCaption(bool honorMdiChildActivation)
        {
            // The system menu icon is drawn only by rounded forms. Every other case returns false.
            if (this.formManager != null && this.formManager.IsFormRounded)
            {
                Form form = this.formManager.Form;
                if (form == null)
                    return false;

                if (!form.ShowIcon)
                    return false;

                // An inactive MDI child hides its system menu icon whatever
                // honorMdiChildActivation says.
                if (this.IsOnInactiveMdiChild)
                    return false;

                if (!form.ControlBox)
                    return false;

                return true;
            }
            return false;
        }

        internal void MergeMdiChild()
        {
            // Merging an MDI child changes which caption and buttons are shown, so every cached
            // metric is rebuilt.
            this.DirtyAllMetrics();
        }

        internal void OnFormCaptionButtonClicked(SystemButtonId id)
        {
            Form form = this.FormManager.Form;

            // Requires a handle, and a form that is top-level or has an MDI parent.
            if (form == null || !form.TopLevel && form.MdiParent == null || !form.IsHandleCreated)
                return;

            try
            {
                // WM_SYSCOMMAND, with the button id as the command. Posting it lets Windows run
                // the normal minimize, maximize, restore and close handling, including the form's
                // closing events.
                const int WM_SYSTEM_COMMAND = 0x112;
                
                Infragistics.Win.NativeWindowMethods.PostMessageApi(new System.Runtime.InteropServices.HandleRef(form, form.Handle), WM_SYSTEM_COMMAND, new IntPtr((int)id), IntPtr.Zero);
            }
            catch (Exception)
            {
                // Fallback when posting fails: the matching WinForms member is called directly.
                // ContextHelp has no fallback.
                switch (id)
                {
                    case SystemButtonId.Close:
                        form.Close();
                        break;
                    case SystemButtonId.Maximize:
                        form.WindowState = FormWindowState.Maximized;
                        break;
                    case SystemButtonId.Minimize:
                        form.WindowState = FormWindowState.Minimized;
                        break;
                    case SystemButtonId.Restore:
                        form.WindowState = FormWindowState.Normal;
                        break;
                }
            }
        }

        internal void OnFormCaptionChanged()
        {
			// The form's text feeds FormCaption when no Caption is set, so the parsed caption
			// (and, through the shared bits, the caption height) is dropped.
			this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged);

			this.DirtyUltraFormCaptionAreaElement();
        }

        internal void OnFormWindowStateChanged()
        {
            // The window state changes which caption buttons are shown, so the caption area width
            // available for the Qat is recomputed.
            this.Metrics.Dirty(UltraFormMetricsFlags.QatTopAreaWidthAvailable);
        }

        internal void OnMdiChildMaximizedStateChanged()
        {
			// Also dirty UltraFormCaption, because it needs to be reparsed when toggling the MaximizedMdiChild state
			this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged | UltraFormMetricsFlags.MdiChildMaximizedState);

            this.DirtyUltraFormCaptionAreaElement();

			// After changing the state, we get the caption later. We may need to adjust the metrics if the form caption has changed.
			Control container = this.CaptionContainer;

			// Posted rather than called, because the form text settles only after the state change
			// finishes. Without a created handle BeginInvoke would throw, so the check is skipped.
			if ( container != null && container.IsHandleCreated )
			{
				try
				{
					container.BeginInvoke( new MethodInvoker( this.VerifyFormCaption ) );
				}
				catch
				{
				}
			}
		}

        internal bool IsFormCaptionButtonEnabled(SystemButtonId id)
        {
            bool enabled = false;

            System.Windows.Forms.Form form = this.FormManager.Form;
            // Only top-level forms and MDI children can report enabled buttons. Anything else
            // returns false.
            if (form != null && (form.TopLevel || form.IsMdiChild))
            {
                switch (id)
                {
                    case SystemButtonId.Close:
                        enabled = form.ControlBox;
                        break;
                    case SystemButtonId.Minimize:
                        enabled = form.MinimizeBox;
                        break;
                    case SystemButtonId.Maximize:
                        enabled = form.MaximizeBox;
                        break;
                    case SystemButtonId.Restore:
                        // Restore mirrors whichever box it replaces: the minimize box when
                        // minimized, the maximize box when maximized. In the Normal state it stays
                        // disabled.
                        if (form.WindowState == FormWindowState.Minimized)
                            enabled = form.MinimizeBox;
                        else if (form.WindowState == FormWindowState.Maximized)
                            enabled = form.MaximizeBox;
                        break;
                    case SystemButtonId.ContextHelp:
                        enabled = form.HelpButton;
                        break;
                }
            }

            // The system menu is also consulted because an item can be greyed there even while the
            // WinForms property is true. Help is not in the system menu, so it skips this step.
            if (enabled && id != SystemButtonId.ContextHelp)
            {
                try
                {
                    // This step is reached only with enabled true, which requires a non-null form
                    // from the switch above.
                    IntPtr hSystemMenu = NativeWindowMethods.GetSystemMenuApi(form.Handle, false);
                    const uint MF_GRAYED = 0x00000001,
                               MF_DISABLED = 0x00000002;

                    const uint MF_BYCOMMAND = 0x00000000;
                    uint flags = NativeWindowMethods.GetMenuStateApi(hSystemMenu, (uint)id, MF_BYCOMMAND);

                    // GetMenuState returns 0xFFFFFFFF when the command is not in the menu. That
                    // case counts as disabled.
                    const uint errorReturn = 0xFFFFFFFF;

                    if (flags == errorReturn)
                        enabled = false;
                    else if ((flags & MF_GRAYED) != 0 || (flags & MF_DISABLED) != 0)
                        enabled = false;
                }
                catch (System.Security.SecurityException)
                {
                }
            }

            return enabled;
        }

		internal void OnCaptionContainerResized()
		{
			// Ignores resizes raised while RefreshDockAreaSize is itself resizing the container.
			if (this.refreshingDockAreaSize)
				return;

			int newCaptionContainerExtent = this.CaptionContainerExtent;

			// Only a real width change dirties the metrics, so repeated events at the same width
			// are cheap.
			if (newCaptionContainerExtent != this.lastCaptionContainerExtent)
			{
				this.lastCaptionContainerExtent = newCaptionContainerExtent;

				this.Metrics.Dirty(UltraFormMetricsFlags.CaptionContainerResized);
				// Height is dirtied too, because a different width can change how the caption text
				// wraps and measures.
				this.Metrics.Dirty(UltraFormMetricsFlags.CaptionAreaHeight);
			}
		}

        internal bool PreventMouseInputNotification(UIElementInputType inputType)
        {
            switch (inputType)
            {
                case UIElementInputType.MouseEnterLeave:
                case UIElementInputType.MouseHover:
                case UIElementInputType.MouseMove:
                    //don't show any focus stuff for controls in dockable windows
                    if (!this.IsDesignMode && !this.FormManager.IsInResize && !this.CanHotTrack())
                        return true;
                    break;
            }

            return false;
        }

        internal void ProcessManagerPropertyChange(PropChangeInfo pci)
        {
            if (this.formManager == null)
                return;
        }

		/// <summary>
		/// Reset the cached value of the resolved style.  The cached value should
		/// be reset anytime the value of the formState impart data on the parent
		/// or the impart data's value changes, as would happen when a the 
		/// FormState impart data's value changes.
		/// </summary>
		internal void ResetCachedResolvedStyle()
        {
            // Both caches must be cleared together. StyleResolved reads the utilities' cached
            // value before it recomputes, so clearing only the field would bring back the old
            // style.
            UltraFormStyleUtils.DirtyCachedPropertyVals(this.FormManager);
            this.cachedResolvedStyle = UltraFormStyle.Default;
        }



        internal void ResolveCaptionAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Active versus inactive follows the manager's current drawing state.
            this.ResolveCaptionAreaAppearance(this.DrawCaptionAsActive, ref appearance, ref requestedProps);
        }

        internal void ResolveCaptionAreaAppearance(bool isActive, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if(this.formManager != null)
            {
                // SSP 8/8/08
                // In the new embedded ribbon style.
                //
                if ( this.formManager.CurrentFormDisplayStyle == UltraWinToolbars.FormDisplayStyle.StandardWithRibbon )
                    requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;

                // The glass decision is only made with a manager present. Without one the area
                // resolves as non-glass.
                this.ResolveCaptionAreaAppearance(isActive, this.HasGlassArea, ref appearance, ref requestedProps);
                return;
            }
            else
            {
                this.ResolveCaptionAreaAppearance(isActive, false, ref appearance, ref requestedProps);
                return;
            }
        }

		/// <summary>
		/// resolves the appearance of the caption area based on its current state
		/// </summary>
        internal void ResolveCaptionAreaAppearance(bool isActive, bool resolveAsGlass, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// This value is overwritten by the out parameter on the next line. The role lookup
			// supplies the resolution order actually used.
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = UltraFormStyleUtils.GetResolutionOrder(this.FormManager);
			Infragistics.Win.AppStyling.UIRole uiRole = UltraFormStyleUtils.GetRole(this.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionArea, out resolutionOrder);

			AppearancePropFlags unmergedProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle;
			// Remembers which of BackColor and BackGradientStyle the caller asked for, so they can
			// be requested again after the style and control appearances are merged.
			AppearancePropFlags themedProps = requestedProps & unmergedProps; // AS 4/17/07
			// For glass, the background properties are kept out of the style and control merge, so
			// user or style colours cannot cover the glass. They are restored afterwards and
			// filled with transparent values below.
			if (resolveAsGlass)
			{
				// Get rid of colors that we can't set for a glass area...
				requestedProps = requestedProps ^ unmergedProps;
			}

			#region Style
			// Active state is merged first, so the active appearance and role win. The Normal pass
			// only fills properties still requested.
			if (isActive)
			{
				// The resolution order decides whether the application style comes before or after
				// the control's own appearance. Only one of the two role calls is expected to
				// apply.
				if (resolutionOrder.UseStyleBefore && uiRole != null)
					uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active);
				if (resolutionOrder.UseControlInfo && this.FormManager.FormStyleSettings.HasCaptionAreaActiveAppearance)
					this.FormManager.FormStyleSettings.CaptionAreaActiveAppearance.MergeData(ref appearance, ref requestedProps);
				if (resolutionOrder.UseStyleAfter && uiRole != null)
					uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active);
			}

			if (resolutionOrder.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			if (resolutionOrder.UseControlInfo && this.FormManager.FormStyleSettings.HasCaptionAreaAppearance)
				this.FormManager.FormStyleSettings.CaptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
			if (resolutionOrder.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			// Requests the background properties again so the glass block below can set them to
			// transparent and no gradient.
			if (resolveAsGlass)
				requestedProps |= themedProps;
			#endregion //Style

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
			{
				// The caption is centred unless the manager is hidden or the ribbon style is
				// Scenic, which uses left alignment.
				if (this.FormManager.Visible && this.RibbonStyle != RibbonStyle.Scenic)
					appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				else
					appearance.TextHAlign = Infragistics.Win.HAlign.Left;
				requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
			{
				appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
				requestedProps = requestedProps ^ AppearancePropFlags.TextTrimming;
			}

            // The system caption font fills only the font parts that no appearance set. An
            // appearance that sets only Bold keeps the system name and size.
            Font captionFont = this.Metrics.CaptionFont;

            if (captionFont != null)
            {
				// Tested with "> 0" on the flag value. The font flags are positive bits, so this
				// is the same as "!= 0".
				if ((requestedProps & AppearancePropFlags.FontSize) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
				{
					appearance.FontData.SizeInPoints = captionFont.SizeInPoints;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
				}

				if ((requestedProps & AppearancePropFlags.FontName) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
				{
					appearance.FontData.Name = captionFont.Name;
				requestedProps = requestedProps & ~AppearancePropFlags.FontName;
				}

				if ((requestedProps & AppearancePropFlags.FontBold) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
				{
					if (captionFont.Bold)
						appearance.FontData.Bold = DefaultableBoolean.True;
					else
						appearance.FontData.Bold = DefaultableBoolean.False;
					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}

				if ((requestedProps & AppearancePropFlags.FontItalic) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontItalic))
				{
					if (captionFont.Italic)
						appearance.FontData.Italic = DefaultableBoolean.True;
					else
						appearance.FontData.Italic = DefaultableBoolean.False;
					requestedProps = requestedProps & ~AppearancePropFlags.FontItalic;
				}

				if ((requestedProps & AppearancePropFlags.FontUnderline) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontUnderline))
				{
					if (captionFont.Underline)
						appearance.FontData.Underline = DefaultableBoolean.True;
					else
						appearance.FontData.Underline = DefaultableBoolean.False;
					requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
				}

				if ((requestedProps & AppearancePropFlags.FontStrikeout) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontStrikeout))
				{
					if (captionFont.Strikeout)
						appearance.FontData.Strikeout = DefaultableBoolean.True;
					else
						appearance.FontData.Strikeout = DefaultableBoolean.False;
					requestedProps = requestedProps & ~AppearancePropFlags.FontStrikeout;
				}
			}

			if (resolveAsGlass)
			{
				// A background colour that an appearance set explicitly is kept even on glass.
				// Only the unset case becomes transparent.
				if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appearance.BackColor = System.Drawing.Color.Transparent;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}

				// The gradient is removed only when the background is transparent and composition
				// is on. A gradient over an explicit colour is kept.
				if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                    NativeWindowMethods.IsDWMCompositionEnabled && appearance.BackColor == Color.Transparent)
				{
                    appearance.BackGradientStyle = GradientStyle.None;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					System.Version osVersion = System.Environment.OSVersion.Version;
					// True for version 6.1 and later. Example: 6.0 gives false, 6.1 and 10.0 give
					// true.
					bool decorateForGlass = osVersion.Major > 6 || osVersion.Major == 6 && ! ( osVersion.Minor < 1 );

					System.Windows.Forms.Form form = this.FormManager != null ? this.FormManager.Form : null;

					// AS 3/21/07
					if (form != null && form.WindowState == FormWindowState.Maximized)
					{
						// Maximized glass windows use black text from 6.1 on and white text before
						// that.
						if (decorateForGlass)
							appearance.ForeColor = Color.Black;
						else
							appearance.ForeColor = Color.White;
					}
					else
					{
						Color captionColor;

						// Scenic, Office2013 and Office2010 use the system active caption text
						// colour on glass, even when the window is inactive.
						if (this.RibbonStyle == RibbonStyle.Scenic || this.RibbonStyle == RibbonStyle.Office2013 || this.RibbonStyle == RibbonStyle.Office2010)
						{
							captionColor = SystemColors.ActiveCaptionText;
						}
						else
						{
							captionColor = Color.Black;

							// Before 6.1, inactive glass text is dimmed: 60% black mixed with 40%
							// of the inactive caption colour. For an inactive colour of
							// (200,200,200) that gives about (80,80,80). The RibbonStyle checks
							// here repeat the outer if and are always true at this point.
							if (!isActive && !decorateForGlass && this.RibbonStyle != RibbonStyle.Scenic && this.RibbonStyle != RibbonStyle.Office2013 && this.RibbonStyle != RibbonStyle.Office2010)
								captionColor = DrawUtility.CombineRgbColors(captionColor, 0.6M, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4M);
						}

						appearance.ForeColor = captionColor;
					}

					requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
				}
			}

			// Defaults per border style apply only to properties still requested and not set by an
			// appearance. Glass values set above are not overridden, because their request bits
			// are already cleared.
			switch (this.FormManager.CurrentToolbarFormBorderStyle)
			{
                case ToolbarFormBorderStyle.ScenicRibbon:

                    if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaBackColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaForeColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarFormBorderStyle.Office2010:

                    if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        // Office2010 uses a two-colour vertical gradient while active. The
                        // inactive colour is copied into BackColor2 so the gradient is flat.
                        if (isActive)
                            appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                        else
                            appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        if (isActive)
                            appearance.BackColor2 = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor;
                        else
                            appearance.BackColor2 = appearance.BackColor;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        if (isActive)
                            appearance.ForeColor = Office2010ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
                        else
                            appearance.ForeColor = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;

                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarFormBorderStyle.Office2013:

                    if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        if (isActive)
                            appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor;
                        else
                            appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;

                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarFormBorderStyle.Office2007:

					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						// The same 60/40 blend as the glass text dims the inactive background.
						// Under high contrast the system inactive caption colour is used instead,
						// so contrast settings are respected.
						Color backcolor = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientDark;

						if ( !isActive )
						{
							if (Utilities.IsHighContrast)
								backcolor = SystemColors.InactiveCaption;
							else
								backcolor = DrawUtility.CombineRgbColors(backcolor, 0.6M, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4M);
						}

						appearance.BackColor = backcolor;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						Color backcolor2 = Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientLight;

						if ( !isActive )
							backcolor2 = DrawUtility.CombineRgbColors(backcolor2, 0.6M, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4M);

						appearance.BackColor2 = backcolor2;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						// Under high contrast the gradient request is left open, so the caller's
						// default applies rather than the glass-top gradient.
						if (!Utilities.IsHighContrast)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop20;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}
					if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						Color forecolor = Office2007ColorTable.Colors.RibbonCaptionAreaForeColor;

						if ( !isActive )
						{
							if (Utilities.IsHighContrast)
								forecolor = SystemColors.InactiveCaptionText;
							else
								forecolor = DrawUtility.CombineRgbColors(forecolor, 0.6M, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4M);
						}

						appearance.ForeColor = forecolor;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					break;
				case ToolbarFormBorderStyle.Themed:
					if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						// The themed text colour comes from the window theme, while the themed
						// background uses the plain system caption colours.
						appearance.ForeColor = isActive ? XPThemes.Window.GetThemeSystemColor(SystemColor.ActiveCaptionText) : XPThemes.Window.GetThemeSystemColor(SystemColor.InactiveCaptionText);
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor; //AS 2.15.06
					}
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor; //AS 2.15.06
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = isActive ? SystemColors.GradientActiveCaption : SystemColors.GradientInactiveCaption;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2; //AS 2.15.06
					}
					break;
				case ToolbarFormBorderStyle.NonThemed:
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = isActive ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor; //AS 2.15.06
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = isActive ? SystemColors.GradientActiveCaption : SystemColors.GradientInactiveCaption;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2; //AS 2.15.06
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Horizontal;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle; //AS 2.15.06
					}
					if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = isActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor; //AS 2.15.06
					}
					break;
                
                // With no border style, nothing is filled in and unresolved properties stay
                // requested for the caller.
                case ToolbarFormBorderStyle.None: //AS 2.15.06
					break;
            }
        }

		/// <summary>
		/// resolves the appearance of the inner area of the form, it is pretty much just like the border of the form
		/// </summary>
		internal void ResolveUltraFormAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = UltraFormStyleUtils.GetResolutionOrder(this.FormManager);
			Infragistics.Win.AppStyling.UIRole uiRole = UltraFormStyleUtils.GetRole(this.FormManager, UltraFormStyleUtils.Role.UltraFormArea, out resolutionOrder);

			// As in the caption area, the resolution order decides whether the role is applied
			// before or after. This area has no control-level appearance of its own.
			if (resolutionOrder.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			if (resolutionOrder.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			// the only thing that we will do is that we will make the background transparent since this object has no look to itself, it fills the background area of the form!
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				// Forced transparent, so the border and caption painted beneath show through.
				appearance.BackColor = Color.Transparent;
				requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Returns the accessible object next to the specified child item in the given direction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal AccessibleObject Navigate(UltraformAccessibleChildItem ribbonAccessibleChildItem, AccessibleNavigation navdir)
		{
			// Child order is caption area, minimize, maximize, close. Next and Previous step
			// through that order by changing the index.
			int index = (int)ribbonAccessibleChildItem;

			switch (navdir)
			{
				case AccessibleNavigation.Next:
					index++;
					break;
				case AccessibleNavigation.Previous:
					index--;
					break;
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
					return null;
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					return null;
			}

			// The bound comes from the accessible object's reported child count. An index past the
			// last real child returns null from GetChild.
			int lastIndex = this.AccessibilityObject.GetChildCount() - 1;

			if (index < 0 || index > lastIndex)
				return null;

			return this.AccessibilityObject.GetChild(index);
		}

		internal GdiDrawStringFlags GetGdiDrawStringFlagsForCaption(GdiDrawStringFlags baseFlags)
		{
			if (this.FormManager != null && this.FormManager.FormStyleSettings.HasGlassArea)
			{
				Form form = this.FormManager.Form;

				if (form != null)
				{
					bool drawWithGlow;
					System.Version osVersion = System.Environment.OSVersion.Version;

					// From 6.1 on the caption text glows in every window state. Before that it
					// glows only when the window is not maximized, matching the white-text case in
					// ResolveCaptionAreaAppearance.
					if (osVersion.Major > 6 || osVersion.Major == 6 && osVersion.Minor >= 1)
						drawWithGlow = true;
					else
						drawWithGlow = form.WindowState != FormWindowState.Maximized;

					if (drawWithGlow)
						baseFlags |= GdiDrawStringFlags.ThemedWithGlow;
				}
			}

			return baseFlags;
		}

		internal void CreateCaptionButtonsAppearancesHolderArray(int propertyCount)
		{
			// Allocates only once. A later call with a different count keeps the existing array
			// length.
			if (this.captionButtonsAppearancesHolder == null)
				this.captionButtonsAppearancesHolder = new CaptionButtonsAppearances[propertyCount];
		}

		internal bool GetHasCaptionButtonsAppearances(int index)
		{
			int count = this.CaptionButtonsAppearancesPropertyCount;

			// Out-of-range indexes report false instead of throwing, so a derived class with a
			// smaller count is handled.
			if (index < 0 || index >= count)
				return false;

			if (this.captionButtonsAppearancesHolder == null)
				return false;

			CaptionButtonsAppearances appearances = this.captionButtonsAppearancesHolder[index];

			// A Tag alone counts as content, so a slot carrying only a Tag is "has" but may still
			// not serialize.
			return appearances != null &&
				(appearances.HasCloseButtonAppearances ||
				appearances.HasContextHelpButtonAppearances ||
				appearances.HasDefaultButtonAppearances ||
				appearances.HasMaximizeButtonAppearances ||
				appearances.HasMinimizeButtonAppearances ||
				appearances.HasRestoreButtonAppearances ||
				appearances.Tag != null);
		}

		internal bool GetShouldSerializeCaptionButtonsAppearances(int index)
		{
			int count = this.CaptionButtonsAppearancesPropertyCount;

			if (index < 0 || index >= count)
				return false;

			// GetHasCaptionButtonsAppearances guarantees that the array and slot are non-null
			// before ShouldSerialize is called on the slot.
			return this.GetHasCaptionButtonsAppearances(index) &&
				this.captionButtonsAppearancesHolder[index].ShouldSerialize();
		}

		internal void ResetCaptionButtonsAppearances(int index)
		{
			int count = this.CaptionButtonsAppearancesPropertyCount;

			if (index < 0 || index >= count)
				return;

			// An empty or missing slot is left alone, so resetting never allocates.
			if (this.GetHasCaptionButtonsAppearances(index))
				this.captionButtonsAppearancesHolder[index].Reset();
		}

		internal void DisposeCaptionButtonsAppearances()
		{
			if (this.captionButtonsAppearancesHolder != null)
			{
				int count = this.CaptionButtonsAppearancesPropertyCount;

				for (int i = 0; i < count; i++)
				{
					CaptionButtonsAppearances appearances = this.captionButtonsAppearancesHolder[i];

					if (appearances != null)
					{
						// Unhooked before disposal so the disposed object cannot call back into
						// these settings. The slot is nulled so a later getter builds a fresh
						// instance.
						appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						appearances.Dispose();
						this.captionButtonsAppearancesHolder[i] = null;
					}
				}
			}
		}
        #endregion Friend

        #region Private

        private static bool IsFontDataChange(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo == null)
                return false;

            // Any font sub-property counts as a font change.
            if (propChangeInfo.PropId is FontDataPropIds)
                return true;

            // Appearance notifications wrap the real change, so the trigger chain is followed down
            // to the property that actually changed.
            if (propChangeInfo.Source is AppearanceBase && propChangeInfo.Trigger != null)
                return FormStyleSettings.IsFontDataChange(propChangeInfo.Trigger);

            if (propChangeInfo.PropId is AppearancePropIds)
            {
                AppearancePropIds ids = (AppearancePropIds)propChangeInfo.PropId;
                // Replacing the whole FontData, or the whole appearance, can also change the font.
                return ids == AppearancePropIds.FontData || ids == AppearancePropIds.Appearance;
            }

            return false;
        }

        private void ProcessPropChange(PropChangeInfo propChange)
        {
            if ((propChange == null))
                return;

            // Only settings property ids are processed. Other notifications return before the cast
            // below.
            if (!(propChange.PropId is FormStyleSettingsPropertyIds))
                return;

            FormStyleSettingsPropertyIds layoutUIType = (FormStyleSettingsPropertyIds)propChange.PropId;

            if (propChange.Source == this.AppearanceManager)
            {
                if ((layoutUIType == FormStyleSettingsPropertyIds.CaptionAreaAppearance ||
                    layoutUIType == FormStyleSettingsPropertyIds.CaptionAreaActiveAppearance  ||
					layoutUIType == FormStyleSettingsPropertyIds.MaximizedMdiChildFormCaptionAreaAppearance) &&
                    FormStyleSettings.IsFontDataChange(propChange.Trigger))
                {
                    // A font change in any caption appearance changes how the caption is parsed
                    // and measured, so the parse cache and, through the shared bits, the height
                    // are dropped.
                    this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged);
                }
            }

            // Recurses down the trigger chain. It ends when a trigger is null or is not a settings
            // property id.
            this.ProcessPropChange(propChange.Trigger);
        }

        private void RefreshDockAreaSize()
        {
			if (this.refreshingDockAreaSize)
				return;

			// The previous value is restored in finally, so an exception from the dock area cannot
			// leave the guard set and block later resizes.
			bool temp = this.refreshingDockAreaSize;

			this.refreshingDockAreaSize = true;
			try
			{
				UltraFormDockArea captionContainer = this.CaptionContainer;

				if (captionContainer != null)
					captionContainer.RefreshDockAreaSize();
			}
			finally
			{
				this.refreshingDockAreaSize = temp;
			}
        }

        private void RemoveGlass(IntPtr intPtr)
        {
            this.FormManager.RemoveGlass(intPtr);
        }

        private void SynchronizeFormBorderStyle(bool initializing)
        {
            this.FormManager.SynchronizeFormBorderStyle(initializing);
        }

		private void VerifyFormCaption()
		{
			// Both the previous text and height are read before the check, because reading
			// FormCaption below overwrites lastFormText.
			string oldText = this.lastFormText;
			int old = this.Metrics.CaptionAreaHeight;

			// Reading FormCaption here also records the new text for the next comparison.
			if (oldText != this.FormCaption)
			{
				this.Metrics.Dirty(UltraFormMetricsFlags.UltraFormCaptionChanged);

				// Reading CaptionAreaHeight after the dirty call recomputes it. The dock area is
				// resized only when the height actually changed, otherwise just the caption
				// element is redrawn.
				if (old != this.Metrics.CaptionAreaHeight)
				{
					this.RefreshDockAreaSize();
				}
                else
                {
                    this.DirtyUltraFormCaptionAreaElement();
                }
			}
		}

		private CaptionButtonsAppearances GetCaptionButtonsAppearances(int index)
		{
			int count = this.CaptionButtonsAppearancesPropertyCount;

			if (index < 0 || index >= count)
				return null;

			// Allocates the array on first use with the virtual count, so derived classes get
			// their larger array.
			this.CreateCaptionButtonsAppearancesHolderArray(count);

			if (this.captionButtonsAppearancesHolder[index] == null)
			{
				// Lazily created, bound to the current manager and hooked up for change
				// notifications. DisposeCaptionButtonsAppearances undoes the hook.
				this.captionButtonsAppearancesHolder[index] = new CaptionButtonsAppearances(this.FormManager);
				this.captionButtonsAppearancesHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return this.captionButtonsAppearancesHolder[index];
		}
        #endregion Private
        #endregion Methods

        #region Base class overrides

        #region GetObjectData

        /// <summary>
        /// Returns information about the sub-object needed to serialize the state of this FormStyleSettings instance.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> object containing the data required to serialize the FormStyleSettings.</param>
        /// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first. The conditions below mirror the ShouldSerialize
            // checks, so only non-default values are written.
            base.GetObjectData(info, context);

            if (this.ShouldSerializeAccessibleDescription())
                Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);
            // Compared against the default constant directly. An empty Caption differs from null,
            // so it is written.
            if (caption != FormStyleSettings.DefaultCaption)
                Utils.SerializeProperty(info, "Caption", this.caption);
            if (this.captionInactive != FormStyleSettings.DefaultCaption)
                Utils.SerializeProperty(info, "CaptionInactive", this.captionInactive);
            if (this.ShouldSerializeFormDisplayStyle())
                Utils.SerializeProperty(info, "FormDisplayStyle", this.formDisplayStyle);
            if (this.ShouldSerializeIsGlassSupported())
                Utils.SerializeProperty(info, "IsGlassSupported", this.isGlassSupported); // AS 7/12/07
            if (this.ShouldSerializeStyle())
                Utils.SerializeProperty(info, "Style", this.style);
            // Calling the property getters here is safe from allocation, because ShouldSerialize
            // already confirmed the slot exists.
            if (this.ShouldSerializeDefaultCaptionButtonsAppearances())
                Utils.SerializeProperty(info, "DefaultCaptionButtonsAppearances", this.DefaultCaptionButtonsAppearances);
            if (this.ShouldSerializeCaptionButtonsAppearances())
                Utils.SerializeProperty(info, "CaptionButtonsAppearances", this.CaptionButtonsAppearances);
            if (this.ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances())
                Utils.SerializeProperty(info, "MaximizedMdiChildFormCaptionButtonsAppearances", this.MaximizedMdiChildFormCaptionButtonsAppearances);
		}

        /// <summary>
        /// Called by the .NET Framework when the object graph has been deserialized. 
        /// </summary>
        /// <param name="sender">The object that initiated the callback. The functionality for this parameter is not currently implemented.</param>
		protected virtual void OnDeserialization(object sender)
        {
        }

		#endregion // GetObjectData

        #region AppearanceManagerPropIds
		/// <summary>
		/// Returns the array of PropIds that the appearance manager
		/// should monitor
		/// </summary>
		protected override Enum[] AppearanceManagerPropIds 
		{ 
			get
			{
				// The index of each id in this array is the appearance manager slot used by the
				// getters above (0 to 3). Reordering it swaps which appearance each property
				// returns.
				return new Enum[] 
				{ 
					FormStyleSettingsPropertyIds.CaptionAreaActiveAppearance,
					FormStyleSettingsPropertyIds.CaptionAreaAppearance,
					FormStyleSettingsPropertyIds.FormBorderAppearance,
					FormStyleSettingsPropertyIds.MaximizedMdiChildFormCaptionAreaAppearance,
				};
			}
		}
        #endregion // AppearanceManagerPropIds

        #region OnDispose
        /// <summary>
        /// Called when the object should dispose of itself
        /// </summary>
        protected override void OnDispose()
        {
            // The appearances are disposed before the metrics, and both before the base dispose.
            // Disposing the metrics unhooks the static UserPreferenceChanged subscription, which
            // would otherwise keep this object alive.
            if (this.appearances != null)
                this.appearances.Dispose();

			if (this.metrics != null)
				this.metrics.Dispose();

            base.OnDispose();
        }
		#endregion//OnDispose

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a sub object notifies us of a property change
        /// </summary>
		/// <param name="propChange">Information about the change that occurred.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Notifications that arrive after disposal are dropped.
            if (base.Disposed)
                return;

            this.ProcessPropChange(propChange);

            FormStyleSettingsPropertyIds subObjectId;

            // Appearance manager changes arrive with a slot id. The id is kept and the wrapper is
            // unwrapped, so listeners see the original change under the property's id.
            if (propChange.Source == this.AppearanceManager)
            {
                subObjectId = (FormStyleSettingsPropertyIds)propChange.PropId;

                // translate the appearance manager prop changes to proper subobject ids
                // 
                propChange = propChange.Trigger;
            }
            else if(captionButtonsAppearancesHolder != null && propChange.Source == this.DefaultCaptionButtonsAppearances)
            {
                subObjectId = FormStyleSettingsPropertyIds.DefaultCaptionButtonsAppearances;
                
                this.DirtyUltraFormCaptionAreaElement();
            }
            else if(captionButtonsAppearancesHolder != null && propChange.Source == this.CaptionButtonsAppearances)
            {
                subObjectId = FormStyleSettingsPropertyIds.CaptionButtonsAppearances;
                
                this.DirtyUltraFormCaptionAreaElement();			
            }
            else if(captionButtonsAppearancesHolder != null && propChange.Source == this.MaximizedMdiChildFormCaptionButtonsAppearances)
            {
                subObjectId = FormStyleSettingsPropertyIds.MaximizedMdiChildFormCaptionButtonsAppearances;
                
                this.DirtyUltraFormCaptionAreaElement();		
            }
            else
            {
                // -1 marks a change from a source other than those recognised above. It is still
                // forwarded.
                subObjectId = (FormStyleSettingsPropertyIds)(-1);
            }

            // Call NotifyPropChange on ourselves to let our listeners know
            // something has changed
            //
            this.NotifyPropChange(subObjectId, propChange);        
        }
        #endregion // OnSubObjectPropChanged

        #region ToString
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return System.String.Empty;
        }
        #endregion // ToString

        #endregion // Base clas overrides

        #region ISerializable Members

        /// <summary>
        /// Explicit implementations forward to the protected virtuals, so derived classes override
        /// those instead.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.OnDeserialization(sender);
        }

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion

		#region Nested type: UltraFormMetrics

		internal class UltraFormMetrics
		{
			#region Private Vars

            private FormStyleSettings formStyleSettings;

            /// <summary>
            /// Default means "not computed yet". A StyleChanged dirty puts it back to Default.
            /// </summary>
            private UIElementButtonStyle formCaptionButtonStyle = UIElementButtonStyle.Default; // style of the buttons being used

            internal const int CaptionAreaPaddingTop = 4;			// space between top edge and system button bottom
            internal const int ApplicationMenuButtonBottomPadding = 4;
            internal const int ContextualTabCaptionBorderOverlap = 1;
            internal const int CaptionAreaPaddingBottom = 2;		// space between button bottom and bottom of caption area 
            internal const int TabItemAreaPaddingTop = 1;

            private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaption = null;

            private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaptionInactive = null;

            internal const int PreQatBottomAreaSpacing = 1;
            private const int MinimumCaptionWidth = 5;
            internal const int QatCurveWidthExtent = 12;
            internal const int QatSpaceAfterMenuCircle = 5;
            internal const int QatRightRegionWidth = 9;
            internal const int QatLeftEdgePadding = 2;
            internal const int QatCaptionAreaOverlap = 0;
            internal const int QatTopEdgePadding = 2;
            internal const int QatBottomEdgePadding = 1;
            internal const int QatTopPreCustomizeToolSpace = 1;
            internal const int QatTopPostCustomizeToolSpace = 2;
            internal const int ThemedButtonSpacing = 2;
            internal const int UnthemedSpaceBeforeCloseButton = 2;
            internal const int TabAreaShadowHeight = 1;
            internal const int TabAreaInsetHorizontal = 1;

            private Font captionFont;

            private bool isCalculatingCaptionHeight;

            internal const int QatSeparatorWidth = 10;
            internal const int CaptionSystemMenuPaddingX = 2;
            internal const int CaptionSystemMenuPaddingY = 2;

            private System.Drawing.Size advancedButtonSize = System.Drawing.Size.Empty; // size of button with borders
            /// <summary>
            /// -1 marks the height as not yet computed. 0 is a real value, used when the caption
            /// area is hidden.
            /// </summary>
            private int captionAreaHeight = -1;		// total height of caption area
            private System.Drawing.Size maxAvailableTabAreaSize = System.Drawing.Size.Empty; // maximum size available for tab area
            /// <summary>
            /// Never reset by Dirty, so it is computed only once per metrics object.
            /// </summary>
            private int minimumCaptionAreaWidth = -1; // minimum width of caption area

            /// <summary>
            /// A fixed size that does not scale with system metrics.
            /// </summary>
            internal static readonly Size ApplicationMenuButtonSize = new Size(43, 43);

			#endregion // Private Vars

			#region Constructors

            internal UltraFormMetrics(FormStyleSettings formStyleSettings)
            {
                this.formStyleSettings = formStyleSettings;

                try
                {
                    // Without permission for system events, the caption font is never refreshed
                    // after preference changes.
                    Microsoft.Win32.SystemEvents.UserPreferenceChanged += this.SystemEvents_UserPreferenceChanged;
                }
                catch (System.Security.SecurityException)
                {
                }
            }
			#endregion // Constructors

			#region Properties

				#region CaptionAreaHeight
				//
				internal int CaptionAreaHeight
				{
					get
					{
						if (this.captionAreaHeight < 0)
						{
							// The flag is set during the calculation so that Dirty calls triggered
							// by it do not refresh glass in the middle of it. The previous value
							// is restored, not cleared, so nested reads behave the same way.
							bool wasComputing = this.isCalculatingCaptionHeight;
							this.isCalculatingCaptionHeight = true;

							// No try/finally here. If the calculation throws, the flag stays set
							// and later Dirty calls skip the glass refresh.
							this.captionAreaHeight = this.CalculateCaptionAreaHeight();

							this.isCalculatingCaptionHeight = wasComputing;
						}

						return this.captionAreaHeight;
					}
				}
				#endregion // CaptionAreaHeight

				#region CaptionAreaPaddingBottomResolved
				/// <summary>
				/// standard border space between button bottom and bottom of caption area 
				/// </summary>
				internal int CaptionAreaPaddingBottomResolved
				{
					get 
					{
						// These ribbon styles put the caption buttons flush with the bottom edge.
						if ( ( this.formStyleSettings.RibbonStyle == RibbonStyle.Scenic ) ||
							( this.formStyleSettings.RibbonStyle == RibbonStyle.Office2013) ||
							( this.formStyleSettings.RibbonStyle == RibbonStyle.Office2010) )
							return 0;

						return UltraFormMetrics.CaptionAreaPaddingBottom; 
					}
				}
				#endregion //CaptionAreaPaddingBottomResolved

				#region CaptionAreaPaddingTopResolved
				/// <summary>
				/// standard border space between top edge and the caption area
				/// </summary>
				internal int CaptionAreaPaddingTopResolved
				{
					get 
					{
						// Office2013 has no top border padding unless the window is maximized.
						if (this.formStyleSettings.RibbonStyle == RibbonStyle.Office2013 && this.formStyleSettings.FormManager.FormWindowState != FormWindowState.Maximized )
							return 0;

						return XPThemes.FrameBorderSize.Width; 
					}
				}
				#endregion //CaptionAreaPaddingTopResolved

                #region CaptionFont
                /// <summary>
                /// Gets the font for the UltraFormAreaUIElement's caption (read-only)
                /// </summary>
                internal Font CaptionFont
                {
                    get
                    {
                        // Cached until a user preference change clears it, so a change to the
                        // system caption font is picked up.
                        if (this.captionFont == null)
                            this.captionFont = SystemFonts.CaptionFont;

                        return this.captionFont;
                    }
                }
                #endregion //CaptionFont

				#region FormCaptionButtonStyle
				//
				internal UIElementButtonStyle FormCaptionButtonStyle
				{
					get
					{
                        if (this.formCaptionButtonStyle == UIElementButtonStyle.Default)
						{
							UltraFormManager mgr = this.formStyleSettings.formManager;

							if (mgr == null)
								this.formCaptionButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
							else
							{
								// The embedded ribbon in a standard frame always uses plain
								// buttons, whatever the style.
								if (this.formStyleSettings.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.StandardWithRibbon)
								{
									this.formCaptionButtonStyle = UIElementButtonStyle.Button;
								}
								else
								{

									switch (mgr.StyleResolved)
									{
										case UltraFormStyle.Office2010:
                                            // High contrast falls back to plain buttons so the
                                            // system colours stay readable.
                                            this.formCaptionButtonStyle = Utilities.IsHighContrast ? UIElementButtonStyle.Button : UIElementButtonStyle.Office2010Button;
											break;
										case UltraFormStyle.Office2013:
                                            this.formCaptionButtonStyle = Utilities.IsHighContrast ? UIElementButtonStyle.Button : UIElementButtonStyle.Office2013Button;
											break;
										case UltraFormStyle.WindowsVista:
											this.formCaptionButtonStyle = UIElementButtonStyle.WindowsVistaButton;
											break;
										case UltraFormStyle.Office2007:
											this.formCaptionButtonStyle = Utilities.IsHighContrast ? UIElementButtonStyle.Button : UIElementButtonStyle.Office2007RibbonButton;
											break;
										case UltraFormStyle.OfficeXP:
										case UltraFormStyle.Office2000:
										case UltraFormStyle.Office2003:
										case UltraFormStyle.VisualStudio2005:
                                        case UltraFormStyle.ScenicRibbon:
											this.formCaptionButtonStyle = UIElementButtonStyle.Button;
											break;
										default:
											this.formCaptionButtonStyle = UIElementButtonStyle.Button;
											break;
									}
								}
							}
						}

						return this.formCaptionButtonStyle;
					}
				}
				#endregion FormCaptionButtonStyle

				#region MinimumCaptionAreaWidth
				//
				internal int MinimumCaptionAreaWidth
				{
					get
					{
						if (this.minimumCaptionAreaWidth < 0)
						{
							int minWidth = 0;

							// add in the nce button and caption text area
							minWidth += this.GetCaptionButtonsSize(false).Width;

							// Example: 3 themed buttons of 24 px give 72 + 4 spacing = 76, plus 5,
							// for a minimum width of 81.
							minWidth += UltraFormMetrics.MinimumCaptionWidth;
							this.minimumCaptionAreaWidth = minWidth;
						}

						return this.minimumCaptionAreaWidth;
					}
				}
				#endregion //MinimumCaptionAreaWidth

				#region ParsedUltraFormCaption
				//
				internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedUltraFormCaption
				{
					get
					{
						// Parsed once per caption change. Dirty with UltraFormCaptionChanged
						// clears it.
						if (this.parsedCaption == null)
						{
							Exception ex;

							string textToParse = this.formStyleSettings.CaptionActiveResolved;

							this.parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(textToParse, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out ex);

							// Text that fails as formatted markup is parsed again as raw text, so
							// it is shown literally instead of failing to render.
							if (ex != null)
								this.parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(textToParse, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out ex);
						}

						return this.parsedCaption;
					}
				}
				#endregion // ParsedUltraFormCaption

				#region ParsedUltraFormCaptionInactive
				//
				internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedUltraFormCaptionInactive
				{
					get
					{
						if (this.parsedCaptionInactive == null)
						{
							Exception ex;

							string textToParse = this.formStyleSettings.CaptionInactiveResolved;

							this.parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(textToParse, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out ex);

							if (ex != null)
								this.parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(textToParse, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out ex);
						}

						return this.parsedCaptionInactive;
					}
				}
				#endregion // ParsedUltraFormCaptionInactive

				#region UltraFormAreaAreaHeight
				//
				internal int UltraFormAreaAreaHeight
				{
					get
					{
						int height = 0;

						height += this.CaptionAreaHeight;

						return height;
					}
				}
				#endregion // UltraFormAreaAreaHeight

				#region SystemMenuIconSize
				internal static Size SystemMenuIconSize
				{
					get
					{
						// Adds 2 px padding on each side. Example: 16x16 small icons give 20x20.
						Size size = SystemInformation.SmallIconSize;
						size.Width += 4;
						size.Height += 4;
						return size;
					}
				}
				#endregion //SystemMenuIconSize
				#endregion Properties

			#region Methods

				#region Public

                #region Dirty

                /// <summary>
                /// Dirties the passed in metric.
                /// </summary>
                /// <param name="flags">a set of <see cref="UltraFormMetricsFlags"/>defined as constants combined with the OR operator, to indicate which metrics should be dirtied</param>
                internal void Dirty(FormStyleSettings.UltraFormMetricsFlags flags)
                {
                    // Each check passes when any bit overlaps, so a mask such as
                    // QatTopAreaWidthAvailable clears every metric whose mask shares a bit with
                    // it.
                    if (0 != (flags & UltraFormMetricsFlags.StyleChanged))
						this.advancedButtonSize = Size.Empty;

					if (0 != (flags & UltraFormMetricsFlags.CaptionAreaHeight))
						this.captionAreaHeight = -1;

					if (0 != (flags & UltraFormMetricsFlags.MaxAvailableTabAreaSize))
						this.maxAvailableTabAreaSize = Size.Empty;

					if (0 != (flags & UltraFormMetricsFlags.StyleChanged))
						this.formCaptionButtonStyle = UIElementButtonStyle.Default;


					if (0 != (flags & UltraFormMetricsFlags.UltraFormCaptionChanged))
					{
						this.parsedCaption = null;
						this.parsedCaptionInactive = null;
					}

                    // Whenever the height is dirty, the manager's glass is refreshed, because the
                    // glass margin follows the caption height. This is skipped while the height is
                    // being computed.
                    if (this.captionAreaHeight < 0 && this.formStyleSettings != null &&
                        this.formStyleSettings.FormManager != null && !this.isCalculatingCaptionHeight )
                        this.formStyleSettings.formManager.RefreshGlass();
                }

                #endregion //Dirty

				#region Dispose
				internal void Dispose()
				{
					this.UnhookUserPreferenceChanged();
				}
				#endregion //Dispose

				#endregion Public

				#region Internal

				#region GetBorderStyleRegion

				internal static UIElementBorderStyle GetBorderStyleRegion(UIElementButtonStyle buttonStyle)
				{
					switch (buttonStyle)
					{
                        case UIElementButtonStyle.Office2007RibbonButton:
                        case UIElementButtonStyle.ScenicRibbonButton:
						case UIElementButtonStyle.Office2010Button:
                            return UIElementBorderStyle.Rounded1;
                        case UIElementButtonStyle.Office2013Button:
                            return UIElementBorderStyle.None;
						default:
							return UIElementBorderStyle.Solid;
					}
				}
				#endregion // GetBorderStyleRegion

				#region GetButtonCount
				/// <summary>
				/// Counts set flags. Example: Close | Minimize | Maximize gives 3.
				/// </summary>
				internal static int GetButtonCount(FormCaptionButtons buttons)
				{
					int count = 0;

					if ((buttons & FormCaptionButtons.Close) != 0)
						count++;
					if ((buttons & FormCaptionButtons.Maximize) != 0)
						count++;
					if ((buttons & FormCaptionButtons.Minimize) != 0)
						count++;
					if ((buttons & FormCaptionButtons.Restore) != 0)
						count++;
					if ((buttons & FormCaptionButtons.ContextHelp) != 0)
						count++;

					return count;
				}
				#endregion // GetButtonCount

				#region GetCaptionButtonSize

				internal Size GetCaptionButtonSize(SystemButtonId id)
				{
					UltraFormManager mgr = this.formStyleSettings.FormManager;
					if (null == mgr)
						return Size.Empty;

					// Office2007 outside the embedded ribbon uses square buttons as tall as the
					// system caption button. Example: 18x21 gives 21x21.
					if ( mgr.StyleResolved == UltraFormStyle.Office2007 && this.formStyleSettings.FormDisplayStyleResolved != UltraWinToolbars.FormDisplayStyle.StandardWithRibbon )
						return new Size( SystemInformation.CaptionButtonSize.Height, SystemInformation.CaptionButtonSize.Height );

                    // Office2013 uses a fixed 30x22 button regardless of system metrics.
                    if (mgr.StyleResolved == UltraFormStyle.Office2013 && this.formStyleSettings.FormDisplayStyleResolved != UltraWinToolbars.FormDisplayStyle.StandardWithRibbon)
                        return new Size(30, 22);

					if (mgr.ThemesActive)
					{
						// Up to version 5 the themed buttons are square from the caption height.
						// Later versions use width and height. Both are shrunk by 4 px for the
						// border.
						if (Environment.OSVersion.Version.Major <= 5)
							return new Size( SystemInformation.CaptionButtonSize.Height - 4,
								SystemInformation.CaptionButtonSize.Height - 4 );
						else
							return new Size( SystemInformation.CaptionButtonSize.Width - 4,
								SystemInformation.CaptionButtonSize.Height - 4 );
					}
					else
					{
						// If the visual styles are not on then win95 button size works well.
						return new Size( SystemInformation.CaptionButtonSize.Height - 2,
							SystemInformation.CaptionButtonSize.Height - 4 );
					}
				}
				#endregion // GetCaptionButtonSize

				#region GetCaptionButtonsSize
				//
				/// <summary>
				/// The combined size for a horizontal row of buttons
				/// taking into account there may be borders
				/// </summary>
				/// <returns></returns>
				internal Size GetCaptionButtonsSize(bool honorMdiChildActivation)
				{
					// The total width of the caption buttons
					int width  = 0;
					int height = 0;

					FormCaptionButtons captionButtons = this.formStyleSettings.GetCaptionAreaButtons(honorMdiChildActivation, false);

					// Counted before the sizes are added. It is used only for the themed spacing
					// below.
					int btnCount = GetButtonCount(captionButtons);
					Size tmpSize;

					if ((captionButtons & FormCaptionButtons.Close) != 0)
					{
						tmpSize = this.GetCaptionButtonSize(SystemButtonId.Close);
						height  = Math.Max(height, tmpSize.Height);
						width  += tmpSize.Width;
					}
					if ((captionButtons & FormCaptionButtons.Maximize) != 0)
					{
						tmpSize = this.GetCaptionButtonSize(SystemButtonId.Maximize);
						height  = Math.Max(height, tmpSize.Height);
						width  += tmpSize.Width;
					}
					if ((captionButtons & FormCaptionButtons.Minimize) != 0)
					{
						tmpSize = this.GetCaptionButtonSize(SystemButtonId.Minimize);
						height  = Math.Max(height, tmpSize.Height);
						width  += tmpSize.Width;
					}
					if ((captionButtons & FormCaptionButtons.Restore) != 0)
					{
						tmpSize = this.GetCaptionButtonSize(SystemButtonId.Restore);
						height  = Math.Max(height, tmpSize.Height);
						width  += tmpSize.Width;
					}
					if ((captionButtons & FormCaptionButtons.ContextHelp) != 0)
					{
						tmpSize = this.GetCaptionButtonSize(SystemButtonId.ContextHelp);
						height  = Math.Max(height, tmpSize.Height);
						width  += tmpSize.Width;
					}

					// Office2007 adds no spacing. Themed styles add 2 px between buttons, for
					// example 3 buttons gain 4 px. Unthemed styles add a single 2 px gap however
					// many buttons there are.
					UltraFormManager mgr = this.formStyleSettings.formManager;
					if (mgr.StyleResolved != UltraFormStyle.Office2007)
					{
						if (mgr.ThemesActive)
							width += (btnCount - 1) * 2;
						else
							width += 2;
					}
					return new Size(width, height);
				}
				#endregion // GetCaptionButtonsSize

				#region GetThemedWindowSystemButtonType

				internal static ThemedWindow.SystemButtonType GetThemedWindowSystemButtonType(SystemButtonId id)
				{
					switch (id)
					{
						case SystemButtonId.Close:
							return ThemedWindow.SystemButtonType.Close;
						case SystemButtonId.Maximize:
							return ThemedWindow.SystemButtonType.Maximize;
						case SystemButtonId.Minimize:
							return ThemedWindow.SystemButtonType.Minimize;
						case SystemButtonId.Restore:
							return ThemedWindow.SystemButtonType.Restore;
						case SystemButtonId.ContextHelp:
							return ThemedWindow.SystemButtonType.Help;
						// Unknown ids map to Close so callers always receive a valid type.
						default:
							return ThemedWindow.SystemButtonType.Close;
					}
				}

				#endregion //GetThemedWindowSystemButtonType

				#region UnhookUserPreferenceChanged
				internal void UnhookUserPreferenceChanged()
				{
					try
					{
						Microsoft.Win32.SystemEvents.UserPreferenceChanged -= this.SystemEvents_UserPreferenceChanged;
					}
					catch (System.Security.SecurityException)
					{
					}
				}
				#endregion //UnhookUserPreferenceChanged

                #endregion Internal

				#region Private

                #region CalculateCaptionAreaHeight

				/// <summary>
				/// Calculates the height of the caption area. This is expensive, so the result is cached.
				/// </summary>
				/// <returns></returns>
				private int CalculateCaptionAreaHeight()
				{
					// A hidden caption area has height 0 and skips all measuring.
					if (!this.formStyleSettings.IsCaptionAreaVisible)
						return 0;

					int captionHeight = this.GetCaptionButtonsSize(false).Height;

					AppearanceData appData = new AppearanceData();
					AppearancePropFlags resolveProps = Infragistics.Win.AppearancePropFlags.AllRender;
					// The height is the larger of the active and inactive caption texts, so
					// switching activation never resizes the caption area.
					this.formStyleSettings.ResolveCaptionAreaAppearance(true, ref appData, ref resolveProps);

                    Control ctrl = this.formStyleSettings.CaptionContainer;
					// The graphics object is borrowed from a shared cache and must be released in
					// finally.
					Graphics g = Infragistics.Win.DrawUtility.GetCachedGraphics( ctrl );

					try
					{
						// The cast requires the caption container to be an UltraControlBase. It
						// runs even when ctrl is null, before the null checks below.
						GdiDrawStringFlags baseFlags = DrawUtility.GetGdiDrawStringFlags((UltraControlBase)ctrl);
						GdiDrawStringFlags captionFlags = this.formStyleSettings.GetGdiDrawStringFlagsForCaption(baseFlags);

						int labelHeight = ctrl == null ? 0 : this.ParsedUltraFormCaption.CalcSize(g, ctrl.Font, ref appData, 0, DefaultableBoolean.False, 
							captionFlags).Height;

						appData = new AppearanceData();
						resolveProps = Infragistics.Win.AppearancePropFlags.AllRender;
						this.formStyleSettings.ResolveCaptionAreaAppearance(false, ref appData, ref resolveProps);

                        int labelHeight2 = ctrl == null ? 0 : this.ParsedUltraFormCaptionInactive.CalcSize(g, ctrl.Font, ref appData, 0, DefaultableBoolean.False, 
							captionFlags).Height;

						captionHeight = Math.Max(captionHeight, Math.Max(labelHeight, labelHeight2));
					}
					finally
					{
						DrawUtility.ReleaseCachedGraphics( g );
					}

					// Padding is added after the maximum is taken. Example: buttons 19, text 15,
					// padding 4 + 2 gives 25.
					captionHeight += this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;

					// Never shorter than the system caption plus the frame border. Example: 23 + 4
					// = 27 would replace the 25 above.
					captionHeight = Math.Max(captionHeight, SystemInformation.CaptionHeight + XPThemes.FrameBorderSize.Height);

					return captionHeight;
				}
				#endregion // CalculateCaptionAreaHeight

				private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
				{
					// Since this is setting the layout and not necessarily metrics, we don't need 
					// to dirty everything
					this.captionFont = null;
				}
				#endregion //Private

			#endregion // Methods

		}
		#endregion // UltraFormMetrics

		#region UltraFormAreaAccessibleObject Class

		/// <summary>
		/// Provides information about an UltraFromAreaAccessibleObject object to accessibility.
		/// </summary>
		public class UltraFormAreaAccessibleObject : AccessibleObjectWrapper
		{
            private FormStyleSettings    formStyleSettings;

            #region constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraFormAreaAccessibleObject"/> class.
            /// </summary>
            /// <param name="formStyleSettings">the <see cref="FormStyleSettings"/></param>
            public UltraFormAreaAccessibleObject(FormStyleSettings formStyleSettings)
			{
				this.formStyleSettings = formStyleSettings;
			}

            #endregion //constructor

            #region properties

            #region Bounds

            /// <summary>
            /// Gets the bounding rectangle for the accessible object, in screen coordinates.
            /// </summary>
            /// <value>A Rectangle object that represents the bounding rectangle for the accessible object that represents the UltraFormAreaUIElement, in screen coordinates.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override Rectangle Bounds
			{
				get 
				{ 
					UIElement ultraFormAreaUIElement = this.formStyleSettings.UIElement;

					if (ultraFormAreaUIElement == null)
						return Rectangle.Empty;

                    // The element's rectangle is relative to its own control, so it is mapped
                    // through that control to screen coordinates.
                    return ultraFormAreaUIElement.Control.RectangleToScreen(ultraFormAreaUIElement.Rect);
                }
            }

            #endregion //Bounds

            #region Description

            /// <summary>
            /// Gets a string that describes the visual appearance of the accessible object.
            /// </summary>
            /// <value>A string that describes the visual appearance of the accessible object that represents the UltraFormAreaUIElement. Not all objects provide a description.</value>
			public override string Description
            {
                get
                {
                    return this.formStyleSettings.AccessibleDescription;
                }
            }

            #endregion // Description

            #region GetChild

            /// <summary>
            /// Returns an AccessibleObject for the child of the UltraFormArea that has the specified index.
            /// </summary>
            /// <param name="index">The zero-based index of the child AccessibleObject.</param>
            /// <returns>An AccessibleObject for the child of the UltraFormArea that has the specified index.</returns>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleObject GetChild(int index)
            {
                // Index order matches UltraformAccessibleChildItem, which
                // FormStyleSettings.Navigate steps through.
                switch (index)
                {
                    case 0:
                        return formStyleSettings.UltraFormCaptionAreaAccessibilityObject;
                    case 1:
                        return formStyleSettings.UltraFormCaptionMinimizeButtonAccessibilityObject;
                    case 2:
                        return formStyleSettings.UltraFormCaptionMaximizeButtonAccessibilityObject;
                    case 3:
                        return formStyleSettings.UltraFormCaptionCloseButtonAccessibilityObject;
                    default:
                        return null;
                }
            }

            #endregion //GetChild

            #region GetChildCount

            /// <summary>
            /// Returns the number of children belonging to an accessible object.
            /// </summary>
            /// <returns>An integer representing the number of children belonging to an accessible object. If there are no child objects GetChildCount returns -1.</returns>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override int GetChildCount()
            {
				return 10;
            }

            #endregion //GetChildCount

            #region GetMarshallingControl

            /// <summary>
            /// Returns the control to use for invoking operations on the same thread it was created.
            /// </summary>
            /// <returns>A <see cref="System.Windows.Forms.Control"/> that is used for making safe calls to an underlying AccessibleObject.</returns>
            /// <remarks>
            /// <para class="body">
            /// When using the <see cref="AccessibleObjectWrapper"/>, this should be
            /// overridden to return the control that is most suitable to invoking
            /// those commands on.
            /// </para>
            /// </remarks>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation.</exception>
			protected override Control GetMarshallingControl()
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;
				if (formManager == null)
					return null;

				return formManager.Form;
			}

            #endregion // GetMarshallingControl

            #region Name

            /// <summary>
            /// Gets or sets the object name.
            /// </summary>
            /// <value>The UltraFormAreaUIElement object name.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return Infragistics.Shared.SR.GetString("AccessibleName_UltraFormArea");
				}

				set { base.Name = value; }
			}

            #endregion // Name

            #region Navigate

            /// <summary>
            /// Navigate to another UI Element relative to this accessible object.
            /// </summary>
            /// <param name="navdir">One of the AccessibleNavigation values.</param>
            /// <returns>An AccessibleObject relative to this object.</returns>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        return this.GetChild(0);
                    case AccessibleNavigation.LastChild:
                        // The last child index is taken as count minus 2, so it depends on the
                        // value GetChildCount reports.
                        int index = this.GetChildCount() - 2; // Last child does not include hwnd or client area.
                        return this.GetChild(index);
                    default:
                        return null;
                }
            }

            #endregion // Navigate

            #region Parent

            /// <summary>
            /// Returns the accessible object of the caption container.
            /// </summary>
            /// <value>The parent AccessibleObject, or null if there is no caption container.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleObject Parent
            {
                get
                {
                    // If the caption container does not exist, we do not have a parent.
                    Control captionContainer = this.formStyleSettings.CaptionContainer;

                    if (captionContainer == null)
                        return null;

                    return captionContainer.AccessibilityObject;
                }
            }

            #endregion // Parent

            #region Role

            /// <summary>
            /// Indicates the role of this accessible object. Roles are predefined in <see cref="AccessibleRole"/>.
            /// </summary>
            /// <value>One of the <see cref="AccessibleRole"/> values.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleRole Role
            {
                get 
				{ 
					return AccessibleRole.PropertyPage; 
				}
            }

            #endregion // Role

            #region State

            /// <summary>
            /// Returns the current <see cref="AccessibleStates"/> of the accessible object.
            /// </summary>
            /// <value>One or more <see cref="AccessibleStates"/> values indicating the current state of the accessible object.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleStates State
            {
                get 
                { 
                    AccessibleStates states = AccessibleStates.None;
                
                    // The area object is always reported as invisible. Only its children carry
                    // visible state.
                    states |= AccessibleStates.Invisible;

                    return states;
                }
            }
        
            #endregion // State

            #region FormStyleSettings
            /// <summary>
            /// Returns the associated <see cref="FormStyleSettings"/> (read-only)
            /// </summary>
            public FormStyleSettings FormStyleSettings
            {
                get { return this.formStyleSettings; }
            }
            #endregion //FormStyleSettings
            #endregion // Properties
		}

		#endregion

		#region UltraFormCaptionAreaAccessibleObject Class

		/// <summary>
		/// Provides information about an AccessibleObject associated with the <see cref="UltraFormCaptionAreaUIElement"/>.
		/// </summary>
		public class UltraFormCaptionAreaAccessibleObject : AccessibleObjectWrapper
		{
            private FormStyleSettings    formStyleSettings;

            #region constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraFormCaptionAreaAccessibleObject"/> class.
            /// </summary>
            /// <param name="formStyleSettings">the <see cref="FormStyleSettings"/></param>
            public UltraFormCaptionAreaAccessibleObject(FormStyleSettings formStyleSettings)
			{
				this.formStyleSettings = formStyleSettings;
			}

            #endregion // constructor

            #region Properties

            #region Bounds

            /// <summary>
            /// Gets the bounding rectangle for the accessible object, in screen coordinates.
            /// </summary>
            /// <value>A Rectangle object that represents the bounding rectangle for the accessible object that represents the UltraFormCaptionAreaUIElement, in screen coordinates.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override Rectangle Bounds
			{
				get 
				{
					// Rectangle.Empty is mapped to screen coordinates, which gives a zero-size
					// rectangle at the container's screen origin.
					Rectangle r = Rectangle.Empty;

					Control captionContainer = this.formStyleSettings.CaptionContainer;

					if (captionContainer == null)
						return Rectangle.Empty;

					r = captionContainer.RectangleToScreen(r);

					return r;
				}
			}
			#endregion //Bounds

            #region GetMarshallingControl

            /// <summary>
            /// Returns the control to use for invoking operations on the same thread it was created.
            /// </summary>
            /// <returns>A <see cref="System.Windows.Forms.Control"/> that is used for making safe calls to an underlying AccessibleObject.</returns>
            /// <remarks>
            /// <para class="body">
            /// When using the <see cref="AccessibleObjectWrapper"/>, this should be
            /// overridden to return the control that is most suitable to invoking
            /// those commands on.
            /// </para>
            /// </remarks>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation.</exception>
			protected override Control GetMarshallingControl()
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;
				if (formManager == null)
					return null;

				return formManager.Form;
			}

            #endregion //GetMarshallingControl

            #region Name

            /// <summary>
            /// Gets or sets the object name.
            /// </summary>
            /// <value>The UltraFormCaptionAreaUIElement object name.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionArea");
				}

				set { base.Name = value; }
			}

            #endregion // Name

            #region Parent

            /// <summary>
            /// Returns the entire area of the UltraFormArea on which UltraFormCaptionAreaUIElement is drawn.
            /// </summary>
            /// <value>The parent AccessibleObject containing the UltraFormCaptionAreaUIElement</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation.</exception>
			public override AccessibleObject Parent
            {
                get
                {
                    // The parent is the settings' AccessibilityObject. With a manager present,
                    // each read builds a new instance through the manager's factory.
                    return formStyleSettings.AccessibilityObject;
                }
            }

            #endregion //Parent

            #region Role

            /// <summary>
            /// Indicates the role of this accessible object. Roles are predefined in <see cref="AccessibleRole"/>.
            /// </summary>
            /// <value>One of the <see cref="AccessibleRole"/> values.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleRole Role
            {
                get
				{ 
					return AccessibleRole.TitleBar; 
				}
            }

            #endregion //Role

            #region State

            /// <summary>
            /// Returns the current <see cref="AccessibleStates"/> of the accessible object.
            /// </summary>
            /// <value>One or more <see cref="AccessibleStates"/> values indicating the current state of the accessible object.</value>
            /// <exception cref="NotSupportedException">You do not have permission to perform this operation. </exception>
			public override AccessibleStates State
            {
                get 
                { 
                    AccessibleStates states = AccessibleStates.None;
                
					if (this.UltraFormCaptionAreaUIElement == null)
	                    states |= AccessibleStates.Invisible;

                    return states;
                }
            }

            #endregion // State

            #region Value
            /// <summary>
            /// Returns the value of this accessible object, which is the text of the form unless a value was set.
            /// </summary>
            /// <value>The value of the accessible object.</value>
			public override string Value
			{
                get
                {
                    string valueToReturn = base.Value;

                    // A value set explicitly wins. Otherwise the form's live Text is returned, not
                    // the Caption property.
                    if (valueToReturn != null && valueToReturn.Length > 0)
                        return valueToReturn;

                    Form form = this.formStyleSettings.FormManager.Form;

                    if (form == null)
                        return valueToReturn;

                    return form.Text;
                }

				set { base.Value = value; }
			}
			#endregion //Value

            #region UltraFormCaptionAreaUIElement
            /// <summary>
            /// Returns the resolved UltraFormCaptionAreaUIElement (read-only)
            /// </summary>
            private UltraFormCaptionAreaUIElement UltraFormCaptionAreaUIElement
            {
                get { return this.formStyleSettings.GetUltraFormCaptionAreaUIElement(typeof(UltraFormCaptionAreaUIElement)) as UltraFormCaptionAreaUIElement; }
            }
            #endregion //UltraFormCaptionAreaUIElement

            #endregion //Properties
        }

        #endregion // AccessibleObject Classes

        #region UltraFormCaptionButtonAccessibleObject

        /// <summary>
		/// Provides information about an UltraFormCaptionButtonAccessibleObject object.
		/// </summary>
		public class UltraFormCaptionButtonAccessibleObject : AccessibleObjectWrapper
		{
			private FormStyleSettings	formStyleSettings;
            private int buttonType;

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraFormCaptionButtonAccessibleObject"/> class.
			/// </summary>
			/// <param name="formStyleSettings">the <see cref="FormStyleSettings"/></param>
			/// <param name="buttonType">the system command of the caption button</param>
			public UltraFormCaptionButtonAccessibleObject(FormStyleSettings formStyleSettings, int buttonType)
			{
				this.formStyleSettings = formStyleSettings;
                this.buttonType = buttonType;
			}

			/// <summary>
			/// Gets the bounding rectangle for the accessible object, in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					Rectangle r = Rectangle.Empty;

                    UltraFormCaptionButtonUIElement ultraFormCaptionButtonElement = this.UltraFormCaptionButtonUIElement;
                    // When the button element is missing, an empty rectangle at the container's
                    // origin is returned, not Rectangle.Empty.
                    if (null != ultraFormCaptionButtonElement)
                        r = ultraFormCaptionButtonElement.Rect;

					Control captionContainer = this.formStyleSettings.CaptionContainer;

					if (captionContainer == null)
						return Rectangle.Empty;

					r = captionContainer.RectangleToScreen(r);

					return r;
				}
			}
            
            /// <summary>
            /// Gets a string that describes the default action of the object.
            /// </summary>
            public override string DefaultAction
            {
                get { return Infragistics.Shared.SR.GetString("DefaultAction_UltraFormCaptionButton"); }
            }

            /// <summary>
            /// Performs the default action associated with this accessible object.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Clicking follows ButtonId, so the minimize object sends Restore while the form
                // is minimized.
                formStyleSettings.OnFormCaptionButtonClicked(this.ButtonId);
            }

            /// <summary>
            /// Returns a control to use for invoking operations on the same thread it was created on.
            /// </summary>
            /// <remarks>
            /// When using the AccessibilityObjectWrapper, this should be
            /// overridden to return the control that is most suitable to invoking
            /// those commands on.
            /// </remarks>
			protected override Control GetMarshallingControl()
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;
				if (formManager == null)
					return null;

				return formManager.Form;
			}

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

                    switch (ButtonId)
                    {
                        case SystemButtonId.Minimize:
                            name = Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionButtonMinimize");
                            break;
                        case SystemButtonId.Maximize:
                            name = Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionButtonMaximize");
                            break;
                        case SystemButtonId.Restore:
                            // Restore is named by which system command this object stands for, so
                            // a screen reader can tell restoring up from restoring down.
                            if (buttonType == NativeWindowMethods.SC_MINIMIZE)
                                name = Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionButtonRestoreUp");
                            else if (buttonType == NativeWindowMethods.SC_MAXIMIZE)
                                name = Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionButtonRestoreDown");
                            break;
                        case SystemButtonId.Close:
                            name = Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionButtonClose");
                            break;
                        case SystemButtonId.ContextHelp:
                            name = Infragistics.Shared.SR.GetString("AccessibleName_UltraFormCaptionButtonContextHelp");
                            break;
                    }

                    return name;
				}

				set { base.Name = value; }
			}

			/// <summary>
			/// Navigate to another accessible object relative to this one.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:

                        // Only minimize, maximize and close take part in sibling navigation. Help,
                        // and any other command, returns null.
                        switch((uint)this.buttonType)
                        {
                            case NativeWindowMethods.SC_MINIMIZE:
                                return this.formStyleSettings.Navigate(UltraformAccessibleChildItem.MinimizeButton, navdir);
                            case NativeWindowMethods.SC_MAXIMIZE:
                                return this.formStyleSettings.Navigate(UltraformAccessibleChildItem.MaximizeButton, navdir);
                            case NativeWindowMethods.SC_CLOSE:
                                return this.formStyleSettings.Navigate(UltraformAccessibleChildItem.CloseButton, navdir);
                        }
                        break;

                }
                return null;
			}

			/// <summary>
			/// Returns the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.formStyleSettings.AccessibilityObject;
				}
			}
			
			/// <summary>
			/// Indicates the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get 
				{ 
					return AccessibleRole.PushButton; 
				}
			}
			
			/// <summary>
			/// Returns the current state of the accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{ 
					AccessibleStates states = AccessibleStates.None;

					UltraFormCaptionButtonUIElement buttonElement = this.UltraFormCaptionButtonUIElement;
				
					if ( buttonElement == null )
						states |= AccessibleStates.Invisible;
					else if (!buttonElement.Enabled)
						states |= AccessibleStates.Unavailable;

					return states;
				}
			}

            private UltraFormCaptionButtonUIElement UltraFormCaptionButtonUIElement
            {
                get 
                { 
                    // The button element is looked up with ButtonId as its context, so the element
                    // found follows the current window state.
                    return this.formStyleSettings.GetUltraFormCaptionAreaUIElement(typeof(UltraFormCaptionButtonUIElement), this.ButtonId) as UltraFormCaptionButtonUIElement;
                }
            }

            internal SystemButtonId ButtonId
            {
                get
                {
                    // The cast to uint lets the int field match the uint command constants.
                    switch ((uint)buttonType)
                    {
                        case NativeWindowMethods.SC_MINIMIZE:
                            // The same object stands for Minimize or Restore depending on the live
                            // window state.
                            if (FormWindowState != FormWindowState.Minimized)
                                return SystemButtonId.Minimize;
                            else
                                return SystemButtonId.Restore;
                        case NativeWindowMethods.SC_MAXIMIZE:
                            if (FormWindowState != FormWindowState.Maximized)
                                return SystemButtonId.Maximize;
                            else
                                return SystemButtonId.Restore;
                        case NativeWindowMethods.SC_CLOSE:
                            return SystemButtonId.Close;
                        case NativeWindowMethods.SC_CONTEXTHELP:
                            return SystemButtonId.ContextHelp;
                        default:
                            // Unknown commands map to 0, which names and clicks no particular
                            // button.
                            return 0;
                    }
                }
            }

            private UltraFormManager FormManager
            {
                get { return this.formStyleSettings.FormManager; }
            }

            private Form Form
            {
                get
                {
                    if (this.FormManager == null)
                        return null;
                    else
                        return this.FormManager.Form;
                }
            }

            private FormWindowState FormWindowState
            {
                get
                {
                    // A missing form is treated as Normal, so the button ids fall back to Minimize
                    // and Maximize.
                    if ( this.Form == null )
                        return FormWindowState.Normal;
                    else 
                        return this.Form.WindowState;
                }
            }
        }

        #endregion // UltraFormCaptionButtonAccessibleObject

        private enum AppearanceIds
        {
            CaptionArea = 0,
            CaptionAreaActive = 1,
        }

		/// <summary>
		/// Specifies the object type associated with a particular <see cref="FormStyleSettings.AccessibilityObject"/>.
		/// </summary>
		public enum UltraFormAccessibleObjectContext
		{
			/// <summary>
			/// The AccessibleObject is associated with an <see cref="UltraFormCaptionAreaAccessibleObject"/> object.
			/// </summary>
			CaptionArea = 0,

			/// <summary>
			/// The AccessibleObject is associated with an <see cref="UltraFormCaptionButtonAccessibleObject"/> object.
			/// </summary>
			CaptionButton = 1,
		}

        #region UltraFormMetricsFlags Enum

        /// <summary>
        /// Values defined as constants for specifying one or more of the individual <see cref="UltraFormMetrics"/> values to be dirtied.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note: </b>While these constants are defined as numeric values to provide you with the ability to OR them together, they are not intended to be used simultaneously with the exception of the pre-defined constants below.</p>
        /// </remarks>
        [Flags]
        internal enum UltraFormMetricsFlags
        {
            /// <summary>
            /// Indicates whether the application is using AppStyling. (Not affected by the inclusion of the StyleChanged constant.)
            /// </summary>
            AppStyling =							0x00000001,

            /// <summary>
            /// Indicates the ImageSize has changed.
            /// </summary>
            ImageSize =								0x00000004,

            /// <summary>
            /// Indicates the Appearance or SelectedAppearance font has changed off the toolbars manager.
            /// </summary>
            ToolbarManagerAppearanceFont =			0x00000008,

            /// <summary>
            /// Indicates the Appearance or SelectedAppearance font has changed off the RibbonGroupTool.
            /// </summary>
            RibbonGroupToolAppearanceFont =			0x00000010,

            /// <summary>
            /// Indicates the application menu button is either being displayed or is no longer displayed.
            /// </summary>
            ApplicationMenuVisibility =				0x00000020,

			/// <summary>
			/// Indicates the application menu button's size has changed.
			/// </summary>
			ApplicationMenuButtonSize =				0x00000040,

			/// <summary>
			/// Indicates the tab font has changed off the ToolbarsManager.
			/// </summary>
			TabFontChanged = 0x00000080,

            #region StyleChanged constants
            // Style changed combined constants
            //

			/// <summary>
			/// Indicates that UltraFormStyle, GroupStyle, CollapsedRibbonGroupButtonStyle  or the form's FormDisplayStyle has changed.
			/// </summary>
            StyleChanged =							0x02000002,

			/// <summary>
			/// Indicates the group border style has changed.
			/// </summary>
			GroupBorderStyle =						0x02000103,

			/// <summary>
			/// Indicates the tab style has changed.
			/// </summary>
			TabStyleChanged =						0x02000202,
            #endregion //StyleChanged constants

            /// <summary>
            /// Indicates the groupcaption appearance has changed
            /// </summary>
            GroupCaptionAppearance =				0x00000400,

            /// <summary>
            /// Indicates whether the size has changed.
            /// </summary>
            CaptionContainerResized =				0x00000800,

            /// <summary>
            /// Indicates whether the width of the minimized form's caption area should shrink to reflect the width of just the buttons when the form is not active. (crop the caption buttons as well)
            /// </summary>
            UltraFormMinimizedChanged =				0x00001000,

            #region UltraFormCaptionChanged constants
            // UltraFormCaption changed combined constants
            // 
			/// <summary>
			/// Indicates whether the caption has changed.
			/// </summary>
			UltraFormCaptionChanged =				0x00102000,
            #endregion //UltraFormCaptionChanged constants

			/// <summary>
			/// Indicates whether the Qat location has changed.
			/// </summary>
			QatLocationChanged =					0x00004000,

			/// <summary>
			/// Indicates whether the Qat has changed.
			/// </summary>
			QatSizeChanged =						0x0228080E,

			/// <summary>
			/// Indicates whether the overall form has moved.
			/// </summary>
			Form =									0x00100000,

			/// <summary>
			/// Indicates the user preference has been changed.
			/// </summary>
			UserPreferenceChanged =					0x00200000,

			/// <summary>
			/// Indicates whether the ultrafromstyleSettings is attached to a maximized MdiChild or not.
			/// </summary>
            MdiChildMaximizedState =				0x00400000,

			/// <summary>
			/// Indicates whether the contextual tab groups need to be resynchronized to indicate visiblity.
			/// </summary>
			ContextualTabGroupVisibility =			0x00800000,

			/// <summary>
			/// Indicates whether the tabs need to be resynchronized to indicate visiblity.
			/// </summary>
			TabVisibility =							0x01000000,

            #region RibbonVisibility constant
			/// <summary>
			/// Indicates whether the ribbon needs resizing/repositioning.
			/// </summary>
			RibbonVisibility =						0x02000000,
            #endregion //RibbonVisibility constant
		
            #region combined constants
			// combined constants That are useful
			//
			// A combination of all flags for resetting cached metrics.
			/// <summary>
			/// Indicates that all <see cref="UltraFormMetrics"/> were changed
			/// </summary>
			AllMetrics =							unchecked((int)0xFFFFFFFF), //-1
			/// <summary>
			/// These masks only select which cached metrics Dirty clears by bit overlap. Equal
			/// values, such as TabStyle and StyleChanged, dirty exactly the same metrics.
			/// </summary>
			TabStyle =								0x02000002,
			MinTabWidth =							0x02000002,
			DefaultGroupCaptionSize =				0x0220040F,
			TabItemAreaHeight =						0x00000084,

			/// <summary>
			/// Indicates that the RibbonGroupButton style has changed.
			/// </summary>
			DialogBoxLauncherStyle =				0x02000002,

			/// <summary>
			/// Indicates that the DialogBoxLauncher Size has changed.
			/// </summary>
			DialogBoxLauncherSize =					0x02000002,

			/// <summary>
			/// Indicates whether the caption area metric was changed.
			/// </summary>
			CaptionAreaHeight =						0x02F868EE,

			/// <summary>
			/// Indicates whether the toolbars metrics was changed.
			/// </summary>
			GroupToolAreaHeight =					0x0020001C,

			/// <summary>
			/// Indicates whether the max available tab area size metric was changed.
			/// </summary>
			MaxAvailableTabAreaSize =				0x01601820,

			/// <summary>
			/// Indicates whether the tab area metric was changed.
			/// </summary>
			TabAreaHeight =							0x0320179F,

			/// <summary>
			/// Indicates whether the ribbon area metric was changed.
			/// </summary>
			RibbonHeight =							0x02F86FFF,

			/// <summary>
			/// Indicates that the TabPageBorderStyle has changed.
			/// </summary>
			TabPageBorderStyle =					0x02000202,

			/// <summary>
			/// Indicates that the TabItemAreaHorizontalInset has changed.
			/// </summary>
			TabItemAreaHorizontalInset =			0x02000202,

			/// <summary>
			/// Indicates that the TabPageVerticalOverlap has changed.
			/// </summary>
			TabPageVerticalOverlap =				0x02000202,

			/// <summary>
			/// Indicates whether the form metric was changed.
			/// </summary>
			TabPageHeight =							0x0220071F,

			/// <summary>
			/// Indicates that the FormCaptionButtonStyle related metrics has changed.
			/// </summary>
			FormCaptionButtonStyle =				0x02000002,

			/// <summary>
			/// Indicates whether the DefaultGroupCaptionHeight metrics was changed.
			/// </summary>
			DefaultGroupCaptionHeightWithBorders =  0x0220050F,

			/// <summary>
			/// Indicates the collapsed ribbon button style related metrics has changed.
			/// </summary>
			CollapsedRibbonGroupButtonStyle =		0x02000002,

			/// <summary>
			/// Indicates whether the QatBottomAreaBorderStyle metric has changed
			/// </summary>
			QatBottomAreaBorderStyle =				0x02000002,

			/// <summary>
			/// Indicates whether the QatBottomAreaHeight metric has changed
			/// </summary>
			QatBottomAreaHeight =					0x0228480E,

			/// <summary>
			/// Indicates whether the QatBottomAreaWidthAvailable metric has changed
			/// </summary>
			QatBottomAreaWidthAvailable =			0x02000802,

			/// <summary>
			/// Indicates whether the QatTopAreaWidthAvailable metric has changed
			/// </summary>
            QatTopAreaWidthAvailable =				0x02B8082E,

			/// <summary>
			/// Indicates whether the contextual tab group caption visiblity changed.
			/// </summary>
			ContextualTabGroupCaptionVisibility =	0x01601820,

			/// <summary>
			/// Indicates that the width of the Qat customize tool button has changed.
			/// </summary>
			QatCustomizeToolWidth =					0x02000002,

			/// <summary>
			/// Indicates whether the minimum size of tab item's metric has changed
			/// </summary>
			MinimumTabItemExtent =					0x03000002,

			/// <summary>
			/// Indicates whether the form has entered or exited "AutoCollapse" mode.
			/// </summary>
            AutoCollapseState =			            0x00000800,

			/// <summary>
			/// Indicates whether the width of the visible tab item's area changed due to space available on the toolbar at right.
			/// </summary>
			TabItemToolbarAvailableWidth =			0x010008E0,

			#endregion //combined constants
		}
		#endregion //UltraFormMetricsFlags Enum 

    }


}
