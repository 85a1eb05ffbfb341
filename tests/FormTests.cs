using System;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using FunctionAccess;
using Microsoft.Win32;
using Xunit;

namespace UserAdministrator2.Tests
{
	public class FormTests
	{
		[Fact]
		public void SettingsChangeTheLanguageAndKeepIt()
		{
			UserAdministratorModel model = TestData.NewModel();
			int changes = 0;
			model.TextManager.CultureChanged += () => changes++;
			FunctionRight customers = model.Applications[0].FunctionRights[0];
			Assert.Equal("Customers", customers.DisplayName);

			SettingsForm settings = new SettingsForm(null, model);
			ComboBox languages = TestData.FindAll<ComboBox>(settings).Single();
			Assert.Equal("en", languages.SelectedItem);
			languages.SelectedItem = "de";
			TestData.Call(settings, "okButton_Click", null, EventArgs.Empty);
			Assert.Equal(1, changes);
			Assert.Equal("Kunden", customers.DisplayName);
			Assert.Equal("de", new TextManager().CurrentCulture);

			model.TextManager.ChangeCulture("OperatingSystem");
			Assert.Equal("", Registry.GetValue(UserAdministratorModel.RegistryPathUser, "Language", null));
		}

		[Fact]
		public void SelectionDialogsHandOnTheSelection()
		{
			UserAdministratorModel model = TestData.NewModel();
			DataAccessGroup north = new DataAccessGroup("North");
			DataAccessGroup harbour = new DataAccessGroup("Harbour");
			model.Data.Add(north, null);
			model.Data.Add(harbour, north);
			DataAccessGroupSelectionForm dataAccessDialog = new DataAccessGroupSelectionForm(model.Data.DataAccessGroups, model.TextManager);
			Assert.Null(dataAccessDialog.SelectedDataAccessGroup);
			dataAccessDialog.SelectedDataAccessGroup = harbour;
			Assert.Same(harbour, TestData.FindAll<TreeView>(dataAccessDialog).Single().SelectedNode.Tag);
			Assert.Equal(DialogResult.OK, ShowAndAccept(dataAccessDialog));
			Assert.Same(harbour, dataAccessDialog.SelectedDataAccessGroup);

			FunctionRightGroup sales = new FunctionRightGroup("Sales");
			model.Data.Add(sales);
			model.Data.Add(new FunctionRightGroup("Audit"));
			FunctionGroupSelectionForm functionDialog = new FunctionGroupSelectionForm(model.Data.FunctionRightGroups, model.TextManager);
			ListBox groups = TestData.FindAll<ListBox>(functionDialog).Single();
			Button ok = TestData.FindAll<Button>(functionDialog).First(b => b.Text == "OK");
			Assert.Equal(new[] { "Audit", "Sales" }, groups.Items.Cast<FunctionRightGroup>().Select(g => g.Name));
			Assert.False(ok.Enabled);
			groups.SelectedItem = sales;
			Assert.True(ok.Enabled);
			Assert.Equal(DialogResult.OK, ShowAndAccept(functionDialog));
			Assert.Same(sales, functionDialog.Groups[0]);
		}

		static DialogResult ShowAndAccept(Form dialog)
		{
			dialog.Shown += delegate { dialog.DialogResult = DialogResult.OK; };
			return dialog.ShowDialog();
		}

		[Fact]
		public void UserViewRefreshAndUnchangedPasswordLeaveTheDataUnmodified()
		{
			UserAdministratorModel model = TestData.NewModel();
			User administrator = new User("admin");
			administrator.Password = "secret";
			administrator.DataAccessGroupMember = DataAccessGroup.AdministratorGroup;
			model.Data.Add(administrator);
			UserView view = new UserView(null, model);

			view.SetUser(administrator);
			TestData.Call(view, "UpdatePassword");
			Assert.False(model.Data.Modified);
			Assert.False(model.CanUndo);

			TextBox password = TestData.FindAll<TextBox>(view).Single(t => t.PasswordChar == '*');
			password.Text = "changed";
			TestData.Call(view, "UpdatePassword");
			Assert.Equal("changed", administrator.Password);
			Assert.True(model.Data.Modified);
		}
	}
}
