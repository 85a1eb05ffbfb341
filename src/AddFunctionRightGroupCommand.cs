/*
 * Undoable command that adds a function right group to the shared data on Execute and removes that
 * same instance on Undo. It reports itself as always executed and undoable, and exposes the group
 * as UpdateDataObject.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class AddFunctionRightGroupCommand : ICommandInterface
	{
		private UserAdministratorData data;
		private FunctionRightGroup group;
		
		public AddFunctionRightGroupCommand(UserAdministratorData data, FunctionRightGroup group)
		{
			this.data = data;
			this.group = group;
		}

		public void Execute()
		{
			data.Add(group);
		}

		public bool Executed
		{
			get { return true; }
		}

		public object UpdateDataObject
		{
			get { return group; }
		}

		public bool CanUndo
		{
			get { return true; }
		}

		public void Undo()
		{
			data.Remove(group);
		}
		
	}
}
