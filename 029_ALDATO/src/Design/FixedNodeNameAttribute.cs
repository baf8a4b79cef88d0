namespace ALDATO.Design {
	/// <summary>
	/// Gives a node class a fixed name: the friendly name of the gdml node type it wraps.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	class FixedNodeNameAttribute : System.Attribute {
		private System.Type nodeType;

		public FixedNodeNameAttribute(System.Type nodeType) {
			this.nodeType = nodeType;
		}

		public string NodeName {
			get { return gdml.Nodes.__Node.GetFriendlyNodeName(this.nodeType); }
		}
	}
}
