namespace Vellaza.Solrenex.Customer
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
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.leftArrow1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.rightArrow1 = new Vellaza.Solrenex.Controls.CollapsePanelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.CodetextBox = new System.Windows.Forms.TextBox();
            this.AddresstextBox = new System.Windows.Forms.TextBox();
            this.ContactNotextBox = new System.Windows.Forms.TextBox();
            this.TinNotextBox = new System.Windows.Forms.TextBox();
            this.EmailAddresstextBox = new System.Windows.Forms.TextBox();
            this.BusinessStyletextBox = new System.Windows.Forms.TextBox();
            this.TermstextBox = new System.Windows.Forms.TextBox();
            this.IsVatRegistercheckBox = new System.Windows.Forms.CheckBox();
            this.icrudButton1 = new Vellaza.Solrenex.Controls.ICRUDButton();
            this.SuspendLayout();
            this.Idlabel.Visible = false;
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            System.Windows.Forms.Control[] fields = { this.NametextBox, this.CodetextBox, this.AddresstextBox, this.ContactNotextBox,
                this.TinNotextBox, this.EmailAddresstextBox, this.BusinessStyletextBox, this.TermstextBox };
            string[] captions = { "Name", "Code", "Address", "Contact No", "TIN", "E-mail Address", "Business Style", "Terms (days)" };
            for (int i = 0; i < fields.Length; i++)
            {
                var caption = new System.Windows.Forms.Label { Text = captions[i], AutoSize = true, Location = new System.Drawing.Point(8, 10 + i * 28) };
                fields[i].Location = new System.Drawing.Point(120, 6 + i * 28);
                fields[i].Size = new System.Drawing.Size(300, 22);
                this.panel2.Controls.Add(caption);
                this.panel2.Controls.Add(fields[i]);
            }
            this.IsVatRegistercheckBox.Text = "VAT registered";
            this.IsVatRegistercheckBox.AutoSize = true;
            this.IsVatRegistercheckBox.Location = new System.Drawing.Point(120, 8 + fields.Length * 28);
            this.panel2.Controls.Add(this.IsVatRegistercheckBox);
            this.panel2.Controls.Add(this.Idlabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Width = 440;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.DoubleClickRow += this.ultraGrid1_DoubleClickRow;
            this.leftArrow1.Dock = System.Windows.Forms.DockStyle.Left;
            this.rightArrow1.Dock = System.Windows.Forms.DockStyle.Right;
            this.icrudButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.icrudButton1._SaveRecord += this.icrudButton1__SaveRecord;
            this.icrudButton1._CancelTransaction += this.icrudButton1__CancelTransaction;
            this.ClientSize = new System.Drawing.Size(1000, 340);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.leftArrow1);
            this.Controls.Add(this.rightArrow1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.icrudButton1);
            this.Name = "Default";
            this.Text = "Customer";
            this.Load += this.Default_Load;
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        public Vellaza.Solrenex.Controls.ExpandPanelControl leftArrow1;
        public Vellaza.Solrenex.Controls.CollapsePanelControl rightArrow1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.TextBox NametextBox;
        private System.Windows.Forms.TextBox CodetextBox;
        private System.Windows.Forms.TextBox AddresstextBox;
        private System.Windows.Forms.TextBox ContactNotextBox;
        private System.Windows.Forms.TextBox TinNotextBox;
        private System.Windows.Forms.TextBox EmailAddresstextBox;
        private System.Windows.Forms.TextBox BusinessStyletextBox;
        private System.Windows.Forms.TextBox TermstextBox;
        private System.Windows.Forms.CheckBox IsVatRegistercheckBox;
        public Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
    }
}
