/*
 * Undoable command that makes a user a member of a function right group, acting on the User object
 * directly rather than on the stored data.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System;
	
	internal class AddUserFunctionGroupCommand : ICommandInterface
	{
		private UserAdministratorData data;
		private User user;
		private FunctionRightGroup group;
		
		public AddUserFunctionGroupCommand(UserAdministratorData data, User user, FunctionRightGroup group)
		{
			this.data = data;
			this.user = user;
			this.group = group;
		}
		
		private UserAdministratorData Data
		{
			get {return data;}
		}

		public void Execute()
		{
			// If the user is already a member, the group field is cleared. Executed then reports
			// false and Undo does nothing, so the existing membership stays in place.
			if (user.FunctionGroupMember.Contains(group))
			{
				group = null;
				return;
			}
			user.AddFunctionGroup(group);
		}

		public bool Executed
		{
			get { return group != null; }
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
			if (group != null)
			{
				user.RemoveFunctionGroup(group);
			}
		}
		
	}
}
