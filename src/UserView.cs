/*
 * Shows one user as an editable panel: name, password, function right groups, an administrator
 * flag, and a tree with the user's data access group, its ancestors and its descendants. The view
 * never assigns the user's properties itself. Each edit becomes a command passed to
 * model.ExecuteCommand, and adding a group or picking a data access group is handed to the
 * controller. UpdateData rebuilds every control, on SetUser and whenever the model raises
 * UsersUpdated, and CultureUpdate relabels the panel on each culture change. The user field must
 * be set through SetUser before UsersUpdated fires or any handler runs, since each reads it
 * without a null check.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace UserAdministrator2 
{
  class UserView : System.Windows.Forms.UserControl, IDataView
  {
    /// <summary>
    /// Receives the requests that need a further choice: adding a function right group and
    /// selecting a data access group for the current user.
    /// </summary>
    private UserAdministrator controller;
    /// <summary>
    /// Supplies the text manager, the data set and command execution, and raises the two events the
    /// constructor subscribes to.
    /// </summary>
    private UserAdministratorModel model;
    /// <summary>
    /// The user being shown; it is null until SetUser is called.
    /// </summary>
    private User user;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TextBox userNameTextBox;
    private System.Windows.Forms.Label functionRightsLabel;
    private System.Windows.Forms.Label dataAccessRightslabel;
    private System.Windows.Forms.ListBox functionRightGroups;
    private System.Windows.Forms.Button addFunctionRightGroup;
    private System.Windows.Forms.Button removeFunctionRightGroup;
    private System.Windows.Forms.ListBox userDataAccessGroup;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Button selectDataAccessGroupButton;
    private System.Windows.Forms.ContextMenuStrip functionGroupContextMenu;
    private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
    private System.Windows.Forms.CheckBox administratorCheckBox;
    private TreeView userDataAccessGroupsTree;

    public UserView( UserAdministrator controller, UserAdministratorModel model ) 
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.controller = controller;
      this.model = model;
      // This runs after InitializeComponent so the shared background color replaces the designer
      // colors on the five input controls.
      userNameTextBox.BackColor = UISettings.ControlBackgroundColor;
      functionRightGroups.BackColor = UISettings.ControlBackgroundColor;
      userDataAccessGroupsTree.BackColor = UISettings.ControlBackgroundColor;
      userDataAccessGroup.BackColor = UISettings.ControlBackgroundColor;
      passwordTextBox.BackColor = UISettings.ControlBackgroundColor;
      CultureUpdate();
      // The subscription comes after the first CultureUpdate, so the labels are filled once now
      // and again on each later culture change.
      model.TextManager.CultureChanged += CultureUpdate;
      // Each raise rebuilds the whole panel for the current user, whichever user changed.
      model.UsersUpdated += UpdateData;
    }

    private TextManager TextManager
    {
      get
      {
        return model.TextManager;
      }
    }

    /// <summary>
    /// Switches the panel to another user and rebuilds every control from it at once.
    /// </summary>
    public void SetUser( User selectedUser )
    {
      user = selectedUser;
      UpdateData();
    }
    
    private UserAdministratorData Data
    {
      get
      {
        return model.Data;
      }
    }

    #region IDataView Members

    /// <summary>
    /// The title is looked up on each read, so it follows culture changes without a refresh.
    /// </summary>
    public string ViewName
    {
      get
      {
        return model.TextManager.GetString("UserLabel");
      }
    }

    /// <summary>
    /// Selecting the name before focusing lets the user type straight over it.
    /// </summary>
    public void SetInitialFocus()
    {
      userNameTextBox.SelectAll();
      userNameTextBox.Focus();
    }

    public bool FunctionGroupSelected
    {
      get
      {
        return functionRightGroups.SelectedItems.Count > 0;
      }
    }

    #endregion

    /// <summary>
    /// Relabels the captioned controls from the current culture and leaves the edited values
    /// untouched.
    /// </summary>
    public void CultureUpdate()
    {
      nameLabel.Text = model.TextManager.GetString( "Name" );
      dataAccessRightslabel.Text = model.TextManager.GetString("DataAccessGroupLabel");
      functionRightsLabel.Text = model.TextManager.GetString("FunctionGroupLabel");
      passwordLabel.Text = model.TextManager.GetString("PasswordLabel");
      administratorCheckBox.Text = TextManager.GetString( "Administrator" );
    }

    private void functionRightGroups_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
    {
      // Drawing is delegated because the list is owner-drawn with fixed item height.
      GUIHelper.DrawFunctionGroup( sender, e );
    }

    private void functionRightGroups_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      // Only drops that carry a FunctionRightGroup act; any other data is ignored.
      if ( e.Data.GetDataPresent( typeof( FunctionRightGroup ) ) )
      {
        FunctionRightGroup group = ( FunctionRightGroup )e.Data.GetData( typeof( FunctionRightGroup ) );
        // The view does not change the user's groups itself; it hands data, user and group to a
        // command for the model to run.
        AddUserFunctionGroupCommand command = new AddUserFunctionGroupCommand( Data, user, group );
        model.ExecuteCommand( command );
      }
    }

    /// <summary>
    /// Rebuilds every control from the user. Setting the checkbox raises CheckedChanged, which
    /// issues no command for a user who is already an administrator.
    /// </summary>
    private void UpdateData()
    {
      userNameTextBox.Text = user.Name;
      passwordTextBox.Text = user.Password;
      // A sorted copy is shown, so the user's own collection keeps its order.
      List<FunctionRightGroup> functionRightGroupList = new List<FunctionRightGroup>( user.FunctionGroupMember );
      functionRightGroupList.Sort( new NameComparer<FunctionRightGroup>() );
      functionRightGroups.Items.Clear();
      functionRightGroups.Items.AddRange( functionRightGroupList.ToArray() );
      // For a non-administrator this can only leave the box unchecked, and unchecking issues no
      // command, so a refresh never starts a command from here.
      administratorCheckBox.Checked = user.IsAdministrator;
      // Both data access controls are emptied first, so an administrator or a user without a group
      // ends up with blank controls.
      userDataAccessGroup.Items.Clear();
      userDataAccessGroupsTree.Nodes.Clear();
      // A new ImageList is created on each refresh, and the previous one released; image index 0
      // in AddNode refers to this single image.
      if ( userDataAccessGroupsTree.ImageList != null )
      {
        userDataAccessGroupsTree.ImageList.Dispose();
      }
      ImageList imageList = new ImageList();
      imageList.Images.Add( GUIHelper.DataAccessGroupImage );
      userDataAccessGroupsTree.ImageList = imageList;
      // An administrator shows no data access group even when one is set.
      if ( user.DataAccessGroupMember != null && !user.IsAdministrator )
      {
        userDataAccessGroup.Items.Add( user.DataAccessGroupMember );
        // The tree was just cleared, so this starting node is empty and the first AddNode places
        // its group at the root.
        TreeNode currentNode = userDataAccessGroupsTree.TopNode;

        // Each group is asked for its parent chain down to the user's group, and any chain
        // returned is added in list order, each node under the previous one. A null result adds
        // nothing. currentNode carries over from one group to the next.
        foreach ( DataAccessGroup accessGroup in model.Data.DataAccessGroups )
        {
          List<DataAccessGroup> parents = DataAccessGroup.GetParents( accessGroup, user.DataAccessGroupMember );
          if ( parents != null )
          {
            foreach ( DataAccessGroup parent in parents )
            {
              currentNode = AddNode( currentNode, parent );
            }
          }
        }
        // The user's own group goes under the last ancestor added, or at the root when no chain
        // was found.
        TreeNode node = AddNode( currentNode, user.DataAccessGroupMember );
        // The highlight marks the user's own group among its ancestors and descendants.
        node.BackColor = Color.RoyalBlue;
        // Descendants are added depth first beneath the highlighted node.
        FillChildNodes( node, user.DataAccessGroupMember );
        userDataAccessGroupsTree.ExpandAll();
      }
    }

    /// <summary>
    /// Recurses once per level, so every group below parentGroup gets a node, nested the same way
    /// the groups are.
    /// </summary>
    private void FillChildNodes( TreeNode parent, DataAccessGroup parentGroup )
    {
      foreach ( DataAccessGroup childGroup in parentGroup.Children )
      {
        TreeNode child = AddNode( parent, childGroup );
        FillChildNodes( child, childGroup );
      }
    }

    /// <summary>
    /// The node is labeled with the group name and tagged with the group, and image index 0 is the
    /// single image UpdateData puts in the list. A null parent adds the node at the root.
    /// </summary>
    private TreeNode AddNode( TreeNode parent, DataAccessGroup group )
    {
      TreeNode node = new TreeNode( group.Name, 0, 0 );
      node.Tag = group;
      if ( parent == null )
      {
        userDataAccessGroupsTree.Nodes.Add( node );
      }
      else
      {
        parent.Nodes.Add( node );
      }
      return node;
    }

    /// <summary>
    /// The argument is ignored; the rebuild always uses the user set through SetUser.
    /// </summary>
    private void UpdateData( User user )
    {
      UpdateData();
    }

    /// <summary>
    /// The left button starts a drag of the selected group. The right button first selects the item
    /// under the pointer, so the context menu acts on that item.
    /// </summary>
    private void functionRightGroups_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if ( e.Button == System.Windows.Forms.MouseButtons.Left )
      {
        if ( functionRightGroups.SelectedItem != null )
        {
          // The call is made on the view, not the list, and returns only when the drag ends.
          DoDragDrop( functionRightGroups.SelectedItem, System.Windows.Forms.DragDropEffects.Copy | System.Windows.Forms.DragDropEffects.Move );
        }
      }
      else if ( e.Button == System.Windows.Forms.MouseButtons.Right )
      {
        // Clicking empty space gives no match and clears the selection, so the Opening handler
        // then disables Remove.
        functionRightGroups.SelectedIndex = functionRightGroups.IndexFromPoint( e.Location );
      }
    }

    private void functionRightGroups_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if ( e.Data.GetDataPresent( typeof( FunctionRightGroup ) ) )
      {
        // Copy is the only effect offered, matching a drop that adds a group rather than moving
        // it.
        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
      }
    }

    private void userNameTextBox_Leave(object sender, System.EventArgs e)
    {
      // Leaving the box and pressing Enter both commit the name through the same path.
      NameEntered();
    }

    private void userNameTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if ( e.KeyChar == '\r' )
      {
        NameEntered();
        // Marking the key handled stops the carriage return from being processed further by the
        // text box.
        e.Handled = true;
      }
    }

    private void NameEntered()
    {
      // An unchanged name returns at once, so passing through the box without editing issues no
      // command.
      if ( user.Name == userNameTextBox.Text )
      {
        return;
      }
      // When the name belongs to another user, an error box opens. OK keeps the typed text
      // selected for correction, and Cancel puts the current name back.
      if ( Data.UserByName( userNameTextBox.Text ) != null )
      {
        if ( MessageBox.Show( model.TextManager.GetString( "NameAlreadyExists" ), model.TextManager.GetString("NameError"), MessageBoxButtons.OKCancel, MessageBoxIcon.Error ) == DialogResult.OK )
        {
          // This selects from the start of the text, up to 1000 characters, so the whole name can
          // be retyped.
          userNameTextBox.Select( 0, 1000 );
          userNameTextBox.Focus();
          return;
        }
        userNameTextBox.Text = user.Name;
        return;
      }
      // The rename goes through NameChangeCommand, which records the old name so the change can be
      // undone.
      NameChangeCommand command = new NameChangeCommand( user, userNameTextBox.Text );
      model.ExecuteCommand( command );
    }

    private void addFunctionRightGroup_Click(object sender, System.EventArgs e)
    {
      AddFunctionRightGroup();
    }

    private void addToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      AddFunctionRightGroup();
    }

    /// <summary>
    /// The plus button and the context menu's Add both route here and defer to the controller for
    /// the current user.
    /// </summary>
    private void AddFunctionRightGroup()
    {
      controller.AddFunctionRightGroup( user );
    }

    private void removeFunctionRightGroup_Click(object sender, System.EventArgs e)
    {
      // The cast gives null when nothing is selected, and RemoveFunctionRight then does nothing.
      RemoveFunctionRight( ( FunctionRightGroup )functionRightGroups.SelectedItem );
    }

    private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      RemoveFunctionRight( ( FunctionRightGroup )functionRightGroups.SelectedItem );
    }

    private void RemoveFunctionRight( FunctionRightGroup group )
    {
      if ( group != null )
      {
        model.ExecuteCommand( new RemoveFunctionRightGroupCommand( model, user, group ) );
      }
    }

    private void functionGroupContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Only Remove depends on the selection; Add keeps whatever state it has.
      removeToolStripMenuItem.Enabled = functionRightGroups.SelectedItem != null;
    }

    private void userDataAccessGroup_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
    {
      // Drawing is delegated because this list is also owner-drawn.
      GUIHelper.DrawDataAccessGroup( sender, e );
    }

    private void userDataAccessGroup_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if ( e.Data.GetDataPresent( typeof( DataAccessGroup ) ) )
      {
        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
      }
    }

    private void userDataAccessGroup_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if ( e.Data.GetDataPresent( typeof( DataAccessGroup ) ) )
      {
        // The dropped group becomes the user's data access group through a command, not by direct
        // assignment.
        model.ExecuteCommand( new SetDataAccessGroupCommand( model, user, ( DataAccessGroup )e.Data.GetData( typeof( DataAccessGroup ) ), user ) );
      }
    }

    /// <summary>
    /// Runs on both Enter and Leave, so an unchanged password must return early to avoid an
    /// empty command.
    /// </summary>
    private void passwordTextBox_Enter(object sender, System.EventArgs e)
    {
      UpdatePassword();
    }

    private void passwordTextBox_Leave(object sender, System.EventArgs e)
    {
      UpdatePassword();
    }

    private void UpdatePassword()
    {
      // A password never set shows as an empty box.
      if ( ( user.Password ?? "" ) == passwordTextBox.Text )
      {
        return;
      }
      // On Enter the box normally still holds the saved value, so it is Leave that issues the
      // command. A cleared box on a user with a password sets the password to an empty string.
      model.ExecuteCommand( new UpdatePasswordCommand( user, passwordTextBox.Text ) );
    }

    private void selectDataAccessGroupButton_Click(object sender, System.EventArgs e)
    {
      // The view only passes the current user along; the choice of group happens in the
      // controller.
      controller.SelectDataAccessGroup( user );
    }

    private void administratorCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // Unchecking issues no command; only checking assigns the administrator group, and a
      // refresh of an administrator's panel changes nothing.
      if ( administratorCheckBox.Checked && !user.IsAdministrator )
      {
        model.ExecuteCommand( new SetDataAccessGroupCommand( model, user, DataAccessGroup.AdministratorGroup, user ) );
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The designer container owns the context menu and is released before the base control
      // disposes its child controls.
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.nameLabel = new System.Windows.Forms.Label();
      this.userNameTextBox = new System.Windows.Forms.TextBox();
      this.functionRightsLabel = new System.Windows.Forms.Label();
      this.dataAccessRightslabel = new System.Windows.Forms.Label();
      this.functionRightGroups = new System.Windows.Forms.ListBox();
      this.functionGroupContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addFunctionRightGroup = new System.Windows.Forms.Button();
      this.removeFunctionRightGroup = new System.Windows.Forms.Button();
      this.userDataAccessGroup = new System.Windows.Forms.ListBox();
      this.passwordLabel = new System.Windows.Forms.Label();
      this.passwordTextBox = new System.Windows.Forms.TextBox();
      this.selectDataAccessGroupButton = new System.Windows.Forms.Button();
      this.administratorCheckBox = new System.Windows.Forms.CheckBox();
      this.userDataAccessGroupsTree = new System.Windows.Forms.TreeView();
      this.functionGroupContextMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // nameLabel
      // 
      this.nameLabel.AutoSize = true;
      this.nameLabel.Location = new System.Drawing.Point( 3, 6 );
      this.nameLabel.Name = "nameLabel";
      this.nameLabel.Size = new System.Drawing.Size( 38, 13 );
      this.nameLabel.TabIndex = 0;
      this.nameLabel.Text = "Name:";
      // 
      // userNameTextBox
      // 
      this.userNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userNameTextBox.BackColor = System.Drawing.Color.Gray;
      this.userNameTextBox.Location = new System.Drawing.Point( 150, 3 );
      this.userNameTextBox.Name = "userNameTextBox";
      this.userNameTextBox.Size = new System.Drawing.Size( 151, 20 );
      this.userNameTextBox.TabIndex = 1;
      this.userNameTextBox.Leave += new System.EventHandler( this.userNameTextBox_Leave );
      this.userNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.userNameTextBox_KeyPress );
      // 
      // functionRightsLabel
      // 
      this.functionRightsLabel.AutoSize = true;
      this.functionRightsLabel.Location = new System.Drawing.Point( 3, 37 );
      this.functionRightsLabel.Name = "functionRightsLabel";
      this.functionRightsLabel.Size = new System.Drawing.Size( 109, 13 );
      this.functionRightsLabel.TabIndex = 2;
      this.functionRightsLabel.Text = "Function right groups:";
      // 
      // dataAccessRightslabel
      // 
      this.dataAccessRightslabel.AutoSize = true;
      this.dataAccessRightslabel.Location = new System.Drawing.Point( 3, 117 );
      this.dataAccessRightslabel.Name = "dataAccessRightslabel";
      this.dataAccessRightslabel.Size = new System.Drawing.Size( 98, 13 );
      this.dataAccessRightslabel.TabIndex = 3;
      this.dataAccessRightslabel.Text = "Data access rights:";
      // 
      // functionRightGroups
      // 
      this.functionRightGroups.AllowDrop = true;
      this.functionRightGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.functionRightGroups.BackColor = System.Drawing.Color.Gray;
      this.functionRightGroups.ContextMenuStrip = this.functionGroupContextMenu;
      this.functionRightGroups.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.functionRightGroups.FormattingEnabled = true;
      this.functionRightGroups.IntegralHeight = false;
      this.functionRightGroups.Location = new System.Drawing.Point( 150, 37 );
      this.functionRightGroups.Name = "functionRightGroups";
      this.functionRightGroups.Size = new System.Drawing.Size( 128, 74 );
      this.functionRightGroups.TabIndex = 6;
      this.functionRightGroups.DrawItem += new System.Windows.Forms.DrawItemEventHandler( this.functionRightGroups_DrawItem );
      this.functionRightGroups.DragOver += new System.Windows.Forms.DragEventHandler( this.functionRightGroups_DragOver );
      this.functionRightGroups.DragDrop += new System.Windows.Forms.DragEventHandler( this.functionRightGroups_DragDrop );
      this.functionRightGroups.MouseDown += new System.Windows.Forms.MouseEventHandler( this.functionRightGroups_MouseDown );
      // 
      // functionGroupContextMenu
      // 
      this.functionGroupContextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.removeToolStripMenuItem} );
      this.functionGroupContextMenu.Name = "functionGroupContextMenu";
      this.functionGroupContextMenu.Size = new System.Drawing.Size( 125, 48 );
      this.functionGroupContextMenu.Opening += new System.ComponentModel.CancelEventHandler( this.functionGroupContextMenu_Opening );
      // 
      // addToolStripMenuItem
      // 
      this.addToolStripMenuItem.Image = global::UserAdministrator2.Properties.Resources.AddFunctionGroup;
      this.addToolStripMenuItem.Name = "addToolStripMenuItem";
      this.addToolStripMenuItem.Size = new System.Drawing.Size( 124, 22 );
      this.addToolStripMenuItem.Text = "Add";
      this.addToolStripMenuItem.Click += new System.EventHandler( this.addToolStripMenuItem_Click );
      // 
      // removeToolStripMenuItem
      // 
      this.removeToolStripMenuItem.Image = global::UserAdministrator2.Properties.Resources.Delete;
      this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
      this.removeToolStripMenuItem.Size = new System.Drawing.Size( 124, 22 );
      this.removeToolStripMenuItem.Text = "Remove";
      this.removeToolStripMenuItem.Click += new System.EventHandler( this.removeToolStripMenuItem_Click );
      // 
      // addFunctionRightGroup
      // 
      this.addFunctionRightGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.addFunctionRightGroup.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
      this.addFunctionRightGroup.Location = new System.Drawing.Point( 284, 37 );
      this.addFunctionRightGroup.Name = "addFunctionRightGroup";
      this.addFunctionRightGroup.Size = new System.Drawing.Size( 17, 17 );
      this.addFunctionRightGroup.TabIndex = 7;
      this.addFunctionRightGroup.Text = "+";
      this.addFunctionRightGroup.UseVisualStyleBackColor = true;
      this.addFunctionRightGroup.Click += new System.EventHandler(this.addFunctionRightGroup_Click);
      // 
      // removeFunctionRightGroup
      // 
      this.removeFunctionRightGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.removeFunctionRightGroup.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
      this.removeFunctionRightGroup.Location = new System.Drawing.Point( 284, 60 );
      this.removeFunctionRightGroup.Name = "removeFunctionRightGroup";
      this.removeFunctionRightGroup.Size = new System.Drawing.Size( 17, 17 );
      this.removeFunctionRightGroup.TabIndex = 8;
      this.removeFunctionRightGroup.Text = "-";
      this.removeFunctionRightGroup.UseVisualStyleBackColor = true;
      this.removeFunctionRightGroup.Click += new System.EventHandler(this.removeFunctionRightGroup_Click);
      // 
      // userDataAccessGroup
      // 
      this.userDataAccessGroup.AllowDrop = true;
      this.userDataAccessGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userDataAccessGroup.BackColor = System.Drawing.Color.Gray;
      this.userDataAccessGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.userDataAccessGroup.FormattingEnabled = true;
      this.userDataAccessGroup.Location = new System.Drawing.Point( 150, 117 );
      this.userDataAccessGroup.Name = "userDataAccessGroup";
      this.userDataAccessGroup.Size = new System.Drawing.Size( 128, 17 );
      this.userDataAccessGroup.TabIndex = 9;
      this.userDataAccessGroup.DrawItem += new System.Windows.Forms.DrawItemEventHandler( this.userDataAccessGroup_DrawItem );
      this.userDataAccessGroup.DragOver += new System.Windows.Forms.DragEventHandler( this.userDataAccessGroup_DragOver );
      this.userDataAccessGroup.DragDrop += new System.Windows.Forms.DragEventHandler( this.userDataAccessGroup_DragDrop );
      // 
      // passwordLabel
      // 
      this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.passwordLabel.AutoSize = true;
      this.passwordLabel.Location = new System.Drawing.Point( 3, 323 );
      this.passwordLabel.Name = "passwordLabel";
      this.passwordLabel.Size = new System.Drawing.Size( 56, 13 );
      this.passwordLabel.TabIndex = 10;
      this.passwordLabel.Text = "Password:";
      // 
      // passwordTextBox
      // 
      this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.passwordTextBox.BackColor = System.Drawing.Color.Gray;
      this.passwordTextBox.Location = new System.Drawing.Point( 150, 320 );
      this.passwordTextBox.Name = "passwordTextBox";
      this.passwordTextBox.PasswordChar = '*';
      this.passwordTextBox.Size = new System.Drawing.Size( 151, 20 );
      this.passwordTextBox.TabIndex = 11;
      this.passwordTextBox.Leave += new System.EventHandler( this.passwordTextBox_Leave );
      this.passwordTextBox.Enter += new System.EventHandler( this.passwordTextBox_Enter );
      // 
      // selectDataAccessGroupButton
      // 
      this.selectDataAccessGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.selectDataAccessGroupButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
      this.selectDataAccessGroupButton.Location = new System.Drawing.Point( 284, 117 );
      this.selectDataAccessGroupButton.Name = "selectDataAccessGroupButton";
      this.selectDataAccessGroupButton.Size = new System.Drawing.Size( 17, 17 );
      this.selectDataAccessGroupButton.TabIndex = 12;
      this.selectDataAccessGroupButton.Text = "...";
      this.selectDataAccessGroupButton.UseVisualStyleBackColor = true;
      this.selectDataAccessGroupButton.Click += new System.EventHandler(this.selectDataAccessGroupButton_Click);
      // 
      // administratorCheckBox
      // 
      this.administratorCheckBox.AutoSize = true;
      this.administratorCheckBox.Location = new System.Drawing.Point( 150, 159 );
      this.administratorCheckBox.Name = "administratorCheckBox";
      this.administratorCheckBox.Size = new System.Drawing.Size( 86, 17 );
      this.administratorCheckBox.TabIndex = 13;
      this.administratorCheckBox.Text = "Administrator";
      this.administratorCheckBox.UseVisualStyleBackColor = true;
      this.administratorCheckBox.CheckedChanged += new System.EventHandler(this.administratorCheckBox_CheckedChanged);
      // 
      // userDataAccessGroupsTree
      // 
      this.userDataAccessGroupsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userDataAccessGroupsTree.Location = new System.Drawing.Point( 150, 182 );
      this.userDataAccessGroupsTree.Name = "userDataAccessGroupsTree";
      this.userDataAccessGroupsTree.Size = new System.Drawing.Size( 151, 132 );
      this.userDataAccessGroupsTree.TabIndex = 14;
      // 
      // UserView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.selectDataAccessGroupButton);
      this.Controls.Add(this.userDataAccessGroupsTree);
      this.Controls.Add(this.administratorCheckBox);
      this.Controls.Add(this.passwordTextBox);
      this.Controls.Add(this.passwordLabel);
      this.Controls.Add(this.removeFunctionRightGroup);
      this.Controls.Add(this.addFunctionRightGroup);
      this.Controls.Add(this.userDataAccessGroup);
      this.Controls.Add(this.functionRightGroups);
      this.Controls.Add(this.dataAccessRightslabel);
      this.Controls.Add(this.functionRightsLabel);
      this.Controls.Add(this.userNameTextBox);
      this.Controls.Add(this.nameLabel);
      this.Name = "UserView";
      this.Size = new System.Drawing.Size(304, 378);
      this.functionGroupContextMenu.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
