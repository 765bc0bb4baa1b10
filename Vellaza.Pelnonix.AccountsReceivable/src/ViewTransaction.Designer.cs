using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    partial class ViewTransaction
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.Idlabel = new Label();
            this.label13 = new Label();
            this.TrxNolabel = new Label();
            this.label6 = new Label();
            this.DateCreatedlabel = new Label();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.label1 = new Label();
            this.CompanyultraCombo = new UltraCombo();
            this.label2 = new Label();
            this.BranchultraCombo = new UltraCombo();
            this.label3 = new Label();
            this.SupplierultraCombo = new UltraCombo();
            this.label4 = new Label();
            this.DeliverydateTimePicker = new DateTimePicker();
            this.label5 = new Label();
            this.DueDatedateTimePicker = new DateTimePicker();
            this.label11 = new Label();
            this.DrNotextBox = new TextBox();
            this.label14 = new Label();
            this.SiNotextBox = new TextBox();
            this.label15 = new Label();
            this.RemarkstextBox = new TextBox();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.PayeeAccountlinkLabel = new LinkLabel();
            this.label12 = new Label();
            this.CoaIdultraCombo = new UltraCombo();
            this.EwtAccountlinkLabel = new LinkLabel();
            this.label18 = new Label();
            this.TaxCoaIdultraCombo = new UltraCombo();
            this.label16 = new Label();
            this.TaxRatetextBox = new TextBox();
            this.DiscountlinkLabel = new LinkLabel();
            this.label21 = new Label();
            this.DiscountultraCombo = new UltraCombo();
            this.VatableAccountlinkLabel = new LinkLabel();
            this.label22 = new Label();
            this.VatableAccountIdultraCombo = new UltraCombo();
            this.label17 = new Label();
            this.panel11 = new Panel();
            this.AtcCodeultraCombo = new UltraCombo();
            this.SawtcheckBox = new CheckBox();
            this.label19 = new Label();
            this.panel10 = new Panel();
            this.CurrencyIdultraCombo = new UltraCombo();
            this.label26 = new Label();
            this.CurrencyRatetextBox = new TextBox();
            this.label20 = new Label();
            this.SalesTypepanel = new Panel();
            this.label31 = new Label();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.radioButton8 = new RadioButton();
            this.label30 = new Label();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.ultraGrid2 = new UltraGrid();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.ultraGrid3 = new UltraGrid();
            this.TransactionBookpanel2 = new Panel();
            this.label25 = new Label();
            this.TransactionBookultraCombo = new UltraCombo();
            this.panel5 = new Panel();
            this.label7 = new Label();
            this.TotalDebitlabel = new Label();
            this.label8 = new Label();
            this.TotalCreditlabel = new Label();
            this.label9 = new Label();
            this.TotalDifflabel = new Label();
            this.Signatoriespanel = new Panel();
            this.panel14 = new Panel();
            this.label34 = new Label();
            this.PreparedBylabel = new Label();
            this.panel16 = new Panel();
            this.label37 = new Label();
            this.PostedBylabel = new Label();
            this.SuspendLayout();
            // 
            // panel4: number and date of the voucher
            // 
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Height = 30;
            this.panel4.Name = "panel4";
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            this.label13.AutoSize = true; this.label13.Text = "Trx No"; this.label13.Location = new System.Drawing.Point(8, 8);
            this.TrxNolabel.Name = "TrxNolabel"; this.TrxNolabel.SetBounds(60, 8, 160, 17);
            this.label6.AutoSize = true; this.label6.Text = "Date"; this.label6.Location = new System.Drawing.Point(240, 8);
            this.DateCreatedlabel.Name = "DateCreatedlabel"; this.DateCreatedlabel.SetBounds(280, 8, 200, 17);
            this.panel4.Controls.AddRange(new Control[] { this.Idlabel, this.label13, this.TrxNolabel, this.label6, this.DateCreatedlabel });
            // 
            // panel3: the header, left column in panel6 (captions in panel7), right in panel8 (captions in panel9)
            // 
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 250;
            this.panel3.Name = "panel3";
            this.panel6.Dock = DockStyle.Left;
            this.panel6.Width = 370;
            this.panel6.Name = "panel6";
            this.panel7.Dock = DockStyle.Left;
            this.panel7.Width = 110;
            this.panel7.Name = "panel7";
            this.panel6.Controls.Add(this.panel7);
            this.panel8.Dock = DockStyle.Fill;
            this.panel8.Name = "panel8";
            this.panel9.Dock = DockStyle.Left;
            this.panel9.Width = 120;
            this.panel9.Name = "panel9";
            this.panel8.Controls.Add(this.panel9);
            this.panel3.Controls.Add(this.panel8);
            this.panel3.Controls.Add(this.panel6);
            DesignerLayout.Field(this.panel7, this.panel6, 0, this.label1, "Company", DesignerLayout.Named(this.CompanyultraCombo, "CompanyultraCombo", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 1, this.label2, "Branch", DesignerLayout.Named(this.BranchultraCombo, "BranchultraCombo", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 2, this.label3, "Customer", DesignerLayout.Named(this.SupplierultraCombo, "SupplierultraCombo", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 3, this.label4, "Sales Date", DesignerLayout.Named(this.DeliverydateTimePicker, "DeliverydateTimePicker", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 4, this.label5, "Due Date", DesignerLayout.Named(this.DueDatedateTimePicker, "DueDatedateTimePicker", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 5, this.label11, "D.R No", DesignerLayout.Named(this.DrNotextBox, "DrNotextBox", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 6, this.label14, "S.I No", DesignerLayout.Named(this.SiNotextBox, "SiNotextBox", 240));
            DesignerLayout.Field(this.panel7, this.panel6, 7, this.label15, "Remarks", DesignerLayout.Named(this.RemarkstextBox, "RemarkstextBox", 240));
            this.DeliverydateTimePicker.Format = DateTimePickerFormat.Long;
            this.DueDatedateTimePicker.Format = DateTimePickerFormat.Long;
            this.RemarkstextBox.Multiline = true;
            this.RemarkstextBox.Height = 48;
            this.PayeeAccountlinkLabel.Name = "PayeeAccountlinkLabel"; this.PayeeAccountlinkLabel.Tag = "1";
            this.EwtAccountlinkLabel.Name = "EwtAccountlinkLabel"; this.EwtAccountlinkLabel.Tag = "2";
            this.DiscountlinkLabel.Name = "DiscountlinkLabel"; this.DiscountlinkLabel.Tag = "3";
            this.VatableAccountlinkLabel.Name = "VatableAccountlinkLabel"; this.VatableAccountlinkLabel.Tag = "4";
            DesignerLayout.Field(this.panel9, this.panel8, 0, this.PayeeAccountlinkLabel, "Receivable Account", DesignerLayout.Named(this.CoaIdultraCombo, "CoaIdultraCombo", 240), this.label12);
            DesignerLayout.Field(this.panel9, this.panel8, 1, this.EwtAccountlinkLabel, "EWT Account", DesignerLayout.Named(this.TaxCoaIdultraCombo, "TaxCoaIdultraCombo", 240), this.label18);
            DesignerLayout.Field(this.panel9, this.panel8, 2, this.label16, "Tax Rate", DesignerLayout.Named(this.TaxRatetextBox, "TaxRatetextBox", 80));
            DesignerLayout.Field(this.panel9, this.panel8, 3, this.DiscountlinkLabel, "Discount Account", DesignerLayout.Named(this.DiscountultraCombo, "DiscountultraCombo", 240), this.label21);
            DesignerLayout.Field(this.panel9, this.panel8, 4, this.VatableAccountlinkLabel, "Vatable Account", DesignerLayout.Named(this.VatableAccountIdultraCombo, "VatableAccountIdultraCombo", 240), this.label22);
            DesignerLayout.Field(this.panel9, this.panel8, 5, this.label17, "ATC Code", DesignerLayout.Named(this.panel11, "panel11", 330));
            DesignerLayout.Field(this.panel9, this.panel8, 6, this.label19, "Currency", DesignerLayout.Named(this.panel10, "panel10", 330));
            DesignerLayout.Field(this.panel9, this.panel8, 7, this.label20, "Sales Type", DesignerLayout.Named(this.SalesTypepanel, "SalesTypepanel", 420));
            this.label12.Width = 0; this.label18.Width = 0; this.label21.Width = 0; this.label22.Width = 0;
            this.panel11.Height = 24;
            this.AtcCodeultraCombo.Name = "AtcCodeultraCombo"; this.AtcCodeultraCombo.SetBounds(0, 0, 170, 22);
            this.SawtcheckBox.Name = "SawtcheckBox"; this.SawtcheckBox.Text = "SAWT"; this.SawtcheckBox.SetBounds(180, 0, 80, 22);
            this.panel11.Controls.AddRange(new Control[] { this.AtcCodeultraCombo, this.SawtcheckBox });
            this.panel10.Height = 24;
            this.CurrencyIdultraCombo.Name = "CurrencyIdultraCombo"; this.CurrencyIdultraCombo.SetBounds(0, 0, 140, 22);
            this.label26.AutoSize = true; this.label26.Text = "Rate"; this.label26.Location = new System.Drawing.Point(146, 4);
            this.CurrencyRatetextBox.Name = "CurrencyRatetextBox"; this.CurrencyRatetextBox.SetBounds(180, 0, 80, 22);
            this.panel10.Controls.AddRange(new Control[] { this.CurrencyIdultraCombo, this.label26, this.CurrencyRatetextBox });
            this.SalesTypepanel.Height = 24;
            this.label31.Width = 0;
            this.radioButton1.Name = "radioButton1"; this.radioButton1.Text = "Vatable"; this.radioButton1.Tag = "VS"; this.radioButton1.SetBounds(0, 2, 80, 18);
            this.radioButton2.Name = "radioButton2"; this.radioButton2.Text = "Exempt"; this.radioButton2.Tag = "ES"; this.radioButton2.SetBounds(82, 2, 80, 18);
            this.radioButton3.Name = "radioButton3"; this.radioButton3.Text = "Zero Rated"; this.radioButton3.Tag = "ZS"; this.radioButton3.SetBounds(164, 2, 90, 18);
            this.radioButton8.Name = "radioButton8"; this.radioButton8.Text = "Government"; this.radioButton8.Tag = "GS"; this.radioButton8.SetBounds(256, 2, 100, 18);
            this.label30.Width = 0;
            this.SalesTypepanel.Controls.AddRange(new Control[] { this.label31, this.radioButton1, this.radioButton2, this.radioButton3, this.radioButton8, this.label30 });
            foreach (Control field in new Control[] { this.CompanyultraCombo, this.BranchultraCombo, this.SupplierultraCombo, this.DeliverydateTimePicker, this.DueDatedateTimePicker,
                this.DrNotextBox, this.SiNotextBox, this.RemarkstextBox, this.CoaIdultraCombo, this.TaxCoaIdultraCombo, this.TaxRatetextBox, this.DiscountultraCombo,
                this.VatableAccountIdultraCombo, this.panel11, this.panel10, this.SalesTypepanel, this.TransactionBookultraCombo })
                field.Enabled = false;
            this.CompanyultraCombo.InitializeLayout += new InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // ultraTabControl1: item details and accounting entry
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Controls.Add(this.ultraGrid2);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Controls.Add(this.ultraGrid3);
            this.ultraTabPageControl2.Controls.Add(this.TransactionBookpanel2);
            this.ultraTabPageControl2.Controls.Add(this.panel5);
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Item Details";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Accounting Entry";
            this.ultraTabControl1.Tabs.AddRange(new UltraTab[] { ultraTab1, ultraTab2 });
            DesignerLayout.Columns(this.ultraGrid2, "",
                "mProductIdName", "Product", "mQuantity", "Quantity", "mUnitPrice", "Unit Price", "mAmount", "Amount",
                "mDiscount", "Discount %", "mDiscountAmount", "Discount Amount", "mTotalAmount", "Total Amount");
            this.ultraGrid2.Dock = DockStyle.Fill;
            this.ultraGrid2.Name = "ultraGrid2";
            DesignerLayout.Columns(this.ultraGrid3, "",
                "mChartOfAccountIdCode", "Code", "mChartOfAccountIdName", "Account", "mAmount", "Amount (+ debit / - credit)",
                "mRemarks", "Remarks", "mIsReceivable", "Receivable");
            this.ultraGrid3.Dock = DockStyle.Fill;
            this.ultraGrid3.Name = "ultraGrid3";
            this.TransactionBookpanel2.Dock = DockStyle.Top;
            this.TransactionBookpanel2.Height = 30;
            this.TransactionBookpanel2.Name = "TransactionBookpanel2";
            this.label25.AutoSize = true; this.label25.Text = "Book"; this.label25.Location = new System.Drawing.Point(8, 8);
            this.TransactionBookultraCombo.Name = "TransactionBookultraCombo"; this.TransactionBookultraCombo.SetBounds(60, 4, 240, 22);
            this.TransactionBookpanel2.Controls.AddRange(new Control[] { this.label25, this.TransactionBookultraCombo });
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Height = 30;
            this.panel5.Name = "panel5";
            this.label7.AutoSize = true; this.label7.Text = "Debit"; this.label7.Location = new System.Drawing.Point(8, 8);
            this.TotalDebitlabel.Name = "TotalDebitlabel"; this.TotalDebitlabel.SetBounds(50, 8, 110, 17);
            this.label8.AutoSize = true; this.label8.Text = "Credit"; this.label8.Location = new System.Drawing.Point(170, 8);
            this.TotalCreditlabel.Name = "TotalCreditlabel"; this.TotalCreditlabel.SetBounds(215, 8, 110, 17);
            this.label9.AutoSize = true; this.label9.Text = "Difference"; this.label9.Location = new System.Drawing.Point(335, 8);
            this.TotalDifflabel.Name = "TotalDifflabel"; this.TotalDifflabel.SetBounds(400, 8, 110, 17);
            this.panel5.Controls.AddRange(new Control[] { this.label7, this.TotalDebitlabel, this.label8, this.TotalCreditlabel, this.label9, this.TotalDifflabel });
            // 
            // Signatoriespanel: prepared by (panel14) and posted by (panel16)
            // 
            this.Signatoriespanel.Dock = DockStyle.Bottom;
            this.Signatoriespanel.Height = 30;
            this.Signatoriespanel.Name = "Signatoriespanel";
            this.panel14.Dock = DockStyle.Left;
            this.panel14.Width = 360;
            this.panel14.Name = "panel14";
            this.label34.AutoSize = true; this.label34.Text = "Prepared By"; this.label34.Location = new System.Drawing.Point(8, 8);
            this.PreparedBylabel.Name = "PreparedBylabel"; this.PreparedBylabel.SetBounds(90, 8, 260, 17);
            this.panel14.Controls.AddRange(new Control[] { this.label34, this.PreparedBylabel });
            this.panel16.Dock = DockStyle.Fill;
            this.panel16.Name = "panel16";
            this.label37.AutoSize = true; this.label37.Text = "Posted By"; this.label37.Location = new System.Drawing.Point(8, 8);
            this.PostedBylabel.Name = "PostedBylabel"; this.PostedBylabel.SetBounds(80, 8, 260, 17);
            this.panel16.Controls.AddRange(new Control[] { this.label37, this.PostedBylabel });
            this.Signatoriespanel.Controls.Add(this.panel16);
            this.Signatoriespanel.Controls.Add(this.panel14);
            // 
            // ViewTransaction
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.Signatoriespanel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Name = "ViewTransaction";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "View Accounts Receivable";
            this.Load += new System.EventHandler(this.ViewTransaction_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
