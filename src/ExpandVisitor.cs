/*
 * Tree visitor that expands every node whose Tag is the given group by reference; it runs when
 * Visit is called with the nodes.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Windows.Forms;
	
	class ExpandVisitor : TreeVisitor
	{
		DataAccessGroup group;
		
		public ExpandVisitor(DataAccessGroup group)
		{
			this.group = group;
			VisitorFunction += new VisitNode(ExpandNode);
		}
		
		private void ExpandNode(TreeNode node)
		{
			if(node.Tag == group)
			{
				node.Expand();
			}
		}
	}
}
