/*
 * Models one custom setting: its type, visibility, key, per-culture captions and descriptions, a
 * default value held as a string, an optional inch-mode default, and an observable list of enum
 * constants. The typed views such as Default_Bool or DefaultInch_UserDefinedEnum parse that string
 * only when Type matches, and their setters write back into it and raise the related change
 * notifications. Changing Type parks the current defaults under the old type and restores or
 * derives defaults for the new one. GetElement writes the setting to an XElement and ReadFromXML
 * reads it back from an XmlElement. ReadFromXML reads the enum constants first, because both the
 * Type setter and the missing-default fallback use the first constant. The culture used for
 * captions and descriptions comes from the owning Category's Owner, or is "" when there is none.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Enums;

namespace EspritTNGCustomDataIO.Classes
{
	/// <summary>
	/// A serializable setting that also takes part in culture switching through ILocalizable; all
	/// state lives in the fields below and is exposed through properties that raise
	/// PropertyChanged.
	/// </summary>
	[Serializable]
	public sealed class CustomSetting : _CustomDataItem, ILocalizable
	{
		public const string DEFAULT_OWNER = "Custom Settings";

		private EspCustomSettingType _type;
		private bool _visible;
		private bool _readOnly;
		private string _key;
		private int _clCode;
		private string _default;
		private string _defaultInch;
		/// <summary>
		/// Captions are keyed by culture id, and "" holds the neutral text; the constructor seeds
		/// that entry so ReadFromXML can always fall back to it for the Key.
		/// </summary>
		private readonly Dictionary<string, string> _captions = new Dictionary<string, string>();
		private readonly Dictionary<string, string> _descriptions = new Dictionary<string, string>();

		public CustomSetting()
		{
			Category = null;
			_type = EspCustomSettingType.Integer;
			_visible = true;
			_readOnly = false;
			// The "N" format gives 32 hex digits, so each new setting gets a unique key until
			// ReadFromXML or the Key setter replaces it.
			_key = Guid.NewGuid().ToString("N"); // Without minus signs
			_captions[""] = "";
			_clCode = 10000;
			_descriptions[""] = "";
			_default = "0";
			_defaultInch = null;
			UserDefinedEnum = new ObservableCollection<Constant>();
			// Two handlers are attached: the one passed in from outside, and the internal one that
			// keeps each constant's back-reference to this setting in step.
			UserDefinedEnum.CollectionChanged += OnCollectionChanged;
			UserDefinedEnum.CollectionChanged += InternalOnCollectionChanged;
		}

		/// <summary>
		/// Sets ParentCustomSetting on added constants and clears it on removed ones; a Clear
		/// raises Reset with no OldItems, so this handler does not detach those constants.
		/// </summary>
		private void InternalOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (var newItem in e.NewItems.OfType<Constant>())
				{
				    newItem.ParentCustomSetting = this;
				}
			}
			if (e.OldItems != null)
			{
				foreach (var oldItem in e.OldItems.OfType<Constant>())
				{
				    oldItem.ParentCustomSetting = null;
				}
			}
		}

		public override string ToString()
		{
			return "CS: {0} ({1})".F(Caption, Type);
		}

		public EspCustomSettingType Type
		{
			get => _type;
		    set
			{
				// ChangeValueTypes must run before _type is assigned, because it parks the current
				// defaults under the old _type value.
				ChangeValueTypes(value);
				_type = value;
				OnPropertyChanged(nameof(Type));
				// Both default groups are re-announced because ChangeValueTypes may have replaced
				// _default and _defaultInch.
				AllDefaultChanged();
				AllDefaultInchChanged();
				OnPropertyChanged(nameof(HasDefaultInch));
			}
		}

		/// <summary>
		/// Defaults parked per type by ChangeValueTypes, so switching from Integer to String and
		/// back restores the earlier Integer default.
		/// </summary>
		private readonly Dictionary<EspCustomSettingType, string > savedDefault = new Dictionary<EspCustomSettingType, string >();
		private readonly Dictionary<EspCustomSettingType, string > savedDefaultInch = new Dictionary<EspCustomSettingType, string >();

		/// <summary>
		/// Switching type parks the current default and inch default under the old type and
		/// restores any parked values for the new type, so toggling back returns the earlier
		/// values of this setting.
		/// </summary>
		private void ChangeValueTypes(EspCustomSettingType newType)
		{
			// store off previous values
			savedDefault[_type] = _default;
			savedDefaultInch[_type] = _defaultInch;

			// get state for new type
			if (!savedDefault.TryGetValue(newType, out var target))
			{
				// First visit to a type derives a default, for example Integer to Boolean gives
				// "False" and to Double gives "0". UserDefinedEnum gives the first constant's
				// value, or null when there are no constants. An unknown type throws after the old
				// values were parked but before _default changes.
				target = newType switch
				{
					EspCustomSettingType.Boolean => false.ToString(CultureInfo.InvariantCulture),
					EspCustomSettingType.Integer => 0.ToString(CultureInfo.InvariantCulture),
					EspCustomSettingType.Double => 0.0.ToString(CultureInfo.InvariantCulture),
					EspCustomSettingType.String => "",
					EspCustomSettingType.UserDefinedEnum => UserDefinedEnum.Count > 0 ? UserDefinedEnum[0].Value.ToString() : null,
					_ => throw new ArgumentOutOfRangeException(nameof(newType), newType, null),
				};
			}
			_default = target;

			// ReSharper disable once CanBeReplacedWithTryCastAndCheckForNull
			if (!savedDefaultInch.TryGetValue(newType, out string strInchValue))
				strInchValue = null;
			// The inch default is never derived, so on a first visit it is null and DefaultInch
			// falls back to Default.
			_defaultInch = strInchValue;
		}

		/// <summary>
		/// The setter is internal; CultureId is read through this Category, so a setting with no
		/// Category always uses the "" culture.
		/// </summary>
		public Category Category { get; internal set; }

		public bool Visible
		{
			get => _visible;
		    set
			{
				_visible = value;
				OnPropertyChanged(nameof(Visible));
			}
		}

		public bool ReadOnly
		{
			get => _readOnly;
		    set
			{
				_readOnly = value;
				OnPropertyChanged(nameof(ReadOnly));
			}
		}

		public string Key
		{
			get => _key;
		    set
			{
				_key = value;
				OnPropertyChanged(nameof(Key));
			}
		}

		[Browsable(false)]
		internal IDictionary<string, string> AllCaptions => _captions;

		public string Caption
		{
			// Reads through GetLocalizedValue for the current CultureId.
			get => GetLocalizedValue(_captions, CultureId);
		    set
			{
				// Writes under the current CultureId, so while the culture is "" this overwrites
				// the neutral caption.
				_captions[CultureId] = value;
				OnPropertyChanged(nameof(Caption));
				OnPropertyChanged(nameof(CaptionIsLocalized));
			}
		}

		[Browsable(false)]
		public bool CaptionIsLocalized => CultureId == "" || _captions.ContainsKey(CultureId);

		public int CLCode
		{
			get => _clCode;
		    set
			{
				_clCode = value;
				OnPropertyChanged(nameof(CLCode));
			}
		}

		[Browsable(false)]
		internal IDictionary<string, string> AllDescriptions => _descriptions;

		public string Description
		{
			get => GetLocalizedValue(_descriptions, CultureId);
		    set
			{
				_descriptions[CultureId] = value;
				OnPropertyChanged(nameof(Description));
				OnPropertyChanged(nameof(DescriptionIsLocalized));
			}
		}

		[Browsable(false)]
		public bool DescriptionIsLocalized => CultureId == "" || _descriptions.ContainsKey(CultureId);

		/// <summary>
		/// Both groups are notified because DefaultInch returns Default while _defaultInch is null.
		/// </summary>
		public string Default
		{
			get => _default;
			set
			{
				_default = value;
				AllDefaultChanged();
				AllDefaultInchChanged();
			}
		}

		private void AllDefaultChanged()
		{
			OnPropertyChanged(nameof(Default));
			OnPropertyChanged(nameof(Default_Bool));
			OnPropertyChanged(nameof(Default_Double));
			OnPropertyChanged(nameof(Default_Integer));
			OnPropertyChanged(nameof(Default_UserDefinedEnum));
			OnPropertyChanged(nameof(Default_UserDefinedEnumAsString));
		}

		[Browsable(false)]
		public bool? Default_Bool
		{
			// Null when the type differs or parsing fails; "True" gives true, but "1" gives null
			// because bool.TryParse accepts only true or false text.
			get => Type == EspCustomSettingType.Boolean && bool.TryParse(Default, out var defaultValue) ? defaultValue : (bool?)null;
			set
			{
				// A null value is ignored, yet the notifications below are still raised.
				if (Type == EspCustomSettingType.Boolean && value.HasValue)
					Default = value.ToString();

				OnPropertyChanged(nameof(Default_Bool));
				OnPropertyChanged(nameof(Default));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_Bool));
			}
		}

		[Browsable(false)]
		public int? Default_Integer
		{
			get => Type == EspCustomSettingType.Integer && int.TryParse(Default, out var defaultValue) ? defaultValue : (int?)null;
			set
			{
				if (Type == EspCustomSettingType.Integer && value.HasValue)
					Default = value.ToString();

				OnPropertyChanged(nameof(Default_Integer));
				OnPropertyChanged(nameof(Default));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_Integer));
			}
		}

		[Browsable(false)]
		public double? Default_Double
		{
			// Parsed with the invariant culture, so "1.5" gives 1.5, while "1,5" fails under
			// NumberStyles.Float and gives null.
			get => Type == EspCustomSettingType.Double && double.TryParse(Default, NumberStyles.Float, CultureInfo.InvariantCulture, out var defaultValue) ? defaultValue : (double?)null;
			set
			{
				if (Type == EspCustomSettingType.Double && value.HasValue)
					Default = value.Value.ToString(CultureInfo.InvariantCulture);

				OnPropertyChanged(nameof(Default_Double));
				OnPropertyChanged(nameof(Default));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_Double));
			}
		}

		[Browsable(false)]
		// ReSharper disable once UnusedMember.Global
		// ReSharper disable once MemberCanBePrivate.Global
		public string Default_UserDefinedEnumAsString
		{
			get
			{
				if (Type != EspCustomSettingType.UserDefinedEnum)
					return null;

				if (!int.TryParse(Default, out int val))
					return null;

				// Returns the caption of the first constant whose Value matches; null when no
				// constant has that number.
				var item = UserDefinedEnum.FirstOrDefault(c => c.Value == val);

				return item?.Caption;
			}
			set
			{
				if (Type != EspCustomSettingType.UserDefinedEnum || value == null)
					return;

				// Matches on the caption in the current culture; an unknown caption leaves Default
				// unchanged, but notifications are still raised.
				var newVal = UserDefinedEnum.FirstOrDefault(c => c.Caption == value);
				if (newVal != null)
					Default = newVal.Value.ToString();

				OnPropertyChanged(nameof(Default));
				OnPropertyChanged(nameof(Default_UserDefinedEnum));
				OnPropertyChanged(nameof(Default_UserDefinedEnumAsString));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnum));
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnumAsString));
			}
		}

		[Browsable(false)]
		public int? Default_UserDefinedEnum
		{
			get
			{
				if (Type != EspCustomSettingType.UserDefinedEnum)
					return null;

				if (!int.TryParse(Default, out int val))
					return null;

				var item = UserDefinedEnum.FirstOrDefault(v => v.Value == val);
                // Returns the number only if a constant still has it, so a default left over from
                // a removed constant reads as null.
                return item?.Value;
			}
			set
			{
				if (Type != EspCustomSettingType.UserDefinedEnum || value == null)
					return;

				var newVal = UserDefinedEnum.FirstOrDefault(c => c.Value == value);
				// With constants 1 and 2, setting 5 finds no match and sets Default to null.
				Default = newVal?.Value.ToString();

				OnPropertyChanged(nameof(Default));
				OnPropertyChanged(nameof(Default_UserDefinedEnum));
				OnPropertyChanged(nameof(Default_UserDefinedEnumAsString));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnum));
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnumAsString));
			}
		}

		/// <summary>
		/// The default value for when the machine is in inch mode
		/// </summary>
		public string DefaultInch
		{
			// Null _defaultInch means "same as Default", so inch mode follows later changes to
			// Default.
			get => _defaultInch ?? Default;
			set
			{
				_defaultInch = value;
				AllDefaultInchChanged();
			}
		}

		private void AllDefaultInchChanged()
		{
			OnPropertyChanged(nameof(DefaultInch));
			OnPropertyChanged(nameof(DefaultInch_Bool));
			OnPropertyChanged(nameof(DefaultInch_Double));
			OnPropertyChanged(nameof(DefaultInch_Integer));
			OnPropertyChanged(nameof(DefaultInch_UserDefinedEnum));
			OnPropertyChanged(nameof(DefaultInch_UserDefinedEnumAsString));
		}

		[Browsable(false)] // Easier on the UI
		public bool HasDefaultInch
		{
			// Reflects only the backing field, because the DefaultInch getter never returns null
			// while Default is set.
			get => _defaultInch != null;
			set
			{
				// Turning this on copies the current Default as a starting inch value; turning it
				// off drops the inch value.
				_defaultInch = value ? _default : null;
				OnPropertyChanged(nameof(HasDefaultInch));
				AllDefaultInchChanged();
			}
		}

		[Browsable(false)]
		public bool? DefaultInch_Bool
		{
			get => Type == EspCustomSettingType.Boolean && bool.TryParse(DefaultInch, out var defaultValue) ? defaultValue : (bool?)null;
			set
			{
				// A null value clears the inch default, which then falls back to Default.
				if (Type == EspCustomSettingType.Boolean)
					DefaultInch = value?.ToString();

				OnPropertyChanged(nameof(DefaultInch_Bool));
				OnPropertyChanged(nameof(DefaultInch));
			}
		}

		[Browsable(false)]
		public int? DefaultInch_Integer
		{
			get => Type == EspCustomSettingType.Integer && int.TryParse(DefaultInch, out var defaultValue) ? defaultValue : (int?)null;
			set
			{
				if (Type == EspCustomSettingType.Integer)
					DefaultInch = value?.ToString();

				OnPropertyChanged(nameof(DefaultInch_Integer));
				OnPropertyChanged(nameof(DefaultInch));
			}
		}

		[Browsable(false)]
		public double? DefaultInch_Double
		{
			get => Type == EspCustomSettingType.Double && double.TryParse(DefaultInch, NumberStyles.Float, CultureInfo.InvariantCulture, out var defaultValue) ? defaultValue : (double?)null;
			set
			{
				if (Type == EspCustomSettingType.Double)
					DefaultInch = value?.ToString(CultureInfo.InvariantCulture);

				OnPropertyChanged(nameof(DefaultInch_Double));
				OnPropertyChanged(nameof(DefaultInch));
			}
		}

		[Browsable(false)]
		// ReSharper disable once UnusedMember.Global
		// ReSharper disable once MemberCanBePrivate.Global
		public string DefaultInch_UserDefinedEnumAsString
		{
			get
			{
				if (Type != EspCustomSettingType.UserDefinedEnum)
					return null;

				if (!int.TryParse(DefaultInch, out int val))
					return null;

				var item = UserDefinedEnum.FirstOrDefault(c => c.Value == val);

				return item?.Caption;
			}
			set
			{
				if (Type != EspCustomSettingType.UserDefinedEnum)
					return;
				// Null clears the inch default; an unknown caption also ends up null through
				// newVal?.
				if (value == null)
				{
					DefaultInch = null;
				}
				else
				{
					var newVal = UserDefinedEnum.FirstOrDefault(c => c.Caption == value);
					DefaultInch = newVal?.Value.ToString();
				}
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnumAsString));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnum));
			}
		}

		[Browsable(false)]
		public int? DefaultInch_UserDefinedEnum
		{
			get
			{
				if (Type != EspCustomSettingType.UserDefinedEnum)
					return null;

				if (!int.TryParse(DefaultInch, out int val))
					return null;

				var item = UserDefinedEnum.FirstOrDefault(v => v.Value == val);
                return item?.Value;
			}
			set
			{
				if (Type != EspCustomSettingType.UserDefinedEnum)
					return;

				// Null clears the inch default; an unknown number also sets it to null through
				// newVal?.
				if (value == null)
				{
					DefaultInch = null;
				}
				else
				{
					var newVal = UserDefinedEnum.FirstOrDefault(c => c.Value == value);
					DefaultInch = newVal?.Value.ToString();
				}

				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnum));
				OnPropertyChanged(nameof(DefaultInch));
				OnPropertyChanged(nameof(DefaultInch_UserDefinedEnumAsString));
			}
		}

		// ReSharper disable once UnusedMemberInSuper.Global
		public void ClearDefaultInch() => _defaultInch = null;

		/// <summary>
		/// Get-only; the handlers attached in the constructor maintain each constant's
		/// ParentCustomSetting.
		/// </summary>
		public ObservableCollection<Constant> UserDefinedEnum { get; }

		public override XElement GetElement()
		{
			var xElt = CreateElement();

			xElt.AddData(this, nameof(Type));
			// Visible is written only when false and ReadOnly only when true, which are the values
			// that differ from the constructor's; when the element is missing, the reader keeps
			// the constructor value.
			if (!Visible) xElt.AddData(this, nameof(Visible));
			if (ReadOnly) xElt.AddData(this, nameof(ReadOnly));
			xElt.AddData(this, nameof(Key));
			// ReSharper disable once LoopCanBePartlyConvertedToQuery
			foreach (var kvp in _captions.OrderBy(v => v.Key))
			{
				xElt.Add(new XElement(CustomData.XNS + "Caption", new XAttribute("lang", kvp.Key), kvp.Value));
			}
			xElt.AddData(this, nameof(CLCode));
			// ReSharper disable once LoopCanBePartlyConvertedToQuery
			foreach (var kvp in _descriptions.OrderBy(v => v.Key))
			{
				xElt.Add(new XElement(CustomData.XNS + "Description", new XAttribute("lang", kvp.Key), kvp.Value));
			}
			xElt.AddData(this, nameof(Default));
			// The inch default is written only when it is set and differs from Default, which is
			// the same rule ReadFromXML applies when it drops an equal DefaultInch.
			if (_defaultInch != null && !Equals(Default, _defaultInch)) xElt.AddData(this, nameof(DefaultInch));
			if (UserDefinedEnum.Count > 0) // element contains ALL data for the enumerated type
				xElt.AddData(this, nameof(UserDefinedEnum));

			return xElt;
		}

		internal override void Accept(CustomDataVisitor visitor)
		{
			// ReSharper disable once RedundantBaseQualifier
			base.Accept(visitor);
			visitor.VisitCustomSetting(this);
			foreach (var val in UserDefinedEnum)
			{
				val.Accept(visitor);
			}
		}

		public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
		{
			// Constants are loaded first, so the Type setter and the fallback below can use
			// UserDefinedEnum[0].
			if (elt.TryFindElement(nsmgr, "c:UserDefinedEnum/c:Constant", out IEnumerable<XmlElement> xConstants))
			{
				foreach (var eConstant in xConstants)
				{
					var cons = new Constant();
					cons.ReadFromXML(eConstant, nsmgr, errors, preV1);
					UserDefinedEnum.Add(cons);
				}
			}

			// Set through the property, so ChangeValueTypes parks the constructor's "0" under
			// Integer and derives a default for the new type.
			if (elt.TryFindElement(nsmgr, "c:Type", out EspCustomSettingType cType))
				Type = cType;
			if (elt.TryFindElement(nsmgr, "c:Visible", out bool cBool))
				Visible = cBool;
			if (elt.TryFindElement(nsmgr, "c:ReadOnly", out cBool))
				ReadOnly = cBool;
			if (elt.TryFindElement(nsmgr, "c:Caption", out xConstants))
			{
				foreach (var eConstant in xConstants)
				{
					// A repeated lang attribute overwrites the earlier entry; the last one wins.
					_captions[eConstant.GetAttribute("lang")] = eConstant.InnerText;
				}
			}

			// Older versions of Esprit relied on the caption to identify unique custom settings. This has the downside that those values are not stable,
			// especially for MTC settings. Therefore, the _Value custom setting contains an explicit key now, and the logic of Esprit has been adapted to use that key
			Key = elt.TryFindElement(nsmgr, "c:Key", out string cString) ? cString : _captions[""]; // Fallback for backwards compatibility

			if (elt.TryFindElement(nsmgr, "c:CLCode", out int cInt))
				CLCode = cInt;
			if (elt.TryFindElement(nsmgr, "c:Description", out xConstants))
			{
				foreach (var eConstant in xConstants)
				{
					_descriptions[eConstant.GetAttribute("lang")] = eConstant.InnerText;
				}
			}
			// The Default setter overrides whatever the Type change derived.
			if (elt.TryFindElement(nsmgr, "c:Default", out cString))
				Default = cString;
			if (elt.TryFindElement(nsmgr, "c:DefaultInch", out cString))
				DefaultInch = cString;

			// Allow elements to be missing
			if (Default == null)
			{
				// Reached when Default is still null, for example a UserDefinedEnum with no
				// constants and no Default element.
				if (DefaultInch == null)
				{
					// Fills in a type default; for a UserDefinedEnum with no constants it uses
					// "0".
					Default = Type switch
					{
						EspCustomSettingType.Boolean => "False",
						EspCustomSettingType.Double => "0.0",
						EspCustomSettingType.Integer => "0",
						EspCustomSettingType.String => "",
						EspCustomSettingType.UserDefinedEnum => UserDefinedEnum.Count > 0 ? UserDefinedEnum[0].Value.ToString() : "0",
						_ => Default
					};
				}
				else
				{
					// Only an inch value was given, so it becomes the main default.
					Default = DefaultInch;
				}
			}

			// An equal inch value is dropped so it keeps following Default, for example Default
			// "5" with DefaultInch "5" leaves _defaultInch null.
			if (Equals(Default, DefaultInch))
				DefaultInch = null;
		}

		/// <summary>
		/// Re-raises every culture-dependent property and forwards the change to each constant,
		/// because the stored text does not change but the culture used to pick it does.
		/// </summary>
		public void CultureChanged()
		{
			OnPropertyChanged(nameof(Caption));
			OnPropertyChanged(nameof(CaptionIsLocalized));
			OnPropertyChanged(nameof(Description));
			OnPropertyChanged(nameof(DescriptionIsLocalized));
			foreach (var cons in UserDefinedEnum)
			{
				cons.CultureChanged();
			}
			OnPropertyChanged(nameof(UserDefinedEnum));
		}

		[Browsable(false)] // in settings
		// ReSharper disable once ConvertToAutoProperty
		public string CultureId => Category?.Owner?.CustomSettings.CultureId ?? "";

		[Browsable(false)]
		public bool HasCultureId => !string.IsNullOrEmpty(CultureId);

		/// <summary>
		/// Lets outside code refresh bindings after editing constants in place, since changes to
		/// items inside the collection raise no CollectionChanged.
		/// </summary>
		public void UserDefinedEnumChanged() => OnPropertyChanged(nameof(UserDefinedEnum));
	}
}
