/*
 * Shows every data access group as an expanded tree and reports which one the user picked. The
 * constructor builds the nodes recursively with AddGroups, and each node carries its group in Tag.
 * AfterSelect copies the picked node's group into a field, and the SelectedDataAccessGroup getter
 * returns that field, so the pick can still be read after ShowDialog returns. The setter searches
 * the tree that has already been built, so it only works after construction.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using UserAdministrator2;

namespace DataAccess
{
	/// <summary>
	/// Dialog that picks one group from the tree of data access groups.
	/// </summary>
	class DataAccessGroupSelectionForm : Form
	{
		private TreeView dataAccessGroupsTree;
		private Button okButton;
		private Button cancelButton;
		private DataAccessGroup selectedDataAccessGroup;

		public DataAccessGroupSelectionForm(ReadOnlyCollection<DataAccessGroup> groups, TextManager textManager)
		{
			InitializeComponent();
			Text = textManager.GetString("SelectDataAccessGroup");
			okButton.Text = textManager.GetString("OKButtonLabel");
			cancelButton.Text = textManager.GetString("CancelButtonLabel");
			dataAccessGroupsTree.BackColor = UISettings.ControlBackgroundColor;
			// The list holds a single image at index 0, and AddGroups gives every node index 0 for
			// both the normal and the selected state.
			ImageList imageList = new ImageList();
			imageList.Images.Add(GUIHelper.DataAccessGroupImage);
			dataAccessGroupsTree.ImageList = imageList;
			AddGroups(dataAccessGroupsTree.Nodes, groups);
			dataAccessGroupsTree.ExpandAll();
		}

		/// <summary>
		/// The selection is kept here, since Mono clears the tree's selected node when the closed
		/// dialog's handle is destroyed.
		/// </summary>
		private void dataAccessGroupsTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			selectedDataAccessGroup = (DataAccessGroup)e.Node.Tag;
		}

		private void AddGroups(TreeNodeCollection nodes, ReadOnlyCollection<DataAccessGroup> groups)
		{
			foreach (DataAccessGroup group in groups)
			{
				TreeNode node = new TreeNode(group.Name, 0, 0);
				node.Tag = group;
				nodes.Add(node);
				// Recurses depth-first, so children of any depth appear under their parent; a
				// group with an empty Children list adds no child nodes.
				AddGroups(node.Nodes, group.Children);
			}
		}

		/// <summary>
		/// Null when no node is selected; setting a group that is not in the tree clears the
		/// selection.
		/// </summary>
		public DataAccessGroup SelectedDataAccessGroup
		{
			get
			{
				return selectedDataAccessGroup;
			}
			set
			{
				FindDataAccessGroupVisitor visitor = new FindDataAccessGroupVisitor(value);
				visitor.Visit(dataAccessGroupsTree.Nodes);
				dataAccessGroupsTree.SelectedNode = visitor.GroupNode;
				// The field is set here as well, so a group that is not found leaves null rather
				// than the previous pick.
				selectedDataAccessGroup = visitor.GroupNode == null ? null : value;
			}
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataAccessGroupsTree = new System.Windows.Forms.TreeView();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dataAccessGroupsTree
			// 
			this.dataAccessGroupsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataAccessGroupsTree.HideSelection = false;
			this.dataAccessGroupsTree.Location = new System.Drawing.Point(12, 12);
			this.dataAccessGroupsTree.Name = "dataAccessGroupsTree";
			this.dataAccessGroupsTree.Size = new System.Drawing.Size(260, 250);
			this.dataAccessGroupsTree.TabIndex = 0;
			this.dataAccessGroupsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dataAccessGroupsTree_AfterSelect);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(116, 268);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(197, 268);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// DataAccessGroupSelectionForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(284, 303);
			this.Controls.Add(this.dataAccessGroupsTree);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MinimizeBox = false;
			this.Name = "DataAccessGroupSelectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select data access group";
			this.ResumeLayout(false);
		}
	}
}
