/*
 * Depth-first, pre-order walk over WinForms tree nodes that calls a delegate for each node before
 * its children. The one-argument Visit uses the VisitorFunction field, which must be set first;
 * the two-argument Visit takes the delegate directly.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Windows.Forms;
	
	internal class TreeVisitor
	{
		public VisitNode VisitorFunction;
		
		public TreeVisitor()
		{
		}

		public void Visit(TreeNodeCollection nodes)
		{
			foreach(TreeNode visitNode in nodes)
			{
				VisitorFunction(visitNode);
				Visit(visitNode.Nodes);
			}
		}
		
		public void Visit(TreeNodeCollection nodes, VisitNode nodeFunction)
		{
			foreach(TreeNode visitNode in nodes)
			{
				nodeFunction(visitNode);
				Visit(visitNode.Nodes, nodeFunction);
			}
		}
		
		public delegate void VisitNode(TreeNode node);
	}
}
