using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The place-holder shown last in a tools collection while the manager is customized at design time; a
	/// tool dropped on it or made from its context menu is added to that collection. It is never part of the
	/// collection itself and is drawn as a button.
	/// </summary>
	public class NewToolPlaceHolderTool : ButtonTool, IProvideToolCustomizeInfo
	{
		#region Constructor

		internal NewToolPlaceHolderTool( ToolsCollection tools )
			: base( string.Empty )
		{
			this.Initialize( tools );
		}

		#endregion Constructor

		#region VirtualTool

		/// <summary>
		/// The customize information of the place the place-holder stands for: the owner of its tools collection.
		/// </summary>
		internal IProvideToolCustomizeInfo VirtualTool
		{
			get { return this; }
		}

		#endregion VirtualTool

		#region Clone

		/// <summary>
		/// A place-holder belongs to one tools collection; its copy stands for the same one.
		/// </summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			NewToolPlaceHolderTool newTool = new NewToolPlaceHolderTool( this.ParentCollection as ToolsCollection );

			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}

		#endregion Clone
	}
}
