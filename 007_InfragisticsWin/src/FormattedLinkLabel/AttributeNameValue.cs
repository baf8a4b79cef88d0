/*
 * Holds one parsed attribute as a name and a value, keeping the raw value, a trimmed value and
 * lowercase forms of the name and trimmed value. The lowercase forms are built on first read
 * through Parser.ToLower and cached in the struct's own fields.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;


namespace Infragistics.Win.FormattedLinkLabel
{
	#region AttributeNameValue

	/// <summary>
	/// A naive struct used for managing the attributes and
	/// their values while parsing.
	/// </summary>
	internal struct AttributeNameValue
	{
		#region Members
		/// <summary>
		/// The value exactly as given, surrounding whitespace included; Value and ValueLower use
		/// the trimmed form instead.
		/// </summary>
		private string valueNonTrimmed;
		private string name;
		private string value;

		/// <summary>
		/// Null means not computed yet; it also stays null when the source is null, so the getter
		/// checks again on each read.
		/// </summary>
		private string nameLower;
		private string valueLower;
		#endregion // Members

		#region Constructor
		public AttributeNameValue(string name, string value)
		{
			this.valueNonTrimmed = value;
			this.name = name;
			// For example, " 12px " becomes "12px"; a null value stays null rather than becoming
			// an empty string.
			this.value = value != null ? value.Trim() : null;
			// A struct constructor must assign every field; both caches start null so the getters
			// fill them on first use.
			this.nameLower = valueLower = null;
		}
		#endregion // Constructor

		#region Properties

		public string Name
		{
			get { return this.name; }
		}

		public string Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// False for a null, empty or whitespace-only value, because the check runs on the trimmed
		/// value.
		/// </summary>
		public bool HasValue
		{
			get { return null != this.value && this.value.Length > 0; }
		}

		#region NameLower,ValueLower,ValueNonTrimmed

		public string NameLower
		{
			get
			{
                // Because this is a struct, the cache is written only into the copy this getter
                // runs on, so a copied instance may compute it again.
                if (null == this.nameLower)
                    this.nameLower = null != this.name ? Parser.ToLower(this.name) : null;

				return this.nameLower;
			}
		}

		public string ValueNonTrimmed { get { return this.valueNonTrimmed; } }

		public string ValueLower
		{
			get
			{
                if (null == this.valueLower)
                    this.valueLower = null != this.value ? Parser.ToLower(this.value) : null;

				return this.valueLower;
			}
		}
		#endregion // NameLower,ValueLower,ValueNonTrimmed

		#endregion // Properties

	}
	#endregion // AttributeNameValue
}
