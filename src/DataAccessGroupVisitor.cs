/*
 * Walks a forest of data access groups depth-first and calls VisitedFunction for each group before
 * its children. The constructor hooks the protected virtual Visit into the delegate, so subclasses
 * override it, and further handlers can be added to the delegate.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.ObjectModel;
	
	/// <summary>
	/// Description of DataAccessGroupVisitor
	/// </summary>
	internal class DataAccessGroupVisitor
	{
		public VisitorFunction VisitedFunction;
		public DataAccessGroupVisitor()
		{
			VisitedFunction += new VisitorFunction(Visit);
		}
		
		public void Visit(ReadOnlyCollection<DataAccessGroup> dataAccessGroups)
		{
			foreach(DataAccessGroup dataAccessGroup in dataAccessGroups)
			{
				VisitedFunction(dataAccessGroup);
				Visit(dataAccessGroup.Children);
			}
		}
		
		public delegate void VisitorFunction(DataAccessGroup dataAccessGroup);
		protected virtual void Visit(DataAccessGroup dataAccessGroup){}
	}
}
