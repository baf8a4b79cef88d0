using System;
using System.Drawing;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Node representing an image
    /// </summary>
    internal class NodeImage : NodeInline
    {
        #region Constants

        /// <summary>
        /// XML counterpart of Image node
        /// </summary>
        public const string XML_ELEMENT_NAME = "img";

        #region XML Element Attribute Constants

        /// <summary>
        /// XML counterpart of ImageURL property
        /// </summary>
        internal const string ATTRIBUTE_SRC = "src";

        /// <summary>
        /// XML counterpart of the ImageEmbedded property
        /// </summary>
        internal const string ATTRIBUTE_SRC_EMBEDDED = "data";

        /// <summary>
        /// XML counterpart of Align property
        /// </summary>
        internal const string ATTRIBUTE_ALIGN = "align";

        /// <summary>
        /// XML counterpart of AlternateText property
        /// </summary>
        internal const string ATTRIBUTE_ALT = "alt";

        /// <summary>
        /// XML counterpart of BorderStyle property
        /// </summary>
        internal const string ATTRIBUTE_BORDER = "border";

        /// <summary>
        /// XML counterpart of Width property
        /// </summary>
        internal const string ATTRIBUTE_WIDTH = "width";

        /// <summary>
        /// XML counterpart of Height property
        /// </summary>
        internal const string ATTRIBUTE_HEIGHT = "height";

        /// <summary>
        /// XML counterpart of HSpace property
        /// </summary>
        internal const string ATTRIBUTE_HSPACE = "hspace";

        /// <summary>
        /// XML counterpart of VSpace property
        /// </summary>
        internal const string ATTRIBUTE_VSPACE = "vspace";

        /// <summary>
        /// XML counterpart of Shadow property
        /// </summary>
        internal const string ATTRIBUTE_SHADOW = "shadow";

        #endregion

        #endregion

        #region Variables

        /// <summary>
        /// Set by a successful retrieval, by the Image setter or by the embedded "data" attribute;
        /// while non-null, no retrieval from the URI is attempted.
        /// </summary>
        private Image cachedImage;
        private DefaultableBoolean shadow;

        private string altText;
        private string imageURI;
        private bool imageEmbedded;
        /// <summary>
        /// Guards against retrying a failed URI load on every layout pass; cleared whenever a new
        /// image or URI is assigned.
        /// </summary>
        private bool imageRetrievalFailedLastTime;

        #endregion

        #region Node Specific Properties

        /// <summary>
        /// Assigning a different image clears the failure flag, so a later null assignment lets the
        /// URI be tried again.
        /// </summary>
        public Image Image
        {
            get { return this.cachedImage; }
            set
            {
                if (this.cachedImage != value)
                {
                    this.cachedImage = value;
                    this.imageRetrievalFailedLastTime = false;
                }
            }
        }

        /// <summary>
        /// Changing the URI drops the cached image so the next layout loads from the new location.
        /// </summary>
        public string ImageURI
        {
            get { return this.imageURI; }
            set
            {
                if (this.imageURI != value)
                {
                    this.imageURI = value;
                    this.cachedImage = null;
                    this.imageRetrievalFailedLastTime = false;
                }
            }
        }

        public bool ImageEmbedded
        {
            get { return this.imageEmbedded; }
            set { this.imageEmbedded = value; }
        }

        public DefaultableBoolean Shadow
        {
            get { return this.shadow; }
            set { this.shadow = value; }
        }

        #endregion

        #region Attribute Parsing

        /// <summary>
        /// Maps HTML image attributes onto style entries where possible, so layout reads one style
        /// source instead of separate fields.
        /// </summary>
        public override bool ReadAttribute(ref AttributeNameValue nv)
        {
            switch (nv.NameLower)
            {
                case NodeImage.ATTRIBUTE_ALIGN:
                    // Unknown align values are still reported as handled (returns true) but set
                    // nothing.
                    switch (nv.ValueLower)
                    {
                        case "top":
                        case "middle":
                        case "baseline":
                        case "bottom":
                            this.Style.SetAttribute("vertical-align", nv.ValueLower);
                            break;
                        case "left":
                        case "right":
                            this.Style.SetAttribute("float", nv.ValueLower);
                            break;
                    }
                    return true;
                case NodeImage.ATTRIBUTE_BORDER:
                    this.Style.SetAttribute("border-style", nv.Value);
                    return true;
                case NodeImage.ATTRIBUTE_ALT:
                    this.altText = nv.Value;
                    return true;
                case NodeImage.ATTRIBUTE_WIDTH:
                    this.Style.SetAttribute(NodeImage.ATTRIBUTE_WIDTH, nv.Value);
                    return true;
                case NodeImage.ATTRIBUTE_HEIGHT:
                    this.Style.SetAttribute(NodeImage.ATTRIBUTE_HEIGHT, nv.Value);
                    return true;
                // hspace applies equally to both horizontal margins, and vspace to both vertical
                // ones.
                case NodeImage.ATTRIBUTE_HSPACE:
                    this.Style.SetAttribute("margin-left", nv.Value);
                    this.Style.SetAttribute("margin-right", nv.Value);
                    return true;
                case NodeImage.ATTRIBUTE_VSPACE:
                    this.Style.SetAttribute("margin-top", nv.Value);
                    this.Style.SetAttribute("margin-bottom", nv.Value);
                    return true;
                case NodeImage.ATTRIBUTE_SHADOW:
                    // Any shadow value other than "true" or "false" returns false and falls
                    // through to no further handling.
                    if (Parser.StringEquals("true", nv.ValueLower))
                    {
                        this.shadow = DefaultableBoolean.True;
                        return true;
                    }
                    else if (Parser.StringEquals("false", nv.ValueLower))
                    {
                        this.shadow = DefaultableBoolean.False;
                        return true;
                    }
                    return false;
                // Assigns the field directly, unlike the ImageURI setter, so any cached image and
                // failure flag stay as they are.
                case NodeImage.ATTRIBUTE_SRC:
                    this.imageURI = nv.Value;
                    return true;
                case NodeImage.ATTRIBUTE_SRC_EMBEDDED:
                    // An embedded image fills the cache directly, so GetCachedImage never goes to
                    // a URI for it.
                    this.cachedImage = (Image)Parser.DecodeImage(nv.Value);
                    this.imageEmbedded = true;
                    return true;
            }

            return base.ReadAttribute(ref nv);
        }

        /// <summary>
        /// Writes "data" for an embedded image and "src" otherwise; an embedded node with no image
        /// writes neither.
        /// </summary>
        public override void GetAttributes(StringBuilder appendStringBuilder)
        {
            base.GetAttributes(appendStringBuilder);

            if (this.ImageEmbedded)
            {
                if (this.Image != null)
                    Parser.AppendAttribute(appendStringBuilder, NodeImage.ATTRIBUTE_SRC_EMBEDDED, Parser.EncodeImage(this.Image));
            }
            else
                Parser.AppendAttribute(appendStringBuilder, NodeImage.ATTRIBUTE_SRC, this.imageURI);

            Parser.AppendAttribute(appendStringBuilder, NodeImage.ATTRIBUTE_ALT, this.altText);

            // Default is omitted so a round trip does not add a shadow attribute the source never
            // had.
            if (this.shadow != DefaultableBoolean.Default)
                Parser.AppendAttribute(appendStringBuilder, NodeImage.ATTRIBUTE_SHADOW, Parser.ToString(this.shadow));
        }
        #endregion

        #region Appearance Resolution

        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            // For images, image's font should
            // return the full resolved font of the image node rather than the actual root node.
            //
            if ((info.flags & AppearancePropFlags.FontBold) != 0)
            {
                // Only applied when bold is still being resolved; clearing the flag stops
                // ancestors from resolving bold again.
                appData.FontData.Bold = DefaultableBoolean.False;

                // unset bold if it were not resolved for the root element
                info.flags &= ~AppearancePropFlags.FontBold;
            }

            base.ResolveSelfAppearance(ref appData, ref info);
        }
        #endregion

        #region Private Non-Virtual Methods

        /// <summary>
        /// Loads lazily from the URI only when nothing is cached, the URI is non-empty and the last
        /// attempt did not fail.
        /// </summary>
        private Image GetCachedImage(PositionElementsCache cache)
        {
            // If we've tried to retrieve the image before, and it failed, don't bother trying again. (Also, don't overwrite
            // the cachedImage if it's a custom image that was set throught the Image property.  This check prevents the failure to
            // load an image from continually triggering a state re-evaluation.
            if (this.cachedImage == null &&
                this.imageURI != null && this.imageURI.Length > 0 && !this.imageRetrievalFailedLastTime)
            {
                Exception ex;
                this.cachedImage = FormattedTextUtils.ImageFromURI(cache.Owner, this.imageURI, out ex);

                // A null result records the failure so the next layout pass does not attempt the
                // load again.
                this.imageRetrievalFailedLastTime = this.cachedImage == null;
            }

            return this.cachedImage;
        }
        #endregion

        #region Base Class Overrides

        public override void CreateUIElement(ref PositionElementsInfo info, ItemBase item)
        {
            // The image's margin must be taken into account, otherwise
            // the image could inadvertantly be clipped
            //
            Rectangle r = new Rectangle(0, 0, item.size.Width, item.size.Height);
            // Shrinks the rectangle by the margins that PositionSelf added to the item size.
            StyleInfo.AdjustForMargins(ref r, this, false);

            if (r.Width <= 0 ||
                r.Height <= 0)
            {
                // Avoid trying to draw images with 0 heights or widths.
                return;
            }

            // Reuses the element from the previous layout when one exists, to avoid creating a new
            // one every pass.
            ImageSectionUIElement imgElem = (ImageSectionUIElement)info.ContainerElemInfo.ExtractOldElem(typeof(ImageSectionUIElement), this);
            if (imgElem == null)
                imgElem = new ImageSectionUIElement(info.ContainerElemInfo.ContainerElem);

            imgElem.Initialize(this);
            imgElem.Rect = r;

            item.Elem = imgElem;

            // If we are dealing with an editable element, create a range that corresponds to the prefix
            // (which represents the location in the element where the caret would be if the caret was immediately 
            // to the left of the element's itself/icon).

            FormattedTextEditInfo editInfo = info.Cache.EditInfo;

            // Only editable text needs a caret range; it covers the single prefix caret position.
            if (editInfo != null)
                imgElem.CaretRange = new FormattedTextEditInfo.Range(0, this.PrefixCaretPositionCount);
        }

        protected override void PositionSelf(ref PositionElementsInfo info)
        {
            if (this.PositionSelfFromCache(ref info))
                return;

            StyleInfo style = this.StyleIfAllocated;

            // A missing or failed image measures as zero size, though explicit width/height styles
            // can still give it a size.
            Image image = this.GetCachedImage(info.Cache);

            Size sz = image == null ? Size.Empty : image.Size;
            if (style != null)
                sz = style.CalcSizeHelper(sz, ref info);

            // The line item includes margins, border and padding; CreateUIElement removes the
            // margins again.
            StyleInfo.AdjustForMarginsBorderAndPadding(ref sz, this, true);

            LineItem item = new LineItem(this, sz, null);

            info.AddLineItem(item);
        }
        #endregion

        #region Properties

        public override string XmlElementName
        {
            get { return NodeImage.XML_ELEMENT_NAME; }
        }

        internal override int PrefixCaretPositionCount
        {
            get
            {
                // An image occupies a single caret position rather than a region based
                // on the font height, so the clickable region is not larger than necessary.
                return 1;
            }
        }
        #endregion

    }
}
