/*
 * Takes a snapshot at construction of which tree nodes are expanded, keyed by the DataAccessGroup
 * in each node's Tag, and ResetOldState applies that snapshot to the current nodes. Nodes are
 * matched by group reference, so the state carries over to rebuilt nodes that reuse the same group
 * objects.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Windows.Forms;
	using System.Collections.Generic;
	
	/// <summary>
	/// Description of ExpandTreeStateVisitor.
	/// </summary>
	class ExpandTreeStateVisitor : TreeVisitor
	{
		Dictionary<DataAccessGroup, bool> expanded;
		TreeView treeView;
		
		public ExpandTreeStateVisitor(TreeView treeView)
		{
			this.treeView = treeView;
			expanded = new Dictionary<DataAccessGroup, bool>();
			Visit(treeView.Nodes, new TreeVisitor.VisitNode(StoreExpanded));
		}
		
		public void ResetOldState()
		{
			Visit(treeView.Nodes, new TreeVisitor.VisitNode(RestoreExpanded));
		}
		
		public void StoreExpanded(TreeNode node)
		{
			DataAccessGroup group = node.Tag as DataAccessGroup;
			if(expanded.ContainsKey(group))
			{
				expanded[group] = node.IsExpanded;
			}
			else
			{
				expanded.Add(group, node.IsExpanded);
			}
		}
		
		public void RestoreExpanded(TreeNode node)
		{
			DataAccessGroup group = (DataAccessGroup)node.Tag;
			// Groups missing from the snapshot, such as newly added ones, end up collapsed.
			if(expanded.ContainsKey(group) && expanded[group])
			{
				node.Expand();
			}
			else
			{
				node.Collapse();
			}
		}
	}
}
