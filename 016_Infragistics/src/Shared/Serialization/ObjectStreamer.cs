/*
 * A serializable name/value bag. Callers fill it through the Dictionary property. GetObjectData
 * writes each entry under its key's string form, and adds the assembly name under a reserved entry
 * when one is set. The deserialization constructor reads every entry back, keeping the raw
 * SerializationEntry objects keyed by name. GetValue unwraps those entries so callers get plain
 * values both before and after a round trip.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
    [Serializable]
    public class ObjectStreamer : ISerializable
    {
        /// <summary>
        /// When non-empty, it is written both as the SerializationInfo assembly name and as the
        /// reserved entry.
        /// </summary>
        private string assemblyName;
        private IDictionary dictionary;
        /// <summary>
        /// Read only when the dictionary is first created.
        /// </summary>
        private int initialCapacity;

        public ObjectStreamer() : this(10) {
        }

        public ObjectStreamer(int initialCapacity) : this(null, initialCapacity) {
        }

        public ObjectStreamer(string assemblyName) : this(assemblyName, 10) {
        }

        public ObjectStreamer(string assemblyName, int initialCapacity)
        {
            this.initialCapacity = initialCapacity;
            this.assemblyName = assemblyName;
        }

        protected ObjectStreamer(SerializationInfo info, StreamingContext context)
        {
            // Starts from the info's assembly name, which the reserved entry overrides if present.
            this.assemblyName = info.AssemblyName;

            SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
			while (infoEnumerator.MoveNext())
            {
                SerializationEntry entry = infoEnumerator.Current;
                string name = entry.Name;

                // A user key equal to this reserved name would be read back as the assembly name
                // rather than as a dictionary entry.
                if (name == "ObjectStreamerAssemblyName")
                {
                    this.assemblyName = (string)Utils.DeserializeProperty(entry, typeof(System.String), this.assemblyName);
					continue;
                }

                // Stores the entry itself, not its value; GetValue unwraps it on access.
                this.Dictionary.Add(entry.Name, entry);
            }
        }

        public IDictionary Dictionary {
			get {
				if (this.dictionary == null)
					this.dictionary = new Hashtable(this.initialCapacity);
				return this.dictionary;
			}
		}

        public string AssemblyName
        {
            get
            {
                return this.assemblyName;
            }
        }

        /// <summary>
        /// A missing key yields null, since the Hashtable indexer returns null for absent keys.
        /// </summary>
        public object GetValue(object key)
        {
            object value = this.Dictionary[key];

            if (value is SerializationEntry)
                return ((SerializationEntry)value).Value;

            return value;
        }
        #region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.assemblyName != null && this.assemblyName.Length > 0)
            {
                info.AssemblyName = this.assemblyName;

                Utils.SerializeProperty(info, "ObjectStreamerAssemblyName", this.assemblyName);
            }

            
            foreach (DictionaryEntry entry in this.Dictionary)
            {
                // A null key is written under the empty string.
                string key = entry.Key != null ? entry.Key.ToString() : String.Empty;

                Utils.SerializeProperty(info, key, this.GetValue(entry.Key));
            }
        }

        #endregion
    }

}
