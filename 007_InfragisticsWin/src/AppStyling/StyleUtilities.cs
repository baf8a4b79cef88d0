/*
 * Discovers the style definitions that loaded assemblies register through
 * AssemblyStyleInfoAttribute, builds lookup tables and a graph of roles, components and shared
 * objects from them, resolves appearance values between a style sheet and a control by
 * ResolutionOrder, and converts values to and from the strings held in style XML. Discovery runs
 * GetLoadedAssemblyInfoTypes, then CreateAssemblyStyleInfos, and the resulting AssemblyStyleInfo
 * array feeds the Create and Update table builders and CreateRegisteredStyleInfo. Several helpers
 * treat a long or int as a set of flag bits and an object array as packed slots, one per set bit
 * in ascending bit order. IndexOfBit, RemoveItemHelper and MergeArrays therefore need masks that
 * match their arrays. The only shared static state is the tag-to-flag table built by the static
 * constructor and the lazily built default-value table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Reflection.Emit;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Win.UltraColorPalette;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// A class for holding utility functions for styling.
    /// </summary>
    public class StyleUtilities
    {
        #region AppearancePropFlagsMaxValue
        /// <summary>
        /// The largest value defined in <see cref="AppearancePropFlags"/>.
        /// </summary>
        internal static readonly long AppearancePropFlagsMaxValue = GetAppearancePropFlagsMaxValue();

        /// <summary>
        /// Walks every member of AppearancePropFlags and keeps the largest numeric value. The
        /// running maximum starts at 0, so a negative member can never be the result. For example,
        /// members 1, 2 and 4 give 4. The result is computed once, when the static field
        /// initializer runs.
        /// </summary>
        private static long GetAppearancePropFlagsMaxValue()
        {
            long max = 0;
            foreach (AppearancePropFlags flag in Enum.GetValues(typeof(AppearancePropFlags)))
                max = Math.Max(max, (long)flag);
            return max;
        }
        #endregion // AppearancePropFlagsMaxValue

        #region StyleHashtable
        /// <summary>
        /// A Dictionary that falls back to DefaultKeyComparer whenever no comparer is supplied.
        /// Every table this class builds through CreateHashtable is therefore keyed through
        /// StyleUtilities.Equals rather than plain object.Equals.
        /// </summary>
        internal class StyleHashtable<TKey, TValue> : Dictionary<TKey, TValue>
        {
            internal StyleHashtable() : this(0) { }
            internal StyleHashtable(int capacity) : this(capacity, null) { }
            internal StyleHashtable(IEqualityComparer<TKey> comparer) : this(0, comparer) { }
            
            /// <summary>
            /// Every other constructor funnels into this one or into the copying constructor below,
            /// so the null-comparer substitution is applied in exactly these two places.
            /// </summary>
            internal StyleHashtable(int capacity, IEqualityComparer<TKey> comparer)
                : base(capacity, comparer ?? DefaultKeyComparer.Instance)
            { }
            
            /// <summary>
            /// Copies the entries of the given dictionary into the new table. The values themselves
            /// are shared with the source, not cloned.
            /// </summary>
            internal StyleHashtable(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer)
                : base(dictionary, comparer ?? DefaultKeyComparer.Instance)
            { }

            /// <summary>
            /// Declared virtual and public so a derived table can intercept additions. It hides
            /// Dictionary.Add, so the override only takes effect on calls made through a
            /// StyleHashtable reference.
            /// </summary>
            public virtual void Add(TKey key, TValue value)
            {
                base.Add(key, value);
            }

            /// <summary>
            /// Returns a new table holding the same keys and values and using the same comparer.
            /// The values are the same instances as in this table.
            /// </summary>
            public virtual object Clone()
            {
                return new StyleHashtable<TKey, TValue>(this, this.Comparer);
            }

            
            /// <summary>
            /// Equality goes through StyleUtilities.Equals, which compares two Color keys with the
            /// Color equality operator and everything else with object.Equals. Hashing uses the
            /// key's own GetHashCode.
            /// </summary>
            private class DefaultKeyComparer : IEqualityComparer<TKey>
            {
                public static readonly DefaultKeyComparer Instance = new DefaultKeyComparer();
                bool IEqualityComparer<TKey>.Equals(TKey x, TKey y)
                {
                    return StyleUtilities.Equals(x,y);
                }
                int IEqualityComparer<TKey>.GetHashCode(TKey obj)
                {
                    return obj.GetHashCode();
                }
            }
        }
        #endregion //StyleHashtable

        #region Private Variables

        /// <summary>
        /// Maps appearance attribute tag text, such as the BackColorTag value, to its
        /// AppearancePropFlags member. The static constructor fills it and nothing else in the
        /// class writes to it, so GetAppearancePropFromAttribute only ever reads it.
        /// </summary>
        private static readonly Dictionary<string, AppearancePropFlags> appearanceAttribTable;
        
        private static readonly object DefaultValueLock = new object();
        /// <summary>
        /// Stays null until the DefaultValues getter first runs. From then on it holds the table
        /// from CreateDefaultValues and is never replaced.
        /// </summary>
        private static Dictionary<Enum, object> defaultValues = null;

        // attribute and node tags
        internal const string StyleSetsTag = "styleSets";
        internal const string StyleSetTag = "styleSet";
        internal const string NameTag = "name";
        internal const string ResolutionOrderTag = "resolutionOrder";
        internal const string ViewStyleTag = "viewStyle";
        internal const string ComponentStyleTag = "componentStyle";
        internal const string StyleTag = "style";
        internal const string StateTag = "state";
        internal const string PropertyTag = "property";
        internal const string ValueTag = "value";
        internal const string StatesTag = "states";
        internal const string PropertiesTag = "properties";
        internal const string ComponentStylesTag = "componentStyles";
        internal const string StylesTag = "styles";
        internal const string ResourceTag = "resource";
        internal const string ResourcesTag = "resources";
        internal const string StyleLibraryTag = "styleLibrary";
        internal const string SharedObjectTag = "sharedObject";
        internal const string SharedObjectsTag = "sharedObjects";
        internal const string TargetComponentTag = "targetComponent";
        internal const string TargetComponentsTag = "targetComponents";
        internal const string DefaultStyleSetTag = "defaultStyleSet";
        internal const string BasedOnTag = "basedOn";
        internal const string CategoryTag = "category";
        internal const string BorderStyleTag = "borderStyle";
        internal const string ButtonStyleTag = "buttonStyle";
        internal const string UseOsThemesTag = "useOsThemes";
        internal const string UseFlatModeTag = "useFlatMode";
        internal const string HeaderStyleTag = "headerStyle";
        internal const string RoleTag = "role";
        /// <summary>
        /// This tag and the appearance tags after it are the keys the static constructor puts into
        /// appearanceAttribTable. Renaming one changes which XML attribute maps to its flag. Tags
        /// such as RoleTag and NameTag above are not in that table.
        /// </summary>
        internal const string BackColorTag = "backColor";
        internal const string BackColor2Tag = "backColor2";
        internal const string BackColorDisabledTag = "backColorDisabled";
        internal const string BackColorDisabled2Tag = "backColorDisabled2";
        internal const string ForeColorTag = "foreColor";
        internal const string ForeColorDisabledTag = "foreColorDisabled";
        internal const string BorderColorTag = "borderColor";
        internal const string BorderColor2Tag = "borderColor2";
        internal const string BorderColor3DBaseTag = "borderColor3DBase";
        internal const string AlphaLevelTag = "alphaLevel";
        internal const string BackColorAlphaTag = "backColorAlpha";
        internal const string BorderAlphaTag = "borderAlpha";
        internal const string ForegroundAlphaTag = "foregroundAlpha";
        internal const string ImageAlphaTag = "imageAlpha";
        internal const string ImageBackgroundAlphaTag = "imageBackgroundAlpha";
        internal const string ThemedElementAlphaTag = "themedElementAlpha";
        internal const string BackGradientAlignmentTag = "backGradientAlignment";
        internal const string BackGradientStyleTag = "backGradientStyle";
        internal const string BackHatchStyleTag = "backHatchStyle";
        internal const string ImageBackgroundOriginTag = "imageBackgroundOrigin";
        internal const string ImageBackgroundStyleTag = "imageBackgroundStyle";
        internal const string ImageBackgroundStretchTag = "imageBackgroundStretchMargins";
        internal const string FontNameTag = "fontName";
        internal const string FontBoldTag = "fontBold";
        internal const string FontItalicTag = "fontItalic";
        internal const string FontStrikeoutTag = "fontStrikeout";
        internal const string FontUnderlineTag = "fontUnderline";
        internal const string FontSizeTag = "fontSize";
        internal const string ImageHAlignTag = "imageHAlign";
        internal const string ImageVAlignTag = "imageVAlign";
        internal const string TextHAlignTag = "textHAlign";
        internal const string TextVAlignTag = "textVAlign";
        internal const string TextTrimmingTag = "textTrimming";
        internal const string CursorTag = "cursor";
        internal const string ImageTag = "image";
        internal const string ImageBackgroundTag = "imageBackground";
        internal const string ImageBackgroundDisabledTag = "imageBackgroundDisabled";
        internal const string AnnotationTag = "annotation";
        internal const string AuthorTag = "author";
        internal const string DescriptionTag = "description";
        internal const string CopyrightTag = "copyright";
        internal const string PermittedUsageTag = "permittedUsage";
        internal const string VersionTag = "version";
        internal const string LastModifiedTag = "lastModified";
        internal const string ColorCategoryTag = "colorCategory";
        internal const string ColorCategoriesTag = "colorCategories";
        internal const string Office2007ColorSchemeTag = "office2007ColorScheme";
        internal const string Office2007CustomBlendColorTag = "office2007CustomBlendColor";
        internal const string Office2010ColorSchemeTag = "office2010ColorScheme";
        internal const string Office2010CustomBlendColorTag = "office2010CustomBlendColor";
        internal const string Office2013ColorSchemeTag = "office2013ColorScheme";
        internal const string Office2013CustomBlendColorTag = "office2013CustomBlendColor";
        internal const string Office2013ThemeTag = "office2013Theme";
        internal const string CheckBoxGlyphInfoTag = "checkBoxGlyphInfo";
        internal const string RadioButtonGlyphInfoTag = "radioButtonGlyphInfo";
        
        internal const string ClipboardFormat_Resource = "AppStyling Resource";

        public const string DesignerStyleLibraryName = "InfragisticsDesignerStyleLibrary";

        /// <summary>
        /// A fresh Guid string, created once per process, that serves as a marker for "no style
        /// library name given". SynchronizeComponentRoleSettingsOnChildren compares against it with
        /// ReferenceEquals, so only this exact string instance counts, never another string with
        /// the same text.
        /// </summary>
        private static readonly string UnspecifiedName = Guid.NewGuid().ToString();

        #endregion //Private Variables

        #region Constructor
        private StyleUtilities()
        { }
        #endregion //Constructor

        #region Static Constructor
        /// <summary>
        /// Builds the tag-to-flag lookup before any member of the class is used. Adding the same
        /// tag twice would make Dictionary.Add throw and fail type initialization.
        /// </summary>
        static StyleUtilities()
        {
            appearanceAttribTable = new Dictionary<string, AppearancePropFlags>(32);
            appearanceAttribTable.Add(BackColorTag, AppearancePropFlags.BackColor);
            appearanceAttribTable.Add(ForeColorTag, AppearancePropFlags.ForeColor);
            appearanceAttribTable.Add(BorderColorTag, AppearancePropFlags.BorderColor);
            appearanceAttribTable.Add(FontNameTag, AppearancePropFlags.FontName);
            appearanceAttribTable.Add(TextHAlignTag, AppearancePropFlags.TextHAlign);
            appearanceAttribTable.Add(TextVAlignTag, AppearancePropFlags.TextVAlign);
            appearanceAttribTable.Add(ImageHAlignTag, AppearancePropFlags.ImageHAlign);
            appearanceAttribTable.Add(ImageVAlignTag, AppearancePropFlags.ImageVAlign);
            appearanceAttribTable.Add(ImageTag, AppearancePropFlags.Image);
            appearanceAttribTable.Add(ImageBackgroundOriginTag, AppearancePropFlags.ImageBackgroundOrigin);
            appearanceAttribTable.Add(ImageBackgroundStyleTag, AppearancePropFlags.ImageBackgroundStyle);
            appearanceAttribTable.Add(ImageBackgroundTag, AppearancePropFlags.ImageBackground);
            appearanceAttribTable.Add(ImageBackgroundAlphaTag, AppearancePropFlags.ImageBackgroundAlpha);
            appearanceAttribTable.Add(ImageAlphaTag, AppearancePropFlags.ImageAlpha);
            appearanceAttribTable.Add(AlphaLevelTag, AppearancePropFlags.AlphaLevel);
            appearanceAttribTable.Add(BackColorAlphaTag, AppearancePropFlags.BackColorAlpha);
            appearanceAttribTable.Add(ForegroundAlphaTag, AppearancePropFlags.ForegroundAlpha);
            appearanceAttribTable.Add(BorderAlphaTag, AppearancePropFlags.BorderAlpha);
            appearanceAttribTable.Add(ForeColorDisabledTag, AppearancePropFlags.ForeColorDisabled);
            appearanceAttribTable.Add(BackColorDisabledTag, AppearancePropFlags.BackColorDisabled);
            appearanceAttribTable.Add(FontBoldTag, AppearancePropFlags.FontBold);
            appearanceAttribTable.Add(FontItalicTag, AppearancePropFlags.FontItalic);
            appearanceAttribTable.Add(FontUnderlineTag, AppearancePropFlags.FontUnderline);
            appearanceAttribTable.Add(FontStrikeoutTag, AppearancePropFlags.FontStrikeout);
            appearanceAttribTable.Add(FontSizeTag, AppearancePropFlags.FontSize);
            appearanceAttribTable.Add(BackColor2Tag, AppearancePropFlags.BackColor2);
            appearanceAttribTable.Add(BackColorDisabled2Tag, AppearancePropFlags.BackColorDisabled2);
            appearanceAttribTable.Add(BackGradientStyleTag, AppearancePropFlags.BackGradientStyle);
            appearanceAttribTable.Add(TextTrimmingTag, AppearancePropFlags.TextTrimming);
            appearanceAttribTable.Add(BorderColor3DBaseTag, AppearancePropFlags.BorderColor3DBase);
            appearanceAttribTable.Add(ThemedElementAlphaTag, AppearancePropFlags.ThemedElementAlpha);
            appearanceAttribTable.Add(BackHatchStyleTag, AppearancePropFlags.BackHatchStyle);
            appearanceAttribTable.Add(BackGradientAlignmentTag, AppearancePropFlags.BackGradientAlignment);
            appearanceAttribTable.Add(ImageBackgroundStretchTag, AppearancePropFlags.ImageBackgroundStretchMargins);
            appearanceAttribTable.Add(CursorTag, AppearancePropFlags.Cursor);
            appearanceAttribTable.Add(ImageBackgroundDisabledTag, AppearancePropFlags.ImageBackgroundDisabled);
            appearanceAttribTable.Add(BorderColor2Tag, AppearancePropFlags.BorderColor2);

            // verify that all the appearance props have been accounted for
            Array appearanceVals = Enum.GetValues(typeof(AppearancePropFlags));
            // In debug builds this checks that the number of AppearancePropFlags members and the
            // number of mapped tags differ by exactly the amount written here. Adding a new
            // appearance flag without mapping its tag trips this assertion.
            Debug.Assert(appearanceVals.Length - 5 == appearanceAttribTable.Count);
        }
        #endregion //Static Constructor

        #region Properties

        #region DefaultValues
        /// <summary>
        /// Builds the table lazily with double-checked locking. The unlocked null test avoids
        /// taking the lock once the table exists. The second test inside the lock stops two threads
        /// that both saw null from each building and assigning a table.
        /// </summary>
        private static Dictionary<Enum, object> DefaultValues
        {
            get
            {
                if (null == defaultValues)
                {
                    lock (DefaultValueLock)
                    {
                        if (null == defaultValues)
                            defaultValues = CreateDefaultValues();
                    }
                }

                return defaultValues;
            }
        }
        #endregion //DefaultValues

        #region CultureInfo
        /// <summary>
        /// The invariant culture is used for every ConvertFromString, ConvertToString and number
        /// parse in this class. As a result, "1.5" parses and formats the same way whatever the
        /// thread's culture is.
        /// </summary>
        internal static System.Globalization.CultureInfo CultureInfo
        {
            get { return System.Globalization.CultureInfo.InvariantCulture; }
        }
        #endregion //CultureInfo

        #region StringComparer
        /// <summary>
        /// Uses the current culture, unlike CultureInfo above and unlike the ordinal comparison in
        /// AreEqual. RemoveDuplicates uses it to sort and de-duplicate role names.
        /// </summary>
        internal static IComparer<string> StringComparer
        {
            get { return System.StringComparer.CurrentCulture; }
        }
        #endregion //StringComparer

        #endregion //Properties

        #region Methods

        #region Private/Internal Methods

        #region AddSharedObjectHelper
        
        /// <summary>
        /// Adds the shared object to the component role and then recurses into each related shared
        /// object named in its definition. Names that are null or not in sharedObjectInfoTable are
        /// skipped. Each object is added before its related objects are visited, so the Contains
        /// check also stops a cycle of related objects, for example A naming B and B naming A, from
        /// recursing forever.
        /// </summary>
        private static void AddSharedObjectHelper(ComponentRoleInfo componentRole, SharedObjectInfo sharedObjectToAdd, StyleHashtable<string, SharedObjectInfo> sharedObjectInfoTable)
        {
            if (!componentRole.SharedObjects.Contains(sharedObjectToAdd))
            {
                // Since this is a related shared object on the component, lets add it. 
                componentRole.SharedObjects.Add(sharedObjectToAdd);

                // Let's iterate the shared objects this one references to see if any of them
                // can be added too. 
                if (null != sharedObjectToAdd.Info.RelatedSharedObjects)
                {
                    for (int i = 0; i < sharedObjectToAdd.Info.RelatedSharedObjects.Length; i++)
                    {
                        string sharedObjectName = sharedObjectToAdd.Info.RelatedSharedObjects[i];

                        SharedObjectInfo info;
                        if (null != sharedObjectName &&
                            sharedObjectInfoTable.TryGetValue(sharedObjectName, out info))
                        {
                            StyleUtilities.AddSharedObjectHelper(componentRole, info, sharedObjectInfoTable);
                        }
                    }
                }
            }
        }
        
        #endregion // AddSharedObjectHelper

        #region AddSharedObjectRoles
        
        /// <summary>
        /// Appends the definition's RelatedRoles to roles, then walks ObjectType's base classes and
        /// does the same for every base type that has a registered shared object.
        /// addedSharedObjects records each visited info first, so a shared object reached by more
        /// than one path contributes its roles only once. A role name can still appear twice when
        /// two shared objects list it, so the caller de-duplicates afterwards.
        /// </summary>
        private static void AddSharedObjectRoles(SharedObjectInfo sharedInfo, 
            List<string> roles, StyleHashtable<SharedObjectInfo, SharedObjectInfo> addedSharedObjects, 
            StyleHashtable<string, SharedObjectInfo> sharedObjectInfoTable, 
            StyleHashtable<Type, SharedObjectInfo> sharedObjectInfoTypeTable)
        {
            if (addedSharedObjects.ContainsKey(sharedInfo))
                return;

            // keep track so we don't hit this shared object again
            addedSharedObjects.Add(sharedInfo, sharedInfo);

            // Each base type found in sharedObjectInfoTypeTable is handled by a recursive call
            // that walks that type's own bases again. The guard above makes those repeated visits
            // return immediately.
            SharedObjectDefinition info = sharedInfo.Info;
            
            // Add this shared objects related roles to the role list.
            if (null != info.RelatedRoles)
                roles.AddRange(info.RelatedRoles);

            // Iterate the base types for any shared objects with roles and add those 
            // for this shared object too
            for (Type sharedObjectType = info.ObjectType.BaseType; sharedObjectType != null; sharedObjectType = sharedObjectType.BaseType)
            {
                SharedObjectInfo baseSharedObjectInfo;
                if (sharedObjectInfoTypeTable.TryGetValue(sharedObjectType, out baseSharedObjectInfo))
                    StyleUtilities.AddSharedObjectRoles(baseSharedObjectInfo, roles, addedSharedObjects, sharedObjectInfoTable, sharedObjectInfoTypeTable);
            }
            
        }
        
        #endregion  // AddSharedObjectRoles

        #region CreateAssemblyInfo

        /// <summary>
        /// Returns null when the type cannot be instantiated, for example when it has no public
        /// parameterless constructor or its constructor throws. It also returns null when the
        /// created object is not an AssemblyStyleInfo. Every exception is swallowed, so one bad
        /// registration never stops discovery.
        /// </summary>
        private static AssemblyStyleInfo CreateAssemblyInfo(Type assemblyInfoType)
        {
            try
            {
                return Activator.CreateInstance(assemblyInfoType) as AssemblyStyleInfo;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion //CreateAssemblyInfo

        #region CreateDefaultValues
        /// <summary>
        /// Keys are boxed Enum values, so AppearancePropFlags and StyleProperty members can share
        /// one table. Boxed enums compare by type and value, so AppearancePropFlags.BackColor and a
        /// StyleProperty member with the same number stay distinct keys. GetDefaultValue throws
        /// KeyNotFoundException for any member not assigned here.
        /// </summary>
        private static Dictionary<Enum, object> CreateDefaultValues()
        {
            Dictionary<Enum, object> defaults = new Dictionary<Enum, object>(32);
            
            // color props
            defaults[AppearancePropFlags.BackColor] = 
                defaults[AppearancePropFlags.BackColor2] = 
                defaults[AppearancePropFlags.BackColorDisabled] = 
                defaults[AppearancePropFlags.BackColorDisabled2] = 
                defaults[AppearancePropFlags.ForeColor] = 
                defaults[AppearancePropFlags.ForeColorDisabled] = 
                defaults[AppearancePropFlags.BorderColor] =
                defaults[AppearancePropFlags.BorderColor2] = 
                defaults[AppearancePropFlags.BorderColor3DBase] = Color.Empty;
            
            // Stored as a short, not an int. Any object.Equals comparison against this default
            // therefore only matches a boxed short 0.
            defaults[AppearancePropFlags.AlphaLevel] = (short)0;

            // alpha appearance props
            defaults[AppearancePropFlags.BackColorAlpha] =
                defaults[AppearancePropFlags.BorderAlpha] =
                defaults[AppearancePropFlags.ForegroundAlpha] =
                defaults[AppearancePropFlags.ImageAlpha] =
                defaults[AppearancePropFlags.ImageBackgroundAlpha] = 
                defaults[AppearancePropFlags.ThemedElementAlpha] = Alpha.Default;

            // gradient header
            defaults[AppearancePropFlags.BackGradientAlignment] = GradientAlignment.Default;
            defaults[AppearancePropFlags.BackGradientStyle] = GradientStyle.Default;
            defaults[AppearancePropFlags.BackHatchStyle] = BackHatchStyle.Default;

            // image backgrounds
            defaults[AppearancePropFlags.ImageBackgroundOrigin] = ImageBackgroundOrigin.Relative;
            defaults[AppearancePropFlags.ImageBackgroundStyle] = ImageBackgroundStyle.Default;

            // text appearance props
            defaults[AppearancePropFlags.FontName] = string.Empty;
            // The font flags default to DefaultableBoolean.Default, not false, so "not specified"
            // stays distinguishable from an explicit false.
            defaults[AppearancePropFlags.FontBold] = 
                defaults[AppearancePropFlags.FontItalic] = 
                defaults[AppearancePropFlags.FontStrikeout] = 
                defaults[AppearancePropFlags.FontUnderline] = DefaultableBoolean.Default;
            // A float zero means no font size is set; FontSize comparisons against this default
            // must box a float.
            defaults[AppearancePropFlags.FontSize] = 0f;

            defaults[AppearancePropFlags.ImageHAlign] =
                defaults[AppearancePropFlags.TextHAlign] = HAlign.Default;
            defaults[AppearancePropFlags.ImageVAlign] =
                defaults[AppearancePropFlags.TextVAlign] = VAlign.Default;
            defaults[AppearancePropFlags.TextTrimming] = TextTrimming.Default;

            // element stuff
            defaults[StyleProperty.BorderStyle] = UIElementBorderStyle.Default;
            defaults[StyleProperty.ButtonStyle] = UIElementButtonStyle.Default;
            
            // Image, cursor and background image properties default to null, so
            // CalculateResolvedValue treats a null style or control value for them as unset.
            defaults[AppearancePropFlags.Image] =
                defaults[AppearancePropFlags.Cursor] =
                defaults[AppearancePropFlags.ImageBackgroundDisabled] =
                defaults[AppearancePropFlags.ImageBackground] = null;

            // ParseStretchMargins compares parsed margins with this value and returns null when
            // they match, which stores the property as unset.
            defaults[AppearancePropFlags.ImageBackgroundStretchMargins] = ImageBackgroundStretchMargins.Empty;

            return defaults;
        }
        #endregion //CreateDefaultValues

        #region CreateRoleNode

        /// <summary>
        /// Creates the node for a role, first recursing to create its base role's node when the
        /// base is registered but has no node yet. A role whose base is empty, unregistered or
        /// absent becomes a root node in rootNodes; otherwise it becomes a child of the base node.
        /// If a node already exists under the role name, nothing is created and null is returned.
        /// Example: with A based on B, visiting A first creates B as a root and A under it, and a
        /// later visit of B returns null.
        /// </summary>
        private static RoleNode CreateRoleNode(StyleHashtable<string, RoleNode> roleNodeTable,
            StyleHashtable<string, UIRoleDefinition> roleDefTable, UIRoleDefinition role, RoleNodeCollection rootNodes)
        {
            if (!roleNodeTable.ContainsKey(role.Name))
            {
                RoleNode baseRoleNode = null;
                UIRoleDefinition baseRole;
                // The last test is negated: when the base node already exists, TryGetValue fills
                // baseRoleNode and the recursion is skipped. When the base role is not in
                // roleDefTable, the lookup stops early and baseRoleNode stays null.
                if (null != role.BaseRole &&
                    role.BaseRole.Length > 0 &&
                    roleDefTable.TryGetValue(role.BaseRole, out baseRole) &&
                    !roleNodeTable.TryGetValue(role.BaseRole, out baseRoleNode))
                {
                    baseRoleNode = StyleUtilities.CreateRoleNode(roleNodeTable, roleDefTable, baseRole, rootNodes);
                }

                RoleNode node = new RoleNode(role.Name, role.Description, baseRoleNode, role.States, role.SupportedProperties);

                if (null == baseRoleNode)
                {
                    rootNodes.Add(node);
                }
                else
                {
                    baseRoleNode.Nodes.Add(node);
                }

                // The node is registered only after its base node exists and it has been attached,
                // so any later role naming this one as its base finds it through TryGetValue.
                roleNodeTable.Add(role.Name, node);

                return node;
            }

            return null;
        }
        #endregion //CreateRoleNode

        #region CacheBorderStylePropertyValue
        /// <summary>
        /// Uses the role's BorderStyle, or Default when the role is null, as the style value.
        /// UIElementBorderStyle.Default serves as the "unset" marker for the control value in the
        /// component's cache.
        /// </summary>
        internal static object CacheBorderStylePropertyValue(UltraControlBase ultraControlBase, ColorPickerCachedProperty prop, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
        {
            UIElementBorderStyle roleBorderStyle = StyleUtilities.GetRoleBorderStyle(ultraControlBase, role);
            return StyleUtilities.CachePropertyValue(ultraControlBase, prop, roleBorderStyle, controlVal, UIElementBorderStyle.Default, resolveVal);
        }
        #endregion //CacheBorderStylePropertyValue

        #region GetRoleBorderStyle

        internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraControlBase, UIRole role)
        {
            return StyleUtilities.GetRoleBorderStyle(StyleUtilities.GetComponentRole(ultraControlBase), role);
        }

        /// <summary>
        /// The componentRole argument is not consulted; only the role decides the result.
        /// </summary>
        internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, UIRole role)
        {
            if (null == role)
                return UIElementBorderStyle.Default;

            return role.BorderStyle;
        }
        #endregion //GetRoleBorderStyle

        #region CachePropertyValue
        internal static object CachePropertyValue(UltraControlBase ultraControlBase, ColorPickerCachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
        {
            return CachePropertyValue(ultraControlBase, (int)prop, styleValue, controlVal, defVal, resolveVal);
        }

        /// <summary>
        /// Delegates to the control's ComponentRole, which caches the resolved value under the
        /// integer key prop. Without a ComponentRole, nothing is cached, the style value is
        /// ignored, and ResolveValueHelper decides between the control value and resolveVal.
        /// </summary>
        internal static object CachePropertyValue(UltraControlBase ultraControlBase, int prop, object styleValue, object controlVal, object defVal, object resolveVal)
        {
            ComponentRole component = StyleUtilities.GetComponentRole(ultraControlBase);
            object result;

            if (null != component)
            {
                result = component.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, prop);
            }
            else
            {
                result = ResolveValueHelper(controlVal, defVal, resolveVal);
            }

            return result;
        }
        /// <summary>
        /// Returns resolveVal when val equals defVal by object.Equals and defVal and resolveVal are
        /// not the same reference; otherwise it returns val. Example: val BorderStyle.Default,
        /// defVal BorderStyle.Default and resolveVal Solid, each boxed separately, gives Solid.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            if (defVal != resolveVal && object.Equals(val, defVal))
                return resolveVal;

            return val;
        }
        #endregion //CachePropertyValue

        #region CalculateResolvedValue
        /// <summary>
        /// Uses the element's ComponentRole, which may be null, and so follows the no-role rule of
        /// the overload below.
        /// </summary>
        internal static object CalculateResolvedValue(UIElement element, object styleValue, object controlValue, object defaultValue, object defaultResolvedValue)
        {
            ComponentRole role = element.GetComponentRole();

            return CalculateResolvedValue(role, styleValue, controlValue, defaultValue, defaultResolvedValue);
        }
        #endregion //CalculateResolvedValue

        #region CalculateResolvedValue ButtonStyle

        /// <summary>
        /// Without a ComponentRole the order falls back to ControlOnly, so the style value is
        /// ignored and only the control value or defaultResolvedValue can result.
        /// </summary>
        internal static UIElementButtonStyle CalculateResolvedValue(ComponentRole componentRole, UIElementButtonStyle styleValue, UIElementButtonStyle controlValue, UIElementButtonStyle defaultResolvedValue)
        {
            ResolutionOrder resOrder = componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.ControlOnly;

            return StyleUtilities.CalculateResolvedValue(resOrder, styleValue, controlValue, defaultResolvedValue);
        }

        /// <summary>
        /// Picks a candidate by order, then replaces a Default candidate with defaultResolvedValue.
        /// Example: under ResolutionOrder.Default, a Default style value and a Flat control value
        /// give Flat, and if both are Default the result is defaultResolvedValue. Under None the
        /// candidate is always Default, so the result is always defaultResolvedValue.
        /// </summary>
        internal static UIElementButtonStyle CalculateResolvedValue(ResolutionOrder order, UIElementButtonStyle styleValue, UIElementButtonStyle controlValue, UIElementButtonStyle defaultResolvedValue)
        {
            UIElementButtonStyle rValue;

            switch (order)
            {
                case ResolutionOrder.ApplicationOnly:
                    rValue = styleValue;
                    break;
                case ResolutionOrder.ControlOnly:
                    rValue = controlValue;
                    break;
                // The default label shares this case, so any ResolutionOrder value not listed here
                // resolves like ResolutionOrder.Default, with style first and then control.
                default:
                case ResolutionOrder.Default:
                    rValue = styleValue != UIElementButtonStyle.Default ? styleValue : controlValue;
                    break;
                case ResolutionOrder.ControlThenApplication:
                    rValue = controlValue != UIElementButtonStyle.Default ? controlValue : styleValue;
                    break;
                case ResolutionOrder.None:
                    rValue = UIElementButtonStyle.Default;
                    break;
            }

            // UIElementButtonStyle.Default always counts as unset, so the caller's fallback
            // replaces it whatever branch chose it.
            if (rValue == UIElementButtonStyle.Default)
                rValue = defaultResolvedValue;

            return rValue;
        }
        #endregion //CalculateResolvedValue ButtonStyle

        #region CalculateResolvedValue (EmbeddableEditorOwnerBase)

        /// <summary>
        /// With a ComponentRole, this delegates to the ResolutionOrder overload. Without one, the
        /// style value is ignored: a null control value, or one equal to defaultValue, gives
        /// defaultResolvedValue, and anything else gives the control value.
        /// </summary>
        internal static object CalculateResolvedValue(ComponentRole componentRole, object styleValue, object controlValue, object defaultValue, object defaultResolvedValue)
        {
            if (null != componentRole)
            {
                return CalculateResolvedValue(componentRole.ResolutionOrder, styleValue, controlValue, defaultValue, defaultResolvedValue);
            }
            else if (null == controlValue || object.Equals(controlValue, defaultValue))
            {
                return defaultResolvedValue;
            }
            else
            {
                return controlValue;
            }
        }

        /// <summary>
        /// Reads the style value from the style manager's shared-object property named by
        /// sharedObjectName and propertyName, then resolves it against editorValue by the
        /// component's order. A null owner or a null ComponentRole gives defaultResolvedValue, even
        /// when editorValue is set.
        /// </summary>
        internal static object CalculateResolvedValue(EmbeddableEditorOwnerBase owner, object ownerContext, string sharedObjectName, string propertyName, object editorValue, object defaultValue, object defaultResolvedValue)
        {
            if (null != owner)
            {
                ComponentRole componentRole = owner.GetComponentRole(ownerContext);
                if (null != componentRole)
                {
                    object commonValue = componentRole.StyleManager.GetSharedObjectPropertyValue( componentRole, sharedObjectName, propertyName);
                    
                    object result = CalculateResolvedValue(componentRole.ResolutionOrder, commonValue, editorValue, defaultValue, defaultResolvedValue);
                    return result;
                }
            }

            return defaultResolvedValue;
        }
        #endregion CalculateResolvedValue (EmbeddableEditorOwnerBase)

        #region CalculateResolvedValue (ResolutionOrder)
        /// <summary>
        /// Different style source to get the final resolved value for the element appearance.
        /// </summary>
        /// <param name="order">Specifies where the value is retrieved from.</param>
        /// <param name="styleValue">The value contained in a loaded <see cref="AppStyling.StyleSheet"/> for a given element view style and <see cref="ComponentRole"/></param>
        /// <param name="controlValue">The value contained in a control's appearance.</param>
        /// <param name="defaultValue">The default value for this appearance property.</param>
        /// <param name="defaultResolvedValue">The default value for the appearance property after resolution. This value will be returned if all values are the defaults.</param>
        public static object CalculateResolvedValue(ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object defaultResolvedValue)
        {
            object resolvedValue;
            // A null value or a value equal to defaultValue counts as unset in both combined
            // orders. Example under Default: style Red, control Blue and default Color.Empty give
            // Red; style Empty, control Blue gives Blue; both Empty gives defaultResolvedValue.
            switch (order)
            {
                case ResolutionOrder.ApplicationOnly:
                    resolvedValue = styleValue;
                    break;
                case ResolutionOrder.ControlOnly:
                    resolvedValue = controlValue;
                    break;
                // The default label shares this case, so unknown ResolutionOrder values behave
                // like ResolutionOrder.Default.
                default:
                case ResolutionOrder.Default:
                    resolvedValue = (null != styleValue  && !object.Equals(styleValue, defaultValue)) ? styleValue : controlValue;
                    break;
                case ResolutionOrder.ControlThenApplication:
                    resolvedValue = (null != controlValue && !object.Equals(controlValue, defaultValue)) ? controlValue : styleValue;
                    break;
                case ResolutionOrder.None:
                    resolvedValue = null;
                    break;
            }

            // The final filter also catches the single-source orders. Under ApplicationOnly a null
            // style value, or one equal to the default, becomes defaultResolvedValue, and None
            // always ends here.
            if ((null != resolvedValue) && !object.Equals(defaultValue, resolvedValue))
                return resolvedValue;
            else
                return defaultResolvedValue;
        }
        #endregion //CalculateResolvedValue (ResolutionOrder)

        #region AreEqual
        /// <summary>
        /// Uses the string equality operator: ordinal, case-sensitive, and two nulls count as
        /// equal.
        /// </summary>
        internal static bool AreEqual(string x, string y)
        {
            return x == y;
        }
        #endregion //AreEqual

        #region ConvertFromString
        /// <summary>
        /// No type descriptor context is passed, and the invariant culture is used. Malformed text
        /// makes the converter throw, and callers such as ParseColor and ParseSize let that
        /// propagate.
        /// </summary>
        internal static object ConvertFromString(TypeConverter converter, string value)
        {
            return converter.ConvertFromString(null, CultureInfo, value);
        }
        #endregion //ConvertFromString

        #region ConvertToString
        /// <summary>
        /// Formats with the invariant culture, so numeric parts of colors or margins round-trip
        /// through ConvertFromString.
        /// </summary>
        internal static string ConvertToString(TypeConverter converter, object value)
        {
            return converter.ConvertToString(null, CultureInfo, value);
        }
        #endregion //ConvertToString

        #region CreateAssemblyStyleInfos
        /// <summary>
        /// Creates one AssemblyStyleInfo per type and drops the types CreateAssemblyInfo cannot
        /// instantiate, so the result can be shorter than the input. A null input array gives an
        /// empty array, not null.
        /// </summary>
        internal static AssemblyStyleInfo[] CreateAssemblyStyleInfos(Type[] assemblyStyleInfoTypes)
        {
            List<AssemblyStyleInfo> infos = new List<AssemblyStyleInfo>();

            if (null != assemblyStyleInfoTypes)
            {
                foreach (Type assemblyInfoType in assemblyStyleInfoTypes)
                {
                    AssemblyStyleInfo info = StyleUtilities.CreateAssemblyInfo(assemblyInfoType);

                    if (null != info)
                    {
                        infos.Add(info);
                    }
                }
            }

            return infos.ToArray();
        }
        #endregion //CreateAssemblyStyleInfos

        #region CreateCustomPropertyTable
        /// <summary>
        /// The Create helpers each build an empty table and fill it through the matching Update
        /// method, so calling Update again with further assembly infos extends the same table.
        /// </summary>
        internal static StyleHashtable<string, AppStyleProperty[]> CreateCustomPropertyTable(AssemblyStyleInfo[] assemblyInfos)
        {
            StyleHashtable<string, AppStyleProperty[]> table = StyleUtilities.CreateHashtable<string, AppStyleProperty[]>();

            UpdateCustomPropertyTable(table, assemblyInfos);

            return table;
        }
        #endregion CreateCustomPropertyTable

        #region CreateHashtable
        /// <summary>
        /// The table gets DefaultKeyComparer through the parameterless StyleHashtable constructor.
        /// </summary>
        internal static StyleHashtable<TKey, TValue> CreateHashtable<TKey, TValue>()
        {
            return new StyleHashtable<TKey, TValue>();
        }
        #endregion //CreateHashtable

        #region CreateHashtable<TKey, TValue> (with capacity)
        internal static StyleHashtable<TKey, TValue> CreateHashtable<TKey, TValue>(int capacity)
        {
            return new StyleHashtable<TKey, TValue>(capacity);
        }
        #endregion // CreateHashtable<TKey, TValue>

        #region CreateRoleHierarchy
        /// <summary>
        /// The resulting table maps a role name to its base role name, built by
        /// UpdateRoleHierarchy. Roles without a base are absent from it.
        /// </summary>
        internal static StyleHashtable<string, string> CreateRoleHierarchy(AssemblyStyleInfo[] assemblyInfos)
        {
            StyleHashtable<string, string> hierarchy = CreateHashtable<string, string>();

            UpdateRoleHierarchy(hierarchy, assemblyInfos);

            return hierarchy;
        }
        #endregion //CreateRoleHierarchy


        #region CreateRegisteredStyleInfo
        /// <summary>
        /// Builds the full registration graph in stages, each of which relies on the tables filled
        /// by the stages before it. First it collects role, component and shared-object definitions
        /// from every loaded assembly. Then it builds the role tree and wraps each shared object
        /// and component in an info object. Next it links components to their shared objects, links
        /// shared objects back to their components, and attaches roles to shared objects. Finally
        /// it sorts the three top-level collections.
        /// </summary>
        internal static RegisteredStyleInfo CreateRegisteredStyleInfo()
        {
            RegisteredStyleInfo info = new RegisteredStyleInfo();
            
            StyleHashtable<string, UIRoleDefinition> roleDefTable = StyleUtilities.CreateHashtable<string, UIRoleDefinition>();
            StyleHashtable<string, ComponentRoleDefinition> compDefTable = StyleUtilities.CreateHashtable<string, ComponentRoleDefinition>();
            StyleHashtable<string, SharedObjectDefinition> sharedObjectDefTable = StyleUtilities.CreateHashtable<string, SharedObjectDefinition>();
            StyleHashtable<Type, SharedObjectDefinition> soTypeTable = StyleUtilities.CreateHashtable<Type, SharedObjectDefinition>();

            StyleHashtable<string, SharedObjectInfo> sharedObjectInfoTable = StyleUtilities.CreateHashtable<string, SharedObjectInfo>();
            StyleHashtable<Type,SharedObjectInfo> sharedObjectInfoTypeTable = StyleUtilities.CreateHashtable<Type,SharedObjectInfo>();
            StyleHashtable<string, ComponentRoleInfo> componentRoleInfoTable = StyleUtilities.CreateHashtable<string, ComponentRoleInfo>();

            // The scan covers only assemblies already loaded into the current AppDomain, so
            // definitions in an assembly loaded later are not in this result.
            Type[] assemblyTypes = GetLoadedAssemblyInfoTypes();

            AssemblyStyleInfo[] assemblyInfos = CreateAssemblyStyleInfos(assemblyTypes);

            // populate our role and component tables
            foreach (AssemblyStyleInfo assemblyInfo in assemblyInfos)
            {
                if (null != assemblyInfo)
                {
                    UIRoleDefinition[] roles = assemblyInfo.GetRoles();
                    if (null != roles)
                    {
                        foreach (UIRoleDefinition role in roles)
                        {
                            // roleDefTable.Add throws if two assemblies define a role with the
                            // same name; components and shared objects below use first-wins
                            // instead.
                            if (null != role)
                                roleDefTable.Add(role.Name, role);
                        }
                    }

                    ComponentRoleDefinition[] comps = assemblyInfo.GetComponents();
                    if (null != comps)
                    {
                        foreach (ComponentRoleDefinition comp in comps)
                        {
                            // The first component definition seen under a name wins; later
                            // duplicates from other assemblies are ignored.
                            if (compDefTable.ContainsKey(comp.Name))
                                continue;

                            compDefTable.Add(comp.Name, comp);
                        }
                    }

                    // A shared object is registered only when both its type and its name are new,
                    // keeping soTypeTable and sharedObjectDefTable one-to-one. The type is checked
                    // first, and a definition whose name or type is already taken is skipped as a
                    // whole.
                    SharedObjectDefinition[] sharedObjects = assemblyInfo.GetSharedObjects();
                    if (null != sharedObjects)
                    {
                        foreach (SharedObjectDefinition sharedObject in sharedObjects)
                        {
                            // because we are dealing with a potential name mismatch between serialized
                            // and non-serialized shared objects, we pass on any name duplicates
                            if (soTypeTable.ContainsKey(sharedObject.ObjectType) ||
                                sharedObjectDefTable.ContainsKey(sharedObject.Name))
                            {
                                continue;
                            }

                            soTypeTable.Add(sharedObject.ObjectType, sharedObject);
                            sharedObjectDefTable.Add(sharedObject.Name, sharedObject);
                        }
                    }
                }
            }

            // now lets build up the role chains
            StyleHashtable<string, RoleNode> roleNodeTable = CreateHashtable<string, RoleNode>();
            // Every registered role gets a node; CreateRoleNode returns null without side effects
            // for roles already created as some other role's base.
            IDictionaryEnumerator e = roleDefTable.GetEnumerator();
            while (e.MoveNext())
            {
                UIRoleDefinition role = (UIRoleDefinition)e.Value;

                StyleUtilities.CreateRoleNode(roleNodeTable, roleDefTable, role, info.RootRoles);
            }

            // look over the registered shared objects to build up infos 
            foreach (SharedObjectDefinition sharedObj in sharedObjectDefTable.Values)
            {
                // Each shared object gets a single info instance, registered in both the name
                // table and the type table so later steps reach the same object either way.
                SharedObjectInfo sharedObjectInfo = new SharedObjectInfo(sharedObj);
                info.SharedObjects.Add(sharedObjectInfo);

                sharedObjectInfoTable.Add(sharedObj.Name, sharedObjectInfo);
                sharedObjectInfoTypeTable.Add(sharedObj.ObjectType, sharedObjectInfo);
            }

            // find out which shared objects have roles and related roles associated with them
            StyleHashtable<SharedObjectInfo, SharedObjectInfo> sharedObjectsWithRoles = StyleUtilities.CreateHashtable<SharedObjectInfo, SharedObjectInfo>();
            foreach (SharedObjectDefinition sharedObj in sharedObjectDefTable.Values)
            {
                // Only definitions whose ObjectType derives from EmbeddableEditorBase are
                // collected here; these are the editor shared objects later added to components
                // that accept all editors.
                if (sharedObj == null || typeof(EmbeddableEditorBase).IsAssignableFrom(sharedObj.ObjectType) == false)
                    continue;
                
                SharedObjectInfo sharedObjectInfo;
                // The lookup always succeeds because every definition in sharedObjectDefTable was
                // added to sharedObjectInfoTable just above.
                sharedObjectInfoTable.TryGetValue(sharedObj.Name, out sharedObjectInfo);
                
                if (sharedObjectsWithRoles.ContainsKey(sharedObjectInfo) == false)
                    sharedObjectsWithRoles[sharedObjectInfo] = sharedObjectInfo;                
            }

            // populate component infos
            foreach (ComponentRoleDefinition component in compDefTable.Values)
            {
                // Components are processed in dictionary order, but each component only reads
                // tables that are complete by now, so the order does not change the result.
                ComponentRoleInfo componentInfo = new ComponentRoleInfo(component);
                info.ComponentRoles.Add(componentInfo);

                componentRoleInfoTable.Add(componentInfo.Name, componentInfo);

                // populate the component's related roles
                if (null != component.RelatedRoles)
                {
                    // Related role names are de-duplicated with the culture-sensitive comparer.
                    // Names with no role node are dropped silently.
                    List<string> toRoles = new List<string>(component.RelatedRoles);
                    // remove duplicates
                    StyleUtilities.RemoveDuplicates<string>(toRoles, StyleUtilities.StringComparer);

                    foreach (string roleName in toRoles)
                    {
                        RoleNode roleNode;
                        if (roleNodeTable.TryGetValue(roleName, out roleNode))
                            componentInfo.RelatedRoles.Add(roleNode);
                    }
                }

                bool usesToolTips = component.UsesToolTips;
                // ComponentRoleDefinition.AllEditors is a marker value: it adds every editor
                // shared object and turns on tooltips. Any other editor type adds the nearest
                // registered editor shared object for that type.
                if (null != component.EditorType)
                {
                    // If a component supports all editors then lets add them all.
                    //
                    if (component.EditorType == ComponentRoleDefinition.AllEditors)
                    {
                        // Iterate all the shared objects that derive from EmbeddableEditorBase and add them to the list.
                        //
                        foreach (SharedObjectInfo sharedObj in sharedObjectsWithRoles.Values)
                        {
                            StyleUtilities.AddSharedObjectHelper(componentInfo, sharedObj, sharedObjectInfoTable);
                        }
                        
                        usesToolTips = true;
                    }
                    else
                    {
                        // When we are moving through the hierarchy, lets track the tooltip usage
                        Type curType = component.EditorType;
                        // Tooltips are needed when the editor type derives from EditorWithText,
                        // even if no editor shared object is found in the walk below.
                        if (curType != null && typeof(EditorWithText).IsAssignableFrom(curType))
                            usesToolTips = true;


                        // Let's iterate from our editor type's class up through other types till we
                        // hit a base class that we have an editor shared object for...
                        do
                        {
                            SharedObjectInfo editorInfo;
                            // Starts at EditorType itself and climbs base classes. The first type
                            // with a registered shared object is added, together with its related
                            // objects, and the walk stops. The loop also stops before
                            // EmbeddableEditorBase, so that type's own shared object, if any, is
                            // never added this way.
                            if (sharedObjectInfoTypeTable.TryGetValue(curType, out editorInfo))
                            {
                                StyleUtilities.AddSharedObjectHelper(componentInfo, editorInfo, sharedObjectInfoTable);
                                break;
                            }

                            curType = curType.BaseType;
                        }
                        while (curType != typeof(EmbeddableEditorBase));
                    }
                }

                // Add a scroll bars shared object
                if (component.UsesScrollbars)
                {
                    // The dictionary indexer throws KeyNotFoundException unless a shared object
                    // named ScrollBar has been registered; the ToolTip lookup below has the same
                    // requirement.
                    StyleUtilities.AddSharedObjectHelper(componentInfo, sharedObjectInfoTable["ScrollBar"], sharedObjectInfoTable);
                }

                if (usesToolTips)
                {
                    StyleUtilities.AddSharedObjectHelper(componentInfo, sharedObjectInfoTable["ToolTip"], sharedObjectInfoTable);
                }

                if (null != component.SharedObjects)
                {
                    // Explicitly listed shared objects are added last. Names that are null or
                    // unregistered are skipped, and objects already added through the editor,
                    // scrollbar or tooltip steps are not added twice because AddSharedObjectHelper
                    // checks Contains.
                    for (int i = 0; i < component.SharedObjects.Length; i++)
                    {
                        string sharedObjectName = component.SharedObjects[i];

                        SharedObjectInfo info1;
                        if (null != sharedObjectName && 
                            sharedObjectInfoTable.TryGetValue(sharedObjectName, out info1))
                        {
                            StyleUtilities.AddSharedObjectHelper(componentInfo, info1, sharedObjectInfoTable);
                        }
                    }
                }
            }
                            
            // now lets find all the components that are associated with shared objects
            for (int i=0, count = info.SharedObjects.Count; i < count; i++)
            {
                // Builds the reverse link from each shared object to the components its definition
                // names. Unknown names are ignored, and Contains keeps each component from being
                // listed twice.
                SharedObjectInfo sharedObj = info.SharedObjects[i];

                if (null != sharedObj.Info.RelatedComponentRoles)
                {
                    for (int j=0; j < sharedObj.Info.RelatedComponentRoles.Length; j++)
                    {
                        string componentName = sharedObj.Info.RelatedComponentRoles[j];

                        ComponentRoleInfo component;
                        if (null != componentName &&
                            componentRoleInfoTable.TryGetValue(componentName, out component) &&
                            null != component &&
                            !sharedObj.RelatedComponents.Contains(component))
                        {
                            sharedObj.RelatedComponents.Add(component);
                        }                        
                    }
                }
            }
            
                
            // now that we have the components for each shared object
            // lets determine what roles are available for that shared object
            for (int i = 0, count = info.SharedObjects.Count; i < count; i++)
            {
                // Each shared object gets its own visited table, so the base-type walk in
                // AddSharedObjectRoles starts fresh for every object.
                SharedObjectInfo sharedObj = info.SharedObjects[i];

                // get all the relevant roles for this shared object
                SharedObjectDefinition sharedObjDef = sharedObj.Info;

                List<String> roles = new List<string>();
                StyleHashtable<SharedObjectInfo, SharedObjectInfo> roleOwners = StyleUtilities.CreateHashtable<SharedObjectInfo, SharedObjectInfo>();

                // The collected names may repeat, for example when a shared object and its base
                // object both list a role, so they are de-duplicated before being turned into
                // nodes.
                StyleUtilities.AddSharedObjectRoles(sharedObj, roles, roleOwners, sharedObjectInfoTable, sharedObjectInfoTypeTable);

                // remove duplicates
                StyleUtilities.RemoveDuplicates<string>(roles, StyleUtilities.StringComparer);
                
                // transfer them over
                foreach (string roleName in roles)
                {
                    RoleNode roleNode;

                    if (null != roleName &&
                        roleNodeTable.TryGetValue(roleName, out roleNode))
                    {
                        sharedObj.RelatedRoles.Add(roleNode);
                    }
                }
            }
            
            // sort all the info.* collections alphabetically
            info.RootRoles.Sort();
            // Sorting happens only after every link is made, so index positions used during
            // building are not disturbed; the ordering comes from the element types' own
            // comparison.
            info.ComponentRoles.Sort();
            info.SharedObjects.Sort();
            
            return info;
        }
        #endregion //CreateRegisteredStyleInfo

        #region CreateSharedCustomPropertyTable
        /// <summary>
        /// Keys are mixed: each shared object appears under its name and under its Type. After
        /// UpdateSharedCustomPropertyTable runs, name keys hold AppStyleProperty arrays while Type
        /// keys still hold the definitions.
        /// </summary>
        internal static StyleHashtable<object, object> CreateSharedCustomPropertyTable(AssemblyStyleInfo[] assemblyInfos)
        {
            StyleHashtable<object, object> table = StyleUtilities.CreateHashtable<object, object>();

            UpdateSharedCustomPropertyTable(table, assemblyInfos);

            return table;
        }
        #endregion CreateSharedCustomPropertyTable

        #region CreateSupportedCompProps
        /// <summary>
        /// Component names map to their supported properties, with ButtonStyle added for some
        /// components by UpdateSupportedCompProps.
        /// </summary>
        internal static StyleHashtable<string, SupportedComponentProperties> CreateSupportedComponentProps(AssemblyStyleInfo[] assemblyInfos)
        {
            StyleHashtable<string, SupportedComponentProperties> table = StyleUtilities.CreateHashtable<string, SupportedComponentProperties>();

            UpdateSupportedCompProps(table, assemblyInfos);
                
            return table;
        }
        #endregion //CreateSupportedCompProps

        #region CreateSupportedRoleProps
        /// <summary>
        /// Role names map to their SupportedProperties; a role name repeated across assemblies
        /// makes Add throw in UpdateSupportedRoleProps.
        /// </summary>
        internal static StyleHashtable<string, SupportedRoleProperties> CreateSupportedRoleProps(AssemblyStyleInfo[] assemblyInfos)
        {
            StyleHashtable<string, SupportedRoleProperties> table = StyleUtilities.CreateHashtable<string, SupportedRoleProperties>();

            UpdateSupportedRoleProps(table, assemblyInfos);

            return table;
        }
        #endregion //CreateSupportedRoleProps

        #region CursorToXmlString
        /// <summary>
        /// Writes a cursor that is one of the static Cursors properties as that property's name,
        /// for example "Hand". Any other cursor is binary-serialized to base64. ParseCursor
        /// reverses both forms, trying the property name first.
        /// </summary>
        internal static string CursorToXmlString(Cursor cursor)
        {
            // first look for a static cursor object
            PropertyInfo[] props = typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static);

            foreach (PropertyInfo prop in props)
            {
                if (prop.PropertyType == typeof(Cursor))
                {
                    if ((Cursor)prop.GetValue(null, Type.EmptyTypes) == cursor)
                    {
                        return prop.Name;
                    }
                }
            }

            // then try serialization
            return ValueToSerializedByteArray(cursor);
        }
        #endregion //CursorToXmlString

        #region DirtyCachedPropertyVals
        /// <summary>
        /// Clears the component's cached resolved values so the next CachePropertyValue call
        /// resolves again; without a ComponentRole nothing is cached and nothing happens.
        /// </summary>
        internal static void DirtyCachedPropertyVals(UltraControlBase ultraControlBase)
        {
            ComponentRole component = StyleUtilities.GetComponentRole(ultraControlBase);

            if (null != component)
                component.ClearCachedPropertyValues();
        }
        #endregion // DirtyCachedPropertyVals

        #region DisposeHashtable

        /// <summary>
        /// Disposes every value that implements IDisposable and then empties the table. Keys are
        /// never disposed, and a null table is ignored.
        /// </summary>
        internal static void DisposeHashtable<TKey, TValue>(StyleHashtable<TKey, TValue> table)
        {
            if (null != table)
            {
                foreach (TValue value in table.Values)
                {
                    IDisposable disposable = value as IDisposable;
                    if (null != disposable)
                        disposable.Dispose();
                }

                table.Clear();
            }
        }
        #endregion // DisposeHashtable

        #region Equals (value types handling)
        /// <summary>
        /// Two Color values are compared with the Color equality operator. Any other pair,
        /// including a Color against a non-Color, goes through object.Equals. DefaultKeyComparer
        /// relies on this for StyleHashtable keys.
        /// </summary>
        internal static bool Equals(object x, object y)
        {
            if (x is Color && y is Color)
                return (Color)x == (Color)y;

            return object.Equals(x, y);
        }
        #endregion // Equals

        #region FindProperty
        /// <summary>
        /// Linear search that returns the first property whose PropertyName matches exactly by
        /// ordinal comparison. A null array or no match gives null.
        /// </summary>
        internal static AppStyleProperty FindProperty(string propertyName, AppStyleProperty[] properties)
        {
            AppStyleProperty result = null;

            if (null != properties)
            {
                for (int i = 0; i < properties.Length; i++)
                {
                    if (StyleUtilities.AreEqual(propertyName, properties[i].PropertyName))
                    {
                        result = properties[i];
                        break;
                    }
                }
            }

            return result;
        }
        #endregion //FindProperty

        #region GetAppearancePropFromAttribute
        /// <summary>
        /// An unknown or differently cased attribute name returns 0, which has no flag bits set, so
        /// a caller can test the result for zero.
        /// </summary>
        internal static AppearancePropFlags GetAppearancePropFromAttribute(string attributeName)
        {
            AppearancePropFlags result;

            if (appearanceAttribTable.TryGetValue(attributeName, out result))
                return result;

            return 0;
        }
        #endregion //GetAppearancePropFromAttribute

        #region GetAssemblyInfoTypes
        /// <summary>
        /// Adds to the list the AssemblyStyleInfoType of every AssemblyStyleInfoAttribute on the
        /// assembly. Dynamic assemblies built with AssemblyBuilder and reflection-only assemblies
        /// are skipped, since their attributes are not read here. Any exception while reading
        /// attributes is swallowed so the remaining assemblies are still scanned.
        /// </summary>
        internal static void GetAssemblyInfoTypes(List<Type> list, Assembly assembly)
        {
            try
            {
                // skip dynamic assemblies
                if (assembly.GetType() == typeof(AssemblyBuilder) ||
                    assembly.ReflectionOnly)
                {
                    return;
                }

                object[] styleInfoAttributes = assembly.GetCustomAttributes(typeof(AssemblyStyleInfoAttribute), false);
                
                if (null != styleInfoAttributes && styleInfoAttributes.Length > 0)
                {
                    foreach (AssemblyStyleInfoAttribute attr in styleInfoAttributes)
                    {
                        list.Add(attr.AssemblyStyleInfoType);
                    }                    
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion //GetAssemblyInfoTypes

        #region GetBitCount
        /// <summary>
        /// The enum overloads only widen the value; the int and long overloads do the counting.
        /// </summary>
        internal static int GetBitCount(StyleProperty bits)
        {
            return StyleUtilities.GetBitCount((int)bits);
        }

        internal static int GetBitCount(AppearancePropFlags bits)
        {
            return StyleUtilities.GetBitCount((long)bits);
        }

        internal static int GetBitCount(RoleState bits)
        {
            return StyleUtilities.GetBitCount((long)bits);
        }

        /// <summary>
        /// Counts set bits from the lowest one up and stops once the probe bit exceeds the value.
        /// Example: 11 (binary 1011) counts bits 1, 2 and 8 and stops at 16, giving 3. The n &lt;
        /// 32 bound matters when the top bit is set: shifting the probe past bit 31 would wrap it
        /// to 0, and 0 &lt;= uintbits would then keep the loop running.
        /// </summary>
        internal static int GetBitCount(int bits)
        {
            int count = 0;
            uint i = 0x1;
            uint uintbits = (uint)bits;

            for (int n = 0; n < 32 && i <= uintbits; i <<= 1, n++)
            {
                if (0 != (uintbits & i))
                    count++;                
            }

            return count;
        }

        /// <summary>
        /// Same counting as the int overload over 64 bits. The n &lt; 64 bound likewise keeps the
        /// probe from wrapping to 0 when the sign bit of the long is set.
        /// </summary>
        internal static int GetBitCount(long bits)
        {
            int count = 0;
            ulong i = 0x1;
            ulong ulongbits = (ulong)bits;

            for (int n = 0; n < 64 && i <= ulongbits; i <<= 1, n++)
            {
                if (0 != (ulongbits & i))
                    count++;
            }

            return count;
        }
        #endregion //GetBitCount

        #region GetCachedPropertyVal
        /// <summary>
        /// Returns false with val set to null when the control has no ComponentRole; otherwise the
        /// component's cache decides both outputs.
        /// </summary>
        internal static bool GetCachedPropertyVal(UltraControlBase ultraControlBase, ColorPickerCachedProperty prop, out object val)
        {
            return StyleUtilities.GetCachedPropertyVal(ultraControlBase, (int)prop, out val);
        }

        private static bool GetCachedPropertyVal(UltraControlBase ultraControlBase, int prop, out object val)
        {
            ComponentRole component = StyleUtilities.GetComponentRole(ultraControlBase);

            if (null != component)
            {
                return component.GetCachedProperty(prop, out val);
            }
            else
            {
                val = null;
                return false;
            }
        }
        #endregion //GetCachedPropertyVal

        #region GetComponentRole
        /// <summary>
        /// A null control gives a null ComponentRole, which the callers here treat as "no styling".
        /// </summary>
        internal static ComponentRole GetComponentRole(UltraControlBase ultraControlBase)
        {
            if (null != ultraControlBase)
                return ultraControlBase.ComponentRole;

            return null;
        }
        #endregion //GetComponentRole

        #region GetCursor
        /// <summary>
        /// Returns fallbackCursor unless the element's role sets Cursor for this state and the
        /// component's resolution order uses the style either before or after the control. In that
        /// case only the Cursor flag is resolved into a fresh AppearanceData, so the style's cursor
        /// replaces the fallback even when it resolves to null.
        /// </summary>
        internal static Cursor GetCursor(UIElement element, RoleState state, Cursor fallbackCursor)
        {
            UIRole uiRole = element.UIRole;

            Cursor resolvedCursor = fallbackCursor;

            if (null != uiRole &&
                uiRole.HasAppearancePropertyBeenSet(state, AppearancePropFlags.Cursor))
            {
                ComponentRole component = element.GetComponentRole();
                ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(component);

                if (order.UseStyleBefore || order.UseStyleAfter)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.Cursor;
                    uiRole.ResolveAppearance(ref appData, ref flags, state);
                    
                    resolvedCursor = appData.Cursor;
                }
            }

            return resolvedCursor;
        }
        #endregion //GetCursor

        #region GetDefaultValue

        /// <summary>
        /// The indexer throws KeyNotFoundException for a flag or property that CreateDefaultValues
        /// does not assign.
        /// </summary>
        internal static object GetDefaultValue(AppearancePropFlags property)
        {
            return DefaultValues[property];
        }

        internal static object GetDefaultValue(StyleProperty property)
        {
            return DefaultValues[property];
        }
        #endregion //GetDefaultValue

        #region GetEnumXmlTagName
        /// <summary>
        /// Lowercases only the first character with the invariant culture. For example, BackColor
        /// becomes "backColor", the same form as the tag constants above. A one-character name is
        /// fully lowercased, and an empty string is returned unchanged.
        /// </summary>
        internal static string GetEnumXmlTagName(Enum enumValue)
        {
            string result = enumValue.ToString();

            if (result.Length > 1)
                return new StringBuilder().Append(char.ToLower(result[0], CultureInfo).ToString()).Append(result.Substring(1)).ToString();
            else if (result.Length == 1)
                return result.ToLower(CultureInfo);
            else
                return result;
        }
        #endregion //GetEnumXmlTagName

        #region GetLoadedAssemblyInfoTypes
        /// <summary>
        /// Collects the registration types from every assembly loaded in the current AppDomain.
        /// Types repeat if several attributes name the same type.
        /// </summary>
        internal static Type[] GetLoadedAssemblyInfoTypes()
        {
            List<Type> list = new List<Type>();

            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            if (null != loadedAssemblies)
            {
                foreach (Assembly assembly in loadedAssemblies)
                {
                    GetAssemblyInfoTypes(list, assembly);
                }
            }

            return list.ToArray();
        }
        #endregion //GetLoadedAssemblyInfoTypes

        #region GetRole
        
        /// <summary>
        /// Gets the cached role associated with the specified role name. If the <paramref name="role"/> object's component
        /// does not match the owner component, a new role is returned from the owners component and stored in the <paramref name="role"/>
        /// variable.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="roleName">Name of the role.</param>
        /// <param name="role">The cached role.</param>
        /// <returns>A <see cref="UIRole"/> instance.</returns>
        internal static UIRole GetRole(EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, ref UIRole role)
        {
            // When the owner has no ComponentRole, the cached role is returned untouched, possibly
            // null. Compare GetCachedRoleHelper, which clears the cached role in that case.
            ComponentRole component = owner.GetComponentRole(ownerContext);

            if (null == component)
                return role;

            // The cached role is replaced when it is missing or was built from different style
            // information than the component currently uses; otherwise it is reused without a
            // lookup.
            if ( null == role || (null != component && !role.UsesSameStyleInfo(component)))
            {
                role = component.GetRole(roleName);                            
            }
            
            return role;
        }

        internal static UIRole GetRole(EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, out ResolutionOrderInfo order)
        {
            return GetRole(owner.GetComponentRole(ownerContext), roleName, out order);
        }

        internal static UIRole GetRole(UIElement elem, string roleName, out ResolutionOrderInfo order)
        {
            return GetRole(elem.GetComponentRole(), roleName, out order);
        }

        /// <summary>
        /// The order info is produced even for a null component, so callers always receive a value
        /// for order while the returned role is null.
        /// </summary>
        internal static UIRole GetRole(ComponentRole component, string roleName, out ResolutionOrderInfo order)
        {
            order = ComponentRole.GetResolutionOrderInfo(component);

            if (null == component)
                return null;

            return component.GetRole(roleName);
        }

        /// <summary>
        /// A null owner or an owner without an UltraControl gives a null component, handled by the
        /// overload above.
        /// </summary>
        internal static UIRole GetRole(IValueListOwner owner, string roleName, out ResolutionOrderInfo order)
        {
            IUltraControl ultraControl = owner != null ? owner.UltraControl : null;
            ComponentRole component = ultraControl != null ? ultraControl.ComponentRole : null;

            return GetRole(component, roleName, out order);
        }

        internal static UIRole GetRole(EmbeddableEditorOwnerBase owner, object ownerContext, string roleName)
        {
            ComponentRole component = owner.GetComponentRole(ownerContext);

            if (null == component)
                return null;

            return component.GetRole(roleName);
        }

        /// <summary>
        /// The order is computed before the null check, so it is filled in for a control without a
        /// ComponentRole; the control argument itself must not be null.
        /// </summary>
        internal static UIRole GetRole(UltraControlBase ultraControlBase, string roleName, out ResolutionOrderInfo order)
        {
            ComponentRole component = ultraControlBase.ComponentRole;
            order = ComponentRole.GetResolutionOrderInfo(component);

            if (null == component)
                return null;

            return component.GetRole(roleName);
        }

        internal static ComponentRole GetComponentRole(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (null == owner)
                return null;

            return owner.GetComponentRole(ownerContext);
        }

        internal static ResolutionOrderInfo GetResolutionOrder(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            ComponentRole component = owner.GetComponentRole(ownerContext);

            return ComponentRole.GetResolutionOrderInfo(component);

        }

        /// <summary>
        /// A null element gets the order info for a null component, the same as an element whose
        /// owner has no ComponentRole.
        /// </summary>
        internal static ResolutionOrderInfo GetResolutionOrder(EmbeddableUIElementBase editorElem)
        {
            if (null == editorElem)
                return ComponentRole.GetResolutionOrderInfo(null);

            return GetResolutionOrder(editorElem.Owner, editorElem.OwnerContext);
        }


        #endregion //GetRole

        #region GetPropertyValue
        /// <summary>
        /// Returns null without a ComponentRole; otherwise the role looks up the named property of
        /// the named shared object.
        /// </summary>
        internal static object GetPropertyValue(ComponentRole role, string sharedObjectName, string property)
        {
            if (null == role)
                return null;

            return role.GetProperty(sharedObjectName, property);
        }
        #endregion GetPropertyValue

        #region IndexOfBit
        /// <summary>
        /// Counts how many bits of propertiesSet lie below propertyBit, which is the slot of that
        /// flag in a packed array holding one entry per set flag. Example: propertyBit 8 and
        /// propertiesSet 13 (binary 1101) count bits 1 and 4, giving index 2. propertyBit should be
        /// a single bit; the loop runs while the probe is smaller than it.
        /// </summary>
        internal static int IndexOfBit(int propertyBit, int propertiesSet)
        {
            uint i = 0x1;
            uint flagBit = (uint)propertyBit;
            uint flags = (uint)propertiesSet;

            int index = 0;
            while (i < flagBit)
            {
                if (0 != (flags & i))
                    index++;

                i <<= 1;
            }

            return index;
        }

        /// <summary>
        /// The 64-bit version of the same slot calculation, used for AppearancePropFlags masks. The
        /// unsigned casts make the comparison treat the sign bit as the highest bit.
        /// </summary>
        internal static int IndexOfBit(long propertyBit, long propertiesSet)
        {
            ulong i = 0x1;
            ulong flagBit = (ulong)propertyBit;
            ulong flags = (ulong)propertiesSet;

            int index = 0;
            while (i < flagBit)
            {
                if (0 != (flags & i))
                    index++;

                i <<= 1;
            }

            return index;
        }
        #endregion //IndexOfBit

        #region IterateBitArrayHelper
        /// <summary>
        /// Calls the callback once per set bit, lowest first, passing the bit value and context.
        /// Each processed bit is cleared, so the loop ends as soon as no bits remain rather than
        /// scanning all 64. Example: 5 (binary 101) calls back with 1, then 4.
        /// </summary>
        internal static void IterateBitArrayHelper(long bitsToProcess, object context, BitArrayIteratorCallback callback)
        {
            long x = 0x1;

            while (0 != bitsToProcess)
            {
                if (0 != (bitsToProcess & x))
                {
                    bitsToProcess ^= x;
                    callback(x, context);
                }

                x <<= 1;
            }
        }
        #endregion //IterateBitArrayHelper

        #region MergeArrays
        /// <summary>
        /// For each flag present in both masks, copies the source slot into the destination slot
        /// only when the destination slot is null, so existing destination values win. Slots are
        /// located by counting set bits, as IndexOfBit does. Example: srcBits 6 (binary 110) and
        /// destBits 3 (binary 011) share bit 2, so dest[1] is filled from source[0] if empty.
        /// </summary>
        internal static void MergeArrays(object[] source, long srcBits, object[] dest, long destBits)
        {
            ulong i = 0x1;
            int srcIndex = 0;
            int destIndex = 0;

            ulong src = (ulong)srcBits;
            ulong d = (ulong)destBits;

            // remove any bits that they have in common
            ulong both = src & d;

            // now iterate them each one at a time
            while (both != 0 && i <= src)
            {
                // first look at the bits in common...
                if (0 != (both & i))
                {
                    // remove the bit processed from those both bits
                    both ^= i; 

                    // The check runs before the indexes advance for this bit, so srcIndex and
                    // destIndex still point at this flag's slot in each array.
                    if (null == dest[destIndex])
                        dest[destIndex] = source[srcIndex];
                }

                // move indexes forward
                if (0 != (src & i))
                    srcIndex++;

                if (0 != (d & i))
                    destIndex++;

                i <<= 1;
            }
        }
        #endregion //MergeArrays

        #region ParseBool
        /// <summary>
        /// Uses BooleanConverter with the invariant culture, so "True" and "false" parse
        /// case-insensitively. Text that is not a boolean throws.
        /// </summary>
        internal static object ParseBool(string boolStr)
        {
            TypeConverter converter = new BooleanConverter();

            return StyleUtilities.ConvertFromString(converter, boolStr);
        }
        #endregion //ParseBool

        #region ParseColor
        /// <summary>
        /// Names that NamedColor reports as custom are resolved through NamedColor.GetNamedColor.
        /// Everything else, such as standard names or comma-separated components, goes through
        /// ColorConverter with the invariant culture.
        /// </summary>
        internal static object ParseColor(string colorString)
        {
            if (!(NamedColor.IsCustomColor(colorString)))
            {
                TypeConverter converter = new System.Drawing.ColorConverter();

                return StyleUtilities.ConvertFromString(converter, colorString);
            }
            else
            {
                return NamedColor.GetNamedColor(colorString);
            }
        }
        #endregion //ParseColor

        #region ParseCursor
        /// <summary>
        /// First looks for a public static Cursors property whose name matches exactly, case
        /// included. Only when none matches is the text treated as base64 serialized data. A value
        /// that is neither a known name nor valid base64 makes Convert.FromBase64String throw.
        /// </summary>
        internal static object ParseCursor(string value)
        {
            object result = null;

            //first look for a static cursor object
            PropertyInfo[] props = typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static);

            foreach (PropertyInfo prop in props)
            {
                if (prop.PropertyType == typeof(Cursor))
                {
                    if (prop.Name == value)
                    {
                        result = prop.GetValue(null, Type.EmptyTypes);
                        break;
                    }
                }
            }

            // then try serialization
            if (null == result)
            {
                // A deserialized object that is not a Cursor leaves the result null rather than
                // throwing.
                Cursor cursor = StyleUtilities.ParseSerializedObject(value) as Cursor;
                if (null != cursor)
                    result = cursor;
            }

            return result;
        }
        #endregion //ParseCursor

        #region ParseEnum
        /// <summary>
        /// Parsing is case-sensitive. An undefined name throws ArgumentException, while a numeric
        /// string is accepted even if no member has that value.
        /// </summary>
        internal static Enum ParseEnum(Type enumType, string value)
        {
            return (Enum)System.Enum.Parse(enumType, value, false);
        }
        #endregion //ParseEnum

        #region ParseFloat
        /// <summary>
        /// Uses the invariant culture, so the decimal separator is always a period, for example
        /// "8.25".
        /// </summary>
        internal static float ParseFloat(string value)
        {
            float result = float.Parse(value, System.Globalization.NumberStyles.Float, CultureInfo);
            return result;
        }
        #endregion //ParseFloat

        #region ParseIcon
        /// <summary>
        /// Any deserialized object that is not an Icon yields null; malformed base64 or data still
        /// throws from ParseSerializedObject.
        /// </summary>
        internal static object ParseIcon(string value)
        {
            object result = null;

            Icon icon = StyleUtilities.ParseSerializedObject(value) as Icon;

            if (null != icon)
                result = icon;

            return result;
        }
        #endregion //ParseIcon

        #region ParseImage
        internal static object ParseImage(string value)
        {
            object result = null;

            Image image = StyleUtilities.ParseSerializedObject(value) as Image;

            if (null != image)
                result = image;

            return result;
        }
        #endregion //ParseImage

        #region ParseShort
        /// <summary>
        /// Uses the invariant culture and accepts only an integer form within the short range;
        /// anything else throws.
        /// </summary>
        internal static short ParseShort(string value)
        {
            short result = short.Parse(value, System.Globalization.NumberStyles.Integer, CultureInfo);
            return result;
        }
        #endregion //ParseShort

        #region ParseSerializedObject
        /// <summary>
        /// Reverses ValueToSerializedByteArray: it decodes base64 and deserializes the bytes with
        /// BinaryFormatter. The types named in the stream are mapped through
        /// Infragistics.Win.Serialization.Binder. The writer sets no binder, so the binder only
        /// affects reading.
        /// </summary>
        internal static object ParseSerializedObject(string value)
        {
            byte[] buffer = Convert.FromBase64String(value);

#pragma warning disable 0436
            IFormatter formatter = new BinaryFormatter();
#pragma warning restore 0436
            
            formatter.Binder = new Infragistics.Win.Serialization.Binder();

            object result = null;

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                result = formatter.Deserialize(stream);
            }

            return result;
        }
        #endregion //ParseSerializedObject

        #region ParseStretchMargins
        /// <summary>
        /// Returns null when the parsed margins equal the default
        /// ImageBackgroundStretchMargins.Empty, so reading the empty value marks the property as
        /// unset instead of storing it.
        /// </summary>
        internal static object ParseStretchMargins(string marginsString)
        {
            object result;

            TypeConverter mc = new ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter();

            ImageBackgroundStretchMargins margins = StyleUtilities.ConvertFromString(mc, marginsString) as ImageBackgroundStretchMargins;
            
            // if the deserialized value is the empty value then just tag this prop as unsetting the value
            // otherwise we track the deserialized
            if (!object.Equals(margins, StyleUtilities.GetDefaultValue(AppearancePropFlags.ImageBackgroundStretchMargins)))
            {
                result = margins;
            }
            else
            {
                result = null;
            }

            return result;
        }
        #endregion //ParseStretchMargins

        #region ParseSize
        /// <summary>
        /// Parses sizes such as "16, 16" with SizeConverter and the invariant culture.
        /// </summary>
        internal static object ParseSize(string sizeStr)
        {
            TypeConverter converter = new System.Drawing.SizeConverter();

            return StyleUtilities.ConvertFromString(converter, sizeStr);
        }
        #endregion //ParseSize

        #region RemoveDuplicates
        /// <summary>
        /// Sorts the list with the comparer and then removes each item that compares equal to the
        /// last kept item. The result keeps one entry per distinct value, in sorted order. Example:
        /// b, a, b becomes a, b. The removal pass only compares neighbours, so it relies on the
        /// preceding SortMergeGeneric call placing equal items together.
        /// </summary>
        internal static void RemoveDuplicates<T>(List<T> items, IComparer<T> comparer)
        {
            if (null != items && items.Count > 1)
            {
                Utilities.SortMergeGeneric<T>(items, comparer);

                // item tracks the last kept entry; after RemoveAt the index and count are stepped
                // back so the next element, shifted into position i, is examined.
                T item = items[0];
                for (int i = 1, count = items.Count; i < count; i++)
                {
                    if (comparer.Compare(item, items[i]) != 0)
                        item = items[i];
                    else
                    {
                        items.RemoveAt(i);
                        i--;
                        count--;
                        continue;
                    }
                }
            }
        }
        #endregion //RemoveDuplicates

        #region RemoveItemHelper
        /// <summary>
        /// Removes the slot for flag from a packed array whose occupied slots match flags. Later
        /// slots shift left by one and the last occupied slot is set to null. flags must still
        /// contain flag when this is called. Example: flags 13 (binary 1101) and flag 4 give index
        /// 1 and count 3, so array[2] moves to array[1] and array[2] becomes null.
        /// </summary>
        internal static void RemoveItemHelper(object[] array, long flag, long flags)
        {
            int index = StyleUtilities.IndexOfBit(flag, flags);

            int cnt = StyleUtilities.GetBitCount(flags);

            // When the flag holds the last occupied slot, nothing needs shifting and that slot is
            // simply cleared.
            if (index < cnt - 1)
            {
                Array.Copy(array, index + 1, array, index, cnt - index - 1);
                array[cnt - 1] = null;
            }
            else
            {
                array[index] = null;
            }
        }
        #endregion RemoveItemHelper

        #region UpdateCustomPropertyTable
        /// <summary>
        /// Adds each component's CustomProperties array under its name. Components with no custom
        /// properties are skipped, and the first definition of a name wins.
        /// </summary>
        internal static void UpdateCustomPropertyTable(StyleHashtable<string, AppStyleProperty[]> table, AssemblyStyleInfo[] assemblyInfos)
        {
            for (int i = 0; i < assemblyInfos.Length; i++)
            {
                AssemblyStyleInfo info = assemblyInfos[i];

                if (null != info)
                {
                    ComponentRoleDefinition[] components = info.GetComponents();

                    if (null != components && components.Length > 0)
                    {
                        for (int j = 0; j < components.Length; j++)
                        {
                            ComponentRoleDefinition component = components[j];

                            if (null != component && null != component.CustomProperties && component.CustomProperties.Length > 0 &&
                                !table.ContainsKey(component.Name))
                            {
                                table.Add(component.Name, component.CustomProperties);
                            }
                        }
                    }
                }
            }
        }
        #endregion //UpdateCustomPropertyTable

        #region UpdateRoleHierarchy
        /// <summary>
        /// Records name to base-role name for every role that has a non-empty base. Unlike the
        /// component tables this uses Add, so the same role name with a base in two assembly infos,
        /// or a name already in the table, throws.
        /// </summary>
        internal static void UpdateRoleHierarchy(StyleHashtable<string, string> table, AssemblyStyleInfo[] assemblyInfos)
        {
            // go through each role and pull out its base role
            for (int i = 0; i < assemblyInfos.Length; i++)
            {
                AssemblyStyleInfo info = assemblyInfos[i];

                if (null != info)
                {
                    UIRoleDefinition[] roles = info.GetRoles();

                    if (null != roles && roles.Length > 0)
                    {
                        for (int j = 0; j < roles.Length; j++)
                        {
                            UIRoleDefinition role = roles[j];

                            if (null != role && null != role.BaseRole && role.BaseRole.Length > 0)
                            {
                                table.Add(role.Name, role.BaseRole);
                            }
                        }
                    }
                }
            }
        }
        #endregion //UpdateRoleHierarchy

        #region UpdateSharedCustomPropertyTable

        /// <summary>
        /// Runs in two passes. The first registers each new shared object definition under both its
        /// name and its Type, skipping any whose name or type is already a key. The second, for
        /// each new definition, gathers the custom properties of its own type and all base types
        /// that have a registered definition, then replaces the name entry with the merged, sorted
        /// array. Deferring the merge lets a base type defined in a later assembly info still
        /// contribute.
        /// </summary>
        internal static void UpdateSharedCustomPropertyTable(StyleHashtable<object, object> table, AssemblyStyleInfo[] assemblyInfos)
        {
            List<SharedObjectDefinition> deferredProcessing = new List<SharedObjectDefinition>();
            
            for (int k = 0; k < assemblyInfos.Length; k++)
            {
                AssemblyStyleInfo info = assemblyInfos[k];

                if (null != info)
                {
                    SharedObjectDefinition[] objects = info.GetSharedObjects();

                    if (null != objects && objects.Length > 0)
                    {
                        for (int i = 0; i < objects.Length; i++)
                        {
                            SharedObjectDefinition obj = objects[i];

                            // Both key forms live in one table, which is why its key type is
                            // object; a name and a Type never collide because they compare as
                            // different types.
                            if (null != obj && !table.ContainsKey(obj.Name) && !table.ContainsKey(obj.ObjectType))
                            {
                                // add ourself to the deferred list
                                deferredProcessing.Add(obj);

                                table.Add(obj.Name, obj);
                                table.Add(obj.ObjectType, obj);
                            }
                        }
                    }
                }
            }

            // Only Type keys are read in this loop, so overwriting name entries with property
            // arrays cannot disturb the base-type lookups of later iterations.
            for (int i=0; i < deferredProcessing.Count; i++)
            {
                SharedObjectDefinition obj = deferredProcessing[i];
                
                StyleHashtable<string, AppStyleProperty> props = StyleUtilities.CreateHashtable<string, AppStyleProperty>();
                Type curType = obj.ObjectType;
                // Walks from the object's own type up to object. A property name already taken by
                // a more derived type is not replaced, so a subclass definition overrides its base
                // for the same property.
                while (null != curType)
                {
                    SharedObjectDefinition baseObj = null;
                    object val;
                    if (table.TryGetValue(curType, out val))
                    {
                        baseObj = (SharedObjectDefinition)val;
                    }

                    if (null != baseObj && null != baseObj.CustomProperties)
                    {
                        for (int j=0; j < baseObj.CustomProperties.Length; j++)
                        {
                            AppStyleProperty prop = baseObj.CustomProperties[j];

                            if (!props.ContainsKey(prop.PropertyName))
                            {
                                props.Add(prop.PropertyName, prop);
                            }
                        }
                    }

                    curType = curType.BaseType;
                }

                AppStyleProperty[] customProps = new AppStyleProperty[props.Count];
                props.Values.CopyTo(customProps, 0);

                Array.Sort(customProps, new AppStylePropertyComparer());

                // The name key now holds AppStyleProperty[] rather than the definition, while the
                // Type key still holds the definition.
                table[obj.Name] = customProps;
            }
        }
        #endregion Update SharedCustomPropertyTable

        #region UpdateSupportedCompProps
        /// <summary>
        /// Stores each component's SupportedProperties by name. Duplicate component names make Add
        /// throw here, unlike the first-wins rule in CreateRegisteredStyleInfo.
        /// </summary>
        internal static void UpdateSupportedCompProps(StyleHashtable<string, SupportedComponentProperties> table, AssemblyStyleInfo[] assemblyInfos)
        {
            foreach (AssemblyStyleInfo assemblyInfo in assemblyInfos)
            {
                if (null != assemblyInfo)
                {
                    ComponentRoleDefinition[] components = assemblyInfo.GetComponents();

                    if (null != components && components.Length > 0)
                    {
                        for (int j = 0; j < components.Length; j++)
                        {
                            ComponentRoleDefinition component = components[j];

                            if (null != component)
                            {
                                SupportedComponentProperties props = component.SupportedProperties;

                                // Components with scrollbars or that accept all editors also
                                // support ButtonStyle, presumably because those shared objects
                                // draw buttons; the flag is added to the stored value only, not to
                                // the definition.
                                if (component.UsesScrollbars ||
                                    component.EditorType == ComponentRoleDefinition.AllEditors)
                                {
                                    props |= SupportedComponentProperties.ButtonStyle;
                                }

                                table.Add(component.Name, props);
                            }
                        }
                    }
                }
            }
        }
        #endregion //UpdateSupportedCompProps

        #region UpdateSupportedRoleProps
        /// <summary>
        /// Each role's SupportedProperties is stored under its name. Unlike the other Update
        /// helpers, a null entry in the roles array is not skipped.
        /// </summary>
        internal static void UpdateSupportedRoleProps(StyleHashtable<string, SupportedRoleProperties> table, AssemblyStyleInfo[] assemblyInfos)
        {
            foreach (AssemblyStyleInfo assemblyInfo in assemblyInfos)
            {
                if (null != assemblyInfo)
                {
                    UIRoleDefinition[] roles = assemblyInfo.GetRoles();

                    if (null != roles && roles.Length > 0)
                    {
                        for (int j = 0; j < roles.Length; j++)
                        {
                            UIRoleDefinition role = roles[j];

                            table.Add(role.Name, role.SupportedProperties);
                        }
                    }
                }
            }
        }
        #endregion //UpdateSupportedRoleProps

        #region ValueToSerializedByteArray
        /// <summary>
        /// Binary-serializes the value and encodes the stream's buffer as base64 text.
        /// ParseSerializedObject reads this form back, and ParseCursor, ParseImage, ParseIcon and
        /// ParseGlyphInfo depend on it. The value's type must be serializable, or Serialize throws.
        /// </summary>
        internal static string ValueToSerializedByteArray(object value)
        {
#pragma warning disable 0436
            IFormatter formatter = new BinaryFormatter();
#pragma warning restore 0436
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);

                stream.Position = 0;
                byte[] buffer = stream.GetBuffer();
                return Convert.ToBase64String(buffer);
            }
        }
        #endregion //ValueToSerializedByteArray

        #region ValueToXmlString
        /// <summary>
        /// Converts a style value to its XML text by testing types in a fixed order. Strings pass
        /// through. A NamedColor writes its original color's name, and a Color writes a custom name
        /// or ColorConverter text. A Cursor uses CursorToXmlString, an Image is serialized, and
        /// enums and primitives are formatted invariantly. Margins and glyph infos use their own
        /// converters. Any other type returns null, the same result as a null value.
        /// </summary>
        internal static string ValueToXmlString(object value)
        {
            if (null == value)
                return null;

            string valueString = value as string;
            if (null != valueString)
                return valueString;

            NamedColor namedColor = value as NamedColor;
            if (null != namedColor)
                return namedColor.Original.Name;

            if (value is Color)
            {
                Color color = (Color)value;

                if (NamedColor.IsCustomColor(color.Name))
                {
                    return color.Name;
                }
                else
                {
                    return StyleUtilities.ConvertToString(new ColorConverter(), value);
                }
            }

            Cursor cursor = value as Cursor;
            if (null != cursor)
                return StyleUtilities.CursorToXmlString(cursor);

            if (value is Image)
                return StyleUtilities.ValueToSerializedByteArray(value);

            // Enums and primitives are formatted with the invariant culture through IFormattable.
            // For example, 0.5f writes "0.5" and an enum writes its member name.
            if (value is Enum || value.GetType().IsPrimitive || value is decimal)
            {
                if (value is IFormattable)
                    return ((IFormattable)value).ToString(null, StyleUtilities.CultureInfo);
                else
                    return value.ToString();
            }

            if (value is ImageBackgroundStretchMargins)
                return StyleUtilities.ConvertToString(new ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter(), value);
            
            if (value is GlyphInfoBase)
                return StyleUtilities.ConvertGlyphInfoToString(value as GlyphInfoBase);            

            return null;
        }
        #endregion //ValueToXmlString

        #region GetCachedRoleHelper

        /// <summary>
        /// Returns the cached role, replacing it with the role of the specified name from the owner's
        /// <see cref="ComponentRole"/> when it is not set or does not use the same style information.
        /// </summary>
        /// <param name="role">The cached role.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="roleName">Name of the role.</param>
        /// <param name="order">Receives the resolution order information of the component.</param>
        /// <returns>A <see cref="UIRole"/> instance or null.</returns>
        public static UIRole GetCachedRoleHelper(ref UIRole role, EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, out ResolutionOrderInfo order)
        {
            return GetCachedRoleHelper(ref role, owner.GetComponentRole(ownerContext), roleName, out order);
        }

        /// <summary>
        /// Returns the cached role, replacing it with the role of the specified name from the
        /// <paramref name="componentRole"/> when it is not set or does not use the same style information.
        /// </summary>
        /// <param name="role">The cached role.</param>
        /// <param name="componentRole">The component role.</param>
        /// <param name="roleName">Name of the role.</param>
        /// <param name="order">Receives the resolution order information of the component.</param>
        /// <returns>A <see cref="UIRole"/> instance or null.</returns>
        public static UIRole GetCachedRoleHelper(ref UIRole role, ComponentRole componentRole, string roleName, out ResolutionOrderInfo order)
        {
            // The order info is always filled, even when componentRole is null.
            order = ComponentRole.GetResolutionOrderInfo(componentRole);

            // Unlike GetRole with a ref role, a null componentRole clears the cached role to null
            // rather than keeping it.
            if (null == role || null == componentRole || !role.UsesSameStyleInfo(componentRole))
            {
                role = null != componentRole ? componentRole.GetRole(roleName) : null;
            }

            return role;
        }

        #endregion // GetCachedRoleHelper

        #region ResolveAppearance

        /// <summary>
        /// Applies the role's appearance only when the order info says the style is used at the
        /// position given by before. This lets a caller merge the role at the step before or after
        /// its own values, with one call for each position. A null role does nothing.
        /// </summary>
        internal static void ResolveAppearance(bool before, ResolutionOrderInfo order, UIRole role, ref AppearanceData appData, ref AppearancePropFlags flags, RoleState state)
        {
            if (null != role)
            {
                bool applyAppearance = before ? order.UseStyleBefore : order.UseStyleAfter;

                if (applyAppearance)
                    role.ResolveAppearance(ref appData, ref flags, state);
            }
        }

        #endregion // ResolveAppearance

        #region GetRoleStateFromCheckState

        /// <summary>
        /// Returns the <see cref="RoleState"/> that corresponds to the specified <see cref="CheckState"/> value.
        /// </summary>
        /// <param name="checkState">The <see cref="CheckState"/></param>
        /// <returns>A <see cref="RoleState"/> value</returns>
        public static RoleState GetRoleStateFromCheckState(CheckState checkState)
        {
            // Maps each CheckState to the RoleState of the same name.
            switch (checkState)
            {
                case CheckState.Checked:                return RoleState.Checked;
                case CheckState.Unchecked:              return RoleState.Unchecked;
                case CheckState.Indeterminate:          return RoleState.Indeterminate;
                // Any value outside the three defined CheckState members is treated as
                // Indeterminate.
                default:                                return RoleState.Indeterminate; 
            }
        }
        #endregion // GetRoleStateFromCheckState

        #region GetResolvedButtonStyle

        /// <summary>
        /// The style's button style is read only when the element has both a UIRole and a
        /// ComponentRole; otherwise Default is passed, so the control value or resolveVal decides.
        /// </summary>
        internal static UIElementButtonStyle GetResolvedButtonStyle(UIElement elem, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
        {
            UIRole uiRole = elem.UIRole;
            ComponentRole compRole = elem.GetComponentRole();

            UIElementButtonStyle styleBuzGStyle = uiRole != null && compRole != null ? uiRole.GetButtonStyle(compRole) : UIElementButtonStyle.Default;

            return StyleUtilities.CalculateResolvedValue(compRole, styleBuzGStyle, controlVal, resolveVal);
        }
        #endregion // GetResolvedButtonStyle

        #region ConvertGlyphInfoToString
        /// <summary>
        /// The standard glyph infos, matched by reference against the UIElementDrawParams statics,
        /// are written as fixed names. ParseGlyphInfo maps these same names back to the same
        /// instances. Any other glyph info is binary-serialized.
        /// </summary>
        internal static string ConvertGlyphInfoToString(GlyphInfoBase glyphInfoBase)
        {
            if (glyphInfoBase == UIElementDrawParams.StandardCheckBoxGlyphInfo)
                return "StandardCheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.StandardRadioButtonGlyphInfo)
                return "StandardRadioButtonGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2007CheckBoxGlyphInfo)
                return "Office2007CheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2007RadioButtonGlyphInfo)
                return "Office2007RadioButtonGlyphInfo";
            
            if (glyphInfoBase == UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo)
                return "ScenicRibbonCheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo)
                return "ScenicRibbonRadioButtonGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2010CheckBoxGlyphInfo)
                return "Office2010CheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2010RadioButtonGlyphInfo)
                return "Office2010RadioButtonGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2013CheckBoxGlyphInfo)
                return "Office2013CheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2013RadioButtonGlyphInfo)
                return "Office2013RadioButtonGlyphInfo";

            // A custom glyph info is stored as serialized data, so its type must be serializable.
            return StyleUtilities.ValueToSerializedByteArray(glyphInfoBase);
        }
        #endregion //ConvertGlyphInfoToString

        #region ParseGlyphInfo
        /// <summary>
        /// Names must match exactly, case included, to return the shared static instance; any other
        /// text is treated as base64 serialized data.
        /// </summary>
        internal static GlyphInfoBase ParseGlyphInfo(string value)
        {
            if (value == "StandardCheckBoxGlyphInfo")
                return UIElementDrawParams.StandardCheckBoxGlyphInfo;

            if (value == "StandardRadioButtonGlyphInfo")
                return UIElementDrawParams.StandardRadioButtonGlyphInfo;

            if (value == "Office2007CheckBoxGlyphInfo")
                return UIElementDrawParams.Office2007CheckBoxGlyphInfo;

            if (value == "Office2007RadioButtonGlyphInfo")
                return UIElementDrawParams.Office2007RadioButtonGlyphInfo;

            if (value == "ScenicRibbonCheckBoxGlyphInfo")
                return UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;

            if (value == "ScenicRibbonRadioButtonGlyphInfo")
                return UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;

            if (value == "Office2010CheckBoxGlyphInfo")
                return UIElementDrawParams.Office2010CheckBoxGlyphInfo;

            if (value == "Office2010RadioButtonGlyphInfo")
                return UIElementDrawParams.Office2010RadioButtonGlyphInfo;

            if (value == "Office2013CheckBoxGlyphInfo")
                return UIElementDrawParams.Office2013CheckBoxGlyphInfo;

            if (value == "Office2013RadioButtonGlyphInfo")
                return UIElementDrawParams.Office2013RadioButtonGlyphInfo;

            // The cast throws if the deserialized object is not a GlyphInfoBase, unlike ParseImage
            // and ParseIcon, which return null in that case.
            return (GlyphInfoBase)StyleUtilities.ParseSerializedObject(value);
        }
        #endregion //ParseGlyphInfo

        #region SynchronizeComponentRoleSettingsOnChildren
        /// <summary>
        /// Iterates over the controls specified by the <paramref name="parent"/> parameter and for
        /// any child control that supports appearance styling sets its <see cref="ISupportAppStyling.ComponentRole"/>
        /// property's appearance styling properties (namely <see cref="ComponentRole.EnableAppStyling"/> and
        /// <see cref="ComponentRole.StyleSetName"/>) to the specified values.
        /// </summary>
        /// <param name="parent">Root control to apply recursively against child controls</param>
        /// <param name="enableApplicationStyling">If true, appearance styling is enabled for the child controls; otherwise styling is disabled.</param>
        /// <param name="styleSetName">Name of the style set to apply to the child controls.</param>
        /// <param name="recursive">If true, this call is performed recursively on child controls.</param>
        public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive)
        {
            // Passes the UnspecifiedName marker as the library name, so StyleLibraryName on the
            // children stays as it was.
            SynchronizeComponentRoleSettingsOnChildren(parent, enableApplicationStyling, styleSetName, recursive, UnspecifiedName);
        }

        /// <summary>
        /// Iterates over the controls specified by the <paramref name="parent"/> parameter and for
        /// any child control that supports appearance styling sets its <see cref="ISupportAppStyling.ComponentRole"/>
        /// property's appearance styling properties (namely <see cref="ComponentRole.EnableAppStyling"/>, 
        /// <see cref="ComponentRole.StyleSetName"/>, and <see cref="ComponentRole.StyleLibraryName"/>) to the specified values.
        /// </summary>
        /// <param name="parent">Root control to apply recursively against child controls</param>
        /// <param name="enableApplicationStyling">If true, appearance styling is enabled for the child controls; otherwise styling is disabled.</param>
        /// <param name="styleSetName">Name of the style set to apply to the child controls.</param>
        /// <param name="recursive">If true, this call is performed recursively on child controls.</param>
        /// <param name="styleLibraryName">Name of the <see cref="StyleLibrary"/> to use on the child controls.</param>        
        public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive, string styleLibraryName)
        {
            // A null library name from the caller is not the marker, so it is applied and sets
            // StyleLibraryName to null on each affected child.
            SynchronizeComponentRoleSettingsOnChildren(parent, enableApplicationStyling, styleSetName, recursive, styleLibraryName, (Dictionary<Control, object>)null);
        }

        /// <summary>
        /// Iterates over the controls specified by the <paramref name="parent"/> parameter and for
        /// any child control that supports appearance styling sets its <see cref="ISupportAppStyling.ComponentRole"/>
        /// property's appearance styling properties (namely <see cref="ComponentRole.EnableAppStyling"/>, 
        /// <see cref="ComponentRole.StyleSetName"/>, and <see cref="ComponentRole.StyleLibraryName"/>) to the specified values.
        /// </summary>
        /// <param name="parent">Root control to apply recursively against child controls</param>
        /// <param name="enableApplicationStyling">If true, appearance styling is enabled for the child controls; otherwise styling is disabled.</param>
        /// <param name="styleSetName">Name of the style set to apply to the child controls.</param>
        /// <param name="recursive">If true, this call is performed recursively on child controls.</param>
        /// <param name="styleLibraryName">Name of the <see cref="StyleLibrary"/> to use on the child controls.</param>        
        /// <param name="controlsToIgnore">Any of these controls will not have it's <see cref="ISupportAppStyling.ComponentRole"/>
        /// properties synchronized.</param>
        public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive, string styleLibraryName, Control[] controlsToIgnore)
        {
            // Copies the ignore array into a dictionary used as a set. A null or empty array
            // leaves it null, meaning nothing is ignored.
            Dictionary<Control, object> controlsToIgnoreList = null;
            if (null != controlsToIgnore && 0 != controlsToIgnore.Length)
            {
                controlsToIgnoreList = new Dictionary<Control, object>();

                foreach (Control control in controlsToIgnore)
                {
                    controlsToIgnoreList[control] = null;
                }
            }

            SynchronizeComponentRoleSettingsOnChildren(parent, enableApplicationStyling, styleSetName, recursive, styleLibraryName, controlsToIgnoreList);
        }
        #endregion //SynchronizeComponentRoleSettingsOnChildren

        #region SynchronizeComponentRoleSettingsOnChildren (private)
        /// <summary>
        /// Updates the ComponentRole of each child that implements ISupportAppStyling; the parent
        /// itself is never changed. Ignored controls and controls without styling support are
        /// skipped, but recursion still continues into their children.
        /// </summary>
        private static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive, string styleLibraryName, Dictionary<Control, object> controlsToIgnore)
        {
            foreach (Control child in parent.Controls)
            {
                ISupportAppStyling appStyledChild = child as ISupportAppStyling;
                if (null != appStyledChild)
                {
                    if (null == controlsToIgnore || false == controlsToIgnore.ContainsKey(child))
                    {
                        ComponentRole role = appStyledChild.ComponentRole;
                        if (null != role)
                        {
                            role.Enabled = enableApplicationStyling;
                            role.StyleSetName = styleSetName;

                            // Reference comparison keeps a caller's string that happens to have
                            // the same text as the marker from being mistaken for "not specified".
                            if (!object.ReferenceEquals(UnspecifiedName, styleLibraryName))
                            {
                                role.StyleLibraryName = styleLibraryName;
                            }
                        }
                    }                    
                }

                // Recursion passes true, so once started it covers every descendant, not just
                // grandchildren.
                if (recursive)
                    SynchronizeComponentRoleSettingsOnChildren(child, enableApplicationStyling, styleSetName, true, styleLibraryName, controlsToIgnore);
            }
        }
        #endregion //SynchronizeComponentRoleSettingsOnChildren (private)

        #region ViewStyleToEditorDisplayStyle
        /// <summary>
        /// Converts a <see cref="ComponentRole"/>'s <see cref="ComponentRole.ViewStyle"/> to its <see cref="EmbeddableEditorViewStyle"/> equivalent.
        /// </summary>
        /// <param name="componentRole">The <see cref="ComponentRole"/> to obtain a value from.</param>
        /// <returns>An <see cref="EmbeddableElementDisplayStyle"/> that represents the equivalent <see cref="EmbeddableEditorViewStyle"/></returns>
        public static EmbeddableElementDisplayStyle ViewStyleToEditorDisplayStyle(ComponentRole componentRole)
        {
            // A null ComponentRole maps to Default, not to Standard.
            if (null == componentRole)
                return EmbeddableElementDisplayStyle.Default;

            return ViewStyleToEditorDisplayStyle(componentRole.ViewStyle);
        }
        
        /// <summary>
        /// Converts a <see cref="Infragistics.Win.AppStyling.ViewStyle"/> to its <see cref="EmbeddableEditorViewStyle"/> equivalent.
        /// </summary>
        /// <param name="viewStyle">The <see cref="Infragistics.Win.AppStyling.ViewStyle"/> to obtain a value from.</param>
        /// <returns>An <see cref="EmbeddableElementDisplayStyle"/> that represents the equivalent <see cref="EmbeddableEditorViewStyle"/></returns>        
        public static EmbeddableElementDisplayStyle ViewStyleToEditorDisplayStyle(ViewStyle viewStyle)
        {
            switch (viewStyle)
            {
                case ViewStyle.Default: return EmbeddableElementDisplayStyle.Default;
                case ViewStyle.Office2003: return EmbeddableElementDisplayStyle.Office2003;
                case ViewStyle.VisualStudio2005: return EmbeddableElementDisplayStyle.VisualStudio2005;
                case ViewStyle.Standard: return EmbeddableElementDisplayStyle.Standard;
                case ViewStyle.OfficeXp: return EmbeddableElementDisplayStyle.OfficeXP;
                case ViewStyle.Office2000: return EmbeddableElementDisplayStyle.Office2000;
                case ViewStyle.Office2007: return EmbeddableElementDisplayStyle.Office2007;
                case ViewStyle.ScenicRibbon: return EmbeddableElementDisplayStyle.ScenicRibbon;
                case ViewStyle.Office2010: return EmbeddableElementDisplayStyle.Office2010;
                case ViewStyle.Office2013: return EmbeddableElementDisplayStyle.Office2013;
                // A ViewStyle without an equivalent here maps to Standard, which differs from the
                // Default result for ViewStyle.Default.
                default: return EmbeddableElementDisplayStyle.Standard;
            }
        }
        #endregion //ViewStyleToEditorDisplayStyle

        #endregion //Private/Internal Methods

        #endregion //Methods
    }
}
