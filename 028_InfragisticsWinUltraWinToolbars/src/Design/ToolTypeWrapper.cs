using System;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// An entry of the tool type filter of the existing tools dialog; a null type stands for all types.
	/// </summary>
	internal class ToolTypeWrapper
	{
		private string text;
		private Type toolType;

		internal ToolTypeWrapper(string text, Type toolType)
		{
			this.text = text;
			this.toolType = toolType;
		}

		internal Type ToolType
		{
			get { return this.toolType; }
		}

		public override string ToString()
		{
			return this.text;
		}
	}
}
