using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;


namespace Infragistics.Win
{
	#region MaskTypeConverter
	/// <summary>
	/// Provides a type converter to convert masks to and from various other representations.
	/// </summary>
	public class MaskTypeConverter : StringConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MaskTypeConverter"/> class.
		/// </summary>
		public MaskTypeConverter() {}

		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <returns>Returns <b>true</b> since this object does have standard values.</returns>
		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Always true. Whether any values exist depends on GetStandardValues, which may return
			// null.
			return true;
		}

		/// <summary>
		/// Returns a suggested list of standard masks for the specified context.
		/// </summary>
		/// <param name="context">The context through which the values are retrieved.</param>
		/// <returns>An array of mask and description pairs defining suggested masks.</returns>
		internal static MaskDescPair[] GetStandardMasks(ITypeDescriptorContext context)
		{
			IEditType ieditType = GetEditType(context);
			if (null != ieditType)
			{
				Type typeOfEditor = ieditType.EditType;
				string[] values = null;
				if (null != typeOfEditor)
				{
					// A plain string editor can hold any kind of masked text, so it is offered the
					// masks of every listed data type instead of only the string ones.
					if (typeof(string) != typeOfEditor)
						values = GetMasks(typeOfEditor);
					else
					{
						// if its for the entire 'string' editor then add the masks
						// for all supported filters
						values = GetAllMasks();
					}
				}

				// Both a null result and an empty result fall through to null, so callers only
				// need one check.
				if (null != values && values.Length > 0)
				{
					List<MaskDescPair> maskDescPairs = new List<MaskDescPair>();

					// The mask tables are flat arrays laid out as description, mask, description,
					// mask. Starting at 1 and stepping by 2 puts each mask at an odd index with
					// its description just before it. For example, a 4-element array {d0, m0, d1,
					// m1} yields the pairs (m0, d0) and (m1, d1). A trailing unpaired element
					// would be ignored.
					for (int i = 1; i < values.Length; i+=2)
						maskDescPairs.Add(new MaskDescPair(values[i], values[i-1]));
					return maskDescPairs.ToArray();
				}
			}
			return null;
		}

		/// <summary>
		/// The concatenation order here is the order the entries appear in the drop-down. Every
		/// type passed below has its own branch in GetMasks, so none of these calls returns null,
		/// which AddRange would reject.
		/// </summary>
		private static string[] GetAllMasks()
		{
			List<string> masks = new List<string>();
			masks.AddRange(GetMasks(typeof(string)));
			masks.AddRange(GetMasks(typeof(DateTime)));
			masks.AddRange(GetMasks(typeof(double)));
			masks.AddRange(GetMasks(typeof(Int32)));
			masks.AddRange(GetMasks(typeof(UInt32)));
			masks.AddRange(GetMasks(typeof(SByte)));
			masks.AddRange(GetMasks(typeof(Byte)));
			return masks.ToArray();
		}

        /// <summary>
        /// Returns a flat description/mask array for the given data type, or null for any type
        /// without a branch. Callers treat null as "no suggestions". Each description must come
        /// immediately before its mask, or the pairing in GetStandardMasks shifts by one.
        /// </summary>
        private static string[] GetMasks(Type dataType)
		{
			string[] maskStrings = null;

			if (typeof(string) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_TelephoneNumber", "1"), "(###) ###-####",
					SR.GetString("EditorWithMask_InputMask_TelephoneNumber", "2"), "(###) ###-#### Ext. 99999",
					SR.GetString("EditorWithMask_InputMask_SocialSecurity"), "###-##-####",
					SR.GetString("EditorWithMask_InputMask_Name"), ">A<AAAAAAAAAA",
					SR.GetString("EditorWithMask_InputMask_IPv4"), "nnn.nnn.nnn.nnn",
					SR.GetString("EditorWithMask_InputMask_IPv6"), "<AAAA:AAAA:AAAA:AAAA:AAAA:AAAA:AAAA:AAAA",
					SR.GetString("EditorWithMask_InputMask_Email"), "<Aaaaaaaaaa@Aaaaaaaaaaaa.AAa"
				};
			}
			else if (typeof(DateTime) == dataType)
			{
				maskStrings = new string[] 
				{
					SR.GetString("EditorWithMask_InputMask_Date", "1"), "{date}",
					SR.GetString("EditorWithMask_InputMask_Time", "1"), "{time}",
					SR.GetString("EditorWithMask_InputMask_Time", "2"), "{longtime}",
					SR.GetString("EditorWithMask_InputMask_DateAndTime", "1"), "{date} {time}",
					SR.GetString("EditorWithMask_InputMask_DateAndTime", "2"), "{date} {longtime}",
					SR.GetString("EditorWithMask_InputMask_Date", "2"), "{LOC}mm/dd/yy",
					SR.GetString("EditorWithMask_InputMask_Date", "3"), "{LOC}mm/dd/yyyy",
					SR.GetString("EditorWithMask_InputMask_Date", "4"), "{LOC}yyyy/mm/dd",
					SR.GetString("EditorWithMask_InputMask_Time", "3"), "{LOC}hh:mm tt",
					SR.GetString("EditorWithMask_InputMask_24HourTime"), "{LOC}hh:mm",
					SR.GetString("EditorWithMask_InputMask_TimeWithSecond"), "{LOC}hh:mm:ss tt",
					SR.GetString("EditorWithMask_InputMask_DateAndTime", "3"), "{LOC}mm/dd/yyyy hh:mm:ss tt"
				};
			}
			else if (typeof(decimal) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_Currency", "1"), "{currency:9.2}",
					SR.GetString("EditorWithMask_InputMask_CurrencyAllowNegative", "2"), "{currency:-9.2}",
					SR.GetString("EditorWithMask_InputMask_Currency3", "3"), "{currency:-9.2:c}",
					SR.GetString("EditorWithMask_InputMask_Currency4", "4"), "{currency:+9.2:c}",
					SR.GetString("EditorWithMask_InputMask_Currency", "5"), "{LOC}$ n,nnn,nnn.nn",
					SR.GetString("EditorWithMask_InputMask_CurrencyAllowNegative", "6"), "{LOC}$ -n,nnn,nnn.nn"
				};
			}
			else if (typeof(double) == dataType || typeof(float) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_DoubleFloat", "1"), "{double:9.4}",
					SR.GetString("EditorWithMask_InputMask_DoubleFloatAllowNegative", "2"), "{double:-9.4}",
					SR.GetString("EditorWithMask_InputMask_DoubleFloat3", "3"), "{double:-9.4:c}",
					SR.GetString("EditorWithMask_InputMask_DoubleFloat4", "4"), "{double:+9.4:c}",
					SR.GetString("EditorWithMask_InputMask_DoubleFloat", "5"), "{LOC}nnnnnnn.nn",
					SR.GetString("EditorWithMask_InputMask_DoubleFloatAllowNegative", "6"), "{LOC}-nnnnnnnnnn.nn",
					SR.GetString("EditorWithMask_InputMask_DoubleFloat7", "7"), "{LOC}+nnnnnnnnnn.nn",
					SR.GetString("EditorWithMask_InputMask_DoubleFloat8", "8"), "{LOC}nn,nnn,nnn.nn",
					SR.GetString("EditorWithMask_InputMask_DoubleFloat", "9"), "nnnnnnn"
				};
			}
			else if (typeof(int) == dataType || typeof(short) == dataType || typeof(long) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_Integer", "1"), "nnnnnnnnn",
					SR.GetString("EditorWithMask_InputMask_IntegerWithGroupCharacters", "2"), "{LOC}nn,nnn,nnn",
					SR.GetString("EditorWithMask_InputMask_IntegerAllowNegative", "3"), "-nnnnnnnnn",
					SR.GetString("EditorWithMask_InputMask_IntegerAllowNegative", "4"), "+nnnnnnnnn"
				};
			}
			else if (typeof(uint) == dataType || typeof(ushort) == dataType || typeof(ulong) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_Integer", "1"), "nnnnnnnnn",
					SR.GetString("EditorWithMask_InputMask_Integer", "2"), "nn,nnn,nnn",
					SR.GetString("EditorWithMask_InputMask_IntegerWithGroupCharacters", "3"), "{LOC}nn,nnn,nnn"
				};
			}
			else if (typeof(sbyte) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_Byte"), "nnn",
					SR.GetString("EditorWithMask_InputMask_SignedByte", "1"), "-nnn",
					SR.GetString("EditorWithMask_InputMask_SignedByte", "2"), "+nnn"
				};
			}
			else if (typeof(byte) == dataType)
			{
				maskStrings = new string[]
				{
					SR.GetString("EditorWithMask_InputMask_Byte"), "nnn"
				};
			}
			
			return maskStrings;
		}

		/// <summary>
		/// Returns a suggested list of standard masks for the specified context.
		/// </summary>
		/// <param name="context">The context through which the values are retrieved.</param>
		/// <returns>An array of strings defining suggested masks.</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Only the mask strings go into the standard values. The descriptions are used by the
			// drop-down editor, not by the converter.
			MaskDescPair[] maskDescPairs = GetStandardMasks(context);
			if (null != maskDescPairs)
			{
				List<string> masks = new List<string>();
				foreach (MaskDescPair pair in maskDescPairs)
					masks.Add(pair.mask);
				if (masks.Count <= 0)
					return null;
				return new StandardValuesCollection(masks);
			}
			return null;
		}

		/// <summary>
		/// The designer may hand over a wrapper rather than the editor itself. In that case the
		/// wrapper's property owner is asked for, so the mask list still follows the real edit
		/// type.
		/// </summary>
		static private IEditType GetEditType(ITypeDescriptorContext context)
		{
			object component = context.Instance;
			// If the instance already is an IEditType, it is used directly without consulting the
			// property owner.
			if (!(component is IEditType))
			{
                ICustomTypeDescriptor ctd = component as ICustomTypeDescriptor;
                if(ctd != null)
				    component = ctd.GetPropertyOwner(context.PropertyDescriptor);
			}

			return component as IEditType;
		}

        /// <summary>
        /// Holds one suggested mask together with its display description. Only the mask becomes
        /// the property value.
        /// </summary>
        internal class MaskDescPair
        {
            internal string mask;
            internal string desc;

            internal MaskDescPair(string mask, string desc)
            {
                this.mask = mask;
                this.desc = desc;
            }

            /// <summary>
            /// A pair compares equal to another pair or to a plain string with the same mask, and
            /// the description is ignored. This lets the drop-down match the property's current
            /// string value against its list items.
            /// </summary>
            public override bool Equals(object val)
            {
                return val is string && (string)val == mask
                    || val is MaskDescPair && ((MaskDescPair)val).mask == mask;
            }

            /// <summary>
            /// The hash code is based on the mask alone, consistent with Equals, so pairs that
            /// differ only in description hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return mask.GetHashCode();
            }
            public override string ToString()
            {
                // This is the drop-down text, for example "###-##-#### : description". The " : "
                // separator is left out when there is no description.
                return mask + (desc != null && desc.Length > 0 ? " : " + desc : "");
            }
        }
	}
	#endregion //MaskTypeConverter 

	#region MaskUITypeEditor

	/// <summary>
	/// Drop-down editor for Mask designer support
	/// </summary>
	[ComVisible(false)]
	public class MaskUITypeEditor : UITypeEditorListBase
	{
		/// <summary>
		/// Performs extra setup for the dropdown list box.
		/// </summary>
		/// <param name="listbox">The list box that was created.</param>
		protected override void InitializeListBox( ListBox listbox )
		{
			base.InitializeListBox (listbox);
			
			// Set some properties to make it easier to see the whole mask.
			//
			listbox.HorizontalScrollbar = true;
			// Masks such as the IPv6 pattern are long, so the list is widened and given a
			// horizontal scrollbar rather than truncating the text.
			listbox.Width = 300;
			// The height is the list's preferred height plus room for two scrollbar heights, so
			// the horizontal scrollbar does not cover the last item. For example, with a preferred
			// height of 100 and a 17-pixel scrollbar, the height is 134.
			listbox.Height = listbox.PreferredHeight + 2 * SystemInformation.HorizontalScrollBarHeight;
		}

		/// <summary>
		/// Gets the list items that are in the dropdown.
		/// </summary>
		/// <param name="context">Context info used to populate the list.</param>
		/// <param name="provider">Service provider</param>
		/// <param name="value">The value associated to the item being tested.</param>
		/// <param name="currentEntry">This value can be set to one of the objects returned or it can be null. If valid, it will be used to set the default selected item.</param>
		protected override object[] GetListItems(
			ITypeDescriptorContext context,
			IServiceProvider provider,
			object value,
			ref object currentEntry
		)
		{
			if (context != null && context.PropertyDescriptor != null)
			{
				// The converter type is used to decide whether this property takes mask
				// suggestions at all.
				MaskTypeConverter converter = context.PropertyDescriptor.Converter as MaskTypeConverter;

                // For MaskTypeConverter and its derivates use the standard masks
				if (converter != null)
				{
					// Only properties whose converter is a MaskTypeConverter, or a type derived
					// from it, get the standard masks.
					return MaskTypeConverter.GetStandardMasks(context);
				}
			}

			// Shouln't get here, but just in case
			return new object[0];
		}

		/// <summary>
		/// This can be used to modify the entry that will be returned or even to block it from being returned.
		/// </summary>
		/// <param name="context">Context info used to populate the list.</param>
		/// <param name="provider">Service provider</param>
		/// <param name="value">The value associated to the item being tested.</param>
		/// <param name="selectedEntry">The value of the item selected in the list by the user.</param>
		protected override object ValidateEditItem(
			ITypeDescriptorContext context,
			IServiceProvider provider,
			object value,
			object selectedEntry )
		{
			// The list shows MaskDescPair items, but the property stores a string. The selected
			// pair is therefore reduced to its mask before being returned. Anything else passes
			// through unchanged.
			if (selectedEntry is MaskTypeConverter.MaskDescPair)
				return ((MaskTypeConverter.MaskDescPair)selectedEntry).mask;

			return selectedEntry;
		}
	

	}

	#endregion //MaskUITypeEditor

    /// <summary>
    /// Collection of properties that configures the behavior of the increment/decrement buttons.
    /// </summary>
    /// <remarks>
    /// <para class="body">A <see cref="SpinButtonIntervalSettings"/> instance is accessible through the <see cref="SpinButtonSettings.IntervalSettings"/> property of the <see cref="EditorWithMaskSpinButtonSettings"/> object.</para>
    /// </remarks>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SpinButtonIntervalSettings : SubObjectBase
    {
		#region Constants
		/// <summary>
		/// These defaults are shared by the field initializers, the ShouldSerialize methods and the
		/// Reset methods. Changing one changes both the initial value and what the designer
		/// considers non-default and persists.
		/// </summary>
		internal const Int32	DEFAULT_initialDelay = 750;
        internal const Int32    DEFAULT_interval = 150;
        internal const Boolean  DEFAULT_accelerationEnabled = false;
        internal const Int32    DEFAULT_accelerationThreshold = 5;
        /// <summary>
        /// AcceleratedInterval must be at least 1, so its default sits at the lowest allowed value.
        /// </summary>
        internal const Int32    DEFAULT_acceleratedInterval = 1;
        #endregion //Constants

        #region Private members
        
        private Int32															initialDelay    = DEFAULT_initialDelay;
        private Int32															interval        = DEFAULT_interval;
        private Boolean                                                         accelerationEnabled = DEFAULT_accelerationEnabled;
        private Int32                                                           accelerationThreshold = DEFAULT_accelerationThreshold;
        private Int32                                                           acceleratedInterval = DEFAULT_acceleratedInterval;
        #endregion //Private members

        #region Properties

        #region InitialDelay

        /// <summary>
        /// Returns or sets the amount of time, in milliseconds, that the button remains depressed before it number in the <see cref="UltraMaskedEdit"/> starts incrementing or decrementing automatically.
        /// </summary>
        /// <remarks>
        /// <p class = "body">Valid values are >= 0. A value of zero (0) indicates that there is no delay before the <see cref="UltraMaskedEdit"/> begins to change value automatically.</p>
        /// </remarks>
        /// <exception cref="System.ArgumentException">The value is less than zero.</exception>
        /// <seealso cref="SpinButtonIntervalSettings.Interval"/>
        /// <seealso cref="SpinButtonIntervalSettings.ShouldSerializeInterval"/>
        /// <seealso cref="SpinButtonIntervalSettings.ResetInterval"/>
        [LocalizedDescription("LD_SpinButtonIntervalSettings_P_InitialDelay")]
        [LocalizedCategory("LC_Behavior")]
        public Int32 InitialDelay
        {
            get
            {
                return this.initialDelay;	
            }
            set
            {
                // Returning early when the value is unchanged suppresses a redundant change
                // notification. Because this check comes before the range test, assigning the
                // current value never throws.
                if(this.initialDelay == value)
                    return;

                // Zero is allowed and means no delay before auto-repeat starts.
                if(value < 0)
                    throw new ArgumentOutOfRangeException("InitialDelay", SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_InitialDelay"));

                this.initialDelay = value; 

                // The notification is sent only after the field is updated, so listeners read the
                // new value.
                this.NotifyPropChange(UltraWinMaskedEdit.SpinButtonIntervalSettingsPropertyIds.InitialDelay);
            }
        }

		/// <summary>
		/// Returns true if the <see cref="InitialDelay"/> property is not set to the default value and should be persisted.
		/// </summary>
		/// <seealso cref="InitialDelay"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeInitialDelay()
		{	
			// The designer persists the property only when this returns true, which is whenever
			// the value differs from the shared default.
			return DEFAULT_initialDelay != this.initialDelay;
		}

		/// <summary>
		/// Resets the <see cref="InitialDelay"/> property to its default value.
		/// </summary>
		/// <seealso cref="InitialDelay"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInitialDelay()
		{
			// The reset goes through the property setter, so a change from a non-default value
			// raises the normal change notification.
			this.InitialDelay = DEFAULT_initialDelay;
		}

        #endregion //InitialDelay

        #region Interval

        /// <summary>
        /// Returns or sets the amount of time, in milliseconds, between each subsequent change in the display of the <see cref="UltraMaskedEdit"/> that occurs whenever the increment buttons is held down.
        /// </summary>
		/// <remarks>
		/// <p class = "body">The interval should be large enough for the user to read each number before it changes. If this interval is set too short, 
		/// you will see the numbers rippling past too quickly to read. Valid values are >= -1. A value of zero (0) indicates that 
		/// the number will change continuously as long as the button is held down. If left unassigned the interval will be 150.</p>
		/// <p class = "body">When <see cref="AccelerationEnabled"/> is enabled it takes <see cref="AccelerationThreshold"/> 
		/// number of iterations at this interval before acceleration takes place.</p>
		/// </remarks>
        /// <exception cref="System.ArgumentException">The value is less than -1.</exception>
        /// <seealso cref="SpinButtonIntervalSettings.InitialDelay"/>
        /// <seealso cref="SpinButtonIntervalSettings.ShouldSerializeInitialDelay"/>
        /// <seealso cref="SpinButtonIntervalSettings.ResetInitialDelay"/>
        [LocalizedDescription("LD_SpinButtonIntervalSettings_P_Interval")]
        [LocalizedCategory("LC_Behavior")]
        public Int32 Interval
        {
			get
            {
				return this.interval;
            }
			set
			{
                // An unchanged value returns before validation and notification, as in
                // InitialDelay.
                if(interval == value)
                    return;
						
				// Unlike the other timing values, -1 is accepted here, so the valid range is -1
				// and up. Zero means the value changes continuously while the button is held.
				if(value < -1)
					throw new ArgumentOutOfRangeException("Interval", SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_Interval"));

                this.interval = value; 

                this.NotifyPropChange(UltraWinMaskedEdit.SpinButtonIntervalSettingsPropertyIds.Interval);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Interval"/> property is not set to its default value and should be persisted.
		/// </summary>
		/// <seealso cref="Interval"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeInterval()
		{
			return DEFAULT_interval != this.interval;
		}

		/// <summary>
		/// Resets the <see cref="Interval"/> property to its default value.
		/// </summary>
		/// <seealso cref="Interval"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInterval()
		{
			this.Interval = DEFAULT_interval;
		}

        #endregion //Interval

        #region AccelerationEnabled

        /// <summary>
		/// Returns / sets whether to accelerate the change of the value of the <see cref="UltraMaskedEdit"/> when the up or down button is pressed.
        /// </summary>
        /// <remarks>
        /// <p class = "body">When <see cref="AccelerationEnabled"/> is enabled and <see cref="Interval"/> is set to its default value 
		///	(or a value other than -1) the value of <see cref="UltraMaskedEdit"/> will increment or decrement by one (1) <see cref="AccelerationThreshold"/> number 
		///	of times 150ms (the value of <see cref="Interval"/>) apart. After that the value will be changed by <see cref="AcceleratedInterval"/> every 150ms.</p>
        /// </remarks>
        /// <seealso cref="SpinButtonIntervalSettings.ShouldSerializeAccelerationEnabled"/>
        /// <seealso cref="SpinButtonIntervalSettings.ResetAccelerationEnabled"/>
        /// <seealso cref="InitialDelay"/>
        /// <seealso cref="Interval"/>
        /// <seealso cref="AccelerationThreshold"/>
        /// <seealso cref="AcceleratedInterval"/>
        [LocalizedDescription("LD_SpinButtonIntervalSettings_P_AccelerationEnabled")]
        [LocalizedCategory("LC_Behavior")]
        public Boolean AccelerationEnabled
        {
            get
            {
                return this.accelerationEnabled;
            }
            set
            {
                // A boolean has no range to check, so only the unchanged case is filtered out
                // before notifying.
                if(this.accelerationEnabled == value)
                    return;

                this.accelerationEnabled = value;

                this.NotifyPropChange(UltraWinMaskedEdit.SpinButtonIntervalSettingsPropertyIds.AccelerationEnabled);
            }
        }

		/// <summary>
		/// Returns true if the <see cref="AccelerationEnabled"/> property is not set to its default value and should be persisted.
		/// </summary>
		/// <seealso cref="AccelerationEnabled"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccelerationEnabled()
		{
			return DEFAULT_accelerationEnabled != this.accelerationEnabled;
		}

		/// <summary>
		/// Resets the <see cref="AccelerationEnabled"/> property to its default value.
		/// </summary>
		/// <seealso cref="AccelerationEnabled"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAccelerationEnabled()
		{
			this.AccelerationEnabled = DEFAULT_accelerationEnabled;
		}

        #endregion //AccelerationEnabled

        #region AccelerationThreshold

        /// <summary>
		/// Returns / sets the count of times the <see cref="UltraMaskedEdit"/> value will be incremented or decremented by one (1) before the increment/decrement 
		///	should be accelerated by <see cref="AcceleratedInterval"/>. 
        /// </summary>
        /// <remarks>
        /// <p class = "body">When <see cref="AccelerationEnabled"/> is enabled and <see cref="Interval"/> is set to its default value 
		///	(or a value other than -1) the value of <see cref="UltraMaskedEdit"/> will increment by one (1) <see cref="AccelerationThreshold"/> number of times 150ms 
		///	(the value of <see cref="Interval"/>) apart. After that the value will be changed by <see cref="AcceleratedInterval"/> every 150ms.</p>
        /// </remarks>
        /// <seealso cref="SpinButtonIntervalSettings.ShouldSerializeAccelerationThreshold"/>
        /// <seealso cref="SpinButtonIntervalSettings.ResetAccelerationThreshold"/>
        /// <seealso cref="InitialDelay"/>
        /// <seealso cref="Interval"/>
        /// <seealso cref="AccelerationEnabled"/>
        /// <seealso cref="AcceleratedInterval"/>
        [LocalizedDescription("LD_SpinButtonIntervalSettings_P_AccelerationThreshold")]
        [LocalizedCategory("LC_Behavior")]
        public Int32 AccelerationThreshold
        {
            get
            {
                return this.accelerationThreshold;
            }
            set
            {
                if(this.accelerationThreshold == value)
                    return;

                // Zero is accepted, so the threshold can be any value of 0 or more.
                if(value < 0)
                    throw new ArgumentOutOfRangeException("AccelerationThreshold", SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_AccelerationThreshold"));
                    
                this.accelerationThreshold = value;

                this.NotifyPropChange(UltraWinMaskedEdit.SpinButtonIntervalSettingsPropertyIds.AccelerationThreshold);
            }
        }

		/// <summary>
		/// Returns true if the <see cref="AccelerationThreshold"/> property is not set to its default value and should be persisted.
		/// </summary>
		/// <seealso cref="AccelerationThreshold"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccelerationThreshold()
		{
			return DEFAULT_accelerationThreshold != this.accelerationThreshold;
		}

		/// <summary>
		/// Resets the <see cref="AccelerationThreshold"/> property to its default value.
		/// </summary>
		/// <seealso cref="AccelerationThreshold"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAccelerationThreshold()
		{
			this.AccelerationThreshold = DEFAULT_accelerationThreshold;
		}

        #endregion //AccelerationThreshold

        #region AcceleratedInterval

        /// <summary>
        /// Returns or sets the number that represents the amount of the increment or decrement value applied to the display of the <see cref="UltraMaskedEdit"/> object.
        /// </summary>
        /// <remarks>
        /// <p class = "body">Valid values are > 0.</p>
        /// </remarks>
        /// <exception cref="System.ArgumentException">The value is negative or zero.</exception>
        /// <seealso cref="SpinButtonIntervalSettings.ShouldSerializeAcceleratedInterval"/>
        /// <seealso cref="SpinButtonIntervalSettings.ResetAcceleratedInterval"/>
        /// <seealso cref="InitialDelay"/>
        /// <seealso cref="Interval"/>
        /// <seealso cref="AccelerationThreshold"/>
        /// <seealso cref="AccelerationEnabled"/>
        [LocalizedDescription("LD_SpinButtonIntervalSettings_P_AcceleratedInterval")]
        [LocalizedCategory("LC_Behavior")]
        public Int32 AcceleratedInterval
        {
			get
            {
                return this.acceleratedInterval;
            }
            set
            {
				if(this.acceleratedInterval == value)
					return;

				// The accelerated step must be 1 or more. Zero and negative values throw.
				if(value < 1)
					throw new ArgumentOutOfRangeException("AcceleratedInterval", SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_AcceleratedInterval"));

				this.acceleratedInterval = value; 

                this.NotifyPropChange(UltraWinMaskedEdit.SpinButtonIntervalSettingsPropertyIds.AcceleratedInterval);
            }
		}

		/// <summary>
		/// Returns true if the <see cref="AcceleratedInterval"/> property is not set to its default value and should be persisted.
		/// </summary>
		/// <seealso cref="AcceleratedInterval"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAcceleratedInterval()
		{	
			return DEFAULT_acceleratedInterval != this.acceleratedInterval;
		}

		/// <summary>
		/// Resets the <see cref="AcceleratedInterval"/> property to its default value.
		/// </summary>
		/// <seealso cref="AcceleratedInterval"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAcceleratedInterval()
		{
			this.AcceleratedInterval = DEFAULT_acceleratedInterval;
		}

        #endregion //AcceleratedInterval

        #endregion //Properties

        #region Methods

        #region Public

        #region InitializeFrom
        /// <summary>
        /// Initializes the settings from another <see cref="SpinButtonIntervalSettings"/> instance.
        /// </summary>
        /// <param name="spinButtonIntervalSettings">The settings instance being copied.</param>
        public void InitializeFrom(SpinButtonIntervalSettings spinButtonIntervalSettings)
        {
            // Each value is copied through its public setter. Each one is therefore range-checked,
            // and each one that differs raises its own notification, one property at a time. The
            // source must not be null.
            this.InitialDelay            = spinButtonIntervalSettings.InitialDelay;
			// Interval may legitimately be -1 in the source, and the setter accepts it.
			this.Interval				= spinButtonIntervalSettings.Interval;
			this.AccelerationEnabled		= spinButtonIntervalSettings.AccelerationEnabled;
			this.AccelerationThreshold	= spinButtonIntervalSettings.AccelerationThreshold;
			this.AcceleratedInterval		= spinButtonIntervalSettings.AcceleratedInterval;
        }
        #endregion //InitializeFrom

        #region ShouldSerialize

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any properties of the object are non-default.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			// The object counts as worth persisting if any single setting is non-default or a Tag
			// is set. The || operator stops at the first true result.
			return  this.ShouldSerializeAcceleratedInterval()
					|| this.ShouldSerializeAccelerationEnabled()
					|| this.ShouldSerializeAccelerationThreshold()
					|| this.ShouldSerializeInitialDelay()
					|| this.ShouldSerializeInterval()
					|| base.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public virtual void Reset()
		{
			// Each reset uses the property setter, so only the values that actually change send
			// notifications. Tag is reset as well, matching its inclusion in ShouldSerialize.
			this.ResetAcceleratedInterval();
			this.ResetAccelerationEnabled();
			this.ResetAccelerationThreshold();
			this.ResetInitialDelay();
			this.ResetInterval();
			base.ResetTag();
		}
		#endregion //Reset

        #endregion //ShouldSerialize

        #endregion //Public

        #endregion //Methods
    }

}
