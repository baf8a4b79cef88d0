/*
 * Supplies property-grid support for a solid slot whose value is a geometry Type. GeoConverter
 * shows that Type as its friendly node name. When the slot is expanded, it lists the properties of
 * the geometry object behind it, pointed at that object and given unit converters and defaults per
 * shape. GetProperties finds the object by stripping Dict64K.SolidType from the descriptor name
 * and reading that property of the grid instance by reflection, then appends the MatRef property
 * of the related _Solid. LocalizedEnumConverter renders enum values through localized names and
 * splits flag combinations, and LocalizedEnumEditor fills a selector with the zero and single-bit
 * values of an enum.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObjectSelectorEditor = gdml.Design.ObjectSelectorEditor;
using System.Globalization;
using System.Linq;

using gdml.Nodes.V01_00;

using ALDATO.TreeNodes;
using ALDATO.Properties;
using IInvalidatable = ALDATO.TreeNodes.IInvalidatable;

namespace ALDATO.Design
{
    /// <summary>
    /// Converts the Type held by a geometry slot; because the value is a Type and not an instance,
    /// expansion has to reach the real geometry object through the context.
    /// </summary>
    class GeoConverter : TypeConverter
    {
        /// <summary>
        /// Only string is added as a target; every other target is left to the base converter.
        /// </summary>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                // A non-null value is treated as a Type and shown by its friendly node name; null
                // falls through to the localized empty text.
                if (value != null)
                    return gdml.Nodes.__Node.GetFriendlyNodeName(value as Type);
                return Resources.PropEmpty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Expansion is offered only for a TN instance that may be both edited and viewed and whose
        /// current type is not Empty; a null type still counts, since null differs from
        /// typeof(Empty).
        /// </summary>
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            var tn = context.Instance as TN;
            // The current value is read live through the descriptor, since this overload receives
            // no value argument.
            Type type = context.PropertyDescriptor.GetValue(context.Instance) as Type;
            if (tn != null)
                if (tn.MayEdit && tn.MayView)
                    return type != typeof(Empty);
            return false;
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            GdmlPropertyDescriptorCollection map = new GdmlPropertyDescriptorCollection();

            // Removing Dict64K.SolidType from the descriptor name gives the name of the instance
            // property that holds the geometry object; e.g. a name made of some text followed by
            // Dict64K.SolidType becomes just that text.
            String subProperty = context.PropertyDescriptor.Name.Replace(Dict64K.SolidType, "");

            var inv = context.Instance as IInvalidatable;

            // GetProperty is dereferenced directly, so the stripped name must be a property of the
            // instance.
            Object subItem = context.Instance.GetType().GetProperty(subProperty).GetValue(context.Instance, null);

            GdmlPropertyDescriptor gpd;
            Type type = value as Type;
            if (type != null)
            {
                // Descriptors come from the Type itself; each one is later given subItem as its
                // Component so it reads and writes the live object.
                var descriptors = TypeDescriptor.GetProperties(type, attributes);
                foreach (PropertyDescriptor pd in descriptors)
                    if (pd.ComponentType != typeof(_Node))
                    {
                        gpd = map.Add(pd);
                        // A collection of _Profile gets a contour editor bound to the shape node
                        // and its geometry, and is displayed by its count.
                        if (pd.PropertyType == typeof(System.Collections.ObjectModel.ObservableCollection<>).MakeGenericType(typeof(_Profile)))
                        {
                            gpd.CustomEditor = new ContourEditor(context.Instance as TN__ShapeBase, subItem as _GeometryNodes);
                            gpd.CustomTypeConverter = new CollectionCountTypeConverter<NoCollectionExclude, _Profile>();
                        }
                        // Without a component the descriptor would have nothing to read from,
                        // since it was built from a Type and not an instance.
                        gpd.Component = subItem;

                        // When the grid instance is IInvalidatable, every change to a listed
                        // property invalidates it.
                        if (inv != null)
                            gpd.AddValueChanged(context.Instance, inv.Invalidate);
                    }

                // The generic length and angle properties, where the type has them, get unit
                // converters; the angle converter is wrapped to also accept null.
                gpd = map.Find(Dict64K.LCodePropName, false) as GdmlPropertyDescriptor;
                if (gpd != null)
                    gpd.CustomTypeConverter = new LengthConverter();
                gpd = map.Find(Dict64K.AUnit, false) as GdmlPropertyDescriptor;
                if (gpd != null)
                    gpd.CustomTypeConverter = new NullableValueConverter<AngleConverter>();

                // For FaceMesh the unit properties and the listed ones, including MaxIndices and
                // BoundingBox, are hidden from the grid.
                if (type == typeof(FaceMesh))
                {
                    map.Remove(map.Find(Dict64K.VUnitPropName, false));
                    map.Remove(map.Find(Dict64K.FUnitPropName, false));
                    map.Remove(map.Find("MaxIndices", false));
                    map.Remove(map.Find("BoundingBox", false));
                    map.Remove(map.Find(Dict64K.CentroidPropName, false));
                    map.Remove(map.Find(Dict64K.SurfaceAreaPropName, false));
                }
                else if (type == typeof(Cube))
                {
                    // Cube: tx, ty and tz each use a length converter with default 20.0. These
                    // lookups are dereferenced without a check, so the names must exist on the
                    // type, as in the branches below.
                    GdmlPropertyDescriptor pd;
                    pd = map.Find("tx", false) as GdmlPropertyDescriptor;
                    pd.CustomTypeConverter = new LengthConverter();
                    pd.DefaultValue = 20.0;
                    GdmlPropertyDescriptor pv;
                    pv = map.Find("ty", false) as GdmlPropertyDescriptor;
                    pv.CustomTypeConverter = new LengthConverter();
                    pv.DefaultValue = 20.0;
                    GdmlPropertyDescriptor rc;
                    rc = map.Find("tz", false) as GdmlPropertyDescriptor;
                    rc.CustomTypeConverter = new LengthConverter();
                    rc.DefaultValue = 20.0;
                }
                else if (type == typeof(Cone))
                {
                    // Cone defaults: rmax1 20.0, rmin1 0.0 and rmax2 10.0, all shown as lengths.
                    GdmlPropertyDescriptor rp;
                    rp = map.Find("rmax1", false) as GdmlPropertyDescriptor;
                    rp.CustomTypeConverter = new LengthConverter();
                    rp.DefaultValue = 20.0;
                    GdmlPropertyDescriptor sh;
                    sh = map.Find("rmin1", false) as GdmlPropertyDescriptor;
                    sh.CustomTypeConverter = new LengthConverter();
                    sh.DefaultValue = 0.0;
                    GdmlPropertyDescriptor tc;
                    tc = map.Find("rmax2", false) as GdmlPropertyDescriptor;
                    tc.CustomTypeConverter = new LengthConverter();
                    tc.DefaultValue = 10.0;
                }
                else if (type == typeof(Cylinder))
                {
                    // Cylinder defaults: rmax1 20.0 and rmax2 10.0, both shown as lengths.
                    GdmlPropertyDescriptor pd;
                    pd = map.Find("rmax1", false) as GdmlPropertyDescriptor;
                    pd.CustomTypeConverter = new LengthConverter();
                    pd.DefaultValue = 20.0;
                    GdmlPropertyDescriptor pv;
                    pv = map.Find("rmax2", false) as GdmlPropertyDescriptor;
                    pv.CustomTypeConverter = new LengthConverter();
                    pv.DefaultValue = 10.0;
                }
                else if (type == typeof(Sphere))
                {
                    // Sphere: only rmax2 gets a length converter, with default 10.0.
                    GdmlPropertyDescriptor pv;
                    pv = map.Find("rmax2", false) as GdmlPropertyDescriptor;
                    pv.CustomTypeConverter = new LengthConverter();
                    pv.DefaultValue = 10.0;
                }
                else if (type == typeof(Sweep))
                {
                    (map.Find("SweepVector", false) as GdmlPropertyDescriptor).CustomTypeConverter = new UnitVector3Converter<LengthConverter, BrateTor.SimNCApiBasics.SVector3>();
                }
                else if (type == typeof(gdml.Nodes.V02_00.TaperSweep))
                {
                    (map.Find(Dict64K.LCodePropName2, false) as GdmlPropertyDescriptor).CustomTypeConverter = new LengthConverter();
                    (map.Find(Dict64K.AUnit1, false) as GdmlPropertyDescriptor).CustomTypeConverter = new AngleConverter();
                }
                else if (type == typeof(gdml.Nodes.V02_00.CylindricalSweep))
                {
                    // CylindricalSweep defaults: LCodePropName2 0.5 as a length, PitchHeight 1.0
                    // through AngleLengthConverter, LCodePropName1 10.5 as a length, and Taper
                    // true.
                    GdmlPropertyDescriptor pv;
                    pv = map.Find(Dict64K.LCodePropName2, false) as GdmlPropertyDescriptor;
                    pv.CustomTypeConverter = new LengthConverter();
                        pv.DefaultValue = 0.5;
                    GdmlPropertyDescriptor ad;
                    ad = map.Find("PitchHeight", false) as GdmlPropertyDescriptor;
                    ad.CustomTypeConverter = new AngleLengthConverter();
                        ad.DefaultValue = 1.0;
                    GdmlPropertyDescriptor where;
                    where = map.Find(Dict64K.LCodePropName1, false) as GdmlPropertyDescriptor;
                    where.CustomTypeConverter = new LengthConverter();
                        where.DefaultValue = 10.5;

                    (map.Find("Taper", false) as GdmlPropertyDescriptor).DefaultValue = true;
                }
                else if (type == typeof(Empty))
                {
                    // For Empty, only the generic length property is removed; the rest of the
                    // type's properties stay.
                    map.Remove(map.Find(Dict64K.LCodePropName, false));
                }
                if (type != typeof(Empty))
                {
                    // Swapping DotDescr for DotTypeHint in the stripped name gives the _Solid
                    // property of the instance. That property must exist and hold a non-null
                    // _Solid, because both are dereferenced.
                    subProperty = subProperty.Replace(Dict64K.DotDescr, Dict64K.DotTypeHint);

                    _Solid _representation = context.Instance.GetType().GetProperty(subProperty).GetValue(context.Instance, null) as _Solid;
                    descriptors = TypeDescriptor.GetProperties(_representation.GetType(), attributes);
                    // Only the MatRef property of the _Solid is appended. It is bound to that
                    // _Solid and shown through a TransformationConverter that receives the
                    // invalidation target, which may be null.
                    gpd = map.Add(descriptors.Find(Dict64K.MatRef, false));
                    gpd.Component = _representation;
                    gpd.CustomTypeConverter = new TransformationConverter(inv);
                }
            }
            return map;
        }
    }
    /// <summary>
    /// Renders values of T through ResHelper.EnumName; whether T carries FlagsAttribute is checked
    /// once per closed generic type.
    /// </summary>
    public class LocalizedEnumConverter<T> : TypeConverter
    {
        static readonly Type t = typeof(T);
        static readonly Boolean flags = typeof(T).GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0;

        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        /// <summary>
        /// destinationType is not checked, so every conversion yields the localized text.
        /// </summary>
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            if(flags)
            {
                // Enum.Format with "x" gives the hex digits of the underlying value; parsing them
                // back into a long handles every integral underlying type the same way.
                long l = long.Parse(Enum.Format(t, value, "x"), NumberStyles.HexNumber);
                System.Collections.Generic.List<String> list = new System.Collections.Generic.List<string>();
                // Zero has no bits to test, so it is shown by the name of the zero value itself.
                if(l == 0)
                {
                    list.Add(ALDATO.Properties.ResHelper.EnumName<T>((T)Enum.ToObject(t, l)));
                }
                else
                foreach (Object v in Enum.GetValues(t))
                {
                    // Every defined nonzero value whose bits are all contained in the value is
                    // listed, composites included. E.g. with A=1, B=2 and AB=3, the value 3 yields
                    // the names of A, B and AB in GetValues order.
                    long l2 = long.Parse(Enum.Format(t, v, "x"), NumberStyles.HexNumber);
                    if(l2 != 0)
                    if ((l & l2) == l2)
                         list.Add(ALDATO.Properties.ResHelper.EnumName<T>((T)v));
                }
                // A nonzero value that matches no defined member produces an empty string.
                return String.Join(", ", list.ToArray());
            }
            // For an enum without Flags, the localized name is looked up directly.
            return ALDATO.Properties.ResHelper.EnumName<T>((T)value);
        }
    }
    /// <summary>
    /// Lists the zero and single-bit values of ENUM, labelled by the TypeConverter the enum
    /// declares, if it declares one.
    /// </summary>
    public class LocalizedEnumEditor<ENUM> : ObjectSelectorEditor
    {
        /// <summary>
        /// Orders values by their ToString text using String.Compare, which is culture-sensitive.
        /// </summary>
        Int32 ByStringRep(Object a, Object b)
        {
            return String.Compare(a.ToString(), b.ToString());
        }
        protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
        {
            base.FillTreeWithData(selector, context, provider);

            // Only an attribute declared directly on the enum is used. Its type name must resolve
            // through Type.GetType and have a parameterless constructor; without the attribute, a
            // plain TypeConverter supplies the labels.
            var tca = typeof(ENUM).GetCustomAttributes(typeof(TypeConverterAttribute), false);
            TypeConverter tc = new TypeConverter();

            if (tca.Length > 0)
                tc = Activator.CreateInstance(Type.GetType((tca[0] as TypeConverterAttribute).ConverterTypeName)) as TypeConverter;
            
            var list = new System.Collections.Generic.List<Object>(
                Enum.GetValues(typeof(ENUM)).Cast<Object>());
            list.Sort(ByStringRep);

            foreach (Object val in list)
            {
                // Each value is widened to UInt64 and its set bits counted by sliding a mask down
                // from the top bit. E.g. 4 has one bit and is listed, 6 has two and is skipped,
                // and 0 has none and is listed.
                UInt64 arg = (val as IConvertible).ToUInt64(CultureInfo.InvariantCulture);
                Int32 bits = 0;
                for (UInt64 p = 0x8000000000000000; p > 0; p >>= 1)
                    if ((arg & p) != 0)
                        bits++;
                if (bits <= 1)
                {
                    SelectorNode sn = selector.AddNode(tc.ConvertToString(val), val, null);
                    // currValue comes from the base editor; the node that matches it becomes the
                    // selection.
                    if (sn.value.Equals(currValue))
                        selector.SelectedNode = sn;
                }
            }
        }
    }
}
