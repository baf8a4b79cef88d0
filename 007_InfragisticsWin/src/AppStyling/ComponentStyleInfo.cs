/*
 * Holds one component's style settings and reads and writes them as a componentStyle XML element.
 * The settings are view style, resolution order, OS themes, flat mode, header style, button style,
 * and check box and radio button glyphs, plus the custom properties inherited from
 * CustomPropertyInfo. Create reads the element's attributes into the fields, then LoadContents
 * reads the child property and glyph elements. Both Merge overloads fill only the fields still at
 * None, Default or null, so a value already on the component always wins over the source. Save and
 * ShouldSerialize test the same "not set" values, so only settings that were changed reach the
 * XML.
 */
namespace Infragistics.Win.AppStyling
{
    using System;
    using System.Xml;

    using Infragistics.Win.AppStyling.Runtime;

    internal class ComponentStyleInfo : CustomPropertyInfo
    {
        #region Constants

        /// <summary>
        /// One shared instance, returned by Create when the element has no name attribute; because
        /// the setters are public, any change made to it is seen everywhere it is returned.
        /// </summary>
        internal static readonly ComponentStyleInfo Empty;

        #endregion //Constants

        #region Member Variables

        /// <summary>
        /// None, Default or null in these fields means "not set": Merge overwrites only such
        /// fields, and Save and ShouldSerialize skip them.
        /// </summary>
        private ViewStyle           viewStyle;
        private ResolutionOrder     resolutionOrder;
        private DefaultableBoolean  useOsThemes;
        private DefaultableBoolean  useFlatMode;
        private HeaderStyle         headerStyle;
        private UIElementButtonStyle buttonStyle;
        private GlyphInfoBase       checkBoxGlyphInfo;
        private GlyphInfoBase       radioButtonGlyphInfo;

        #endregion //Member Variables

        #region Constructor
        static ComponentStyleInfo()
        {
            // IsEmpty compares against this exact object, so it must exist before any Create call
            // can return it.
            Empty = new ComponentStyleInfo();
        }

        internal ComponentStyleInfo() { }

        #endregion //Constructor

        #region Properties
        #region Public Properties
        
        #region IsEmpty

        /// <summary>
        /// Indicates whether the resource is empty.
        /// </summary>
        public override bool IsEmpty
        {
            // This is a reference comparison, so a new ComponentStyleInfo with no settings at all
            // still reports false.
            get { return this == ComponentStyleInfo.Empty; }
        }

        #endregion // IsEmpty

        #region ButtonStyle

        public UIElementButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
            set { this.buttonStyle = value; }
        }

        #endregion // ButtonStyle

        #region HeaderStyle

        public HeaderStyle HeaderStyle
        {
            get { return this.headerStyle; }
            set { this.headerStyle = value; }
        }

        #endregion // HeaderStyle

        #region UseFlatMode

        public DefaultableBoolean UseFlatMode
        {
            get { return this.useFlatMode; }
            set { this.useFlatMode = value; }
        }

        #endregion //UseFlatMode

        #region UseOsThemes

        public DefaultableBoolean UseOsThemes
        {
            get { return this.useOsThemes; }
            set { this.useOsThemes = value; }
        }

        #endregion //UseOsThemes

        #region ViewStyle

        public ViewStyle ViewStyle
        {
            get { return this.viewStyle; }
            set { this.viewStyle = value; }
        }

        #endregion //ViewStyle

        #region ResolutionOrder

        public ResolutionOrder ResolutionOrder
        {
            get { return this.resolutionOrder; }
            set { this.resolutionOrder = value; }
        }

        #endregion //ResolutionOrder

        #region CheckBoxGlyphInfo

        /// <summary>
        /// Gets and returns the check box glyph info associated with an element.
        /// </summary>
        public GlyphInfoBase CheckBoxGlyphInfo
        {
            get { return this.checkBoxGlyphInfo; }
            set
            {
                this.checkBoxGlyphInfo = value;
            }
        }
        #endregion //CheckBoxGlyphInfo

        #region RadioButtonGlyphInfo

        /// <summary>
        /// Gets and returns the radio button glyph info associated with an element.
        /// </summary>
        public GlyphInfoBase RadioButtonGlyphInfo
        {
            get { return this.radioButtonGlyphInfo; }
            set
            {
                this.radioButtonGlyphInfo = value;
            }
        }
        #endregion //RadioButtonGlyphInfo

        #endregion // Public Properties
        #endregion //Properties

        #region Methods
        #region Private Methods

        #region Create

