using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Infragistics.Shared;

#pragma warning disable 0618
namespace Infragistics.Win
{
	/// <summary>
	/// Abstract Base class for a UITypeEditor.
	/// </summary>
	public abstract class PropertyNameUITypeEditor : UITypeEditorListBase
	{
		/// <summary>
		/// Returns an object, methods/properties of which contain 
		/// attributes that are used to discover available properties.
		/// </summary>
		/// <param name="context">Context of the call. Typically instance of the class over properties of which the designer goes through to discover available properties.</param>
		/// <returns>An object to search for properties.</returns>
		public abstract object GetObject(object context);

		/// <summary>
		/// Returns strings representing available properties to select from.
		/// </summary>
		/// <param name="context">The context to use when discover properties.</param>
		/// <param name="provider">The service provider.</param>
		/// <param name="value">The value to return as a default selected value.</param>
		/// <param name="currentEntry">The current entry in the list.</param>
		/// <returns>Returns an array of strings.</returns>
		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			List<string> commonProperties = new List<string>();

			List<object> objects = new List<object>();

			// When several objects are selected in the grid, context.Instance is an array. Every
			// selected object is included so that only shared properties are offered.
			if (context.Instance is Array)
			{
				foreach (object instance in (Array)context.Instance)
				{
					objects.Add(instance);
				}
			}
			else
			{
				objects.Add(context.Instance);
			}

			// GetObject is applied to each instance in order, and the count is preserved. Index 0
			// becomes the seed for the common list.
			List<object> workingObjects = this.GetObjectsFromInstances(objects);

			commonProperties = PropertyNameUITypeEditor.GetCommonPropertyList(workingObjects);

			// The current value is preselected only if its string form is one of the listed names.
			// Otherwise currentEntry is left unchanged.
			if (value != null && commonProperties.Contains(value.ToString()))
				currentEntry = value;

			return commonProperties.ToArray();
		}

		/// <summary>
		/// Implementation of the ValidateEditItem from UITypeEditorListBase. 
		/// Just returns the selected entry.
		/// </summary>
		/// <param name="context">The context to use when discover properties.</param>
		/// <param name="provider">The service provider.</param>
		/// <param name="value">The value to return as a default selected value.</param>
		/// <param name="selectedEntry">The current entry in the list.</param>
		/// <returns>Returns an object which in this case is the currently selected item.</returns>
		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
		{
			// No validation is done; the chosen name is returned as it is.
			return selectedEntry;
		}

		/// <summary>
		/// For each property passed in, gets the Object from the Property.
		/// This method is used for getting the properties of the UltraGridRow from 
		/// the selected collection of UltraGridRow or UltraGridColumns.
		/// </summary>
		/// <param name="instanceList">List of Ultra ISupportBindLookup derived items.</param>
		/// <returns>An array of UltraGridRow objects.</returns>
		private List<object> GetObjectsFromInstances(List<object> instanceList)
		{
			List<object> list = new List<object>(instanceList.Count);

			foreach (object instance in instanceList)
			{
				list.Add(this.GetObject(instance));
			}

			return list;
		}

		/// <summary>
		/// Returns a list of string properties that are valid for all the specified
		/// object instances.
		/// </summary>
		/// <param name="objectsList">The list of instances for which the valid properties need to get retrieved.</param>
		/// <returns>Returns a list of valid properties that are valid for all the objects.</returns>
		protected static List<string> GetCommonPropertyList(List<object> objectsList)
		{
			List<string> validPropertyList = new List<string>();

			// An empty input gives an empty list.
			if (objectsList.Count == 0)
				return validPropertyList;

			object firstObject = objectsList[0];

			PropertyDescriptorCollection propertiesOfFirstObject = TypeDescriptor.GetProperties(firstObject);

			// first go through the first ultragridrow and get all the properties which are bindable
			// if the bindable property defined in the attribute is true
			foreach (PropertyDescriptor descriptor in propertiesOfFirstObject)
			{
				// Only properties marked Bindable(true) are listed. A property without the
				// attribute is excluded.
				BindableAttribute anAttribute = descriptor.Attributes[typeof(BindableAttribute)] as BindableAttribute;
				if (anAttribute != null && anAttribute.Bindable)
				{
					validPropertyList.Add(descriptor.Name);
				}
			}

			// now with the first collection of properties in the property list
			// check with all other instances, if the particular property exists,
			// and if it is bindable. This property list should be taken out of the
			// equation if the property was not present in any one of the instances.
			// Similarly eliminate the property if it is not bindable.
			// This way, we should have our own list of properties that are common.
			for (int i = 1; i < objectsList.Count; i++)
			{
				object currentInstance = objectsList[i];

				// Null instances are skipped and do not narrow the list.
				if (currentInstance != null)
				{
					propertiesOfFirstObject = TypeDescriptor.GetProperties(currentInstance);

					// The loop runs backwards so that RemoveAt does not shift entries that have
					// not been visited yet.
					for (int j = validPropertyList.Count - 1; j >= 0; j--)
					{
						string currentProperty = validPropertyList[j];

						// Names are matched ignoring case, but the list keeps the first object's
						// spelling.
						PropertyDescriptor matchingDescriptor = propertiesOfFirstObject.Find(currentProperty, true);

						if (matchingDescriptor == null)
						{
							validPropertyList.RemoveAt(j);
							continue;
						}

						BindableAttribute anAttribute = matchingDescriptor.Attributes[typeof(BindableAttribute)] as BindableAttribute;

						if (anAttribute == null || !anAttribute.Bindable)
						{
							validPropertyList.RemoveAt(j);
							continue;
						}
					}
				}
			}

			// return the valid list
			validPropertyList.Sort();

			// The list was sorted with the default string comparer before this return, so its
			// order does not follow declaration order.
			return validPropertyList;
		}
	}
}
