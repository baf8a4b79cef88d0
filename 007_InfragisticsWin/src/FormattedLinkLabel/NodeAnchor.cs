/*
 * Represents a hyperlink node in the formatted text tree: it reads and writes its href attribute
 * and paints itself in link colours that change with mouse state. Default link colours and the
 * underline setting are read once from the current user's registry into static fields, on the
 * first appearance resolution of any anchor. ResolveSelfAppearance runs before painting and loads
 * those defaults, then fills appearance in the order active, hovered, visited, plain link,
 * underline, inherited styles. Mouse down/up and enter/leave invalidate the node so hover and
 * pressed colours repaint, and a click is passed to the owner.
 */
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class NodeAnchor : NodeInline
    {
        /// <summary>
        /// Shared by every anchor; these stay Empty or false until GetRegistrySettings fills them
        /// on the first appearance resolution.
        /// </summary>
        internal static Color COLOR_LINK = Color.Empty;
        internal static Color COLOR_LINK_HOVER = Color.Empty;
        internal static Color COLOR_LINK_VISITED = Color.Empty;
        internal static bool USE_ANCHOR_HOVER_COLOR = false;
        internal static bool ANCHOR_UNDERLINE = false;

        /// <summary>
        /// Guards the one-time registry read in GetRegistrySettings; it is set to true even when
        /// that read fails, so a failed read is not retried.
        /// </summary>
        internal static bool DEFAULT_VALUES_INITIALIZED = false;

        internal const string ATTRIBUTE_HREF = "href";

        private string href;

        #region XML

        public new const string XML_ELEMENT_NAME = "a";
        public override string XmlElementName { get { return XML_ELEMENT_NAME; } }

        public override void GetAttributes(StringBuilder sb)
        {
            base.GetAttributes(sb);
            // A null href writes no attribute. The value is escaped for attribute context,
            // matching the unescape in ReadAttribute.
            if (href != null)
                Parser.AppendAttribute(true, sb, ATTRIBUTE_HREF, Parser.EscapeText(href, true/*forAttribute*/));
        }
        #endregion // XML

        public string HRef { get { return this.href; } set { this.href = value; } }

        /// <summary>
        /// Each step in this method sets a property only while its flag is still set in info.flags,
        /// then clears it with XOR. XOR is a clear here only because the flag was just tested as
        /// set. As a result, the first state that supplies a value keeps it, so pressed beats
        /// hovered, hovered beats visited, and visited beats the plain link colour.
        /// </summary>
        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            // make sure the links are initialized before resolving anchor's appearance
            NodeAnchor.GetRegistrySettings();

            if (info.UIStateInfo != null)
            {
                // Pressed colours apply only while the mouse is down on this node and link UI is
                // active.
                if (info.UIStateInfo.IsMouseDownOnNode(this) && info.UIStateInfo.AreLinksUIActive(true))
                { // active link (mouse-down on the node)
                    info.context = ResolveAppearanceContext.Context.LinkActive;
                    info.Owner.ResolveAppearance(ref appData, ref info);
                }
                if (info.UIStateInfo.IsNodeHotTracked(this) && info.UIStateInfo.AreLinksUIActive(true))
                { // hot-tracked link (mouse hovering over the node)
                    info.context = ResolveAppearanceContext.Context.LinkHovered;
                    info.Owner.ResolveAppearance(ref appData, ref info);
                    // Fills the fore colour from the hover default only if no context above set
                    // one. The hover default may be Empty, because it gets no fallback colour.
                    info.ResolveDefaultForeColor(ref appData, NodeAnchor.COLOR_LINK_HOVER);

                    // A hovered link shows the hand cursor unless a cursor was already resolved.
                    if ((AppearancePropFlags.Cursor & info.flags) != 0)
                    {
                        appData.Cursor = System.Windows.Forms.Cursors.Hand;
                        info.flags ^= AppearancePropFlags.Cursor;
                    }
                }
            }

            if (info.Owner.IsLinkVisited(this))
            { // visited link
                info.context = ResolveAppearanceContext.Context.LinkVisited;
                info.Owner.ResolveAppearance(ref appData, ref info);
                info.ResolveDefaultForeColor(ref appData, NodeAnchor.COLOR_LINK_VISITED);
            }

            info.context = ResolveAppearanceContext.Context.Link;
            info.Owner.ResolveAppearance(ref appData, ref info);

            // The plain link colour is the last fallback and is at least Blue once the defaults
            // are loaded.
            info.ResolveDefaultForeColor(ref appData, NodeAnchor.COLOR_LINK);

            // Underline is chosen by the editor's UnderlineLinks when the owner is a
            // LinkEditorInfo; otherwise the registry default decides. Example: with WhenHovered
            // and the mouse elsewhere, d becomes False, so the registry setting is ignored and no
            // underline is drawn.
            if ((AppearancePropFlags.FontUnderline & info.flags) != 0)
            { // resovle DefaultableBoolean FontUnderline
                DefaultableBoolean d = DefaultableBoolean.Default;

                LinkEditorInfo editor = info.Owner as LinkEditorInfo;
                if (editor != null)
                {
                    switch (editor.Editor.UnderlineLinks)
                    {
                        case UnderlineLink.Always:
                            d = DefaultableBoolean.True;
                            break;
                        case UnderlineLink.Never:
                            d = DefaultableBoolean.False;
                            break;
                        case UnderlineLink.WhenHovered:
                            d = (info.UIStateInfo != null
                                && info.UIStateInfo.IsNodeHotTracked(this)
                                && info.UIStateInfo.AreLinksUIActive(true))
                                ? DefaultableBoolean.True
                                : DefaultableBoolean.False;
                            break;
                    }
                }

                // The registry default can only turn underline on. If it is off and nothing else
                // decided, d stays Default and the flag is left for the base styles.
                if (d == DefaultableBoolean.Default && NodeAnchor.ANCHOR_UNDERLINE)
                    d = DefaultableBoolean.True;

                if (d != DefaultableBoolean.Default)
                {
                    appData.FontData.Underline = d;
                    info.flags ^= AppearancePropFlags.FontUnderline;
                }
            }

            // apply self and parent styles
            base.ResolveSelfAppearance(ref appData, ref info);
        }

        /// <summary>
        /// Names arrive already lower-cased, so the match is against the lower-case constant. The
        /// value is unescaped to mirror GetAttributes.
        /// </summary>
        public override bool ReadAttribute(ref AttributeNameValue nv)
        {
            // string.toLowerCase() is applied to nv.Name & nv.NameLower - make sure name is checked accordingly
            if (Parser.StringEquals(ATTRIBUTE_HREF, nv.NameLower /*Resolved*/))
            {
                HRef = Parser.UnescapeText(nv.Value, true/*forAttribute*/);
                return true;
            }       
            
            return base.ReadAttribute(ref nv);
        }

        public override bool ShouldInvalidate(FormattedTextUIStateInfo info, UIElementInputType inputType)
        {
            // Anchor appearance depends on pressed and hover state, so these inputs always force a
            // repaint.
            if (inputType == UIElementInputType.MouseDownUp ||
                inputType == UIElementInputType.MouseEnterLeave)
                return true;
            return base.ShouldInvalidate(info, inputType);
        }

        /// <summary>
        /// Reports a mouse action anywhere on the anchor, so it receives clicks.
        /// </summary>
        public override bool HasMouseActionAt(FormattedTextUIStateInfo info, UIElement elem, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            return true;
        }

        public override void OnClick(FormattedTextUIStateInfo info, UIElement elem, Point mousePos, System.Windows.Forms.MouseButtons mouseButton)
        {
            // With no owner, the click is ignored. Otherwise, the owner is notified first and the
            // descendants are then invalidated, so the link's text repaints with whatever state
            // the click changed.
            if (info.Owner != null)
            {
                info.Owner.OnLinkClicked(this, mouseButton);
                info.InvalidateDescendants(this);
            }
        }

        /// <summary>
        /// Returns the value's string form, or null when it is missing or the read throws. For
        /// example, a null registryKey (subkey not found) throws inside the try and yields null.
        /// </summary>
        static string GetRegistryValue(Microsoft.Win32.RegistryKey registryKey, string path)
        {
            try
            {
                object o = registryKey.GetValue(path);
                if (null != o)
                {
                    return o.ToString();
                }
            }
            catch
            {}

            return null;
        }

        /// <summary>
        /// Expects exactly three comma-separated integers. For example, "0,128,255" gives
        /// Color.FromArgb(0,128,255). "0,128" has two tokens and gives Empty. "x,1,2" or a part
        /// above 255 throws, is caught, and gives Empty. An empty result tells the caller to use
        /// its fallback.
        /// </summary>
        static Color GetColorFromRegVal(string val)
        {
            if (null != val && val.Length > 0)
            {
                try
                {
                    string[] tokens = val.Split(new char[] { ',' });
                    if (null != tokens && 3 == tokens.Length)
                    {
                        int red = int.Parse(tokens[0]);
                        int green = int.Parse(tokens[1]);
                        int blue = int.Parse(tokens[2]);
                        return Color.FromArgb(red, green, blue);
                    }
                }
                catch
                {}
            }

            return Color.Empty;
        }

        /// <summary>
        /// Loads the three link colours and the two flags once. Blue and Purple replace missing or
        /// invalid normal and visited colours, and the hover colour has no fallback. Any exception
        /// stops the loading and leaves the remaining statics at their current values.
        /// </summary>
        static void GetRegistrySettings()
        {
            if (DEFAULT_VALUES_INITIALIZED)
                return;

            try
            {
                string key = null;
                Microsoft.Win32.RegistryKey registryKey = null;

                key = @"Software\Microsoft\Internet Explorer\Settings\";
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key);

                string strAnchorColor = "Anchor Color";
                NodeAnchor.COLOR_LINK = GetColorFromRegVal(GetRegistryValue(registryKey, strAnchorColor));
                if (NodeAnchor.COLOR_LINK.IsEmpty)
                    NodeAnchor.COLOR_LINK = Color.Blue;

                string strAnchorColorHover = "Anchor Color Hover";
                NodeAnchor.COLOR_LINK_HOVER = GetColorFromRegVal(GetRegistryValue(registryKey, strAnchorColorHover));

                string strAnchorColorVisited = "Anchor Color Visited";
                NodeAnchor.COLOR_LINK_VISITED = GetColorFromRegVal(GetRegistryValue(registryKey, strAnchorColorVisited));
                if (NodeAnchor.COLOR_LINK_VISITED.IsEmpty)
                    NodeAnchor.COLOR_LINK_VISITED = Color.Purple;

                string strUseHoverColor = "Use Anchor Hover Color";
                // Read here but not consulted by the appearance code in this class.
                NodeAnchor.USE_ANCHOR_HOVER_COLOR = Parser.StringEquals("yes", GetRegistryValue(registryKey, strUseHoverColor), true);

                if (null != registryKey)
                {
                    registryKey.Close();
                    registryKey = null;
                }

                key = @"Software\Microsoft\Internet Explorer\Main";
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key);

                string strUnderline = "Anchor Underline";
                // Underline defaults to on and is turned off only when the value matches "no".
                NodeAnchor.ANCHOR_UNDERLINE = !Parser.StringEquals("no", GetRegistryValue(registryKey, strUnderline), true);

                if (null != registryKey)
                {
                    registryKey.Close();
                    registryKey = null;
                }
            }
            catch
            { }

            DEFAULT_VALUES_INITIALIZED = true;
        }

        #region Base Class Overrides

            #region IsFormattingNode

        /// <summary>
        /// Counts as a formatting node like bold and font, not as a structural one.
        /// </summary>
        public override bool IsFormattingNode { get { return true; } }

            #endregion // IsFormattingNode
        #endregion //Base Class Overrides
    }
}
