// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// the small types a TreeViewAdv hands to its callers (columns, drop position, hit test,
// drawing context, mouse event data and the enums its properties take).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public enum TreeSelectionMode
	{
		Single,
		Multi,
		/// <summary>Several rows, all children of one parent.</summary>
		MultiSameParent
	}

	[Flags]
	public enum GridLineStyle
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		HorizontalAndVertical = 3
	}

	public enum NodePosition
	{
		Inside,
		Before,
		After
	}

	/// <summary>Where a dragged item would land: on, before or after <see cref="Node"/>.</summary>
	public struct DropPosition
	{
		public TreeNodeAdv Node { get; internal set; }
		public NodePosition Position { get; internal set; }
	}

	/// <summary>The row and node control found at a point of the tree.</summary>
	public struct NodeControlInfo
	{
		public TreeNodeAdv Node { get; internal set; }
		public NodeControl Control { get; internal set; }
	}

	/// <summary>What a node control needs to draw itself in one row.</summary>
	public class DrawContext
	{
		public Graphics Graphics { get; internal set; }
		public Rectangle Bounds { get; internal set; }
		public Font Font { get; internal set; }
		public bool IsSelected { get; internal set; }
	}

	/// <summary>A tag that colours the background of its node controls itself.</summary>
	public interface IProvideBackgroundColor
	{
		/// <returns>The background colour, or null for the tree's own.</returns>
		Color? ProvideBackgroundColor(TreeNodeAdv node, NodeControl nc, DrawContext context);
	}

	public class TreeNodeAdvMouseEventArgs : MouseEventArgs
	{
		public TreeNodeAdvMouseEventArgs(MouseEventArgs e, TreeNodeAdv node, NodeControl control)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			Node = node;
			Control = control;
		}

		public TreeNodeAdv Node { get; private set; }

		/// <summary>The node control under the mouse, or null.</summary>
		public NodeControl Control { get; private set; }

		/// <summary>Set by a handler that has done the whole job, so the tree does nothing more.</summary>
		public bool Handled { get; set; }
	}

	/// <summary>A column of a TreeViewAdv whose UseColumns is set.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class TreeColumn : Component
	{
		private int width = 50;
		private string header = "";

		internal TreeViewAdv Owner { get; set; }

		[Localizable(true)]
		public string Header
		{
			get { return header; }
			set { header = value ?? ""; Owner?.OnLayoutChanged(); }
		}

		[Localizable(true), DefaultValue(50)]
		public int Width
		{
			get { return width; }
			set { width = Math.Max(0, value); Owner?.OnLayoutChanged(); }
		}

		/// <summary>The arrow drawn in the header; the model does the sorting.</summary>
		public SortOrder SortOrder { get; set; }
	}
}
