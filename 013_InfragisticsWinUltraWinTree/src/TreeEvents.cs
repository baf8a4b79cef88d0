using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Event arguments for events that concern a single node.</summary>
	public class NodeEventArgs : EventArgs
	{
		private UltraTreeNode node;

		/// <summary>Initializes a new instance for the given node.</summary>
		public NodeEventArgs( UltraTreeNode node )
		{
			this.node = node;
		}

		/// <summary>The node the event concerns.</summary>
		public UltraTreeNode TreeNode { get { return this.node; } }
	}

	/// <summary>Event arguments for cancelable events that concern a single node.</summary>
	public class CancelableNodeEventArgs : CancelEventArgs
	{
		private UltraTreeNode node;

		/// <summary>Initializes a new instance for the given node.</summary>
		public CancelableNodeEventArgs( UltraTreeNode node )
		{
			this.node = node;
		}

		/// <summary>The node the event concerns.</summary>
		public UltraTreeNode TreeNode { get { return this.node; } }
	}

	/// <summary>Event arguments for the BeforeCheck event.</summary>
	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		private CheckState newValue;

		/// <summary>Initializes a new instance for the node and the check state it is about to take.</summary>
		public BeforeCheckEventArgs( UltraTreeNode node, CheckState newValue ) : base( node )
		{
			this.newValue = newValue;
		}

		/// <summary>The check state the node is about to take.</summary>
		public CheckState NewValue { get { return this.newValue; } }
	}

	/// <summary>Event arguments for the BeforeSelect event.</summary>
	public class BeforeSelectEventArgs : CancelEventArgs
	{
		private SelectedNodesCollection newSelections;

		/// <summary>Initializes a new instance with the nodes that are about to be selected.</summary>
		public BeforeSelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>The nodes that will be selected.</summary>
		public SelectedNodesCollection NewSelections { get { return this.newSelections; } }
	}

	/// <summary>Event arguments for the AfterSelect event.</summary>
	public class SelectEventArgs : EventArgs
	{
		private SelectedNodesCollection newSelections;

		/// <summary>Initializes a new instance with the nodes now selected.</summary>
		public SelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>The nodes now selected.</summary>
		public SelectedNodesCollection NewSelections { get { return this.newSelections; } }
	}

	/// <summary>Event arguments for the BeforeCopy event.</summary>
	public class BeforeCopyEventArgs : CancelEventArgs
	{
		private SelectedNodesCollection nodes;

		/// <summary>Initializes a new instance with the nodes about to be copied.</summary>
		public BeforeCopyEventArgs( SelectedNodesCollection nodes ) { this.nodes = nodes; }

		/// <summary>The nodes about to be copied.</summary>
		public SelectedNodesCollection Nodes { get { return this.nodes; } }
	}

	/// <summary>Event arguments for the AfterCopy event.</summary>
	public class AfterCopyEventArgs : EventArgs
	{
		private SelectedNodesCollection nodes;

		/// <summary>Initializes a new instance with the nodes copied.</summary>
		public AfterCopyEventArgs( SelectedNodesCollection nodes ) { this.nodes = nodes; }

		/// <summary>The nodes copied.</summary>
		public SelectedNodesCollection Nodes { get { return this.nodes; } }
	}

	/// <summary>Event arguments for the BeforeCut event.</summary>
	public class BeforeCutEventArgs : CancelEventArgs
	{
		private SelectedNodesCollection nodes;

		/// <summary>Initializes a new instance with the nodes about to be cut.</summary>
		public BeforeCutEventArgs( SelectedNodesCollection nodes ) { this.nodes = nodes; }

		/// <summary>The nodes about to be cut.</summary>
		public SelectedNodesCollection Nodes { get { return this.nodes; } }
	}

	/// <summary>Event arguments for the AfterCut event.</summary>
	public class AfterCutEventArgs : EventArgs
	{
		private SelectedNodesCollection nodes;

		/// <summary>Initializes a new instance with the nodes cut.</summary>
		public AfterCutEventArgs( SelectedNodesCollection nodes ) { this.nodes = nodes; }

		/// <summary>The nodes cut.</summary>
		public SelectedNodesCollection Nodes { get { return this.nodes; } }
	}

	/// <summary>Handles the events raised after a node changed (AfterCheck, AfterExpand, AfterCollapse, AfterActivate, AfterLabelEdit).</summary>
	public delegate void AfterNodeChangedEventHandler( object sender, NodeEventArgs e );

	/// <summary>Handles the events raised before a node changes (BeforeExpand, BeforeCollapse, BeforeActivate).</summary>
	public delegate void BeforeNodeChangedEventHandler( object sender, CancelableNodeEventArgs e );

	/// <summary>Handles the BeforeCheck event.</summary>
	public delegate void BeforeCheckEventHandler( object sender, BeforeCheckEventArgs e );

	/// <summary>Handles the BeforeSelect event.</summary>
	public delegate void BeforeNodeSelectEventHandler( object sender, BeforeSelectEventArgs e );

	/// <summary>Handles the AfterSelect event.</summary>
	public delegate void AfterNodeSelectEventHandler( object sender, SelectEventArgs e );

	/// <summary>Handles the BeforeCopy event.</summary>
	public delegate void BeforeCopyEventHandler( object sender, BeforeCopyEventArgs e );

	/// <summary>Handles the AfterCopy event.</summary>
	public delegate void AfterCopyEventHandler( object sender, AfterCopyEventArgs e );

	/// <summary>Handles the BeforeCut event.</summary>
	public delegate void BeforeCutEventHandler( object sender, BeforeCutEventArgs e );

	/// <summary>Handles the AfterCut event.</summary>
	public delegate void AfterCutEventHandler( object sender, AfterCutEventArgs e );
}
