/*
 * Undoable command that takes a user out of a function right group and puts the user back into it
 * on Undo. It reports itself as executed and undoable, and exposes the user as UpdateDataObject.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class RemoveFunctionRightGroupCommand : ICommandInterface
	{
		private UserAdministratorModel model;
		private User user;
		private FunctionRightGroup group;
		
		public RemoveFunctionRightGroupCommand(UserAdministratorModel model, User user, FunctionRightGroup group)
		{
			this.model = model;
			this.user = user;
			this.group = group;
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			user.RemoveFunctionGroup(group);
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
			user.AddFunctionGroup(group);
		}

		#endregion
	}
}
