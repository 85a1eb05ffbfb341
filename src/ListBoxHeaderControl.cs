/*
 * Hosts a ListBox inside the content panel inherited from HeaderControl and lets callers take over
 * item painting. Assigning ItemDrawer switches the list to fixed-height owner drawing, and each
 * DrawItem event from the list is passed on to that delegate.
 */
using System.Windows.Forms;
namespace UserAdministrator2
{
    class ListBoxHeaderControl : HeaderControl
    {
        private DrawItem itemDrawer;
        private System.ComponentModel.IContainer components;
        private ListBox listBox1;

        public ListBoxHeaderControl()
        {
            InitializeComponent();
        }

        public DrawItem ItemDrawer
        {
            get { return itemDrawer; }

            set
            {
                // Setting null returns the list to Normal mode, so the ListBox paints its items
                // itself again.
                itemDrawer = value;
                if (itemDrawer != null)
                    listBox1.DrawMode = DrawMode.OwnerDrawFixed;
                else
                    listBox1.DrawMode = DrawMode.Normal;

            }
        }


        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (ItemDrawer != null)
                ItemDrawer(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.listBox1);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.Color.Gray;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(241, 246);
            this.listBox1.TabIndex = 0;
            this.listBox1.DrawItem += new DrawItemEventHandler(this.listBox1_DrawItem);
            // 
            // ListBoxHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Control = this.listBox1;
            this.Name = "ListBoxHeaderControl";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
