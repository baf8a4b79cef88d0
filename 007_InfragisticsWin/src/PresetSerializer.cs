using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Serialization;

#pragma warning disable 0618
namespace Infragistics.Win
{
    #region PresetSerializer Class

    /// <summary>
    /// Serializer for the UI object preset system that enables all UI objects
    /// to contains a versatile and consistent mechanism for the preservation
    /// and redeployment of object settings.
    /// </summary>
    public class PresetSerializer
    {
        #region Members
        
        // this container will hold the collection of name/value pairs
        // and will be the object actually serialized/deserialized
        private ObjectStreamer presetStreamer;
		
        #endregion		

        #region Constructors
		
        /// <summary>
        /// A preset captured from a live object has a null name and a null description until they
        /// are set.
        /// </summary>
        private PresetSerializer(ISupportPresets target, PresetType presetType)
        {
            this.presetStreamer = PresetSerializer.GetPresetData(target, presetType);
        }

        private PresetSerializer(ObjectStreamer streamer)
        {
            this.presetStreamer  = streamer;
        }
        #endregion		

        #region Properties

        /// <summary>
        /// Returns the name of the preset target object.
        /// </summary>
        public string TargetTypeName
        {
            get { return (string)this.presetStreamer.GetValue("TargetTypeName"); }
        }

        /// <summary>
        /// Returns the stored preset kind. For example, this can be an 'Appearance' and/or 'Behavior' preset.
        /// </summary>
        public PresetType PresetType
        {
            get { return (PresetType)Utils.ConvertEnum(this.presetStreamer.GetValue("PresetType"), PresetType.All); }
        }
        
