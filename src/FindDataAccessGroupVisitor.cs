/*
 * Tree visitor that scans nodes for one whose Tag is the given group by reference and exposes it
 * as GroupNode. GroupNode stays null until Visit finds a match, and the last match wins.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Windows.Forms;
	
	/// <summary>
	/// Description of FindDataAccessGroupVisitor.
	/// </summary>
	internal class FindDataAccessGroupVisitor : TreeVisitor
	{
		DataAccessGroup group;
		TreeNode groupTreeNode;
		
		public FindDataAccessGroupVisitor(DataAccessGroup group)
		{
			this.group = group;
			this.groupTreeNode = null;
			VisitorFunction += new TreeVisitor.VisitNode(SelectFunction);
		}
		
		public TreeNode GroupNode {get {return groupTreeNode;}}
		
		void SelectFunction(TreeNode node)
		{
			if(node.Tag == group)
			{
				groupTreeNode = node;
			}
		}
		
	}
}
