/*
 * Command that sets a chosen set of rights in one function right group to a single new state.
 * Callers must register each right with SaveRight before Execute, because only registered rights
 * are changed and later restored.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.Generic;
	
	internal class ChangeFunctionRightCommand : ICommandInterface
	{
		private FunctionRightGroup rightGroup;
		private bool newState;
		private Dictionary<string, bool> previousState = new Dictionary<string, bool>();

		public ChangeFunctionRightCommand(FunctionRightGroup rightGroup, bool newState)
		{
			this.rightGroup = rightGroup;
			this.newState = newState;
		}
		
		public void SaveRight(string right)
		{
			// Records the current state for undo; Dictionary.Add throws if the same right is saved
			// twice.
			previousState.Add(right, rightGroup.HasRight(right));
		}
		
		public void Execute()
		{
			foreach(KeyValuePair<string, bool> pair in previousState)
			{
				rightGroup.SetRight(pair.Key, newState);
			}
		}

		public bool Executed
		{
			get { return true; }
		}

		public object UpdateDataObject
		{
			get { return null; }
		}

		public bool CanUndo
		{
			get { return true; }
		}

		public void Undo()
		{
			foreach (KeyValuePair<string, bool> pair in previousState)
			{
				rightGroup.SetRight(pair.Key, pair.Value);
			}
		}
		
	}
}
