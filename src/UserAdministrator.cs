/*
 * Entry point and controller of a Windows Forms tool. It builds one shared model, shows the main
 * form, and opens the settings, data access group and function group dialogs for the forms that
 * call back into it. Edits made through the dialogs go through model.ExecuteCommand. When the main
 * form closes, pending changes are offered for storage, and cancelling that prompt reopens a fresh
 * main form over the same model.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using UserAdministrator2;
using DataAccess;
using FunctionAccess;

namespace UserAdministrator2
{
    class UserAdministrator
    {
        private UserAdministratorModel model;
        private UserAdministratorMainForm mainForm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Any exception thrown while building the controller or running the forms ends the
            // program after showing only its message.
            try
            {
                UserAdministrator program = new UserAdministrator();
                program.Run();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK);
            }
        }

        public UserAdministrator()
        {
            model = new UserAdministratorModel();
        }

        public void Run()
        {    
            // Each pass creates a new main form because a closed form cannot be run again. The
            // loop repeats only when CanExit returns false.
            do
            {
                mainForm = new UserAdministratorMainForm(this, model);

                Application.Run(mainForm);
            } while (!CanExit());
        }

        /// <summary>
        /// Returns true straight away when nothing is modified. Otherwise Yes stores the data
        /// through a DataLoader and then exits, No exits without storing, and Cancel returns false
        /// so Run shows the main form again.
        /// </summary>
        private bool CanExit()
        {
            if (model.Data.Modified)
            {
                DialogResult result = MessageBox.Show(model.TextManager.GetString("PromptStoreModifiedData"),
                            model.TextManager.GetString("StoreTitle"),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        new DataLoader(model).Store(model.Data);
                        break;
                    case DialogResult.Cancel:
                       return false;
                }
            }
            return true;
        }
        
        public void ShowSettings()
        {
            SettingsForm settingsForm = new SettingsForm(this, model);
            settingsForm.ShowDialog();
        }

        public void SelectDataAccessGroup(User user)
        {
            Debug.Assert(user != null);
            DataAccessGroupSelectionForm dataAccessGroupDialog = new DataAccessGroupSelectionForm(model.Data.DataAccessGroups, 
                model.TextManager);
            // Preselects the user's current group so that the dialog opens on the existing
            // assignment.
            dataAccessGroupDialog.SelectedDataAccessGroup = user.DataAccessGroupMember;
            DialogResult result = dataAccessGroupDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                DataAccessGroup selectedDataAccessGroup = dataAccessGroupDialog.SelectedDataAccessGroup;
                // The user is passed both as the target and as the last argument, and the change
                // is applied through the model's command mechanism rather than by setting the
                // group directly.
                SetDataAccessGroupCommand setDataAccessGroupCommand = new SetDataAccessGroupCommand(
                               model, user, selectedDataAccessGroup, user);
                model.ExecuteCommand(setDataAccessGroupCommand);
            }
        }
        
        public string Version
        {
            // A fixed string, independent of the version field of any UserAdminApplication.
            get { return "2.0"; }
        }

        internal void AddFunctionRightGroup(User user)
        {
            {
                FunctionGroupSelectionForm functionGroupSelectionForm = new FunctionGroupSelectionForm(model.Data.FunctionRightGroups, model.TextManager);
                DialogResult result = functionGroupSelectionForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Only the first entry of the dialog's selected groups is added, even if
                    // several are selected.
                    model.ExecuteCommand(new AddUserFunctionGroupCommand(model.Data, user, functionGroupSelectionForm.Groups[0]));
                }
            }
        }
    }
}
