using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// A class representing a set of styles. 
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class StyleSetSettings : KeyedSubObjectBase
    {
        #region Private Variables

        private StyleSetInfo info;
        private ComponentStyleSettingsCollection componentStyles;
        private StyleSettingsCollection styles;
        private ApplicationStyleLibrary owner;
        private SharedObjectSettingsCollection sharedObjects;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// The key starts as the info's name. From then on the Key setter keeps the two in step.
        /// </summary>
        internal StyleSetSettings(ApplicationStyleLibrary owner, StyleSetInfo info) : base( info.Name )
		{
            this.owner = owner;
            this.info = info;
        }

        #endregion Constructor

        #region Key

        /// <summary>
        /// Identifies the StyleSet. 
        /// </summary>
        public override string Key
        {
            get { return base.Key; }
            set 
            { 
                // info is renamed first so the persisted name and the collection key match. If a
                // duplicate makes base.Key throw, info already holds the new name.
                this.info.Name = value;
                base.Key = value;
            }
        }

        /// <summary>
        /// Resets the Key to its default value.
        /// </summary>
        public override void ResetKey()
        {
        }
        #endregion Key

        #region Tag
        /// <summary>
        /// Allows users to store arbitrary information about the object but does not exposed in the
        /// Property Sheet and cannot be persisted in styles xml.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]            
        public override object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        #endregion Tag

        #region ToString
        /// <summary>
        /// Overriden to return the Key of the object.
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override string ToString()
        {
            return this.Key;
        }
        #endregion ToString

        #region Info

        internal StyleSetInfo Info
        {
            get { return this.info; }
        }

        #endregion	//Info

		/// <summary>
		/// Returns or sets the key of the StyleSet this StyleSet is based on.
		/// </summary>
		[TypeConverter(typeof(BasedOnTypeConverter))]
		[DefaultValue(null)]
		public string BasedOn
		{
			get { return this.info.BasedOn; }
			set { this.info.BasedOn = value; }
		}

		#region ComponentStyles

		/// <summary>
		/// Returns the component styles of the StyleSet.
		/// </summary>
		public ComponentStyleSettingsCollection ComponentStyles
		{
			get
			{
				// Created on first access. Flush and ShouldSerialize skip it while it is null.
				if ( this.componentStyles == null )
					this.componentStyles = new ComponentStyleSettingsCollection( this );

				return this.componentStyles;
			}
        }

        /// <summary>
        /// DataBinding Persistance
        /// </summary>
        protected bool ShouldSerializeComponentStyles()
        {
            return this.componentStyles != null && this.componentStyles.ShouldSerialize();
        }

        /// <summary>
        /// DataBinding Reset
        /// </summary>
        public void ResetComponentStyles()
        {
            if ( this.componentStyles != null )
				this.componentStyles.Clear();
        }
        #endregion	//ComponentStyles		

        #region Owner

        /// <summary>
        /// Returns the <see cref="ApplicationStyleLibrary"/> that owns this StyleSet.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ApplicationStyleLibrary Owner
        {
            get { return this.owner; }
        }

        #endregion	//Owner

#pragma warning restore 1591
        /// <summary>
        /// Gets/sets the button style to use for button style user-interface elements (<see cref="UIElementButtonStyle"/>).
        /// </summary>
        [DefaultValue(UIElementButtonStyle.Default)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_StyleSetSettings_P_ButtonStyle")]
        public UIElementButtonStyle ButtonStyle
        {
            set
            {
                this.Info.ButtonStyle = value;
            }
            get
            {
                return this.Info.ButtonStyle;
            }
        }

        /// <summary>
        /// Gets/sets the HeaderStyle to use for header style user-interface elements (<see cref="HeaderStyle"/>).
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(Infragistics.Win.HeaderStyle.Default)]
        [LocalizedDescription("LD_StyleSetSettings_P_HeaderStyle")]
        public Infragistics.Win.HeaderStyle HeaderStyle
        {
            get
            {
                return this.Info.HeaderStyle;
            }
            set
            {
                this.Info.HeaderStyle = value;
            }
        }

        /// <summary>
        /// Gets/sets the order of style resolution for component properties. That is, when multiple style sets are being 
        /// used, control whether the properties defined for a component in an associated style set take precedence over the 
        /// component's role.
        /// </summary>
        [DefaultValue(Infragistics.Win.AppStyling.ResolutionOrder.Default)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_StyleSetSettings_P_ResolutionOrder")]
        public Infragistics.Win.AppStyling.ResolutionOrder ResolutionOrder
        {
            get
            {
                return this.Info.ResolutionOrder;
            }
            set
            {
                this.Info.ResolutionOrder = value;
            }
        }
#pragma warning restore 1591

        #region RoleStyles

        /// <summary>
        /// Returns the role styles of the StyleSet.
        /// </summary>
        public StyleSettingsCollection RoleStyles
        {
            get
            {
                if ( this.styles == null )
                    this.styles = new StyleSettingsCollection( this );

                return this.styles;
            }
        }
        /// <summary>
        /// DataBinding Persistence
        /// </summary>
        protected bool ShouldSerializeRoleStyles()
        {
            return this.styles != null && this.styles.ShouldSerialize();
        }

        /// <summary>
        /// Resets this collection
        /// </summary>
        public void ResetRoleStyles()
        {
            if ( this.styles != null )
                this.styles.Clear();
        }
        #endregion	//RoleStyles		
        #region SharedObjectStyles

        /// <summary>
        /// Returns the shared object settings of the StyleSet.
        /// </summary>
        public SharedObjectSettingsCollection SharedObjects
        {
            get
            {
                if ( this.sharedObjects == null )
                    this.sharedObjects = new SharedObjectSettingsCollection( this );

                return this.sharedObjects;
            }
        }

        /// <summary>
        /// DataBinding Persistence
        /// </summary>
        protected bool ShouldSerializeSharedObjects()
        {
            return this.sharedObjects != null && this.sharedObjects.ShouldSerialize();
        }

        /// <summary>
        /// Resets this collection
        /// </summary>
        public void ResetSharedObjects()
        {
            if ( this.sharedObjects != null )
                this.sharedObjects.Clear();
        }

        #endregion	//SharedObjectStyles	

#pragma warning restore 1591
		/// <summary>
		/// Controls whether the UIElement will use Flat Mode. <see cref="DefaultableBoolean"/>
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StyleSetSettings_P_UseFlatMode")]
		public DefaultableBoolean UseFlatMode
		{
			get
			{
				return this.info.UseFlatMode;
			}
			set
			{
				this.info.UseFlatMode = value;
			}
		}
		
		/// <summary>
		/// Controls whether the Elements will use OsThemes. <see cref="DefaultableBoolean"/>
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StyleSetSettings_P_UseOsThemes")]
		public DefaultableBoolean UseOsThemes
		{
			get
			{
				return this.info.UseOsThemes;
			}
			set
			{
				this.info.UseOsThemes = value;
			}
		}

        /// <summary>
        /// Gets/sets the ViewStyle to use for view style user-interface elements (<see cref="Infragistics.Win.AppStyling.ViewStyle"/>).
        /// </summary>
        [DefaultValue(Infragistics.Win.AppStyling.ViewStyle.Default)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_StyleSetSettings_P_ViewStyle")]
        public Infragistics.Win.AppStyling.ViewStyle ViewStyle
        {
            get
            {
                return this.Info.ViewStyle;
            }
            set
            {
                this.Info.ViewStyle = value;
            }
        }
        #region Glyph Properties

        #region CheckBoxGlyphInfo
    
        /// <summary>
        /// Gets/sets the appearance information and glyphs used to display <see cref="UIElement"/> instances representing CheckBox.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[LocalizedDescription("LD_StyleSetSettings_P_CheckBoxGlyphInfo")]
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, Infragistics4.Win.SupportDialogs.v18.1, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor) )]
		public Infragistics.Win.GlyphInfoBase CheckBoxGlyphInfo
		{
			get
			{
				return this.Info.CheckBoxGlyphInfo;
			}
			set
			{
				this.Info.CheckBoxGlyphInfo = value;
			}
		}
    
		#endregion //CheckBoxGlyphInfo
    #region RadioButtonGlyphInfo
    
        /// <summary>
        /// Gets/sets the appearance information and glyphs used to display <see cref="UIElement"/> instances representing RadioButton.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[LocalizedDescription("LD_StyleSetSettings_P_RadioButtonGlyphInfo")]
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Infragistics4.Win.SupportDialogs.v18.1, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor) )]
		public Infragistics.Win.GlyphInfoBase RadioButtonGlyphInfo
		{
			get
			{
				return this.Info.RadioButtonGlyphInfo;
			}
			set
			{
				this.Info.RadioButtonGlyphInfo = value;
			}
		}
    #endregion //RadioButtonGlyphInfo
        #endregion //Glyph Properties

