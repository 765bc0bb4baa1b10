namespace Vellaza.Solrenex.Sales.CustomerPO
{
    partial class Default
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.refreshtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.expandPanelControl1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.SuspendLayout();
            this.refreshtoolStripButton.Text = "Refresh";
            this.refreshtoolStripButton.Click += this.refreshtoolStripButton_Click;
            this.toolStrip1.Items.Add(this.refreshtoolStripButton);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(5, 5);
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 22);
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(121, 5);
            this.dateTimePicker2.Size = new System.Drawing.Size(110, 22);
            this.searchbutton.Text = "Search";
            this.searchbutton.Location = new System.Drawing.Point(237, 4);
            this.searchbutton.Size = new System.Drawing.Size(90, 26);
            this.searchbutton.Click += this.searchbutton_Click;
            this.panel4.Controls.Add(this.dateTimePicker1);
            this.panel4.Controls.Add(this.dateTimePicker2);
            this.panel4.Controls.Add(this.searchbutton);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Height = 34;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.DoubleClickRow += this.ultraGrid1_DoubleClickRow;
            this.expandPanelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ClientSize = new System.Drawing.Size(900, 450);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.expandPanelControl1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Default";
            this.Text = "Customer Purchase Orders";
            this.Load += this.Default_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton refreshtoolStripButton;
        public System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        public Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
    }
}
