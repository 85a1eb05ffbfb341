/*
 * Checks what happens when the program starts: the model reads every application rights file in
 * the folder named in the registry, plus the rights file, and links users to their groups. Each
 * test writes the registry values first and then builds the model, which reads them. The tests
 * also cover a missing rights file, a damaged rights file and a missing application folder, and
 * check that the main form opens with its panes and lists filled.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UserAdministrator2.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Holds one group, Sales, with the right Orders, and one user, anna, in Sales and in
		/// Harbour. Harbour is nested inside North, so it is North's first child.
		/// </summary>
		const string RightsFile = @"<UserAdministration>
  <Groups><Group Name='Sales'><Right>Orders</Right></Group></Groups>
  <Users><User Name='anna'><Group>Sales</Group><AccessGroup>Harbour</AccessGroup></User></Users>
  <AccessGroups><AccessGroup Name='North'><AccessGroup Name='Harbour' /></AccessGroup></AccessGroups>
</UserAdministration>";

		static string ApplicationFile(string name, string shortName)
		{
			return "<UserAdministratorRights><Application Name='" + name + "' Short='" + shortName + "' Version='1.5'>"
				+ "<Right Id='Orders'><DisplayName><Default>Orders</Default></DisplayName>"
				+ "<Right Id='Orders.Edit'><DisplayName><Default>Edit</Default></DisplayName></Right></Right>"
				+ "</Application></UserAdministratorRights>";
		}

		[Fact]
		public void ModelReadsEveryApplicationFileAndTheRightsFile()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "a.xml"), ApplicationFile("Accounting", "ACC"));
			File.WriteAllText(Path.Combine(folder, "b.xml"), ApplicationFile("Billing", "BIL"));
			File.WriteAllText(Path.Combine(folder, "other.xml"), "<Other />");
			string rightsFile = TestData.TempFile();
			File.WriteAllText(rightsFile, RightsFile);
			Registry.SetValue(UserAdministratorModel.RegistryPath, "ApplicationRights", folder);
			Registry.SetValue(UserAdministratorModel.RegistryPath, "RightsFile", rightsFile);

			UserAdministratorModel model = new UserAdministratorModel();

			// The names are sorted because the order of the files in the folder is not fixed.
			Assert.Equal(new[] { "ACC", "BIL" }, model.Applications.Select(a => a.ShortName).OrderBy(s => s));
			UserAdminApplication application = model.Applications.First(a => a.ShortName == "ACC");
			Assert.Equal(1.5, application.Version);
			Assert.Equal("Orders.Edit", application.FunctionRights[0].FunctionRights[0].Value);
			User anna = model.Data.UserByName("anna");
			// Assert.Same requires the user's group to be the very object held in the data, not an
			// equal copy made from the name.
			Assert.Same(model.Data.FunctionRightGroupByName("Sales"), anna.FunctionGroupMember[0]);
			Assert.Equal(new[] { "Orders" }, anna.RightsList);
			// Harbour is looked up as the first child of the first top-level group, North.
			Assert.Same(model.Data.DataAccessGroups[0].Children[0], anna.DataAccessGroupMember);
			// Reading the files must not mark the data as changed.
			Assert.False(model.Data.Modified);
		}

		[Fact]
		public void MissingRightsFileStartsEmptyAndDamagedFileOrMissingFolderThrows()
		{
			// TempFile only makes up a path and never writes it, so the rights file is missing
			// here.
			UserAdministratorModel model = TestData.NewModel(TestData.TempFile());
			Assert.Empty(model.Data.Users);
			Assert.Empty(model.Data.DataAccessGroups);

			string damaged = TestData.TempFile();
			File.WriteAllText(damaged, "<UserAdministration><Users>");
			Assert.ThrowsAny<System.Xml.XmlException>(() => TestData.NewModel(damaged));

			// The random folder is never created, so the constructor must throw with this exact
			// message.
			Registry.SetValue(UserAdministratorModel.RegistryPath, "ApplicationRights", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
			FileNotFoundException e = Assert.Throws<FileNotFoundException>(() => new UserAdministratorModel());
			Assert.Equal("No administrated applications found!", e.Message);
		}

		[Fact]
		public void MainFormOpensWithTitledPanesAndFilledLists()
		{
			string rightsFile = TestData.TempFile();
			File.WriteAllText(rightsFile, RightsFile);
			UserAdministratorModel model = TestData.NewModel(rightsFile);
			using (UserAdministratorMainForm form = new UserAdministratorMainForm(new UserAdministrator(), model))
			{
				form.Show();
				// FindAll returns controls in the order of the control tree, so the titles are
				// sorted before they are compared.
				Assert.Equal(new[] { "Data access groups", "Function groups", "Users" }, TestData.FindAll<HeaderControl>(form).Select(h => h.Title).OrderBy(t => t));
				object[] items = TestData.FindAll<ListBox>(form).SelectMany(l => l.Items.Cast<object>()).ToArray();
				// The users list and the function groups list hold one item each, so only their
				// names are checked.
				Assert.Equal(new[] { "anna", "Sales" }, items.Cast<IUserAdministratorDataObject>().Select(o => o.Name).OrderBy(n => n));
				TreeView tree = TestData.FindAll<TreeView>(form).Single();
				Assert.Equal("Harbour", tree.Nodes[0].Nodes[0].Text);
				form.Close();
			}
		}
	}
}
