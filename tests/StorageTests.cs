/*
 * Checks how the data is saved and read back. DataLoader writes the objects to a file, and reading
 * it back must give the same fields, links and nesting. RestoreDataCommand replaces the model's
 * data and can be undone, but a damaged file leaves the data as it was. Running a command marks
 * the data as changed, and Store writes it to the rights file and clears that mark.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace UserAdministrator2.Tests
{
	public class StorageTests
	{
		[Fact]
		public void StoreFileThenLoadFileGivesTheDataBack()
		{
			UserAdministratorModel model = TestData.NewModel();
			FunctionRightGroup sales = new FunctionRightGroup("Sales");
			sales.Info = "Sales staff";
			sales.AddRight("Orders");
			sales.AddRight("Reports");
			// A right that was added and then removed must not come back after the reload.
			sales.RemoveRight("Reports");
			model.Data.Add(sales);
			DataAccessGroup north = new DataAccessGroup("North");
			DataAccessGroup harbour = new DataAccessGroup("Harbour");
			// A null parent makes North a top-level group, and Harbour then goes under it.
			model.Data.Add(north, null);
			model.Data.Add(harbour, north);
			User anna = new User("anna");
			anna.Info = "Accounts";
			anna.Password = "secret";
			anna.AddFunctionGroup(sales);
			anna.DataAccessGroupMember = harbour;
			model.Data.Add(anna);
			// bob has no password and no access group, which tests the defaults after loading: an
			// empty password and null.
			model.Data.Add(new User("bob"));
			string file = TestData.TempFile();

			new DataLoader(model).StoreFile(model.Data, file);
			UserAdministratorData loaded = new DataLoader(model).LoadFile(file);

			FunctionRightGroup loadedSales = loaded.FunctionRightGroupByName("Sales");
			Assert.Equal("Sales staff", loadedSales.Info);
			Assert.Equal(new[] { "Orders" }, loadedSales.Rights);
			Assert.Equal("Harbour", loaded.DataAccessGroups.Single().Children.Single().Name);
			User loadedAnna = loaded.UserByName("anna");
			Assert.Equal("Accounts", loadedAnna.Info);
			Assert.Equal("secret", loadedAnna.Password);
			// The loaded user must point to the loaded group, not to the one from before saving.
			Assert.Equal(new[] { loadedSales }, loadedAnna.FunctionGroupMember);
			Assert.Same(loaded.DataAccessGroups[0].Children[0], loadedAnna.DataAccessGroupMember);
			Assert.Equal("", loaded.UserByName("bob").Password);
			Assert.Null(loaded.UserByName("bob").DataAccessGroupMember);
		}

		[Fact]
		public void RestoreReplacesTheDataAndADamagedFileLeavesItAsItWas()
		{
			UserAdministratorModel model = TestData.NewModel();
			UserAdministratorData backup = new UserAdministratorData();
			backup.Add(new User("anna"));
			string file = TestData.TempFile();
			new DataLoader(model).StoreFile(backup, file);
			UserAdministratorData current = model.Data;
			current.Add(new User("bob"));

			// Restore puts a new data object in place, and Undo must bring back the same instance
			// as before.
			model.ExecuteCommand(new RestoreDataCommand(model, file));
			Assert.Equal(new[] { "anna" }, model.Data.Users.Select(u => u.Name));
			model.Undo();
			Assert.Same(current, model.Data);

			string damaged = TestData.TempFile();
			File.WriteAllText(damaged, "<UserAdministration><Users>");
			// The failed restore must keep the current object and its user bob.
			Assert.ThrowsAny<Exception>(() => model.ExecuteCommand(new RestoreDataCommand(model, damaged)));
			Assert.Same(current, model.Data);
			Assert.Equal(new[] { "bob" }, model.Data.Users.Select(u => u.Name));
		}

		[Fact]
		public void CommandsMarkTheDataModifiedAndAStoreResetsIt()
		{
			string rightsFile = TestData.TempFile();
			UserAdministratorModel model = TestData.NewModel(rightsFile);
			Assert.False(model.Data.Modified);
			model.ExecuteCommand(new AddUserCommand(model.Data, model.CreateNewUser()));
			Assert.True(model.Data.Modified);
			model.Store();
			Assert.False(model.Data.Modified);
			// A new model built on the same rights file sees the stored user, so Store wrote the
			// file.
			Assert.Equal("New user", TestData.NewModel(rightsFile).Data.Users.Single().Name);
		}
	}
}
