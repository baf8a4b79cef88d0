#region Using directives



using System;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.ComponentModel;
using System.Collections.Generic;

using System.Security.Permissions;

using Infragistics.Shared; 
using Infragistics.Shared.Serialization;

using System.ComponentModel.Design.Serialization;

#endregion // Using directives



namespace Infragistics.Win.Misc
{
	#region ValidationGroup class

	/// <summary>
	/// A class that identifies a group of controls.
	/// </summary>
	/// <seealso cref="ValidationSettings.ValidationGroup"/>
	[Serializable()]
	[TypeConverter(typeof(ValidationGroup.ValidationGroupTypeConverter))]
	public class ValidationGroup : KeyedSubObjectBase, ISerializable
	{
		/// <summary>
		/// An emerated type converter that converts values to strings for serialization support
		/// </summary>
		public sealed class ValidationGroupTypeConverter : TypeConverter
		{
			#region ConvertTo
			/// <summary>
			/// Indicates whether an object of this type can be converted to the specified type
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// InstanceDescriptor support lets the designer emit code that recreates the group
				// through its key constructor.
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				// String conversion is always offered, so a null value can still be shown as the
				// localized "none" text.
				if (destinationType == typeof(string))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			
		
			/// <summary>
			/// Converts the given object to another type. The most common types to convert
			/// are to and from a string object.
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="culture">An optional parameter indicating a CultureInfo object. Notes to Inheritors: The culture should always default to invariant, not to CurrentCulture.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>Returns an </returns>
			/// <exception cref="ArgumentNullException">destinationType is a null reference (Nothing in Visual Basic).</exception>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// The message is looked up through SR, but it is still passed where
				// ArgumentNullException expects a parameter name.
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

				if (destinationType == typeof(InstanceDescriptor) && value is ValidationGroup)
				{
					ValidationGroup def = value as ValidationGroup;
					// The constructor is looked up on the runtime type, so a derived group is
					// described only if it also has a public (string) constructor.
					System.Reflection.ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });
					// With isComplete false, the serializer also writes properties such as Enabled
					// after the constructor call.
					if (ctor != null)
						return new InstanceDescriptor(ctor, new object[] { def.Key }, false);
				}
				else
				if (destinationType == typeof(string))
				{
					ValidationGroup def = value as ValidationGroup;
					// A null or non-group value is shown as the localized "none" text instead of
					// reaching the base converter.
					return def != null ? def.Key : SR.GetString("ValidationGroupTypeConverter_None");
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion ConvertTo

			#region ConvertFrom

			/// <summary>
			/// Indicates whether an object of another type can be converted to this type
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="sourceType">A Type that represents the type from which we are trying to convert. </param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
				{
					// Typed input is accepted only when the edited object is ValidationSettings
					// with a validator that already holds at least one group.
					UltraValidator validator = UltraValidatorFromTypeDescriptorContext(context);
					return validator != null && validator.ValidationGroups.Count > 0;
				}
				return base.CanConvertFrom(context, sourceType);
			}

			/// <summary>
			/// Converts the given object to the type of this.
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="culture">The CultureInfo to use.</param>
			/// <param name="value">The Object to convert.</param>
			/// <returns>An <see cref="ValidationGroup"/>.</returns>
			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				string str = value as string;
				// An empty or null string stands for "none" and gives null. A non-empty string
				// that matches no group goes to the base converter.
				if (!string.IsNullOrEmpty(str))
				{
					UltraValidator validator = UltraValidatorFromTypeDescriptorContext(context);
					ValidationGroupsCollection groups = validator != null ? validator.ValidationGroups : null;
					if (groups != null && groups.Exists(str))
					{
						return groups[str];
					}
				}
				else
					return null; // If the string is empty meaning "<none>", return null for nullable properties

