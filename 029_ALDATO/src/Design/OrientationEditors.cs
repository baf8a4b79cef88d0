/*
 * Supplies the property-grid plumbing for unit-aware values and for a shape's geometry visibility
 * states. A generic converter turns three-component vectors into one culture-dependent text,
 * parses that text back, and exposes X, Y and Z as sub-properties, each formatted by a unit
 * converter chosen through a type parameter. The unit converters only fill parallel name and rate
 * tables and say whether the quantity is angular. A drop-down editor shows a control with three
 * combo boxes that write render, collision and cutter states straight onto the node. After the
 * drop-down closes, the editor records the old states for undo, and a companion converter builds
 * the summary text.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using ALDATO.Properties;
using System.Runtime.Serialization;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Resources = ALDATO.Properties.Resources;


namespace ALDATO.Design {
    #region Unit vector converter ;-)

    /// <summary>
    /// Type converter for Vector3-based, unit property values as supported by the <see cref="MDisplayKin"/>
    /// displaykin tree nodes
    /// </summary>
    /// <typeparam name="T">Type of converter for the value types (e.g. length or angle)</typeparam>
    /// <typeparam name="VT">Type of the Vector3 value type</typeparam>
    internal class UnitVector3Converter<T, VT> : TypeConverter where T : UnitDoubleConverter, new() {
        public UnitVector3Converter()
            : base() {
        }

        /// <summary>
        /// Checks if we can convert from the given source type <paramref name="sourceType"/>
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            // Accepting string lets the property grid parse whatever the user types back into a
            // vector.
            return sourceType == typeof(string) ?
                   true : base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Checks if we can convert to the given destination type <paramref name="destinationType"/>
        /// </summary>
        /// <remarks>
        /// We can either convert to a string or to an object's instance descriptor
        /// </remarks>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            // InstanceDescriptor support lets designer serialization emit a constructor call for
            // the vector.
            return (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor)) ?
                   true : base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts from string representation
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value.GetType() == typeof(string)) {

                string svalue = value as string;
                // Each of the three components is parsed and formatted by a fresh instance of the
                // unit converter T, so units such as "in" are handled per component.
                TypeConverter converter = (TypeConverter)Activator.CreateInstance(typeof(T));

                // if it is a nullable type...
                Type type = context.PropertyDescriptor.PropertyType;
                // Only a Nullable property may be cleared. Blank text or the localized empty
                // marker yields null, while for a non-nullable property blank text splits into
                // zero parts and hits the three-value check below.
                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(System.Nullable<>))) {
                    if (string.IsNullOrWhiteSpace(svalue) || svalue == Resources.PropEmpty) {
                        return null;
                    }
                }

                // standard: string representation of vector(x,y,z)
                string seperator = culture.Name == "" ? "; " : culture.TextInfo.ListSeparator;
                // Only the first character of the separator is used. With the invariant culture "1
                // mm; 2 mm; 3 mm" splits on ';' into "1 mm", " 2 mm" and " 3 mm", and empty pieces
                // from doubled separators are dropped.
                string[] values = svalue.Split(new char[] { seperator[0] }, StringSplitOptions.RemoveEmptyEntries);
                // Two or four components, or a missing separator, are rejected rather than padded
                // or truncated.
                if (values.Length != 3) {
                    throw new NotSupportedException("Error in unit conversion, three separeted values expected");
                }

                // VT needs a public constructor taking three doubles. Each parsed component is
                // unboxed as double, so T must return double from ConvertFrom.
                return Activator.CreateInstance(typeof(VT),
                    (double)converter.ConvertFrom(context, culture, values[0]),
                    (double)converter.ConvertFrom(context, culture, values[1]),
                    (double)converter.ConvertFrom(context, culture, values[2]));
            }
            // Non-string sources go to the base converter, which throws for types it does not
            // support.
            return base.ConvertFrom(context, culture, value);
        }

        #region Helper functions

        /// <summary>
        /// Reads the X component from whichever of the three supported vector types VT is at run
        /// time. Any other VT throws InvalidCastException, and so do GetY and GetZ.
        /// </summary>
        private double GetX(VT v) {
            if (v is BrateTor.SimNCApiBasics.SVector3)
                return ((BrateTor.SimNCApiBasics.SVector3)Convert.ChangeType(v, typeof(BrateTor.SimNCApiBasics.SVector3))).X;
            else if (v is BrateTor.SimNCApiBasics.SPoint3)
                return ((BrateTor.SimNCApiBasics.SPoint3)Convert.ChangeType(v, typeof(BrateTor.SimNCApiBasics.SPoint3))).X;
            else if (v is MVector3)
                return ((MVector3)Convert.ChangeType(v, typeof(MVector3))).X;
            throw new InvalidCastException();
        }

        private double GetY(VT v) {
            if (v is BrateTor.SimNCApiBasics.SVector3)
                return ((BrateTor.SimNCApiBasics.SVector3)Convert.ChangeType(v, typeof(BrateTor.SimNCApiBasics.SVector3))).Y;
            else if (v is BrateTor.SimNCApiBasics.SPoint3)
                return ((BrateTor.SimNCApiBasics.SPoint3)Convert.ChangeType(v, typeof(BrateTor.SimNCApiBasics.SPoint3))).Y;
            else if (v is MVector3)
                return ((MVector3)Convert.ChangeType(v, typeof(MVector3))).Y;
            throw new InvalidCastException();
        }

        private double GetZ(VT v) {
            if (v is BrateTor.SimNCApiBasics.SVector3)
                return ((BrateTor.SimNCApiBasics.SVector3)Convert.ChangeType(v, typeof(BrateTor.SimNCApiBasics.SVector3))).Z;
            else if (v is BrateTor.SimNCApiBasics.SPoint3)
                return ((BrateTor.SimNCApiBasics.SPoint3)Convert.ChangeType(v, typeof(BrateTor.SimNCApiBasics.SPoint3))).Z;
            else if (v is MVector3)
                return ((MVector3)Convert.ChangeType(v, typeof(MVector3))).Z; 
            throw new InvalidCastException();
        }

        #endregion

        /// <summary>
        /// Converts to a different type, most likley to a string
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                TypeConverter converter = (TypeConverter)Activator.CreateInstance(typeof(T));

                // A null value, such as an unset nullable vector, displays as the localized empty
                // marker that ConvertFrom accepts back as null.
                if (value == null)
                    return Resources.PropEmpty;

                // string-representation of vector values
                var vector = (VT)value;
                string[] values = new string[] {
                    (converter.ConvertTo(context, culture, GetX(vector), typeof(string)) as string),
                    (converter.ConvertTo(context, culture, GetY(vector), typeof(string)) as string),
                    (converter.ConvertTo(context, culture, GetZ(vector), typeof(string)) as string),
                };
                // The list separator is followed by an extra space. With the invariant culture the
                // three formatted components are joined with "; " plus " ", and ConvertFrom splits
                // on the leading ';' only.
                return String.Join((culture.Name == "" ? "; " : culture.TextInfo.ListSeparator) + " ", values);
            }
            // code-gen requests instance descriptor
            else if (destinationType == typeof(InstanceDescriptor)) {
                VT vector = (VT)value;

                // A descriptor is built only when VT exposes a (double, double, double)
                // constructor; otherwise the base converter handles the request.
                ConstructorInfo ci = typeof(VT).GetConstructor(new Type[] { typeof(double), typeof(double), typeof(double) });
                if (ci != null) {
                    // The constructor arguments are the raw double components, not unit-formatted
                    // text.
                    return new InstanceDescriptor(ci, new object[] { GetX(vector), GetY(vector), GetZ(vector) });
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Creation of the object is controlled by the converter
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) {
            // The property grid calls this when a single X, Y or Z sub-property is edited, passing
            // every current sub-value so the whole vector can be rebuilt.
            if (propertyValues == null) {
                throw new ArgumentNullException("propertyValues");
            }

            object x = propertyValues["X"];
            object y = propertyValues["Y"];
            object z = propertyValues["Z"];

            // All three entries must be present and boxed doubles. A missing key or a value of
            // another type raises ArgumentException instead of being converted.
            if (x == null || y == null || z == null || !(x is double) || !(y is double) || !(z is double)) {
                throw new ArgumentException();
            }
            else {
                // The rebuilt vector is created through the same three-double constructor that
                // ConvertFrom relies on.
                return Activator.CreateInstance(typeof(VT), (double)x, (double)y, (double)z);
            }
        }

        /// <summary>
        /// Controlled object creation is possible
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
            return true;
        }

        /// <summary>
        /// Expandable sub-property declarations
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes) {
            var typeOfT = typeof(T);
            var newAttributes = new System.Collections.Generic.List<Attribute>(attributes);
            newAttributes.Add(new TypeConverterAttribute(typeof(T)));
            var properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { }) {
                  // Each sub-property descriptor is bound to the unit converter T, so X, Y and Z
                  // show with the same units as the combined text.
                  new UnitPropertyDescriptor(typeof(VT), "X", typeOfT),
            };
            int iy = properties.Add(new UnitPropertyDescriptor(typeof(VT), "Y", typeOfT));
            int iz = properties.Add(new UnitPropertyDescriptor(typeof(VT), "Z", typeOfT));
            // Sorting by the explicit name list keeps the display order X, Y, Z regardless of
            // insertion order.
            return properties.Sort(new string[] { "X", "Y", "Z" });
        }

        /// <summary>
        /// Sub-property support is enabled;  otherwise the ugly c'tor trick would not work :-/
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext
       context) {
            // Returning true makes the vector expandable in the grid; CreateInstance then
            // reassembles it after a sub-property edit.
            return true;
        }
    }
    #endregion

    #region Unit type converters

    /// <summary>
    /// Length unit converter
    /// </summary>
    public class LengthConverter : UnitDoubleConverter {
        public LengthConverter() {
            // Names and rates are paired by position, so both arrays must keep the same length and
            // order. Each rate is the number of millimetres in one unit, for example "ft" gives
            // 304.8 and "mil" gives 0.0254.
            inputUnitNames = new string[] { "mm", "in", "mil", "yard", "\"", "ft", "mile", "m", "µm" };
            inputUnitRates = new double[] {
                1,
                25.4,
                0.0254,
                914.4,
                25.4,
                304.8,
                1609344,
                1000,
                1e-3,
            };
            // Only millimetres and inches are offered for display, with rates taken from the same
            // millimetre base as the input table.
            displayUnitNames = new string[] { "mm", "in" };
            displayUnitRates = new double[] {
                1,
                25.4
            };
        }

        /// <summary>
        /// False marks a linear quantity; the angle-based converters below return true.
        /// </summary>
        public override bool IsAngular {
            get {
                return false;
            }
        }
    }

    /// <summary>
    /// Angular/Linear length unit converter
    /// </summary>
    internal class AngleLengthConverter : UnitDoubleConverter {
        public AngleLengthConverter() {
            // Only a single unit is accepted, with a rate of 1, so values pass through unscaled.
            inputUnitNames = new string[] { "mm/rad" };
            inputUnitRates = new double[] { 1.0 };
            displayUnitNames = new string[] { "mm/rad" };
            displayUnitRates = new double[] { 1.0 };
        }

        public override bool IsAngular {
            get {
                return false;
            }
        }
    }

    /// <summary>
    /// Length unit converter (design values)
    /// </summary>
    internal class DesignValueLengthConverter : LengthConverter {
    }

    /// <summary>
    /// Length unit converter (non editable)
    /// </summary>
    internal class RO_LengthConverter : LengthConverter {
        /// <summary>
        /// Refusing every source type, string included, means typed text can never be parsed back
        /// into a value.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return false;
        }
    }

    /// <summary>
    /// Linear speed
    /// </summary>
    internal class LinearSpeedConverter : UnitDoubleConverter {
        public LinearSpeedConverter() {
            // Rates are in millimetres per second. For example "in/min" is 25.4 / 60, about 0.4233
            // mm/s, and "ft/d" divides 304.8 mm by the 86400 seconds in a day.
            inputUnitNames = new string[] { "mm/s", "in/min", "in/h", "ft/d", "ft/h", "m/s", "m/h" };
            inputUnitRates = new double[] {
                1,
                25.4 / 60,
                25.4 / 3600,
                304.8 / 86400,
                304.8 / 3600,
                1000,
                1000.0 / 3600,
            };
            displayUnitNames = new string[] { "mm/s", "in/min" };
            displayUnitRates = new double[] {
                1,
                25.4 / 60,
            };
        }

        public override bool IsAngular {
            get {
                return false;
            }
        }
    }


    /// <summary>
    /// Linear acceelration
    /// </summary>
    internal class LinearAccelerationConverter : UnitDoubleConverter {
        public LinearAccelerationConverter() {
            // Rates are in millimetres per second squared. "m/s²" is 1000, "in/s²" is 25.4, and
            // "g" uses 9.81 m/s², giving 9810.
            inputUnitNames = new string[] { "m/s²", "in/s²", "g" };
            inputUnitRates = new double[] {
                1000,
                25.4,
                9.81*1000
            };
            displayUnitNames = new string[] { "m/s²", "in/s²" };
            displayUnitRates = new double[] {
                1000,25.4,
            };
        }

        public override bool IsAngular {
            get {
                return false;
            }
        }
    }

    /// <summary>
    /// Angular length unit converter
    /// </summary>
    /// <remarks>This converter radian and degrees</remarks>
    internal class AngleConverter : UnitDoubleConverter {
        public AngleConverter() {
            // The base unit is the degree. "rad" scales by 180/π, about 57.2958, so 1 rad reads as
            // roughly 57.3°, while "°" and "degree" are both 1.
            inputUnitNames = new string[] { "rad", "°", "degree" };
            inputUnitRates = new double[] { 180.0 / Math.PI, 1.0, 1.0 };
            // The display table repeats the degree entry, so both display slots show degrees.
            displayUnitNames = new string[] { "°", "°" };
            displayUnitRates = new double[] { 1.0, 1.0 };
        }

        public override bool IsAngular {
            get {
                return true;
            }
        }
    }

    /// <summary>
    /// Angular length unit converter (design values)
    /// </summary>
    /// <remarks>This converter radian and degrees</remarks>
    internal class DesignValueAngleConverter : AngleConverter {
    }

    /// <summary>
    /// Angular length unit converter (not editable)
    /// </summary>
    /// <remarks>This converter radian and degrees</remarks>
    internal class RO_AngleConverter : AngleConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return false;
        }
    }

    /// <summary>
    /// Angular speed
    /// </summary>
    internal class AngularSpeedConverter : UnitDoubleConverter {
        public AngularSpeedConverter() {
            // Only degrees per second is accepted, with both display slots also in °/s.
            inputUnitNames = new string[] { "°/s" };
            inputUnitRates = new double[] { 1.0 };
            displayUnitNames = new string[] { "°/s", "°/s" };
            displayUnitRates = new double[] { 1.0, 1.0 };
        }

        public override bool IsAngular {
            get {
                return true;
            }
        }
    }

    /// <summary>
    /// Angular acceleration
    /// </summary>
    internal class AngularAccelerationConverter : UnitDoubleConverter {
        public AngularAccelerationConverter() {
            inputUnitNames = new string[] { "°/s²" };
            inputUnitRates = new double[] { 1.0 };
            displayUnitNames = new string[] { "°/s²", "°/s²" };
            displayUnitRates = new double[] { 1.0, 1.0 };
        }

        public override bool IsAngular {
            get {
                return true;
            }
        }
    }

    /// <summary>
    /// Time converter
    /// </summary>
    internal class TimeConverter : UnitDoubleConverter {

        public TimeConverter() {
            // The base is seconds, and "min" multiplies by 60, so 2 min becomes 120 s.
            inputUnitNames = new string[] { "s", "min" };
            inputUnitRates = new double[] { 1.0, 60.0 };
            displayUnitNames = new string[] { "s", "s" };
            displayUnitRates = new double[] { 1.0, 1.0 };
        }

        public override bool IsAngular {
            get {
                return false;
            }
        }
    }


    #endregion

    #region Visible Geometry control + editor
    

    /// <summary>
    /// Drop-down panel with three combo boxes for the render, collision and cutter states of one
    /// shape node. Each change is written to the node and redrawn immediately.
    /// </summary>
    public class VisibleGeometryControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Held between Start and Stop; Stop clears it.
        /// </summary>
        System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;
        /// <summary>
        /// The node being edited; the ValueChanged handlers write into it, so Start must run before
        /// any of them fires.
        /// </summary>
        ALDATO.TreeNodes.TN__ShapeBase shapeBase;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public VisibleGeometryControl() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        internal void Start(System.Windows.Forms.Design.IWindowsFormsEditorService edSvc, ALDATO.TreeNodes.TN__ShapeBase shapeBase) {
            this.edSvc = edSvc;
            this.shapeBase = shapeBase;

            // One table lists every GeometryState with its localized name, and all three combo
            // boxes share it as their data source.
            var table = new System.Data.DataTable();
            System.Data.DataColumn column1 = table.Columns.Add("DisplayMember", typeof(string));
            System.Data.DataColumn column2 = table.Columns.Add("ValueMember", typeof(ALDATO.TreeNodes.GeometryState));
            foreach (ALDATO.TreeNodes.GeometryState state in Enum.GetValues(typeof(ALDATO.TreeNodes.GeometryState))) {
                var row = table.NewRow();
                row["DisplayMember"] = ALDATO.Properties.ResHelper.EnumName(state);
                row["ValueMember"] = state;
                table.Rows.Add(row);
            }
            foreach (var cbox in new Infragistics.Win.UltraWinEditors.UltraComboEditor[] { ddRender, ddCollision, ddCutter }) {
                cbox.DataSource = table;
                cbox.DataMember = "";
                cbox.DisplayMember = "DisplayMember";
                cbox.ValueMember = "ValueMember";
            }

            // Kinds the shape cannot contain are hidden by shortening the control rather than
            // removing the combo box. A combo box stays disabled while its geometry node is null.
            if (shapeBase.CanContain(ALDATO.TreeNodes.GeometryKind.Cutter)) {
                ddCutter.Value = (int)shapeBase.gsCutter;
                lbCutter.Enabled = ddCutter.Enabled = (shapeBase.mnCutter != null);
            }
            else
                this.Height = ddCollision.Bottom + 3;
            // This check runs after the cutter check, so when collision is also unsupported its
            // smaller height wins and only the render row stays visible.
            if (shapeBase.CanContain(ALDATO.TreeNodes.GeometryKind.Collision)) {
                ddCollision.Value = (int)shapeBase.gsCollision;
                lbCollision.Enabled = ddCollision.Enabled = (shapeBase.mnCollision != null);
            }
            else
                this.Height = ddRender.Bottom + 3;
            // No height change here, because the render row is the topmost.
            if (shapeBase.CanContain(ALDATO.TreeNodes.GeometryKind.Render)) {
                ddRender.Value = (int)shapeBase.gsRender;
                lbRender.Enabled = ddRender.Enabled = (shapeBase.mnRender != null);
            }
            // Refreshes the view once the combo box values have been set, since setting them can
            // also fire the ValueChanged handlers.
            shapeBase.Owner.ActiveGdmlView.SetRenderProperties();
        }

        /// <summary>
        /// Restores the full height up to the cutter row, so the next Start on this reused control
        /// shrinks from the full layout again.
        /// </summary>
        internal void Stop() {
            this.edSvc = null;
            this.Height = ddCutter.Bottom + 3;
        }

        /// <summary>
        /// Each handler pushes its state to the node and redraws at once, giving live feedback
        /// while the drop-down is still open.
        /// </summary>
        private void ddRender_ValueChanged(object sender, EventArgs e) {
            shapeBase.gsRender = (ALDATO.TreeNodes.GeometryState)ddRender.Value;
            shapeBase.Owner.ActiveGdmlView.SetRenderProperties();
        }

        private void ddCollision_ValueChanged(object sender, EventArgs e) {
            shapeBase.gsCollision = (ALDATO.TreeNodes.GeometryState)ddCollision.Value;
            shapeBase.Owner.ActiveGdmlView.SetRenderProperties();
        }

        private void ddCutter_ValueChanged(object sender, EventArgs e) {
            shapeBase.gsCutter = (ALDATO.TreeNodes.GeometryState)ddCutter.Value;
            shapeBase.Owner.ActiveGdmlView.SetRenderProperties();
        }




        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisibleGeometryControl));
            this.ddRender = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ddCollision = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ddCutter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lbRender = new System.Windows.Forms.Label();
            this.lbCollision = new System.Windows.Forms.Label();
            this.lbCutter = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ddRender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCollision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCutter)).BeginInit();
            this.SuspendLayout();
            // 
            // ddRender
            // 
            this.ddRender.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ddRender, "ddRender");
            this.ddRender.Name = "ddRender";
            this.ddRender.ValueChanged += new System.EventHandler(this.ddRender_ValueChanged);
            // 
            // ddCollision
            // 
            this.ddCollision.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ddCollision, "ddCollision");
            this.ddCollision.Name = "ddCollision";
            this.ddCollision.ValueChanged += new System.EventHandler(this.ddCollision_ValueChanged);
            // 
            // ddCutter
            // 
            this.ddCutter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ddCutter, "ddCutter");
            this.ddCutter.Name = "ddCutter";
            this.ddCutter.ValueChanged += new System.EventHandler(this.ddCutter_ValueChanged);
            // 
            // lbRender
            // 
            resources.ApplyResources(this.lbRender, "lbRender");
            this.lbRender.Name = "lbRender";
            // 
            // lbCollision
            // 
            resources.ApplyResources(this.lbCollision, "lbCollision");
            this.lbCollision.Name = "lbCollision";
            // 
            // lbCutter
            // 
            resources.ApplyResources(this.lbCutter, "lbCutter");
            this.lbCutter.Name = "lbCutter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // VisibleGeometryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbCutter);
            this.Controls.Add(this.lbCollision);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbRender);
            this.Controls.Add(this.ddCutter);
            this.Controls.Add(this.ddCollision);
            this.Controls.Add(this.ddRender);
            this.Name = "VisibleGeometryControl";
            ((System.ComponentModel.ISupportInitialize)(this.ddRender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCollision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCutter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private UltraComboEditor ddRender;
        private UltraComboEditor ddCollision;
        private UltraComboEditor ddCutter;
        private System.Windows.Forms.Label lbRender;
        private System.Windows.Forms.Label lbCollision;
        private System.Windows.Forms.Label lbCutter;
        private System.Windows.Forms.Label label1;
    }

    /// <summary>
    /// Drop-down editor that hosts the shared VisibleGeometryControl and records the combined state
    /// change on the undo stack after the user closes it.
    /// </summary>
    public class VisibleGeometryEditor : System.Drawing.Design.UITypeEditor {
        /// <summary>
        /// Created on first use and reused by later edits through this editor instance.
        /// </summary>
        VisibleGeometryControl control;

        public VisibleGeometryEditor() {
        }

        /// <summary>
        /// DropDown style makes the property grid show an arrow button that opens the control below
        /// the property.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        public override bool IsDropDownResizable {
            get {
                return false;
            }
        }



        /// <summary>
        /// Without the forms editor service no drop-down can be shown, and without a shape node
        /// there is nothing to edit; both cases return before anything changes.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            var edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)
                  provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            if (edSvc == null) {
                return null;
            }

            if (control == null)
                control = new VisibleGeometryControl();

            var shapeBase = context.Instance as ALDATO.TreeNodes.TN__ShapeBase;
            if (shapeBase == null)
                return null;
            // The three states are captured before the drop-down opens, because the control writes
            // new states onto the node while it is open.
            var W = shapeBase.gsRender;
            var Wp = shapeBase.gsCollision;
            var Ws = shapeBase.gsCutter;

            control.Start(edSvc, shapeBase);
            // This call blocks until the drop-down closes, so Stop and the undo record see the
            // final states.
            edSvc.DropDownControl(control);
            control.Stop();
            // The undo entry pairs the node with its previous render, collision and cutter states.
            UndoStack.RecordGeometryStateChanged(shapeBase, W, Wp, Ws);
            shapeBase.Owner.ActiveGdmlView.SetRenderProperties();

            // The states were already written directly on the node, so no new value is passed back
            // through the return value.
            return null;
        }
    }

    /// <summary>
    /// Produces the read-only summary text shown next to the visible-geometry property.
    /// </summary>
    public class VisibleGeometryConverter : TypeConverter {
        public VisibleGeometryConverter() {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            return (destinationType == typeof(string)) ?
                     true : base.CanConvertTo(context, destinationType);
        }


        /// <summary>
        /// Without a shape node as the context instance the summary is empty.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            var shapeBase = context.Instance as ALDATO.TreeNodes.TN__ShapeBase;
            if (shapeBase == null)
                return "";

            var sb = new StringBuilder();

            // A kind appears only when the shape supports it, its geometry node exists, and its
            // state is not Default. Each kind is formatted through its own localized message.
            if (shapeBase.CanContain(ALDATO.TreeNodes.GeometryKind.Render)) {
                if (shapeBase.mnRender != null && shapeBase.gsRender != ALDATO.TreeNodes.GeometryState.Default)
                    sb.AppendFormat(ALDATO.Properties.Resources.MSG_Rend, shapeBase.gsRender);
            }
            if (shapeBase.CanContain(ALDATO.TreeNodes.GeometryKind.Collision)) {
                if (shapeBase.mnCollision != null && shapeBase.gsCollision != ALDATO.TreeNodes.GeometryState.Default)
                    sb.AppendFormat(ALDATO.Properties.Resources.MSG_Coll, shapeBase.gsCollision);
            }
            if (shapeBase.CanContain(ALDATO.TreeNodes.GeometryKind.Cutter)) {
                if (shapeBase.mnCutter != null && shapeBase.gsCutter != ALDATO.TreeNodes.GeometryState.Default)
                    sb.AppendFormat(ALDATO.Properties.Resources.MSG_Cut, shapeBase.gsCutter);
            }
            // When every kind is Default or absent, the localized name of Default is shown instead
            // of empty text.
            if (sb.Length == 0)
                sb.Append(ALDATO.Properties.ResHelper.EnumName(ALDATO.TreeNodes.GeometryState.Default));
            // Trim removes leading and trailing white space left by the message formats.
            return sb.ToString().Trim();
        }
    }

    #endregion
}
