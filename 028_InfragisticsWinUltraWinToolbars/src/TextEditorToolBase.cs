using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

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

		#region Base Overrides

		// A text editor keeps its horizontal layout on a vertical toolbar, where it shows as a button.
		protected override bool CanEditorDisplayVertical
		{
			get { return false; }
		}

		protected override int MinimumEditorExtent
		{
			get { return 30; }
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.Text; }
		}

		// Editing text has no default action.
		protected override string DefaultAction
		{
			get { return null; }
		}

		#endregion Base Overrides

		#region ISerializable.GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion ISerializable.GetObjectData
	}
}
