using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An abstract base class for tools that edit their value as text.
	/// </summary>
	[Serializable]
	public abstract class TextEditorToolBase : EditorToolBase, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="TextEditorToolBase"/> instance.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		protected TextEditorToolBase(string key) : base(key) { }

		/// <summary>
		/// Called when a class derived from this class is constructed by the framework during serialization.
		/// </summary>
		protected TextEditorToolBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion Constructors

		#region ISerializable.GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion ISerializable.GetObjectData
	}
}
