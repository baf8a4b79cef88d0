using System;
using System.ComponentModel;

using Infragistics.Shared;

using Infragistics.Win;

using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;
using Size = System.Drawing.Size;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;
using SerializationEntry = System.Runtime.Serialization.SerializationEntry;
using SerializationInfoEnumerator = System.Runtime.Serialization.SerializationInfoEnumerator;

namespace Infragistics.Win
{
    /// <summary>
    /// An image glyph that displays a radio button in up to 4 states: Normal, Mouse Over, Pressed and Disabled.
    /// </summary>
    [Serializable()]
    public class RadioButtonImageGlyphInfo : ImageGlyphInfo
    {
        /// <summary>
        /// Creates a new RadioButtonImageGlyphInfo object.
        /// </summary>
        /// <param name="glyphSize">The size of the glyph</param>
        /// <param name="disabledUnchecked">The image to be displayed across the whole disabled, unchecked RadioButton.</param>
        /// <param name="disabledChecked">The image to be displayed across the whole disabled, checked RadioButton.</param>
        /// <param name="normalUnchecked">The image to be displayed across the whole normal, unchecked RadioButton.</param>
        /// <param name="normalChecked">The image to be displayed across the whole normal, checked RadioButton.</param>
        /// <param name="mouseOverUnchecked">The image to be displayed across the whole unchecked RadioButton when the mouse is over it.</param>
        /// <param name="mouseOverChecked">The image to be displayed across the whole checked RadioButton when the mouse is over it.</param>
        /// <param name="mouseDownUnchecked">The image to be displayed across the whole unchecked RadioButton when the mouse is down over it.</param>
        /// <param name="mouseDownChecked">The image to be displayed across the whole checked RadioButton when the mouse is down over it.</param>
        /// <param name="mouseDownAndOverUnchecked">The image to be displayed across the whole unchecked RadioButton when the mouse is down and over it.</param>
        /// <param name="mouseDownAndOverChecked">The image to be displayed across the whole checked RadioButton when the mouse is down and over it.</param>
        public RadioButtonImageGlyphInfo(Size glyphSize,
                                         Image disabledUnchecked,

                                         Image disabledChecked, 
                                         Image normalUnchecked,
                                         Image normalChecked,
                                         Image mouseOverUnchecked,
                                         Image mouseOverChecked,

                                         Image mouseDownUnchecked,
                                         Image mouseDownChecked,
                                         Image mouseDownAndOverUnchecked,
                                         Image mouseDownAndOverChecked)
            : base(GlyphType.RadioButton,
                   glyphSize,
                   CombineGlyphImages(glyphSize,
                                      GlyphType.RadioButton,
                     disabledUnchecked,
                     disabledChecked,                 normalUnchecked,
                     normalChecked,
                     mouseOverUnchecked,              mouseOverChecked,
                     mouseDownUnchecked,
                     mouseDownChecked,                mouseDownAndOverUnchecked,
                     mouseDownAndOverChecked),
                   SR.GetString("RadioButtonImageGlyphInfo_Default_Description"))
        { }

        /// <summary>
        /// Creates a new RadioButtonImageGlyphInfo object.
        /// </summary>
        /// <param name="glyphSize">The size of the glyph</param>
        /// <param name="disabledUnchecked">The image to be displayed across the whole disabled, unchecked RadioButton.</param>
        /// <param name="disabledChecked">The image to be displayed across the whole disabled, checked RadioButton.</param>
        /// <param name="normalUnchecked">The image to be displayed across the whole normal, unchecked RadioButton.</param>
        /// <param name="normalChecked">The image to be displayed across the whole normal, checked RadioButton.</param>
        /// <param name="mouseOverUnchecked">The image to be displayed across the whole unchecked RadioButton when the mouse is over it.</param>
        /// <param name="mouseOverChecked">The image to be displayed across the whole checked RadioButton when the mouse is over it.</param>
        /// <param name="mouseDownUnchecked">The image to be displayed across the whole unchecked RadioButton when the mouse is down over it.</param>
        /// <param name="mouseDownChecked">The image to be displayed across the whole checked RadioButton when the mouse is down over it.</param>
        /// <param name="mouseDownAndOverUnchecked">The image to be displayed across the whole unchecked RadioButton when the mouse is down and over it.</param>
        /// <param name="mouseDownAndOverChecked">The image to be displayed across the whole checked RadioButton when the mouse is down and over it.</param>
        /// <param name="description">The description of the image.</param>
        public RadioButtonImageGlyphInfo(Size glyphSize,
                                         Image disabledUnchecked,

                                         Image disabledChecked,
                                         Image normalUnchecked,
                                         Image normalChecked,
                                         Image mouseOverUnchecked,
                                         Image mouseOverChecked,
                                         
                                         Image mouseDownUnchecked,
                                         Image mouseDownChecked,
                                         Image mouseDownAndOverUnchecked,
                                         Image mouseDownAndOverChecked,
                                         string description)
            : base(GlyphType.RadioButton,
                   glyphSize,
                   CombineGlyphImages(glyphSize,
                                      GlyphType.RadioButton,
                     disabledUnchecked,
                     disabledChecked,                 normalUnchecked,
                     normalChecked,
                     mouseOverUnchecked,              mouseOverChecked,
                     mouseDownUnchecked,
                     mouseDownChecked,                mouseDownAndOverUnchecked,
                     mouseDownAndOverChecked),
                   description)
        { }