#pragma warning restore 1591

        #region AddTargetComponent

		/// <summary>
		/// Adds a target component role to the TargetComponent collection.
		/// </summary>
		/// <param name="componentRoleName">ComponentRole Name</param>
		/// <remarks>
		/// <p class="body">
		/// This method is related to the <see cref="ApplicationStyleLibrary.GetTargetStyleSet"/>, 
		/// <see cref="GetTargetComponents"/>, 
		/// <see cref="RemoveTargetComponent"/>,
		/// and <see cref="RemoveAllTargetComponents"/> methods.
		/// </p>
		/// </remarks>
		public void AddTargetComponent( string componentRoleName )
		{
			this.Info.AddTargetComponent( componentRoleName );
		}

		#endregion //AddTargetComponent	
    
		#region Flush

		/// <summary>
		/// Pushes pending edits from each collection that exists into info; collections never
		/// created have nothing pending.
		/// </summary>
		internal void Flush()
        {
            if (this.componentStyles != null)
                this.componentStyles.Flush();

            if (this.styles != null)
                this.styles.Flush();

            if (this.sharedObjects != null)
                this.sharedObjects.Flush();
		}
        #endregion	//Flush	

		#region GetTargetComponents

		/// <summary>
		/// Returns an array containing the names of any target component roles.
		/// </summary>
		/// <returns>A string array or null if no target components have been added.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method is related to the <see cref="ApplicationStyleLibrary.GetTargetStyleSet"/>, 
		/// the <see cref="AddTargetComponent"/>,
		/// <see cref="RemoveTargetComponent"/>,
		/// and <see cref="RemoveAllTargetComponents"/> methods.
		/// </p>
		/// </remarks>
		public string[] GetTargetComponents()
		{
			return this.Info.GetTargetComponents();
		}

		#endregion //GetTargetComponents	
    
        #region RemoveAllTargetComponents

		/// <summary>
		/// Removes all target components.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is related to the <see cref="ApplicationStyleLibrary.GetTargetStyleSet"/>, 
		/// the <see cref="AddTargetComponent"/>,
		/// <see cref="RemoveTargetComponent"/>,
		/// and <see cref="GetTargetComponents"/> methods.
		/// </p>
		/// </remarks>
		public void RemoveAllTargetComponents()
		{
			this.Info.RemoveAllTargetComponents();
		}

        #endregion //RemoveAllTargetComponents	
    
        #region RemoveTargetComponent

		/// <summary>
		/// Removes a target component role from the TargetComponent collection.
		/// </summary>
		/// <param name="componentRoleName">ComponentRole Name</param>
		/// <remarks>
		/// <p class="body">
		/// This method is related to the <see cref="ApplicationStyleLibrary.GetTargetStyleSet"/>, 
		/// <see cref="AddTargetComponent"/>,
		/// <see cref="GetTargetComponents"/>, 
		/// and <see cref="RemoveAllTargetComponents"/> methods.
		/// </p>
		/// </remarks>
		public void RemoveTargetComponent( string componentRoleName )
		{
			this.Info.RemoveTargetComponent( componentRoleName );
		}

        #endregion //RemoveTargetComponent

        #region ShouldSerialize

        /// <summary>
        /// Returns true if the object and its related objects have persistable values.
        /// </summary>
        public bool ShouldSerialize()
        {
            // Decided by info alone, so edits not yet flushed are not taken into account.
            return this.info.ShouldSerialize();
        }
        #endregion ShouldSerialize
        #region Nested Classes

        #region BasedOnTypeConverter

        /// <summary>
        /// Offers only style sets that info allows as a base for this one, which keeps out this set
        /// itself and any set CanUseBasedOn rejects. Null is added last to clear the link.
        /// </summary>
        private class BasedOnTypeConverter : TypeConverter
        {
            public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
            {
                return context != null && context.Instance is StyleSetSettings;
            }

            public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
            {
                List<string> keys = new List<string>();
                StyleSetSettings settings = context == null ? null : context.Instance as StyleSetSettings;
                ApplicationStyleLibrary library = settings == null ? null : settings.Owner;

                // A disposed setting may no longer be in the library, so it gets only the null
                // choice.
                if ( settings != null && library != null && !settings.Disposed )
                {
                    for ( int i = 0, count = library.StyleSets.Count; i < count; i++ )
                    {
                        StyleSetSettings styleSet = library.StyleSets[i];

                        if ( styleSet != settings && library.Info.CanUseBasedOn( settings.info, styleSet.Key ) )
                            keys.Add( styleSet.Key );
                    }

                    keys.Sort( StyleUtilities.StringComparer );
                }

                keys.Add( null );

                return new StandardValuesCollection( keys );
            }
        }
        #endregion	//BasedOnTypeConverter Class

        #endregion	//Nested Classes
    }
}
