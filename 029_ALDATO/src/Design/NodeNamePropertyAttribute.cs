/*
 * Class-level attribute that only stores a property name as a string and exposes it read-only.
 */
namespace ALDATO.Design {
	[System.AttributeUsage(System.AttributeTargets.Class)]
	class NodeNamePropertyAttribute : System.Attribute {
		private string propertyName;

		public NodeNamePropertyAttribute(string propertyName) {
			this.propertyName = propertyName;
		}

		public string PropertyName {
			get { return this.propertyName; }
		}
	}
}
