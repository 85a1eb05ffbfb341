/*
 * Exercises the dialogs, views and main form directly, invoking their private event handlers by
 * name through TestData.Call instead of simulating clicks. Modal dialogs run through
 * ShowAndAccept, which closes them with OK as soon as they appear. The language test reads the
 * stored setting back from the registry, and the context-menu test moves the real mouse pointer,
 * so both act on the machine that runs them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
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
			// A function right's DisplayName follows the current language: "Customers" in English
			// and "Kunden" after switching to German.
			FunctionRight customers = model.Applications[0].FunctionRights[0];
			Assert.Equal("Customers", customers.DisplayName);

			SettingsForm settings = new SettingsForm(null, model);
			ComboBox languages = TestData.FindAll<ComboBox>(settings).Single();
			// The test model starts in English, so "en" is preselected.
			Assert.Equal("en", languages.SelectedItem);
			languages.SelectedItem = "de";
			TestData.Call(settings, "okButton_Click", null, EventArgs.Empty);
			Assert.Equal(1, changes);
			Assert.Equal("Kunden", customers.DisplayName);
			// A fresh TextManager reads "de", which shows the choice was stored and not only
			// applied.
			Assert.Equal("de", new TextManager().CurrentCulture);

			model.TextManager.ChangeCulture("OperatingSystem");
			// Choosing the operating system's language stores an empty Language value.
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
			// The selection is null before any pick. Setting a nested group still selects its
			// node.
			Assert.Null(dataAccessDialog.SelectedDataAccessGroup);
			dataAccessDialog.SelectedDataAccessGroup = harbour;
			Assert.Same(harbour, TestData.FindAll<TreeView>(dataAccessDialog).Single().SelectedNode.Tag);
			Assert.Equal(DialogResult.OK, ShowAndAccept(dataAccessDialog));
			// The pick can still be read after the dialog has closed.
			Assert.Same(harbour, dataAccessDialog.SelectedDataAccessGroup);

			FunctionRightGroup sales = new FunctionRightGroup("Sales");
			model.Data.Add(sales);
			model.Data.Add(new FunctionRightGroup("Audit"));
			FunctionGroupSelectionForm functionDialog = new FunctionGroupSelectionForm(model.Data.FunctionRightGroups, model.TextManager);
			ListBox groups = TestData.FindAll<ListBox>(functionDialog).Single();
			// The button is found by its text, so this depends on the English OK label.
			Button ok = TestData.FindAll<Button>(functionDialog).First(b => b.Text == "OK");
			// The groups were added as Sales then Audit and are listed sorted by name.
			Assert.Equal(new[] { "Audit", "Sales" }, groups.Items.Cast<FunctionRightGroup>().Select(g => g.Name));
			Assert.False(ok.Enabled);
			groups.SelectedItem = sales;
			Assert.True(ok.Enabled);
			Assert.Equal(DialogResult.OK, ShowAndAccept(functionDialog));
			Assert.Same(sales, functionDialog.Groups[0]);
		}

		static DialogResult ShowAndAccept(Form dialog)
		{
			// Setting DialogResult on a shown modal form closes it, so ShowDialog returns OK
			// without any input.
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

			// Neither a new user outside the data nor the administrator with an unchanged password
			// modifies the data or leaves anything to undo.
			view.SetUser(new User("New user"));
			TestData.Call(view, "UpdatePassword");
			Assert.False(model.Data.Modified);
			view.SetUser(administrator);
			TestData.Call(view, "UpdatePassword");
			Assert.False(model.Data.Modified);
			Assert.False(model.CanUndo);

			// The password box is the one text box masked with '*'.
			TextBox password = TestData.FindAll<TextBox>(view).Single(t => t.PasswordChar == '*');
			password.Text = "changed";
			TestData.Call(view, "UpdatePassword");
			Assert.Equal("changed", administrator.Password);
			Assert.True(model.Data.Modified);
		}

		[Fact]
		public void ListContextMenuSelectsTheItemUnderTheMouse()
		{
			UserAdministratorModel model = TestData.NewModel();
			model.Data.Add(new User("anna"));
			model.Data.Add(new User("bob"));
			using (UserAdministratorMainForm form = new UserAdministratorMainForm(new UserAdministrator(), model))
			{
				form.Show();
				// The user list is the list box holding the two added users.
				ListBox users = TestData.FindAll<ListBox>(form).First(l => l.Items.Count == 2);
				users.SelectedIndex = 0;
				Rectangle bob = users.GetItemRectangle(1);
				// Puts the mouse over bob's row, 30 pixels in and vertically centred, while anna
				// is selected. The Opening handler must then move the selection to bob and enable
				// Delete.
				Cursor.Position = users.PointToScreen(new Point(bob.X + 30, bob.Y + bob.Height / 2));
				TestData.Call(form, "userContextMenuStrip_Opening", users.ContextMenuStrip, new CancelEventArgs());
				Assert.Equal("bob", ((User)users.SelectedItem).Name);
				Assert.True(users.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Delete").Enabled);
				form.Close();
			}
		}

		[Fact]
		public void CollapseButtonCollapsesAndExpandsItsPane()
		{
			using (Form form = new Form())
			{
				form.ClientSize = new Size(300, 400);
				SplitContainer split = new SplitContainer();
				split.Dock = DockStyle.Fill;
				split.Orientation = Orientation.Horizontal;
				form.Controls.Add(split);
				HeaderControl header = new HeaderControl();
				header.Dock = DockStyle.Fill;
				split.Panel2.Controls.Add(header);
				form.Show();
				split.SplitterDistance = 200;

				// The first click collapses the pane to 35 pixels above the bottom; with the
				// 400-pixel client that gives a distance of 365. The second click restores the
				// earlier 200.
				TestData.Call(header, "collapseButton_Click", null, EventArgs.Empty);
				Assert.Equal(split.Height - 35, split.SplitterDistance);
				TestData.Call(header, "collapseButton_Click", null, EventArgs.Empty);
				Assert.Equal(200, split.SplitterDistance);
			}
		}

		[Fact]
		public void ComboBoxItemsAreDrawnWithTheirName()
		{
			using (ComboBox comboBox = new ComboBox())
			using (Bitmap bitmap = new Bitmap(100, 20))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				comboBox.Items.Add(new User("anna"));
				// Draws item 0 into a 100 by 20 bitmap. The check passes when the pixel at (0,0)
				// differs from the one at (2,2).
				GUIHelper.DrawUser(comboBox, new DrawItemEventArgs(graphics, comboBox.Font, new Rectangle(0, 0, 100, 20), 0, DrawItemState.None));
				Assert.NotEqual(bitmap.GetPixel(0, 0), bitmap.GetPixel(2, 2));
			}
		}
	}
}
