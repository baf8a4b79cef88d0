/*
 * Presents a component map as a tree node whose children are its components, and keeps the tree,
 * the model list and the undo stack in step. The Insert menu is filled by reflection from every
 * non-abstract _Component type in the model's assembly, with Geo items sorted last. InsertItem
 * creates a component and routes it through the indexed AddChild. That method records the undo
 * entry, inserts into ComponentMap.Components and then hands over to the base class; RemoveChild
 * does the same for removal.
 */
namespace ALDATO.TreeNodes.V01_00
{
	using gdml.Nodes;
	using gdml.Nodes.V01_00;
	using global::ALDATO.Design;
	using global::ALDATO.Localization;
	using System;
	using System.Linq;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using BrateTor.SimNCApiBasics;
	using Infragistics.Win.UltraWinToolbars;
    using M = global::ALDATO;
    using L = global::ALDATO.Localization;

    [FixedNodeName(typeof(gdml.Nodes.V01_00.ComponentMap))]
	internal class TN_ComponentMap : TN
	{
		protected TN_ComponentMap(gdml.Nodes.V01_00.ComponentMap gdmlNode, TN parentTreeNode)
			:
			base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V01_00.ComponentMap ComponentMap { get { return GdmlNode as gdml.Nodes.V01_00.ComponentMap; } }


		//*** TN
		public override IList<TN> Children
		{
			get
			{
				// Rebuilt from the model's Components on each read, so the tree matches the list
				// as it stands at the time of the call.
				IList<TN> children = new List<TN>();
				foreach (var child in ComponentMap.Components)
				{
					children.Add(Create(child, this, View));
				}
				return children;
			}
		}
		/// <summary>
		/// Cache for ChildTypes; null until the first read, then shared by all instances.
		/// </summary>
		static List<Type> childTypes = null;
		static ICollection<Type> ChildTypes
		{
			get
			{
				if (childTypes == null)
				{
					childTypes = new List<Type>();
					Type mydesign = typeof(gdml.Nodes.V01_00.ComponentMap);
					foreach (Type type in mydesign.Assembly.GetTypes())
					{
						// Abstract types are skipped because InsertItem must be able to create
						// them with Activator.
						if (type.IsAbstract)
						{
							continue;
						}
						if (typeof(_Component).IsAssignableFrom(type))
						{
							childTypes.Add(type);
						}
					}
				}
				return childTypes;
			}
		}

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			List<ButtonTool> items = new List<ButtonTool>();
			foreach (Type type in ChildTypes)
			{
				items.Add(GetItemForType(type, tbm));
			}

			// sort the items
			items.Sort((a, b) =>
			{
				bool isaGeo = a.Key.EndsWith("Geo");
				bool isbGeo = b.Key.EndsWith("Geo");
				if (isaGeo == isbGeo)
				{
					return string.Compare(a.SharedProps.Caption, b.SharedProps.Caption);
				}
				else if (!isaGeo)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			});

			popInsertItems.Tools.AddToolRange(items.Select(bt => bt.Key).ToArray());
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
			ButtonTool button = Program.GetButton<ButtonTool>(Program.ToolComponentMapKey, tbm);
			int j = contextMenu.Tools.Add(button);
			ToolBase t = contextMenu.Tools[j];
			// The instance carries this node as its tag and is enabled only while MayEdit is true.
			t.InstanceProps.Tag = this;
			t.SharedProps.Enabled = MayEdit;

			ToolBase tbPaste = View.GetTool(Program.ToolGdmlPasteKey);
			button = Program.GetButton<ButtonTool>(Program.ToolGdmlPasteKey, tbm);
			j = contextMenu.Tools.Add(button);
			t = contextMenu.Tools[j];
			// The paste entry reuses the caption of the view's paste tool.
			t.SharedProps.Caption = tbPaste.SharedProps.Caption;
			t.SharedProps.Enabled = MayEdit;
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			asReplacement = false;
			if (typeof(_Component).IsAssignableFrom (type))
			{
				// Any _Component subtype may be inserted any number of times, never as a
				// replacement.
				maxCount = int.MaxValue;
				return true;
			}
			maxCount = 0;
			return false;
		}

		internal override TN InsertItem(Type type)
		{
			if (typeof(_Component).IsAssignableFrom(type))
			{
				// Activator needs a public parameterless constructor; the new component is
				// appended at the end of the list.
				_Component t = System.Activator.CreateInstance(type) as _Component;
				return AddChild(ComponentMap.Components.Count, type, t);
			}
			return null;
		}

		internal override TN AddChild(__Node child)
		{
			return AddChild(ComponentMap.Components.Count, child.GetType(), child);
		}
		internal override TN AddChild(int index, Type type, __Node child)
		{
			// An index of -1 skips the model update and goes straight to the base class.
			if (index != -1)
			{
				if (typeof(_Component).IsAssignableFrom (type))
				{
					// Out-of-range positions become an append: with 3 components, index 10 becomes
					// 3, and the undo entry gets this clamped index.
					index = Math.Min(index, ComponentMap.Components.Count);
					UndoStack.RecordNodeAdded(Owner, index, typeof(_Component), ComponentMap, child);
					ComponentMap.Components.Insert(index, child as _Component);
				}
			}
			return base.AddChild(index, type, child);
		}
		internal override TN RemoveChild(__Node child)
		{
			if (child is _Component)
			{
				// The position is captured before RemoveAt so undo can restore it; an unlisted
				// child leaves the list unchanged but still reaches the base class.
				int index = ComponentMap.Components.IndexOf(child as _Component);
				if (index != -1)
				{
					UndoStack.RecordNodeRemoved(Owner, index, typeof(_Component), ComponentMap, child);
					ComponentMap.Components.RemoveAt(index);
				}
			}
			return base.RemoveChild(child);
		}

		internal override int IndexOf(__Node child)
		{
			int index = 0;
			if (child is _Component)
			{
				int p = ComponentMap.Components.IndexOf(child as _Component);
				// A component not in the list maps to Count, the next append position; other nodes
				// give -1.
				index += p == -1 ? ComponentMap.Components.Count : p;
				return index;
			}
			return -1;
		}
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitComponentMap(this);
		}
	}
}
