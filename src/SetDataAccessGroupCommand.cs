/*
 * Undoable command that assigns a user to a data access group and saves the previous membership at
 * Execute so Undo can put it back. UpdateDataObject returns the object passed in as selected, not
 * the user.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class SetDataAccessGroupCommand : ICommandInterface
	{
		private UserAdministratorModel model;
		private User user;
		private DataAccessGroup dataAccessGroup;
		private DataAccessGroup oldDataAccessGroup;
		private bool executed;
		private IUserAdministratorDataObject selectedDataObject;
		
		public SetDataAccessGroupCommand(UserAdministratorModel model, User user, DataAccessGroup dataAccessGroup, IUserAdministratorDataObject selectedDataObject)
		{
			this.model = model;
			this.user =user;
			this.dataAccessGroup = dataAccessGroup;
			this.selectedDataObject = selectedDataObject;
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			// The old group is read at Execute rather than at construction, so it reflects changes
			// made by any commands run in between.
			oldDataAccessGroup = user.DataAccessGroupMember;
			user.DataAccessGroupMember = dataAccessGroup;
			executed = true;
		}

		public bool Executed
		{
			get { return executed; }
		}

		public object UpdateDataObject
		{
			get { return selectedDataObject; }
		}

		public bool CanUndo
		{
			get { return true; }
		}

		public void Undo()
		{
			user.DataAccessGroupMember = oldDataAccessGroup;
		}

		#endregion
	}
}
