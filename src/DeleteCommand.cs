/*
 * Undoable command that deletes a mixed list of users, function right groups and data access
 * groups from the shared data. Each object is dispatched by its runtime type; for an access group,
 * the parent is recorded before removal so Undo can reinsert the group in the same place.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.Generic;
	
	/// <summary>
	/// Description of DeleteCommand.
	/// </summary>
	internal class DeleteCommand : ICommandInterface
	{
		UserAdministratorData data;
		Dictionary<DataAccessGroup, DataAccessGroup> oldParents = new Dictionary<DataAccessGroup, DataAccessGroup>();
		List<IUserAdministratorDataObject> deleteObjects;
		
		public DeleteCommand(UserAdministratorData data, List<IUserAdministratorDataObject> objects)
		{
			this.data = data;
			deleteObjects = objects;
		}

		UserAdministratorData Data
		{
			get{ return data; }
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			foreach(object o in deleteObjects)
			{
				if (o is User)
				{
					Data.Remove(o as User);
				}
				if (o is FunctionRightGroup)
				{
					Data.Remove(o as FunctionRightGroup);
				}
				if (o is DataAccessGroup)
				{
					// Indexer assignment is used rather than Add, so a group listed twice does not
					// throw here.
					oldParents[o as DataAccessGroup] = Data.FindParent(o as DataAccessGroup);
					Data.Remove(o as DataAccessGroup);
				}
			}
		}

		public bool Executed
		{
			get { return true; }
		}

		public object UpdateDataObject
		{
			get { return deleteObjects[0]; }
		}

		public bool CanUndo
		{
			// An empty list cannot be undone.
			get { return deleteObjects.Count > 0; }
		}

		public void Undo()
		{
			foreach(object o in deleteObjects)
			{
				if (o is User)
				{
					Data.Add(o as User);
				}
				if (o is FunctionRightGroup)
				{
					Data.Add(o as FunctionRightGroup);
				}
				if (o is DataAccessGroup)
				{
					Data.Add(o as DataAccessGroup, oldParents[o as DataAccessGroup]);
				}
			}
		}

		#endregion
	}
}
