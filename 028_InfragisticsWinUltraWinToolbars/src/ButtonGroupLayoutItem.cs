using System.Collections;

using Infragistics.Win.Layout;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

// Hide RCS1036: Remove unnecessary blank lines
#pragma warning disable RCS1036

namespace Infragistics.Win.UltraWinToolbars
{
	// Represents a group of tools that are both in the same button group. It is a container that holds a 
	// collection of RibbonToolLayoutItem objects
	internal class ButtonGroupLayoutItem : RibbonContainerLayoutItem
	{
		// name of the button group
		private string group;

		// the maximum number of pixels by which to overlap when button only groups wrap around
		internal const int ButtonOnlyOverlap = 1;

		// indicates whether this group has only ButtonTool and/or PopusTool objects
		private bool hasOnlyButtons = true;

		// Initialize a new instance of ButtonGroupLayoutItem. By default it's orientation is horizontal
		private ButtonGroupLayoutItem() : base(Orientation.Horizontal ) 
		{
		}

		// Indicates whether this group has only ButtonTool and/or PopusTool objects
		internal bool HasOnlyButtons 
		{
			get { return hasOnlyButtons; }
		}

		// The name of the button group
        /// <summary>
        /// The name of the button group.
        /// </summary>
		public string ButtonGroup
		{
			get 
			{ 
				return this.group;
			}
		}

		// returns a new or previously cached layout item representing the button group at the start index in the supplied tools
		internal static ButtonGroupLayoutItem CreateButtonGroupLayoutItem( ToolBase[] tools,
		                                                                   int startIndex,
		                                                                   Hashtable oldLayoutItems,
		                                                                   out int endIndex )
		{
			// we know that there is at least one tool in this group otherwise this function would not have been called
			string newGroup = tools[startIndex].InstanceProps.ButtonGroup;

			// A cached item is looked up by the group name. This works because AddLayoutItems
			// stores button groups under their name in the same table that holds tool layouts
			// keyed by tool.
			ButtonGroupLayoutItem buttonGroupLayoutItem = oldLayoutItems != null 
				? oldLayoutItems[ newGroup ] as ButtonGroupLayoutItem
				: null;

			if ( buttonGroupLayoutItem == null )
			{
				buttonGroupLayoutItem = new ButtonGroupLayoutItem();
			}

			// A reused item still holds the children from its last build, so they are cleared and
			// the layout invalidated before the run is added again.
			buttonGroupLayoutItem.Items.Clear();
			buttonGroupLayoutItem.InvalidateLayout( );

			buttonGroupLayoutItem.hasOnlyButtons = true;
			buttonGroupLayoutItem.group = newGroup;
			// If the run reaches the end of the array, endIndex stays tools.Length.
			endIndex = tools.Length;
			for ( int i = startIndex; i < tools.Length; i++ )
			{
				ToolBase tool = tools[ i ];
				// The run ends at the first tool with no instance props or a different group name.
				// endIndex is that index, so the caller can continue from there. Hidden tools of
				// the same group are consumed but not added.
				if ( !tool.HasInstanceProps || tool.InstanceProps.ButtonGroup != newGroup )
				{
					endIndex = i;
					break;
				}
				if ( tool.VisibleResolved )
				{
					if ( !( tool is ButtonTool ) &&
						!( tool is PopupToolBase ) )
					{
						buttonGroupLayoutItem.hasOnlyButtons = false;
					}
					RibbonToolLayoutItem toolLayout = oldLayoutItems != null
						? oldLayoutItems[ tool ] as RibbonToolLayoutItem
						: null;
					if ( toolLayout == null )
					{
						toolLayout = new RibbonToolLayoutItem( tool );
					}
					else
					{
						// A reused tool layout gets its constraint reset so settings from the
						// previous pass do not carry over.
						toolLayout.Constraint.Reset();
					}
				
					buttonGroupLayoutItem.Add( toolLayout );
				}
			}
			if ( buttonGroupLayoutItem.hasOnlyButtons )
			{
				Size tweak = new Size( -ButtonOnlyOverlap, 0 );
				// Every item except the last gets the negative width adjustment. With three
				// buttons, maxIndex is 2, so items 0 and 1 are adjusted by -1 pixel each.
				for ( int i = 0, maxIndex = buttonGroupLayoutItem.Items.Count - 1; i < maxIndex; i++ )
				{
					RibbonToolLayoutItem toolLayout = buttonGroupLayoutItem.Items[i] as RibbonToolLayoutItem;
					if ( toolLayout != null )
					{
						toolLayout.SizeAdjustment = tweak;
					}
				}
			}
			return buttonGroupLayoutItem;
		}

		internal override void AddLayoutItems(Hashtable layoutItems)
		{
			base.AddLayoutItems(layoutItems);
			// Hashtable.Add throws if this group name is already a key in the table.
			layoutItems.Add( this.ButtonGroup, this );
		}

		public override string ToString()
		{
			return "ButtonGroup:" + this.group; 
		}
	}
}
