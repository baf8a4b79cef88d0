/*
 * Holds a surface material as a value: base, specular, ambient and emission colours, plus
 * transparency and shininess, with -1 and SColor.NOT_SET used as markers for unset fields. Every
 * constructor and every property setter ends by recomputing _isSet through IsMaterialValid. That
 * flag then decides ==, Equals and GetHashCode. Plain colours convert implicitly into a material
 * whose other fields carry the unset markers.
 */
namespace BrateTor.SimNCApiBasics
{
    using System;

    [Serializable]
    public struct SMaterial
    {
        /// <summary>
        /// Cached result of IsMaterialValid. A default-constructed struct has it false, so
        /// default(SMaterial) equals any other material whose flag is false, whatever the fields
        /// hold.
        /// </summary>
        bool _isSet;
        SColor _color;
        /// <summary>
        /// Transparency and shininess count as set when they are 0 or more, so the -1 passed by the
        /// conversions and NOT_SET marks them unset.
        /// </summary>
        double _transparency;
        double _shininess;
        SColor _specularIntensity;
        SColor _ambient;
        SColor _emission;

        /// <summary>
        /// The : this() call zero-fills every field first, which lets the constructor call the
        /// instance method IsMaterialValid under the struct's definite-assignment rules. The flag
        /// is computed last, after every field is assigned.
        /// </summary>
        public SMaterial(SColor color, double transparency, double shininess, SColor specularIntensity)
            : this()
        {
            _color = color;
            _transparency = transparency;
            _shininess = shininess;
            _specularIntensity = specularIntensity;
            _ambient = SColor.NOT_SET;
            _emission = SColor.NOT_SET;
            _isSet = IsMaterialValid();
        }

        public SMaterial(SColor color, double transparency, double shininess, SColor specularIntensity, SColor ambient, SColor emission)
            : this()
        {
            _color = color;
            _transparency = transparency;
            _shininess = shininess;
            _specularIntensity = specularIntensity;
            _ambient = ambient;
            _emission = emission;
            _isSet = IsMaterialValid();
        }

        public SMaterial(System.Drawing.Color color, double transparency, double shininess, System.Drawing.Color specularIntensity)
            : this()
        {
            _color = new SColor(color);
            _transparency = transparency;
            _shininess = shininess;
            _specularIntensity = new SColor(specularIntensity);
            _ambient = SColor.NOT_SET;
            _emission = SColor.NOT_SET;
            _isSet = IsMaterialValid();
        }

        public SMaterial(System.Drawing.Color color, double transparency, double shininess, System.Drawing.Color specularIntensity, System.Drawing.Color? ambient, System.Drawing.Color emission)
            : this(color, transparency, shininess, specularIntensity)
        {
            // A material without its own ambient colour leaves the engine's.
            _ambient = ambient.HasValue ? new SColor(ambient.Value) : SColor.NOT_SET;
            _emission = new SColor(emission);
            // Recomputed because the chained constructor evaluated the flag while ambient and
            // emission were still SColor.NOT_SET.
            _isSet = IsMaterialValid();
        }

        bool IsTransparencyValid(double value)
        {
            return (0.0 <= value) ? true : false;
        }

        bool IsShininessValid(double value)
        {
            return (0.0 <= value) ? true : false;
        }

        bool IsColorValid(SColor value)
        {
            return (new SColor(-1, -1, -1) != value);
        }

        bool IsMaterialValid()
        {
            // The tests are joined by ||, so one passing field is enough. For example,
            // transparency 0.5 with every colour at (-1, -1, -1) and shininess -1 still yields
            // true. Only when every colour equals (-1, -1, -1) and both numbers are negative is
            // the result false.
            return (new SColor(-1, -1, -1) != _color || 0.0 <= _transparency || 0.0 <= _shininess || new SColor(-1, -1, -1) != _specularIntensity || new SColor(-1, -1, -1) != _ambient || new SColor(-1, -1, -1) != _emission);
        }

        public static bool operator ==(SMaterial a, SMaterial b)
        {
            // Two unset materials are equal whatever their fields hold, and a set material never
            // equals an unset one. Only two set materials have their fields compared, the doubles
            // exactly.
            if (!a._isSet && !b._isSet)
                return true;
            if (a._isSet != b._isSet)
                return false;

            return
                a._color == b._color &&
                a._ambient == b._ambient &&
                a._emission == b._emission &&
                a._shininess == b._shininess &&
                a._specularIntensity == b._specularIntensity &&
                a._transparency == b._transparency;
        }

        public static bool operator !=(SMaterial a, SMaterial b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            // Mirrors ==: every unset material hashes to -1, in line with all unset materials
            // being equal. Set materials XOR the six field hashes.
            return _isSet ?
                _color.GetHashCode() ^ _specularIntensity.GetHashCode() ^ _emission.GetHashCode() ^ _ambient.GetHashCode() ^ _transparency.GetHashCode() ^ _shininess.GetHashCode()
                : -1;
        }

        public override bool Equals(object obj)
        {
            // Only a boxed SMaterial can match. A boxed colour gives false, because the implicit
            // conversions do not apply to objects.
            return (obj != null && obj.GetType() == typeof(SMaterial)) ? this == ((SMaterial)obj) : false;
        }

        /// <summary>
        /// Each setter below reassigns one field and re-runs IsMaterialValid, so IsSet follows
        /// every change.
        /// </summary>
        public SColor Color
        {
            set
            {
                _color = value;
                _isSet = IsMaterialValid();
            }
            get { return _color; }
        }
        public double Transparency
        {
            set
            {
                _transparency = value;
                _isSet = IsMaterialValid();
            }
            get { return _transparency; }
        }
        public double Shininess
        {
            set
            {
                _shininess = value;
                _isSet = IsMaterialValid();
            }
            get { return _shininess; }
        }
        public SColor SpecularIntensity
        {
            set
            {
                _specularIntensity = value;
                _isSet = IsMaterialValid();
            }
            get { return _specularIntensity; }
        }
        public SColor Ambient
        {
            set
            {
                _ambient = value;
                _isSet = IsMaterialValid();
            }
            get { return _ambient; }
        }
        public SColor Emission
        {
            set
            {
                _emission = value;
                _isSet = IsMaterialValid();
            }
            get { return _emission; }
        }

        public static implicit operator SMaterial(System.Drawing.Color color)
        {
            // Transparency and shininess of -1 fail their 0.0 <= tests, so IsSet of the result
            // rests on the colour tests alone.
            return new SMaterial(new SColor(color), -1, -1, SColor.NOT_SET, SColor.NOT_SET, SColor.NOT_SET);
        }

        public static implicit operator SMaterial(SColor clr)
        {
            return new SMaterial(clr, -1, -1, SColor.NOT_SET, SColor.NOT_SET, SColor.NOT_SET);
        }

        public bool IsSet { get { return _isSet; } }

        /// <summary>
        /// Every field sits at its unset marker: SColor.NOT_SET for the colours and -1 for both
        /// numbers.
        /// </summary>
        public static SMaterial NOT_SET = new SMaterial(SColor.NOT_SET, -1, -1, SColor.NOT_SET, SColor.NOT_SET, SColor.NOT_SET);
    }
}
