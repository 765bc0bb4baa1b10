namespace Vellaza.Solrenex.Procurement
{
    partial class Default
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker StartdateTimePicker;
        private System.Windows.Forms.DateTimePicker EnddateTimePicker;
        private System.Windows.Forms.ComboBox TransactionBookcomboBox;
        private System.Windows.Forms.ComboBox CompanycomboBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;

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
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Name = "label2";
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Name = "label3";
            this.StartdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EnddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.TransactionBookcomboBox = new System.Windows.Forms.ComboBox();
            this.CompanycomboBox = new System.Windows.Forms.ComboBox();
            this.searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.StartdateTimePicker);
            this.panel1.Controls.Add(this.EnddateTimePicker);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.TransactionBookcomboBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.CompanycomboBox);
            this.panel1.Controls.Add(this.searchbutton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 36);
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "Date";
            this.StartdateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartdateTimePicker.Location = new System.Drawing.Point(50, 8);
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.StartdateTimePicker.Size = new System.Drawing.Size(100, 20);
            this.EnddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EnddateTimePicker.Location = new System.Drawing.Point(156, 8);
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.EnddateTimePicker.Size = new System.Drawing.Size(100, 20);
            this.label2.Location = new System.Drawing.Point(268, 10);
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "Book";
            this.TransactionBookcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TransactionBookcomboBox.Location = new System.Drawing.Point(310, 8);
            this.TransactionBookcomboBox.Name = "TransactionBookcomboBox";
            this.TransactionBookcomboBox.Size = new System.Drawing.Size(180, 21);
            this.label3.Location = new System.Drawing.Point(500, 10);
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.Text = "Company";
            this.CompanycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompanycomboBox.Location = new System.Drawing.Point(562, 8);
            this.CompanycomboBox.Name = "CompanycomboBox";
            this.CompanycomboBox.Size = new System.Drawing.Size(220, 21);
            this.searchbutton.Location = new System.Drawing.Point(792, 6);
            this.searchbutton.Name = "searchbutton";
            this.searchbutton.Size = new System.Drawing.Size(90, 24);
            this.searchbutton.Text = "Search";
            this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            string[,] columns = { { "mDate", "Date" }, { "mSuppliersTin", "Supplier's TIN" }, { "mSuppliersName", "Supplier's Name" }, { "mAddress", "Address" },
                { "mReportDescription", "Description" }, { "mRefNo", "Ref No." }, { "mAmount", "Amount" }, { "mVat", "VAT" }, { "mNetPurchase", "Net Purchase" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                var column = new Infragistics.Win.UltraWinGrid.UltraGridColumn(columns[i, 0]);
                column.Header.Caption = columns[i, 1];
                column.Header.VisiblePosition = i;
                if (i >= 6) column.Format = "N2";
                ultraGridBand1.Columns.AddRange(new object[] { column });
            }
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.panel1);
            this.Name = "Default";
            this.Text = "Purchase Book";
            this.Load += new System.EventHandler(this.Default_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
