/*
 * A titled panel with a header strip and a collapse button, meant to sit directly in one panel of
 * a SplitContainer. The content panel holds at most one control, docked to fill it. Collapsing
 * moves the parent's splitter so this panel shrinks to 35 pixels and stores the previous splitter
 * distance, and expanding restores that distance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace UserAdministrator2
{
	public class HeaderControl : UserControl
	{
		private Button collapseButton;
		
		protected Panel contentPanel;
		private PictureBox pictureBoxL;
		private PictureBox pictureBoxR;
		private PictureBox pictureBox1;
		private Label headerLabel;

		private int originalSize;

		public HeaderControl()
		{
			InitializeComponent();
		}

		public delegate void DrawItem(object sender, DrawItemEventArgs e);
		
		public string Title
		{
			get
			{
				return headerLabel.Text;
			}
			set
			{
				// Auto-sizing with a single border lets the header label grow to fit the new
				// title.
				headerLabel.AutoSize = true;
				headerLabel.Text = value;
				headerLabel.BorderStyle = BorderStyle.FixedSingle;
			}
		}
		
		public Panel ContentPanel
		{
			get
			{
				return contentPanel;
			}
		}
		
		public Control Control
		{
			get
			{
				if (contentPanel.Controls.Count == 0)
				{
					return null;
				}
				return contentPanel.Controls[0];
			}
			set
			{
				// Clearing first keeps at most one child, which the getter reads back as
				// Controls[0]; a null value leaves the panel empty.
				contentPanel.Controls.Clear();
				if (value != null)
				{
					contentPanel.Controls.Add(value);
					value.Dock = DockStyle.Fill;
					value.Visible = true;
				}
			}
		}
		
		public bool CollapseButtonVisible
		{
			get
			{
				return collapseButton.Visible;
			}
			set
			{
				collapseButton.Visible = value;
			}
		}
		
		private bool IsMinimized(Panel panel)
		{
			return panel.Size.Height <= 35; // SplitContainer Panel1MinSize and Panel2MinSize
		}
		
		private SplitContainer ParentSplitContainer
		{
			get
			{
				// Requires Parent to be a SplitterPanel inside a SplitContainer; otherwise one of
				// the as-casts yields null and the member access throws.
				return (this.Parent as SplitterPanel).Parent as SplitContainer;
			}
		}

		private void setCollapsed(bool collapse)
		{
			if (collapse)
			{
				// this==panel1 ? ...
				if (ParentSplitContainer.Panel1 == (this.Parent as SplitterPanel))
				{
					// In Panel1 the splitter moves to 35. In Panel2 it moves to Height - 35, so a
					// 400-pixel container puts it at 365 and leaves this panel about 35 pixels
					// high.
					originalSize = ParentSplitContainer.SplitterDistance;
					ParentSplitContainer.SplitterDistance = 35;
				}
				else
				{
					originalSize = ParentSplitContainer.SplitterDistance;
					ParentSplitContainer.SplitterDistance = ParentSplitContainer.Height-35;
				}
				collapseButton.Text = "v";
			}
			else
			{
				collapseButton.Text = "^";
				ParentSplitContainer.SplitterDistance = originalSize;
			}
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
		}

		private bool Collapsed
		{
			get
			{
				// The collapsed state is read from the panel's real height, not from a flag, so a
				// splitter dragged down to 35 pixels or less also counts as collapsed.
				return IsMinimized(this.Parent as SplitterPanel);
			}
		}

		private void collapseButton_Click(object sender, EventArgs e)
		{
			setCollapsed(!Collapsed);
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
				if(components != null)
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
			this.headerLabel = new System.Windows.Forms.Label();
			this.collapseButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.contentPanel = new System.Windows.Forms.Panel();
			this.pictureBoxL = new System.Windows.Forms.PictureBox();
			this.pictureBoxR = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxR)).BeginInit();
			this.SuspendLayout();
			// 
			// headerLabel
			// 
			// Anchor=TopLeft - default
			this.headerLabel.BackColor = System.Drawing.Color.Transparent;
			// GDI+ text: under Mono, GDI text in an auto-sized label with a border is measured too
			// short and not drawn.
			this.headerLabel.UseCompatibleTextRendering = true;
			this.headerLabel.Location = new System.Drawing.Point(10, 5);
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.Size = new System.Drawing.Size(50, 15);
			this.headerLabel.TabIndex = 0;
			this.headerLabel.Text = "Header";
			// 
			// collapseButton
			// 
			this.collapseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.collapseButton.BackColor = System.Drawing.Color.Transparent;
			this.collapseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.collapseButton.FlatAppearance.BorderSize = 0;
			this.collapseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.collapseButton.Location = new System.Drawing.Point(222, 5);
			this.collapseButton.Name = "collapseButton";
			this.collapseButton.Size = new System.Drawing.Size(13, 15);
			this.collapseButton.TabIndex = 1;
			this.collapseButton.Text = "^";
			this.collapseButton.UseVisualStyleBackColor = false;
			this.collapseButton.Click += new System.EventHandler(this.collapseButton_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.Image = global::UserAdministrator2.Properties.Resources.HeaderBack;
			this.pictureBox1.Location = new System.Drawing.Point(13, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(225, 26);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// contentPanel
			// 
			this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.contentPanel.Location = new System.Drawing.Point(3, 24);
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(241, 244);
			this.contentPanel.TabIndex = 4;
			// 
			// pictureBoxL
			// 
			this.pictureBoxL.Image = global::UserAdministrator2.Properties.Resources.HeaderBackL;
			this.pictureBoxL.Location = new System.Drawing.Point(3, 0);
			this.pictureBoxL.Name = "pictureBoxL";
			this.pictureBoxL.Size = new System.Drawing.Size(10, 26);
			this.pictureBoxL.TabIndex = 0;
			this.pictureBoxL.TabStop = false;
			// 
			// pictureBoxR
			// 
			this.pictureBoxR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxR.Image = global::UserAdministrator2.Properties.Resources.HeaderBackR;
			this.pictureBoxR.Location = new System.Drawing.Point(234, 0);
			this.pictureBoxR.Name = "pictureBoxR";
			this.pictureBoxR.Size = new System.Drawing.Size(10, 26);
			this.pictureBoxR.TabIndex = 0;
			this.pictureBoxR.TabStop = false;
			// 
			// HeaderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.headerLabel);
			this.Controls.Add(this.collapseButton);
			this.Controls.Add(this.pictureBoxL);
			this.Controls.Add(this.pictureBoxR);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.contentPanel);
			this.MinimumSize = new System.Drawing.Size(120, 60);
			this.Name = "HeaderControl";
			this.Size = new System.Drawing.Size(247, 271);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxR)).EndInit();
			this.ResumeLayout(false);
		}
	#endregion
	}
}
