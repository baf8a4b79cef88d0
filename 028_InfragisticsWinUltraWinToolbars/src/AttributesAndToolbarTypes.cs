using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    /// <summary>
    /// An attribute which specifies a resource key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        #region Member Variables

        /// <summary>
        /// Set on the first read of DisplayName so the resource lookup runs at most once per
        /// attribute instance, even when the lookup yields null.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// Resource key given to the constructor. It is never read until DisplayName is first
        /// requested.
        /// </summary>
        private string resourceName;
        /// <summary>
        /// Cached result of the resource lookup. It stays null until the first DisplayName read.
        /// </summary>
        private string displayName;

        #endregion Member Variables

            #region Constructor/Destructor

        /// <summary>
        /// Stores only the key. The lookup is deferred to DisplayName, so building the attribute
        /// during reflection does no resource work.
        /// </summary>
        public LocalizedDisplayNameAttribute( string resourceName )
            : base()
        {
            this.resourceName = resourceName;
        }

        #endregion // Constructor/Destructor

            #region Base class overrides

        #region DisplayName
        /// <summary>
        /// Returns the localized text for the stored resource key in place of a fixed display name
        /// passed to the base class.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // There is no locking here. Two threads reading at the same time may both perform
                // the lookup, and both store the same key's result.
                if ( !loaded )
                {
                    // The flag is raised before the lookup. If SR.GetString throws, later reads
                    // skip the lookup and return the still-null displayName.
                    loaded = true;
                    // A null result is cached like any other value and is not retried on later
                    // reads.
                    this.displayName = SR.GetString( null, this.resourceName );
                }

                // Null here means the lookup ran and returned null.
                return this.displayName;
            }
        } 
        #endregion //DisplayName

        #endregion //Base Class Overrides
    }

    /// <summary>
    /// An attribute which provides the product definitions used for licensing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
        #region Private members
        /// <summary>
        /// Built once by the static constructor and shared by every instance.
        /// GetLicensedWithProducts hands out this same array.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;
        #endregion

        #region Static Constructor
        /// <summary>
        /// Runs once per AppDomain, before the first use of the type. Every product entry carries
        /// the major and minor numbers taken from the version below.
        /// </summary>
        static UltraLicenseAttribute()
        {
            // The Version parse fixes the numbers used by all the codes below. Changing this
            // string changes every product code in the table.
            Version pv = new Version("18.1.20181.177");
            // Major is 18 here, so the byte cast keeps its value. A component above 255 would
            // wrap.
            byte major  = (byte)pv.Major;
            byte minor  = (byte)pv.Minor;

            // With major 18 and minor 1: 18 * 2 + 1 - 23 + 14 = 28.
            int ultimateEvalDate = (((major * 2) + minor - 23)+14) ;
            // The "00" format pads to two digits, so 28 becomes "28" and a value of 5 would become
            // "05". A negative value would keep its minus sign and break the width.
            string ultimateEvalCode = ultimateEvalDate.ToString("00");
            // This is three less than ultimateEvalDate, so 28 - 3 = 25 gives "25". Every "second"
            // code below therefore ends in "25", and every "first" code ends in "28".
            string evalVersionCode = (ultimateEvalDate - 3).ToString("00");

            const string ultimateName = "Infragistics Ultimate";
            const string professionalName = "Infragistics Professional";
            const string selectName = "NetAdvantage Select";
            const string windowsFormsName = "Infragistics Windows Forms";
            const string winClientName = "NetAdvantage Win Client";

            // Each product appears six times: three runtime paths paired with evalVersionCode,
            // then the same three paths and GUIDs paired with ultimateEvalCode. Entries sharing a
            // path also share a GUID.
            products = new UltraProductInfoBase[]
            {
                #region Infragistics Ultimate

                new UltraProductInfo( ultimateName, @"Infragistics\NetAdvantage\CLR2x", "52" + evalVersionCode, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}") , true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( ultimateName, @"Infragistics\NetAdvantage\CLR3x", "52" + evalVersionCode, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}") , true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( ultimateName, @"Infragistics\NetAdvantage\CLR4x", "52" + evalVersionCode, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}") , true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( ultimateName, @"Infragistics\NetAdvantage\CLR2x", "91" + ultimateEvalCode,new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}") , true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( ultimateName, @"Infragistics\NetAdvantage\CLR3x", "91" + ultimateEvalCode,new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}") , true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( ultimateName, @"Infragistics\NetAdvantage\CLR4x", "91" + ultimateEvalCode,new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}") , true, ProductType.Unknown, major, minor ),

                #endregion
            
                #region Infragistics Professional
                new UltraProductInfo( professionalName, @"Infragistics\NetAdvantage\Net\CLR2x", "53" + evalVersionCode, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( professionalName, @"Infragistics\NetAdvantage\Net\CLR3x", "53" + evalVersionCode, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( professionalName, @"Infragistics\NetAdvantage\Net\CLR4x", "53" + evalVersionCode, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( professionalName, @"Infragistics\NetAdvantage\Net\CLR2x", "92" + ultimateEvalCode, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( professionalName, @"Infragistics\NetAdvantage\Net\CLR3x", "92" + ultimateEvalCode, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( professionalName, @"Infragistics\NetAdvantage\Net\CLR4x", "92" + ultimateEvalCode, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Unknown, major, minor ),
                #endregion // Infragistics Professional
            
                #region NetAdvantage Select
                new UltraProductInfo( selectName, @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + evalVersionCode, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( selectName, @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + evalVersionCode, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( selectName, @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + evalVersionCode, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( selectName, @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + ultimateEvalCode, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( selectName, @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + ultimateEvalCode, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( selectName, @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + ultimateEvalCode, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Unknown, major, minor ),

                #endregion // NetAdvantage Select

                #region Infragistics Windows Forms
                new UltraProductInfo( windowsFormsName, @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "28" + evalVersionCode, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( windowsFormsName, @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "28" + evalVersionCode, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( windowsFormsName, @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "28" + evalVersionCode, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( windowsFormsName, @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "48" + ultimateEvalCode, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( windowsFormsName, @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "48" + ultimateEvalCode, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( windowsFormsName, @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "48" + ultimateEvalCode, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Unknown, major, minor ),
                #endregion // Infragistics Windows Forms

                #region NetAdvantage Win Client
                new UltraProductInfo( winClientName, @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + evalVersionCode, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( winClientName, @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + evalVersionCode, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( winClientName, @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "57" + evalVersionCode, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( winClientName, @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + ultimateEvalCode, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( winClientName, @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + ultimateEvalCode, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Unknown, major, minor ),
                new UltraProductInfo( winClientName, @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "95" + ultimateEvalCode, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Unknown, major, minor ),
                #endregion // NetAdvantage Win Client
            };
        }
        #endregion //Static Constructor

        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="UltraLicenseAttribute"/> class.
        /// </summary>
        /// <param name="componentName"></param>
        internal UltraLicenseAttribute(string componentName)
            : base(componentName)
        {
        }
        #endregion Constructor

        #region Base Class Overrides

        #region GetLicensedWithProducts
        /// <summary>
        /// Returns a list of <see cref="UltraProductInfoBase"/> objects.
        /// </summary>
        /// <returns></returns>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            // The cached static array is returned, not a copy. A caller that writes into it
            // changes the list for every later caller.
            return UltraLicenseAttribute.products;
        }
        #endregion //GetLicensedWithProducts

        #endregion //Base Class Overrides
    }
}

namespace System.Drawing
{
	#region BitmapSuffixInSameAssemblyAttribute
	/// <summary>
	/// Used to signify that the .bmp resources of the assembly are suffixed with a value.
	/// </summary>
	[AttributeUsage( AttributeTargets.Assembly )]
	internal class BitmapSuffixInSameAssemblyAttribute : System.Attribute
	{
		/// <summary>
		/// Creates a new BitmapSuffixInSameAssemblyAttribute.
		/// </summary>
		public BitmapSuffixInSameAssemblyAttribute( ) {}
	}
	#endregion BitmapSuffixInSameAssemblyAttribute
}

namespace Infragistics
{
	/// <summary>
	/// Used for the feature api.
	/// </summary>
	internal static class FeatureInfo
	{
		/// <summary>
		/// 9.2.x features
		/// </summary>
		internal const string Version_9_2 = "9.2";
		/// <summary>
		/// These strings are identifiers passed to feature tracking. Renaming a value changes what
		/// is recorded; the constant name can change freely.
		/// </summary>
		internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators"; 
		internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor"; 
		internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages"; 
		internal const string FeatureName_UltraTilePanel = "UltraTilePanel"; 
		internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView"; 
		internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance"; 

		/// <summary>
		/// 10.1.x features
		/// </summary>
		internal const string Version_10_1 = "10.1";
		/// <summary>
		/// The 10.1 group mixes feature names with a sub-feature name, told apart only by the
		/// FeatureName_ or SubFeatureName_ prefix.
		/// </summary>
		internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		internal const string FeatureName_UltraGanttView = "UltraGanttView";
		internal const string FeatureName_UltraSplitter = "UltraSplitter";
		internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
		/// <summary>
		/// The value is "TaskSettings", not a name prefixed with the parent feature. The
		/// UltraGanttView pairing exists only in the constant name.
		/// </summary>
		internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

		/// <summary>
		/// 10.2.x features.
		/// </summary>
		internal const string Version_10_2 = "10.2";
		/// <summary>
		/// This value repeats the feature prefix inside the string, unlike the sub-feature naming
		/// used in 10.1.
		/// </summary>
		internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";

		/// <summary>
		/// The value string differs from the constant name. Tracking records the string, not the
		/// identifier.
		/// </summary>
		internal const string FeatureName_UltraFormManager = "UltraGridWordWriter";
		
		/// <summary>
		/// Listed under the 10.2 version marker by position only. No code here ties a feature to
		/// its version constant.
		/// </summary>
		internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

		/// <summary>
		/// 10.3.x features.
		/// </summary>
		internal const string Version_10_3 = "10.3";
		/// <summary>
		/// Values in this file use several spelling styles: plain, underscored, and spaced. Each
		/// string is matched exactly as written.
		/// </summary>
		internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

		/// <summary>
		/// 11.1.X features
		/// </summary>
		internal const string Version_11_1 = "11.1";
		internal const string FeatureName_IGWord = "IGWord";
		internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
		/// <summary>
		/// The constant name and its value are spelled differently. Only the value is recorded.
		/// </summary>
		internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
		internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const string FeatureName_IGWordDOM = "IGWordDOM";
		
		/// <summary>
		/// 11.2.X features
		/// </summary>
		internal const string Version_11_2 = "11.2";
		/// <summary>
		/// This value contains spaces, so any consumer that splits or keys on whitespace would see
		/// more than one word.
		/// </summary>
		internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const string FeatureName_IGGrammar = "IGGrammar";
		
		/// <summary>
		/// 11.2 subfeatures
		/// </summary>
		internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";
		
		/// <summary>
		/// 12.1.X features
		/// </summary>
		internal const string Version_12_1 = "12.1";
		/// <summary>
		/// The value carries an "UltraGanttView" prefix, while the other GanttView values here do
		/// not.
		/// </summary>
		internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const string FeatureName_ExcelTables = "ExcelTables";
		internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		
		/// <summary>
		/// 12.2.X features
		/// </summary>
		internal const string Version_12_2 = "12.2";
		/// <summary>
		/// Spaced free text rather than an identifier-style value.
		/// </summary>
		internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
		
		/// <summary>
		/// 13.1 features
		/// </summary>
		internal const string Version_13_1 = "13.1";
		/// <summary>
		/// Parent feature of the two touch sub-features below.
		/// </summary>
		internal const string FeatureName_TouchSupport = "Touch Support";
		internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
        /// <summary>
        /// Indented with spaces, unlike its neighbours. This affects layout only.
        /// </summary>
        internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		
		/// <summary>
		/// 13.1 subfeatures
		/// </summary>
		internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		/// <summary>
		/// A generic word; it is distinguishable only in combination with its parent feature.
		/// </summary>
		internal const string SubFeatureName_TouchSupport_Panning = "Panning";

		/// <summary>
		/// 13.2 features
		/// </summary>
		internal const string Version_13_2 = "13.2";
		internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";
		internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";
		/// <summary>
		/// The value names only the style, with no "Ribbon" in the string.
		/// </summary>
		internal const string FeatureName_Office2013Ribbon = "Office 2013";
		internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";
		internal const string FeatureName_UltraTreePrinting = "Tree Printing";
		
		/// <summary>
		/// Grouped under 13.2 by position.
		/// </summary>
		internal const string FeatureName_TouchRibbon = "Touch Ribbon";
		internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";

		internal const string FeatureName_ExcelHyperlinks = "ExcelHyperlinks";
		
		/// <summary>
		/// 14.1 features
		/// </summary>
		internal const string Version_14_1 = "14.1";
		internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";
		internal const string FeatureName_RightToLeft = "RightToLeft";
		internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";
		/// <summary>
		/// Underscore-separated words, unlike the 10.3 ribbon names.
		/// </summary>
		internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";
		/// <summary>
		/// Underscore-separated words; it must match this exact casing wherever it is compared.
		/// </summary>
		internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";

		/// <summary>
		/// 14.2 features
		/// </summary>
		internal const string Version_14_2 = "14.2";
		internal const string FeatureName_UltraCarousel = "UltraCarousel";
		
		/// <summary>
		/// Grouped under 14.2 by position, following a blank line.
		/// </summary>
		internal const string FeatureName_FlatDataSource = "FlatDataSource";

		internal const string FeatureName_ExcelProtection = "ExcelProtection";

		/// <summary>
		/// 15.1 features
		/// </summary>
		internal const string Version_15_1 = "15.1";
		/// <summary>
		/// The value repeats the "FeatureName_" prefix inside the string itself.
		/// </summary>
		internal const string FeatureName_AnimatedGIFSupport = "FeatureName_AnimatedGIFSupport";
		internal const string FeatureName_WordBulletLists = "WordBulletLists";
		/// <summary>
		/// The value is shorter than the constant name and uses a "Dock_" prefix.
		/// </summary>
		internal const string FeatureName_UltraDockManagerCloseButtonLocation = "Dock_CloseButtonLocation";

		/// <summary>
		/// 15.2 features
		/// </summary>
		internal const string Version_15_2 = "15.2";
		internal const string FeatureName_DataValidation = "DataValidation";
		internal const string FeatureName_UltraGridHeaderEditors = "UltraGridHeaderEditors";
		/// <summary>
		/// Underscore form, while 13.2 used "Office 2013" with a space.
		/// </summary>
		internal const string FeatureName_Office2013Theming = "Office2013_Theming";
		internal const string FeatureName_UltraSpreadsheet = "UltraSpreadsheet";

		internal const string FeatureName_WinGrid_SummaryRowHeight = "WinGrid_SummaryRowHeight";

		/// <summary>
		/// The value omits the UltraMessageBox part that the constant name carries.
		/// </summary>
		internal const string FeatureName_UltraMessageBox_WindowsLocation = "Windows_Location";

		internal const string FeatureName_OLAP_DataAdapter = "OLAP_DataAdapter";

		/// <summary>
		/// A single generic word; the toolbars-manager scope exists only in the constant name.
		/// </summary>
		internal const string FeatureName_UltraToolbarsManager_Notifications = "Notifications";

		/// <summary>
		/// 16.1 features
		/// </summary>
		internal const string Version_16_1 = "16.1";

		/// <summary>
		/// No separators in the value.
		/// </summary>
		internal const string FeatureName_GridExpandCollapseChildBands = "GridExpandCollapseChildBands";
		internal const string FeatureName_GridCollapsibleColumnGroups = "GridCollapsibleColumnGroups";
		internal const string FeatureName_AutoEditMode = "AutoEditMode";

		/// <summary>
		/// 16.2 features
		/// </summary>
		internal const string Version_16_2 = "16.2";
		internal const string FeatureName_UltraOfficeNavBar = "UltraOfficeNavBar";
		internal const string FeatureName_NewUltraColorPicker = "NewUltraColorPicker";
        /// <summary>
        /// Indented with spaces, unlike its neighbours.
        /// </summary>
        internal const string FeatureName_UltraZoomPanel = "UltraZoomPanel";

		/// <summary>
		/// 17.1 Features
		/// </summary>
		internal const string Version_17_1 = "17.1";
		/// <summary>
		/// Under the 17.1 marker.
		/// </summary>
		internal const string FeatureName_UltraRadioButton = "UltraRadioButton";
		internal const string FeatureName_SpinningAcrossMaskSections = "SpinningAcrossMaskSections";
		internal const string FeatureName_EraSupportForMasks = "EraSupportForMasks";
		internal const string FeatureName_UltraPeekPopup = "UltraPeekPopup";
		internal const string FeatureName_GridEditableHeaders = "GridEditableHeaders";

		/// <summary>
		/// 17.2 Features
		/// </summary>
		internal const string Version_17_2 = "17.2";
	}
}

namespace Infragistics.Win.Pager
{
	#region PagerControlResizeEventHandler

	/// <summary>
	/// Delegate that describes the params passed to you when a the <see cref="Infragistics.Win.Pager.UltraPagerEditor.PagerControlResize"/> event occurs.
	/// </summary>
	/// <param name="sender">The object that is causing the event to fire - typically the <see cref="Infragistics.Win.Pager.UltraPagerEditor"/></param>
	/// <param name="e">The <see cref="Infragistics.Win.Pager.PagerControlResizeEventArgs"/> instance containing the event data.</param>
	/// <seealso cref="Infragistics.Win.Pager.UltraPagerEditor.PagerControlResize"/>
	public delegate void PagerControlResizeEventHandler( object sender, Infragistics.Win.Pager.PagerControlResizeEventArgs e );

	#endregion // PagerControlResizeEventHandler

    #region PagerDisplayStyle

    /// <summary>
    /// Settings which define the way the scroll buttons will appear in the Pager.
    /// </summary>
    /// <seealso cref="UltraPagerEditor.DisplayStyle"/>
    public enum PagerDisplayStyle
    {
        /// <summary>
        /// Standard display style. Scroll buttons in the Pager look like a scroll buttons.
        /// </summary>
        Standard,

        /// <summary>
        /// OfficeXP display style.
        /// </summary>
        OfficeXP,

        /// <summary>
        /// Office2003 display style.
        /// </summary>
        Office2003,

        /// <summary>
        /// VisualStudio2005 display style.
        /// </summary>
        VisualStudio2005,

        /// <summary>
        /// Office2007 display style.
        /// </summary>
        Office2007,

        /// <summary>
        /// WindowsVista display style.
        /// </summary>
        WindowsVista,

        /// <summary>
        /// ScenicRibbon display style.
        /// </summary>
        ScenicRibbon,

        /// <summary>
        /// Office2010 display style.
        /// </summary>
        Office2010,

        /// <summary>
        /// Office2013 display style.
        /// </summary>
        Office2013,
    }
    #endregion //PagerDisplayStyle

	#region PagerInfoPropertyIds Enum

	/// <summary>
	/// Specifies the key for a particular <see cref="Infragistics.Win.Pager.PagerPropInfo"/> object.
	/// </summary>
	/// <seealso cref="Infragistics.Win.Pager.PagerPropInfo"/>
    public enum PagerInfoPropertyIds
	{
		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is ScrollButtonAppearance.
		/// </summary>
		ScrollButtonAppearance,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is HotTrackScrollButtonAppearance.
		/// </summary>
		HotTrackScrollButtonAppearance,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is ContentAreaAppearance.
		/// </summary>
		ContentAreaAppearance,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is AutoScroll.
		/// </summary>
		AutoScroll,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is Orientation.
		/// </summary>
		Orientation,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is ButtonExtent.
		/// </summary>
		ButtonExtent,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is BorderStyle.
		/// </summary>
		BorderStyle,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is ContentAreaBorderStyle.
		/// </summary>
		ContentAreaBorderStyle,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is ButtonStyle.
		/// </summary>
		ButtonStyle,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is ScrollIncrement.
		/// </summary>
		ScrollIncrement,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is Position.
		/// </summary>
		Position,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is PagerInfo.
		/// </summary>
		PagerInfo,

		/// <summary>
		/// Specifies <see cref="Infragistics.Win.Pager.PagerPropInfo.Key"/> is DisplayStyle.
		/// </summary>
		DisplayStyle,
	}

	#endregion //PagerInfoPropertyIds

}

namespace Infragistics.Win.UltraWinToolbars
{
	#region ActiveEditType Enum

	/// <summary>
	/// Identifies which field is being edited. None (0) is the default value of the enum.
	/// </summary>
	internal enum ActiveEditType
	{
		None		= 0,
		Category	= 1,
		Caption		= 2,
		Key			= 3,
		Shortcut	= 4,
	}
	#endregion // ActiveEditType Enum
	#region AfterMiniToolbarHiddenEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterMiniToolbarHiddenEventHandler( object sender, AfterMiniToolbarHiddenEventArgs e );

	#endregion AfterMiniToolbarHiddenEventHandler
	#region AfterMiniToolbarShownEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterMiniToolbarShownEventHandler( object sender, AfterMiniToolbarShownEventArgs e );

	#endregion AfterMiniToolbarShownEventHandler
	#region AfterNavigationEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterNavigationEventHandler( object sender, AfterNavigationEventArgs e );

	#endregion // AfterNavigationEventHandler
	#region AfterRibbonCustomizationDialogClosedEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterRibbonCustomizationDialogClosedEventHandler( object sender, AfterRibbonCustomizationDialogClosedEventArgs e );

	#endregion AfterRibbonCustomizationDialogClosedEventHandler
	#region AfterToolDragEventHandler

    /// <summary>
    ///  A delegate used to point to methods that handles the <see cref="UltraToolbarsManager.AfterDrag"/> event of the <see cref="UltraToolbarsManager"/>.
    /// </summary>
	/// <param name="sender"><see cref="UltraToolbarsManager"/> instance which raised the event.</param>
	/// <param name="e">Instance of <see cref="AfterToolDragEventArgs"/>.</param>
    /// <seealso cref="UltraToolbarsManager.AfterDrag"/>
    /// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterToolDragEventHandler( object sender, AfterToolDragEventArgs e );

	#endregion AfterToolDragEventHandler
	#region AfterToolEnterEditModeEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterToolEnterEditModeEventHandler( object sender, AfterToolEnterEditModeEventArgs e );

	#endregion AfterToolEnterEditModeEventHandler
	#region AfterToolExitEditModeEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void AfterToolExitEditModeEventHandler( object sender, AfterToolExitEditModeEventArgs e );

	#endregion AfterToolExitEditModeEventHandler	
	#region AllowDuplicates enum

	/// <summary>
	/// Consulted through IToolsCollectionOwner.AllowDuplicateKeysInCollection. The values run from
	/// most to least permissive.
	/// </summary>
	internal enum AllowDuplicates
	{
		Always					= 0,
		/// <summary>
		/// The middle setting: duplicates are allowed only in the case its name covers.
		/// </summary>
		AllowMergePlaceholderDuplicates = 1,
		Never					= 2,
	}
	#endregion // AllowDuplicates enum
    #region ApplicationMenu2010DisplayStyle

    /// <summary>
    /// Enumeration of possible values of the <see cref="Infragistics.Win.UltraWinToolbars.ApplicationMenu2010.DisplayStyle"/> property.
    /// </summary>
    public enum ApplicationMenu2010DisplayStyle
    {
        /// <summary>
        /// The application button will appear the same as the other buttons.
        /// </summary>
        Default = 0,

        /// <summary>
        /// The application button will appear in the Office 2010 style.
        /// </summary>
        Office2010 = 1,

        /// <summary>
        /// The application button will appear in the Office 2013 style.
        /// </summary>
        Office2013 = 2,
    } 
    #endregion //ApplicationMenu2010DisplayStyle

	#region BeforeApplicationMenu2010ClosedEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeApplicationMenu2010ClosedEventHandler( object sender, BeforeApplicationMenu2010ClosedEventArgs e );

	#endregion // BeforeApplicationMenu2010ClosedEventHandler
	#region BeforeApplicationMenu2010DisplayedEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeApplicationMenu2010DisplayedEventHandler( object sender, BeforeApplicationMenu2010DisplayedEventArgs e );

	#endregion // BeforeApplicationMenu2010DisplayedEventHandler
	#region BeforeDisplayCustomizeDialogEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeDisplayCustomizeDialogEventHandler( object sender, BeforeDisplayCustomizeDialogEventArgs e );

	#endregion BeforeDisplayCustomizeDialogEventHandler
	#region BeforeMiniToolbarShownEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeMiniToolbarShownEventHandler( object sender, BeforeMiniToolbarShownEventArgs e );

	#endregion BeforeMiniToolbarShownEventHandler
	#region BeforeNavigationEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeNavigationEventHandler( object sender, BeforeNavigationEventArgs e );

	#endregion // BeforeNavigationEventHandler
	#region BeforeRibbonCustomizationDialogDisplayedEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeRibbonCustomizationDialogDisplayedEventHandler( object sender, BeforeRibbonCustomizationDialogDisplayedEventArgs e );

	#endregion BeforeRibbonCustomizationDialogDisplayedEventHandler
	#region BeforeRibbonGroupDropDownEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeRibbonGroupDropDownEventHandler( object sender, BeforeRibbonGroupDropDownEventArgs e );

	#endregion BeforeRibbonGroupDropDownEventHandler
	#region BeforeRibbonTabDropDownEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeRibbonTabDropDownEventHandler( object sender, BeforeRibbonTabDropDownEventArgs e );

	#endregion BeforeRibbonTabDropDownEventHandler
	#region BeforeRibbonTabSelected

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeRibbonTabSelectedEventHandler( object sender, BeforeRibbonTabSelectedEventArgs e );

	#endregion BeforeRibbonTabSelected	
	#region BeforeShortcutKeyProcessedEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeShortcutKeyProcessedEventHandler( object sender, BeforeShortcutKeyProcessedEventArgs e );

	#endregion BeforeShortcutKeyProcessedEventHandler
	#region BeforeTaskPaneToolSelectedEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeTaskPaneToolSelectedEventHandler( object sender, BeforeTaskPaneToolSelectedEventArgs e );

	#endregion BeforeTaskPaneToolSelectedEventHandler
	#region BeforeToolDropdownEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeToolDropdownEventHandler( object sender, BeforeToolDropdownEventArgs e );

	#endregion // BeforeToolDropdownEventHandler
	#region BeforeToolEnterEditModeEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeToolEnterEditModeEventHandler( object sender, BeforeToolEnterEditModeEventArgs e );

	#endregion BeforeToolEnterEditModeEventHandler
	#region BeforeToolExitEditModeEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeToolExitEditModeEventHandler( object sender, BeforeToolExitEditModeEventArgs e );

	#endregion //BeforeToolExitEditModeEventHandler
	#region BeforeToolbarListDropdownEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void BeforeToolbarListDropdownEventHandler( object sender, BeforeToolbarListDropdownEventArgs e );

	#endregion // BeforeToolbarListDropdownEventHandler
	#region CancelableRibbonGroupEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void CancelableRibbonGroupEventHandler( object sender, CancelableRibbonGroupEventArgs e );

	#endregion // CancelableRibbonGroupEventHandler
	#region CancelableRibbonTabEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void CancelableRibbonTabEventHandler( object sender, CancelableRibbonTabEventArgs e );

	#endregion // CancelableRibbonTabEventHandler
	#region CancelableToolEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void CancelableToolEventHandler( object sender, CancelableToolEventArgs e );

	#endregion // CancelableToolEventHandler
	#region CancelableToolbarEventHandler

	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void CancelableToolbarEventHandler( object sender, CancelableToolbarEventArgs e );

	#endregion // CancelableToolbarEventHandler
	#region CaptionButtonAppearanceResolutionPhase enum

	/// <summary>
	/// The values increase in resolution order, from Initial (0) to Final (5). Code that compares
	/// phases numerically depends on this order.
	/// </summary>
	internal enum CaptionButtonAppearanceResolutionPhase
	{
		Initial		= 0,
		HotTrack	= 1,
		Pressed		= 2,
		Tool		= 3,
		ToolOwner	= 4,
		Final		= 5
	}
	#endregion CaptionButtonAppearanceResolutionPhase enum
	#region CategoryType enum

	/// <summary>
	/// UserDefined is 0 and is therefore the default value.
	/// </summary>
	internal enum CategoryType
	{
		UserDefined,
		UnassignedCommands,
		AllCommands
	}
	#endregion // CategoryType enum
	#region DragItemType Enum

	/// <summary>
	/// Explicit values. TearawayToolbar is 0 and is the default value.
	/// </summary>
	internal enum DragItemType
	{
		TearawayToolbar	= 0,
		Tool			= 1,
		Toolbar			= 2,
	}
	#endregion // DragItemType Enum
	#region DropDownArrowStyle enum

	/// <summary>
	/// The visual style of the drop-down arrow on tools that support drop-downs.
	/// </summary>
	public enum DropDownArrowStyle
	{
		/// <summary>
		/// The <see cref="UltraToolbarsManager"/>'s <see cref="UltraToolbarsManager.DropDownArrowStyle"/> defines the drop-down button arrow style for this object.
		/// </summary>
		Default				= 0,

		/// <summary>
		/// The drop-down button doesn't display a drop-down arrow.
		/// </summary>
		None				= 1,

		/// <summary>
		/// The arrow portion of the button is always separated from the rest of the button by a visible border.
		/// </summary>
		Standard			= 2,

		/// <summary>
		/// The arrow portion of the button has a distinct button area from the rest of the item.
		/// </summary>
		Segmented			= 3,

		/// <summary>
		/// The arrow portion of the button has a distinct button area from the rest of the item, which behaves as a state button.
		/// </summary>
		SegmentedStateButton = 4,
	}
	#endregion // DropDownArrowStyle enum
	#region DropDownLocation enum

	/// <summary>
	/// The explicit values fix the order Above, Below, Left, Right.
	/// </summary>
	internal enum DropDownLocation
	{
		Above=0,		// the drop-down comes out above
		Below=1,		// the drop-down comes out below
		Left=2,			// the drop-down comes out on the left
		Right=3,		// the drop-down comes out on the right
	}
	#endregion // DropDownLocation enum
	#region EnterEditModeSource enum

	/// <summary>
	/// Unspecified (0) is the default when no source is given.
	/// </summary>
	internal enum EnterEditModeSource
	{
		Unspecified = 0,
		Keyboard = 1,
		ClickOnEditor = 2,
		ClickOnLabel = 3
	} 
	#endregion // EnterEditModeSource enum	
	#region EventGroups Enum

	/// <summary>
	/// Enumerartion used to specify which event group is desired during serialization.
	/// </summary>
	public enum EventGroups
	{
		/// <summary>
		/// Specifies serialization of both Tool Before and After events.
		/// </summary>
		AllEvents,

		/// <summary>
		/// Specifies serialization of only the Tool Before events.
		/// </summary>
		BeforeEvents,

		/// <summary>
		/// Specifies serialization of only the Tool After events.
		/// </summary>
		AfterEvents
	}
	#endregion // EventGroups Enum
	#region FileMenuButtonStyle enum

	/// <summary>
	/// None (0) is the default value.
	/// </summary>
	internal enum FileMenuButtonStyle
	{
		None = 0,
		Orb = 1,
		TabShaped = 2
	}
	#endregion // FileMenuButtonStyle enum
	#region FileMenuStyle Enum

	/// <summary>
	/// Specifies style of file menu.
	/// </summary>
	public enum FileMenuStyle
	{
		/// <summary>
		/// File menu will be hidden.
		/// </summary>
		None,

		/// <summary>
		/// File menu will appear as an application menu.
		/// </summary>
		ApplicationMenu,

		/// <summary>
		/// File menu will appear in Office 2010 style.
		/// </summary>
		ApplicationMenu2010,
	}
	#endregion // FileMenuStyle Enum
	#region GalleryArea Enum
	/// <summary>
	/// Specifies an area in a <see cref="GalleryTool"/>
	/// </summary>
	public enum GalleryArea : int
	{

		/// <summary>
		/// specifies the drop-down area of a <see cref="GalleryTool"/>.
		/// </summary>
		DropDown = 0,

		/// <summary>
		/// specifies the preview area of a <see cref="GalleryTool"/>.
		/// </summary>
		Preview = 1
	} 
	#endregion // GalleryArea Enum
	#region GalleryPreviewInfoPropertyIds Enum
	/// <summary>
	/// Keys for gallery preview values: AvailableHeight is 0 and CurrentRow is 1.
	/// </summary>
	internal enum GalleryPreviewInfoPropertyIds
	{
		AvailableHeight = 0,
		CurrentRow = 1
	} 
	#endregion // GalleryPreviewInfoPropertyIds Enum
	#region GalleryToolFilterChangeEventHandler
	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void GalleryToolFilterChangeEventHandler( object sender, GalleryToolFilterChangeEventArgs e ); 
	#endregion GalleryToolFilterChangeEventHandler
	#region GalleryToolItemEventHandler
	/// <summary>
	/// Delegate used for event handling.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void GalleryToolItemEventHandler( object sender, GalleryToolItemEventArgs e ); 
	#endregion GalleryToolItemEventHandler
	#region GrabHandleStyle Enum

	/// <summary>
	/// Specifies the style of grab handle displayed within a toolbar.
	/// </summary>
	public enum GrabHandleStyle
	{
		/// <summary>
		/// Grab handle style defined by the <see cref="UltraToolbarsManager"/>.
		/// </summary>
		Default,

		/// <summary>
		/// Grab handles are hidden.
		/// </summary>
		None,

		/// <summary>
		/// Grab handle style designed to show for Office XP.
		/// </summary>
		OfficeXP,

		/// <summary>
		/// Grab handle style designed to show for Office2000.
		/// </summary>
		Office2000,

		/// <summary>
		/// Grab handle style designed to show for Office2003.
		/// </summary>
		Office2003,

		/// <summary>
		/// Grab handle style that hides the glyph within the grab handle.
		/// </summary>
		NoGlyph,

        /// <summary>
        /// Grab handle style designed to show for Office2013.
        /// </summary>
        Office2013
	}
	#endregion // GrabHandleStyle Enum
	#region IControlContainerExtraSharedProps Interface

	/// <summary>
	/// Implemented by tools that host a Control. SyncControlWithName returns a bool whose meaning
	/// is defined by its implementers.
	/// </summary>
	internal interface IControlContainerExtraSharedProps
	{
		Control Control { get; set; }
		bool SyncControlWithName( bool allowUpdateControlName );
	}
	#endregion // IControlContainerExtraSharedProps Interface	
	#region IKeyTipContainer Interface

	/// <summary>
	/// A container that lists key tip providers and can be deactivated. ReuseParentKeyTips is
	/// reported per container.
	/// </summary>
	internal interface IKeyTipContainer
	{
		void Deactivate( );
		
		IKeyTipProvider[] GetKeyTipProviders( );
		
		bool ReuseParentKeyTips { get; }
	}
	#endregion // IKeyTipContainer Interface
	#region IKeyTipProvider Interface

	/// <summary>
	/// One key tip target. It declares a typed Equals overload in addition to object.Equals, so
	/// implementers should keep the two consistent.
	/// </summary>
	internal interface IKeyTipProvider
	{
		bool Activate();
		
		bool Equals( IKeyTipProvider provider );
		
		IKeyTipContainer GetContainer();

		ContentAlignment Alignment { get; }
		
		string AutoGeneratePrefix { get; }
		
		string Caption { get; }
		
		bool DeactivateParentContainersOnActivate { get; }
		
		bool IsEnabled { get; }
		
		bool IsVisible { get; }
		
		string KeyTipValue { get; }
		
		Point Location { get; }
		
		char Mnemonic { get; }
		
		Control OwningControl { get; }
	}
	#endregion // IKeyTipProvider Interface	
	#region IKeyTipProviderWithDelay Interface

	/// <summary>
	/// Extends IKeyTipProvider for activations that may finish later. ActivationDelayComplete is
	/// the signal expected after a Delay result.
	/// </summary>
	internal interface IKeyTipProviderWithDelay : IKeyTipProvider
	{
		/// <summary>
		/// May return Succeeded, Failed or Delay.
		/// </summary>
		KeyTipActivationResult ActivateWithPotentialDelay();

		event EventHandler ActivationDelayComplete;
	}
	#endregion // IKeyTipProviderWithDelay Interface	
	#region IPopupElement Interface

	/// <summary>
	/// Interface derived from elements wishing to support popup within UT.
	/// </summary>
	public interface IPopupElement
	{
		/// <summary>
		/// Called when a popup element would like to show a dropdown
		/// </summary>
		/// <param name="delay"></param>
		void ShowDropdown( bool delay );
	}
	#endregion // IPopupElement Interface
	#region IProcessMnemonic Interface

	/// <summary>
	/// Mnemonic handling for an item. Activate and ProcessMnemonic both return a bool result.
	/// </summary>
	internal interface IProcessMnemonic
	{
		bool IsActive { get; }

		bool Activate();

		bool ProcessMnemonic();
	}
	#endregion // IProcessMnemonic Interface
	#region IProvideToolCustomizeInfo Interface

	/// <summary>
	/// Interface which an element implements to provide information about the tool it represents during customization.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	public interface IProvideToolCustomizeInfo
	{
		/// <summary>
		/// Returns true if the parent of the tool is a <see cref="UltraToolbar"/>
		/// </summary>
		bool OwnerIsToolbar { get; }

		/// <summary>
		/// Returns true if the parent of the tool is a <see cref="PopupMenuTool"/>
		/// </summary>
		bool OwnerIsMenu { get; }

		/// <summary>
		/// The parent of the tool if the <see cref="OwnerIsToolbar"/> property returns true.
		/// </summary>
		UltraToolbar OwningToolbar { get; }

		/// <summary>
		/// The parent of the tool if the <see cref="OwnerIsMenu"/> property returns true.
		/// </summary>
		PopupMenuTool OwningMenu { get; }

		/// <summary>
		/// Returns the associated <see cref="UIElement"/>.
		/// </summary>
		UIElement UIElement { get; }

		/// <summary>
		/// Returns the owner of the tool.
		/// </summary>
		object Owner { get; }
	}
	#endregion // IProvideToolCustomizeInfo Interface
	#region IProvideToolElementResizeInfo Interface

	/// <summary>
	/// Interface which should be implemented by an element which can be dynamically resized.
	/// </summary>
	public interface IProvideToolElementResizeInfo
	{
		/// <summary>
		/// Returns true if the element can be resized in height.
		/// </summary>
		bool CanResizeHeight { get; }

		/// <summary>
		/// Returns true if the element can be resized in width.
		/// </summary>
		bool CanResizeWidth { get; }
	}
	#endregion // IProvideToolElementResizeInfo Interface
	#region IRibbonCustomizationProvider Interface

	/// <summary>
	/// Interface which can be implemented to provide ribbon customization and to display
	/// a ribbon customization dialog.
	/// </summary>
	public interface IRibbonCustomizationProvider
	{
		/// <summary>
		/// Returns the resolved value indicating whether the ribbon may be customized.
		/// </summary>
		bool AllowRibbonCustomizationResolved { get; }

		/// <summary>
		/// Returns the resolved value indicating whether the quick access toolbar may be customized.
		/// </summary>
		bool AllowQATCustomizationResolved { get; }

		/// <summary>
		/// Displays the customization dialog.
		/// </summary>
		DialogResult ShowCustomizationDialog( UltraToolbarsManager manager, RibbonCustomizationType customizationType );
	}
	#endregion // IRibbonCustomizationProvider Interface
	#region IToolProvider Interface

	/// <summary>
	/// Interface which can be implemented to provide deferred creation of tool instances.
	/// </summary>
	public interface IToolProvider
	{
		/// <summary>
		/// Creates a <see cref="ToolBase"/> instance.
		/// </summary>
		/// <param name="toolID">Specifies the implementation id of the tool.</param>
		/// <param name="key">The key of the <see cref="ToolBase"/> being created.</param>
		/// <returns>The instance of the <see cref="ToolBase"/> which will be used.</returns>
		/// <seealso cref="UltraToolbarsManager.ToolProvider"/>
		ToolBase CreateToolInstance( Guid toolID, string key );
	}
	#endregion // IToolProvider Interface
	#region IToolsCollectionOwner Interface

	/// <summary>
	/// Hooks a tools collection calls on its owner. Each query receives the collection, so one
	/// owner can answer differently for each collection.
	/// </summary>
	internal interface IToolsCollectionOwner
	{
		UltraToolbarsManager ToolbarsManager { get; }

		object Object { get; }

		bool CollectionIsReadOnly( ToolsCollectionBase toolsCollection );

		AllowDuplicates AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection );

		bool AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection );

		bool CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection );

		void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Called before removal, with a separate call afterward, so an owner can act while the
		/// tool is still in the collection.
		/// </summary>
		void OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		void OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		bool CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection );
	}
	#endregion // IToolsCollectionOwner Interface	
	#region IUltraToolbarsManagerDesigner Interface

	/// <summary>
	/// The designer contract. Because it extends IDisposable, implementers own their cleanup.
	/// </summary>
	internal interface IUltraToolbarsManagerDesigner : IDesigner, IDisposable
	{
		bool IsInheritedReadOnly { get; }
		DialogResult ShowDialogInternal( Form form, IWin32Window owner );
		void ShowNewToolbarDialog();

		void VerifyDesignModeState();
	}
	#endregion // IUltraToolbarsManagerDesigner Interface	
	#region ItemStyle Enum

	/// <summary>
	/// Specifies the normal visual style for tools.
	/// </summary>
	public enum ItemStyle
	{
		/// <summary>
		/// Tool behaves just like a normal button. 
		/// </summary>
		Button,

		/// <summary>
		/// Tool is a state which can be toggled between checked and unchecked.
		/// </summary>
		StateButton
	}
	#endregion // ItemStyle Enum
	#region KeyTipActivationResult Enum

	/// <summary>
	/// Succeeded is 0 and is the default value. Delay pairs with IKeyTipProviderWithDelay.
	/// </summary>
	internal enum KeyTipActivationResult
	{
		Succeeded,
		Failed,
		Delay
	} 
	#endregion // KeyTipActivationResult Enum
	#region LabelMenuDisplayStyle Enum

	/// <summary>
	/// Specifies the display style for the menu header.
	/// </summary>
	public enum LabelMenuDisplayStyle
	{	
		/// <summary>
		/// The <see cref="PopupMenuTool.LabelMenuDisplayStyle"/> is defined by the <see cref="UltraToolbarsManager"/>'s <see cref="UltraToolbarsManager.DefaultPopupMenuLabelMenuDisplayStyle"/>.
		/// </summary>
		Default,

		/// <summary>
		/// The menu header is displayed like it would normally appear in a popup menu.
		/// </summary>
		Standard,

		/// <summary>
		/// The menu header is displayed as a header.
		/// </summary>
		Header,
	}
	#endregion // LabelMenuDisplayStyle Enum
	#region MdiMergeState

	/// <summary>
	/// Flags values. ReplacedByMdiMerge is 3, which includes the HiddenByMdiMerge bit (1), so
	/// testing (state &amp; HiddenByMdiMerge) is also true for a replaced item.
	/// </summary>
	[Flags()]
	internal enum MdiMergeState
	{
		/// <summary>
		/// Zero, meaning no merge state; a bitwise test against it is always false.
		/// </summary>
		None										= 0,
		HiddenByMdiMerge							= 1,
		ReplacedByMdiMerge							= 3,
		/// <summary>
		/// 4 is a single bit and does not overlap 1 or 3's bits beyond those two.
		/// </summary>
		CreatedInstanceToHostChildTool				= 4,
		ExistingParentReplacedByMdiChildMenu		= 8,
		CreatedInstanceAndRootToHostChildMenu		= 16,
	}
	#endregion // MdiMergeState
	#region MdiWindowListCommandDisplayStyle Enum

	/// <summary>
	/// Specifies how an mdi window list command is displayed.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.MdiWindowListCommandDisplayStyle"/>
	public enum MdiWindowListCommandDisplayStyle
	{
		/// <summary>
		/// The command is hidden.
		/// </summary>
		Hide,

		/// <summary>
		/// The command is displayed on the menu.
		/// </summary>
		DisplayOnMenu,

		/// <summary>
		/// The command is displayed on the dialog.
		/// </summary>
		DisplayOnDialog,

		/// <summary>
		/// The command is displayed on the menu and on the dialog.
		/// </summary>
		DisplayOnMenuAndDialog
	}
	#endregion // MdiWindowListCommandDisplayStyle Enum	
	#region MenuAnimationStyle Enum

	/// <summary>
	/// Specifies the animation used whenever a menu is shown.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.MenuAnimationStyle"/>
	public enum MenuAnimationStyle
	{
		/// <summary>
		/// Menu is displayed with no animation.
		/// </summary>
		None,

		/// <summary>
		/// Menu is displayed using a random sequence.
		/// </summary>
		Random,

		/// <summary>
		/// Menu unfolds into position.
		/// </summary>
		Unfold,

		/// <summary>
		/// Menu slides into position.
		/// </summary>
		Slide,

		/// <summary>
		/// Menu is displayed using smooth fade-in effect.
		/// </summary>
		Fade
	}
	#endregion // MenuAnimationStyle Enum
	#region MenuMergeType Enum

	/// <summary>
	/// Specifies how a menu is merged.
	/// </summary>
	public enum MenuMergeType
	{
		/// <summary>
		/// Menu is merged using its default behavior.
		/// </summary>
		Default,

		/// <summary>
		/// Menu should be added to those already in the list.
		/// </summary>
		Add,

		/// <summary>
		/// Child tools are merged into this tool.
		/// </summary>
		MergeItems,

		/// <summary>
		/// Menu should be removed from the list.
		/// </summary>
		Remove,

		/// <summary>
		/// Menu should replace the items in the list.
		/// </summary>		
		Replace
	}
	#endregion // MenuMergeType Enum
	#region MiniToolbarAutoShow Enum

	/// <summary>
	/// Specifies conditions for when the mini toolbar should be automatically shown.
	/// </summary>
	public enum MiniToolbarAutoShow
	{
		/// <summary>
		/// Mini toolbars will not be automatically shown and need to be manually triggered
		/// </summary>
		Never = 0,

		/// <summary>
		/// If the mouse is right-clicked then the mini toolbar will be shown.
		/// </summary>
		OnContextMenuClick = 1	
	}
	#endregion // MiniToolbarAutoShow Enum
	#region MultiMonitorDropDownBehavior Enum

	/// <summary>
	/// Specifies the multiple monitor support for toolbar manager when shifting a dropdown to stay on a monitor.
	/// <seealso cref="UltraToolbarsManager.MultiMonitorDropDownBehavior"/>
	/// </summary>
	public enum MultiMonitorDropDownBehavior
	{
		/// <summary>
		/// The tool will be shifted to be on the same monitor as its exclusion rect.
		/// </summary>
		ShiftToMonitorWithExclusionRect = 0,

		/// <summary>
		/// The tool will be shifted to be on the same monitor as the cursor.
		/// </summary>
		ShiftToMonitorWithCursor = 1,

		/// <summary>
		/// The tool will use the monitor with the cursor.
		/// </summary>
		UseMonitorWithCursor = 2,

		/// <summary>
		/// The tool will use the monitor with the larger portion of the drop rectangle.
		/// </summary>
		UseMonitorWithLargerDropRectPortion = 3,

		/// <summary>
		/// The tool will be positioned where it should be with no regard for what monitor it may appear on.
		/// </summary>
		None = 4,

		/// <summary>
		/// The tool will use the setting of the <see cref="UltraToolbarsManager"/>'s <see cref="UltraToolbarsManager.MultiMonitorDropDownBehavior"/> property.
		/// </summary>
		Default = 5
	}
	#endregion // MultiMonitorDropDownBehavior Enum	
	#region NavigationAction enum

	/// <summary>
	/// Keyboard navigation moves. Order is implicit, starting from Up = 0.
	/// </summary>
	internal enum NavigationAction
	{
		Up,
		Down,
		Left,
		Right,
		PageDown,
		PageUp,
		Home,
		End
	}
	#endregion // NavigationAction enum	
	#region NavigationButtonStyle enum

	/// <summary>
	/// Defines the navigation button style.
	/// </summary>
	public enum NavigationButtonStyle
	{
		/// <summary>
		/// Defined by <see cref="UltraToolbarsManager.NavigationButtonStyle"/>.
		/// </summary>
		Default,

		/// <summary>
		/// The tool will not appear.
		/// </summary>
		None,

		/// <summary>
		/// Typical staight through navigation.
		/// </summary>
		Linear,

		/// <summary>
		/// Typical Browser navigation.
		/// </summary>
		History		
	} 
	#endregion // NavigationButtonStyle enum
	#region NavigationSource enum
	/// <summary>
	/// Specifies the cause of the resulting navigation.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.AfterNavigation"/>
	/// <seealso cref="UltraToolbarsManager.BeforeNavigation"/>
	public enum NavigationSource
	{
		/// <summary>
		/// Another element programmatically or manually navigated.
		/// </summary>
		Manual,
		
		/// <summary>
		/// The user clicked the back-button.
		/// </summary>
		BackButton,
		
		/// <summary>
		/// The user clicked the forward-button.
		/// </summary>
		ForwardButton,

		/// <summary>
		/// The user clicked on a navigation drop-down.
		/// </summary>
		DropDownList,
	} 
	#endregion // NavigationSource enum	
	#region NavigationToolbarButtonType enum

	/// <summary>
	/// Specifies the type of navigation button.
	/// </summary>
	public enum NavigationToolbarButtonType
	{
		/// <summary>
		/// Indicates that the tool represents the Back button.
		/// </summary>
		Back,

		/// <summary>
		/// Indicates that the tool represents the Forward button.
		/// </summary>
		Forward,

		/// <summary>
		/// Indicates that the toll represents the Recent History button.
		/// </summary>
		RecentHistory
	}
	#endregion // NavigationToolbarButtonType enum
	#region NavigationToolbarMenuItemType enum

	/// <summary>
	/// Back is 0 and is the default value.
	/// </summary>
	internal enum NavigationToolbarMenuItemType
	{
		Back,
		Current,
		Forward
	}
	#endregion // NavigationToolbarMenuItemType enum	
	#region PopupItemInfo Enum

	/// <summary>
	/// Flags values that combine, for example Active | Selected = 3. Normal (0) means no flag is
	/// set.
	/// </summary>
	[Flags()]
	internal enum PopupItemInfo
	{
		Normal						=	0,
		Active						=	1,
		Selected					=	2,
		LabelHeader					=	4,
		NavigationMenuItem			=	8,
		/// <summary>
		/// The back and forward navigation flags are separate bits, presumably used together with
		/// NavigationMenuItem (8).
		/// </summary>
		NavigationMenuItemBack		=	16,
		NavigationMenuItemForward	=	32
	}
	#endregion // PopupItemInfo Enum
	#region PopupStyle Enum

	/// <summary>
	/// Specifies how a menu is going to be displayed.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.DefaultPopupStyle"/>
	/// <seealso cref="PopupMenuTool.PopupStyle"/>
	public enum PopupStyle
	{
		/// <summary>
		/// The <see cref="UltraToolbarsManager"/>'s <see cref="UltraToolbarsManager.DefaultPopupStyle"/> defines the popup style for this object.
		/// </summary>
		Default,

		/// <summary>
		/// Displays the dropdown as a menu.
		/// </summary>
		Menu,

		/// <summary>
		/// Displays the dropdown with the items in a toolbar.
		/// </summary>
		Toolbar
	}
	#endregion // PopupStyle Enum
}
