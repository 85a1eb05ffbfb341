/*
 * Undoable command that moves a data access group under a new parent in the model's current data.
 * Execute refuses a move that would put the group inside its own subtree, and Executed then stays
 * false; otherwise the old parent is recorded for Undo.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class ChangeParentCommand : ICommandInterface
	{
		private DataAccessGroup dataAccessGroup;
		private DataAccessGroup newParent;
		private DataAccessGroup oldParent;
		private bool executed;
		private UserAdministratorModel model;
		
		public ChangeParentCommand(UserAdministratorModel model, DataAccessGroup dataAccessGroup, DataAccessGroup newParent)
		{
			this.model = model;
			this.dataAccessGroup = dataAccessGroup;
			this.newParent = newParent;
		}
		
		public UserAdministratorData Data
		{
			get {return model.Data;}
		}
		
		/// <summary>
		/// Depth-first search that returns true when group is parent itself or any descendant of
		/// it. Example: moving A under its grandchild C finds C below A and returns true.
		/// </summary>
		private bool IsInPath(DataAccessGroup parent, DataAccessGroup group)
		{
			if(parent == group)
				return true;
			foreach(DataAccessGroup child in parent.Children)
				if(IsInPath(child, group))
					return true;
			return false;
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			if(IsInPath(dataAccessGroup, newParent))
				return;
			// The old parent must be found before removal, because afterwards the group is no
			// longer in the tree; a null result is treated by RemoveFromParent as a top-level
			// group.
			oldParent = Data.FindParent(dataAccessGroup);
			RemoveFromParent(dataAccessGroup, oldParent);
			AddToParent(dataAccessGroup, newParent);
			executed = true;
		}

		public bool Executed
		{
			get { return executed;}
		}
		
		private void AddToParent(DataAccessGroup dataAccessGroup, DataAccessGroup newParent)
		{
			Data.Add(dataAccessGroup, newParent);
		}
		
		private void RemoveFromParent(DataAccessGroup dataAccessGroup, DataAccessGroup newParent)
		{
			// With a parent, the group is removed from that parent's subtree; with null, it is
			// removed through the data object.
			if (newParent != null) {
				newParent.Remove(dataAccessGroup);
			} else {
				Data.Remove(dataAccessGroup);
			}
		}

		public object UpdateDataObject
		{
			get { return dataAccessGroup; }
		}

		public bool CanUndo
		{
			get { return true; }
		}

		public void Undo()
		{
			RemoveFromParent(dataAccessGroup, newParent);
			AddToParent(dataAccessGroup, oldParent);
		}
		#endregion
		
	}
}
