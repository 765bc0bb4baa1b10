namespace Vellaza.Solrenex.Procurement.PurchaseOrder
{
    partial class PurchaseChargeEntry
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Titlelabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ChargecomboBox;
        private System.Windows.Forms.TextBox AmounttextBox;
        private System.Windows.Forms.CheckBox VatablecheckBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton OKbutton;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Cancelbutton;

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
            this.Titlelabel = new System.Windows.Forms.Label();
            this.Titlelabel.Name = "Titlelabel";
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Name = "label1";
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Name = "label2";
            this.ChargecomboBox = new System.Windows.Forms.ComboBox();
            this.AmounttextBox = new System.Windows.Forms.TextBox();
            this.VatablecheckBox = new System.Windows.Forms.CheckBox();
            this.OKbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.Cancelbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.SuspendLayout();
            this.Titlelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Titlelabel.Location = new System.Drawing.Point(12, 9);
            this.Titlelabel.Size = new System.Drawing.Size(300, 22);
            this.Titlelabel.Text = "Charges";
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "Charge";
            this.ChargecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChargecomboBox.Location = new System.Drawing.Point(90, 40);
            this.ChargecomboBox.Name = "ChargecomboBox";
            this.ChargecomboBox.Size = new System.Drawing.Size(220, 21);
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "Amount";
            this.AmounttextBox.Location = new System.Drawing.Point(90, 68);
            this.AmounttextBox.Name = "AmounttextBox";
            this.AmounttextBox.Size = new System.Drawing.Size(220, 20);
            this.AmounttextBox.Text = "0";
            this.AmounttextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Vellaza.Pelnonix.Utilities.ControlUtil.TextBoxNumericDecimal_KeyPress);
            this.VatablecheckBox.Location = new System.Drawing.Point(90, 94);
            this.VatablecheckBox.Name = "VatablecheckBox";
            this.VatablecheckBox.Size = new System.Drawing.Size(220, 20);
            this.VatablecheckBox.Text = "VAT-able service";
            this.OKbutton.Location = new System.Drawing.Point(90, 124);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(105, 28);
            this.OKbutton.Text = "OK";
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            this.Cancelbutton.Location = new System.Drawing.Point(205, 124);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(105, 28);
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
            this.ClientSize = new System.Drawing.Size(330, 166);
            this.Controls.Add(this.Titlelabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ChargecomboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.AmounttextBox);
            this.Controls.Add(this.VatablecheckBox);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.Cancelbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PurchaseChargeEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Charges";
            this.Load += new System.EventHandler(this.PurchaseChargeEntry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
