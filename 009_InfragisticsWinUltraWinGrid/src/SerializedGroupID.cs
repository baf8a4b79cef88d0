using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	#region SerializedGroupID Class

	/// <summary>
	/// Identifies a group in a saved layout, by key and by its index in the band's groups, so a
	/// loaded item can find its group again. The key wins when it is not empty.
	/// </summary>
	[ EditorBrowsable (EditorBrowsableState.Never) ]
	[System.Serializable]
	public class SerializedGroupID : System.Runtime.Serialization.ISerializable
	{
		#region Private Members

		private int							relativeIndex;
		private string						key;

		#endregion Private Members

		#region Constructor

		internal SerializedGroupID( int relativeIndex, string key )
		{
			this.relativeIndex = relativeIndex;
			this.key = key;
		}

		#endregion Constructor

		#region Properties

		internal int RelativeIndex
		{
			get
			{
				return this.relativeIndex;
			}
		}

		internal string Key
		{
			get
			{
				return this.key;
			}
		}

		#endregion Properties

		#region ISerializable Members

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.key);
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RelativeIndex", this.relativeIndex);
		}

		/// <summary>
		/// Reads the entries by name; absent ones keep their defaults.
		/// </summary>
		protected SerializedGroupID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();

			while ( e.MoveNext() )
			{
				switch (e.Name)
				{
				case "Key":
					this.key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(string), this.key);
					break;

				case "RelativeIndex":
					this.relativeIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(int), this.relativeIndex);
					break;
				}
			}
		}

		#endregion ISerializable Members
	}

	#endregion SerializedGroupID Class
}
