using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
    /// <summary>
    /// A type converter for the DefaultableInteger class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DefaultableIntegerTypeConverter : TypeConverter
    {
        #region DefaultableIntegerTypeConverter

        /// <summary>
        /// Returns true if this converter can convert the object to the specified type, false otherwise. 
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="destinationType">A Type object that represents the type you want to convert from.</param>
        /// <returns>true if this converter can convert the object to the specified type, false otherwise.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// The property grid and the designer serializer both ask for InstanceDescriptor;
			// without it a DefaultableInteger could not be written into generated code.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) ||
				destinationType == typeof(string) ||
				destinationType == typeof(int) )
				return true;

			return base.CanConvertTo (context, destinationType);
		}

        /// <summary>
        /// Converts a DefaultableInteger value to another type.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="value">The value you want to convert from.</param>
        /// <param name="destinationType">A Type object that represents the type you want to convert to.</param>
        /// <returns>An object that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// The base converter would also fail on a null target type, so this throws early with
			// a localized message.
			if ( destinationType == null )
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));

			// Text goes through DefaultableInteger.ToString(culture), so a default value is shown
			// however that type formats it, not as a bare number.
			if ( destinationType == typeof(string) && value is DefaultableInteger )
			{
				return ((DefaultableInteger)value).ToString(culture);
			}
			else
			if ( destinationType == typeof(int) && value is DefaultableInteger )
			{
				// Converting to int gives Value even when the setting is default, so callers that
				// need to tell default apart must check IsDefault first.
				return ((DefaultableInteger)value).Value;
			}
			else
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && 
				value is DefaultableInteger )
			{
				// A default value is written as a call to the parameterless constructor, so the
				// generated code holds no number and the value stays default when loaded back.
				if (((DefaultableInteger)value).IsDefault)
				{
					ConstructorInfo emptyCtor = typeof(DefaultableInteger).GetConstructor(new Type[] {});

					// If the constructor is not found this falls through to the base converter,
					// which then throws a NotSupportedException.
					if (emptyCtor != null)
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(emptyCtor, new object[] {}, true);
				}
				else
				{
					// A set value is written as new DefaultableInteger(n), with n taken from
					// Value.
					ConstructorInfo initCtor = typeof(DefaultableInteger).GetConstructor(new Type[] { typeof(int) });

					if (initCtor != null)
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(initCtor, new object[] { ((DefaultableInteger)value).Value }, true);
				}
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}

        /// <summary>
        /// Returns true if this converter can convert a object from the specified type to type DefaultableInteger.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="sourceType">A Type object that represents the type you want to convert from.</param>
        /// <returns>true if this converter can convert a object from the specified type, or false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string) || sourceType == typeof(int))
				return true;

			return base.CanConvertFrom (context, sourceType);
		}

        /// <summary>
        /// Converts a string or Int32 value to a DefaultableInteger value.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="culture">A CultureInfo object.</param>
        /// <param name="value">The value you want to convert from.</param>
        /// <returns>A DefaultableInteger value that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			// Parsing is passed to DefaultableInteger.Parse with the same culture that ToString
			// uses, so formatting and parsing can round-trip.
			if (value is string)
				return DefaultableInteger.Parse((string)value, culture);

			if (value is int)
				return new DefaultableInteger((int)value);

			// A null source becomes the struct's default instance rather than an error.
			if (value == null)
				return default(DefaultableInteger);

			return base.ConvertFrom (context, culture, value);
		}

		#endregion DefaultableIntegerTypeConverter
	}

    /// <summary>
    /// A UI type editor for multiline text.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MultiLineTextEditor : UITypeEditor
	{		
		#region MultilineTextBox

		/// <summary>
		/// A text box used as the drop-down; it records Escape so that EditValue can drop the typed
		/// text.
		/// </summary>
		private class MultilineTextBox : System.Windows.Forms.TextBox
		{
			bool cancelled;

			internal MultilineTextBox()
			{
				Multiline = true;
			}

			internal bool Cancelled
			{
				get { return cancelled; }
			}

			/// <summary>
			/// Escape still goes on to the base handler, which lets the editor service close the
			/// drop-down; the flag only tells EditValue to keep the old value.
			/// </summary>
			protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
			{
				if (keyData == System.Windows.Forms.Keys.Escape)
					cancelled = true;

				return base.ProcessDialogKey(keyData);

			}
		}

		#endregion MultilineTextBox

        #region EditValue

        /// <summary>
        /// Displays an editor of a multiline text string.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="provider">A Service Provider object.</param>
        /// <param name="value">The value you want to convert to a multiline text string.</param>
        /// <returns>A multiline text value as a string.</returns>
        public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a provider or an editor service no drop-down can be shown, so the value
			// comes back unchanged.
			if ( provider == null )
				return value;

			IWindowsFormsEditorService edSvc =
				provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if ( edSvc == null )
				return value;

			// show a multiline textbox dropdown
			//
			MultilineTextBox textBox = new MultilineTextBox();
			textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBox.Size = new Size( 150, 80 );
			// A null value starts as empty text, and any other value is shown through ToString;
			// after editing, the result is always a string even if the input was not.
			textBox.Text = value == null ? string.Empty : value.ToString();
			// This blocks until the drop-down closes, so Cancelled is already final when it is
			// read on the next line.
			edSvc.DropDownControl(textBox);
			if (textBox.Cancelled == false)
				value = textBox.Text;
			// The drop-down owns no reference to the box after it closes, so it is disposed here.
			textBox.Dispose();

			return value;
		}

        #endregion EditValue

        #region GetEditStyle

        /// <summary>
        /// Returns the UITypeEditorEditStyle.DropDown enumeration value.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <returns>A UITypeEditorEditStyle.DropDown enumeration value.</returns>
        public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

        #endregion GetEditStyle

        #region GetPaintValueSupported

        /// <summary>
        /// Returns false.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <returns>false</returns>
        /// <remarks>
        /// <p class="body">
        /// This method returns false, which indicates that the PaintValue method will not be called.
        /// </p>
        /// </remarks>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			return false;
		}

        #endregion GetPaintValueSupported

        #region PaintValue

        /// <summary>
        /// Paints a representation of the specified value.
        /// </summary>
        /// <param name="e">A PaintValueEventArgs class that provides data for the UITypeEditor.PaintValue method.</param>
        public override void PaintValue(PaintValueEventArgs e) 
		{
			string str = e.Value == null ? string.Empty : e.Value.ToString();

			// Any text that contains a line break is shown with the multi-line icon; a lone "\n"
			// does not count unless Environment.NewLine is "\n".
			bool multiline = str.IndexOf(Environment.NewLine) != -1;

			Type type = typeof(UltraControlBase);
			// The bitmaps are embedded in the assembly that defines UltraControlBase, so the
			// resource names must match that assembly.
			System.Reflection.Assembly assembly = type.Module.Assembly;
		
			string imageResource = multiline ? "Infragistics.Win.Design.MultiLineText.bmp" :
											   "Infragistics.Win.Design.SingleLineText.bmp";

			Stream s = assembly.GetManifestResourceStream(imageResource); 
			// If the stream is null, Image.FromStream throws, so the resource names above must
			// exist.
			Image img = Image.FromStream(s) as Bitmap;

			if (img != null)
			{
				// Need to draw it monochrome because of SystemColor changes.
				ImageAttributes attrs = new ImageAttributes();
				ColorMap map = new ColorMap();
				ColorMap map2= new ColorMap();
				// White and black in the bitmap are remapped to the window background and text
				// colors so the icon follows the current system theme.
				map.OldColor = Color.White;
				map.NewColor = SystemColors.Window;

				map2.OldColor = Color.Black;
				map2.NewColor = SystemColors.WindowText;

				attrs.SetRemapTable(new ColorMap[] { map, map2 });

				e.Graphics.DrawImage(img, e.Bounds, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attrs);

				img.Dispose();
			}

			// The stream is closed only after the image is disposed, because GDI+ may read from
			// the stream for as long as the image is alive.
			if (s != null)
				s.Close();
		}

        #endregion PaintValue
    }

    /// <summary>
    /// A base class for editors that manipulate a TrackBar control.
    /// </summary>
    /// <remarks>
    /// <p class="body">This base class is derived from the UITypeEditor class and provides the infrastructure for drawing and displaying a TrackBar control when a control is double clicked at design-time. The setting of a specific property can be set by moving the TrackBar control.</p>
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TrackBarEditor : UITypeEditor
	{
		// These are setup as members for the editing session.
		private TrackBarEditorControl editorControl;
		/// <summary>
		/// These fields are set only while EditValue runs, so that derived classes can reach them
		/// from the overridable callbacks.
		/// </summary>
		private ITypeDescriptorContext editContext;
        private IServiceProvider serviceProvider;

        #region GetEditStyle

        /// <summary>
        /// Returns UITypeEditorEditStyle.DropDown.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <returns>A UITypeEditorEditStyle.DropDown enumeration value.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

        #endregion GetEditStyle

        #region EditValue

        /// <summary>
        /// Displays an editor with an embedded TrackBar control.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="provider">A Service Provider object.</param>
        /// <param name="value">The value you want to convert to an integer by moving the TrackBar control.</param>
        /// <returns>An integer value that corresponds to the TrackBar control's position.</returns>
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if ( provider == null )
				return value;

			IWindowsFormsEditorService edSvc =
				provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if ( edSvc == null )
				return value;

			// show the control
			serviceProvider = provider;
			editContext = context;

			// The control is built again for every edit session, so handlers attached here never
			// carry over to the next session.
			editorControl = new TrackBarEditorControl(this.PaintPreviewSupported);
			EventHandler editHandler = new EventHandler(OnEditCancelled);
			EventHandler valueChangedHandler = new EventHandler(OnValueChanged);
			PaintEventHandler paintPreviewHandler = new PaintEventHandler(OnPaintPreview);
			editorControl.EditCancelled += editHandler;
			editorControl.ValueChanged += valueChangedHandler;
			editorControl.PaintPreview += paintPreviewHandler;

			// initialize the track bar
			this.InitializeTrackBar(editorControl.TrackBar);

			// Convert.ToInt32 throws on values it cannot convert, and null becomes 0.
			int val = System.Convert.ToInt32(value);

			// make sure the value we pass to the editor is within range
			editorControl.Value = Math.Max(Math.Min(editorControl.TrackBar.Maximum, val), editorControl.TrackBar.Minimum);

			edSvc.DropDownControl(editorControl);
			// Handlers are removed before the control is disposed, so no callback can reach this
			// editor after the session ends.
			editorControl.EditCancelled -= editHandler;
			editorControl.ValueChanged -= valueChangedHandler;
			editorControl.PaintPreview -= paintPreviewHandler;

			// After Escape the original value is returned; otherwise the value is the slider
			// position as an int.
			if (editorControl.Cancelled == false)
				value = editorControl.Value;

			editorControl.Dispose();
			editorControl = null;

			// clean up
			serviceProvider = null;
			editContext = null;			
			return value;
		}

		#region CurrentValue

		/// <summary>
		/// The current value of the control.
		/// </summary>
		protected int CurrentValue
		{
			get 
			{
				// -1 tells callers that no edit session is open; it does not come from the slider.
				if ( editorControl == null )
					return -1;
				else
					return editorControl.Value;
			}
		}

		#endregion //CurrentValue

		#region Context

		/// <summary>
		/// The context for the TypeDescriptor passed to the <see cref="EditValue"/> method.
		/// </summary>
		protected ITypeDescriptorContext Context
		{
			get { return editContext; }
		}

		#endregion //Context

		#region ServiceProvider

		/// <summary>
		/// The service provider passed to the <see cref="EditValue"/> method.
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get { return serviceProvider; }
		}

		#endregion //ServiceProvider

		#region PaintPreviewSupported

		/// <summary>
		/// Indicates whether the <see cref="OnPaintPreview"/> method will be called to draw a preview of the editor's value.
		/// </summary>
		/// <remarks>
		/// <p class="notes">
		/// <b>Note: </b>This property will affect when the <see cref="OnPaintPreview"/> method will be fired.
		/// </p>
		/// </remarks>
		protected virtual bool PaintPreviewSupported
		{
			// If a derived class returns false, the preview area is hidden and OnPaintPreview is
			// never called.
			get { return true; }
		}

        #endregion PaintPreviewSupported

        #endregion EditValue

        #region InitializeTrackBar

        /// <summary>
        /// Initializes the embedded TrackBar control.
        /// </summary>
        /// <param name="trackBar">The TrackBar control that is embedded in the editor.</param>
        protected virtual void InitializeTrackBar(TrackBar trackBar)
		{
		}

        #endregion InitializeTrackBar

        #region OnEditCancelled

        /// <summary>
        /// These private handlers forward the control's events to the protected virtual hooks, so
        /// derived classes can override them without subscribing to events.
        /// </summary>
        private void OnEditCancelled(object sender, EventArgs e)
		{
			this.OnEditCancelled();
		}

        /// <summary>
        /// Called when cancels the editor editing of a value on the embedded TrackBar control.
        /// </summary>
        protected virtual void OnEditCancelled()
		{

		}

        #endregion OnEditCancelled

        #region OnValueChanged

        private void OnValueChanged(object sender, EventArgs e)
		{
			this.OnValueChanged();
		}

        /// <summary>
        /// Called when the value on the embedded TrackBar control has updated.
        /// </summary>
        protected virtual void OnValueChanged()
		{
		}

        #endregion OnValueChanged

        #region OnPaintPreview

        private void OnPaintPreview(object sender, PaintEventArgs e)
		{
			this.OnPaintPreview(e);
		}

        /// <summary>
        /// Called when the embedded TrackBar control is ready to draw a preview of the value currently editing on the control.
        /// </summary>
        /// <param name="e">A PaintEventArgs object.</param>
        protected virtual void OnPaintPreview(PaintEventArgs e)
		{
		}

        #endregion OnPaintPreview
	}

	/// <summary>
	/// The drop down control that hosts the TrackBar used by the TrackBarEditor.
	/// </summary>
	internal sealed class TrackBarEditorControl : UserControl
	{
		#region Control
		private System.Windows.Forms.TrackBar trackBarMain;
		private System.Windows.Forms.Label labelValue;
		private System.Windows.Forms.Label labelValueTitle;
		private System.Windows.Forms.Label labelPaintValue;
		private bool cancelled = false;
		private System.ComponentModel.Container components;
		internal TrackBarEditorControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The Value: caption is replaced with a localized string after the designer layout is
			// built.
			this.BackColor = SystemColors.Control;
			labelValueTitle.Text = SR.GetString("TrackBarUITypeEditor_ValueLabel");
		}

		internal TrackBarEditorControl(bool paintPreviewSupported):this()
		{
			if (paintPreviewSupported == false)
			{
				// X.Left will always be located after labelPaintValue.Left
				// since when we expanded vertically, the paint label would
				// be directly on top of the other controls
				//
				this.labelPaintValue.Visible = false;
				// The gap between the preview square and the caption is removed. With the designer
				// values the caption is at 60 and the preview at 4, so everything moves left by 56
				// and the control narrows from 312 to 256.
				int width = this.labelValueTitle.Left - this.labelPaintValue.Left;

				this.labelValueTitle.Left -= width;
				this.labelValue.Left -= width;
				this.trackBarMain.Left -= width;
				this.Width -= width;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBarMain = new System.Windows.Forms.TrackBar();
			this.labelPaintValue = new System.Windows.Forms.Label();
			this.labelValue = new System.Windows.Forms.Label();
			this.labelValueTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMain)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBarMain
			// 
			this.trackBarMain.AutoSize = false;
			this.trackBarMain.LargeChange = 10;
			this.trackBarMain.Location = new System.Drawing.Point(120, 8);
			this.trackBarMain.Maximum = 100;
			this.trackBarMain.Name = "trackBarMain";
			this.trackBarMain.Size = new System.Drawing.Size(188, 45);
			this.trackBarMain.TabIndex = 0;
			this.trackBarMain.TickFrequency = 10;
			this.trackBarMain.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBarMain.ValueChanged += new System.EventHandler(this.OnTrackBarValueChanged);
			this.trackBarMain.Scroll += new System.EventHandler(this.OnTrackBarScroll);
			// 
			// labelPaintValue
			// 
			this.labelPaintValue.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.labelPaintValue.Location = new System.Drawing.Point(4, 4);
			this.labelPaintValue.Name = "labelPaintValue";
			this.labelPaintValue.Size = new System.Drawing.Size(48, 48);
			this.labelPaintValue.TabIndex = 1;
			this.labelPaintValue.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPreview);
			// 
			// labelValue
			// 
			this.labelValue.Location = new System.Drawing.Point(60, 32);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(56, 16);
			this.labelValue.TabIndex = 2;
			this.labelValue.Text = "0";
			this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelValueTitle
			// 
			this.labelValueTitle.Location = new System.Drawing.Point(60, 12);
			this.labelValueTitle.Name = "labelValueTitle";
			this.labelValueTitle.Size = new System.Drawing.Size(56, 16);
			this.labelValueTitle.TabIndex = 3;
			this.labelValueTitle.Text = "Value:";
			this.labelValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TrackBarEditorControl
			// 
			this.Controls.Add(this.labelValueTitle);
			this.Controls.Add(this.labelValue);
			this.Controls.Add(this.trackBarMain);
			this.Controls.Add(this.labelPaintValue);
			this.Name = "TrackBarEditorControl";
			this.Size = new System.Drawing.Size(312, 56);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Scroll and ValueChanged both refresh the label, so there may be two notifications for
		/// one drag step; handlers must tolerate repeats.
		/// </summary>
		private void OnTrackBarScroll(object sender, System.EventArgs e)
		{
			this.OnValueChanged(EventArgs.Empty);
		}

		private void OnTrackBarValueChanged(object sender, System.EventArgs e)
		{
			this.OnValueChanged(EventArgs.Empty);
		}

		private void OnPaintPreview(object sender, PaintEventArgs e)
		{
			if (this.PaintPreview != null)
				this.PaintPreview(this, e);
		}
		#endregion // Control

		#region Properties
		internal TrackBar TrackBar
		{
			get { return this.trackBarMain; }
		}

		internal bool Cancelled
		{
			get { return this.cancelled; }
		}

		#endregion // Properties

		#region Events
		// Events
		private void OnEditCancelled(EventArgs e)
		{
			this.cancelled = true;
			if (this.EditCancelled != null)
				this.EditCancelled(this, e);
		}

		// Events
		private void OnValueChanged(EventArgs e)
		{
			// The preview is repainted only while it is visible, so no paint runs when preview is
			// not supported.
			this.labelValue.Text = this.trackBarMain.Value.ToString();

			if (this.labelPaintValue.Visible == true)
				this.labelPaintValue.Refresh();

			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}
		internal int Value
		{
			get { return this.TrackBar.Value; }
			set { this.TrackBar.Value = value; }
		}

		internal event EventHandler ValueChanged;
		internal event EventHandler EditCancelled;
		internal event PaintEventHandler PaintPreview;
		#endregion // Events

		#region Base Class Overrides
		/// <summary>
		/// Processes a dialog key.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called during message preprocessing to handle dialog characters, such as TAB, RETURN, ESCAPE, and mnemonics. If the method relies on the base control to process a particular key, you should call the ProcessDialogKey method of the base control class. If your control will not process the key, you should return false. </p>
		/// </remarks>
		/// <param name="keyData">A Keys value that represents the dialog key to process.</param>
		/// <returns>True if the key was processed by the control; otherwise, false.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Escape is only marked as cancelled here; the base handler is what closes the
			// drop-down.
			if (keyData == Keys.Escape)
				this.OnEditCancelled(EventArgs.Empty);

			return base.ProcessDialogKey(keyData);
		}
		#endregion Base Class Overrides
	}

        #region RegexUITypeEditor

    /// <summary>
    /// A UI type editor for regular expressions.
    /// </summary>
    public class RegexUITypeEditor : UITypeEditor
	{

		#region RegexUITypeEditor()

		/// <summary>
		/// Initializes a new instance of the <see cref="RegexUITypeEditor" /> class.
		/// </summary>
		public RegexUITypeEditor()
		{
		}

		#endregion // RegexUITypeEditor
		
		#region EditValue

        /// <summary>
        /// Displays an editor of a regular expression. 
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="provider">A Service Provider object.</param>
        /// <param name="value">The value you want to convert to a regular expression.</param>
        /// <returns>A regular expression.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// With no provider or no editor service the value is returned unchanged.
			if ( provider != null ) 
			{
				System.Windows.Forms.Design.IWindowsFormsEditorService edSvc =
					provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
						as System.Windows.Forms.Design.IWindowsFormsEditorService;

				if ( edSvc != null ) 
				{
					// Access the instance, instantiate the custom editor form, initialize it with
					// the value being modified.
					//
					RegexUITypeEditorForm form = new RegexUITypeEditorForm(value as string);

					// Show the form modally.  Get the new value from the form.
					System.Windows.Forms.DialogResult result = edSvc.ShowDialog(form);

					if ( result == System.Windows.Forms.DialogResult.OK )
					{
						// Regex is set only by the OK button's Click handler, and that handler
						// runs before the dialog result is returned.
						value = form.Regex;
					}

				}
			}

			return value;
		}

		#endregion // EditValue

		#region GetEditStyle

        /// <summary>
        /// Returns the UITypeEditorEditStyle.Modal enumeration value.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <returns>A UITypeEditorEditStyle.Modal enumeration value.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		#endregion // GetEditStyle
	}

    #endregion // RegexUITypeEditor

    #region RegexUITypeEditorForm

	/// <summary>
	/// A Form that provides the UI to edit regular expressions.
	/// </summary>
    public class RegexUITypeEditorForm : System.Windows.Forms.Form
	{
        #region Private Vars

        private System.Windows.Forms.TextBox txtRegex;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblRegex;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.ListBox lstMatches;
        private System.Windows.Forms.Label lblMatches;
        private System.Windows.Forms.Button btnFindMatches;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.Label lblNote;
        
        private System.ComponentModel.Container components = null;
        
        private System.Drawing.Font editBoxFont = null;
        
        private string regex;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// Initializes a new instance of RegexUITypeEditorForm.
        /// </summary>
        /// <param name="regex">The regular expression to edit.</param>
        public RegexUITypeEditorForm( string regex )
        {
            InitializeComponent();

            // Initialize the form with the expression.
            //
            this.txtRegex.Text = regex == null ? String.Empty : regex;

            // The font is built after InitializeComponent so it can use the form's font size, and
            // it replaces the designer's fixed font on every box.
            this.InitializeEditBoxFont();

            // Set the font on the text boxes.
            this.txtRegex.Font = this.editBoxFont;
            this.txtTest.Font = this.editBoxFont;
            this.lstMatches.Font = this.editBoxFont;
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the RegexUITypeEditorForm and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }

                // The form created editBoxFont itself, so the form must dispose it; the controls
                // that use it do not.
                this.DisposeEditBoxFontIfNeccessary();
            }
            base.Dispose( disposing );
        }

        #endregion // Dispose

        #endregion // Base Class Overrides

        #region Properties

        #region Public Properties

        /// <summary>
        /// The regular expression that was edited.
        /// </summary>
        public string Regex
        {
            get{ return regex; }
        }

        #endregion // Public Properties

        #endregion // Properties

        #region Methods

        #region Private Methods

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.txtRegex = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRegex = new System.Windows.Forms.Label();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.lstMatches = new System.Windows.Forms.ListBox();
            this.lblMatches = new System.Windows.Forms.Label();
            this.btnFindMatches = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtRegex
            // 
            this.txtRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegex.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtRegex.Location = new System.Drawing.Point(16, 40);
            this.txtRegex.Name = "txtRegex";
            this.txtRegex.Size = new System.Drawing.Size(568, 21);
            this.txtRegex.TabIndex = 1;
            this.txtRegex.Text = "";
            this.txtRegex.TextChanged += new System.EventHandler(this.OnTextBoxValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(400, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 24);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(496, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            // 
            // lblRegex
            // 
            this.lblRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegex.Location = new System.Drawing.Point(16, 24);
            this.lblRegex.Name = "lblRegex";
            this.lblRegex.Size = new System.Drawing.Size(232, 16);
            this.lblRegex.TabIndex = 0;
            this.lblRegex.Text = "Step 1:  Enter regular expression here";
            // 
            // txtTest
            // 
            this.txtTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTest.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtTest.HideSelection = false;
            this.txtTest.Location = new System.Drawing.Point(16, 96);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(568, 21);
            this.txtTest.TabIndex = 3;
            this.txtTest.Text = "";
            this.txtTest.TextChanged += new System.EventHandler(this.OnTextBoxValueChanged);
            // 
            // lblTest
            // 
            this.lblTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTest.Location = new System.Drawing.Point(16, 80);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(224, 16);
            this.lblTest.TabIndex = 2;
            this.lblTest.Text = "Step 2:  Enter test data here";
            // 
            // lstMatches
            // 
            this.lstMatches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMatches.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lstMatches.ItemHeight = 15;
            this.lstMatches.Location = new System.Drawing.Point(16, 168);
            this.lstMatches.Name = "lstMatches";
            this.lstMatches.Size = new System.Drawing.Size(568, 199);
            this.lstMatches.TabIndex = 6;
            this.lstMatches.SelectedIndexChanged += new System.EventHandler(this.lstMatches_SelectedIndexChanged);
            // 
            // lblMatches
            // 
            this.lblMatches.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMatches.Location = new System.Drawing.Point(16, 133);
            this.lblMatches.Name = "lblMatches";
            this.lblMatches.Size = new System.Drawing.Size(440, 32);
            this.lblMatches.TabIndex = 4;
            this.lblMatches.Text = "Step 3:  Click \'Find Matches\' to test the expression and populate list with match" +
                "es";
            this.lblMatches.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnFindMatches
            // 
            this.btnFindMatches.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindMatches.Enabled = false;
            this.btnFindMatches.Location = new System.Drawing.Point(462, 140);
            this.btnFindMatches.Name = "btnFindMatches";
            this.btnFindMatches.Size = new System.Drawing.Size(122, 24);
            this.btnFindMatches.TabIndex = 5;
            this.btnFindMatches.Text = "&Find Matches";
            this.btnFindMatches.Click += new System.EventHandler(this.btnFindMatches_Click);
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.Location = new System.Drawing.Point(16, 373);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(568, 23);
            this.lblNote.TabIndex = 7;
            this.lblNote.Text = "Note:  Select an item in the list to highlight it in the test data.";
            // 
            // lblSeparator
            // 
            this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Location = new System.Drawing.Point(16, 406);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(568, 2);
            this.lblSeparator.TabIndex = 8;
            // 
            // RegexUITypeEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(600, 446);
            this.ControlBox = false;
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnFindMatches);
            this.Controls.Add(this.lblMatches);
            this.Controls.Add(this.lstMatches);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.txtTest);
            this.Controls.Add(this.lblRegex);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtRegex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegexUITypeEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Regular Expression Editor";
            this.Load += new System.EventHandler(this.RegexUITypeEditorForm_Load);
            this.ResumeLayout(false);
        }

        #endregion // InitializeComponent

        #region Event Handlers

        #region RegexUITypeEditorForm_Load

        private void RegexUITypeEditorForm_Load(object sender, System.EventArgs e)
        {
            // Set the minimum size so the user doesn't shrink the form
            // too small where it'll look bad.
            //
            this.MinimumSize = this.Size;

            // The localized text overrides the English text set by the designer.
            this.btnOK.Text = SR.GetString("LS_RegexUITypeEditorForm_btnOK");
            this.btnCancel.Text = SR.GetString("LS_RegexUITypeEditorForm_btnCancel");
            this.lblRegex.Text  = SR.GetString("LS_RegexUITypeEditorForm_lblRegex");
            this.lblTest.Text   = SR.GetString("LS_RegexUITypeEditorForm_lblTest");
            this.lblMatches.Text   = SR.GetString("LS_RegexUITypeEditorForm_lblMatches");
            this.btnFindMatches.Text    = SR.GetString("LS_RegexUITypeEditorForm_btnFindMatches");
            this.lblNote.Text    = SR.GetString("LS_RegexUITypeEditorForm_lblNote");
            this.Text    = SR.GetString("LS_RegexUITypeEditorForm_FormText");
        }
        #endregion RegexUITypeEditorForm_Load

        #region btnOK_Click

        private void btnOK_Click( object sender, System.EventArgs e )
        {
            // Regex is set only when OK is clicked; after Cancel or Escape it stays null.
            this.regex = this.txtRegex.Text;
        }

        #endregion // btnOK_Click

        #region btnFindMatches_Click

        private void btnFindMatches_Click( object sender, System.EventArgs e )
        {
            // Disable the button to reduce number of events generated.
            //
            this.btnFindMatches.Enabled = false;

            try
            {
                // Create the regular expression.  This can be an expensive operation.
                //
                System.Text.RegularExpressions.Regex expr
                    = new System.Text.RegularExpressions.Regex( this.txtRegex.Text );

                // Apply the regular expression over the test text.
                //
                System.Text.RegularExpressions.MatchCollection matches = expr.Matches(this.txtTest.Text);

                this.lstMatches.Items.Clear();

                // Update the control to display the results.
                //
                foreach( System.Text.RegularExpressions.Match match in matches )
                    this.lstMatches.Items.Add( match );
            }
            catch( System.Exception ex )
            {
                // Notify the user if there was an error parsing the regular expression.
                Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(
                    ex.Message,
                    "Invalid Regular Expression",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        #endregion // btnFindMatches_Click

        #region lstMatches_SelectedIndexChanged

        private void lstMatches_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // If a match was selected, highlight the text in the test box.
            //
            if ( this.lstMatches.SelectedIndex >= 0 )
            {
                System.Text.RegularExpressions.Match match
                    = this.lstMatches.SelectedItem as System.Text.RegularExpressions.Match;

                if ( match != null )
                {
                    // HideSelection is false on the test box, so this highlight stays visible
                    // while the list has focus.
                    this.txtTest.Select( match.Index, match.Length );
                }
            }
        }

        #endregion // lstMatches_SelectedIndexChanged

        #region OnTextBoxValueChanged

        // Enables the Find Matches button when all the required values are filled in.
        //
        private void OnTextBoxValueChanged( object sender,  System.EventArgs e )
        {
            bool validExpression = this.txtRegex.Text != null && this.txtRegex.Text.Length > 0;
            bool validTestString = this.txtTest.Text != null && this.txtTest.Text.Length > 0;

            // The button is enabled only when both boxes hold some text.
            this.btnFindMatches.Enabled = validExpression && validTestString;

            // Clear the match results if either box changes.
            //
            this.lstMatches.Items.Clear();
            this.txtTest.SelectionLength = 0;
        }

        #endregion // OnTextBoxValueChanged

        #endregion // Event Handlers

        #region EditBoxFont Support

        #region InitializeEditBoxFont

        private void InitializeEditBoxFont()
        {
            // Any earlier font is disposed first so that calling this more than once does not leak
            // a GDI font.
            this.DisposeEditBoxFontIfNeccessary();

            string editBoxFontName = SR.GetString("LS_RegexUITypeEditorForm_EditBox_FontName");

            // If the localized font name is empty, editBoxFont stays null, and assigning null to
            // the boxes makes them use the form's font.
            if (editBoxFontName != null && editBoxFontName.Length > 0)
                this.editBoxFont = new Font(editBoxFontName, this.Font.Size);

        }

        #endregion //InitializeEditBoxFont

        #region DisposeEditBoxFontIfNeccessary

        private void DisposeEditBoxFontIfNeccessary()
        {
            if (this.editBoxFont != null)
            {
                this.editBoxFont.Dispose();

                this.editBoxFont = null;
            }
        }

        #endregion //DisposeEditBoxFontIfNeccessary

        #endregion //EditBoxFont Support

        #endregion // Private Methods

        #endregion // Methods
    }

    #endregion // RegexUITypeEditorForm

    #region DataTypeUITypeEditor Class

    /// <summary>
    /// A UI type editor for selecting a data type.
    /// </summary>
    public class DataTypeUITypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;

        #region EditValue

        /// <summary>
        /// Displays a Data Type editor.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="provider">A Service Provider object.</param>
        /// <param name="value">The value you want to convert to a DataType value.</param>
        /// <returns>A new DataType value.</returns>
        /// <remarks>
        /// <p class="body">This method returns the DataType value that a user selects from the Drop-down list.</p>
        /// </remarks>
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// A context with no instance gets no drop-down, and the value is returned unchanged.
			if (context != null && context.Instance != null && provider != null)
			{
                this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (this.edSvc != null)
				{
					object[] tempTypes = new object[this.Types.Length];
					this.Types.CopyTo(tempTypes, 0);
					// typeof(string).GetType() is the Type of a Type object, not typeof(string).
					object tempType = typeof(string).GetType();
                    DropDownListBox ddlb = new DropDownListBox(tempTypes, tempType);
                    ddlb.Click += new EventHandler(OnListClick);
					this.edSvc.DropDownControl(ddlb);
					// The list must have been clicked; closing the drop-down any other way keeps
					// the original value.
					if (ddlb.SelectedItem != null && ddlb.WasItemClicked == true)
					{
						// The items come from Types, so the as cast only gives null if a derived
						// class puts something other than a Type into the list.
						value = ddlb.SelectedItem as Type;
					}
				}
			}
			return value;
		}

        #endregion EditValue

        #region GetEditStyle

        /// <summary>
        /// Returns the UITypeEditorEditStyle.DropDown enumeration value.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <returns>A UITypeEditorEditStyle.DropDown enumeration value.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        #endregion GetEditStyle

        #region OnListClick

        /// <summary>
        /// Closes the Drop-down Box when a data type is selected.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Arguments of the event being raised.</param>
        private void OnListClick(object sender, 
            System.EventArgs e) 
        {
            if (this.edSvc != null)
            {
                // Closing here makes the click pick the item, so DropDownControl returns right
                // after the selection.
                this.edSvc.CloseDropDown();
            }
        }

        #endregion OnListClick

        #region Types

        /// <summary>
        /// Gets an array of Type objects.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property provides an array of supported Type objects for custom development.</p>
        /// </remarks>
        protected virtual Type[] Types
		{
			get
			{   
                // A new array is built on every call, so callers may change it without affecting
                // later calls.
                return new Type[]
                {
                    typeof(string), 
                    typeof(bool), 
                    typeof(int), 
                    typeof(double), 
                    typeof(float),
                    typeof(DateTime), 
                    typeof(uint), 
                    typeof(Int64), 
                    typeof(Int16), 
                    typeof(UInt64), 
                    typeof(UInt16),
                    typeof(decimal), 
                    typeof(byte), 
                    typeof(sbyte), 
                    typeof(Guid), 
                    typeof(Color), 
                    typeof(object),
                    typeof (Bitmap)
                };
            }
		}

		#endregion Types
    }

    #endregion DataTypeUITypeEditor Class

    #region DefaultableFlagsEnumerationUITypeEditor

    /// <summary>
    /// A UI type editor for defaultable flags enumeration.
    /// </summary>
    public class DefaultableFlagsEnumerationUITypeEditor : Infragistics.Shared.FlagsEnumUITypeEditor
	{
        #region UpdateCheckBoxes

        /// <summary>
        /// Updates check boxes accordingly when an item is checked. 
        /// </summary>
        /// <param name="enumType">Enum type for which to updaet the UI type editor.</param>
        /// <param name="list">Check list box from which to update the UI.</param>
        /// <param name="bitsToCheck">Bits to either check/uncheck in the checked items.</param>
        /// <param name="add">True if checking, false if unchecking.</param>
        /// <remarks>
        /// <p class="body">This method updates the UI type editor to check/uncheck whichever item is corresponding to the parameters.</p>
        /// </remarks>
        protected override void UpdateCheckBoxes(System.Type enumType, System.Windows.Forms.CheckedListBox list, long bitsToCheck, bool add)
		{
			if ( add )
			{
				try
				{
					// Parse throws if the enum has no member named Default (the name is matched
					// without regard to case); the catch below then skips only the special
					// handling.
					object defaultFlags = System.Enum.Parse( 
				     enumType, "Default", true );

					if ( null != defaultFlags )
					{
						long l = System.Convert.ToInt64( defaultFlags );

						if ( 0 != l )
						{
							// The bits being checked include every Default bit.
							if ( l == ( l & bitsToCheck ) )
							{
								// If we are checking default, then uncheck everything 
								// else first by passing 0 as bits to check along with
								// the true for the add.
								//
								base.UpdateCheckBoxes( enumType, list, 0, true );
							}
							else if ( 0 != bitsToCheck )
							{
								// If we are checking any other flag besides the default
								// then if the default flag was checked along one these
								// then unchech it.
								//
								base.UpdateCheckBoxes( enumType, list, l, false );
							}
						}
					}
				}
				catch
				{
				}
			}

			// This always runs after the Default handling, so the requested bits are applied last.
			base.UpdateCheckBoxes( enumType, list, bitsToCheck, add );
		}

		#endregion // UpdateCheckBoxes
	}

	#endregion // DefaultableFlagsEnumerationUITypeEditor
}
