/*
 * Resolves a named resource inside a named style library through StyleManager and caches the
 * resulting AppearanceInfo together with the library and its version. Changing ResourceName or
 * LibraryName clears that cache. CreateFont, GetPropertyValue and HavePropertiesBeenSet call
 * VerifyCache first, which rebuilds only when a library name is set and the cached library is
 * missing or its Version has changed. The three Merge methods call VerifyCacheImpl directly, so
 * they resolve again on every call. When no info resolves, reads fall back to the caller's value
 * or appearance.
 */
#region Using directives

using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Threading;

#endregion

namespace Infragistics.Win.AppStyling
{
    internal class StyleResource : DisposableObject
    {
        /// <summary>
        /// Lock held by VerifyCacheImpl while the library and info fields are reassigned.
        /// </summary>
        private readonly object SyncObject = new object();

        private string resourceName;
        private string libraryName;

        // Cached information about the resource.
        private StyleManager.StyleSetLibrary library;
        /// <summary>
        /// Library Version captured at resolution time; VerifyCache compares it with the live
        /// Version to detect a changed library. It is 0 when no library was found.
        /// </summary>
        private int libraryVersion;
        private AppearanceInfo info;

        
        /// <summary>
        /// Initializes a new instance of <see cref="StyleResource"/>.
        /// </summary>
        public StyleResource()
        {
        }

        
        public string ResourceName
        {
            get { return this.resourceName; }
            set 
            {
                // Assigning the same name keeps the cache, so repeated sets cost nothing.
                if (value != this.resourceName)
                {
                    this.resourceName = value;
                    this.ClearCache();
                }
            }
        }

        public string LibraryName
        {
            get { return this.libraryName; }
            set 
            {
                // Null becomes empty, so null and empty names behave alike in
                // ShouldSerializeLibraryName and VerifyCache.
                if (value == null)
                    value = String.Empty;

                if (value != this.libraryName)
                {
                    this.libraryName = value;
                    this.ClearCache();
                }
            }
        }

        /// <summary>
        /// Only the two names are copied; the clone starts with an empty cache and resolves on
        /// first use.
        /// </summary>
        public StyleResource Clone()
        {
            StyleResource clone = new StyleResource();
            clone.resourceName = this.resourceName;
            clone.libraryName = this.libraryName;
            return clone;
        }

        /// <summary>
        /// libraryVersion is left as is; a null library alone makes VerifyCache rebuild.
        /// </summary>
        private void ClearCache()
        {
            this.library = null;
            this.info = null;
        }

        /// <summary>
        /// The resource wins if it sets any font flag, with the appearance's font merged in;
        /// otherwise the appearance's own font data is used. Returns null when neither supplies
        /// font settings.
        /// </summary>
        internal Font CreateFont(Font baseFont, float scalingFactor, Appearance appearance)
        {
            this.VerifyCache();

            FontData fontData = null;
            if (this.info != null && (this.info.AppearanceFlags & AppearancePropFlags.FontData) != 0)
                fontData = this.CreateFontData(appearance);
            else if (appearance != null && (appearance.NonDefaultSettings & AppearancePropFlags.FontData) != 0)
                fontData = appearance.FontData;

            if (fontData == null)
                return null;

            return fontData.CreateFont(baseFont, scalingFactor);
        }

