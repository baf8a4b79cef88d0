/*
 * Adapts one embeddable-editor owner and its context to the IFormattedLinkLabelOwner interface
 * that the formatted link rendering code consumes. It answers appearance, font, enabled, wrapping
 * and link questions by forwarding them to the owner or the editor. It caches the last owner
 * value, its parsed form, the TreatValueAs setting, the text rendering mode and the resolved font.
 * SyncOwnerInfo compares these to the current values to decide whether the value must be parsed
 * again, and it defers that reparse while this instance is the one being edited. Link clicks raise
 * the editor's event first, then resolve the link against the base URL, record it as visited and
 * open it.
 */
using System;
using Infragistics.Win;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// One instance stands for one owner/context pair; IsBeingEdited compares instances by
    /// reference to tell which pair the editor is currently editing.
    /// </summary>
    internal class LinkEditorInfo : IFormattedLinkLabelOwner
    {
        #region Member Variables

        private FormattedLinkEditor linkEditor;
        private EmbeddableEditorOwnerBase owner;
        private object ownerContext;
        /// <summary>
        /// Starts as the shared sentinel object, which an ordinary owner value does not compare
        /// equal to, so the first SyncOwnerInfo call always sees a changed value.
        /// </summary>
        private object lastValue = INITIAL_VALUE;
        private ParsedFormattedTextValue lastParsedValue;
        private TreatValueAs lastTreatValueAs;
        /// <summary>
        /// Held weakly so the cache does not keep a font alive; if the font has been collected, the
        /// target comes back null and the next comparison counts as a change.
        /// </summary>
        private WeakReference lastCachedFont;

        // marker for when the text rendering mode has not been obtained
        //
        private TextRenderingMode lastTextRenderingMode = (TextRenderingMode)int.MinValue;

        // marker for when the value has not been obtained
        //
        private static object INITIAL_VALUE = new object();

        #endregion //Member Variables

        #region Constructor
        internal LinkEditorInfo(FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // All setup goes through Initialize. Initialize only replaces the three references and
            // leaves the cached value, parse and font fields untouched.
            this.Initialize(linkEditor, owner, ownerContext);
        }
        #endregion //Constructor

        #region Properties

        #region Editor
        internal FormattedLinkEditor Editor
        {
            get { return this.linkEditor; }
        }
        #endregion //Editor

        #region Owner
        internal EmbeddableEditorOwnerBase Owner
        {
            get { return this.owner; }
        }
        #endregion //Owner

        #region OwnerContext
        internal object OwnerContext
        {
            get { return this.ownerContext; }
        }
        #endregion //OwnerContext

        #endregion //Properties

        #region Methods

        #region ResolveAppearance
        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // With a null role name, the overload below takes its first branch, so this is plain
            // owner resolution for the Text area.
            this.ResolveAppearance(ref appData, ref requestedProps, EmbeddableEditorArea.Text, null, null, RoleState.Normal);
        }

        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, string customArea, string roleName, RoleState roleState)
        {
            EmbeddableEditorOwnerBase owner = this.Owner;
            object context = this.OwnerContext;

            // No role means no style layering: only the owner's appearance is resolved, passing
            // false for the owner call's boolean flag.
            if (roleName == null)
            {
                owner.ResolveAppearance(context, ref appData, ref requestedProps, area, false, customArea);
                return;
            }

            // orderInfo decides which of the three steps below run and in what sequence relative
            // to the owner's resolution. A null role skips both style steps, while the owner step
            // depends only on UseControlInfo.
            UIRole role = StyleUtilities.GetRole(owner, context, roleName, out ResolutionOrderInfo orderInfo);

            // apply the role before the owner's appearance
            if (orderInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appData, ref requestedProps, roleState);

            // resolve the owner's appearance
            if (orderInfo.UseControlInfo)
                owner.ResolveAppearance(context, ref appData, ref requestedProps, area, false, customArea);

            // apply the role after the owner's appearance
            if (orderInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appData, ref requestedProps, roleState);
        }
        #endregion //ResolveAppearance

        #region Value
        internal ParsedFormattedTextValue Value
        {
            get
            {
                // This is the parse stored by the last SyncOwnerInfo that actually reparsed. It is
                // null before that first reparse and after ResetCachedValue.
                return this.lastParsedValue;
            }
        }
        #endregion //Value

        #region SyncOwnerInfo
        internal bool SyncOwnerInfo(bool forceRegetValueFromOwner)
        {
            // Set by a rendering mode or font change, either of which forces a reparse even when
            // the owner value itself is unchanged.
            bool changed = false;

            // see if the text rendering mode has changed
            TextRenderingMode textRenderingMode = this.owner.GetTextRenderingMode(this.ownerContext);
            if (this.lastTextRenderingMode != textRenderingMode)
            {
                this.lastTextRenderingMode = textRenderingMode;
                changed = true;
            }
            
            // if the font for the owner changed we need to get the value
            AppearanceData appData = new AppearanceData();
            // Only font data is requested, since only the font affects parsing here.
            AppearancePropFlags flags = AppearancePropFlags.FontData;
            this.owner.ResolveAppearance(this.ownerContext, ref appData, ref flags);
            Font fontDispose = null;
            // The control's font is the base; when the owner's appearance carries font data, the
            // font created from it replaces the base for the comparison below.
            Font baseFont = this.owner.GetControl(this.ownerContext).Font;
            if (appData.HasFontData)
            {
                fontDispose = appData.CreateFont(baseFont);
                if (null != fontDispose)
                    baseFont = fontDispose;
            }

            // if the font has changed we also want to sync the edits since
            // the parsing will be different
            Font prevBaseFont = Utilities.GetWeakReferenceTarget(this.lastCachedFont) as Font;

            // object.Equals on Font compares the font's properties, so a newly created but
            // identical font does not count as a change. The cache is updated here even if no
            // reparse happens later in this call.
            if (!object.Equals(prevBaseFont, baseFont))
            {
                changed = true;
                this.lastCachedFont = new WeakReference(baseFont);
            }

            // Only a font created from appearance data is disposed; the control's own font is
            // never assigned to fontDispose.
            if (null != fontDispose)
                fontDispose.Dispose();

            FormattedLinkEditor editor = this.linkEditor;
            object value = this.owner.GetValue(this.ownerContext);
            // The comparison uses the value after the owner-to-editor data filter, so a filter
            // that maps different raw values to the same result will not trigger a reparse.
            value = editor.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.owner, this.ownerContext);

            // Any one of three triggers qualifies: a different filtered value, a changed
            // TreatValueAs, or a rendering mode or font change detected above.
            if ((!object.Equals(value, this.lastValue) || editor.TreatValueAs != this.lastTreatValueAs) || changed)
            {
                // we generally don't want to parse the value when the value has changed and
                // the user has changed the value by editing since they would lose their changes.
                // noting the value we parse should always produce the same string as the one we have
                // already build - i.e. if you committed the value you are generally editing, when the
                // link label editor is being invalidated because the value had changed - we do not
                // want to regenerate the text since we will lose the links
                //
                if (forceRegetValueFromOwner || !this.IsBeingEdited)
                {
                    // Reached only when forced or when this instance is not being edited. The
                    // cached value, parse and TreatValueAs are updated only here, so a change
                    // deferred during editing is compared again on the next call.
                    ParsedFormattedTextValue parsedValue = editor.ParseValue(value, this.owner, this.ownerContext);
                    lastValue = value;
                    lastParsedValue = parsedValue;
                    this.lastTreatValueAs = editor.TreatValueAs;

                    // True means a fresh parse was stored. On the false path, the rendering mode
                    // and font caches were still updated above. For example, a font change during
                    // editing returns false, and a later call with the same value sees neither a
                    // font nor a value change, so it also returns false.
                    return true;
                }
            }

            return false;
        }
        #endregion //SyncOwnerInfo

        /// <summary>
        /// A fresh object cannot equal any owner value, so the next SyncOwnerInfo reparses (unless
        /// blocked by editing). TreatValueAs, the rendering mode and the font caches are not reset.
        /// </summary>
        internal void ResetCachedValue()
        {
            this.lastValue = new object();
            this.lastParsedValue = null;
        }

        #region IsBeingEdited

        internal bool IsBeingEdited
        {
            get
            {
                // True only when the editor's element in edit mode belongs to this exact instance;
                // another owner/context pair on the same editor yields false.
                FormattedLinkEmbeddableUIElement editorElement = this.Editor.ElementBeingEdited;
                return null != editorElement && this == editorElement.LinkEditorInfo;
            }
        }

        #endregion //IsBeingEdited

        #region IsBeingEditedAndFocused

        internal bool IsBeingEditedAndFocused
        {
            get
            {
                return this.IsBeingEdited && this.IsFocused;
            }
        }

        #endregion //IsBeingEditedAndFocused

        #region IsFocused
        internal bool IsFocused
        {
            get
            {
                // A null control counts as not focused.
                Control control = this.owner.GetControl(this.ownerContext);
                return control != null && control.Focused;
            }
        }
        #endregion //IsFocused

        #endregion //Methods

        #region IFormattedLinkLabelOwner Members

        ImageCache IFormattedLinkLabelOwner.ImageCache
        {
            // The editor hands out the image cache for this owner info.
            get { return this.Editor.GetImageCache(this); }
        }

        void IFormattedLinkLabelOwner.ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            string customRoleSectionName;
            string controlElementOrResolutionRoleName;
            RoleState roleState;
            // Unpacks the custom area name, role name and role state that drive the area choice
            // and role layering below.
            info.GetResolveInfo(out customRoleSectionName, out controlElementOrResolutionRoleName, out roleState);

            // customRoleSectionName is the name of the custom areas which would be the property name of the
            // link label editor whose value is a formatted string.
            //
            EmbeddableEditorArea area = customRoleSectionName == null ? EmbeddableEditorArea.Text : EmbeddableEditorArea.Custom;
            // info.flags is passed by reference, so the flags left after resolution are written
            // back into the caller's context.
            ResolveAppearance(ref appData, ref info.flags, area, customRoleSectionName, controlElementOrResolutionRoleName, roleState);
        }

        bool IFormattedLinkLabelOwner.IsEnabled
        {
            get { return this.owner.IsEnabled(this.ownerContext); }
        }

        Font IFormattedLinkLabelOwner.BaseFont
        {
            get
            {
                Control control = this.owner.GetControl(this.ownerContext);
                // The control's font as is; unlike SyncOwnerInfo, no appearance font is applied
                // here.
                return control.Font;
            }
        }

        bool IFormattedLinkLabelOwner.AreLinksSupported
        {
            // Links are active only where the owner supports the Link actionable area for this
            // context.
            get { return this.owner.IsActionableAreaSupported(this.ownerContext, EmbeddableEditorOwnerBase.ActionableArea.Link); }
        }

        void IFormattedLinkLabelOwner.OnLinkClicked(NodeAnchor node, MouseButtons mouseButtons)
        {
            string linkRef = node.HRef;
            string linkText = node.GetText(true);
            object externalContext = this.Owner.GetExternalContext(this.OwnerContext);
            LinkClickedEventArgs args = new LinkClickedEventArgs(linkRef, linkText, externalContext, mouseButtons);
            // The args are processed only after the editor's LinkClicked handlers have run, so
            // ProcessLinkClickedEvent acts on whatever OpenLink and AddToVisitedLinks hold at that
            // point.
            this.Editor.OnLinkClicked(args);

            LinkEditorInfo.ProcessLinkClickedEvent(args, this.Editor.VisitedLinksManager, this);
        }

        internal static void ProcessLinkClickedEvent(LinkClickedEventArgs e, IVisitedLinksManager linksManager, IFormattedLinkLabelOwner owner)
        {
            // Static so it can run for any owner; with a null owner or an empty base URL, the link
            // ref is used exactly as given.
            string linkRef = e.LinkRef;

            // See if we need to add the base url to the relative link ref.
            // Also remove the scheme in case of file urls, i.e. file://, since
            // the linking off would not find the specified url because .Net adds those schemes
            // in case of certain type of links.
            // 
            // --------------------------------------------------------------------------------
            if ( null != owner )
            {
                string baseUrl = owner.BaseURL;
                if ( null != baseUrl && 0 != baseUrl.Length )
                {
                    Exception uriException;
                    // If URI creation fails, the method returns right away: the link is neither
                    // recorded as visited nor opened. If it returns null without an error, the raw
                    // link ref is kept.
                    Uri absoluteUri = FormattedTextUtils.CreateURI( baseUrl, linkRef, out uriException );
                    if (uriException != null) 
                        return;

                    if (null != absoluteUri)
                        linkRef = absoluteUri.IsFile ? absoluteUri.LocalPath : absoluteUri.AbsoluteUri;
                }
            }
            // --------------------------------------------------------------------------------

            if (e.AddToVisitedLinks && linksManager != null)
                linksManager.AddToVisitedList(linkRef, e.LinkText, e.Context);

            // With shell execute, the operating system opens the path or URL using whatever
            // handler is associated with it. Any exception from Process.Start is swallowed, so a
            // failed launch is silent.
            if (e.OpenLink)
            {
                try
                {
                    Process browserProcess = new Process();
                    ProcessStartInfo psi = browserProcess.StartInfo;
                    psi.UseShellExecute = true;
                    psi.FileName = linkRef;

                    browserProcess.Start();
                }
                    // exceptions ignored - same as Windows Forms
                catch (Exception)
                {
                }
            }
        }

        bool IFormattedLinkLabelOwner.IsLinkVisited(NodeAnchor node)
        {
            string linkRef = node.HRef;
            string linkText = node.GetText(true);
            object externalContext = this.Owner.GetExternalContext(this.OwnerContext);

            // Asks the editor's visited links manager with the node's raw href, its text and the
            // owner's external context.
            return this.Editor.VisitedLinksManager.IsLinkVisited(linkRef, linkText, externalContext);
        }

        string IFormattedLinkLabelOwner.BaseURL
        {
            get
            {
                // A null or empty editor base URL falls back to the editor's default, which
                // ProcessLinkClickedEvent then uses for resolving relative links.
                string baseURL = this.Editor.BaseURL;
                if ( null == baseURL || 0 == baseURL.Length )
                    baseURL = FormattedLinkEditor.BaseURLDefault;
                return baseURL;
            }
        }

        bool IFormattedLinkLabelOwner.ShouldIncludeSpaceAfterParagraph
        {
            get
            {
                return this.Editor.ShouldIncludeSpaceAfterParagraph;
            }
        }

        DefaultableBoolean IFormattedLinkLabelOwner.WrapText
        {
            get
            {
                // The owner's boolean is mapped to False or True only; this property never returns
                // Default.
                if (owner.WrapText(ownerContext) == false)
                    return DefaultableBoolean.False;

                return DefaultableBoolean.True;
            }
        }

        GdiDrawStringFlags IFormattedLinkLabelOwner.GdiDrawStringFlags
        {
            get
            {
                // Draw flags come from the owner and context through the shared drawing utility.
                return DrawUtility.GetGdiDrawStringFlags(owner, this.ownerContext);
            }
        }

        #endregion

        #region Initialize

        internal void Initialize(FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Rebinding an existing instance is allowed, but caches keep their old contents; call
            // ResetCachedValue if the next sync must reparse.
            this.linkEditor = linkEditor;
            this.owner = owner;
            this.ownerContext = ownerContext;
        }

        #endregion // Initialize
    }
}
