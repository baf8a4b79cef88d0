/*
 * Gives a property grid the converters, descriptors and a drop-down editor it needs to edit scene
 * nodes. A material is shown as its main colour and expands into its other fields, each with a
 * default value, and it can be rebuilt for designer serialization. A transformation is shown as a
 * short summary and expands into its translation and rotation parts, and editing them queues a
 * redraw. Numeric converters share static display settings (unit, unit suffix, digits). Text typed
 * by the user is parsed as an expression and scaled by the display unit rate on the way in; stored
 * values are divided by the same rate and rounded on the way out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using ALDATO.TreeNodes;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ALDATO.Design
{
    /// <summary>
    /// Shows a material as a single colour string that expands into its remaining fields. It
    /// implements IShouldSerialize so that only non-default materials are written.
    /// </summary>
    class MaterialConverter : TypeConverter, IShouldSerialize
    {
        #region  Converter Functions
        /// <summary>
        /// One ColorConverter is reused both to format and to parse the main colour.
        /// </summary>
        private readonly ColorConverter cc = new ColorConverter();

        public MaterialConverter()
        {
        }

        /// <summary>
        /// String covers grid display; InstanceDescriptor lets designer serialization emit a
        /// constructor call.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) return true;
            if (destinationType == typeof(InstanceDescriptor)) return true;

            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {

            // A material is displayed as its Color only. Ambient, Emissive and the other fields
            // appear as the child rows built by GetProperties.
            if (destinationType == typeof(string))
                if (value is gdml.Nodes.V01_00.Material)
                {
                    var m = (gdml.Nodes.V01_00.Material)value;
                    return cc.ConvertTo(m.Color, typeof(string)) as string;
                }

            // A null material shows the PropEmpty resource text instead of a blank cell.
            if (destinationType == typeof(string) && value == null)
                return Properties.Resources.PropEmpty;

            // The six-parameter constructor is looked up by exact types in the order Color,
            // Color?, Color, double, Color, byte; if it is not found, control falls to the base
            // converter.
            if (destinationType == typeof(InstanceDescriptor))
            {
                gdml.Nodes.V01_00.Material m = value as gdml.Nodes.V01_00.Material;

                ConstructorInfo ctor = typeof(gdml.Nodes.V01_00.Material).GetConstructor(new Type[]{
                    typeof(System.Drawing.Color), 
                    typeof(System.Drawing.Color?), 
                    typeof(System.Drawing.Color), 
                    typeof(double), 
                    typeof(System.Drawing.Color), 
                    typeof(byte) });

                // The argument array must follow the same order as the parameter type list above.
                if (ctor != null) return new InstanceDescriptor(ctor, new object[] {
                    m.Color, m.Ambient, m.Emissive, m.Shininess,
                    m.SpecularIntensity, m.Transparency });
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;


            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Strings are converted only when a PropertyDescriptor is available, because the current
        /// material is needed to keep its other fields.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (context?.PropertyDescriptor != null)
                if (value is string)
                {
                    // Works on a clone of the current material so that the fields not typed here
                    // keep their values. It falls back to a new Material when the current value is
                    // null or not cloneable.
                    var m = (context.PropertyDescriptor.GetValue(context.Instance) as ICloneable)?.Clone() as gdml.Nodes.V01_00.Material ?? new gdml.Nodes.V01_00.Material();

                    // Empty text clears the whole property to null rather than resetting only the
                    // colour.
                    if (string.IsNullOrEmpty((string)value))
                        return null;

                    m.Color = (System.Drawing.Color)cc.ConvertFrom(context, culture, value);

                    // A named colour is turned into a plain ARGB colour with the same value. For
                    // example, "Red" is stored as FromArgb of Red's ToArgb, so the colour no
                    // longer carries its known-colour name.
                    if (m.Color.IsKnownColor) m.Color = System.Drawing.Color.FromArgb(m.Color.ToArgb());

                    return m;
                }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// The grid calls this after a child row is edited, passing the child values by name. Color
        /// is not among the child rows, so it is read from the current value by reflection instead.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            if (propertyValues == null)
                throw new ArgumentNullException("propertyValues");

            object oValue = context.PropertyDescriptor.GetValue(context.Instance);
            oValue = oValue.GetType().GetProperty("Color").GetValue(oValue, null);

            object oAmbient = propertyValues["Ambient"];
            object oEmissive = propertyValues["Emissive"];
            object oShininess = propertyValues["Shininess"];
            object oSpecularIntensity = propertyValues["SpecularIntensity"];
            object oTransparency = propertyValues["Transparency"];

            // Ambient may be null because its parameter is Color?. Every other value must be
            // present and of its exact type, or ArgumentException is thrown.
            if (oValue == null || oShininess == null || oSpecularIntensity == null || oTransparency == null ||
                !(oValue is Color) || (!(oAmbient is Color) && oAmbient != null) || !(oEmissive is Color) || !(oShininess is double) ||
                !(oSpecularIntensity is Color) || !(oTransparency is byte))
                throw new ArgumentException();

            else return new gdml.Nodes.V01_00.Material((Color)oValue, (Color?)oAmbient, (Color)oEmissive, (double)oShininess, (Color)oSpecularIntensity, (byte)oTransparency);
        }

        /// <summary>
        /// Rebuilding from child values is offered only when the instance is a TN whose MayEdit is
        /// true; any other instance gets false.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            var n = context.Instance as TN;
            return n == null ? false : n.MayEdit;
        }


        /// <summary>
        /// Re-wraps five of Material's descriptors with DefaultValue attributes, so the grid can
        /// bold changed rows and offer reset. Transparency is also shown through
        /// PercentageConverter.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var props = TypeDescriptor.GetProperties(typeof(gdml.Nodes.V01_00.Material), attributes);
            var m_props = new GdmlPropertyDescriptorCollection();

            m_props.Add(props["Ambient"], new DefaultValueAttribute(null));
            var pd_e = m_props.Add(props["Emissive"], new DefaultValueAttribute(typeof(Color), "Black"));
            m_props.Add(props["Shininess"], new DefaultValueAttribute(64.0));
            var pd_si = m_props.Add(props["SpecularIntensity"], new DefaultValueAttribute(typeof(Color), "Black"));
            var pd_t = m_props.Add(props["Transparency"], new DefaultValueAttribute((byte)0), new TypeConverterAttribute(typeof(PercentageConverter)));

            // The name list fixes the display order of the child rows. Color has no row here, so
            // only the order of the other five takes effect.
            return m_props.Sort(new string[] { "Color", "Ambient", "Emissive", "Shininess", "SpecularIntensity", "Transparency" });
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            var n = context.Instance as TN;
            return n == null ? false : n.MayEdit;
        }

        /// <summary>
        /// A null material or one whose IsDefault is true is not serialized.
        /// </summary>
        public virtual bool ShouldSerialize(GdmlPropertyDescriptor property, object component)
        {
            var m = property.GetValue(component) as gdml.Nodes.V01_00.Material;

            return m == null ? false : !m.IsDefault;
        }
        #endregion
    }

    /// <summary>
    /// Starts empty and not read-only, so Add can grow it.
    /// </summary>
    class GdmlPropertyDescriptorCollection : PropertyDescriptorCollection
    {
        public GdmlPropertyDescriptorCollection() : base(new PropertyDescriptor[] { }, false) { }

        public GdmlPropertyDescriptor Add(PropertyDescriptor pd, params Attribute[] attributes)
        {
            // A descriptor that is already a GdmlPropertyDescriptor is added as is, and the
            // attributes argument is ignored for it. Any other descriptor is wrapped with those
            // attributes. The wrapper is returned so callers can set its default, component and
            // converter.
            GdmlPropertyDescriptor gpd = pd as GdmlPropertyDescriptor ?? new GdmlPropertyDescriptor(pd, attributes);

            int index = base.Add(gpd);
            return gpd;
        }
    }

    /// <summary>
    /// Drop-down editor that lets the user reset an axis to its saved value or save its current
    /// value.
    /// </summary>
    class SavedAxisValueEditor : UITypeEditor
    {
        private SavedAxisValueForm ui;

        public SavedAxisValueEditor() { }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a context the drop-down button is shown. Otherwise it appears only while the
            // axis value differs from the saved value; None hides the button.
            if (context == null) return UITypeEditorEditStyle.DropDown;

            var a = context.Instance as TN__Axis;

            if (a.AxisValue != a.SavedValue) return UITypeEditorEditStyle.DropDown;
            else return UITypeEditorEditStyle.None;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value and instance to edit.
            var componentInstance = context.Instance;

            // An instance of the WindowsFormsEditorService .
            IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // Without the editor service no drop-down can be shown, so the value is returned
            // unchanged.
            if (edSvc == null) return value;

            // The form is created on first use and reused for later edits by this editor.
            if (ui == null) ui = new SavedAxisValueForm();

            // Start binds the axis and service, DropDownControl blocks until the drop-down closes,
            // and End clears both references. The button handlers rely on these references, so
            // they work only between Start and End.
            ui.Start(edSvc, context);
            edSvc.DropDownControl(ui);
            ui.End();

            // The axis list panel is queued for refresh after every drop-down, whether or not a
            // button was pressed.
            Program.AddUpdateActions(UpdateActions.AxisListPanel);

            // The buttons change the axis directly, so the original value is handed back to the
            // grid.
            return value;
        }
    }

    /// <summary>
    /// Drop-down content holding the reset and apply buttons, bound to one axis per edit through
    /// Start and End.
    /// </summary>
    public class SavedAxisValueForm : UserControl
    {
        private TN__Axis axis = null;
        private IWindowsFormsEditorService edSvc = null;
        private IContainer components = null;
        private Button btReset;
        private Button btApply;

        public SavedAxisValueForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be called before the drop-down is shown; the instance is expected to be a TN__Axis.
        /// </summary>
        internal void Start(IWindowsFormsEditorService edSvc, ITypeDescriptorContext context)
        {
            this.edSvc = edSvc;
            axis = context.Instance as TN__Axis;
        }
        /// <summary>
        /// Drops the references so that the reused form does not keep the axis alive between edits.
        /// </summary>
        internal void End()
        {
            edSvc = null;
            axis = null;
        }

        /// <summary>
        /// Restores the axis value from the saved value, then closes the drop-down, which lets
        /// EditValue continue.
        /// </summary>
        void btReset_Click(object sender, EventArgs e)
        {
            axis.AxisValue = axis.SavedValue;
            edSvc.CloseDropDown();
        }

        /// <summary>
        /// Stores the current axis value as the saved value, then closes the drop-down.
        /// </summary>
        void btApply_Click(object sender, EventArgs e)
        {
            axis.SavedValue = axis.AxisValue;
            edSvc.CloseDropDown();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources; the button images come from project
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SavedAxisValueForm));
            this.btReset = new Button();
            this.btApply = new Button();
            this.SuspendLayout();
            // 
            // btReset
            // 
            resources.ApplyResources(this.btReset, "btReset");
            this.btReset.Image = ALDATO.Properties.Resources.Reset16;
            this.btReset.Name = "btReset";
            this.btReset.UseVisualStyleBackColor = true;
            this.btReset.Click += new EventHandler(this.btReset_Click);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Image = ALDATO.Properties.Resources.Apply16;
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new EventHandler(this.btApply_Click);
            // 
            // SavedAxisValueForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btReset);
            this.Name = "SavedAxisValueForm";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Summarises a transformation as text and expands it into translation and rotation rows whose
    /// edits trigger a redraw.
    /// </summary>
    class TransformationConverter : TypeConverter, IShouldSerialize
    {
        /// <summary>
        /// Optional target that is also invalidated when a child row changes; it is null when the
        /// parameterless constructor is used.
        /// </summary>
        IInvalidatable invalidatable;

        public TransformationConverter()
        {
            invalidatable = null;
        }

        public TransformationConverter(IInvalidatable invalidatable)
        {
            this.invalidatable = invalidatable;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Lists only the parts that are not ignorable, joined by ", ". A translated-only
            // transformation gives MSG_Translated; one with both parts gives MSG_Translated,
            // MSG_Rotated; one with neither gives PropEmpty. A null value gives an empty string.
            if (destinationType == typeof(string))
            {
                var t = value as gdml.Nodes.V01_00._Transformation;
                if (t == null) return string.Empty;

                var strList = new List<string>();

                if (!t.Translation.IsIgnoreable) strList.Add(ALDATO.Properties.Resources.MSG_Translated);
                if (!t.Rotation.IsIgnoreable) strList.Add(ALDATO.Properties.Resources.MSG_Rotated);

                if (strList.Count == 0) strList.Add(ALDATO.Properties.Resources.PropEmpty);

                return string.Join(", ", strList.ToArray());
            }
            else return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Always expandable, whatever the context.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Builds four rows: Translation from Transformation, and RotAxis, RotAngle and RotPoint
        /// from Rotation. Each row gets a default, an explicit Component and a unit-aware
        /// converter. The explicit Component makes each row read the transformation or its rotation
        /// rather than the grid's selected object.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properties = new GdmlPropertyDescriptorCollection();
            GdmlPropertyDescriptor gpd;

            var t = value as gdml.Nodes.V01_00._Transformation;

            //Translation:
            var pds1 = TypeDescriptor.GetProperties(typeof(gdml.Nodes.V01_00.Transformation), attributes);
            gpd = properties.Add(
                pds1.Find("Translation", false),
                attributes);
            // Zero translation is the default. The length converter formats each vector component
            // in the display unit.
            gpd.DefaultValue = BrateTor.SimNCApiBasics.SVector3.ZERO;
            gpd.Component = t;
            gpd.CustomTypeConverter = new UnitVector3Converter<LengthConverter, BrateTor.SimNCApiBasics.SVector3>();
            // The handler is registered against the grid's instance; it queues a property-grid
            // refresh and a redraw.
            gpd.AddValueChanged(context.Instance, ValueChanged);
            if (invalidatable != null) gpd.AddValueChanged(invalidatable, invalidatable.Invalidate);


            //Rotation:
            var r = t.Rotation;
            var pds2 = TypeDescriptor.GetProperties(typeof(gdml.Nodes.V01_00.Rotation), attributes);
            gpd = properties.Add(
                pds2.Find("RotAxis", false),
                attributes);
            // The default rotation is about the X unit vector, by angle 0, through the origin.
            gpd.DefaultValue = new BrateTor.SimNCApiBasics.SVector3(1, 0, 0);
            gpd.Component = r;
            gpd.CustomTypeConverter = new MUnitVector3Converter();
            if (invalidatable != null) gpd.AddValueChanged(invalidatable, invalidatable.Invalidate);
            gpd.AddValueChanged(context.Instance, ValueChanged);

            gpd = properties.Add(
               pds2.Find("RotAngle", false),
               attributes);
            gpd.DefaultValue = (double)0;
            gpd.Component = r;
            // AngleConverter handles the angle's unit conversion.
            gpd.CustomTypeConverter = new AngleConverter();
            if (invalidatable != null) gpd.AddValueChanged(invalidatable, invalidatable.Invalidate);
            gpd.AddValueChanged(context.Instance, ValueChanged);

            gpd = properties.Add(
              pds2.Find("RotPoint", false),
              attributes);
            gpd.DefaultValue = BrateTor.SimNCApiBasics.SVector3.ZERO;
            gpd.Component = r;
            gpd.CustomTypeConverter = new UnitVector3Converter<LengthConverter, BrateTor.SimNCApiBasics.SVector3>();
            if (invalidatable != null) gpd.AddValueChanged(invalidatable, invalidatable.Invalidate);
            gpd.AddValueChanged(context.Instance, ValueChanged);

            return properties;
        }

        void ValueChanged(object sender, EventArgs e)
        {
            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid | UpdateActions.Redraw);
        }

        /// <summary>
        /// A null or identity transformation is not serialized.
        /// </summary>
        public bool ShouldSerialize(GdmlPropertyDescriptor property, object component)
        {
            var tf = property.GetValue(component) as gdml.Nodes.V01_00.Transformation;
            return tf == null ? false : !tf.IsIdentity;
        }
    }

    /// <summary>
    /// Exposes one property of componentType by reflection through a given converter, always typed
    /// as double.
    /// </summary>
    class UnitPropertyDescriptor : PropertyDescriptor
    {
        readonly Type componentType;
        readonly PropertyInfo pi;

        public UnitPropertyDescriptor(Type componentType, string name, Type converterType)
            : base(
                name, 
                new Attribute[] { new TypeConverterAttribute(converterType) }
            )
        {
            this.componentType = componentType;
            this.pi = componentType.GetProperty(name);
        }

        /// <summary>
        /// Reset is available only when a DefaultValueAttribute is among the descriptor's
        /// attributes and the current value differs from it.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            var attr = (DefaultValueAttribute)this.Attributes[typeof(DefaultValueAttribute)];
            if (attr == null)
                return false;
            return !attr.Value.Equals(GetValue(component));
        }

        public override Type ComponentType
        {
            get { return componentType; }
        }

        public override object GetValue(object component)
        {           
            return pi.GetValue(component, null);
        }

        public override bool IsReadOnly
        {
            // Read-only only when ReadOnlyAttribute.Yes is among the attributes.
            get { return this.Attributes.Contains(ReadOnlyAttribute.Yes); }
        }

        public override Type PropertyType
        {
            // Reported as double whatever the reflected property's type, so the unit converters
            // treat the value as double.
            get { return typeof(double); }
        }

        public override void ResetValue(object component)
        {
            var attr = (DefaultValueAttribute)this.Attributes[typeof(DefaultValueAttribute)];
            if (attr != null) SetValue(component, attr.Value);
        }

        public override void SetValue(object component, object value)
        {
            pi.SetValue(component, value, null);
        }

        /// <summary>
        /// Values shown through this descriptor are never serialized.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }

    /// <summary>
    /// Holds the display settings that all unit converters share statically, plus each converter's
    /// own unit name and rate tables.
    /// </summary>
    public abstract class UnitConverter : TypeConverter
    {
        /// <summary>
        /// The unit to display angles in, lengths in, whatever.
        /// </summary>
        private static Unit _displayUnit = Unit.Metric;
        /// <summary>
        /// By default unit names are appended and values are rounded to two digits.
        /// </summary>
        private static bool _showUnits = true;
        private static int _digits = 2;

        /// <summary>
        /// units; the names of the units you want to display
        /// </summary>
        public string[] displayUnitNames;
        /// <summary>
        /// display rates; the multiplying rates that get from meter to inch,
        /// or meter to radian to degree, etc...
        /// </summary>
        public double[] displayUnitRates;

        /// <summary>
        /// inputUnits; the names of the units to accept as input...
        /// </summary>
        public string[] inputUnitNames;
        /// <summary>
        /// inputRates; the multiplying rates that get from meter to inch,
        /// or meter to radian to degree, etc...
        /// </summary>
        public double[] inputUnitRates;

	
        /// <summary>
        /// Each setter raises SettingsChanged after every assignment, even when the value is
        /// unchanged.
        /// </summary>
        internal static Unit DisplayUnit 
        {
            get { return _displayUnit; }
            set { _displayUnit = value; OnSettingsChanged(); }
        }
        internal static bool ShowUnits
        {
            get { return _showUnits; }
            set { _showUnits = value; OnSettingsChanged(); }
        }
        internal static int Digits
        {
            get { return _digits; }
            set { _digits = value; OnSettingsChanged(); }
        }
        /// <summary>
        /// Produces "unit|showUnits|digits", for example "Metric|True|2". Boolean and integer parts
        /// use the invariant culture.
        /// </summary>
        internal static string SaveSettings()
        {
            var s = new List<string>();
            s.Add(DisplayUnit.ToString());
            s.Add(ShowUnits.ToString(System.Globalization.CultureInfo.InvariantCulture));
            s.Add(Digits.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return string.Join("|", s.ToArray());
        }

        /// <summary>
        /// Static event, so handlers stay attached until they are removed.
        /// </summary>
        internal static event EventHandler SettingsChanged;
        private static void OnSettingsChanged()
        {
            var handler = SettingsChanged;
            if (handler != null) handler(null, EventArgs.Empty);
        }
        /// <summary>
        /// Null, empty or wrongly sized input leaves the settings untouched. Each setter fires
        /// SettingsChanged, so a full load raises it three times. A part that fails to parse throws
        /// after any earlier parts have already been applied.
        /// </summary>
        internal static void LoadSettings(string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            var v = value.Split('|');

            if (v.Length != 3) return;
            DisplayUnit = (Unit)Enum.Parse(typeof(Unit), v[0]);
            ShowUnits = bool.Parse(v[1]);
            Digits = int.Parse(v[2], System.Globalization.CultureInfo.InvariantCulture);
        }
	
    }

    /// <summary>
    /// Converts a double between its stored value and unit-aware text typed as an expression.
    /// </summary>
    public abstract class UnitDoubleConverter : UnitConverter
    {
        /// <summary>
        /// Caches the OwnerGrid property per GridItem runtime type for all converters. A null
        /// result is cached too, so a type without it is not searched again.
        /// </summary>
        static readonly Dictionary<Type, System.Reflection.PropertyInfo> ownerGridPImap = new Dictionary<Type, System.Reflection.PropertyInfo>();

        public abstract bool IsAngular { get; }

        #region  Converter Functions

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;

            return base.CanConvertFrom(context, sourceType);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                //nullable type
                if (context != null)
                {
                    // For a nullable property, empty text means null rather than zero.
                    Type conversionType = context.PropertyDescriptor.PropertyType;
                    if (conversionType.IsGenericType)
                    {
                        if (conversionType.GetGenericTypeDefinition() == typeof(Nullable<>) &&
                            string.IsNullOrEmpty(value as string))
                            return null;
                    }
                }

                //string
                if (string.IsNullOrWhiteSpace(value as string)) return 0.0;

                //main
                var p = new ExpressionParser.Parser(new ExpressionParser.Scanner());

                // The unit tables are indexed by DisplayUnit's numeric value, so each table needs
                // one entry per Unit value, in enum order.
                var displayUnitName = displayUnitNames[(byte)DisplayUnit];
                var displayUnitRate = displayUnitRates[(byte)DisplayUnit];

                // The parser receives the accepted input unit names and rates together with the
                // display unit name.
                var tree = p.Parse(value as string, new ExpressionParser.SyntaxTree(new List<string>(inputUnitNames), displayUnitName, inputUnitRates));

                // Syntax errors become a FormatException with a localized message, which the grid
                // reports to the user.
                if (tree.Errors.Count > 0) throw new FormatException(Localization.SR.GetString("MSG_Syntax_Error"));

                //returns value in radians or default values defined by the syntaxtree...
                ExpressionParser.SyntaxTree.UnitGiven = false;
                // UnitGiven is static; it is cleared just before Eval so the check below reflects
                // only this expression.
                var retValue = (double)tree.Eval(new object[] { });

                //if the syntaxtree doesn't represent whether radians, meters or anything like that was
                //given as a unit, then it assumes that the number must be in DisplayUnit...
                //and here we convert it to metric or radian...
                if (!ExpressionParser.SyntaxTree.UnitGiven)
                    retValue *= displayUnitRate;

                // With a hypothetical display rate of 0.001, typing 250 with no unit stores 0.25.
                return retValue;

            }
            else return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {

            if (destinationType == typeof(string))
                if (value != null && value.GetType() == typeof(double))
                {
                    // When the context is a GridItem, reflection on OwnerGrid finds the grid,
                    // which is used below to tell whether this row is selected.
                    var cnItem = context as System.Windows.Forms.GridItem;
                    System.Windows.Forms.PropertyGrid pg = null;
                    if (cnItem != null)
                    {
                        if (!ownerGridPImap.TryGetValue(cnItem.GetType(), out System.Reflection.PropertyInfo pi))
                            pi = ownerGridPImap[cnItem.GetType()] = cnItem.GetType().GetProperty("OwnerGrid");

                        if (pi != null) pg = pi.GetValue(cnItem) as System.Windows.Forms.PropertyGrid;
                    }

                    double x = (double)value;
                    var displayUnitRate = displayUnitRates[(byte)DisplayUnit];
                    // The inverse of the scaling in ConvertFrom. With a hypothetical rate of
                    // 0.001, a stored 0.25 becomes 250.
                    x /= displayUnitRate;


                    double current;
                    int digits = Digits;

                    // Adds digits until a non-zero value no longer rounds to zero, stopping once
                    // digits passes 15. With Digits 2 and x 0.0004, rounding at 2, 3 and 4 digits
                    // gives 0, 0 and 0.0004, and digits ends at 5. The format string "0.#####"
                    // then yields "0.0004".
                    do
                    {
                        current = Math.Round(x, digits);
                        digits++;
                    }
                    while (x != 0 && current == 0 && digits <= 15);

                    string retVal;

                    // The selected row shows the unrounded value, so the text placed in the editor
                    // keeps full precision.
                    if (pg != null && pg.SelectedGridItem == cnItem)
                    {
                        retVal = x.ToString(culture);
                    }
                    else
                        retVal = current.ToString("0." + new string('#', digits), culture);


                    // The display unit name follows the number after one space.
                    if (ShowUnits)
                        retVal += " " + displayUnitNames[(byte)DisplayUnit];

                    return retVal;
                }


            // Non-double values and other target types are left to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion

    }
}
