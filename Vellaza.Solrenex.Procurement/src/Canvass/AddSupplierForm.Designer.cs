namespace Vellaza.Solrenex.Procurement.Canvass
{
    partial class AddSupplierForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ProductNamelabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox SuppliercomboBox;
        private System.Windows.Forms.TextBox QuantitytextBox;
        private System.Windows.Forms.ComboBox UnitcomboBox;
        private System.Windows.Forms.TextBox PricetextBox;
        private System.Windows.Forms.ComboBox CurrencycomboBox;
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
            this.ProductNamelabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Name = "label1";
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Name = "label2";
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Name = "label3";
            this.label4 = new System.Windows.Forms.Label();
            this.label4.Name = "label4";
            this.label5 = new System.Windows.Forms.Label();
            this.label5.Name = "label5";
            this.SuppliercomboBox = new System.Windows.Forms.ComboBox();
            this.QuantitytextBox = new System.Windows.Forms.TextBox();
            this.UnitcomboBox = new System.Windows.Forms.ComboBox();
            this.PricetextBox = new System.Windows.Forms.TextBox();
            this.CurrencycomboBox = new System.Windows.Forms.ComboBox();
            this.OKbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.Cancelbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.SuspendLayout();
            this.ProductNamelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.ProductNamelabel.Location = new System.Drawing.Point(12, 9);
            this.ProductNamelabel.Name = "ProductNamelabel";
            this.ProductNamelabel.Size = new System.Drawing.Size(360, 22);
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Supplier";
            this.SuppliercomboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.SuppliercomboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SuppliercomboBox.Location = new System.Drawing.Point(100, 38);
            this.SuppliercomboBox.Name = "SuppliercomboBox";
            this.SuppliercomboBox.Size = new System.Drawing.Size(272, 21);
            this.label2.Location = new System.Drawing.Point(12, 68);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "Quantity";
            this.QuantitytextBox.Location = new System.Drawing.Point(100, 66);
            this.QuantitytextBox.Name = "QuantitytextBox";
            this.QuantitytextBox.Size = new System.Drawing.Size(272, 20);
            this.QuantitytextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Vellaza.Pelnonix.Utilities.ControlUtil.TextBoxNumericDecimal_KeyPress);
            this.label3.Location = new System.Drawing.Point(12, 96);
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "Unit";
            this.UnitcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UnitcomboBox.Location = new System.Drawing.Point(100, 94);
            this.UnitcomboBox.Name = "UnitcomboBox";
            this.UnitcomboBox.Size = new System.Drawing.Size(272, 21);
            this.label4.Location = new System.Drawing.Point(12, 124);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "Price";
            this.PricetextBox.Location = new System.Drawing.Point(100, 122);
            this.PricetextBox.Name = "PricetextBox";
            this.PricetextBox.Size = new System.Drawing.Size(272, 20);
            this.PricetextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Vellaza.Pelnonix.Utilities.ControlUtil.TextBoxNumericDecimal_KeyPress);
            this.label5.Location = new System.Drawing.Point(12, 152);
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.Text = "Currency";
            this.CurrencycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CurrencycomboBox.Location = new System.Drawing.Point(100, 150);
            this.CurrencycomboBox.Name = "CurrencycomboBox";
            this.CurrencycomboBox.Size = new System.Drawing.Size(272, 21);
            this.OKbutton.Location = new System.Drawing.Point(156, 184);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(105, 28);
            this.OKbutton.Text = "ADD";
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            this.Cancelbutton.Location = new System.Drawing.Point(267, 184);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(105, 28);
            this.Cancelbutton.Text = "CANCEL";
            this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
            this.ClientSize = new System.Drawing.Size(386, 224);
            this.Controls.Add(this.ProductNamelabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SuppliercomboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.QuantitytextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.UnitcomboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.PricetextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.CurrencycomboBox);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.Cancelbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddSupplierForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Supplier";
            this.Load += new System.EventHandler(this.AddSupplierForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
