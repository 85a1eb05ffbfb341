/*
 * Undoable command that sets a user's password and keeps the password read at Execute so Undo can
 * restore it. Executed becomes true once Execute has run, and the user is the UpdateDataObject.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	internal class UpdatePasswordCommand : ICommandInterface
	{
		User user;
		string newPassword;
		string oldPassword;
		bool executed;
		
		public UpdatePasswordCommand(User user, string password)
		{
			this.user = user;
			newPassword = password;
		}
		
		#region CommandInterface Members

		public void Execute()
		{
			oldPassword = user.Password;
			user.Password = newPassword;
			executed = true;
		}

		public bool Executed
		{
			get { return executed; }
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
			user.Password = oldPassword;
		}

		#endregion
		
	}
}
