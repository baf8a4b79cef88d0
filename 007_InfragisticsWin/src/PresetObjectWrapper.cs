using System;
using System.ComponentModel;
using Infragistics.Shared;

#pragma warning disable 0618
namespace Infragistics.Win
{
	/// <summary>
	/// A wrapper class that provides custom property descriptors for ISupportPresets derived
	/// elemenents. This wrapper class should be used for whenever a ISupportPresets derived
	/// object is used as the selected object of a PropertyGrid. It will introduce filtering
	/// and virtual properties in the property grid based on what is the active PresetType.
	/// </summary>
	public class PresetObjectWrapper : CustomTypeDescriptorAdapter
	{
		/// <summary>
		/// Constructor for a new PresetObjectWrapper object.
		/// </summary>
		/// <param name="objectToWrap">The PresetObject we wish to wrap.</param>
		/// <param name="includeLookProperties">Indicates if the look properties should be shown.</param>
		/// <param name="includeBehaviorProperties">Indicates if the behavior properties should be shown.</param>
		/// <param name="includeOtherProperties">Indicates if the other properties should be shown.</param>
		public PresetObjectWrapper(ISupportPresets objectToWrap,
								   bool includeLookProperties,
							 	   bool includeBehaviorProperties,
								   bool includeOtherProperties)
			: base(objectToWrap)
		{

			this.objectToWrap = objectToWrap;

			this.includeBehaviorProperties = includeBehaviorProperties;
			this.includeLookProperties = includeLookProperties;
			this.includeOtherProperties = includeOtherProperties;

			// Refreshes the TypeDescriptor cache for the wrapped object so its property
			// descriptors are re-read for this wrapper's filtering.
			TypeDescriptor.Refresh(this.objectToWrap);

		}

		/// <summary>
		/// Returns the underlying object.
		/// </summary>
		public object UnderlyingObject
		{
			get { return this.objectToWrap; }
		}

		/// <summary>
		/// Helper method to check if a value, exists in a list.
		/// </summary>
		/// <param name="value">The value we are looking for.</param>
		/// <param name="list">The list of values to check from.</param>
		/// <returns>True if value is within the list. False otherwise.</returns>
		private static bool IsInList(string value, string[] list)
		{
			// A null or empty list never matches. Names are compared exactly, so case matters.
			if (list == null || list.Length == 0)
				return false;

			foreach (string s in list)
			{
				if (value == s)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a string representation of this instance of PresetObjectWrapper.
		/// </summary>
		/// <returns>Returns a string representation of the underlying object or String.Empty.</returns>
		public override string ToString()
		{
			if (this.objectToWrap != null)
				return this.objectToWrap.ToString();
			else
				return string.Empty;
		}

		/// <summary>
		/// Returns true to Ignore Properties not included in the current list.
		/// </summary>
		/// <param name="propertyDescriptor">The propertyDescriptor representing property of the underlying object being wrapped.</param>
		/// <param name="attributes">An array of attributes available for the underlying property.</param>
		/// <returns>Returns true to Ignore Properties not included in the current list.</returns>
		protected override bool ShouldIncludeProperty(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
		{
			// Both lists are fetched again on every property check. The cast assumes the wrapped
			// object is an ISupportPresets, which the constructor's parameter type ensures.
			string[] appearanceProperties = ((ISupportPresets)this.objectToWrap).GetPresetProperties(PresetType.Appearance);
			string[] behaviorProperties = ((ISupportPresets)this.objectToWrap).GetPresetProperties(PresetType.Behavior);

			bool isAppearanceProperty = PresetObjectWrapper.IsInList(propertyDescriptor.Name, appearanceProperties);
			bool isBehaviorProperty = PresetObjectWrapper.IsInList(propertyDescriptor.Name, behaviorProperties);

			// A property found in both lists is shown if either its look flag or its behavior flag
			// is set. "Other" covers only properties found in neither list. For example, with look
			// on, behavior off and other off: an appearance-only property is shown, a
			// behavior-only one is hidden, one in both lists is shown, and one in neither list is
			// hidden.
			bool returnValue = ((this.includeBehaviorProperties && isBehaviorProperty) ||
								(this.includeLookProperties && isAppearanceProperty) ||
								((!isBehaviorProperty && !isAppearanceProperty) && this.includeOtherProperties)) ? true : false;

			return returnValue;
		}

		/// <summary>
		/// Returns the new wrapped value of the underlying properties.
		/// </summary>
		/// <param name="value">The value to be wrapped.</param>
		/// <returns>The wrapped value.</returns>
		protected override object WrapPropertyValue(object value)
		{
			// Nested preset objects are wrapped with the same three flags, so the filtering
			// applies at every level of the property grid.
			if (value is ISupportPresets)
				return new PresetObjectWrapper((ISupportPresets)value,
											   this.includeLookProperties,
											   this.includeBehaviorProperties,
											   this.includeOtherProperties);
			else
				return value;
		}

		private object objectToWrap;
		/// <summary>
		/// These defaults are always overwritten by the constructor.
		/// </summary>
		private bool includeLookProperties = true;
		private bool includeBehaviorProperties = true;
		private bool includeOtherProperties = true;
	}
}
