using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Win.Design
{
    /// <summary>
    /// A design-time UITypeEditor for the Appearance's Image property.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ImageEditorEx : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Static caches shared by every editor instance; each bitmap is loaded on first use and
        /// kept for the process lifetime.
        /// </summary>
        private static Bitmap imageSetToImageGraphic;
        private static Bitmap imageSetToIndexGraphic;

        #region GetEditStyle

        /// <summary>
        /// Gets the style of the editor used by EditValue.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain additional context information.
        /// </param>
        /// <returns>A modal editor style.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Gets a value indicating whether drop-down editor support 
        /// calling UITypeEditor.PaintValue() to draw a representation of the property's value. 
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain additional context information.
        /// </param>
        /// <returns>
        /// Boolean value indicating wether the property supports value painting.
        /// </returns>
        ///<exclude/>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        #endregion //GetEditStyle

        #region PaintValue

        /// <summary>
        /// Paints a glyph showing whether the property holds an image
        /// or an image index.
        /// </summary>
        /// <param name="e">Context of painting, which includes size, graphics object, and so on.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            // A null value paints nothing, leaving the property grid cell's glyph area empty.
            if (e.Value == null)
                return;

            Image imageToDraw = null;

            // Both an int index and a string key count as "set to index", so they share one glyph.
            if (e.Value is Int32 || e.Value is String)
                imageToDraw = ImageSetToIndexGraphic;
            else if (e.Value is Image)
                imageToDraw = ImageSetToImageGraphic;
            else
            {
                // Any other value type falls back to the base painting.
                base.PaintValue(e);
                return;
            }

            // Magenta pixels in the glyph bitmaps are remapped to transparent so only the shape
            // shows.
            ImageAttributes iatt = new ImageAttributes();
            iatt.ClearColorKey();

            ColorMap map = new ColorMap();
            map.NewColor = Color.Transparent;
            map.OldColor = Color.Magenta;
            iatt.SetRemapTable(new ColorMap[] { map });

            // The glyph is drawn at its own size from the origin of the graphics, not scaled to
            // e.Bounds.
            Rectangle destinationRectangle = new Rectangle(0, 0, imageToDraw.Size.Width, imageToDraw.Size.Height);

            e.Graphics.DrawImage(imageToDraw, destinationRectangle,
                            0, 0, destinationRectangle.Width, destinationRectangle.Height,
                            GraphicsUnit.Pixel, iatt);
        }

        #endregion //PaintValue

        #region EditValue
        /// <summary>
        /// This method will be called when the text box will appear as a dialog.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>EditValue</b> method displays a modal dialog that enables the user to pick an image or an image index. If the user confirms the dialog with a selection, the new value is returned; otherwise the original value is returned.
        /// </p>
        /// </remarks>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">An instance of the value being edited.</param>
        /// <returns>methods always return the original value if the user cancels the editing operation.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null || provider == null)
                return value;

            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (editorService == null)
                return value;

            // Only null, an int, a string or an Image is edited; other values pass through
            // untouched. The int test is exact-type, so other integral types are returned as they
            // are.
            if (value != null
            && value.GetType() != typeof(int)
            && !(value is string)
            && !(value is Image))
                return value;

            //invoke appearance image editor form
            ImageList imageList = GetImageList(context, provider, value);
            AppearanceImageEditorForm form = new AppearanceImageEditorForm(
                context, provider, value, imageList,
                 context.PropertyDescriptor == null ? string.Empty : context.PropertyDescriptor.DisplayName);
            // Cancel or closing the dialog keeps the original value.
            if (DialogResult.OK != editorService.ShowDialog(form))
                return value;
            // OK with no selection also keeps the original value, so this dialog cannot clear the
            // property to null.
            if (form.SelectedImage == null)
                return value;

            value = form.SelectedImage;
            return value;
        }
        #endregion

        /// <summary>
        /// Gets the image list.
        /// </summary>
        /// <param name="context">type descriptor context</param>
        /// <param name="provider"> A service provider object through which editing services may be obtained.</param>
        /// <param name="value">current value</param>
        /// <returns>ImageList</returns>
        protected virtual System.Windows.Forms.ImageList GetImageList(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // The base editor supplies no image list; subclasses provide one to allow index
            // selection.
            return null;
        }
        #region MiscallaneousProperties

        private static Bitmap ImageSetToImageGraphic
        {
            get
            {
                if (imageSetToImageGraphic == null)
                {
                    // Resources are looked up in this assembly using Appearance's namespace as
                    // prefix; if the stream is missing the cache stays null and the lookup is
                    // retried on the next call.
                    Stream st = typeof(ImageEditorEx).Module.Assembly.
                                                    GetManifestResourceStream(typeof(Appearance), "ImageSetToImage.bmp");
                    if (st != null)
                        imageSetToImageGraphic = new Bitmap(st);
                }
                return imageSetToImageGraphic;
            }
        }

        private static Bitmap ImageSetToIndexGraphic
        {
            get
            {
                if (imageSetToIndexGraphic == null)
                {
                    Stream st = typeof(ImageEditorEx).Module.Assembly.
                                                    GetManifestResourceStream(typeof(Appearance), "ImageSetToIndex.bmp");
                    if (st != null)
                        imageSetToIndexGraphic = new Bitmap(st);
                }
                return imageSetToIndexGraphic;
            }
        }
        #endregion
    }



    /// <summary>
    /// A design-time UITypeEditor for the Appearance's Image property.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AppearanceImageEditor : ImageEditorEx
     {
        /// <summary>
        /// Gets the image list.
        /// </summary>
        /// <param name="context">type descriptor context</param>
        /// <param name="provider"> A service provider object through which editing services may be obtained.</param>
        /// <param name="value">current value</param>
        /// <returns>ImageList</returns>
        protected override System.Windows.Forms.ImageList GetImageList(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            AppearanceBase appearanceBase = AppearanceFromContext(context);
            return GetImageList(appearanceBase);
        }

        private static AppearanceBase AppearanceFromContext(ITypeDescriptorContext context)
        {
            if (context != null)
                return context.Instance as AppearanceBase;
            return null;
        }

        /// <summary>
        /// Tries the appearance's own collection first, then the holder's collection; a linked
        /// appearance does the same through its root appearance. Null when none has an image list.
        /// </summary>
        private static ImageList GetImageList(AppearanceBase appearanceBase)
        {
            if (appearanceBase != null)
            {
                Appearance appearance = appearanceBase as Appearance;
                if (appearance != null)
                {
                    // in normal case, directly from its collection
                    if (appearance.Collection != null
                    && appearance.Collection.ImagelistProvider != null
                    && appearance.Collection.ImagelistProvider.ImageList != null)
                        return appearance.Collection.ImagelistProvider.ImageList;
                    // this is in PropertyAppearance case, try to use the holder's collection
                    if (appearance.Holder != null
                    && appearance.Holder.Collection != null
                    && appearance.Holder.Collection.ImagelistProvider != null
                    && appearance.Holder.Collection.ImagelistProvider.ImageList != null)
                        return appearance.Holder.Collection.ImagelistProvider.ImageList;
                }
                else
                {
                    LinkedAppearance linked = appearanceBase as LinkedAppearance;
                    if (linked != null)
                    {
                        // in normal case, directly from its collection
                        if (linked.RootAppearance != null
                        && linked.RootAppearance.Collection != null
                        && linked.RootAppearance.Collection.ImagelistProvider != null
                        && linked.RootAppearance.Collection.ImagelistProvider.ImageList != null)
                            return linked.RootAppearance.Collection.ImagelistProvider.ImageList;
                        // this is in PropertyAppearance case, try to use the holder's collection
                        if (linked.RootAppearance != null
                        && linked.RootAppearance.Holder != null
                        && linked.RootAppearance.Holder.Collection != null
                        && linked.RootAppearance.Holder.Collection.ImagelistProvider != null
                        && linked.RootAppearance.Holder.Collection.ImagelistProvider.ImageList != null)
                            return linked.RootAppearance.Holder.Collection.ImagelistProvider.ImageList;
                    }
                }
            }
            return null;
        }
    }


    /// <summary>
    /// Summary description for AlphaLevelEditor.
    /// </summary>
    /// <exclude/>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AlphaLevelEditor : System.Drawing.Design.UITypeEditor
    {
        private IWindowsFormsEditorService edSvc;
        private AlphaLevelEditorForm alphaLevelEditorForm;
        /// <summary>
        /// -1 marks "no level chosen"; any change from the form replaces it.
        /// </summary>
        private short selectedAlphaLevel = -1;

        /// <summary>
        /// Constructor for the AlphaLevelEditor.
        /// </summary>
        public AlphaLevelEditor()
        {
        }

        /// <summary>
        /// Gets the style of the editor used by EditValue.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <returns>A drop-down editor style.</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Displays the user interface for adjusting the opacity of a control.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>EditValue</b> method displays a drop-down that enables the user to change the alpha level. The last level chosen in the drop-down becomes the new value of the property.</p>
        /// </remarks>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">An instance of the value being edited.</param>
        /// <returns>methods always return the original value if the user cancels the editing operation.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc == null)
                {
                    return value;
                }
                // value is dereferenced without a null check, so a null value is not supported
                // here; only a boxed Int16 opens the drop-down.
                if (value.GetType() == typeof(Int16))
                {
                    this.selectedAlphaLevel = -1;
                    this.alphaLevelEditorForm = new AlphaLevelEditorForm((Int16)value);
                    // The form must be non-top-level to be hosted inside the drop-down.
                    this.alphaLevelEditorForm.TopLevel = false;
                    this.alphaLevelEditorForm.OnAlphaLevelChanged += new Infragistics.Win.Design.AlphaLevelEditorForm.OnAlphaLevelChangedEventHandler(OnAlphaLevelChanged);
                    this.edSvc.DropDownControl(this.alphaLevelEditorForm);
                    // This field is reset before each drop-down, so only a level chosen in
                    // this drop-down counts here.
                    if (this.selectedAlphaLevel > -1)
                        value = this.selectedAlphaLevel;
                }
            }

            return value;

        }

        /// <summary>
        /// Value painting is not supported by this editor.
        /// </summary>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }

        private void OnAlphaLevelChanged(object sender, AlphaLevelEditorForm.AlphaLevelChangedEventArgs e)
        {
            this.selectedAlphaLevel = e.AlphaLevel;
        }
    }

    /// <summary>
    /// A design-time UITypeEditor for the Appearance's Image property.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ImageEditorWithImageList : ImageEditorEx
    {
        private ImageList imageList;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="imageList">The ImageList object containing the images</param>
        public ImageEditorWithImageList(ImageList imageList)
        {
            // The same image list is offered for every property edited through this instance.
            this.imageList = imageList;
        }

        /// <summary>
        /// Gets the image list.
        /// </summary>
        /// <param name="context">type descriptor context</param>
        /// <param name="provider"> A service provider object through which editing services may be obtained.</param>
        /// <param name="value">current value</param>
        /// <returns>ImageList</returns>
        protected override System.Windows.Forms.ImageList GetImageList(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            return this.imageList;
        }
    }
}
