using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.AccountsPayable.APOutstanding
{
    partial class Default
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private DateTimePicker DueDatedateTimePicker;
        private UltraCombo CompanyultraCombo;
        private UltraCombo BranchultraCombo;
        private UltraCombo SupplierultraCombo;
        private UltraCombo AccountultraCombo;
        private Button Searchbutton;
        private UltraGrid ultraGrid1;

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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel1.Name = "panel1";
            this.label1 = new Label();
            this.label1.Name = "label1";
            this.label2 = new Label();
            this.label2.Name = "label2";
            this.label3 = new Label();
            this.label3.Name = "label3";
            this.label4 = new Label();
            this.label4.Name = "label4";
            this.label5 = new Label();
            this.label5.Name = "label5";
            this.DueDatedateTimePicker = new DateTimePicker();
            this.DueDatedateTimePicker.Name = "DueDatedateTimePicker";
            this.CompanyultraCombo = new UltraCombo();
            this.CompanyultraCombo.Name = "CompanyultraCombo";
            this.BranchultraCombo = new UltraCombo();
            this.BranchultraCombo.Name = "BranchultraCombo";
            this.SupplierultraCombo = new UltraCombo();
            this.SupplierultraCombo.Name = "SupplierultraCombo";
            this.AccountultraCombo = new UltraCombo();
            this.AccountultraCombo.Name = "AccountultraCombo";
            this.Searchbutton = new Button();
            this.Searchbutton.Name = "Searchbutton";
            this.ultraGrid1 = new UltraGrid();
            this.ultraGrid1.Name = "ultraGrid1";
            this.SuspendLayout();

            this.label1.Text = "Due Date:";
            this.label1.SetBounds(8, 10, 80, 18);
            this.DueDatedateTimePicker.SetBounds(90, 7, 200, 20);
            this.label2.Text = "Company:";
            this.label2.SetBounds(300, 10, 70, 18);
            this.CompanyultraCombo.SetBounds(372, 7, 220, 22);
            this.label3.Text = "Branch:";
            this.label3.SetBounds(600, 10, 60, 18);
            this.BranchultraCombo.SetBounds(662, 7, 200, 22);
            this.label4.Text = "Supplier:";
            this.label4.SetBounds(8, 38, 80, 18);
            this.SupplierultraCombo.SetBounds(90, 35, 200, 22);
            this.label5.Text = "A.P Account:";
            this.label5.SetBounds(300, 38, 70, 18);
            this.AccountultraCombo.SetBounds(372, 35, 220, 22);
            this.Searchbutton.Text = "Search";
            this.Searchbutton.SetBounds(662, 34, 90, 24);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 66;
            this.panel1.Controls.AddRange(new Control[] { this.label1, this.DueDatedateTimePicker, this.label2, this.CompanyultraCombo, this.label3, this.BranchultraCombo,
                this.label4, this.SupplierultraCombo, this.label5, this.AccountultraCombo, this.Searchbutton });

            UltraGridBand band = new UltraGridBand("Band 0", -1);
            string[] keyCaptions = { "mTrxNo", "A.P No", "mDateCreated", "Date", "mPayeeInformationName", "Supplier", "mDrNo", "D.R No", "mSiNo", "S.I No",
                "mDeliveryDate", "Invoice Date", "mDueDate", "Due Date", "mPaymentTerms", "Terms", "mRemarks", "Details", "mAmount", "Amount" };
            for (int i = 0; i < keyCaptions.Length; i += 2)
            {
                UltraGridColumn column = new UltraGridColumn(keyCaptions[i]);
                column.Header.Caption = keyCaptions[i + 1];
                column.Header.VisiblePosition = i / 2;
                band.Columns.AddRange(new object[] { column });
            }
            band.Columns["mAmount"].Format = "#,##0.00";
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(band);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this.ultraGrid1.Dock = DockStyle.Fill;

            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);

            this.ClientSize = new Size(1000, 600);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.panel1);
            this.Name = "Default";
            this.Text = "A.P Outstanding";
            this.Load += new System.EventHandler(this.Default_Load);
            this.ResumeLayout(false);
        }
    }
}
