namespace Vellaza.Pelnonix.AccountsReceivable
{
    partial class Default
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagingControl1 = new Vellaza.Pelnonix.Controls.Paging();
            this.leftArrow1 = new Vellaza.Pelnonix.Controls.LeftArrow();
            this.Searchpanel = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.SearchCompanyNameultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label24 = new System.Windows.Forms.Label();
            this.MonthcomboBox = new System.Windows.Forms.ComboBox();
            this.YeartextBox = new System.Windows.Forms.TextBox();
            this.Searchbutton = new System.Windows.Forms.Button();
            this.OptionTypepanel = new System.Windows.Forms.Panel();
            this.UnpostedradioButton = new System.Windows.Forms.RadioButton();
            this.PostedradioButton = new System.Windows.Forms.RadioButton();
            this.CancelledradioButton = new System.Windows.Forms.RadioButton();
            this.AllradioButton = new System.Windows.Forms.RadioButton();
            this.FromSalesbutton = new System.Windows.Forms.Button();
            this.Viewbutton = new System.Windows.Forms.Button();
            this.rightArrow1 = new Vellaza.Pelnonix.Controls.RightArrow();
            this.Headerpanel = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CompanyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.BranchultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.SupplierultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.DateCreateddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.DeliverydateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.DueDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.DrNotextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.SiNotextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label11 = new System.Windows.Forms.Label();
            this.SalesTypepanel = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.PayeeAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.CoaIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.EwtAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.TaxCoaIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label12 = new System.Windows.Forms.Label();
            this.TaxRatetextBox = new System.Windows.Forms.TextBox();
            this.DiscountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.DiscountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.VatableAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.VatableAccountIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label13 = new System.Windows.Forms.Label();
            this.AtcCodeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.SawtcheckBox = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.CurrencyIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.CurrencyRatetextBox = new System.Windows.Forms.TextBox();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.searchProductItemControl1 = new Vellaza.Pelnonix.Controls.SearchProductItemControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid3 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.Totalspanel = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.TotalDebitlabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.TotalCreditlabel = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.TotalDifflabel = new System.Windows.Forms.Label();
            this.Signatoriespanel = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.PostedByultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.PostedByDesignationultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label19 = new System.Windows.Forms.Label();
            this.RecordStatuslabel = new System.Windows.Forms.Label();
            this.icrudButton1 = new Vellaza.Pelnonix.Controls.ICRUDButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(1100, 640);
            this.splitContainer1.SplitterDistance = 540;
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.leftArrow1);
            this.splitContainer1.Panel1.Controls.Add(this.Searchpanel);
            this.splitContainer1.Panel1.Controls.Add(this.pagingControl1);
            this.splitContainer1.Panel2.Controls.Add(this.ultraTabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.Signatoriespanel);
            this.splitContainer1.Panel2.Controls.Add(this.Headerpanel);
            this.splitContainer1.Panel2.Controls.Add(this.icrudButton1);
            this.splitContainer1.Panel2.Controls.Add(this.rightArrow1);
            // 
            // ultraGrid1
            // 
            DesignerLayout.Columns(this.ultraGrid1, "",
                "mTrxNo", "Trx No", "mDateCreated", "Date", "mPayeeInformationName", "Customer", "mSiNo", "S.I No",
                "mDrNo", "D.R No", "mRemarks", "Remarks", "mPostedBy", "Posted By", "mCancelledBy", "Cancelled By");
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Text = "Accounts Receivable";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            // 
            // pagingControl1 and leftArrow1 (their events are attached in Default_Load)
            // 
            this.pagingControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pagingControl1.Name = "pagingControl1";
            this.leftArrow1.Dock = System.Windows.Forms.DockStyle.Right;
            this.leftArrow1.Name = "leftArrow1";
            this.leftArrow1.Width = 20;
            // 
            // Searchpanel
            // 
            this.Searchpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Searchpanel.Name = "Searchpanel";
            this.Searchpanel.Height = 90;
            DesignerLayout.Field(this.Searchpanel, 0, 0, this.label23, "Company",
                DesignerLayout.Named(this.SearchCompanyNameultraCombo, "SearchCompanyNameultraCombo", 220));
            this.MonthcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthcomboBox.Items.AddRange(new object[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" });
            DesignerLayout.Field(this.Searchpanel, 0, 1, this.label24, "Month / Year",
                DesignerLayout.Named(this.MonthcomboBox, "MonthcomboBox", 120),
                DesignerLayout.Named(this.YeartextBox, "YeartextBox", 60),
                DesignerLayout.Named(this.Searchbutton, "Searchbutton", 70));
            this.Searchbutton.Text = "Search";
            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            this.OptionTypepanel.Name = "OptionTypepanel";
            this.OptionTypepanel.SetBounds(380, 4, 170, 34);
            this.UnpostedradioButton.Name = "UnpostedradioButton";
            this.UnpostedradioButton.Text = "Unposted";
            this.UnpostedradioButton.Tag = "UNPOSTED";
            this.UnpostedradioButton.Checked = true;
            this.UnpostedradioButton.SetBounds(0, 0, 84, 16);
            this.PostedradioButton.Name = "PostedradioButton";
            this.PostedradioButton.Text = "Posted";
            this.PostedradioButton.Tag = "POSTED";
            this.PostedradioButton.SetBounds(86, 0, 80, 16);
            this.CancelledradioButton.Name = "CancelledradioButton";
            this.CancelledradioButton.Text = "Cancelled";
            this.CancelledradioButton.Tag = "CANCELLED";
            this.CancelledradioButton.SetBounds(0, 17, 84, 16);
            this.AllradioButton.Name = "AllradioButton";
            this.AllradioButton.Text = "All";
            this.AllradioButton.Tag = "ALL";
            this.AllradioButton.SetBounds(86, 17, 80, 16);
            this.OptionTypepanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.UnpostedradioButton, this.PostedradioButton, this.CancelledradioButton, this.AllradioButton });
            this.Searchpanel.Controls.Add(this.OptionTypepanel);
            this.FromSalesbutton.Name = "FromSalesbutton";
            this.FromSalesbutton.Text = "A.R from Sales";
            this.FromSalesbutton.SetBounds(114, 58, 110, 24);
            this.FromSalesbutton.Click += new System.EventHandler(this.FromSalesbutton_Click);
            this.Viewbutton.Name = "Viewbutton";
            this.Viewbutton.Text = "View";
            this.Viewbutton.SetBounds(228, 58, 70, 24);
            this.Viewbutton.Click += new System.EventHandler(this.Viewbutton_Click);
            this.Searchpanel.Controls.Add(this.FromSalesbutton);
            this.Searchpanel.Controls.Add(this.Viewbutton);
            // 
            // rightArrow1 (its event is attached in Default_Load)
            // 
            this.rightArrow1.Dock = System.Windows.Forms.DockStyle.Left;
            this.rightArrow1.Name = "rightArrow1";
            this.rightArrow1.Width = 20;
            // 
            // Headerpanel
            // 
            this.Headerpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Headerpanel.Name = "Headerpanel";
            this.Headerpanel.Height = 306;
            this.Headerpanel.AutoScroll = true;
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            this.Headerpanel.Controls.Add(this.Idlabel);
            DesignerLayout.Field(this.Headerpanel, 0, 0, this.label1, "Company", DesignerLayout.Named(this.CompanyultraCombo, "CompanyultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 1, this.label2, "Branch", DesignerLayout.Named(this.BranchultraCombo, "BranchultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 2, this.label3, "Customer", DesignerLayout.Named(this.SupplierultraCombo, "SupplierultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 3, this.label4, "Date", DesignerLayout.Named(this.DateCreateddateTimePicker, "DateCreateddateTimePicker", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 4, this.label5, "Sales Date", DesignerLayout.Named(this.DeliverydateTimePicker, "DeliverydateTimePicker", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 5, this.label6, "Due Date", DesignerLayout.Named(this.DueDatedateTimePicker, "DueDatedateTimePicker", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 6, this.label7, "D.R No", DesignerLayout.Named(this.DrNotextBox, "DrNotextBox", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 7, this.label8, "S.I No", DesignerLayout.Named(this.SiNotextBox, "SiNotextBox", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 8, this.label9, "Remarks", DesignerLayout.Named(this.RemarkstextBox, "RemarkstextBox", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 9, this.label10, "Book", DesignerLayout.Named(this.TransactionBookultraCombo, "TransactionBookultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 0, 10, this.label11, "Sales Type", DesignerLayout.Named(this.SalesTypepanel, "SalesTypepanel", 400));
            this.DateCreateddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DeliverydateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DeliverydateTimePicker.ShowCheckBox = true;
            this.DueDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DueDatedateTimePicker.ShowCheckBox = true;
            this.SalesTypepanel.Height = 22;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "Vatable";
            this.radioButton1.Tag = "VS";
            this.radioButton1.SetBounds(0, 2, 80, 18);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "Exempt";
            this.radioButton2.Tag = "ES";
            this.radioButton2.SetBounds(82, 2, 80, 18);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "Zero Rated";
            this.radioButton3.Tag = "ZS";
            this.radioButton3.SetBounds(164, 2, 100, 18);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Text = "Government";
            this.radioButton8.Tag = "GS";
            this.radioButton8.SetBounds(266, 2, 110, 18);
            this.SalesTypepanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.radioButton1, this.radioButton2, this.radioButton3, this.radioButton8 });
            this.PayeeAccountlinkLabel.Name = "PayeeAccountlinkLabel";
            this.PayeeAccountlinkLabel.Tag = "1";
            this.PayeeAccountlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PayeeAccountlinkLabel_LinkClicked);
            this.EwtAccountlinkLabel.Name = "EwtAccountlinkLabel";
            this.EwtAccountlinkLabel.Tag = "2";
            this.EwtAccountlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EwtAccountlinkLabel_LinkClicked);
            this.DiscountlinkLabel.Name = "DiscountlinkLabel";
            this.DiscountlinkLabel.Tag = "3";
            this.DiscountlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DiscountlinkLabel_LinkClicked);
            this.VatableAccountlinkLabel.Name = "VatableAccountlinkLabel";
            this.VatableAccountlinkLabel.Tag = "4";
            this.VatableAccountlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.VatableAccountlinkLabel_LinkClicked);
            DesignerLayout.Field(this.Headerpanel, 350, 0, this.PayeeAccountlinkLabel, "Receivable Account", DesignerLayout.Named(this.CoaIdultraCombo, "CoaIdultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 350, 1, this.EwtAccountlinkLabel, "EWT Account", DesignerLayout.Named(this.TaxCoaIdultraCombo, "TaxCoaIdultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 350, 2, this.label12, "Tax Rate", DesignerLayout.Named(this.TaxRatetextBox, "TaxRatetextBox", 80));
            DesignerLayout.Field(this.Headerpanel, 350, 3, this.DiscountlinkLabel, "Discount Account", DesignerLayout.Named(this.DiscountultraCombo, "DiscountultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 350, 4, this.VatableAccountlinkLabel, "Vatable Account", DesignerLayout.Named(this.VatableAccountIdultraCombo, "VatableAccountIdultraCombo", 220));
            DesignerLayout.Field(this.Headerpanel, 350, 5, this.label13, "ATC Code", DesignerLayout.Named(this.AtcCodeultraCombo, "AtcCodeultraCombo", 160), DesignerLayout.Named(this.SawtcheckBox, "SawtcheckBox", 60));
            this.SawtcheckBox.Text = "SAWT";
            DesignerLayout.Field(this.Headerpanel, 350, 6, this.label14, "Currency / Rate", DesignerLayout.Named(this.CurrencyIdultraCombo, "CurrencyIdultraCombo", 136), DesignerLayout.Named(this.CurrencyRatetextBox, "CurrencyRatetextBox", 80));
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Controls.Add(this.ultraGrid2);
            this.ultraTabPageControl1.Controls.Add(this.searchProductItemControl1);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Controls.Add(this.ultraGrid3);
            this.ultraTabPageControl2.Controls.Add(this.Totalspanel);
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Item Details";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Accounting Entry";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab1, ultraTab2 });
            // 
            // searchProductItemControl1
            // 
            this.searchProductItemControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchProductItemControl1.Name = "searchProductItemControl1";
            this.searchProductItemControl1._GetProductItem += new System.EventHandler(this.searchProductItemControl1__GetProductItem);
            this.searchProductItemControl1._SearchingProductItem += new System.EventHandler(this.searchProductItemControl1__SearchingProductItem);
            // 
            // ultraGrid2
            // 
            DesignerLayout.Columns(this.ultraGrid2, "mQuantity,mUnitPrice,mDiscount",
                "mProductIdName", "Product", "mQuantity", "Quantity", "mUnitPrice", "Unit Price", "mAmount", "Amount",
                "mDiscount", "Discount %", "mDiscountAmount", "Discount Amount", "mTotalAmount", "Total Amount");
            this.ultraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraGrid2.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid2_AfterCellUpdate);
            // 
            // ultraGrid3
            // 
            DesignerLayout.Columns(this.ultraGrid3, "mAmount,mRemarks,mIsReceivable",
                "mChartOfAccountIdCode", "Code", "mChartOfAccountIdName", "Account", "mAmount", "Amount (+ debit / - credit)",
                "mRemarks", "Remarks", "mIsReceivable", "Receivable");
            this.ultraGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid3.Name = "ultraGrid3";
            this.ultraGrid3.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid3_InitializeLayout);
            this.ultraGrid3.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid3_AfterCellUpdate);
            // 
            // Totalspanel
            // 
            this.Totalspanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Totalspanel.Name = "Totalspanel";
            this.Totalspanel.Height = 30;
            this.label15.AutoSize = true; this.label15.Text = "Debit"; this.label15.Location = new System.Drawing.Point(8, 8);
            this.TotalDebitlabel.Name = "TotalDebitlabel"; this.TotalDebitlabel.Text = "0.00"; this.TotalDebitlabel.SetBounds(50, 8, 110, 17);
            this.label16.AutoSize = true; this.label16.Text = "Credit"; this.label16.Location = new System.Drawing.Point(170, 8);
            this.TotalCreditlabel.Name = "TotalCreditlabel"; this.TotalCreditlabel.Text = "0.00"; this.TotalCreditlabel.SetBounds(215, 8, 110, 17);
            this.label17.AutoSize = true; this.label17.Text = "Difference"; this.label17.Location = new System.Drawing.Point(335, 8);
            this.TotalDifflabel.Name = "TotalDifflabel"; this.TotalDifflabel.Text = "0.00"; this.TotalDifflabel.SetBounds(400, 8, 110, 17);
            this.Totalspanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.label15, this.TotalDebitlabel, this.label16, this.TotalCreditlabel, this.label17, this.TotalDifflabel });
            // 
            // Signatoriespanel
            // 
            this.Signatoriespanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Signatoriespanel.Name = "Signatoriespanel";
            this.Signatoriespanel.Height = 32;
            this.Signatoriespanel.Visible = false;
            DesignerLayout.Field(this.Signatoriespanel, 0, 0, this.label18, "Posted By",
                DesignerLayout.Named(this.PostedByultraCombo, "PostedByultraCombo", 180),
                DesignerLayout.Named(this.PostedByDesignationultraCombo, "PostedByDesignationultraCombo", 160));
            this.label19.AutoSize = true; this.label19.Text = "Status"; this.label19.Location = new System.Drawing.Point(650, 8);
            this.RecordStatuslabel.Name = "RecordStatuslabel"; this.RecordStatuslabel.SetBounds(700, 8, 120, 17);
            this.Signatoriespanel.Controls.Add(this.label19);
            this.Signatoriespanel.Controls.Add(this.RecordStatuslabel);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            // 
            // Default
            // 
            this.ClientSize = new System.Drawing.Size(1100, 640);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Accounts Receivable";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Pelnonix.Controls.Paging pagingControl1;
        private Vellaza.Pelnonix.Controls.LeftArrow leftArrow1;
        private System.Windows.Forms.Panel Searchpanel;
        private System.Windows.Forms.Label label23;
        private Infragistics.Win.UltraWinGrid.UltraCombo SearchCompanyNameultraCombo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox MonthcomboBox;
        private System.Windows.Forms.TextBox YeartextBox;
        private System.Windows.Forms.Button Searchbutton;
        private System.Windows.Forms.Panel OptionTypepanel;
        private System.Windows.Forms.RadioButton UnpostedradioButton;
        private System.Windows.Forms.RadioButton PostedradioButton;
        private System.Windows.Forms.RadioButton CancelledradioButton;
        private System.Windows.Forms.RadioButton AllradioButton;
        private System.Windows.Forms.Button FromSalesbutton;
        private System.Windows.Forms.Button Viewbutton;
        private Vellaza.Pelnonix.Controls.RightArrow rightArrow1;
        private System.Windows.Forms.Panel Headerpanel;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinGrid.UltraCombo CompanyultraCombo;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraCombo BranchultraCombo;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo SupplierultraCombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker DateCreateddateTimePicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker DeliverydateTimePicker;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker DueDatedateTimePicker;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox DrNotextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox SiNotextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private System.Windows.Forms.Label label10;
        private Infragistics.Win.UltraWinGrid.UltraCombo TransactionBookultraCombo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel SalesTypepanel;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.LinkLabel PayeeAccountlinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo CoaIdultraCombo;
        private System.Windows.Forms.LinkLabel EwtAccountlinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo TaxCoaIdultraCombo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox TaxRatetextBox;
        private System.Windows.Forms.LinkLabel DiscountlinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo DiscountultraCombo;
        private System.Windows.Forms.LinkLabel VatableAccountlinkLabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo VatableAccountIdultraCombo;
        private System.Windows.Forms.Label label13;
        private Infragistics.Win.UltraWinGrid.UltraCombo AtcCodeultraCombo;
        private System.Windows.Forms.CheckBox SawtcheckBox;
        private System.Windows.Forms.Label label14;
        private Infragistics.Win.UltraWinGrid.UltraCombo CurrencyIdultraCombo;
        private System.Windows.Forms.TextBox CurrencyRatetextBox;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private Vellaza.Pelnonix.Controls.SearchProductItemControl searchProductItemControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid3;
        private System.Windows.Forms.Panel Totalspanel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label TotalDebitlabel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label TotalCreditlabel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label TotalDifflabel;
        private System.Windows.Forms.Panel Signatoriespanel;
        private System.Windows.Forms.Label label18;
        private Infragistics.Win.UltraWinGrid.UltraCombo PostedByultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo PostedByDesignationultraCombo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label RecordStatuslabel;
        private Vellaza.Pelnonix.Controls.ICRUDButton icrudButton1;
    }
}
