using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win {
    /// <summary>
    /// Defines formatting information for a time span value.
    /// </summary>
    /// <seealso cref="TimeSpanFormat"/>
    /// <seealso cref="TimeSpanDaysPerWeek"/>
    /// <seealso cref="TimeSpanFormatInfo.DaysPerWeek"/>
    [TypeConverter( typeof(ExpandableObjectConverter) )]
	public class TimeSpanFormatInfo : SubObjectBase, System.ICloneable
	{
		#region Constructor
		/// <summary>
		/// Creates a new instance of the TimeSpanFormatInfo class.
		/// </summary>
		public TimeSpanFormatInfo()
		{

		}
		#endregion //Constructor
        
        #region DaysPerWeek
        /// <summary>
        /// Determines how many days per week are used when 
        /// formatting a <see cref="TimeSpan.TotalDays"/> value from 
        /// an <see cref="EditorWithMask.Value"/> 
        /// of a <see cref="TimeSpanEditor"/> using the <see cref="TimeSpanFormat.Weeks"/> format.
        /// </summary>
        /// <seealso cref="TimeSpanFormatInfo"/>
        /// <seealso cref="TimeSpanFormat"/>
        /// <seealso cref="TimeSpanDaysPerWeek"/>
        [LocalizedDescription("LD_TimeSpanFormatInfo_DaysPerWeek")]
        [LocalizedCategory("LC_Behavior")]
		public TimeSpanDaysPerWeek DaysPerWeek
		{
			get 
			{
				return this.daysPerWeek; 
			}
			set
			{
				// The equality check keeps a repeated set of the same value from raising a
				// property change notification.
				if ( value != this.daysPerWeek )
				{
					this.daysPerWeek = value;
					this.NotifyPropChange( TimeSpanFormatInfoPropertyIds.DaysPerWeek );
				}
			}
		}

        /// <summary>
        /// Called to determine whether the <see cref="DaysPerWeek"/> property
        /// should be serialized.
        /// </summary>
		protected bool ShouldSerializeDaysPerWeek()
		{
            // Seven is the field's initial value, so only a changed week length is written out.
            return this.daysPerWeek != TimeSpanDaysPerWeek.Seven;
		}
		#endregion //DaysPerWeek

        #region WeekDisplayStringSingular
        /// <summary>
        /// Determines the text that is displayed for a value of 1 week when the <see cref="TimeSpanFormat"/> property is set to <b>Weeks</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_WeekDisplayStringSingular")]
        [LocalizedCategory("LC_Behavior")]
        public string WeekDisplayStringSingular
        {
            get
            {
                // An empty string counts as unset, so assigning "" brings back the localized
                // default text rather than showing a blank label.
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringSingularIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringSingularIndex];

                return SR.GetString("TimeSpanEditor_WeekDisplayStringSingular");
            }
            set
            {
                // The array is only allocated on first assignment, so an instance whose labels
                // were never set stays at null and reports nothing to serialize.
                this.CreateStringList();

                // Notifies only on a real change; assigning the same text twice raises a single
                // notification.
                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringSingularIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringSingularIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.WeekDisplayStringSingular);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="WeekDisplayStringSingular"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeWeekDisplayStringSingular()
        {
            // Mirrors the getter: a null or empty slot means the default text is in use and
            // nothing is written out.
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringSingularIndex]) == false;
        }

        #endregion //WeekDisplayStringSingular

        #region WeekDisplayStringPlural
        /// <summary>
        /// Determines the text that is displayed for a value of more than 1 week when the <see cref="TimeSpanFormat"/> property is set to <b>Weeks</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_WeekDisplayStringPlural")]
        [LocalizedCategory("LC_Behavior")]
        public string WeekDisplayStringPlural
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringPluralIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringPluralIndex];

                return SR.GetString("TimeSpanEditor_WeekDisplayStringPlural");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringPluralIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringPluralIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.WeekDisplayStringPlural);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="WeekDisplayStringPlural"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeWeekDisplayStringPlural()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.WeekDisplayStringPluralIndex]) == false;
        }
        #endregion //WeekDisplayStringPlural

        #region DayDisplayStringSingular
        /// <summary>
        /// Determines the text that is displayed for a value of 1 day when the <see cref="TimeSpanFormat"/> property is set to <b>Weeks</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_DayDisplayStringSingular")]
        [LocalizedCategory("LC_Behavior")]
        public string DayDisplayStringSingular
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.DayDisplayStringSingularIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.DayDisplayStringSingularIndex];

                return SR.GetString("TimeSpanEditor_DayDisplayStringSingular");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.DayDisplayStringSingularIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.DayDisplayStringSingularIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.DayDisplayStringSingular);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="DayDisplayStringSingular"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeDayDisplayStringSingular()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.DayDisplayStringSingularIndex]) == false;
        }

        #endregion //DayDisplayStringSingular

        #region DayDisplayStringPlural
        /// <summary>
        /// Determines the text that is displayed for a value of more than 1 day when the <see cref="TimeSpanFormat"/> property is set to <b>Weeks</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_DayDisplayStringPlural")]
        [LocalizedCategory("LC_Behavior")]
        public string DayDisplayStringPlural
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.DayDisplayStringPluralIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.DayDisplayStringPluralIndex];

                return SR.GetString("TimeSpanEditor_DayDisplayStringPlural");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.DayDisplayStringPluralIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.DayDisplayStringPluralIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.DayDisplayStringPlural);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="DayDisplayStringPlural"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeDayDisplayStringPlural()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.DayDisplayStringPluralIndex]) == false;
        }
        #endregion //DayDisplayStringPlural

        #region HourDisplayStringSingular
        /// <summary>
        /// Determines the text that is displayed for a value of 1 hour when the <see cref="TimeSpanFormat"/> property is set to <b>Hours</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_HourDisplayStringSingular")]
        [LocalizedCategory("LC_Behavior")]
        public string HourDisplayStringSingular
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.HourDisplayStringSingularIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.HourDisplayStringSingularIndex];

                return SR.GetString("TimeSpanEditor_HourDisplayStringSingular");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.HourDisplayStringSingularIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.HourDisplayStringSingularIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.HourDisplayStringSingular);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="HourDisplayStringSingular"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeHourDisplayStringSingular()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.HourDisplayStringSingularIndex]) == false;
        }

        #endregion //HourDisplayStringSingular

        #region HourDisplayStringPlural
        /// <summary>
        /// Determines the text that is displayed for a value of more than 1 hour when the <see cref="TimeSpanFormat"/> property is set to <b>Hours</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_HourDisplayStringPlural")]
        [LocalizedCategory("LC_Behavior")]
        public string HourDisplayStringPlural
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.HourDisplayStringPluralIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.HourDisplayStringPluralIndex];

                return SR.GetString("TimeSpanEditor_HourDisplayStringPlural");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.HourDisplayStringPluralIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.HourDisplayStringPluralIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.HourDisplayStringPlural);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="HourDisplayStringPlural"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeHourDisplayStringPlural()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.HourDisplayStringPluralIndex]) == false;
        }
        #endregion //HourDisplayStringPlural

        #region MinuteDisplayStringSingular
        /// <summary>
        /// Determines the text that is displayed for a value of 1 minute when the <see cref="TimeSpanFormat"/> property is set to <b>Minutes</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_MinuteDisplayStringSingular")]
        [LocalizedCategory("LC_Behavior")]
        public string MinuteDisplayStringSingular
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringSingularIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringSingularIndex];

                return SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringSingularIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringSingularIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.MinuteDisplayStringSingular);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="MinuteDisplayStringSingular"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeMinuteDisplayStringSingular()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringSingularIndex]) == false;
        }

        #endregion //MinuteDisplayStringSingular

        #region MinuteDisplayStringPlural
        /// <summary>
        /// Determines the text that is displayed for a value of more than 1 minute when the <see cref="TimeSpanFormat"/> property is set to <b>Minutes</b>.
        /// </summary>
        [LocalizedDescription("LD_TimeSpanFormatInfo_MinuteDisplayStringPlural")]
        [LocalizedCategory("LC_Behavior")]
        public string MinuteDisplayStringPlural
        {
            get
            {
                if (this.displayStrings != null && string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringPluralIndex]) == false)
                    return this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringPluralIndex];

                return SR.GetString("TimeSpanEditor_MinuteDisplayStringPlural");
            }
            set
            {
                this.CreateStringList();

                if (!string.Equals(this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringPluralIndex], value))
                {
                    this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringPluralIndex] = value;

                    this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.MinuteDisplayStringPlural);
                }
            }
        }

        /// <summary>
        /// Called to determine whether the <see cref="MinuteDisplayStringPlural"/> property
        /// should be serialized.
        /// </summary>
        protected bool ShouldSerializeMinuteDisplayStringPlural()
        {
            return this.displayStrings != null &&
                string.IsNullOrEmpty(this.displayStrings[TimeSpanFormatInfo.MinuteDisplayStringPluralIndex]) == false;
        }
        #endregion //MinuteDisplayStringPlural

        private void CreateStringList()
        {
            // Eight slots, one per label, addressed by the index constants at the bottom of the
            // class; changing the count means changing those constants too.
            if (this.displayStrings == null)
                this.displayStrings = new string[8];
        }

		#region Non-Browsable

		#region IsDifferentFromDefault
		/// <summary>
		/// Indicates whether the current instance was modified
		/// </summary>
		/// <returns>True if the instance has been modified from its default settings, otherwise false.</returns>
		public bool ShouldSerialize()
		{
			// Instance-wide check used when the whole object is serialized; it must stay in step
			// with the per-property ShouldSerialize methods.
			if (this.daysPerWeek != TimeSpanDaysPerWeek.Seven)
				return true;

            // A label set back to an empty string does not count as a change, matching the getters
            // that fall back to the default for it.
            if (this.displayStrings != null)
                foreach (string s in displayStrings)
                    if (string.IsNullOrEmpty(s) == false)
                        return true;

			return false;
		}
		#endregion //IsDifferentFromDefault

		#region Reset
		/// <summary>
		/// Restores settings of this instance to the default settings.
		/// </summary>
		public void Reset()
		{
			this.Reset(true);
		}

        private void Reset(bool notify)
        {

            // Dropping the array returns every label to its localized default in one step.
            if (this.displayStrings != null)
                this.displayStrings = null;

            this.daysPerWeek = TimeSpanDaysPerWeek.Seven;

            // Dispose resets without notifying, so listeners are not told of a change while the
            // object is being torn down.
            if (notify)
                this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.TimeSpanFormatInfo);
        }

		#endregion //Reset

		#region IClonable Members

        /// <summary>
        /// Initializes property values based on the values from another source.
        /// </summary>
        /// <param name="source">
        /// The <see cref="TimeSpanFormatInfo"/> instance from which to initialize.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// Is thrown when <paramref name="source"/> is null.
        /// </exception>
        public void InitializeFrom(TimeSpanFormatInfo source)
        {
            if (source == null)
                throw new ArgumentException("source");

            this.daysPerWeek = source.daysPerWeek;

            // When the source has no labels, the existing labels of this instance are left as they
            // are rather than cleared.
            if (source.displayStrings != null)
            {
                this.CreateStringList();

                // Copies element by element into this instance's own array so later edits to one
                // object's labels do not show in the other.
                for (int i = 0; i < source.displayStrings.Length; i++)
                    this.displayStrings[i] = source.displayStrings[i];
            }

            // One notification for the whole object is raised even if nothing actually differed
            // from the source.
            this.NotifyPropChange(TimeSpanFormatInfoPropertyIds.TimeSpanFormatInfo);
        }

        /// <summary>
        /// Creates a new instance of <see cref="TimeSpanFormatInfo"/> that is initialized with the values of this instance.
        /// </summary>
        public TimeSpanFormatInfo Clone()
		{
            TimeSpanFormatInfo clone = new TimeSpanFormatInfo();
            // InitializeFrom raises a notification on the fresh clone; it has no listeners yet, so
            // that has no effect outside it.
            clone.InitializeFrom(this);

			return clone;
        }


        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public override void Dispose()
        {
            this.Reset(false);

            base.Dispose();
        }

		#endregion //IClonable Members

		#region ToString
		/// <summary>
		/// Returns an empty string.
		/// </summary>
        /// <returns>An empty string.</returns>
		public override string ToString()
		{
            // Returning an empty string keeps the expandable property row in the designer from
            // showing a type name.
            return string.Empty;
		} 
		#endregion //ToString

		#endregion //Non-Browsable

        #region Interface ICloneable Implementation
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion // Interface ICloneable Implementation

        #region Constants
        /// <summary>
        /// These indexes must stay below the length of the array made in CreateStringList.
        /// </summary>
        private const int WeekDisplayStringSingularIndex = 0;
        private const int WeekDisplayStringPluralIndex = 1;
        private const int DayDisplayStringSingularIndex = 2;
        private const int DayDisplayStringPluralIndex = 3;
        private const int HourDisplayStringSingularIndex = 4;
        private const int HourDisplayStringPluralIndex = 5;
        private const int MinuteDisplayStringSingularIndex = 6;
        private const int MinuteDisplayStringPluralIndex = 7;
        #endregion //Constants

        #region Variables
        private TimeSpanDaysPerWeek daysPerWeek = TimeSpanDaysPerWeek.Seven;
        private string[] displayStrings;
		#endregion //Variables
	}

    /// <summary>
    /// A structure that defines a <see cref="TimeSpan"/> and its format.
    /// </summary>
    public struct FormattedTimeSpan
    {
        #region Variables
        private TimeSpan timeSpan;
        private TimeSpanFormat format;

        #endregion Variables

        #region Constructors
        /// <summary>
        /// Creates a new instance of FormattedTimeSpan.
        /// </summary>
        /// <param name="timeSpan">The <see cref="TimeSpan"/>.</param>
        /// <param name="format">The <see cref="TimeSpanFormat"/>.</param>
        public FormattedTimeSpan(TimeSpan timeSpan, TimeSpanFormat format)
        {
            this.timeSpan = timeSpan;
            this.format = format;
        }
        #endregion //Constructors

        #region Methods

        #region Initialize
        /// <summary>
        /// Initializes the <see cref="FormattedTimeSpan"/> with the specified <see cref="TimeSpan"/>, <see cref="TimeSpanFormat"/>, and <see cref="TimeSpanDaysPerWeek"/>.
        /// </summary>
        /// <param name="timeSpan">The <see cref="TimeSpan"/>.</param>
        /// <param name="format">The <see cref="TimeSpanFormat"/>.</param>
        /// <param name="daysPerWeek">The <see cref="TimeSpanDaysPerWeek"/>.</param>
        public void Initialize(TimeSpan timeSpan, TimeSpanFormat format, TimeSpanDaysPerWeek daysPerWeek)
        {
            // The daysPerWeek argument is not stored; the week length is supplied again to
            // ToString when formatting.
            this.timeSpan = timeSpan;
            this.format = format;
        }
        #endregion //Initialize

        #region ToString
        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Formats with a seven-day week and the localized default labels, not any custom
            // labels from a TimeSpanFormatInfo.
            return this.ToString(TimeSpanDaysPerWeek.Seven);
        }

        /// <summary>
        /// Returns a string representation of this instance using the specified <see cref="TimeSpanDaysPerWeek"/>.
        /// </summary>
        /// <param name="daysPerWeek">The <see cref="TimeSpanDaysPerWeek"/>.</param>
        /// <returns></returns>
        public string ToString(TimeSpanDaysPerWeek daysPerWeek)
        {
            return TimeSpanEditor.Format(this.timeSpan, 
                this.format, 
                daysPerWeek, 
                SR.GetString("TimeSpanEditor_WeekDisplayStringSingular"),
                SR.GetString("TimeSpanEditor_WeekDisplayStringPlural"),
                SR.GetString("TimeSpanEditor_DayDisplayStringSingular"),
                SR.GetString("TimeSpanEditor_DayDisplayStringPlural"),
                SR.GetString("TimeSpanEditor_HourDisplayStringSingular"),
                SR.GetString("TimeSpanEditor_HourDisplayStringPlural"),
                SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular"),
                SR.GetString("TimeSpanEditor_MinuteDisplayStringPlural"));
        }
        #endregion //ToString

        #region Equals
        /// <summary>
        /// Determines if the specified <see cref="TimeSpan"/> and <see cref="TimeSpanFormat"/> are the same as this instance.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is FormattedTimeSpan)
            {
                FormattedTimeSpan fts = (FormattedTimeSpan)obj;
                // Two values are equal only when both the duration and the format match; 2 hours
                // as Hours differs from 2 hours as Minutes.
                return this.timeSpan == fts.timeSpan && this.format == fts.format;
            }
            return base.Equals(obj);
        }
        #endregion //Equals

        #region GetHashCode
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {

            return base.GetHashCode();
        }
        #endregion //GetHashCode

        #endregion //Methods

        #region Properties

        #region TimeSpan
        /// <summary>
        /// Gets/sets the <see cref="TimeSpan"/>.
        /// </summary>
        public TimeSpan TimeSpan
        {
            get
            {
                return this.timeSpan;
            }
            set
            {
                this.timeSpan = value;
            }
        }
        #endregion //TimeSpan

        #region Format
        /// <summary>
        /// Gets/sets the <see cref="TimeSpanFormat"/>.
        /// </summary>
        public TimeSpanFormat Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }
        #endregion //Format

        #region Empty
        /// <summary>
        /// Gets an empty formatted time span.
        /// </summary>
        public static FormattedTimeSpan Empty
        {
            get
            {
                // The boxed copy is made once and cached; each call unboxes it, so callers get
                // their own copy and cannot change the cached one.
                if (FormattedTimeSpan.empty == null)
                    FormattedTimeSpan.empty = new FormattedTimeSpan(TimeSpan.Zero, TimeSpanFormat.Standard);

                return (FormattedTimeSpan)FormattedTimeSpan.empty;
            }
        }
        #endregion //Empty
        #endregion //Properties

        #region Variables

        private static object empty = null;
        #endregion Variables
    }

	/// <summary>
	/// A spin button that may be used with the <see cref="TimeSpanEditor"/>. 
	/// </summary>
    public class TimeSpanEditorSpinButton : SpinEditorButton
    {
        #region Constructor
        internal TimeSpanEditorSpinButton( TimeSpanEditor editor ) 
        {
            if ( editor == null )
                throw new ArgumentNullException( "editor" );

            this.editor = editor;
        }
        #endregion //Constructor

        #region CreateInstanceDescriptor
        /// <summary>
        /// Ensures that the type converter can retrieve the <see cref="InstanceDescriptor"/> for
        /// this class.
        /// </summary>
        protected override InstanceDescriptor CreateInstanceDescriptor(System.ComponentModel.ITypeDescriptorContext context)
        {
            Type type = typeof(TimeSpanEditorSpinButton);

            // With a non-empty key the descriptor points at a constructor taking that key, so the
            // designer writes the key back out; otherwise the parameterless constructor is used.
            if (null != this.Key && this.Key.Length > 0)
                return new InstanceDescriptor(type.GetConstructor(new Type[] { typeof(string) }), new object[] { this.Key }, false);

            return new InstanceDescriptor(type.GetConstructor(new Type[] { }), new object[] { }, false);
        }
        #endregion //CreateInstanceDescriptor

        #region OnSpinButtonClick
        /// <summary>
        /// Handles the click of a spin button by increasing or decreasing
        /// the time span value in the edited text by one unit of its format.
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnSpinButtonClick(SpinButtonClickEventArgs e)
        {
            // Spinning works only on an edited value that currently parses as valid.
            if ( !this.editor.IsInEditMode || !this.editor.IsValid )
                return;

			// get the element and owner
			//
			EmbeddableUIElementBase owner_element = this.editor.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = owner_element != null ? owner_element.Owner : null;
			object owner_context = owner_element != null && owner != null ? owner_element.OwnerContext : null;

			// Without an owner there is nowhere to read read-only state, limits or the data type
			// from, so the click is ignored.
			if ( owner == null )
                return;

			// Don't let the user change the value if read-only or disabled.
			// 
			if ( owner.IsReadOnly( owner_context ) || ! owner.IsEnabled( owner_context ) )
				return;
			
			// Get any extended info prior to getting the value from the editor
			//
			TimeSpanFormatInfo formatInfo = this.editor.CreateFormatInfo();
			object ei = formatInfo;

			// The owner may supply its own format info through the ref argument; if it declines, a
			// fresh one from the editor is used.
			if ( owner.GetExtendedInfo( owner_context, ref ei ) )
				formatInfo = ei as TimeSpanFormatInfo;
			else
				formatInfo = this.editor.CreateFormatInfo();

			// NextItem, NextPage and Last all step up; every other button type steps down by one
			// unit.
			bool increaseValue = e.ButtonType == SpinButtonItem.NextItem
				|| e.ButtonType == SpinButtonItem.NextPage
				|| e.ButtonType == SpinButtonItem.Last;

			TimeSpanFormat tmpFormat = TimeSpanFormat.Standard;
			TimeSpan ts = TimeSpanEditor.Parse(this.editor.CurrentEditText, 
				formatInfo, out tmpFormat);

			// Parse signals text it could not read with TimeSpan.MinValue, so nothing is changed
			// then.
			if (ts == TimeSpan.MinValue)
				return;

			bool nonWhole = false;
			double value = 0;

            // Only the Weeks format divides by the week length; for example 10 days with a
            // five-day week gives 2 weeks, while every other format uses a divisor of 1.
            double daysPerWeek = (tmpFormat == TimeSpanFormat.Weeks) ? (int)formatInfo.DaysPerWeek : 1;
            switch (tmpFormat)
            {
                case TimeSpanFormat.Days:
                case TimeSpanFormat.Weeks:
                    value = ts.TotalDays/daysPerWeek;
                    // Subtracting the truncated value leaves only the fraction; for example 2.5
                    // gives 0.5, so the value is not a whole unit.
                    nonWhole = (value - (int)value) > 0;
                    break;
                case TimeSpanFormat.Hours:
                    value = ts.TotalHours;
                    nonWhole = (value - (int)value) > 0;
                    break;
                case TimeSpanFormat.Minutes:
                    value = ts.TotalMinutes;
                    nonWhole = (value - (int)value) > 0;
                    break;
                default:
                    value = ts.TotalDays;
                    nonWhole = (value - (int)value) > 0;
                    break;
            }

            double newValue = 0;

            // A fractional value snaps to the nearest whole unit in the click direction: 2.5 goes
            // up to 3 or down to 2, rather than to 3.5 or 1.5.
            if (nonWhole)
            {
				// Rounding down or up should only happen depending
				// on which button we're clicking -- up or down.
				// 
				newValue = Math.Floor( value );

				if ( increaseValue )
					newValue += 1;
            }
            else
                newValue = increaseValue ? value + 1d : value - 1d;

            
            TimeSpan newTimeSpan = ts;

            switch (tmpFormat)
            {
                case TimeSpanFormat.Minutes:
                    newTimeSpan = TimeSpan.FromMinutes(newValue);
                    break;
                case TimeSpanFormat.Hours:
                    newTimeSpan = TimeSpan.FromHours(newValue);
                    break;
                default:
                    // Weeks are turned back into days before the span is built; for example 3
                    // weeks with a five-day week gives 15 days, and for Days the factor is 1.
                    newValue *= daysPerWeek;
                    newTimeSpan = TimeSpan.FromDays(newValue);
                    break;
            }

			// Clamps the stepped value to the owner's minimum and maximum before it is stored or
			// shown.
			TimeSpanEditor.VerifyMinMax( ref newTimeSpan, owner, owner_context );

			// we need to get our value into the field's text
			// without firing the OnTextChanged, as this could 
			// cause Flicker.  Perform a direct set of the text.
			Type dataType = owner.GetDataType( owner_context );
				
			// Plain and nullable TimeSpan columns are set with true and FormattedTimeSpan columns
			// with false; any other data type leaves the owner value as it is and only the text
			// changes.
			if ( dataType == typeof( TimeSpan ) || dataType == typeof( Nullable<TimeSpan> ) )
				this.editor.SetValue( owner, owner_context, newTimeSpan, tmpFormat, true );
			else if ( dataType == typeof( FormattedTimeSpan ) )
				this.editor.SetValue( owner, owner_context, newTimeSpan, tmpFormat, false );

            // The text is built from the clamped value so the display matches what was stored.
            string text = TimeSpanEditor.Format( newTimeSpan, tmpFormat, formatInfo );

			this.editor.TextBox.SetTextWithoutFiringValueChangedEvent( text );
        }
        #endregion //OnSpinButtonClick

        #region Variables
        private TimeSpanEditor editor;
        #endregion //Variables
    }
}
