/*
 * Shows and renames the data access group handed in by SetDataAccessGroup. The constructor
 * subscribes to culture changes and to the model's group updates. DataUpdate always reloads the
 * text box from the group being shown, whichever group the event names, so a rename or its undo is
 * reflected. Pressing Enter or leaving the box runs NameEntered, which skips an unchanged name,
 * handles a name already in use, and otherwise issues a NameChangeCommand.
 */
using System;
using System.Windows.Forms;

namespace UserAdministrator2
{
	/// <summary>
	/// Edits the name of one data access group; a rename goes through model.ExecuteCommand so it
	/// can be undone.
	/// </summary>
	class DataAccessGroupView : System.Windows.Forms.UserControl, IDataView
	{
		private UserAdministrator controller;
		private UserAdministratorModel model;
		private DataAccessGroup dataAccessGroup;
		private Label nameLabel;
		private TextBox groupNameTextBox;

		public DataAccessGroupView(UserAdministrator controller, UserAdministratorModel model)
		{
			InitializeComponent();
			this.controller = controller;
			this.model = model;
			groupNameTextBox.BackColor = UISettings.ControlBackgroundColor;
			// Sets the label once for the current language; the subscription below repeats this
			// after each change.
			CultureUpdate();
			model.TextManager.CultureChanged += new TextManager.CultureChangedEvent(CultureUpdate);
			model.DataAccessGroupsUpdated += new UserAdministratorModel.DataAccessGroupUpdateEvent(DataUpdate);
		}

		private UserAdministratorData Data
		{
			get
			{
				return model.Data;
			}
		}

		public void SetDataAccessGroup(DataAccessGroup dataAccessGroup)
		{
			this.dataAccessGroup = dataAccessGroup;
			DataUpdate(dataAccessGroup);
		}

		public string ViewName
		{
			get
			{
				return model.TextManager.GetString("DataAccessGroupLabel");
			}
		}

		public void SetInitialFocus()
		{
			groupNameTextBox.SelectAll();
			groupNameTextBox.Focus();
		}

		public void CultureUpdate()
		{
			nameLabel.Text = model.TextManager.GetString("Name");
		}

		private void DataUpdate(DataAccessGroup group)
		{
			// There is nothing to show until SetDataAccessGroup has stored a group.
			if (dataAccessGroup != null)
			{
				groupNameTextBox.Text = dataAccessGroup.Name;
			}
		}

		private void groupNameTextBox_Leave(object sender, EventArgs e)
		{
			NameEntered();
		}

		private void groupNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				NameEntered();
				// Marks the Enter key as handled, so the text box does no further processing of
				// it.
				e.Handled = true;
			}
		}

		private void NameEntered()
		{
			// Returning here records no command, so the data stays unmodified.
			if (dataAccessGroup.Name == groupNameTextBox.Text)
			{
				return;
			}
			// OK keeps the text selected for editing; Cancel restores the group's current name.
			if (Data.DataAccessGroupByName(groupNameTextBox.Text) != null)
			{
				if (MessageBox.Show(model.TextManager.GetString("NameAlreadyExists"), model.TextManager.GetString("NameError"), MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
				{
					// Selects from the start with a generous length, so the whole name is
					// highlighted for correction.
					groupNameTextBox.Select(0, 1000);
					groupNameTextBox.Focus();
					return;
				}
				groupNameTextBox.Text = dataAccessGroup.Name;
				return;
			}
			model.ExecuteCommand(new NameChangeCommand(dataAccessGroup, groupNameTextBox.Text));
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
			// Components are released only on an explicit Dispose, not on the finalizer path.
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
			this.nameLabel = new System.Windows.Forms.Label();
			this.groupNameTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(3, 6);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "Name:";
			// 
			// groupNameTextBox
			// 
			this.groupNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupNameTextBox.Location = new System.Drawing.Point(93, 3);
			this.groupNameTextBox.Name = "groupNameTextBox";
			this.groupNameTextBox.Size = new System.Drawing.Size(288, 20);
			this.groupNameTextBox.TabIndex = 1;
			this.groupNameTextBox.Leave += new System.EventHandler(this.groupNameTextBox_Leave);
			this.groupNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.groupNameTextBox_KeyPress);
			// 
			// DataAccessGroupView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupNameTextBox);
			this.Controls.Add(this.nameLabel);
			this.Name = "DataAccessGroupView";
			this.Size = new System.Drawing.Size(384, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	#endregion
	}
}
