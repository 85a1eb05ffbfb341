/*
 * Edits one function right group: a text box holds the group's name, and a check-box tree shows
 * the function rights of the application picked in the combo box, checked where the group has the
 * right. A user check or uncheck builds a ChangeFunctionRightCommand for the node and its whole
 * subtree and runs it through the model. A name edit runs a NameChangeCommand the same way. The
 * model's DataUpdated and culture events redraw the name and the tree from the group.
 * SetFunctionRightGroup must be called before data updates or name edits, because those read the
 * group without a null check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace UserAdministrator2
{
	class FunctionRightsView: System.Windows.Forms.UserControl, IDataView
	{
		private System.Windows.Forms.Label applicationLabel;
		private System.Windows.Forms.ComboBox applicationComboBox;
		private System.Windows.Forms.TreeView rightsTree;

		FunctionRightGroup rightsGroup;
		UserAdministrator controller;
		UserAdministratorModel model;
		private TextBox groupNameTextBox;
		private Label nameLabel;

		public FunctionRightsView(UserAdministrator controller, UserAdministratorModel model)
		{
			InitializeComponent();
			this.controller = controller;
			this.model = model;
			// Binding the data source can select the first application and fire
			// SelectedIndexChanged; FillRights returns at once while no group is set, so the tree
			// stays empty until SetFunctionRightGroup.
			applicationComboBox.DataSource = model.Applications;
			applicationComboBox.BackColor = UISettings.ControlBackgroundColor;
			groupNameTextBox.BackColor = UISettings.ControlBackgroundColor;
			rightsTree.BackColor = UISettings.ControlBackgroundColor;
			ImageList imageList = new ImageList();
			imageList.Images.Add(GUIHelper.GetImage("RightIcon"));
			rightsTree.ImageList = imageList;
			CultureUpdate();
			rightsTree.AfterCheck += new TreeViewEventHandler(rightsTree_AfterCheck);
			model.TextManager.CultureChanged += new TextManager.CultureChangedEvent(CultureUpdate);
			model.DataUpdated += new UserAdministratorModel.DataUpdateEvent(DataUpdate);
		}

		private UserAdministratorData Data
		{
			get
			{
				return model.Data;
			}
		}

		public void SetFunctionRightGroup(FunctionRightGroup rightsGroup)
		{
			// The group is stored before the tree is filled because FillRights skips every node
			// while it is null; DataUpdate then writes the name into the text box.
			this.rightsGroup = rightsGroup;
			FillRightsTree();
			DataUpdate();
		}

		void rightsTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only mouse and keyboard changes count. Checks set from code by FillRights or
			// UpdateNode come with TreeViewAction.Unknown and are skipped, which keeps the
			// UpdateNode call below from re-entering this handler.
			if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
			{
				ChangeFunctionRightCommand command = new ChangeFunctionRightCommand(
					rightsGroup,
					e.Node.Checked);
				// Collects the value of the clicked node and of every descendant, so checking a
				// parent grants, and unchecking revokes, the whole subtree in one command.
				SetRight(e.Node, command);
				model.ExecuteCommand(command);
				// Rereads the clicked node and its subtree from the group so that the child check
				// boxes show the command's result.
				UpdateNode(e.Node);
				model.Data.SetModified();
			}
		}

		// Recurse over succesor rights to set the changed right to command
		private void SetRight(TreeNode node, ChangeFunctionRightCommand command)
		{
			FunctionRight changedRight = (FunctionRight)node.Tag;
			command.SaveRight(changedRight.Value);
			foreach (TreeNode successorNode in node.Nodes)
			{
				SetRight(successorNode, command);
			}
		}

		public string ViewName
		{
			get
			{
				return model.TextManager.GetString("FunctionGroupLabel");
			}
		}

		public void SetInitialFocus()
		{
			// Selecting all first lets the user type over the current name straight away.
			groupNameTextBox.SelectAll();
			groupNameTextBox.Focus();
		}

		private void applicationComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillRightsTree();
		}

		private void FillRightsTree()
		{
			rightsTree.Nodes.Clear();
			UserAdminApplication application = (UserAdminApplication)applicationComboBox.SelectedItem;
			foreach (FunctionRight right in application.FunctionRights)
			{
				FillRights(rightsTree.Nodes, right);
			}
			rightsTree.ExpandAll();
		}

		public void FillRights(TreeNodeCollection nodes, FunctionRight right)
		{
			if (rightsGroup == null)
			{
				return;
			}
			// Image index 0 is the single RightIcon in the tree's image list; a node is created
			// for this right and, recursively, for each of its sub-rights.
			TreeNode node = new TreeNode(GetRightName(right), 0, 0);
			node.Tag = right;
			if (rightsGroup.HasRight(right.Value))
			{
				node.Checked = true;
			}
			nodes.Add(node);
			foreach (FunctionRight nextRight in right.FunctionRights)
			{
				FillRights(node.Nodes, nextRight);
			}
		}

		private void UpdateRightsTree()
		{
			UpdateNodes(rightsTree.Nodes);
		}

		private void UpdateNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				UpdateNode(node);
			}
		}

		private string GetRightName(FunctionRight right)
		{
			return right.DisplayName;
		}

		private void UpdateNode(TreeNode node)
		{
			FunctionRight right = (FunctionRight)node.Tag;
			node.Text = GetRightName(right);
			// The text is reread so that a culture change renames the nodes; the check state is
			// set from the group, a change that AfterCheck ignores.
			node.Checked = rightsGroup.HasRight(right.Value);
			UpdateNodes(node.Nodes);
		}

		private void applicationComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Index -1 arrives when there is no item to draw, such as an empty list.
			if (e.Index == -1)
			{
				return;
			}
			ComboBox comboBox = (ComboBox)sender;
			GUIHelper.DrawItemBackground(sender as Control, e);
			Image applicationIcon = GUIHelper.GetImage("ApplicationIcon");
			// The icon is drawn 2 pixels from the left, and the name starts 5 pixels past the
			// icon's width; with a 16-pixel icon and Bounds.X of 0, the text starts at x 21.
			e.Graphics.DrawImage(applicationIcon, new Point(2, e.Bounds.Y));
			UserAdminApplication application = (UserAdminApplication)comboBox.Items[e.Index];
			e.Graphics.DrawString(
				application.Name,
				comboBox.Font,
				Brushes.Black,
				e.Bounds.X + applicationIcon.Width + 5,
				e.Bounds.Y);
		}

		public void CultureUpdate()
		{
			nameLabel.Text = model.TextManager.GetString("Name");
			applicationLabel.Text = model.TextManager.GetString("Application");
			UpdateRightsTree();
		}

		public void DataUpdate()
		{
			// Overwrites any unsaved text in the box with the group's stored name.
			groupNameTextBox.Text = rightsGroup.Name;
			UpdateRightsTree();
		}

		private void groupNameTextBox_Leave(object sender, EventArgs e)
		{
			NameEntered();
		}

		private void groupNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter commits the name; marking the key handled stops the text box from processing
			// it further.
			if (e.KeyChar == '\r')
			{
				NameEntered();
				e.Handled = true;
			}
		}

		private void NameEntered()
		{
			if (rightsGroup.Name == groupNameTextBox.Text)
			{
				return;
			}
			// Names are checked against the other function groups. OK keeps the text selected for
			// editing; Cancel restores the group's current name.
			if (Data.FunctionRightGroupByName(groupNameTextBox.Text) != null)
			{
				if (MessageBox.Show("Name already exists!", "Name error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)

	 			{
					groupNameTextBox.Select(0, 1000);
					groupNameTextBox.Focus();
					return;
				}
				groupNameTextBox.Text = rightsGroup.Name;
				return;
			}
			// The rename goes through the model as a command, the same way right changes do.
			NameChangeCommand command = new NameChangeCommand(rightsGroup, groupNameTextBox.Text);
			model.ExecuteCommand(command);
		}

	#region Component Designer generated code
		/// <summary> 
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.applicationLabel = new System.Windows.Forms.Label();
            this.applicationComboBox = new System.Windows.Forms.ComboBox();
            this.rightsTree = new System.Windows.Forms.TreeView();
            this.groupNameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // applicationLabel
            // 
            this.applicationLabel.AutoSize = true;
            this.applicationLabel.Location = new System.Drawing.Point(3, 41);
            this.applicationLabel.Name = "applicationLabel";
            this.applicationLabel.Size = new System.Drawing.Size(62, 13);
            this.applicationLabel.TabIndex = 0;
            this.applicationLabel.Text = "Application:";
            // 
            // applicationComboBox
            // 
            this.applicationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.applicationComboBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.applicationComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.applicationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.applicationComboBox.FormattingEnabled = true;
            this.applicationComboBox.Location = new System.Drawing.Point(93, 38);
            this.applicationComboBox.Name = "applicationComboBox";
            this.applicationComboBox.Size = new System.Drawing.Size(288, 21);
            this.applicationComboBox.TabIndex = 1;
            this.applicationComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.applicationComboBox_DrawItem);
            this.applicationComboBox.SelectedIndexChanged += new System.EventHandler(this.applicationComboBox_SelectedIndexChanged);
            // 
            // rightsTree
            // 
            this.rightsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rightsTree.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rightsTree.CheckBoxes = true;
            this.rightsTree.Location = new System.Drawing.Point(93, 65);
            this.rightsTree.Name = "rightsTree";
            this.rightsTree.Size = new System.Drawing.Size(288, 317);
            this.rightsTree.TabIndex = 2;
            // 
            // groupNameTextBox
            // 
            this.groupNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNameTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.groupNameTextBox.Location = new System.Drawing.Point(93, 3);
            this.groupNameTextBox.Name = "groupNameTextBox";
            this.groupNameTextBox.Size = new System.Drawing.Size(288, 20);
            this.groupNameTextBox.TabIndex = 4;
            this.groupNameTextBox.Leave += new System.EventHandler(this.groupNameTextBox_Leave);
            this.groupNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.groupNameTextBox_KeyPress);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "Name:";
            // 
            // FunctionRightsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupNameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.rightsTree);
            this.Controls.Add(this.applicationComboBox);
            this.Controls.Add(this.applicationLabel);
            this.Name = "FunctionRightsView";
            this.Size = new System.Drawing.Size(384, 385);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	#endregion
	}
}
