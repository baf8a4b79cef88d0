/*
 * Serializable RGB value whose channels are each stored as 0 to 255 or as -1, with a flag that is
 * true only when all three are in range. Every setter and constructor uses the same unsigned-cast
 * range test and then recomputes the flag. Getters, equality and hashing consult the flag first,
 * so one invalid channel makes the whole color read as unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCApiBasics
{
    [Serializable]
    public struct SColor
    {
        private bool _isValid;

        private short _r;

        private short _g;

        private short _b;

        /// <summary>
        /// Casting to ushort sends negative values above 255, so one comparison rejects both ends:
        /// 300 and -5 both become -1.
        /// </summary>
        private short CastValue(short value)
        {
            return (ushort)value <= 255U ? value : (short)-1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsValidValue(short value)
        {
            return (ushort)value <= 255U;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private readonly bool IsColorValid()
        {
            return
                ((ushort)_r <= 255U
                 && (ushort)_g <= 255U
                 && (ushort)_b <= 255U);
        }

        /// <summary>
        /// Color channels are bytes, so a color built this way is always valid.
        /// </summary>
        public SColor(Color clr) : this()
        {
            Set(clr.R, clr.G, clr.B);
        }

        public SColor(short _r, short _g, short _b) : this()
        {
            Set(_r, _g, _b);
        }

        /// <summary>
        /// Color.FromArgb throws ArgumentException for components outside 0 to 255, so read this
        /// only when IsSet is true.
        /// </summary>
        [Browsable(false)]
        public readonly Color SysColor => Color.FromArgb(_r, _g, _b);

        public void Set(short r, short g, short b)
        {
            _r = ((ushort)r <= 255U ? r : (short)-1);
            _g = ((ushort)g <= 255U ? g : (short)-1);
            _b = ((ushort)b <= 255U ? b : (short)-1);
            _isValid = IsColorValid();
        }

        /// <summary>
        /// Reads -1 whenever any channel is invalid, not only this one: with R 10, G 20 and B 300,
        /// R reads -1.
        /// </summary>
        public short R
        {
            readonly get => _isValid ? _r : (short)-1;
            set
            {
                _r = ((ushort)value <= 255U ? value : (short)-1);
                _isValid = IsColorValid();
            }
        }

        public short G
        {
            readonly get => _isValid ? _g : (short)-1;
            set
            {
                _g = ((ushort)value <= 255U ? value : (short)-1);
                _isValid = IsColorValid();
            }
        }

        public short B
        {
            readonly get => _isValid ? _b : (short)-1;
            set
            {
                _b = ((ushort)value <= 255U ? value : (short)-1);
                _isValid = IsColorValid();
            }
        }

        /// <summary>
        /// Two invalid colors are equal whatever their stored channels, and a valid color never
        /// equals an invalid one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(SColor a, SColor b)
        {
            return (a._isValid && b._isValid) ? (a._r == b._r && a._g == b._g && a._b == b._b) : a._isValid == b._isValid;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(SColor a, SColor b)
        {
            return (a._isValid && b._isValid) ? (a._r != b._r || a._g != b._g || a._b != b._b) : a._isValid != b._isValid;
        }

        /// <summary>
        /// All invalid colors hash to -1, which matches the equality rule that treats them as
        /// equal.
        /// </summary>
        public override readonly int GetHashCode()
            => _isValid ? (_r.GetHashCode() ^ (_g.GetHashCode() ^ _b.GetHashCode())) : -1;

        [return: MarshalAs(UnmanagedType.U1)]
        public override readonly bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type test, so only a boxed SColor can match.
            if (obj.GetType() != typeof(SColor))
            {
                return false;
            }
            SColor rhs = (SColor)obj;
            return (_isValid && rhs._isValid) ? (_r == rhs._r && _g == rhs._g && _b == rhs._b) : _isValid == rhs._isValid;
        }

        public readonly bool IsSet
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => _isValid;
        }

        /// <summary>
        /// Every channel is -1, so IsSet is false and this equals any other invalid color.
        /// </summary>
        public static SColor NOT_SET = new SColor(-1, -1, -1);
    }
}