        /// <summary>
        /// Creates a new RadioButtonImageGlyphInfo object.
        /// </summary>
        /// <param name="combinedGlyphImage">Contains all the images for the different states: disabled, normal, mouse over, pressed, etc.
        /// pressed.</param>
        /// <param name="description">The description of the image.</param>
        public RadioButtonImageGlyphInfo(Bitmap combinedGlyphImage, string description)
            : base(GlyphType.RadioButton,
                   ImageGlyphInfo.CalculateGlyphSizeFromCombinedGlyphImage(GlyphType.RadioButton, combinedGlyphImage),
                   combinedGlyphImage,
                   description)
        { }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected RadioButtonImageGlyphInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // CombinedGlyphImage, GlyphType, GlyphSize
            //
            for (SerializationInfoEnumerator e = info.GetEnumerator(); e.MoveNext(); )
            {
                // The base constructor has already read the combined image, glyph type, glyph size
                // and description, so these entries are only recognised here and nothing further
                // is restored from them.
                SerializationEntry entry = e.Current;
                switch (entry.Name)
                {
                    // Any other entry name falls through the switch without effect, so extra data
                    // in the stream is ignored rather than rejected.
                    case "CombinedGlyphImage":
                    case "GlyphType":
                    case "GlyphSize":
                    case "Description":
                        break;
                }
            }
        }

        /// <summary>
        /// Packs the ten per-state images into the two-by-five grid the base class expects and
        /// returns the single combined bitmap. The constructors call it before the base constructor
        /// runs, so it must stay static and must not touch instance state.
        /// </summary>
        private static Bitmap CombineGlyphImages(Size glyphSize, GlyphType glyphType,
            Image disabledUnchecked,

                                                 Image disabledChecked,
                 Image normalUnchecked,
                                                 Image normalChecked,
                 Image mouseOverUnchecked,
                                                 Image mouseOverChecked,

                 Image mouseDownUnchecked,
                                                 Image mouseDownChecked,
                 Image mouseDownAndOverUnchecked,
                                                 Image mouseDownAndOverChecked)
        {
            // Rows are the checked flag (0 unchecked, 1 checked) and columns are the five visual
            // states in the order disabled, normal, mouse over, mouse down, mouse down and over.
            // The base combiner relies on this layout, so moving a cell changes which image a
            // given button state displays.
            Image[,] individualImages = new Bitmap[2, 5];

            // Each pair of lines fills one column with the unchecked image in row 0 and the
            // checked image in row 1.
            individualImages[0, 0] = disabledUnchecked;
            individualImages[1, 0] = disabledChecked;

            individualImages[0, 1] = normalUnchecked;
            individualImages[1, 1] = normalChecked;
            
            individualImages[0, 2] = mouseOverUnchecked;
            individualImages[1, 2] = mouseOverChecked;

            individualImages[0, 3] = mouseDownUnchecked;
            individualImages[1, 3] = mouseDownChecked;

            individualImages[0, 4] = mouseDownAndOverUnchecked;
            individualImages[1, 4] = mouseDownAndOverChecked;

            return ImageGlyphInfo.CombineGlyphImages(glyphSize, glyphType, individualImages);
        }
        
        /// <summary>
        /// Returns an image that renders the disabled, selected state of the radio button.
        /// </summary>
        public Bitmap SelectedDisabled
        {
            // The checked half of every state is selected by adding StateButtonDown; the same
            // flags without it select the unchecked image.
            get { return this.GetGlyphImage(UIElementButtonState.Inactive | UIElementButtonState.StateButtonDown); }
        }

        /// <summary>
        /// Returns an image that renders the normal, selected state of the radio button.
        /// </summary>
        public Bitmap SelectedNormal
        {
            get { return this.GetGlyphImage(UIElementButtonState.StateButtonDown); }
        }

        /// <summary>
        /// Returns an image that renders the selected state of the radio button when the mouse is over it.
        /// </summary>
        public Bitmap SelectedMouseOver
        {
            get { return this.GetGlyphImage(UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown); }
        }

        /// <summary>
        /// Returns an image that renders the selected state of the radio button when the mouse is down over it.
        /// </summary>
        public Bitmap SelectedPressed
        {
            get { return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.StateButtonDown); }
        }

        /// <summary>
        /// Returns an image that renders the selected state of the radio button when the mouse is down and over it.
        /// </summary>
        public Bitmap SelectedPressedAndOver
        {
            // MouseDown and MouseOver are combined here as separate flags, while the unchecked
            // counterpart passes MouseDownAndOver; both are expected to address the mouse down and
            // over column.
            get { return this.GetGlyphImage(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.StateButtonDown); }
        }

        /// <summary>
        /// Returns an image that renders the disabled, unselected state of the radio button.
        /// </summary>
        public Bitmap NotSelectedDisabled
        {
            get { return this.GetGlyphImage(UIElementButtonState.Inactive); }
        }

        /// <summary>
        /// Returns an image that renders the normal, unselected state of the radio button.
        /// </summary>
        public Bitmap NotSelectedNormal
        {
            // A zero state, with no flags set, selects the normal unchecked image.
            get { return this.GetGlyphImage((UIElementButtonState)0); }
        }

        /// <summary>
        /// Returns an image that renders the unselected state of the radio button when the mouse is over it.
        /// </summary>
        public Bitmap NotSelectedMouseOver
        {
            get { return this.GetGlyphImage(UIElementButtonState.MouseOver); }
        }

        /// <summary>
        /// Returns an image that renders the unselected state of the radio button when the mouse is down over it.
        /// </summary>
        public Bitmap NotSelectedPressed
        {
            get { return this.GetGlyphImage(UIElementButtonState.MouseDown); }
        }

        /// <summary>
        /// Returns an image that renders the unselected state of the radio button when the mouse is down and over it.
        /// </summary>
        public Bitmap NotSelectedPressedAndOver
        {
            // MouseDownAndOver is passed as one value, whereas the checked counterpart combines
            // MouseDown and MouseOver.
            get { return this.GetGlyphImage(UIElementButtonState.MouseDownAndOver); }
        }        
    }
}
