/*
 * Offers a fixed list of language choices and applies the chosen one only when OK is clicked.
 * Cancel closes the dialog without calling ChangeCulture, so the language stays as it was.
 */
using System;
using System.Windows.Forms;

namespace UserAdministrator2
{
	/// <summary>
	/// Lets the user choose the language; OK hands the choice to TextManager.ChangeCulture, which
	/// relabels the open views and stores it.
	/// </summary>
	class SettingsForm : Form
	{
		private UserAdministrator controller;
		private UserAdministratorModel model;
		private Label languageLabel;
		private ComboBox languageComboBox;
		private Button okButton;
		private Button cancelButton;

		public SettingsForm(UserAdministrator controller, UserAdministratorModel model)
		{
			InitializeComponent();
			this.controller = controller;
			this.model = model;
			Text = model.TextManager.GetString("Settings");
			languageLabel.Text = model.TextManager.GetString("Language");
			okButton.Text = model.TextManager.GetString("OKButtonLabel");
			cancelButton.Text = model.TextManager.GetString("CancelButtonLabel");
			// "OperatingSystem" stands for the operating system's language and is chosen when the
			// current language is none of the others.
			languageComboBox.Items.AddRange(new object[] { "OperatingSystem", "en", "de" });
			// IndexOf gives -1 for a culture that is not listed, and Math.Max turns that into 0.
			// So "de" selects index 2, while "fr" selects "OperatingSystem".
			languageComboBox.SelectedIndex = Math.Max(0, languageComboBox.Items.IndexOf(model.TextManager.CurrentCulture));
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// SelectedItem is never null here, because the constructor always selects an item in a
			// drop-down list. The dialog closes through the OK button's DialogResult once this
			// handler has returned.
			model.TextManager.ChangeCulture((string)languageComboBox.SelectedItem);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.languageLabel = new System.Windows.Forms.Label();
			this.languageComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// languageLabel
			// 
			this.languageLabel.AutoSize = true;
			this.languageLabel.Location = new System.Drawing.Point(12, 15);
			this.languageLabel.Name = "languageLabel";
			this.languageLabel.Size = new System.Drawing.Size(55, 13);
			this.languageLabel.TabIndex = 0;
			this.languageLabel.Text = "Language";
			// 
			// languageComboBox
			// 
			this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageComboBox.FormattingEnabled = true;
			this.languageComboBox.Location = new System.Drawing.Point(93, 12);
			this.languageComboBox.Name = "languageComboBox";
			this.languageComboBox.Size = new System.Drawing.Size(160, 21);
			this.languageComboBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(97, 48);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(178, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(265, 83);
			this.Controls.Add(this.languageLabel);
			this.Controls.Add(this.languageComboBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
