using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The key tip of the dropdown segment of a segmented popup tool. The tool's own key tip acts
	/// like a button; this one, with the tool's <see cref="PopupToolBase.KeyTipForSegmentedButton"/>,
	/// drops the tool down and leads to the key tips of its popup.
	/// </summary>
	internal class SegmentedButtonKeyTipProvider : IKeyTipProvider
	{
		private PopupToolBase tool;

		internal SegmentedButtonKeyTipProvider( PopupToolBase tool )
		{
			this.tool = tool;
		}

		internal PopupToolBase Tool
		{
			get { return this.tool; }
		}

		#region IKeyTipProvider Members

		bool IKeyTipProvider.Activate()
		{
			if ( !this.tool.VisibleResolved || !this.tool.EnabledResolved )
				return false;

			return this.tool.DropDownOnKeyTipActivation( this.tool.ToolBeingDisplayed );
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get
			{
				Point location;
				ContentAlignment alignment;
				this.tool.GetKeyTipForSegmentedButtonLocationInfo( out location, out alignment );
				return alignment;
			}
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get { return null; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return ( (IKeyTipProvider)this.tool ).DeactivateParentContainersOnActivate; }
		}

		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			SegmentedButtonKeyTipProvider other = provider as SegmentedButtonKeyTipProvider;

			return null != other && ( other == this || ( (IKeyTipProvider)this.tool ).Equals( other.tool ) );
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			// The popup of the tool holds the key tips shown once the segment has dropped it down.
			return this.tool;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return ( (IKeyTipProvider)this.tool ).IsEnabled; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get { return ( (IKeyTipProvider)this.tool ).IsVisible; }
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.tool.KeyTipForSegmentedButton; }
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				Point location;
				ContentAlignment alignment;
				this.tool.GetKeyTipForSegmentedButtonLocationInfo( out location, out alignment );
				return location;
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return '\0'; }
		}

		Control IKeyTipProvider.OwningControl
		{
			get { return ( (IKeyTipProvider)this.tool ).OwningControl; }
		}

		#endregion IKeyTipProvider Members
	}
}
