namespace ALDATO.Design {
	/// <summary>
	/// Lets a node refuse turning a flag of one of its flags properties on or off.
	/// </summary>
	interface IValidateFlag {
		bool ValidateFlag(bool isChecked, System.ComponentModel.PropertyDescriptor propertyDescriptor, object value);
	}
}
