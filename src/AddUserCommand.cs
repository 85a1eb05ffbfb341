/*
 * Undoable command that adds a user to the shared data and removes that same user on Undo.
 * Executed and CanUndo are constant true, and UpdateDataObject yields the user.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.Generic;
	
	internal class AddUserCommand : ICommandInterface
	{
		private UserAdministratorData data;
		private User user;

		public AddUserCommand(UserAdministratorData data, User user)
		{
			this.data = data;
			this.user = user;
		}
		
		public void Execute()
		{
			data.Add(user);
		}

		public bool Executed
		{
			get { return true; }
		}

		public object UpdateDataObject
		{
			get { return user; }
		}

		public bool CanUndo
		{
			get { return true; }
		}

		public void Undo()
		{
			data.Remove(user);
		}
	}
}
