using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Identifies a tool type: one instance per type, so tools can be compared and sorted by type, and saved by type name.
	/// </summary>
	internal sealed class ToolTypeID
	{
		#region Member Variables

		private static readonly Dictionary<Type, ToolTypeID> ids = new Dictionary<Type, ToolTypeID>();

		private Type toolType;
		private int index;

		#endregion Member Variables

		#region Constructor

		private ToolTypeID(Type toolType, int index)
		{
			this.toolType = toolType;
			this.index = index;
		}

		#endregion Constructor

		#region Properties

		// The order in which the type was first seen; tools with one key sort by it.
		internal int Index
		{
			get { return this.index; }
		}

		internal Type ToolType
		{
			get { return this.toolType; }
		}

		#endregion Properties

		#region Methods

		// The one id of the type.
		internal static ToolTypeID GetToolTypeIDFromType(Type toolType)
		{
			if (toolType == null)
				return null;

			lock (ids)
			{
				ToolTypeID id;
				if (!ids.TryGetValue(toolType, out id))
				{
					id = new ToolTypeID(toolType, ids.Count);
					ids.Add(toolType, id);
				}

				return id;
			}
		}

		// The id of the type named as ToString writes it; null when no loaded assembly has the type.
		internal static ToolTypeID GetToolTypeIDFromString(string typeName)
		{
			if (typeName == null || typeName.Length == 0)
				return null;

			Type type = typeof(ToolBase).Assembly.GetType(typeName, false);

			if (type == null)
			{
				foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					type = assembly.GetType(typeName, false);
					if (type != null)
						break;
				}
			}

			return GetToolTypeIDFromType(type);
		}

		// The full name of the type, as a layout saves it.
		public override string ToString()
		{
			return this.toolType.FullName;
		}

		#endregion Methods
	}
}
