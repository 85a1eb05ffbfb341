/*
 * Undoable command that inserts a data access group under a given parent in the shared
 * UserAdministratorData, and takes it out again on undo. Executed and CanUndo are fixed at true,
 * and UpdateDataObject hands back the new group.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class AddDataAccessGroupCommand : ICommandInterface
	{
		private UserAdministratorData data;
		private DataAccessGroup newDataAccessGroup;
		private DataAccessGroup parent;
		
		public AddDataAccessGroupCommand(UserAdministratorData data, DataAccessGroup newDataAccessGroup, DataAccessGroup parent)
		{
			this.data = data;
			this.newDataAccessGroup = newDataAccessGroup;
			this.parent = parent;
		}
		
		public UserAdministratorData Data
		{
			get { return data; }
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			data.Add(newDataAccessGroup, parent);
		}

		public bool Executed
		{
			get { return true; }
		}

		public object UpdateDataObject
		{
			get { return newDataAccessGroup; }
		}

		public bool CanUndo
		{
			get { return true; }
		}

		public void Undo()
		{
			// Undo removes the group by reference and does not use the parent passed to the
			// constructor.
			data.Remove(newDataAccessGroup);
		}

		#endregion
	}
}
