namespace ALDATO.Design {
	/// <summary>
	/// Marks a property that the properties panel shows expanded.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Property)]
	class ExpandedPropertyAttribute : System.Attribute {
	}
}
