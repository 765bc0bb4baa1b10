using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    partial class SearchListOpenReceiving
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.Idlabel = new Label();
            this.label12 = new Label();
            this.label1 = new Label();
            this.DateCreateddateTimePicker = new DateTimePicker();
            this.label2 = new Label();
            this.CompanyultraCombo = new UltraCombo();
            this.label3 = new Label();
            this.BranchultraCombo = new UltraCombo();
            this.PayeelinkLabel = new LinkLabel();
            this.SupplierultraCombo = new UltraCombo();
            this.label16 = new Label();
            this.DeliverydateTimePicker = new DateTimePicker();
            this.label17 = new Label();
            this.DueDatedateTimePicker = new DateTimePicker();
            this.label4 = new Label();
            this.RemarkstextBox = new TextBox();
            this.label27 = new Label();
            this.TransactionBookpanel = new Panel();
            this.TransactionBookultraCombo = new UltraCombo();
            this.label5 = new Label();
            this.SalesTypepanel = new Panel();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.radioButton8 = new RadioButton();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.PayeeAccountlinkLabel = new LinkLabel();
            this.CoaIdultraCombo = new UltraCombo();
            this.EwtAccountlinkLabel = new LinkLabel();
            this.TaxCoaIdultraCombo = new UltraCombo();
            this.TaxRatetextBox = new TextBox();
            this.DiscountlinkLabel = new LinkLabel();
            this.DiscountultraCombo = new UltraCombo();
            this.VatableAccountlinkLabel = new LinkLabel();
            this.VatableAccountIdultraCombo = new UltraCombo();
            this.label15 = new Label();
            this.AtcCodeultraCombo = new UltraCombo();
            this.SawtcheckBox = new CheckBox();
            this.label18 = new Label();
            this.panel2 = new Panel();
            this.CurrencyIdultraCombo = new UltraCombo();
            this.label26 = new Label();
            this.CurrencyRatetextBox = new TextBox();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            this.label30 = new Label();
            this.label31 = new Label();
            this.textBox1 = new TextBox();
            this.panel4 = new Panel();
            this.ultraGrid1 = new UltraGrid();
            this.panel10 = new Panel();
            this.panel11 = new Panel();
            this.btnAdd = new Button();
            this.SuspendLayout();
            // 
            // panel1: the header, left column in panel6 (captions in panel7), right in panel8 (captions in panel9)
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 280;
            this.panel1.Name = "panel1";
            this.panel6.Dock = DockStyle.Left;
            this.panel6.Width = 380;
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
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.panel6);
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            this.label12.Visible = false;
            this.panel6.Controls.Add(this.Idlabel);
            this.panel6.Controls.Add(this.label12);
            DesignerLayout.Field(this.panel7, this.panel6, 0, this.label1, "Date", DesignerLayout.Named(this.DateCreateddateTimePicker, "DateCreateddateTimePicker", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 1, this.label2, "Company", DesignerLayout.Named(this.CompanyultraCombo, "CompanyultraCombo", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 2, this.label3, "Branch", DesignerLayout.Named(this.BranchultraCombo, "BranchultraCombo", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 3, this.PayeelinkLabel, "Customer", DesignerLayout.Named(this.SupplierultraCombo, "SupplierultraCombo", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 4, this.label16, "Sales Date", DesignerLayout.Named(this.DeliverydateTimePicker, "DeliverydateTimePicker", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 5, this.label17, "Due Date", DesignerLayout.Named(this.DueDatedateTimePicker, "DueDatedateTimePicker", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 6, this.label4, "Remarks", DesignerLayout.Named(this.RemarkstextBox, "RemarkstextBox", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 7, this.label27, "Book", DesignerLayout.Named(this.TransactionBookpanel, "TransactionBookpanel", 250));
            DesignerLayout.Field(this.panel7, this.panel6, 8, this.label5, "Sales Type", DesignerLayout.Named(this.SalesTypepanel, "SalesTypepanel", 262));
            this.DateCreateddateTimePicker.Format = DateTimePickerFormat.Short;
            this.DeliverydateTimePicker.Format = DateTimePickerFormat.Short;
            this.DeliverydateTimePicker.ShowCheckBox = true;
            this.DeliverydateTimePicker.ValueChanged += new System.EventHandler(this.DeliverydateTimePicker_ValueChanged);
            this.DueDatedateTimePicker.Format = DateTimePickerFormat.Short;
            this.DueDatedateTimePicker.ShowCheckBox = true;
            this.PayeelinkLabel.Name = "PayeelinkLabel";
            this.PayeelinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.PayeelinkLabel_LinkClicked);
            this.SupplierultraCombo.Leave += new System.EventHandler(this.SupplierultraCombo_Leave);
            this.TransactionBookpanel.Height = 24;
            this.TransactionBookultraCombo.Name = "TransactionBookultraCombo";
            this.TransactionBookultraCombo.SetBounds(0, 0, 250, 22);
            this.TransactionBookpanel.Controls.Add(this.TransactionBookultraCombo);
            this.SalesTypepanel.Height = 44;
            this.radioButton1.Name = "radioButton1"; this.radioButton1.Text = "Vatable"; this.radioButton1.Tag = "VS"; this.radioButton1.SetBounds(0, 2, 120, 18);
            this.radioButton2.Name = "radioButton2"; this.radioButton2.Text = "Exempt"; this.radioButton2.Tag = "ES"; this.radioButton2.SetBounds(124, 2, 120, 18);
            this.radioButton3.Name = "radioButton3"; this.radioButton3.Text = "Zero Rated"; this.radioButton3.Tag = "ZS"; this.radioButton3.SetBounds(0, 22, 120, 18);
            this.radioButton8.Name = "radioButton8"; this.radioButton8.Text = "Government"; this.radioButton8.Tag = "GS"; this.radioButton8.SetBounds(124, 22, 120, 18);
            this.SalesTypepanel.Controls.AddRange(new Control[] { this.radioButton1, this.radioButton2, this.radioButton3, this.radioButton8 });
            this.PayeeAccountlinkLabel.Name = "PayeeAccountlinkLabel"; this.PayeeAccountlinkLabel.Tag = "1";
            this.PayeeAccountlinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.PayeeAccountlinkLabel_LinkClicked);
            this.EwtAccountlinkLabel.Name = "EwtAccountlinkLabel"; this.EwtAccountlinkLabel.Tag = "2";
            this.EwtAccountlinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.EwtAccountlinkLabel_LinkClicked);
            this.DiscountlinkLabel.Name = "DiscountlinkLabel"; this.DiscountlinkLabel.Tag = "3";
            this.DiscountlinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.DiscountlinkLabel_LinkClicked);
            this.VatableAccountlinkLabel.Name = "VatableAccountlinkLabel"; this.VatableAccountlinkLabel.Tag = "4";
            this.VatableAccountlinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.VatableAccountlinkLabel_LinkClicked);
            DesignerLayout.Field(this.panel9, this.panel8, 0, this.PayeeAccountlinkLabel, "Receivable Account", DesignerLayout.Named(this.CoaIdultraCombo, "CoaIdultraCombo", 250));
            DesignerLayout.Field(this.panel9, this.panel8, 1, this.EwtAccountlinkLabel, "EWT Account / Rate", DesignerLayout.Named(this.TaxCoaIdultraCombo, "TaxCoaIdultraCombo", 250), DesignerLayout.Named(this.TaxRatetextBox, "TaxRatetextBox", 60));
            DesignerLayout.Field(this.panel9, this.panel8, 2, this.DiscountlinkLabel, "Discount Account", DesignerLayout.Named(this.DiscountultraCombo, "DiscountultraCombo", 250));
            DesignerLayout.Field(this.panel9, this.panel8, 3, this.VatableAccountlinkLabel, "Vatable Account", DesignerLayout.Named(this.VatableAccountIdultraCombo, "VatableAccountIdultraCombo", 250));
            DesignerLayout.Field(this.panel9, this.panel8, 4, this.label15, "ATC Code", DesignerLayout.Named(this.AtcCodeultraCombo, "AtcCodeultraCombo", 180), DesignerLayout.Named(this.SawtcheckBox, "SawtcheckBox", 70));
            DesignerLayout.Field(this.panel9, this.panel8, 5, this.label18, "Currency", DesignerLayout.Named(this.panel2, "panel2", 320));
            this.AtcCodeultraCombo.Leave += new System.EventHandler(this.AtcCodeultraCombo_Leave);
            this.SawtcheckBox.Text = "SAWT";
            this.panel2.Height = 24;
            this.CurrencyIdultraCombo.Name = "CurrencyIdultraCombo"; this.CurrencyIdultraCombo.SetBounds(0, 0, 150, 22);
            this.CurrencyIdultraCombo.Leave += new System.EventHandler(this.CurrencyIdultraCombo_Leave);
            this.label26.AutoSize = true; this.label26.Text = "Rate"; this.label26.Location = new System.Drawing.Point(156, 4);
            this.CurrencyRatetextBox.Name = "CurrencyRatetextBox"; this.CurrencyRatetextBox.SetBounds(190, 0, 80, 22);
            this.panel2.Controls.AddRange(new Control[] { this.CurrencyIdultraCombo, this.label26, this.CurrencyRatetextBox });
            foreach (Control unused in new Control[] { this.label19, this.label20, this.label21, this.label22, this.label30, this.label31, this.textBox1 })
            {
                unused.Visible = false;
                this.panel8.Controls.Add(unused);
            }
            this.textBox1.Name = "textBox1";
            // 
            // panel4: the open sales invoices of the customer; tick the lines to take
            // 
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.Controls.Add(this.ultraGrid1);
            DesignerLayout.Columns(this.ultraGrid1, "mSelect",
                "mSelect", "Select", "mSiDate", "S.I Date", "mSiNo", "S.I No", "mDrNo", "D.R No", "mProductName", "Product",
                "mQuantity", "Quantity", "mPrice", "Price", "mAmount", "Amount");
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // panel10: the bottom bar, with btnAdd in panel11
            // 
            this.panel10.Dock = DockStyle.Bottom;
            this.panel10.Height = 36;
            this.panel10.Name = "panel10";
            this.panel11.Dock = DockStyle.Right;
            this.panel11.Width = 110;
            this.panel11.Name = "panel11";
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.SetBounds(8, 6, 90, 24);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.panel11.Controls.Add(this.btnAdd);
            this.panel10.Controls.Add(this.panel11);
            // 
            // SearchListOpenReceiving
            // 
            this.ClientSize = new System.Drawing.Size(1000, 620);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel1);
            this.Name = "SearchListOpenReceiving";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Accounts Receivable from Sales";
            this.Load += new System.EventHandler(this.SearchListOpenReceiving_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