        /// <summary>
        /// Gets or sets the name assigned to the preset.
        /// </summary>
        public string PresetName
        {
            get { return (string)this.presetStreamer.GetValue("PresetName"); }

            set
            {
                // Writes only when the value differs from the stored one.
                if (value != (string)this.presetStreamer.GetValue("PresetName"))
                    this.presetStreamer.Dictionary["PresetName"] = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a description for the preset.
        /// </summary>
        public string PresetDescription
        {
            get { return (string)this.presetStreamer.GetValue("PresetDescription"); }

            set 
            {
                if (value != (string)this.presetStreamer.GetValue("PresetDescription"))
                    this.presetStreamer.Dictionary["PresetDescription"] = value;
            }
        }
        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Saves the preset to the specified stream in using an internal binary schema.
        /// </summary>
        /// <param name="stream">The stream in which the preset settings will be saved to.</param>
        /// <param name="target">The preset target that was used to create 
        /// this PresetSerializer object.</param>
        public void SaveAsBinary(Stream stream, ISupportPresets target)
        {
            // Saving reads the target's current values again rather than writing the streamer
            // captured earlier. Only the preset type, name and description come from this object.
            // The target's type name is not checked here.
            PresetSerializer.SaveHelper(
                PresetSerializer.GetPresetData(target, this.PresetType, PresetName, PresetDescription),
                stream,
                true);
        }

        /// <summary>
        /// Saves the preset to the specified file name in using an internal binary schema.
        /// </summary>
        /// <param name="filename">The name of the file in which the preset settings will 
        /// be saved to.</param>
        /// <param name="target">The preset target that was used to create 
        /// this PresetSerializer object.</param>
        public void SaveAsBinary(string filename, ISupportPresets target)
        {
            // FileMode.Create truncates an existing file. The stream is closed in finally even if
            // serialization throws, which can leave a partly written file.
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            try
            {
                PresetSerializer.SaveHelper(
                    PresetSerializer.GetPresetData(target, this.PresetType, PresetName, PresetDescription),
                    fs,
                    true);
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Saves the preset to the specified stream as an XML file in a manner independent
        /// of the target object type.
        /// </summary>
        /// <param name="stream">The stream in which the preset settings will be saved to.</param>
        /// <param name="target">The preset target that was used to create 
        /// this PresetSerializer object.</param>
        public void SaveAsXml(Stream stream, ISupportPresets target)
        {
            PresetSerializer.SaveHelper(
                PresetSerializer.GetPresetData(target, this.PresetType, PresetName, PresetDescription),
                stream,
                false);
        }

        /// <summary>
        /// Saves the preset to the specified file name as an XML file in a manner 
        /// independent of the target object type.
        /// </summary>
        /// <param name="filename">The filename of the file in which the preset settings 
        /// will be saved to.</param>
        /// <param name="target">The preset target that was used to create 
        /// this PresetSerializer object.</param>
        public void SaveAsXml(string filename, ISupportPresets target)
        {
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            try
            {
                PresetSerializer.SaveHelper(
                    PresetSerializer.GetPresetData(target, this.PresetType, PresetName, PresetDescription),
                    fs,
                    false);
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Applies the appearance and/or behavior properties stored in this PresetSerializer 
        /// object to the specified preset target object.
        /// </summary>
        /// <param name="target">The preset target object on which the preset 
        /// will be applied. If this was not the actual object that was used to originally
        /// create this PresetSerializer object, it must be a target of the 
        /// same object type.</param>
        /// <param name="presetStreamer">Object streamer containing the preset properies.</param>
        /// <param name="clear">Indicates whether the current preset as defined by
        /// the 'presetType' should be cleared prior to applying the properties defined
        /// in this PresetSerializer object.</param>
        private void Apply(ISupportPresets target, ObjectStreamer presetStreamer, bool clear)
        {
            // Clearing first resets every property of this PresetType. Properties absent from the
            // preset then end up at their defaults instead of keeping their old values.
            if (clear)
                PresetSerializer.ClearPresets(target, this.PresetType);

            ApplyHelper(target, presetStreamer, clear);
        }

        /// <summary>
        /// Applies the appearance and/or behavior properties stored in this PresetSerializer 
        /// object to the specified preset target object.
        /// </summary>
        /// <param name="target">The preset target object on which the preset 
        /// will be applied. </param>
        /// <param name="presetStreamer">Object streamer containing the preset properies.</param>
        /// <param name="clear">Indicates whether the current preset as defined by
        /// the 'presetType' should be cleared prior to applying the properties defined
        /// in this PresetSerializer object.</param>
        private void ApplyHelper(ISupportPresets target, ObjectStreamer presetStreamer, bool clear)
        {
            // Keys with no matching property are skipped. This includes the four metadata keys,
            // unless the target happens to expose properties with those names.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(target);
            PropertyDescriptor descriptor;
            
            foreach (object o in presetStreamer.Dictionary.Keys)
            {
                string propName = o as string;

                descriptor = props[propName];
                if (descriptor != null)
                {
                    object val = presetStreamer.GetValue(descriptor.Name);

                    // A nested streamer is applied into the object the property currently holds;
                    // that object is not replaced. The cast throws if that current value is not an
                    // ISupportPresets.
                    if (val is ObjectStreamer)
                    {
                        this.ApplyHelper((ISupportPresets)descriptor.GetValue(target), (ObjectStreamer)val, clear);
                    }
                    else
                    {
                        // Fonts are stored as invariant strings by GetPresetData and turned back
                        // into Font objects here.
                        if (descriptor.PropertyType == typeof(Font))
                        {
                            FontConverter converter = new FontConverter();
                            val = converter.ConvertFromInvariantString((string)val);
                        }

                        // Reference-type values are cloned so the target never shares an instance
                        // with the streamer. This lets one preset be applied to several targets.
                        // Strings are immutable and value types are copied anyway, so neither is
                        // cloned.
                        if (val is ICloneable && !(val is string) && !(descriptor.PropertyType.IsValueType))
                            val = ((ICloneable)val).Clone();

                        // Read-only properties are skipped without error. Nested objects behind
                        // read-only properties are still reached through the streamer branch
                        // above.
                        if (!descriptor.IsReadOnly)
                        {
                            val = Utils.ConvertValue(val, descriptor.PropertyType);
                            descriptor.SetValue(target, val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the appearance and/or behavior properties stored in this PresetSerializer 
        /// object to the specified preset target object, after clearing the current
        /// preset settings.
        /// </summary>
        /// <param name="target">The preset target object on which the preset 
        /// will be applied. If this was not the actual object that was used to originally
        /// create this PresetSerializer object, it must be a target of the 
        /// same object type.</param>
        /// <param name="clear">Indicates whether the current preset as defined by
        /// the 'presetType' should be cleared prior to applying the properties defined
        /// in this PresetSerializer object.</param>
        public void Apply(ISupportPresets target, bool clear)
        {
            // The type-name check runs only at the top level. Nested sub-streamers are applied
            // without it.
            if (target.GetPresetTargetTypeName() != this.TargetTypeName)
            {
                throw new ArgumentException(SR.GetString("LE_ArgumentException_186", this.TargetTypeName), "target");
            }

            this.Apply(target, this.presetStreamer, clear);
        }

        /// <summary>
        /// Applies the appearance and/or behavior properties stored in this PresetSerializer 
        /// object to the specified preset target object, after clearing the current
        /// preset settings.
        /// </summary>
        /// <param name="target">The preset target object on which the preset 
        /// will be applied. If this was not the actual object that was used to originally
        /// create this PresetSerializer object, it must be a target of the 
        /// same object type.</param>
        public void Apply(ISupportPresets target)
        {
            // The one-argument overload always clears before applying.
            this.Apply(target, true);
        }

        #endregion

        #region Static
        /// <summary>
        /// Creates a new PresetSerializer object using the appearance and behavior properties of 
        /// the specified target.
        /// </summary>
        /// <param name="source">The object whose preset properties will initialize the PresetSerializer object.</param>
        /// <param name="presetType">Indicates whether to initialize the PresetSerializer object with
        /// the appearance and/or behavior properties for the specified target. 'PresetType.All' indicates
        /// that both appearance and behavior presets should be applied.</param>
        public static PresetSerializer FromObject(ISupportPresets source, PresetType presetType)
        {
            return new PresetSerializer(source, presetType);
        }

        /// <summary>
        /// Creates a new PresetSerializer object using the appearance and behavior properties
        /// as defined in the passed in binary stream.
        /// </summary>
        /// <param name="stream">The binary stream containing the appearance
        /// and behavior preset properties.</param>
        public static PresetSerializer FromBinary(Stream stream)
        {
            // LoadHelper throws SerializationException if the stream's root object is not an
            // ObjectStreamer.
            return new PresetSerializer(PresetSerializer.LoadHelper(stream, true));
        }


        /// <summary>
        /// Creates a new PresetSerializer object using the appearance and behavior properties 
        /// as defined in the passed in binary file.
        /// </summary>
        /// <param name="filename">The name of the file that contains the 
        /// appearance and behavior preset properties.</param>
        public static PresetSerializer FromBinary(string filename)
        {
            // The file is opened read-only. The finally block runs after the return value is
            // built, so the file is always closed.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                return new PresetSerializer(PresetSerializer.LoadHelper(fs, true));
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Creates a new PresetSerializer object using the appearance and behavior properties 
        /// as defined in the XML-based stream.
        /// </summary>
        /// <param name="stream">The XML-based stream containing the 
        /// appearance and behavior preset properties.</param>
        public static PresetSerializer FromXml(Stream stream)
        {
            return new PresetSerializer(PresetSerializer.LoadHelper(stream, false));
        }

        /// <summary>
        /// Creates a new PresetSerializer object using the appearance and behavior properties 
        /// as defined in the XML file.
        /// </summary>
        /// <param name="filename">The XML file containing the 
        /// appearance and behavior preset properties.</param>
        public static PresetSerializer FromXml(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                return new PresetSerializer(PresetSerializer.LoadHelper(fs, false));
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Clears all the current appearance and/or behavior presets of the specified
        /// target object.
        /// </summary>
        /// <param name="target">The target object whose existing presets are to be cleared.</param>
        public static void ClearPresets(ISupportPresets target)
        {
            PresetSerializer.ClearPresets(target, PresetType.All);
        }

        /// <summary>
        /// Clears all the current appearance and/or behavior presets of the specified
        /// target object.
        /// </summary>
        /// <param name="target">The target object whose existing presets are to be cleared.</param>
        /// <param name="presetType">Indicates whether to clear the appearance and/or behavior presets for the specified target.</param>
        public static void ClearPresets(ISupportPresets target, PresetType presetType)
        {
            // A property holding a nested ISupportPresets is not reset. The method recurses into
            // it instead, so the nested instance is kept and only its own preset properties are
            // reset.
            string[] list = target.GetPresetProperties(presetType);

            PropertyDescriptorCollection allDescriptors = TypeDescriptor.GetProperties(target);
            PropertyDescriptor descriptor;

            foreach (string propName in list)
            {
                descriptor = allDescriptors[propName];
                if (descriptor != null)
                {
                    ISupportPresets p = descriptor.GetValue(target) as ISupportPresets;

                    if (descriptor != null && p == null)
                        descriptor.ResetValue(target);

                    if (p != null)
                        ClearPresets(p, presetType);
                }
            }
        }

        #endregion

        #region Private

        // static helper to perform the serialization of the object streamer
        private static void SaveHelper(ObjectStreamer streamer, Stream stream, bool saveAsBinary)
        {
            if (saveAsBinary)
            {
                // Both save formatters use the Persistence streaming context and the Simple
                // assembly format. Simple lets the data be read under a different assembly version
                // than the one that wrote it.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(
                    null,
                    new StreamingContext(StreamingContextStates.Persistence));

                formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

                try
                {
                    formatter.Serialize(stream, streamer);
                }
                catch (Exception e)
                {
                    // Any serializer failure is rethrown as ApplicationException, with the
                    // original exception kept as the inner exception.
                    throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
                }
            }
            else
            {
                System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(
                    null,
                    new StreamingContext(StreamingContextStates.Persistence));

                formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

                try
                {
                    formatter.Serialize(stream, streamer);
                }
                catch (Exception e)
                {
                    throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
                }
            }
        }
		
        private static ObjectStreamer LoadHelper(Stream stream, bool loadAsBinary)
        {
            ObjectStreamer streamer= null;

            System.Runtime.Serialization.IFormatter formatter = null;

            if (loadAsBinary)
            {
                // Unlike SaveHelper, the load formatters use the default streaming context.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                formatter = binaryFormatter;
            }
            else
            {
                System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
                soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                formatter = soapFormatter;
            }

            // The same Binder is used for both formats, so type resolution during load always goes
            // through it.
            formatter.Binder = new Infragistics.Win.Serialization.Binder();

            // Using "as" turns a wrong root type into a SerializationException here, instead of a
            // cast failure later.
            streamer = formatter.Deserialize(stream) as ObjectStreamer;
            if (streamer == null)
                throw new SerializationException();
            return streamer;
        }

        private static ObjectStreamer GetPresetData(ISupportPresets target, PresetType presetType, string presetName, string presetDescription)
        {
            // serializer used to contain the actual collection of all
            // name/value pairs of preset property values
            ObjectStreamer streamer = new ObjectStreamer();
            // The four metadata keys are added first. Because of the Contains check below, a
            // property whose name matches one of these keys is never stored. The same check stops
            // a name listed twice from being added twice.
            streamer.Dictionary.Add("PresetName", presetName);
            streamer.Dictionary.Add("PresetDescription", presetDescription);
            streamer.Dictionary.Add("TargetTypeName", target.GetPresetTargetTypeName());
            streamer.Dictionary.Add("PresetType", presetType);

            // get the properties of the current target
            string[] propList = target.GetPresetProperties(presetType);

            PropertyDescriptorCollection allDescriptors = TypeDescriptor.GetProperties(target);
            PropertyDescriptor descriptor;

            foreach (string propName in propList)
            {
                if (!streamer.Dictionary.Contains(propName))
                {
                    descriptor = allDescriptors[propName];
                    // Only values that ShouldSerializeValue reports as changed are saved. When
                    // such a preset is applied with clear set to false, the target's properties
                    // that were at their defaults are left as they are.
                    if (descriptor != null && descriptor.ShouldSerializeValue(target))
                    {
                        object propValue = descriptor.GetValue(target);

                        // Nested preset objects become sub-streamers of the same preset type, with
                        // no name or description.
                        if (propValue is ISupportPresets)
                        {
                            // determine whether the target object is an preset target
                            ObjectStreamer sub = PresetSerializer.GetPresetData((ISupportPresets)propValue, presetType);
                            streamer.Dictionary.Add(descriptor.Name, sub);
                        }
                        else if (propValue is LinkedAppearance)
                        {
                            // store a copy of the root appearance of a linked appearance
                            LinkedAppearance linkedAppearance = (LinkedAppearance)propValue;
                            // A clone of the root appearance is stored, so later edits to the live
                            // appearance do not change the saved preset. When applied, the value
                            // is passed through Utils.ConvertValue to the property's type.
                            Appearance rootAppearance = (Appearance)linkedAppearance.RootAppearance.Clone();
                            streamer.Dictionary.Add(descriptor.Name, rootAppearance);
                        }
                        else
                        {
                            if (propValue is Font)
                            {
                                FontConverter converter = new FontConverter();
                                // Fonts are stored as invariant text, not as Font objects.
                                // ApplyHelper converts them back when the property type is Font.
                                propValue = converter.ConvertToInvariantString((Font)propValue);
                            }
                            streamer.Dictionary.Add(descriptor.Name, propValue);
                        }
                    }
                }
            }
            return streamer;
        }

        private static ObjectStreamer GetPresetData(ISupportPresets target, PresetType presetType)
        {
            return PresetSerializer.GetPresetData(target, presetType, null, null);
        }
        #endregion

        #endregion
    }
    #endregion
}