				return base.ConvertFrom(context, culture, value);
			}

			/// <summary>
			/// Returns null unless the context instance is a ValidationSettings with a validator.
			/// Null contexts are allowed.
			/// </summary>
			internal static UltraValidator UltraValidatorFromTypeDescriptorContext(ITypeDescriptorContext context)
			{
				ValidationSettings validationSettings = context != null ? context.Instance as ValidationSettings : null;
				UltraValidator validator = validationSettings != null ? validationSettings.UltraValidator : null;
				return validator;
			}
			#endregion
		} // ValidationGroupTypeConverter class

		/// <summary>
		/// A <see cref="UITypeEditor"/> to edit <see cref="ValidationGroup"/> instances.
		/// </summary>
		public class ValidationGroupUITypeEditor : System.Drawing.Design.UITypeEditor
		{
			private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;

			/// <summary>
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <returns>A UITypeEditor.DropDown enumeration</returns>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			}
			/// <summary>
			/// Provides a visual implementation to edit the value for a field
			/// </summary>
			/// <param name="context">An optional context object that can be used to get information from us a special means.</param>
			/// <param name="provider">The service provider that should be used to get the IWindowsFormsEditorService.</param>
			/// <param name="value">The value to indicate to the user.</param>
			/// <returns>A value from the provided value in SetEditStyle method . Can be edited by the value.</returns>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// The editor service is saved in a field, and the list box also gets it so it can
				// close the drop-down.
				edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

				UltraValidator validator = ValidationGroupTypeConverter.UltraValidatorFromTypeDescriptorContext(context);
				if (validator != null)
				{
					// The list box lists the validator's groups by key and preselects the current
					// value if it is one of them.
					System.Windows.Forms.ListBox validationGroupsListBox = new ValidationGroup.ValidationGroupUITypeEditor.ValidationGroupsListBox(edSvc, validator, value as ValidationGroup);
					edSvc.DropDownControl(validationGroupsListBox);

					// If we got a string back for the SelectedItem, it must be the key of the ValidationGroup that the user wants to use
					string key = validationGroupsListBox.SelectedItem as string;
					// Only a key still present in the validator's groups is returned. Otherwise
					// the base editor returns the value unchanged.
					if (!string.IsNullOrEmpty(key))
					{
						ValidationGroupsCollection groups = validator.ValidationGroups;
						if (groups.Exists(key))
							return groups[key];
					}
				}

				return base.EditValue(context, provider, value);
			}

			/// <summary>
			/// This drop-down list shows group keys in collection order. A click or Enter closes
			/// the drop-down.
			/// </summary>
			internal class ValidationGroupsListBox : System.Windows.Forms.ListBox
			{
				System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;
				UltraValidator ultraValidator;
				bool isPopulating;

				public ValidationGroupsListBox(System.Windows.Forms.Design.IWindowsFormsEditorService edSvc, UltraValidator ultraValidator, ValidationGroup initialValue)
				{
					this.edSvc = edSvc;
					this.ultraValidator = ultraValidator;

					this.Populate(initialValue);
				}

				protected override void OnClick(EventArgs e)
				{
					base.OnClick(e);
					// Clicks that arrive while the list is being filled must not close the
					// drop-down.
					if (!this.isPopulating)
						this.edSvc.CloseDropDown();
				}

				protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
				{
					base.OnKeyDown(e);
					if (System.Windows.Forms.Keys.Return == e.KeyCode)
						this.edSvc.CloseDropDown();
				}

				private bool Populate(ValidationGroup initialValue)
				{
					try
					{
						this.isPopulating = true;

						this.Items.Clear();

						ValidationGroupsCollection groups = this.ultraValidator.ValidationGroups;

						// Stays -1, meaning no selection, when the initial value is null or
						// belongs to no group here.
						int selectedIdx = -1;
						// Items are added in collection order, so a list index is also the group's
						// index in the collection.
						for (int i = 0, count = groups.Count; i < count; i++)
						{
							ValidationGroup vg = groups[i];
							this.Items.Add(vg.Key);
							if (vg == initialValue)
								selectedIdx = i;
						}

						this.SelectedIndex = selectedIdx;
					}
					finally
					{
						this.isPopulating = false;
					}

					return true;
				}
			} // ValidationGroupsListBox class
		} // ValidationGroupUITypeEditor class

		/// <summary>
		/// Enabled is serialized and reset against this default.
		/// </summary>
		private const bool defaultEnabled = true;

		ValidationGroupsCollection parentCollection;
		private List<System.Windows.Forms.Control> controls;
		/// <summary>
		/// Compared with the validator's control-list version to decide whether the cached control
		/// list must be rebuilt.
		/// </summary>
		int controlsVersion;
		bool enabled = defaultEnabled;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">A unique key that can idendify this object within a collection.</param>
		public ValidationGroup(string key) : base(key)
		{
			// Every group needs a non-empty key, because groups are found and chosen in the
			// designer by key.
			if (string.IsNullOrEmpty(key))
				throw new Exception(SR.GetString("ValidationGroup_KeyCannotBeEmpty"));
		}

		#region Enabled

		/// <summary>
		/// Indicates whether the validation group is enabled.
		/// </summary>
		[LocalizedDescription("ValidationGroup_P_Enabled")]
		[LocalizedCategory("LC_Misc")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				// The change notice is raised only when the value actually changes.
				if (value != this.enabled)
				{
					this.enabled = value;
					this.NotifyPropChange((Enum)ValidatorPropertyIds.Enabled);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Enabled"/> property should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="Enabled"/> of the ValidationGroup instance has been changed.</returns>
		protected bool ShouldSerializeEnabled()
		{
			return this.Enabled != defaultEnabled;
		}

		/// <summary>
		/// Reverts the <see cref="Enabled"/> property to its default value. 
		/// </summary>
		public void ResetEnabled()
		{
			this.Enabled = defaultEnabled;
		}
		#endregion // Enabled

		#region Key

		/// <summary>
		/// Returns or sets the string identifier that uniquely identifies the object within a collection.
		/// </summary>
		/// <seealso cref="ValidationGroupsCollection"/>
		[LocalizedDescription("ValidationGroup_P_Key")]
		[LocalizedCategory("LC_Misc")]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// A failure from the base setter becomes a uniqueness error only when the parent
				// collection already has a group with the new key. Otherwise the failure is
				// swallowed.
				string oldVal = base.Key;
				if (value != oldVal)
				{
					// Wrap this in a try-catch
					try
					{
						base.Key = value;
					}
					catch
					{
						// Only throw if the collection already has a group with that key
						if (this.parentCollection != null && 
							this.parentCollection.Exists(value))
							throw new Exception(SR.GetString("ValidationGroupsCollection_KeyMustBeUnique", value));
					}
				}
			}
		}
		#endregion // Key

		#region UltraValidator

		/// <summary>
		/// Returns the associated UltraValidator.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraValidator UltraValidator
		{
			get
			{
				// Null until the group has been added to a collection, because
				// InitParentCollection sets the parent.
				if (this.parentCollection == null)
					return null;

				return this.parentCollection.UltraValidator;
			}
		}
		#endregion // UltraValidator

		#region ParentCollection

		internal ValidationGroupsCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		#endregion // ParentCollection 

		#region Controls

		/// <summary>
		/// The list is rebuilt lazily from the validator's control map whenever the control-list
		/// version has moved on.
		/// </summary>
		internal List<System.Windows.Forms.Control> Controls
		{
			get
			{
				if (this.controls == null)
					this.controls = new List<System.Windows.Forms.Control>();

				this.VerifyControls();

				return this.controls;
			}
		}

		private void VerifyControls()
		{
			UltraValidator validator = this.UltraValidator;

			// Without a validator the stored version is used, so the comparison below always fails
			// and the cached list is kept.
			int version = validator != null ? validator.ValidationGroupControlListVersion : this.controlsVersion;

			if (this.controlsVersion != version)
			{
				// The version is stored before the list is rebuilt, so the nested Controls access
				// below finds them equal and does not rebuild again.
				this.controlsVersion = version;

				Dictionary<System.Windows.Forms.Control, ValidationSettings> validatorControls = validator.ValidationManager.Controls;
				this.Controls.Clear();

				foreach (KeyValuePair<System.Windows.Forms.Control, ValidationSettings> kvp in validatorControls)
				{
					System.Windows.Forms.Control control = kvp.Key;
					ValidationSettings controlData = kvp.Value;

					// Only controls whose settings point to this exact group instance are
					// collected. Controls with null settings are skipped.
					if (controlData != null && controlData.ValidationGroup == this)
						this.controls.Add(control);
				}
			}
		}

		internal void DirtyControlListVersion()
		{
			// Forces a rebuild on next access, unless the validator's version is also 0.
			this.controlsVersion = 0;
		}
		#endregion // Controls

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo object that contains info about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes in sub objects are passed upward as a change to this group's property.
			this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidationGroup, propChange);
		}
		#endregion // OnSubObjectPropChanged

		#region InitParentCollection

		internal void InitParentCollection(ValidationGroupsCollection parentCollection)
		{
			this.parentCollection = parentCollection;
		}
		#endregion // InitParentCollection

		#region OnRemovedFromCollection

		internal void OnRemovedFromCollection()
		{

		}
		#endregion // OnRemovedFromCollection

		#region Validate

		/// <summary>
		/// Performs validation on the controls in the validation group. 
		/// </summary>
		/// <returns>A <see cref="Validation"/> object that is populated with the validation results.</returns>
		public Validation Validate()
		{
			UltraValidator validator = this.UltraValidator;
			// A group that is not in a validator's collection cannot be validated.
			if (validator == null)
				throw new Exception(SR.GetString("ValidatorGroup_Exception_Validate_NoAssociatedUltraValidator"));

			return validator.Validate(this);
		}
		#endregion // Validate

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether any properties are modified from their default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			// Only Enabled decides this. Tag does not count here, although GetObjectData writes
			// Tag.
			return this.ShouldSerializeEnabled();
		}
		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all the object's properties to their default value.
		/// </summary>
		public void Reset()
		{
			this.ResetEnabled();
			// Also drops the cached control list. It is rebuilt from the validator on next access
			// once the version differs.
			if (this.controls != null)
				this.controls.Clear();
		}
		#endregion // Reset

		#region ISerializable Implementation

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only non-default values are written, so a missing "Enabled" entry means the default
			// true.
			if (!string.IsNullOrEmpty(this.Key))
				Utils.SerializeProperty(info, "Key", this.Key);

			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, "Enabled", this.Enabled);

			if (this.ShouldSerializeTag())
				Utils.SerializeProperty(info, "Tag", this.Tag);
		} //GetObjectData

		// deserialization constructor
		protected ValidationGroup(SerializationInfo info, StreamingContext context)
		{
			// Only "Key", "Enabled" and "Tag" entries are read. Entry order does not matter and unknown
			// entries are ignored.
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current; 
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "Tag":
						tagValue = (object)Utils.DeserializeProperty(entry, typeof(object), tagValue);
						break;
				}
			}
		}
		#endregion //ISerializable Implementation
	}
	#endregion // ValidationGroup class
}
