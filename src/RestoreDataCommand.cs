/*
 * Replaces the model's data with the contents of a given file and restores the previous data
 * object on Undo. The old data is saved only after the load succeeds, so a failed load leaves
 * Executed false and the model unchanged.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class RestoreDataCommand : ICommandInterface
	{
		UserAdministratorData oldData;
		private UserAdministratorModel model;
		string dataFileName;
		
		public RestoreDataCommand(UserAdministratorModel model, string filename)
		{
			this.model = model;
			dataFileName = filename;
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			UserAdministratorData oldCurrentData = model.Data;
			model.Data = new DataLoader(model).LoadFile(dataFileName);
			oldData = oldCurrentData;
		}

		public bool Executed
		{
			get { return oldData != null; }
		}

		public object UpdateDataObject
		{
			get { return null; }
		}

		public bool CanUndo
		{
			get { return true;}
		}

		public void Undo()
		{
			model.Data = oldData;
		}

		#endregion
	}
}
