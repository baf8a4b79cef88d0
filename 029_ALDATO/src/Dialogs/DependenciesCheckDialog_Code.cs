/*
 * Shows a set of named flags as a checkbox tree and exposes them as a string-to-bool dictionary.
 * The items dictionary holds the values, and each key also has a tree node with that key; Add,
 * Remove, Clear and the indexer setter change both. Reads, counts and enumeration use items alone.
 * When the user checks or unchecks a node, tree_AfterCheck writes the new state back into items,
 * so the dictionary reflects the user's choices once the dialog closes.
 */
namespace ALDATO.Dialogs
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinTree;

	public partial class DependenciesCheckDialog : Form, IDictionary<string, bool>
	{
		String basePath;
		Dictionary<String, bool> items = new Dictionary<String, bool>();

		public DependenciesCheckDialog()
		{
			this.InitializeComponent();
		}

		public String BasePath
		{
			get { return basePath; }
			set { basePath = value; }
		}

		#region IDictionary<string,bool> Members

		public void Add(string key, bool value)
		{
			// Adding to items first means a duplicate key throws before any node is created, so
			// the tree and the dictionary stay matched.
			this.items.Add(key, value);
			UltraTreeNode node = this.tree.Nodes.Add(key);
			node.Text = key;
			node.CheckedState = value ? CheckState.Checked : CheckState.Unchecked;
		}

		public bool ContainsKey(string key)
		{
			return this.items.ContainsKey(key);
		}

		public ICollection<string> Keys
		{
			get { return this.items.Keys; }
		}

		public bool Remove(string key)
		{
			if (this.items.Remove(key))
			{
				UltraTreeNode node = this.tree.Nodes[key];
				this.tree.Nodes.Remove(node);
				return true;
			}
			return false;
		}

		public bool TryGetValue(string key, out bool value)
		{
			return this.items.TryGetValue(key, out value);
		}

		ICollection<bool> IDictionary<string, bool>.Values
		{
			get { return this.items.Values; }
		}

		public bool this[string key]
		{
			get
			{
				return this.items[key];
			}
			set
			{
				UltraTreeNode node = null;
				// Node keys are compared ignoring case; if nothing matches, a new node is added,
				// so setting an unknown key inserts it into both the tree and items.
				foreach (UltraTreeNode n in this.tree.Nodes)
				{
					if (n.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase))
					{
						node = n;
						break;
					}
				}
				if (node == null)
				{
					node = this.tree.Nodes.Add(key);
				}
				node.CheckedState = value ? CheckState.Checked : CheckState.Unchecked;
				this.items[key] = value;
			}
		}

		#endregion

		#region ICollection<KeyValuePair<string,bool>> Members

		void ICollection<KeyValuePair<string, bool>>.Add(KeyValuePair<string, bool> item)
		{
			this.Add(item.Key, item.Value);
		}

		public void Clear()
		{
			this.items.Clear();
			this.tree.Nodes.Clear();
		}

		bool ICollection<KeyValuePair<string, bool>>.Contains(KeyValuePair<string, bool> item)
		{
			return ((ICollection<KeyValuePair<string, bool>>)this.items).Contains(item);
		}

		void ICollection<KeyValuePair<string, bool>>.CopyTo(KeyValuePair<string, bool>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<string, bool>>)this.items).CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		bool ICollection<KeyValuePair<string, bool>>.Remove(KeyValuePair<string, bool> item)
		{
			// A pair is removed only if both key and value match: removing ("x", true) leaves a
			// stored ("x", false) in place and returns false.
			return ((ICollection<KeyValuePair<string, bool>>)this.items).Contains(item) && this.Remove(item.Key);
		}

		#endregion

		#region IEnumerable<KeyValuePair<string,bool>> Members

		public IEnumerator<KeyValuePair<string, bool>> GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		#endregion

		private void tree_AfterCheck(object sender, NodeEventArgs e)
		{
			// Only a fully Checked node stores true; any other check state stores false.
			this.items[e.TreeNode.Key] = e.TreeNode.CheckedState == CheckState.Checked;
		}
	}
}
