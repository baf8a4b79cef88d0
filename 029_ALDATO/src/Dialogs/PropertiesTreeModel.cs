/*
 * Builds a tree of the editable properties reported by a list of nodes, for display in a
 * TreeViewAdv. The properties are merged, grouped by category and sorted, and become the top level
 * of the tree. GetChildren then lists each category's properties, and the tree asks it again for
 * the sub-properties of each property node. Selecting a single enabled property node runs the
 * close callback; any other single selection is cleared. Text drawing greys out disabled nodes and
 * shows category rows in bold.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO.Design;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace ALDATO.Dialogs
{
	class PropertiesTreeModel : TreeModelBase
	{
		private TreeViewAdv treeViewAdv;
		private Action closeAction;
		/// <summary>
		/// Built once in the constructor and returned, wrapped as PTN_IGrouping nodes, as the root
		/// level by GetChildren.
		/// </summary>
		private IGrouping<string, _SEPD>[] groups;
		/// <summary>
		/// Created from the font of the first category row drawn, then reused for every later
		/// category row.
		/// </summary>
		private Font fntBold;

		public PropertiesTreeModel(List<TreeNodes.TN> tnList, TreeViewAdv treeViewAdv, Action closeAction)
		{
			this.treeViewAdv = treeViewAdv;
			this.closeAction = closeAction;
			treeViewAdv.SelectionChanged += treeViewAdv_SelectionChanged;

			var pi = new List<_SEPD>();
			foreach (var tn in tnList)
			{
				var newpi = new List<_SEPD>();
				tn.GetSerialEditPropertyNames(pi);
				// The EqualityComparer passed to Distinct keeps only one entry for a property that
				// several nodes report.
				pi = pi.Union(newpi).Distinct(new _SEPD.EqualityComparer()).ToList();
			}
			// Only browsable, writable properties are kept; for example, categories "B", "A", "B"
			// give two groups, with "A" first and then "B" holding two properties.
			groups = pi.Where(p => p.IsBrowsable && !p.IsReadOnly)
				.GroupBy(p => p.Category)
				.OrderBy(g => g.Key)
				.ToArray();

			(treeViewAdv.NodeControls[0] as NodeTextBox).DrawText += ntb_DrawText;
		}

		private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
		{
			// An empty selection or a multi-selection is left unchanged.
			if (treeViewAdv.SelectedNodes.Count != 1)
				return;
			if (treeViewAdv.SelectedNode.Tag is PTN_SEPD sepd)
				if (sepd.Enabled)
				{
					closeAction();
					return;
				}
			// Reached for category rows and disabled properties, so these cannot remain selected.
			treeViewAdv.SelectedNode = null;
		}

		private void ntb_DrawText(object sender, DrawEventArgs e)
		{
			if (!(e.Node.Tag is PTN ptn))
				return;
			e.TextColor = ptn.Enabled ? Infragistics.Win.ScenicRibbonColorTable.Colors.MenuItemForeColor : 
				Infragistics.Win.ScenicRibbonColorTable.Colors.MenuItemForeColorDisabled;
			if (ptn is PTN_IGrouping)
			{
				if (fntBold == null)
					fntBold = new Font(e.Font, FontStyle.Bold);
				e.Font = fntBold;
			}
		}

		#region TreeModelBase

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (treePath.LastNode == null)
				return groups.Select(g => new PTN_IGrouping(g));
			else if (treePath.LastNode is PTN_IGrouping)
			{
				var group = treePath.LastNode as PTN_IGrouping;
				var list = new List<PTN_SEPD>();
				// A property with an empty display name is not shown itself; the recursive call on
				// the extended path splices its children in, flattening such levels at any depth.
				foreach (var child in group.Group.Select(p => new PTN_SEPD(p)))
					if (child.Name == "")
						list.AddRange(GetChildren(treePath + child).OfType<PTN_SEPD>());
					else
						list.Add(child);
				return list;
			}
			else if (treePath.LastNode is PTN_SEPD)
			{
				var property = treePath.LastNode as PTN_SEPD;
				var list = new List<PTN_SEPD>();
				foreach (var child in property.Property.Select(p => new PTN_SEPD(p)))
					if (child.Name == "")
						list.AddRange(GetChildren(treePath + child).OfType<PTN_SEPD>());
					else
						list.Add(child);
				return list;
			}
			return null;
		}

		public override bool IsLeaf(TreePath treePath)
		{
			// Every node reports itself as a non-leaf, so the tree calls GetChildren for each one;
			// a property that yields no sub-properties returns an empty list.
			return false;
		}

		internal abstract class PTN
		{
			bool enabled;

			public abstract string Name { get; }

			public bool Enabled
			{
				get { return enabled; }
				set { enabled = value; }
			}
		}
		internal class PTN_IGrouping : PTN
		{
			private IGrouping<string, _SEPD> group;
			internal PTN_IGrouping(IGrouping<string, _SEPD> group)
			{
				this.group = group;
			}
			internal IGrouping<string, _SEPD> Group
			{
				get { return group; }
				set { group = value; }
			}
			public override string Name
			{
				get { return group.Key; }
			}
		}
		internal class PTN_SEPD : PTN
		{
			_SEPD property;

			internal PTN_SEPD(_SEPD property)
			{
				this.property = property;
			}
			internal _SEPD Property
			{
				get { return property; }
				set { property = value; }
			}
			public override string Name
			{
				get { return property.DisplayName; }
			}
		}

		#endregion


		private class TDContext : ITypeDescriptorContext, IServiceProvider
		{
			private object instance;
			private PropertyDescriptor propertyDescriptor;

			public TDContext(object instance, PropertyDescriptor propertyDescriptor)
			{
				this.instance = instance;
				this.propertyDescriptor = propertyDescriptor;
			}

			public IContainer Container => null;

			public object Instance => instance;

			public void OnComponentChanged() { }

			public bool OnComponentChanging() => true;

			public PropertyDescriptor PropertyDescriptor => propertyDescriptor;

			public object GetService(Type serviceType) => null;
		}
	}
}