        internal static ComponentStyleInfo Create(XmlReader reader, StyleParseInfo parseInfo)
        {
            // The name is cleared first so that parseInfo does not keep the previous component's
            // name when this element turns out to have none.
            parseInfo.ComponentName = null;

            // On success the reader is left on the name attribute; without a name, nothing else on
            // the element is read here.
            if (false == reader.MoveToAttribute("name"))
                return ComponentStyleInfo.Empty;

            parseInfo.ComponentName = reader.Value;

            ComponentStyleInfo csi = new ComponentStyleInfo();

            // Restarts at the first attribute, because MoveToAttribute("name") may have left the
            // reader partway through the list.
            reader.MoveToFirstAttribute();

            // A do/while fits here because the name attribute guarantees at least one attribute.
            // Each continue jumps to MoveToNextAttribute, and attributes with unknown names are
            // skipped.
            do
            {
                if ("viewStyle" == reader.LocalName)
                {
                    // ParseEnum returns null for text it cannot turn into the enum, which leaves
                    // the field at its earlier value.
                    object o = parseInfo.ParseEnum(typeof(ViewStyle), reader.Value);
                    if (o != null)
                        csi.viewStyle = (ViewStyle)o;
                    continue;
                }

                if ("resolutionOrder" == reader.LocalName)
                {
                    object o = parseInfo.ParseEnum(typeof(ResolutionOrder), reader.Value);
                    if (o != null)
                        csi.resolutionOrder = (ResolutionOrder)o;
                    continue;
                }

                if ("headerStyle" == reader.LocalName)
                {
                    object o = parseInfo.ParseEnum(typeof(HeaderStyle), reader.Value);
                    if (o != null)
                        csi.headerStyle = (HeaderStyle)o;
                    continue;
                }

                if ("buttonStyle" == reader.LocalName)
                {
                    object o = parseInfo.ParseEnum(typeof(UIElementButtonStyle), reader.Value);
                    if (o != null)
                        csi.buttonStyle = (UIElementButtonStyle)o;
                    continue;
                }

                if ("useOsThemes" == reader.LocalName)
                {
                    // Unlike the enum attributes, the parsed DefaultableBoolean is assigned
                    // without a null check.
                    csi.useOsThemes = parseInfo.ParseDefaultableBool(reader.Value);
                    continue;
                }

                if ("useFlatMode" == reader.LocalName)
                {
                    csi.useFlatMode = parseInfo.ParseDefaultableBool(reader.Value);
                    continue;
                }

                // This sets the same value that was already stored before the loop.
                if ("name" == reader.LocalName)
                {
                    parseInfo.ComponentName = reader.Value;
                    continue;
                }
            }
            while (reader.MoveToNextAttribute());

            // LoadContents calls MoveToElement too, but IsEmptyElement and the reads that follow
            // need the reader on the element rather than on its last attribute.
            reader.MoveToElement();
            csi.LoadContents(reader, parseInfo, "componentStyle");

            return csi;
        }
        #endregion // Create

        #region Merge

        /// <summary>
        /// Merges the settings from the styleset to this one for any property that has not been set.
        /// </summary>
        internal void Merge(StyleSetInfo styleSet)
        {
            // A null style set leaves every field unchanged. For example, a component with
            // ViewStyle None takes the style set's ViewStyle, while one that already has a view
            // style keeps it.
            if (styleSet != null)
            {
                if (this.viewStyle == ViewStyle.None)
                    this.viewStyle = styleSet.ViewStyle;

                if (this.headerStyle == HeaderStyle.Default)
                    this.headerStyle = styleSet.HeaderStyle;

                if (this.buttonStyle == UIElementButtonStyle.Default)
                    this.buttonStyle = styleSet.ButtonStyle;

                if (this.resolutionOrder == ResolutionOrder.None)
                    this.resolutionOrder = styleSet.ResolutionOrder;

                if (this.useFlatMode == DefaultableBoolean.Default)
                    this.useFlatMode = styleSet.UseFlatMode;

                if (this.useOsThemes == DefaultableBoolean.Default)
                    this.useOsThemes = styleSet.UseOsThemes;

                // The glyph object is assigned by reference, so the component and the style set
                // then hold the same GlyphInfoBase.
                if(this.checkBoxGlyphInfo == null)
                    this.checkBoxGlyphInfo = styleSet.CheckBoxGlyphInfo;

                if(this.radioButtonGlyphInfo == null)
                    this.radioButtonGlyphInfo = styleSet.RadioButtonGlyphInfo;
            }
        }