        /// <summary>
        /// Reads every font property from info, so it must only be called once info is non-null, as
        /// CreateFont ensures.
        /// </summary>
        private FontData CreateFontData(AppearanceBase appearance)
        {
            FontData fontData = new FontData();

            fontData.Bold = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontBold, true);
            fontData.Italic = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontItalic, true);
            fontData.Name = (string)this.info.GetProperty(AppearancePropFlags.FontName, true);
            fontData.SizeInPoints = (float)this.info.GetProperty(AppearancePropFlags.FontSize, true);
            fontData.Strikeout = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontStrikeout, true);
            fontData.Underline = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontUnderline, true);

            if (appearance != null && (appearance.NonDefaultSettings & AppearancePropFlags.FontData) != 0)
                fontData.Merge(appearance.FontData);

            return fontData;
        }

        /// <summary>
        /// With no resolved resource the caller's value comes back unchanged; otherwise value is
        /// ignored.
        /// </summary>
        internal object GetPropertyValue(AppearancePropFlags property, object value)
        {
            this.VerifyCache();

            if (this.info == null)
                return value;

            return this.info.GetProperty(property, true); // We only ever request information for style library resources.
        }

        /// <summary>
        /// True when any flag in propertiesToCheck is set on the resource; for example, checking
        /// only FontBold returns true when the resource sets just FontBold.
        /// </summary>
        public bool HavePropertiesBeenSet(AppearancePropFlags propertiesToCheck)
        {
            this.VerifyCache();

            if (this.info == null)
                return false;

            return 0 != (this.info.AppearanceFlags & propertiesToCheck);
        }

        /// <summary>
        /// Skips the version check in VerifyCache, so the library is looked up again on each merge.
        /// </summary>
        public void MergeAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.VerifyCacheImpl();

            if (this.info != null)
                this.info.MergeData(ref appearance, ref requestedProps);
        }

        public void MergeAppearanceExclude(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ref AppearancePropFlags excludedProps)
        {
            this.VerifyCacheImpl();

            if (this.info != null)
                this.info.MergeDataExclude(ref appearance, ref requestedProps, ref excludedProps);
        }

        public void MergeAppearanceInclude(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ref AppearancePropFlags includedProps)
        {
            this.VerifyCacheImpl();
            
            if (this.info != null)
                this.info.MergeDataInclude(ref appearance, ref requestedProps, ref includedProps);
        }

        /// <summary>
        /// True when either name is non-empty, because each name alone is state worth persisting.
        /// </summary>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeLibraryName() || this.ShouldSerializeResourceName();
        }

        internal bool ShouldSerializeResourceName() { return this.resourceName != null && this.resourceName.Length > 0; }
        internal bool ShouldSerializeLibraryName() { return this.libraryName != null && this.libraryName.Length > 0; }
        
        /// <summary>
        /// Checks the state of the cache, and updates it if necessary.
        /// </summary>
        private void VerifyCache()
        {
            // If we're using styles, the library name should be a non-empty string.
            if (this.libraryName != null && this.libraryName.Length > 0)
            {
                // If our cache is empty, or our library version is out of date, rebuild
                // our cached values.
                if (this.library == null || this.libraryVersion != this.library.Version)
                    this.VerifyCacheImpl();
            }
        }

        private void VerifyCacheImpl()
        {
            // Note: This is synchronized because it can be called from multiple 
            // threads at once during DrawUIElement phases.
            Monitor.Enter(this.SyncObject);
            try
            {
                StyleManager.StyleSetLibrary _library = StyleManager.GetLibrary(this.libraryName);

                this.library = _library;
                // Storing the version right after the library keeps the pair consistent for the
                // next VerifyCache comparison.
                this.libraryVersion = library != null ? library.Version : 0;
                // Resolved into a local and assigned once, so a missing library or missing resource
                // leaves no stale info from an earlier library, and readers never see a passing null.
                AppearanceInfo _info = null;

                // A library without LibraryInfo leaves info null, so reads fall back to
                // caller-supplied data.
                if (_library != null && _library.LibraryInfo != null )
                    _info = _library.LibraryInfo.GetResource(this.resourceName);

                this.info = _info;
            }
            finally
            {
                Monitor.Exit(this.SyncObject);
            }
        }

        #region OnDispose

        /// <summary>
        /// The names survive disposal, so a later read would resolve the resource again through
        /// VerifyCache.
        /// </summary>
        protected override void OnDispose()
        {
            // Clear our cache.
            this.ClearCache();
        }

        #endregion // OnDispose
    }
}
