namespace Vellaza.Solrenex.Procurement.SearchMaterials
{
    partial class Default
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox SearchtextBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Searchbutton;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Canvassbutton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Name = "label1";
            this.SearchtextBox = new System.Windows.Forms.TextBox();
            this.Searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.Canvassbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.SearchtextBox);
            this.panel1.Controls.Add(this.Searchbutton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 36);
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Material name";
            this.SearchtextBox.Location = new System.Drawing.Point(100, 8);
            this.SearchtextBox.Name = "SearchtextBox";
            this.SearchtextBox.Size = new System.Drawing.Size(400, 20);
            this.SearchtextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchtextBox_KeyDown);
            this.Searchbutton.Location = new System.Drawing.Point(508, 6);
            this.Searchbutton.Name = "Searchbutton";
            this.Searchbutton.Size = new System.Drawing.Size(90, 24);
            this.Searchbutton.Text = "Search";
            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.Canvassbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Canvassbutton.Name = "Canvassbutton";
            this.Canvassbutton.Size = new System.Drawing.Size(700, 30);
            this.Canvassbutton.Text = "CANVASS";
            this.Canvassbutton.Click += new System.EventHandler(this.Canvassbutton_Click);
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.Canvassbutton);
            this.Controls.Add(this.panel1);
            this.Name = "Default";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Materials";
            this.Load += new System.EventHandler(this.Default_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