        /// <summary>
        /// Merges the source into this instance.
        /// </summary>
        /// <param name="source">The source object.</param>
        internal override void Merge(CustomPropertyInfo source)
        {
            // If the source is some other CustomPropertyInfo, such as a shared object, only the
            // custom properties are merged, by the base call below.
            ComponentStyleInfo componentSource = source as ComponentStyleInfo;
            
            if (null != componentSource)
            {
                if (this.viewStyle == ViewStyle.None)
                    this.viewStyle = componentSource.ViewStyle;

                if (this.buttonStyle == UIElementButtonStyle.Default)
                    this.buttonStyle = componentSource.ButtonStyle;

                if (this.headerStyle == HeaderStyle.Default)
                    this.headerStyle = componentSource.HeaderStyle;

                if (this.resolutionOrder == ResolutionOrder.None)
                    this.resolutionOrder = componentSource.ResolutionOrder;

                if (this.useFlatMode == DefaultableBoolean.Default)
                    this.useFlatMode = componentSource.UseFlatMode;

                if (this.useOsThemes == DefaultableBoolean.Default)
                    this.useOsThemes = componentSource.UseOsThemes;

                if (this.checkBoxGlyphInfo == null)
                    this.checkBoxGlyphInfo = componentSource.CheckBoxGlyphInfo;

                if (this.radioButtonGlyphInfo == null)
                    this.radioButtonGlyphInfo = componentSource.RadioButtonGlyphInfo;
            }

            // This runs whether or not the source is a ComponentStyleInfo, and it copies only
            // custom property keys that this instance lacks.
            base.Merge(source);

        }
        #endregion //Merge

        #region Save

        protected internal override void Save(StyleSaveInfo saveInfo, String name)
        {
            XmlWriter writer = saveInfo.Writer;

            // XmlWriter needs all attributes before any child content, so every attribute is
            // written before the glyph elements and the properties block.
            writer.WriteStartElement("componentStyle");

            // When name is null the element is written without a name, and Create would then
            // return Empty for it.
            if (name != null)
                writer.WriteAttributeString("name", name);

            if (this.buttonStyle != UIElementButtonStyle.Default)
                writer.WriteAttributeString("buttonStyle", this.buttonStyle.ToString());

            if (this.headerStyle != HeaderStyle.Default)
                writer.WriteAttributeString("headerStyle", this.headerStyle.ToString());

            if (this.resolutionOrder != ResolutionOrder.None)
                writer.WriteAttributeString("resolutionOrder", this.resolutionOrder.ToString());

            if (this.viewStyle != ViewStyle.None)
                writer.WriteAttributeString("viewStyle", this.viewStyle.ToString());

            if (this.useOsThemes != DefaultableBoolean.Default) 
                writer.WriteAttributeString("useOsThemes", this.useOsThemes.ToString());

            if (this.useFlatMode != DefaultableBoolean.Default)
                writer.WriteAttributeString("useFlatMode", this.useFlatMode.ToString());

            // The element names match the ones CustomPropertyInfo.LoadContents looks for, so a
            // saved glyph is read back into the same property.
            if (this.checkBoxGlyphInfo != null)
                writer.WriteElementString("checkBoxGlyphInfo", StyleUtilities.ConvertGlyphInfoToString(this.checkBoxGlyphInfo));

            if (this.radioButtonGlyphInfo != null)
                writer.WriteElementString("radioButtonGlyphInfo", StyleUtilities.ConvertGlyphInfoToString(this.radioButtonGlyphInfo));

            // Writes the properties child element only if there is at least one custom property.
            base.SaveProperties(saveInfo);

            writer.WriteEndElement();
        }

        #endregion // Save

        #region ShouldSerialize

        protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
        {
            // The base check covers custom properties. The checks after it mirror the conditions
            // Save uses to write each attribute or element.
            if (base.ShouldSerialize(categories))
                return true;

            if (this.viewStyle != ViewStyle.None)
                return true;

            if (this.buttonStyle != UIElementButtonStyle.Default)
                return true;

            if (this.headerStyle != HeaderStyle.Default)
                return true;

            if (this.useFlatMode != DefaultableBoolean.Default)
                return true;

            if (this.useOsThemes != DefaultableBoolean.Default)
                return true;

            if (this.resolutionOrder != ResolutionOrder.None)
                return true;

            if (this.checkBoxGlyphInfo != null)
                return true;

            if (this.radioButtonGlyphInfo != null)
                return true;

            return false;
        }

        #endregion //ShouldSerialize

        #endregion // Private Methods
        #endregion //Methods

    }
}
