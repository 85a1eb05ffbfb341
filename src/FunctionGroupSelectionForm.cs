/*
 * Lists function groups alphabetically, drawn by GUIHelper.DrawFunctionGroup, and hands back the
 * picked ones through Groups. The constructor sorts a copy of the passed collection, so the
 * caller's order is left untouched. The selection handler keeps OK disabled while nothing is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using UserAdministrator2;

namespace FunctionAccess
{
	/// <summary>
	/// Dialog that picks a function group from a list sorted by name; OK is enabled only while a
	/// group is selected.
	/// </summary>
	class FunctionGroupSelectionForm : Form
	{
		private ListBox functionGroupsListBox;
		private Button okButton;
		private Button cancelButton;

		public FunctionGroupSelectionForm(ReadOnlyCollection<FunctionRightGroup> groups, TextManager textManager)
		{
			InitializeComponent();
			Text = textManager.GetString("SelectFunctionGroup");
			okButton.Text = textManager.GetString("OKButtonLabel");
			cancelButton.Text = textManager.GetString("CancelButtonLabel");
			functionGroupsListBox.BackColor = UISettings.ControlBackgroundColor;
			List<FunctionRightGroup> sortedGroups = new List<FunctionRightGroup>(groups);
			// For example, groups given as Sales, Audit are listed as Audit, Sales.
			sortedGroups.Sort(new NameComparer<FunctionRightGroup>());
			functionGroupsListBox.Items.AddRange(sortedGroups.ToArray());
		}

		public ReadOnlyCollection<FunctionRightGroup> Groups
		{
			get
			{
				// Built fresh from the list box's selected items on each read. With the list box's
				// default single selection it holds at most one group, and it is empty when
				// nothing is selected.
				List<FunctionRightGroup> selectedGroups = new List<FunctionRightGroup>();
				foreach (FunctionRightGroup group in functionGroupsListBox.SelectedItems)
				{
					selectedGroups.Add(group);
				}
				return selectedGroups.AsReadOnly();
			}
		}

		private void functionGroupsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			okButton.Enabled = functionGroupsListBox.SelectedItems.Count > 0;
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.functionGroupsListBox = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// functionGroupsListBox
			// 
			this.functionGroupsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.functionGroupsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.functionGroupsListBox.IntegralHeight = false;
			this.functionGroupsListBox.ItemHeight = 16;
			this.functionGroupsListBox.Location = new System.Drawing.Point(12, 12);
			this.functionGroupsListBox.Name = "functionGroupsListBox";
			this.functionGroupsListBox.Size = new System.Drawing.Size(260, 250);
			this.functionGroupsListBox.TabIndex = 0;
			this.functionGroupsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(GUIHelper.DrawFunctionGroup);
			this.functionGroupsListBox.SelectedIndexChanged += new System.EventHandler(this.functionGroupsListBox_SelectedIndexChanged);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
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
			// FunctionGroupSelectionForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(284, 303);
			this.Controls.Add(this.functionGroupsListBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MinimizeBox = false;
			this.Name = "FunctionGroupSelectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select function group";
			this.ResumeLayout(false);
		}
	}
}
