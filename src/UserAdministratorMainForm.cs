/*
 * Shows a main window for administering users, function-right groups and a hierarchy of
 * data-access groups. The left side holds two owner-drawn lists and a tree, and the right side
 * holds a detail panel. Every edit (add, delete, reparent, restore) is wrapped in a command object
 * and passed to model.ExecuteCommand. The form subscribes to the model's update events and
 * rebuilds the matching list or tree from model.Data, reselecting the object the event carries.
 * Selecting an item in one list clears the selection in the others and swaps a lazily created
 * detail view into dataPanel. Drag and drop onto the tree either reparents a group or assigns a
 * user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.ObjectModel;

namespace UserAdministrator2
{
	/// <summary>
	/// The lists are only a projection of model.Data: each update handler clears a list and refills
	/// it, so list items and tree node tags are the model's own objects, not copies made by this
	/// form.
	/// </summary>
	class UserAdministratorMainForm : Form
	{
		/// <summary>
		/// Supplies the version suffix for the title, the settings dialog, and the two references
		/// each detail view is constructed with.
		/// </summary>
		private UserAdministrator controller;
		/// <summary>
		/// Source of all data, the text manager, undo and storing, and the events that drive the
		/// list refreshes.
		/// </summary>
		private UserAdministratorModel model;

		/// <summary>
		/// Built in code by GetNewListBox rather than in InitializeComponent, so it stays null
		/// until InitializeUsers runs.
		/// </summary>
		private ListBox usersListBox;
		private ListBox functionGroupsListBox;
		private TreeView dataAccessGroupsTree;
		/// <summary>
		/// Backing field for the lazily created UserView property; use the property so the instance
		/// exists before it is touched.
		/// </summary>
		private UserView userView;
		private FunctionRightsView functionRightsView;
		private DataAccessGroupView dataAccessGroupView;

		/// <summary>
		/// Owns the four context menus created with this container, and is released in Dispose.
		/// </summary>
		private IContainer components;
		private Panel controlPanel;
		private SplitContainer mainSplitContainer;
		private SplitContainer topSplitContainer;
		private SplitContainer bottomSplitContainer;
		/// <summary>
		/// A header control that hosts a list and has its title set by CultureChanged; its collapse
		/// button is hidden in the constructor.
		/// </summary>
		private HeaderControl functionRightsControl;
		private HeaderControl dataAccessGroupsControl;
		private MenuStrip menuStrip1;
		private HeaderControl usersControl;
		private Panel dataPanel;
		private Label headerLabel;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem quitToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem undoToolStripMenuItem;
		private Button addUserButton;
		private Button storeButton;
		private Button deleteButton;
		private Button addDataAccessGroupButton;
		private Button addFunctionGroupButton;
		private ContextMenuStrip mainContextMenuStrip;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ContextMenuStrip userContextMenuStrip;
		private ToolStripMenuItem addUserToolStripMenuItem;
		private ToolStripMenuItem deleteUserToolStripMenuItem;
		private ContextMenuStrip functionGroupContextMenuStrip;
		private ToolStripMenuItem addFunctionGroupToolStripMenuItem;
		private ToolStripMenuItem deleteFunctionGroupToolStripMenuItem;
		private ToolStripMenuItem backupToolStripMenuItem;
		private ToolStripMenuItem restoreToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel rightFileLabel;
		private ContextMenuStrip dataAccessGroupContextMenuStrip;
		private ToolStripMenuItem addDataAccessGroupToolStripMenuItem;
		private ToolStripMenuItem deleteDataAccessGroupToolStripMenuItem;

		#region Constructor
		//---------------------------------------------------------------------------
		public UserAdministratorMainForm(UserAdministrator controller, 
										 UserAdministratorModel model)
		{
			// The designer controls must exist first, because every later step writes to them.
			InitializeComponent();
			// The status bar shows the configured rights file; clicking it reloads all three lists
			// (see rightFileLabel_Click).
			rightFileLabel.Text = UserAdminSettings.RightFile;

			BackColor = UISettings.FormBackgroundColor;

			this.controller = controller;
			this.model = model;

			usersControl.CollapseButtonVisible = false;
			functionRightsControl.CollapseButtonVisible = false;
			dataAccessGroupsControl.CollapseButtonVisible = false;

			// The lists and tree are created here, and each of these calls also fills its control
			// from model.Data. They must run before the model events are hooked up, because the
			// handlers dereference these controls.
			InitializeUsers();
			InitializeFunctionRights();
			InitializeDataAccessGroups();

			// Hooking the events only after the controls exist means no event can reach a handler
			// whose list is still null.
			model.TextManager.CultureChanged += CultureChanged;
			model.UsersUpdated += UsersUpdated;
			model.FunctionGroupsUpdated += FunctionGroupsUpdated;
			model.DataAccessGroupsUpdated += DataAccessGroupsUpdated;

			// Applies the current culture's texts once at startup; later changes arrive through
			// the TextManager event.
			CultureChanged();
			// Blank until a selection handler writes the active view's name.
			headerLabel.Text = "";

			// Appends the controller's version to the title set in InitializeComponent.
			Text += " " + controller.Version;
		}
		#endregion

		#region Properties
		//---------------------------------------------------------------------------
		private UserView UserView
		{
			// Created on first use and then reused. The same instance is removed from and re-added
			// to dataPanel, and SetUser switches which user it shows.
			get
			{
				if (userView == null)
				{
					userView = new UserView(controller, model);
					userView.Dock = DockStyle.Fill;
				}
				return userView;
			}
		}

		//---------------------------------------------------------------------------
		private FunctionRightsView FunctionRightsView
		{
			get
			{
				if (functionRightsView == null)
				{
					functionRightsView = new FunctionRightsView(controller, model);
					functionRightsView.Dock = DockStyle.Fill;
				}
				return functionRightsView;
			}
		}

		//---------------------------------------------------------------------------
		private DataAccessGroupView DataAccessGroupView
		{
			get
			{
				if (dataAccessGroupView == null)
				{
					dataAccessGroupView = new DataAccessGroupView(controller, model);
					dataAccessGroupView.Dock = DockStyle.Fill;
				}
				return dataAccessGroupView;
			}
		}

		//---------------------------------------------------------------------------
		private UserAdministratorData Data
		{
			// Read through the model on every access rather than cached, so callers always see
			// whatever model.Data currently refers to.
			get { return model.Data; }
		}

		//---------------------------------------------------------------------------
		private TextManager TextManager
		{
			get { return model.TextManager; }
		}

		#endregion

		#region Methods
		//---------------------------------------------------------------------------
		private void Undo()
		{
			// Only delegates; any list refresh after undo depends on the model raising its update
			// events.
			model.Undo();
		}
		#endregion

		/// <summary>
		/// Creates a list for one of the header controls and installs it as that header's hosted
		/// control. Item painting is left to the given DrawItem handler.
		/// </summary>
		private ListBox GetNewListBox(HeaderControl parentControl, DrawItemEventHandler drawItemHandler)
		{
			ListBox newListBox = new ListBox();

			// OwnerDrawFixed with ItemHeight 16 gives every row exactly 16 pixels and passes each
			// row to drawItemHandler for painting.
			newListBox.DrawMode = DrawMode.OwnerDrawFixed;
			newListBox.DrawItem += drawItemHandler;
			// With IntegralHeight off, the list fills its header control exactly instead of
			// shrinking to a whole number of 16‑pixel rows.
			newListBox.IntegralHeight = false;
			newListBox.ItemHeight = 16;
			// MultiExtended allows Shift/Ctrl multi-selection, which SelectedObjects collects for
			// the delete button.
			newListBox.SelectionMode = SelectionMode.MultiExtended;
			newListBox.BackColor = UISettings.ControlBackgroundColor;

			// Hands the new list to the header control, which then shows it beneath its title.
			parentControl.Control = newListBox;

			return newListBox;
		}

		//---------------------------------------------------------------------------
		private void InitializeUsers()
		{
			// DrawUser passes each item's painting on to GUIHelper.
			usersListBox = GetNewListBox(usersControl, DrawUser);
			// Fills the list sorted by name with nothing selected; with a null selection the
			// SelectedValueChanged handler returns early.
			UsersUpdated(null);
			usersListBox.SelectedValueChanged += usersListBox_SelectedValueChanged;
			// AllowDrop only lets the list accept drags; the DragOver handler sets an effect, but
			// no DragDrop handler is attached here.
			usersListBox.AllowDrop = true;
			usersListBox.MouseMove += usersListBox_MouseMove;
			usersListBox.DragOver += usersListBox_DragOver;
			usersListBox.ContextMenuStrip = userContextMenuStrip;
		}

		//---------------------------------------------------------------------------
		private void usersListBox_MouseMove(Object sender, MouseEventArgs e)
		{
			// Any mouse move with the left button held and an item selected starts a drag, so a
			// press on an item followed by a small move begins dragging.
			if (e.Button == MouseButtons.Left && usersListBox.SelectedItem != null)
			{
				// The selected User object itself is the drag payload; the tree's DragDrop handler
				// recognises it by type with GetDataPresent(typeof(User)).
				DoDragDrop(usersListBox.SelectedItem, DragDropEffects.Copy);
			}
		}

		//---------------------------------------------------------------------------
		private void usersListBox_DragOver(Object sender, DragEventArgs e)
		{			
			e.Effect = DragDropEffects.Move;
		}

		//---------------------------------------------------------------------------
		private void InitializeFunctionRights()
		{
			functionGroupsListBox = GetNewListBox(functionRightsControl, DrawFunctionGroup);
			FunctionGroupsUpdated(null);
			functionGroupsListBox.SelectedValueChanged += functionListBox_SelectedValueChanged;
			functionGroupsListBox.AllowDrop = true;
			functionGroupsListBox.MouseMove += functionGroupsListBox_MouseMove;
			functionGroupsListBox.DragOver += functionGroupsListBox_DragOver;
			functionGroupsListBox.ContextMenuStrip = functionGroupContextMenuStrip;
			
			
		}

		//---------------------------------------------------------------------------
		private void functionGroupsListBox_MouseMove(Object sender, MouseEventArgs e)
		{
			// Same drag start as the users list, but the payload is a FunctionRightGroup, which
			// the tree's DragDrop handler checks for neither type and ignores.
			if (e.Button == MouseButtons.Left)
			{
				try
				{
					if (functionGroupsListBox.SelectedItem != null)
					{
						DoDragDrop(functionGroupsListBox.SelectedItem, DragDropEffects.Copy);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		//---------------------------------------------------------------------------
		private void functionGroupsListBox_DragOver(Object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		//---------------------------------------------------------------------------
		private void FillRights(ReadOnlyCollection<FunctionRight> functionRights, 
								TreeNode parentNode, FunctionRightGroup rightGroup)
		{
			TreeNode node;

			// Builds the tree depth first: each right gets a node under parentNode, then its own
			// child rights are added under that node. rightGroup is only passed down unchanged.
			foreach (FunctionRight functionRight in functionRights)
			{
				node = new TreeNode(functionRight.DisplayName, 2, 2);
				parentNode.Nodes.Add(node);
				FillRights(functionRight.FunctionRights, node, rightGroup);
			}
		}

		//---------------------------------------------------------------------------
		private void InitializeDataAccessGroups()
		{
			// The tree is created here instead of in the designer, like the two lists.
			dataAccessGroupsTree = new TreeView();

			// The image list holds a single icon at index 0, which FillDataAccessGroup uses for
			// every node.
			ImageList imageList = new ImageList();
			Image dataAccessRightGroupImage = GUIHelper.GetImage("DataAccessRightGroupIcon");
			imageList.Images.Add(dataAccessRightGroupImage);
			dataAccessGroupsTree.ImageList = imageList;

			// Keeps the selected node shown when focus moves to the detail panel; DrawNode paints
			// that highlight itself.
			dataAccessGroupsTree.HideSelection = false;

			// Only top-level groups are iterated; FillDataAccessGroup adds their descendants
			// recursively.
			foreach (DataAccessGroup dataAccessGroup in Data.DataAccessGroups)
			{
				FillDataAccessGroup(dataAccessGroupsTree.Nodes, dataAccessGroup);
			}

			dataAccessGroupsControl.Control = dataAccessGroupsTree;
			dataAccessGroupsTree.BackColor = UISettings.ControlBackgroundColor;
			// Selection is driven by NodeMouseClick, which fires only when a node is clicked, so
			// clicking empty tree space does not reach this handler.
			dataAccessGroupsTree.NodeMouseClick += dataAccessGroupsTree_SelectedValueChanged;
			dataAccessGroupsTree.AllowDrop = true;
			dataAccessGroupsTree.MouseDown += dataAccessGroupsTree_MouseDown;
			dataAccessGroupsTree.MouseMove += dataAccessGroupsTree_MouseMove;
			dataAccessGroupsTree.DragOver += dataAccessGroupsTree_DragOver;
			dataAccessGroupsTree.DragDrop += dataAccessGroupsTree_DragDrop;
			// OwnerDrawText hands only the label area to DrawNode; the system still draws lines,
			// expanders and icons.
			dataAccessGroupsTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			dataAccessGroupsTree.DrawNode += dataAccessGroupsTree_DrawNode;
			dataAccessGroupsTree.ContextMenuStrip = dataAccessGroupContextMenuStrip;
		}

		void dataAccessGroupsTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// The selection brush is shared across paints, while the background brush is created
			// for this single paint call.
			Brush backgroundBrush = e.Node == dataAccessGroupsTree.SelectedNode ? UISettings.SelectionBrush : new SolidBrush(UISettings.ControlBackgroundColor);
			
			e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
			// Only the brush created in this call is disposed. Disposing the shared SelectionBrush
			// would break every later paint that uses it.
			if (backgroundBrush != UISettings.SelectionBrush)
				backgroundBrush.Dispose();

			// Text is drawn in black at the top-left corner of the node bounds, whether or not the
			// node is selected.
			e.Graphics.DrawString(e.Node.Text, dataAccessGroupsTree.Font, Brushes.Black, new Point(e.Bounds.Left, e.Bounds.Top));

		}

		//---------------------------------------------------------------------------
		private void dataAccessGroupsTree_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The node under the cursor is dragged, not the selected node, so dragging starts
				// from wherever the left-button move happens over a node.
				TreeNode newNode = dataAccessGroupsTree.GetNodeAt(e.X, e.Y);

				if (newNode != null)
				{
					// The node's Tag, a DataAccessGroup set by FillDataAccessGroup, is the
					// payload; the tree's own DragDrop handler then treats it as a reparent.
					DoDragDrop(newNode.Tag, DragDropEffects.Copy);
				}
			}
		}

		//---------------------------------------------------------------------------
		private void dataAccessGroupsTree_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		//---------------------------------------------------------------------------
		private void dataAccessGroupsTree_DragDrop(object sender, DragEventArgs e)
		{
			// DragEventArgs reports screen coordinates, so the point is converted to tree client
			// coordinates before the hit test.
			TreeNode node = dataAccessGroupsTree.GetNodeAt(dataAccessGroupsTree.PointToClient(new Point(e.X, e.Y)));

			DataAccessGroup parentDataAccessGroup = null;

			// Dropping on empty space leaves the target null, and that null is passed to the
			// command as the parent.
			if (node != null)
			{
				parentDataAccessGroup = (DataAccessGroup) node.Tag;
			}

			// A dragged group has precedence: a group payload becomes a ChangeParentCommand, a
			// User payload becomes a SetDataAccessGroupCommand, and any other payload (such as a
			// function group) is ignored.
			if (e.Data.GetDataPresent(typeof(DataAccessGroup)))
			{
				model.ExecuteCommand(new ChangeParentCommand(model, e.Data.GetData(typeof(DataAccessGroup)) as DataAccessGroup, parentDataAccessGroup));
			}
			else if (e.Data.GetDataPresent(typeof(User)))
			{
				model.ExecuteCommand(new SetDataAccessGroupCommand(model, e.Data.GetData(typeof(User)) as User, parentDataAccessGroup, parentDataAccessGroup));
			}
		}

		//---------------------------------------------------------------------------
		private void FillDataAccessGroup(TreeNodeCollection parentNodes,
								DataAccessGroup dataAccessGroup)
		{
			// Every node's Tag holds its DataAccessGroup; drag, drop, add and delete all cast Tag
			// back to that type.
			TreeNode node = new TreeNode(dataAccessGroup.Name, 0, 0);
			node.Tag = dataAccessGroup;
			parentNodes.Add(node);
			
			// Pre-order recursion: a group's node is added before its children's, so the tree
			// mirrors the Children hierarchy.
			foreach (DataAccessGroup da in dataAccessGroup.Children)
			{
				FillDataAccessGroup(node.Nodes, da);
			}
		}

		//---------------------------------------------------------------------------
		private void usersListBox_SelectedValueChanged(Object sender, EventArgs e)
		{
			// Returns early on null, so clearing the selection (including UsersUpdated(null))
			// leaves the current view in place.
			User user = (User) usersListBox.SelectedItem;
			if (user == null)
				return;
			// Clearing the other two selections keeps only one list active, which SelectedObjects
			// and deleteButton_Click rely on.
			functionGroupsListBox.ClearSelected();
			dataAccessGroupsTree.SelectedNode = null;

			// SetUser is called before the view is attached, so it already shows the new user when
			// it becomes visible.
			UserView.SetUser(user);
			// The panel is swapped only when another view is showing; clicking a second user
			// reuses the attached UserView.
			if (!dataPanel.Controls.Contains(UserView))
			{
				dataPanel.Controls.Clear();
				dataPanel.Controls.Add(UserView);
			}
			UserView.Visible = true;
			headerLabel.Text = UserView.ViewName;
		}

		//---------------------------------------------------------------------------
		private void functionListBox_SelectedValueChanged(Object sender, EventArgs e)
		{
			// Mirrors the user handler: the function-rights view replaces any other view, and the
			// user and tree selections are cleared.
			FunctionRightGroup functionRightGroup = (FunctionRightGroup) functionGroupsListBox.SelectedItem;
			if (functionRightGroup == null)
				return;
			usersListBox.ClearSelected();
			dataAccessGroupsTree.SelectedNode = null;

			FunctionRightsView.SetFunctionRightGroup(functionRightGroup);
			if (!dataPanel.Controls.Contains(FunctionRightsView))
			{
				dataPanel.Controls.Clear();
				dataPanel.Controls.Add(FunctionRightsView);
			}
			FunctionRightsView.Visible = true;
			headerLabel.Text = FunctionRightsView.ViewName;
		}

		//---------------------------------------------------------------------------
		private void dataAccessGroupsTree_SelectedValueChanged(Object sender, TreeNodeMouseClickEventArgs e)
		{
			// NodeMouseClick normally carries a node, but a null node is still handled and ends up
			// clearing the detail panel.
			DataAccessGroup dataAccessGroup = null;

			if (e.Node != null)
			{
				dataAccessGroup = (DataAccessGroup) e.Node.Tag;
			}

			SetDataAccessGroupActive(dataAccessGroup);
		}

		//---------------------------------------------------------------------------
		private void SetDataAccessGroupActive(DataAccessGroup dataAccessGroup)
		{
			// Activating a group clears both lists' selections, so delete falls through to the
			// tree branch in deleteButton_Click.
			usersListBox.ClearSelected();
			functionGroupsListBox.ClearSelected();

			// The panel is emptied before the null check, so a null group leaves the detail area
			// blank.
			dataPanel.Controls.Clear();

			if (dataAccessGroup == null)
			{
				return;
			}

			// Unlike the list handlers, the tree's SelectedNode is not changed here, so the
			// highlight drawn by DrawNode follows the tree's own selection.
			DataAccessGroupView.SetDataAccessGroup(dataAccessGroup);
			if (!dataPanel.Controls.Contains(DataAccessGroupView))
			{
				dataPanel.Controls.Clear();
				dataPanel.Controls.Add(DataAccessGroupView);
			}
			DataAccessGroupView.Visible = true;
			headerLabel.Text = DataAccessGroupView.ViewName;

		}

		//---------------------------------------------------------------------------
		private Panel DataPanel
		{
			// Gives access to the detail panel that hosts whichever view is currently active.
			get { return dataPanel; }
		}

		//---------------------------------------------------------------------------
		private void DrawUser(Object sender, DrawItemEventArgs e)
		{
			// Painting of user rows is left to GUIHelper so the look is defined in one place.
			GUIHelper.DrawUser(sender, e);
		}

		//---------------------------------------------------------------------------
		private void DrawFunctionGroup(Object sender, DrawItemEventArgs e)
		{
			GUIHelper.DrawFunctionGroup(sender, e);
		}

		//---------------------------------------------------------------------------
		private void CultureChanged()
		{
			// Every visible caption is looked up by key; the three context menus share the "Add"
			// and "Delete" keys.
			usersControl.Title = TextManager.GetString("Users");
			functionRightsControl.Title = TextManager.GetString("FunctionGroups");
			dataAccessGroupsControl.Title = TextManager.GetString("DataAccessGroups");
			fileToolStripMenuItem.Text = TextManager.GetString("FileMenu");
			backupToolStripMenuItem.Text = TextManager.GetString("BackupMenu");
			restoreToolStripMenuItem.Text = TextManager.GetString("RestoreMenu");
			quitToolStripMenuItem.Text = TextManager.GetString("QuitMenu");
			editToolStripMenuItem.Text = TextManager.GetString("EditMenu");
			undoToolStripMenuItem.Text = TextManager.GetString("UndoMenu");
			toolsToolStripMenuItem.Text = TextManager.GetString("ToolsMenu");
			settingsToolStripMenuItem.Text = TextManager.GetString("SettingsMenu");
			addUserToolStripMenuItem.Text = TextManager.GetString("Add");
			deleteUserToolStripMenuItem.Text = TextManager.GetString("Delete");
			addFunctionGroupToolStripMenuItem.Text = TextManager.GetString("Add");
			deleteFunctionGroupToolStripMenuItem.Text = TextManager.GetString("Delete");
			addDataAccessGroupToolStripMenuItem.Text = TextManager.GetString("Add");
			deleteDataAccessGroupToolStripMenuItem.Text = TextManager.GetString("Delete");
		}

		//---------------------------------------------------------------------------
		private void UpdateAllData()
		{
			// Refreshes all three lists with no object to reselect.
			UsersUpdated(null);
			FunctionGroupsUpdated(null);
			DataAccessGroupsUpdated(null);
		}

		//---------------------------------------------------------------------------
		public void UsersUpdated(User user)
		{
			// The sort is done on a copy of Data.Users, so the model's own order is left
			// untouched.
			List<User> users = new List<User>(Data.Users);
			users.Sort(new NameComparer<User>());
			// Sorted is turned off so the ListBox keeps the NameComparer order rather than
			// re-sorting by ToString.
			usersListBox.Sorted = false;
			usersListBox.Items.Clear();
			usersListBox.Items.AddRange(users.ToArray());
			// Reselecting the changed user fires SelectedValueChanged, which brings up UserView
			// for it. With null, the list has no selection and the detail panel is left unchanged.
			usersListBox.SelectedItem = user;
		}

		//---------------------------------------------------------------------------
		public void FunctionGroupsUpdated(FunctionRightGroup group)
		{
			// Same rebuild as UsersUpdated: the groups are sorted by name and the group passed in
			// is reselected.
			List<FunctionRightGroup> groups = new List<FunctionRightGroup>(Data.FunctionRightGroups);
			groups.Sort(new NameComparer<FunctionRightGroup>());
			functionGroupsListBox.Items.Clear();
			functionGroupsListBox.Items.AddRange(groups.ToArray());
			// Selecting the group shows FunctionRightsView through
			// functionListBox_SelectedValueChanged.
			functionGroupsListBox.SelectedItem = group;
		}

		//---------------------------------------------------------------------------
		public void DataAccessGroupsUpdated(DataAccessGroup group)
		{
			// The visitor is built from the tree before its nodes are cleared, so whatever it
			// reads is taken from the old nodes.
			ExpandTreeStateVisitor v = new ExpandTreeStateVisitor(dataAccessGroupsTree);

			// The whole tree is rebuilt from model.Data, so every node and Tag is new after an
			// update.
			dataAccessGroupsTree.Nodes.Clear();
			foreach (DataAccessGroup dataAccessGroup in Data.DataAccessGroups)
			{
				FillDataAccessGroup(dataAccessGroupsTree.Nodes, dataAccessGroup);
			}

			// Asked to apply its saved state only after the new nodes exist, and before sorting.
			v.ResetOldState();
			// TreeView.Sort orders sibling nodes by their Text, at every level.
			dataAccessGroupsTree.Sort();

			// The parent of the changed group is looked up, and the ExpandVisitor walks the new
			// nodes with it.
			DataAccessGroup parent = model.Data.FindParent(group);
			ExpandVisitor eV = new ExpandVisitor(parent);

			// Visit starts from the root node collection.
			eV.Visit(dataAccessGroupsTree.Nodes);

			// The changed group is activated only if a search from some top-level group finds it,
			// which shows DataAccessGroupView for it.
			foreach (DataAccessGroup dataAccessGroup in Data.DataAccessGroups)
			{
				if (dataAccessGroup.Find(group) != null)
				{
					SetDataAccessGroupActive(group);
				}
			}
	   }

		//---------------------------------------------------------------------------
		private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The settings dialog is handled entirely by the controller.
			controller.ShowSettings();
		}

		//---------------------------------------------------------------------------
		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		//---------------------------------------------------------------------------
		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Undo();
		}

		//---------------------------------------------------------------------------
		private void AddNewUser()
		{
			// The model builds the user and the command adds it. Any selection of the new user
			// depends on the model's UsersUpdated event.
			User newUser = model.CreateNewUser();
			model.ExecuteCommand(new AddUserCommand(model.Data, newUser));
			// Focus goes to whichever view is in dataPanel at this point, for example the UserView
			// if the update event has already selected the new user.
			SetInitialFocus();
		}

		//---------------------------------------------------------------------------
		private void SetInitialFocus()
		{
			// Does nothing when the panel is empty or holds a control that is not an IDataView.
			if (dataPanel.Controls.Count > 0 && dataPanel.Controls[0] is IDataView)
				((IDataView)dataPanel.Controls[0]).SetInitialFocus();
		}

		//---------------------------------------------------------------------------
		private void AddNewFunctionGroup()
		{
			// Same flow as AddNewUser, for a function-right group.
			FunctionRightGroup newFunctionGroup = model.CreateNewFunctionRightGroup();
			model.ExecuteCommand(new AddFunctionRightGroupCommand(model.Data, newFunctionGroup));
			SetInitialFocus();
		}

		//---------------------------------------------------------------------------
		private void DeleteDataObject(List<IUserAdministratorDataObject> selectedObjects)
		{
			// One DeleteCommand covers the whole selection, so a multi-item delete is a single
			// command.
			DeleteCommand deleteCommand = new DeleteCommand(model.Data, selectedObjects);
			model.ExecuteCommand(deleteCommand);
		}

		//---------------------------------------------------------------------------
		private void addUserButton_Click(object sender, EventArgs e)
		{
			AddNewUser();
		}

		//---------------------------------------------------------------------------
		private void addFunctionGroupButton_Click(object sender, EventArgs e)
		{
			AddNewFunctionGroup();
		}

		//---------------------------------------------------------------------------
		private void addDataAccessGroupButton_Click(object sender, EventArgs e)
		{
			addDataAccessGroup();
		}

		//---------------------------------------------------------------------------
		private void addDataAccessGroup()
		{
			// The selected tree node, if any, becomes the parent. With nothing selected (for
			// example after clicking empty space, see dataAccessGroupsTree_MouseDown), the parent
			// stays null.
			DataAccessGroup newDataAccessGroup = model.CreateDataAccessGroup();
			DataAccessGroup parentDataAccessGroup = null;

			if (dataAccessGroupsTree.SelectedNode != null)
			{
				parentDataAccessGroup = (DataAccessGroup) dataAccessGroupsTree.SelectedNode.Tag;
			}

			// Adding goes through a command like every other edit; the tree then refreshes through
			// DataAccessGroupsUpdated if the model raises it.
			model.ExecuteCommand(new AddDataAccessGroupCommand(model.Data, newDataAccessGroup, parentDataAccessGroup));
			SetInitialFocus();
		}

		//---------------------------------------------------------------------------
		private void storeButton_Click(object sender, EventArgs e)
		{
			// Store is delegated to the model; the toolbar button and the Save context item both
			// end here.
			model.Store();
		}

		/// <summary>
		/// Built fresh on every access. User selections win over function-group selections, and
		/// data-access groups are never included.
		/// </summary>
		private List<IUserAdministratorDataObject> SelectedObjects {get{
			List<IUserAdministratorDataObject> selectedObjects = new List<IUserAdministratorDataObject>();
			// Because each list handler clears the others, normally only one of these branches has
			// items.
			if (usersListBox.SelectedItems.Count > 0)
			{
				foreach (Object s in usersListBox.SelectedItems) {
					selectedObjects.Add(s as IUserAdministratorDataObject);
				}
			} else if (functionGroupsListBox.SelectedItems.Count > 0) {
				foreach (Object s in functionGroupsListBox.SelectedItems) {
					selectedObjects.Add(s as IUserAdministratorDataObject);
				}
			}
			return selectedObjects;
		}}

		//---------------------------------------------------------------------------
		private void deleteButton_Click(object sender, EventArgs e)
		{
			// SelectedObjects is rebuilt for each use in this block, from the same list contents
			// each time.
			if (SelectedObjects.Count > 0)
			{
				// If the first selected item is the kind shown in the active view, the panel is
				// cleared first so it does not keep showing an object that is about to be deleted.
				if (SelectedObjects[0] is User && dataPanel.Controls.Contains(UserView) ||
					SelectedObjects[0] is FunctionRightGroup && dataPanel.Controls.Contains(FunctionRightsView))
				{
					dataPanel.Controls.Clear();
				}
				DeleteDataObject(SelectedObjects);
			}
			else if (dataAccessGroupsTree.SelectedNode != null && dataPanel.Controls.Contains(DataAccessGroupView))
			{
				// The tree branch runs only while DataAccessGroupView is displayed, meaning a
				// group was activated by a click.
				dataPanel.Controls.Clear();
				DeleteDataAccessGroup(dataAccessGroupsTree.SelectedNode.Tag as IUserAdministratorDataObject);
				dataAccessGroupsTree.Invalidate();
			}
		}

		//---------------------------------------------------------------------------
		private void DeleteDataAccessGroup(IUserAdministratorDataObject selectedObject)
		{
			// A null Tag (or a Tag that is not an IUserAdministratorDataObject) makes this a
			// no-op.
			if (selectedObject == null)
			{
				return;
			}
			List<IUserAdministratorDataObject> selectedObjects = new List<IUserAdministratorDataObject>();
			selectedObjects.Add(selectedObject);
			DeleteCommand deleteCommand = new DeleteCommand(model.Data, selectedObjects);
			model.ExecuteCommand(deleteCommand);
		}

		//---------------------------------------------------------------------------
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			model.Store();
		}

		//---------------------------------------------------------------------------
		private void addUserToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddNewUser();
		}

		/// <summary>
		/// Selects the single list item under the mouse when a context menu opens, and returns
		/// whether there was one.
		/// </summary>
		private bool SelectContextMenuItem(ListBox listBox)
		{

			if (listBox.ContextMenuStrip == null)
			{
				return false;
			}

			// The context menu opens at the mouse, so the mouse position in screen coordinates
			// stands for the point that was right-clicked (the menu's own bounds are not yet
			// moved there while it is opening). It is converted to list client coordinates for
			// the hit test.
			System.Drawing.Point p = Control.MousePosition;

			// IndexFromPoint returns -1 when the point is below the last item or outside the list.
			int index = listBox.IndexFromPoint(listBox.PointToClient(p));
			// Clearing first turns a multi-selection into just the right-clicked item, so Delete
			// acts on that item alone.
			if (index >= 0)
			{
				listBox.ClearSelected();
				listBox.SelectedItem = listBox.Items[index];

			}
            // The caller enables the Delete item only when this returns true.
            return index >= 0;
		}

		//---------------------------------------------------------------------------
		private void deleteUserToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Deletes only SelectedItem, which the Opening handler has just set to the
			// right-clicked item.
			List<IUserAdministratorDataObject> selectedObjects = new List<IUserAdministratorDataObject>();
			selectedObjects.Add((IUserAdministratorDataObject)usersListBox.SelectedItem);
			DeleteDataObject(selectedObjects);
		}

		//---------------------------------------------------------------------------
		private void userContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// The Delete entry is disabled when the right-click missed every item, while Add stays
			// available.
			bool selectCorrect = SelectContextMenuItem(usersListBox);
			deleteUserToolStripMenuItem.Enabled = selectCorrect;
		}

		//---------------------------------------------------------------------------
		private void functionGroupContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Same hit test and enable rule for the function-group list.
			bool selectCorrect = SelectContextMenuItem(functionGroupsListBox);
			deleteFunctionGroupToolStripMenuItem.Enabled = selectCorrect;
		}

		//---------------------------------------------------------------------------
		private void addFunctionGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddNewFunctionGroup();
		}

		//---------------------------------------------------------------------------
		private void deleteFunctionGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<IUserAdministratorDataObject> selectedObjects = new List<IUserAdministratorDataObject>();
			selectedObjects.Add((IUserAdministratorDataObject)functionGroupsListBox.SelectedItem);
			DeleteDataObject(selectedObjects);
		}

		//---------------------------------------------------------------------------
		private string BackupFileFilter
		{
			get
			{
				// A file-dialog filter in "description|pattern" form; backups are written only as
				// .uax.
				return "UserAdministrator backup (*.uax)|*.uax";
			}
		}

		//---------------------------------------------------------------------------
		private string BackupRestoreFileFilter
		{
			get
			{
				// Restore accepts three extensions, separated by ';' within a single filter entry.
				return "UserAdministrator backup (*.uab, *.uax, *.xml)|*.uab;*.uax;*.xml";
			}
		}

		//---------------------------------------------------------------------------
		private void backupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveData();
		}

		//---------------------------------------------------------------------------
		private void SaveData()
		{
			// Shared by the Backup menu and the "Yes" branch of the restore prompt.
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = BackupFileFilter;

			// Cancelling the dialog skips writing, and the dialog is still disposed below.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					DataLoader loader = new DataLoader(model);
					// The whole current model.Data is written to the chosen path.
					loader.StoreFile(model.Data, dialog.FileName);
				}
				catch (System.Exception exception)
				{
					// The localized message has %FILENAME% replaced by the path, and the exception
					// text is appended on a new line.
					string errorMessage = TextManager.GetString("ErrorWriteFile");
					errorMessage = errorMessage.Replace("%FILENAME%", dialog.FileName);
					MessageBox.Show(errorMessage + "\n(" + exception.Message + ")", TextManager.GetString("ErrorWriteFileCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			dialog.Dispose();
		}

		//---------------------------------------------------------------------------
		private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unsaved changes prompt first: Yes makes a backup, No discards, and Cancel aborts the
			// restore.
			if (model.Data.Modified)
			{
				switch (MessageBox.Show(TextManager.GetString("PromptStoreModifiedData"),
						model.TextManager.GetString("StoreTitle"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question))
				{
					case DialogResult.No:
						break;
					// Yes opens the backup save dialog and then goes on to the restore.
					case DialogResult.Yes:
						SaveData();
						break;

					// Only Cancel leaves before the open dialog is shown.
					case DialogResult.Cancel:
						return;
				}

			}

			// The open dialog uses the wider filter, so older backup formats can be chosen.
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = BackupRestoreFileFilter;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				try
				{				
					// The restore runs through ExecuteCommand, like every other data change.
					model.ExecuteCommand(new RestoreDataCommand(model, dialog.FileName));
					// The restored data is then flagged as modified, so it counts as unsaved until
					// stored.
					Data.SetModified();
				}
				catch (System.Exception exception)
				{
					string errorMessage = TextManager.GetString("ErrorReadFile");
					errorMessage = errorMessage.Replace("%FILENAME%", dialog.FileName);
					MessageBox.Show(errorMessage + "\n(" + exception.Message + ")", TextManager.GetString("ErrorReadFileCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			dialog.Dispose();
		}

		//---------------------------------------------------------------------------
		private void UserAdministratorMainForm_Load(object sender, EventArgs e)
		{
		}

		//---------------------------------------------------------------------------
		private void dataAccessGroupsTree_MouseDown(object sender, MouseEventArgs e)
		{
			// Runs for any mouse button, so a right-click selects the node under the cursor before
			// the context menu opens. A press on empty space sets SelectedNode to null.
			TreeNode n = dataAccessGroupsTree.GetNodeAt(e.Location);
			dataAccessGroupsTree.SelectedNode = n;
		}

		//---------------------------------------------------------------------------
		private void dataAccessGroupContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Delete is enabled only when the MouseDown above found a node.
			deleteDataAccessGroupToolStripMenuItem.Enabled = dataAccessGroupsTree.SelectedNode != null;
		}

		//---------------------------------------------------------------------------
		private void addDataAccessGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			addDataAccessGroup();
		}

		//---------------------------------------------------------------------------
		private void deleteDataAccessGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unlike the toolbar delete, this does not clear dataPanel before deleting.
			if (dataAccessGroupsTree.SelectedNode != null)
			{
				DeleteDataAccessGroup(dataAccessGroupsTree.SelectedNode.Tag as IUserAdministratorDataObject);
			}
		}

		/// <summary>
		/// Clicking the rights-file label in the status bar rebuilds all three lists from
		/// model.Data with nothing reselected.
		/// </summary>
		private void rightFileLabel_Click(object sender, EventArgs e) {
			UsersUpdated(null);
			FunctionGroupsUpdated(null);
			DataAccessGroupsUpdated(null);
		}

		private void UserAdministratorMainForm_Load_1(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Builds the static layout. The top has a menu strip and a panel of five 32×32 image
		/// buttons, and the bottom has a status strip. A horizontal split has on its left the
		/// users, function-group and data-access-group header controls, stacked through two nested
		/// horizontal splits, and on its right the header label and dataPanel. It creates the four
		/// context menus inside components and wires the click and Opening handlers; layout is
		/// suspended while properties are set and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserAdministratorMainForm));
			this.controlPanel = new System.Windows.Forms.Panel();
			this.deleteButton = new System.Windows.Forms.Button();
			this.addDataAccessGroupButton = new System.Windows.Forms.Button();
			this.addFunctionGroupButton = new System.Windows.Forms.Button();
			this.storeButton = new System.Windows.Forms.Button();
			this.addUserButton = new System.Windows.Forms.Button();
			this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.topSplitContainer = new System.Windows.Forms.SplitContainer();
			this.usersControl = new UserAdministrator2.HeaderControl();
			this.bottomSplitContainer = new System.Windows.Forms.SplitContainer();
			this.functionRightsControl = new UserAdministrator2.HeaderControl();
			this.dataAccessGroupsControl = new UserAdministrator2.HeaderControl();
			this.headerLabel = new System.Windows.Forms.Label();
			this.dataPanel = new System.Windows.Forms.Panel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mainContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.userContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.functionGroupContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addFunctionGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteFunctionGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.rightFileLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.dataAccessGroupContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addDataAccessGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteDataAccessGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.controlPanel.SuspendLayout();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.topSplitContainer.Panel1.SuspendLayout();
			this.topSplitContainer.Panel2.SuspendLayout();
			this.topSplitContainer.SuspendLayout();
			this.bottomSplitContainer.Panel1.SuspendLayout();
			this.bottomSplitContainer.Panel2.SuspendLayout();
			this.bottomSplitContainer.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.mainContextMenuStrip.SuspendLayout();
			this.userContextMenuStrip.SuspendLayout();
			this.functionGroupContextMenuStrip.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.dataAccessGroupContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlPanel
			// 
			this.controlPanel.Controls.Add(this.deleteButton);
			this.controlPanel.Controls.Add(this.addDataAccessGroupButton);
			this.controlPanel.Controls.Add(this.addFunctionGroupButton);
			this.controlPanel.Controls.Add(this.storeButton);
			this.controlPanel.Controls.Add(this.addUserButton);
			this.controlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.controlPanel.Location = new System.Drawing.Point(0, 24);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(649, 40);
			this.controlPanel.TabIndex = 0;
			// 
			// deleteButton
			// 
			this.deleteButton.BackgroundImage = global::UserAdministrator2.Properties.Resources.Delete;
			this.deleteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.deleteButton.FlatAppearance.BorderSize = 0;
			this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.deleteButton.Location = new System.Drawing.Point(218, 3);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(32, 32);
			this.deleteButton.TabIndex = 4;
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// addDataAccessGroupButton
			// 
			this.addDataAccessGroupButton.BackgroundImage = global::UserAdministrator2.Properties.Resources.AddDataAccessGroup;
			this.addDataAccessGroupButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.addDataAccessGroupButton.FlatAppearance.BorderSize = 0;
			this.addDataAccessGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addDataAccessGroupButton.Location = new System.Drawing.Point(158, 3);
			this.addDataAccessGroupButton.Name = "addDataAccessGroupButton";
			this.addDataAccessGroupButton.Size = new System.Drawing.Size(32, 32);
			this.addDataAccessGroupButton.TabIndex = 3;
			this.addDataAccessGroupButton.UseVisualStyleBackColor = true;
			this.addDataAccessGroupButton.Click += new System.EventHandler(this.addDataAccessGroupButton_Click);
			// 
			// addFunctionGroupButton
			// 
			this.addFunctionGroupButton.BackgroundImage = global::UserAdministrator2.Properties.Resources.AddFunctionGroup;
			this.addFunctionGroupButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.addFunctionGroupButton.FlatAppearance.BorderSize = 0;
			this.addFunctionGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addFunctionGroupButton.Location = new System.Drawing.Point(120, 3);
			this.addFunctionGroupButton.Name = "addFunctionGroupButton";
			this.addFunctionGroupButton.Size = new System.Drawing.Size(32, 32);
			this.addFunctionGroupButton.TabIndex = 2;
			this.addFunctionGroupButton.UseVisualStyleBackColor = true;
			this.addFunctionGroupButton.Click += new System.EventHandler(this.addFunctionGroupButton_Click);
			// 
			// storeButton
			// 
			this.storeButton.BackgroundImage = global::UserAdministrator2.Properties.Resources.Save;
			this.storeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.storeButton.FlatAppearance.BorderSize = 0;
			this.storeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.storeButton.Location = new System.Drawing.Point(12, 3);
			this.storeButton.Name = "storeButton";
			this.storeButton.Size = new System.Drawing.Size(32, 32);
			this.storeButton.TabIndex = 1;
			this.storeButton.UseVisualStyleBackColor = true;
			this.storeButton.Click += new System.EventHandler(this.storeButton_Click);
			// 
			// addUserButton
			// 
			this.addUserButton.BackgroundImage = global::UserAdministrator2.Properties.Resources.AddUser;
			this.addUserButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.addUserButton.FlatAppearance.BorderSize = 0;
			this.addUserButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addUserButton.Location = new System.Drawing.Point(82, 3);
			this.addUserButton.Name = "addUserButton";
			this.addUserButton.Size = new System.Drawing.Size(32, 32);
			this.addUserButton.TabIndex = 0;
			this.addUserButton.UseVisualStyleBackColor = true;
			this.addUserButton.Click += new System.EventHandler(this.addUserButton_Click);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainSplitContainer.Location = new System.Drawing.Point(12, 70);
			this.mainSplitContainer.Name = "mainSplitContainer";
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.topSplitContainer);
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.headerLabel);
			this.mainSplitContainer.Panel2.Controls.Add(this.dataPanel);
			this.mainSplitContainer.Size = new System.Drawing.Size(625, 502);
			this.mainSplitContainer.SplitterDistance = 215;
			this.mainSplitContainer.TabIndex = 1;
			// 
			// topSplitContainer
			// 
			this.topSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.topSplitContainer.MinimumSize = new System.Drawing.Size(150, 400);
			this.topSplitContainer.Name = "topSplitContainer";
			this.topSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// topSplitContainer.Panel1
			// 
			this.topSplitContainer.Panel1.Controls.Add(this.usersControl);
			// 
			// topSplitContainer.Panel2
			// 
			this.topSplitContainer.Panel2.Controls.Add(this.bottomSplitContainer);
			this.topSplitContainer.Size = new System.Drawing.Size(215, 502);
			this.topSplitContainer.SplitterDistance = 119;
			this.topSplitContainer.TabIndex = 0;
			// 
			// usersControl
			// 
			this.usersControl.CollapseButtonVisible = true;
			this.usersControl.Control = null;
			this.usersControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.usersControl.Location = new System.Drawing.Point(0, 0);
			this.usersControl.MinimumSize = new System.Drawing.Size(120, 60);
			this.usersControl.Name = "usersControl";
			this.usersControl.Size = new System.Drawing.Size(215, 119);
			this.usersControl.TabIndex = 0;
			this.usersControl.Title = "Header";
			// 
			// bottomSplitContainer
			// 
			this.bottomSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bottomSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.bottomSplitContainer.Name = "bottomSplitContainer";
			this.bottomSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// bottomSplitContainer.Panel1
			// 
			this.bottomSplitContainer.Panel1.Controls.Add(this.functionRightsControl);
			// 
			// bottomSplitContainer.Panel2
			// 
			this.bottomSplitContainer.Panel2.Controls.Add(this.dataAccessGroupsControl);
			this.bottomSplitContainer.Size = new System.Drawing.Size(215, 379);
			this.bottomSplitContainer.SplitterDistance = 170;
			this.bottomSplitContainer.TabIndex = 0;
			// 
			// functionRightsControl
			// 
			this.functionRightsControl.AutoSize = true;
			this.functionRightsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.functionRightsControl.CollapseButtonVisible = true;
			this.functionRightsControl.Control = null;
			this.functionRightsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.functionRightsControl.Location = new System.Drawing.Point(0, 0);
			this.functionRightsControl.MinimumSize = new System.Drawing.Size(120, 60);
			this.functionRightsControl.Name = "functionRightsControl";
			this.functionRightsControl.Size = new System.Drawing.Size(215, 170);
			this.functionRightsControl.TabIndex = 0;
			this.functionRightsControl.Title = "Header";
			// 
			// dataAccessGroupsControl
			// 
			this.dataAccessGroupsControl.AutoSize = true;
			this.dataAccessGroupsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.dataAccessGroupsControl.CollapseButtonVisible = true;
			this.dataAccessGroupsControl.Control = null;
			this.dataAccessGroupsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataAccessGroupsControl.Location = new System.Drawing.Point(0, 0);
			this.dataAccessGroupsControl.MinimumSize = new System.Drawing.Size(120, 60);
			this.dataAccessGroupsControl.Name = "dataAccessGroupsControl";
			this.dataAccessGroupsControl.Size = new System.Drawing.Size(215, 205);
			this.dataAccessGroupsControl.TabIndex = 0;
			this.dataAccessGroupsControl.Title = "Header";
			// 
			// headerLabel
			// 
			this.headerLabel.AutoSize = true;
			this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headerLabel.Location = new System.Drawing.Point(3, 3);
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.Size = new System.Drawing.Size(52, 13);
			this.headerLabel.TabIndex = 1;
			this.headerLabel.Text = "Header:";
			// 
			// dataPanel
			// 
			this.dataPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataPanel.Location = new System.Drawing.Point(0, 25);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(406, 477);
			this.dataPanel.TabIndex = 0;
			// 
			// menuStrip1
			// 
			this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.menuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(649, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backupToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem});
			this.fileToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// backupToolStripMenuItem
			// 
			this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
			this.backupToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.backupToolStripMenuItem.Text = "&Backup";
			this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
			// 
			// restoreToolStripMenuItem
			// 
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			this.restoreToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.restoreToolStripMenuItem.Text = "&Restore";
			this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(142, 6);
			// 
			// quitToolStripMenuItem
			// 
			this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
			this.quitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
			this.quitToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.quitToolStripMenuItem.Text = "Quit";
			this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// undoToolStripMenuItem
			// 
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.undoToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.undoToolStripMenuItem.Text = "&Undo";
			this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.settingsToolStripMenuItem.Text = "Settings";
			this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
			// 
			// mainContextMenuStrip
			// 
			this.mainContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem});
			this.mainContextMenuStrip.Name = "mainContextMenuStrip";
			this.mainContextMenuStrip.Size = new System.Drawing.Size(110, 26);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.saveToolStripMenuItem.Image = global::UserAdministrator2.Properties.Resources.OK;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// userContextMenuStrip
			// 
			this.userContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripMenuItem,
            this.deleteUserToolStripMenuItem});
			this.userContextMenuStrip.Name = "userContextMenuStrip";
			this.userContextMenuStrip.Size = new System.Drawing.Size(117, 48);
			this.userContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.userContextMenuStrip_Opening);
			// 
			// addUserToolStripMenuItem
			// 
			this.addUserToolStripMenuItem.Name = "addUserToolStripMenuItem";
			this.addUserToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.addUserToolStripMenuItem.Text = "Add";
			this.addUserToolStripMenuItem.Click += new System.EventHandler(this.addUserToolStripMenuItem_Click);
			// 
			// deleteUserToolStripMenuItem
			// 
			this.deleteUserToolStripMenuItem.Image = global::UserAdministrator2.Properties.Resources.Delete;
			this.deleteUserToolStripMenuItem.Name = "deleteUserToolStripMenuItem";
			this.deleteUserToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.deleteUserToolStripMenuItem.Text = "Delete";
			this.deleteUserToolStripMenuItem.Click += new System.EventHandler(this.deleteUserToolStripMenuItem_Click);
			// 
			// functionGroupContextMenuStrip
			// 
			this.functionGroupContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFunctionGroupToolStripMenuItem,
            this.deleteFunctionGroupToolStripMenuItem});
			this.functionGroupContextMenuStrip.Name = "functionGroupContextMenuStrip";
			this.functionGroupContextMenuStrip.Size = new System.Drawing.Size(117, 48);
			this.functionGroupContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.functionGroupContextMenuStrip_Opening);
			// 
			// addFunctionGroupToolStripMenuItem
			// 
			this.addFunctionGroupToolStripMenuItem.Name = "addFunctionGroupToolStripMenuItem";
			this.addFunctionGroupToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.addFunctionGroupToolStripMenuItem.Text = "Add";
			this.addFunctionGroupToolStripMenuItem.Click += new System.EventHandler(this.addFunctionGroupToolStripMenuItem_Click);
			// 
			// deleteFunctionGroupToolStripMenuItem
			// 
			this.deleteFunctionGroupToolStripMenuItem.Image = global::UserAdministrator2.Properties.Resources.Delete;
			this.deleteFunctionGroupToolStripMenuItem.Name = "deleteFunctionGroupToolStripMenuItem";
			this.deleteFunctionGroupToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.deleteFunctionGroupToolStripMenuItem.Text = "Delete";
			this.deleteFunctionGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteFunctionGroupToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rightFileLabel});
			this.statusStrip1.Location = new System.Drawing.Point(0, 575);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(649, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// rightFileLabel
			// 
			this.rightFileLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.rightFileLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.rightFileLabel.Name = "rightFileLabel";
			this.rightFileLabel.Size = new System.Drawing.Size(65, 17);
			this.rightFileLabel.Text = "Right file: ?";
			this.rightFileLabel.Click += new System.EventHandler(this.rightFileLabel_Click);
			// 
			// dataAccessGroupContextMenuStrip
			// 
			this.dataAccessGroupContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDataAccessGroupToolStripMenuItem,
            this.deleteDataAccessGroupToolStripMenuItem});
			this.dataAccessGroupContextMenuStrip.Name = "dataAccessGroupContextMenuStrip";
			this.dataAccessGroupContextMenuStrip.Size = new System.Drawing.Size(153, 70);
			this.dataAccessGroupContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.dataAccessGroupContextMenuStrip_Opening);
			// 
			// addDataAccessGroupToolStripMenuItem
			// 
			this.addDataAccessGroupToolStripMenuItem.Name = "addDataAccessGroupToolStripMenuItem";
			this.addDataAccessGroupToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.addDataAccessGroupToolStripMenuItem.Text = "Add";
			this.addDataAccessGroupToolStripMenuItem.Click += new System.EventHandler(this.addDataAccessGroupToolStripMenuItem_Click);
			// 
			// deleteDataAccessGroupToolStripMenuItem
			// 
			this.deleteDataAccessGroupToolStripMenuItem.Name = "deleteDataAccessGroupToolStripMenuItem";
			this.deleteDataAccessGroupToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.deleteDataAccessGroupToolStripMenuItem.Text = "Delete";
			this.deleteDataAccessGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteDataAccessGroupToolStripMenuItem_Click);
			// 
			// UserAdministratorMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(649, 597);
			this.ContextMenuStrip = this.mainContextMenuStrip;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.mainSplitContainer);
			this.Controls.Add(this.controlPanel);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "UserAdministratorMainForm";
			this.Text = "AlraLio UserAdministrator";
			this.Load += new System.EventHandler(this.UserAdministratorMainForm_Load_1);
			this.controlPanel.ResumeLayout(false);
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			this.mainSplitContainer.Panel2.PerformLayout();
			this.mainSplitContainer.ResumeLayout(false);
			this.topSplitContainer.Panel1.ResumeLayout(false);
			this.topSplitContainer.Panel2.ResumeLayout(false);
			this.topSplitContainer.ResumeLayout(false);
			this.bottomSplitContainer.Panel1.ResumeLayout(false);
			this.bottomSplitContainer.Panel1.PerformLayout();
			this.bottomSplitContainer.Panel2.ResumeLayout(false);
			this.bottomSplitContainer.Panel2.PerformLayout();
			this.bottomSplitContainer.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.mainContextMenuStrip.ResumeLayout(false);
			this.userContextMenuStrip.ResumeLayout(false);
			this.functionGroupContextMenuStrip.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.dataAccessGroupContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// The context menus created with the components container are released here, before the
		/// base Form disposes its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is assigned by InitializeComponent, so it is null only if
				// construction failed before that point.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
