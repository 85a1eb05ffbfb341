/*
 * Runs each kind of edit command through UserAdministratorModel.ExecuteCommand and checks both its
 * effect and what Undo restores, most recent command first. The helpers add users and data access
 * groups through commands, so each such add is its own undo step, whereas model.Data.Add bypasses
 * the undo history. Some tests store and reload data with DataLoader to check what a file keeps.
 * Two tests drive views to show that changes reach them through the model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UserAdministrator2.Tests
{
	public class CommandTests
	{
		static User AddUser(UserAdministratorModel model, string name)
		{
			User user = new User(name);
			model.ExecuteCommand(new AddUserCommand(model.Data, user));
			return user;
		}

		static DataAccessGroup AddDataAccessGroup(UserAdministratorModel model, string name, DataAccessGroup parent)
		{
			DataAccessGroup group = new DataAccessGroup(name);
			model.ExecuteCommand(new AddDataAccessGroupCommand(model.Data, group, parent));
			return group;
		}

		/// <summary>
		/// Collects the objects for one DeleteCommand, which may mix users, function groups and
		/// data access groups.
		/// </summary>
		static List<IUserAdministratorDataObject> Objects(params IUserAdministratorDataObject[] objects)
		{
			return new List<IUserAdministratorDataObject>(objects);
		}

		[Fact]
		public void AddTakesTheFirstFreeName()
		{
			UserAdministratorModel model = TestData.NewModel();
			// Three adds give "New user", "New user (2)" and "New user (3)". Deleting the middle
			// one frees "(2)", which the next CreateNewUser takes instead of "(4)".
			for (int i = 0; i < 3; i++)
			{
				model.ExecuteCommand(new AddUserCommand(model.Data, model.CreateNewUser()));
			}
			Assert.Equal(new[] { "New user", "New user (2)", "New user (3)" }, model.Data.Users.Select(u => u.Name));
			model.ExecuteCommand(new DeleteCommand(model.Data, Objects(model.Data.UserByName("New user (2)"))));
			Assert.Equal("New user (2)", model.CreateNewUser().Name);

			model.ExecuteCommand(new AddFunctionRightGroupCommand(model.Data, model.CreateNewFunctionRightGroup()));
			Assert.Equal("New function group (2)", model.CreateNewFunctionRightGroup().Name);

			// CreateDataAccessGroup is not told the parent, and with only top present the child
			// still gets "(2)".
			DataAccessGroup top = model.CreateDataAccessGroup();
			model.ExecuteCommand(new AddDataAccessGroupCommand(model.Data, top, null));
			DataAccessGroup child = model.CreateDataAccessGroup();
			model.ExecuteCommand(new AddDataAccessGroupCommand(model.Data, child, top));
			Assert.Equal("New data access group (2)", child.Name);
			Assert.Equal(new[] { top }, model.Data.DataAccessGroups);
			Assert.Equal(new[] { child }, top.Children);
			// Undo takes back only the last command, the child's add, so top stays.
			model.Undo();
			Assert.Empty(top.Children);
		}

		[Fact]
		public void RenameIsUndone()
		{
			UserAdministratorModel model = TestData.NewModel();
			User user = AddUser(model, "New user");
			User updated = null;
			// Captures the user named by the model's update event, to check that a rename raises
			// it.
			model.UsersUpdated += u => updated = u;
			model.ExecuteCommand(new NameChangeCommand(user, "anna"));
			Assert.Same(user, updated);
			Assert.Same(user, model.Data.UserByName("anna"));
			model.Undo();
			Assert.Equal("New user", user.Name);
		}

		[Fact]
		public void DataAccessGroupViewRenamesThroughTheModel()
		{
			UserAdministratorModel model = TestData.NewModel();
			DataAccessGroup group = new DataAccessGroup("North");
			model.Data.Add(group, null);
			// The view only stores the controller, so null is enough here. The group went in
			// through Data.Add, so the rename below is the only undo step.
			DataAccessGroupView view = new DataAccessGroupView(null, model);
			view.SetDataAccessGroup(group);
			TextBox name = TestData.FindAll<TextBox>(view).Single();
			Assert.Equal("North", name.Text);

			// NameEntered is private and is reached by name; with the text unchanged it issues no
			// command.
			TestData.Call(view, "NameEntered");
			Assert.False(model.Data.Modified);

			name.Text = "South";
			TestData.Call(view, "NameEntered");
			Assert.Equal("South", group.Name);
			// Undo reverts the rename, and the view's update handler reloads the box, which is how
			// "North" reappears without any call on the view.
			model.Undo();
			Assert.Equal("North", name.Text);
		}

		[Fact]
		public void PasswordIsStoredLoadedBackAndUndone()
		{
			UserAdministratorModel model = TestData.NewModel();
			User user = AddUser(model, "anna");
			// Two password commands are recorded, so undo steps back to "old" and then to the new
			// user's null password.
			model.ExecuteCommand(new UpdatePasswordCommand(user, "old"));
			model.ExecuteCommand(new UpdatePasswordCommand(user, "Gr\u00f6\u00dfe1"));
			string file = TestData.TempFile();
			new DataLoader(model).StoreFile(model.Data, file);
			// The superseded password must not appear as text in the stored file. The current one,
			// which has non-ASCII letters, must load back unchanged.
			Assert.DoesNotContain("old", System.IO.File.ReadAllText(file));
			Assert.Equal("Gr\u00f6\u00dfe1", new DataLoader(model).LoadFile(file).UserByName("anna").Password);
			model.Undo();
			Assert.Equal("old", user.Password);
			model.Undo();
			Assert.Null(user.Password);
		}

		[Fact]
		public void UserFunctionGroupsAreAddedOnceRemovedAndUndone()
		{
			UserAdministratorModel model = TestData.NewModel();
			User user = AddUser(model, "anna");
			FunctionRightGroup sales = new FunctionRightGroup("Sales");
			sales.AddRight("Orders");
			sales.AddRight("Reports");
			FunctionRightGroup audit = new FunctionRightGroup("Audit");
			audit.AddRight("Reports");
			model.ExecuteCommand(new AddUserFunctionGroupCommand(model.Data, user, sales));
			// Adding a group the user already has is refused, and Executed stays false.
			AddUserFunctionGroupCommand again = new AddUserFunctionGroupCommand(model.Data, user, sales);
			model.ExecuteCommand(again);
			Assert.False(again.Executed);
			model.ExecuteCommand(new AddUserFunctionGroupCommand(model.Data, user, audit));
			// Orders and Reports from Sales, plus Reports from Audit, give two distinct rights;
			// OrderBy makes the check independent of list order.
			Assert.Equal(new[] { "Orders", "Reports" }, user.RightsList.OrderBy(r => r));

			model.ExecuteCommand(new RemoveFunctionRightGroupCommand(model, user, sales));
			Assert.Equal(new[] { audit }, user.FunctionGroupMember);
			// The first undo restores Sales and the second undoes the Audit add, leaving only
			// Sales. This also shows the refused duplicate took no undo step.
			model.Undo();
			model.Undo();
			Assert.Equal(new[] { sales }, user.FunctionGroupMember);
		}

		[Fact]
		public void DataAccessGroupAndAdministratorAreSetAndUndone()
		{
			UserAdministratorModel model = TestData.NewModel();
			DataAccessGroup north = AddDataAccessGroup(model, "North", null);
			DataAccessGroup south = AddDataAccessGroup(model, "South", null);
			User user = AddUser(model, "anna");
			model.ExecuteCommand(new SetDataAccessGroupCommand(model, user, north, user));
			model.ExecuteCommand(new SetDataAccessGroupCommand(model, user, south, user));
			Assert.Same(south, user.DataAccessGroupMember);
			// Each undo restores the previous membership, first North and then none, and the user
			// stays in Users throughout.
			model.Undo();
			Assert.Same(north, user.DataAccessGroupMember);
			model.Undo();
			Assert.Null(user.DataAccessGroupMember);
			Assert.Equal(new[] { user }, model.Data.Users);

			// Joining DataAccessGroup.AdministratorGroup makes IsAdministrator true, and the
			// store-and-load round trip keeps that membership under the group name "RootDAG".
			model.ExecuteCommand(new SetDataAccessGroupCommand(model, user, DataAccessGroup.AdministratorGroup, user));
			Assert.True(user.IsAdministrator);
			string file = TestData.TempFile();
			new DataLoader(model).StoreFile(model.Data, file);
			User loaded = new DataLoader(model).LoadFile(file).UserByName("anna");
			Assert.True(loaded.IsAdministrator);
			Assert.Equal("RootDAG", loaded.DataAccessGroupMember.Name);
			loaded.IsAdministrator = false;
			Assert.False(loaded.IsAdministrator);
		}

		[Fact]
		public void RightChangeCoversDescendantsAndItsUndoReachesTheRightsView()
		{
			UserAdministratorModel model = TestData.NewModel();
			FunctionRightGroup group = new FunctionRightGroup("Sales");
			group.AddRight("Customers.Edit");
			model.ExecuteCommand(new AddFunctionRightGroupCommand(model.Data, group));
			Form form = new Form();
			FunctionRightsView view = new FunctionRightsView(null, model);
			form.Controls.Add(view);
			view.SetFunctionRightGroup(group);
			// The asserts read this top node's first child against the "Customers.Edit" right.
			TreeNode customers = TestData.FindAll<TreeView>(view).Single().Nodes[0];

			// As the view builds it for a click on "Customers": the right and its descendants.
			ChangeFunctionRightCommand command = new ChangeFunctionRightCommand(group, false);
			foreach (string right in new[] { "Customers", "Customers.Edit", "Customers.Delete" })
			{
				command.SaveRight(right);
			}
			// Removing all three saved rights empties the group, which held only "Customers.Edit".
			model.ExecuteCommand(command);
			Assert.Empty(group.Rights);
			Assert.False(customers.Nodes[0].Checked);

			// Undo re-adds only the right the group held before, not every saved right. So the
			// child is checked again while "Customers" stays unchecked, and the view learns of the
			// undo through the model.
			model.Undo();
			Assert.Equal(new[] { "Customers.Edit" }, group.Rights);
			Assert.True(customers.Nodes[0].Checked);
			Assert.False(customers.Checked);
			form.Dispose();
		}

		[Fact]
		public void MoveRefusesTheGroupsOwnSubtreeAndIsUndone()
		{
			UserAdministratorModel model = TestData.NewModel();
			DataAccessGroup north = AddDataAccessGroup(model, "North", null);
			DataAccessGroup harbour = AddDataAccessGroup(model, "Harbour", north);
			DataAccessGroup south = AddDataAccessGroup(model, "South", null);

			model.ExecuteCommand(new ChangeParentCommand(model, harbour, south));
			Assert.Equal(new[] { harbour }, south.Children);
			Assert.Empty(north.Children);
			model.Undo();
			Assert.Equal(new[] { harbour }, north.Children);
			Assert.Empty(south.Children);

			// Moving a top-level group under another removes it from the top level, and undo puts
			// South back after North.
			model.ExecuteCommand(new ChangeParentCommand(model, south, north));
			Assert.Equal(new[] { north }, model.Data.DataAccessGroups);
			model.Undo();
			Assert.Equal(new[] { harbour }, north.Children);
			Assert.Equal(new[] { north, south }, model.Data.DataAccessGroups);

			// Harbour is North's own child, so this move is refused: Executed stays false and
			// nothing changes.
			ChangeParentCommand intoOwnSubtree = new ChangeParentCommand(model, north, harbour);
			model.ExecuteCommand(intoOwnSubtree);
			Assert.False(intoOwnSubtree.Executed);
			Assert.Equal(new[] { north, south }, model.Data.DataAccessGroups);
			Assert.Empty(harbour.Children);
		}

		[Fact]
		public void DeleteIsUndoneWhereEachWas()
		{
			UserAdministratorModel model = TestData.NewModel();
			User user = AddUser(model, "anna");
			FunctionRightGroup group = new FunctionRightGroup("Sales");
			model.ExecuteCommand(new AddFunctionRightGroupCommand(model.Data, group));
			DataAccessGroup north = AddDataAccessGroup(model, "North", null);
			DataAccessGroup harbour = AddDataAccessGroup(model, "Harbour", north);
			DataAccessGroup south = AddDataAccessGroup(model, "South", null);
			DataAccessGroup quay = AddDataAccessGroup(model, "Quay", south);

			// One DeleteCommand may take objects of different kinds, and one undo restores them
			// all.
			model.ExecuteCommand(new DeleteCommand(model.Data, Objects(user, group)));
			Assert.Empty(model.Data.Users);
			Assert.Empty(model.Data.FunctionRightGroups);
			// Harbour and Quay have different parents, and undo puts each back under its own
			// parent without changing the top-level order.
			model.ExecuteCommand(new DeleteCommand(model.Data, Objects(harbour, quay)));
			Assert.Empty(north.Children);
			Assert.Empty(south.Children);

			model.Undo();
			Assert.Equal(new[] { harbour }, north.Children);
			Assert.Equal(new[] { quay }, south.Children);
			Assert.Equal(new[] { north, south }, model.Data.DataAccessGroups);
			model.Undo();
			Assert.Equal(new[] { user }, model.Data.Users);
			Assert.Equal(new[] { group }, model.Data.FunctionRightGroups);
		}
	}
}
