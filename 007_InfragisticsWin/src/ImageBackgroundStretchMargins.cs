#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Globalization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Class for helping expressing the effects of the ImageBackground Style.ResizeMargins setting.
	/// </summary>
    [Serializable()]
	[TypeConverter(typeof(ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter))]
    [Editor( typeof(ImageBackgroundStretchMarginsTypeEditor) , typeof(UITypeEditor))]
    public class ImageBackgroundStretchMargins : ISerializable
	{
		#region Private vars

		/// <summary>
		/// All four margins are non-negative, in the same units as the image. The public
		/// constructor enforces this, but the deserialization constructor does not re-check stored
		/// values.
		/// </summary>
		private int left;
		private int top;
		private int right;
		private int bottom;

		/// <summary>
		/// A single shared instance is safe to hand out because the margins cannot be changed after
		/// construction.
		/// </summary>
		private static readonly ImageBackgroundStretchMargins empty = new ImageBackgroundStretchMargins(0, 0, 0, 0);

		#endregion Private vars

		#region Constructors
		/// <summary>
		/// Creates an instance of the ImageBackgroundStretchMargins
		/// </summary>
		/// <param name="left">The distance into the image on the left from which point if any stretching should begin.</param>
		/// <param name="top">The distance into the image on the top from which point if any stretching should begin.</param>
		/// <param name="right">The distance into the image on the right from which point if any stretching should begin.</param>
		/// <param name="bottom">The distance into the image on the bottom from which point if any stretching should begin.</param>
		public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
		{
			// Each side is checked separately, so the exception names the first negative argument
			// in left, top, right, bottom order.
			if (left < 0)
				throw new ArgumentOutOfRangeException("left", left.ToString());
			if (top < 0)
				throw new ArgumentOutOfRangeException("top", top.ToString());
			if (right < 0)
				throw new ArgumentOutOfRangeException("right", right.ToString());
			if (bottom < 0)
				throw new ArgumentOutOfRangeException("bottom", bottom.ToString());

			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected ImageBackgroundStretchMargins(SerializationInfo info, StreamingContext context)
		{
			// Entries are matched by name, so their order does not matter and unknown names are
			// skipped. A side with no entry stays 0, which matches GetObjectData omitting zero
			// sides.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				switch (entry.Name)
				{
					case "Left":
						this.left = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.left);
						break;
					case "Top":
						this.top = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.top);
						break;
					case "Right":
						this.right = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.right);
						break;
					case "Bottom":
						this.bottom = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.bottom);
						break;
				}
			}
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Returns the distance into the image on the left from which stretching begins.
		/// </summary>
		public int Left
		{
			get { return this.left; }
		}

		/// <summary>
		/// Returns true if the Left value needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeLeft()
		{
			// Zero is the default value, so zero sides are left out of both designer output and
			// binary serialization.
			return this.left != 0;
		}

		/// <summary>
		/// Returns the distance into the image on the top from which stretching begins.
		/// </summary>
		public int Top
		{
			get { return this.top; }
		}

		/// <summary>
		/// Returns true if the Top value needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTop()
		{
			return this.top != 0;
		}

		/// <summary>
		/// Returns the distance into the image on the right from which stretching begins.
		/// </summary>
		public int Right
		{
			get { return this.right; }
		}

		/// <summary>
		/// Returns true if the Right value needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeRight()
		{
			return this.right != 0;
		}

		/// <summary>
		/// Returns the distance into the image on the bottom from which stretching begins.
		/// </summary>
		public int Bottom
		{
			get { return this.bottom; }
		}

		/// <summary>
		/// Returns true if the Bottom value needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBottom()
		{
			return this.bottom != 0;
		}

		/// <summary>
		/// Returns true if all of the margins are zero.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// Compares values, so any instance with all four sides at 0 counts as empty, not
				// just the shared Empty instance.
				return this.left == 0 && this.top == 0 && this.right == 0 && this.bottom == 0;
			}
		}

		/// <summary>
		/// Returns an instance with all margins set to zero.
		/// </summary>
		public static ImageBackgroundStretchMargins Empty
		{
			get { return empty; }
		}

		#endregion Properties

		#region Base class overrides

		/// <summary>
		/// Returns a string representation of the margins.
		/// </summary>
		public override string ToString()
		{
			// Uses the current culture's list separator. For example, margins 4, 2, 4, 2 give "4,
			// 2, 4, 2" under a comma culture or "4; 2; 4; 2" under a semicolon culture. The
			// converter parses this form back.
			return string.Format("{0}{4} {1}{4} {2}{4} {3}", this.left, this.top, this.right, this.bottom, CultureInfo.CurrentCulture.TextInfo.ListSeparator);
		}

		/// <summary>
		/// Returns true if the specified object has the same margins.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(this, obj))
				return true;

			ImageBackgroundStretchMargins margins = obj as ImageBackgroundStretchMargins;

			if (margins == null)
				return false;

			// Two-way equality by value across all four sides. GetHashCode below must stay
			// consistent with it.
			return margins.left == this.left &&
				margins.right == this.right &&
				margins.bottom == this.bottom &&
				margins.top == this.top;
		}

		/// <summary>
		/// Returns a hash code for the margins.
		/// </summary>
		public override int GetHashCode()
		{
			// The sides are combined with OR and shifts without masking, so large values overlap.
			// For example, left 1 and right 0 gives 1, and left 257 (0x101) and right 1 also gives
			// 0x101 | 0x100 = 0x101. Equal margins still always hash the same.
			return this.left.GetHashCode() |
				this.right.GetHashCode() << 8 |
				this.bottom.GetHashCode() << 16 |
				this.top.GetHashCode() << 24;
		}

		#endregion Base class overrides

		#region ISerializable

		/// <summary>
		/// Serializing this type requires the serialization-formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeLeft())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Left", this.left);

			if (this.ShouldSerializeTop())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Top", this.Top);

			if (this.ShouldSerializeRight())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Right", this.right);

			if (this.ShouldSerializeBottom())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Bottom", this.bottom);
		}

		#endregion ISerializable

		#region ImageBackgroundStretchMarginsConverter

		/// <summary>
		/// Converts <see cref="ImageBackgroundStretchMargins"/> to and from other types.
		/// </summary>
		public sealed class ImageBackgroundStretchMarginsConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert to the specified type.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(string))
					return true;

				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the provided value to the destination type.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor) && value is ImageBackgroundStretchMargins)
				{
					ImageBackgroundStretchMargins margins = (ImageBackgroundStretchMargins)value;

					// Targets the public four-int constructor, so generated code rebuilds the
					// value with all four sides in left, top, right, bottom order.
					ConstructorInfo constructor = value.GetType().GetConstructor(new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) });

					return new InstanceDescriptor(constructor, new object[] { margins.left, margins.top, margins.right, margins.bottom }, true);
				}
				else if (destinationType == typeof(string) && value is ImageBackgroundStretchMargins)
				{
					// A null culture falls back to the current culture, matching ToString.
					if (culture == null)
						culture = CultureInfo.CurrentCulture;

					string separator = culture.TextInfo.ListSeparator;

					ImageBackgroundStretchMargins margins = (ImageBackgroundStretchMargins)value;

					return string.Format("{0}{4} {1}{4} {2}{4} {3}", margins.Left, margins.Top, margins.Right, margins.Bottom, separator);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// Returns whether this converter can convert from the specified type.
			/// </summary>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
					return true;

				return base.CanConvertFrom(context, sourceType);
			}

			/// <summary>
			/// Converts the provided value to an <see cref="ImageBackgroundStretchMargins"/>.
			/// </summary>
			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				if (value is string)
				{
					if (culture == null)
						culture = CultureInfo.CurrentCulture;

					// Only the first character of the list separator is used for splitting. A
					// multi-character separator would not round-trip with the formatting above.
					char separator = culture.TextInfo.ListSeparator[0];

					string text = ((string)value).Trim();

					// Blank or whitespace-only text gives the shared all-zero instance rather than
					// an error.
					if (text.Length == 0)
						return ImageBackgroundStretchMargins.Empty;

					string[] parts = text.Split(new char[] { separator });

					// Exactly four parts are required, in left, top, right, bottom order. For
					// example, "1, 2, 3" is rejected.
					if (parts.Length != 4)
						throw new ArgumentException(SR.GetString("LE_ArgumentException_188", text, separator));

					TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));

					int[] values = new int[4];

					for (int i = 0; i < values.Length; i++)
						values[i] = (int)intConverter.ConvertFromString(parts[i]);

					// Negative numbers that parse successfully are still rejected here by the
					// constructor's range checks.
					return new ImageBackgroundStretchMargins(values[0], values[1], values[2], values[3]);
				}

				return base.ConvertFrom(context, culture, value);
			}
		}

		#endregion ImageBackgroundStretchMarginsConverter
	}
}
