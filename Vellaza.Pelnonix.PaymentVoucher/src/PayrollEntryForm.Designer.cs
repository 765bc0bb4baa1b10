namespace Vellaza.Pelnonix.PaymentVoucher
{
    partial class PayrollEntryForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCode1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDebit1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDebit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCredit1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCredit");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mId2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCode2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mDebit2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDebit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCredit2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCredit");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.PaymentVoucherPayrollultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.Searchbutton = new System.Windows.Forms.Button();
            this.Viewbutton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label8 = new System.Windows.Forms.Label();
            this.StartDatelabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.EndDatelabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.GroupPayrolllabel = new System.Windows.Forms.Label();
            this.GroupPayrollIdlabel = new System.Windows.Forms.Label();
            this.PaymentVoucherPayrollIdlabel = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.DateCreateddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.CompanyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.BranchultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.PaymentTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.BankultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.CheckDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.CurrencyIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.CurrencyRatetextBox = new System.Windows.Forms.TextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PayeelinkLabel = new System.Windows.Forms.LinkLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.SupplierultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.SearchTransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ApNotextBox = new System.Windows.Forms.TextBox();
            this.InvoicetextBox = new System.Windows.Forms.TextBox();
            this.OrNumbertextBox = new System.Windows.Forms.TextBox();
            this.AtcCodeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.TaxRatetextBox = new System.Windows.Forms.TextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblDebit = new System.Windows.Forms.Label();
            this.lblTotalDebit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotalCredit = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotalDiff = new System.Windows.Forms.Label();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.vIEWSUMMARYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentVoucherPayrollultraCombo)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentTypeultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BankultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyIdultraCombo)).BeginInit();
            this.panel8.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTransactionBookultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AtcCodeultraCombo)).BeginInit();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.PaymentVoucherPayrollultraCombo);
            this.panel1.Controls.Add(this.Searchbutton);
            this.panel1.Controls.Add(this.Viewbutton);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.StartDatelabel);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.EndDatelabel);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.GroupPayrolllabel);
            this.panel1.Controls.Add(this.GroupPayrollIdlabel);
            this.panel1.Controls.Add(this.PaymentVoucherPayrollIdlabel);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel10);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 245);
            this.panel1.TabIndex = 0;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Payroll Setup";
            this.label2.AutoSize = true;
            // 
            // PaymentVoucherPayrollultraCombo
            // 
            this.PaymentVoucherPayrollultraCombo.Location = new System.Drawing.Point(110, 9);
            this.PaymentVoucherPayrollultraCombo.Name = "PaymentVoucherPayrollultraCombo";
            this.PaymentVoucherPayrollultraCombo.Size = new System.Drawing.Size(260, 21);
            this.PaymentVoucherPayrollultraCombo.TabIndex = 2;
            this.PaymentVoucherPayrollultraCombo.Leave += new System.EventHandler(this.PaymentVoucherPayrollultraCombo_Leave);
            // 
            // Searchbutton
            // 
            this.Searchbutton.Location = new System.Drawing.Point(385, 7);
            this.Searchbutton.Name = "Searchbutton";
            this.Searchbutton.Size = new System.Drawing.Size(80, 25);
            this.Searchbutton.TabIndex = 3;
            this.Searchbutton.Text = "Search";
            this.Searchbutton.UseVisualStyleBackColor = true;
            this.Searchbutton.Click += new System.EventHandler(this.Searchbutton_Click);
            // 
            // Viewbutton
            // 
            this.Viewbutton.Location = new System.Drawing.Point(470, 7);
            this.Viewbutton.Name = "Viewbutton";
            this.Viewbutton.Size = new System.Drawing.Size(80, 25);
            this.Viewbutton.TabIndex = 4;
            this.Viewbutton.Text = "View";
            this.Viewbutton.UseVisualStyleBackColor = true;
            this.Viewbutton.Click += new System.EventHandler(this.Viewbutton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(560, 10);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(200, 20);
            this.progressBar1.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Period";
            this.label8.AutoSize = true;
            // 
            // StartDatelabel
            // 
            this.StartDatelabel.Location = new System.Drawing.Point(110, 40);
            this.StartDatelabel.Name = "StartDatelabel";
            this.StartDatelabel.Size = new System.Drawing.Size(90, 13);
            this.StartDatelabel.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(200, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "to";
            this.label7.AutoSize = true;
            // 
            // EndDatelabel
            // 
            this.EndDatelabel.Location = new System.Drawing.Point(225, 40);
            this.EndDatelabel.Name = "EndDatelabel";
            this.EndDatelabel.Size = new System.Drawing.Size(90, 13);
            this.EndDatelabel.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(330, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Group";
            this.label10.AutoSize = true;
            // 
            // GroupPayrolllabel
            // 
            this.GroupPayrolllabel.Location = new System.Drawing.Point(385, 40);
            this.GroupPayrolllabel.Name = "GroupPayrolllabel";
            this.GroupPayrolllabel.Size = new System.Drawing.Size(250, 13);
            this.GroupPayrolllabel.TabIndex = 11;
            // 
            // GroupPayrollIdlabel
            // 
            this.GroupPayrollIdlabel.Location = new System.Drawing.Point(650, 40);
            this.GroupPayrollIdlabel.Name = "GroupPayrollIdlabel";
            this.GroupPayrollIdlabel.Size = new System.Drawing.Size(40, 13);
            this.GroupPayrollIdlabel.TabIndex = 12;
            this.GroupPayrollIdlabel.Visible = false;
            // 
            // PaymentVoucherPayrollIdlabel
            // 
            this.PaymentVoucherPayrollIdlabel.Location = new System.Drawing.Point(700, 40);
            this.PaymentVoucherPayrollIdlabel.Name = "PaymentVoucherPayrollIdlabel";
            this.PaymentVoucherPayrollIdlabel.Size = new System.Drawing.Size(40, 13);
            this.PaymentVoucherPayrollIdlabel.TabIndex = 13;
            this.PaymentVoucherPayrollIdlabel.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.DateCreateddateTimePicker);
            this.panel6.Controls.Add(this.CompanyultraCombo);
            this.panel6.Controls.Add(this.BranchultraCombo);
            this.panel6.Controls.Add(this.RemarkstextBox);
            this.panel6.Location = new System.Drawing.Point(0, 65);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(330, 180);
            this.panel6.TabIndex = 14;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label9);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.label5);
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(100, 180);
            this.panel7.TabIndex = 15;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Date";
            this.label9.AutoSize = true;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Company";
            this.label6.AutoSize = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Branch";
            this.label1.AutoSize = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Remarks";
            this.label5.AutoSize = true;
            // 
            // DateCreateddateTimePicker
            // 
            this.DateCreateddateTimePicker.Location = new System.Drawing.Point(105, 5);
            this.DateCreateddateTimePicker.Name = "DateCreateddateTimePicker";
            this.DateCreateddateTimePicker.Size = new System.Drawing.Size(215, 20);
            this.DateCreateddateTimePicker.TabIndex = 20;
            this.DateCreateddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // CompanyultraCombo
            // 
            this.CompanyultraCombo.Location = new System.Drawing.Point(105, 31);
            this.CompanyultraCombo.Name = "CompanyultraCombo";
            this.CompanyultraCombo.Size = new System.Drawing.Size(215, 21);
            this.CompanyultraCombo.TabIndex = 21;
            // 
            // BranchultraCombo
            // 
            this.BranchultraCombo.Location = new System.Drawing.Point(105, 57);
            this.BranchultraCombo.Name = "BranchultraCombo";
            this.BranchultraCombo.Size = new System.Drawing.Size(215, 21);
            this.BranchultraCombo.TabIndex = 22;
            this.BranchultraCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.BranchultraCombo_InitializeLayout);
            // 
            // RemarkstextBox
            // 
            this.RemarkstextBox.Location = new System.Drawing.Point(105, 83);
            this.RemarkstextBox.Name = "RemarkstextBox";
            this.RemarkstextBox.Size = new System.Drawing.Size(215, 85);
            this.RemarkstextBox.TabIndex = 23;
            this.RemarkstextBox.Multiline = true;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panel11);
            this.panel10.Controls.Add(this.PaymentTypeultraCombo);
            this.panel10.Controls.Add(this.BankultraCombo);
            this.panel10.Controls.Add(this.CheckDatedateTimePicker);
            this.panel10.Controls.Add(this.CurrencyIdultraCombo);
            this.panel10.Controls.Add(this.CurrencyRatetextBox);
            this.panel10.Location = new System.Drawing.Point(330, 65);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(310, 180);
            this.panel10.TabIndex = 24;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label18);
            this.panel11.Controls.Add(this.label16);
            this.panel11.Controls.Add(this.label11);
            this.panel11.Controls.Add(this.label17);
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(90, 180);
            this.panel11.TabIndex = 25;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(12, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(75, 13);
            this.label18.TabIndex = 26;
            this.label18.Text = "Payment Type";
            this.label18.AutoSize = true;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(12, 35);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(32, 13);
            this.label16.TabIndex = 27;
            this.label16.Text = "Bank";
            this.label16.AutoSize = true;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "Check Date";
            this.label11.AutoSize = true;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(12, 87);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(49, 13);
            this.label17.TabIndex = 29;
            this.label17.Text = "Currency";
            this.label17.AutoSize = true;
            // 
            // PaymentTypeultraCombo
            // 
            this.PaymentTypeultraCombo.Location = new System.Drawing.Point(95, 5);
            this.PaymentTypeultraCombo.Name = "PaymentTypeultraCombo";
            this.PaymentTypeultraCombo.Size = new System.Drawing.Size(205, 21);
            this.PaymentTypeultraCombo.TabIndex = 30;
            // 
            // BankultraCombo
            // 
            this.BankultraCombo.Location = new System.Drawing.Point(95, 31);
            this.BankultraCombo.Name = "BankultraCombo";
            this.BankultraCombo.Size = new System.Drawing.Size(205, 21);
            this.BankultraCombo.TabIndex = 31;
            // 
            // CheckDatedateTimePicker
            // 
            this.CheckDatedateTimePicker.Location = new System.Drawing.Point(95, 57);
            this.CheckDatedateTimePicker.Name = "CheckDatedateTimePicker";
            this.CheckDatedateTimePicker.Size = new System.Drawing.Size(205, 20);
            this.CheckDatedateTimePicker.TabIndex = 32;
            this.CheckDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // CurrencyIdultraCombo
            // 
            this.CurrencyIdultraCombo.Location = new System.Drawing.Point(95, 83);
            this.CurrencyIdultraCombo.Name = "CurrencyIdultraCombo";
            this.CurrencyIdultraCombo.Size = new System.Drawing.Size(120, 21);
            this.CurrencyIdultraCombo.TabIndex = 33;
            this.CurrencyIdultraCombo.Leave += new System.EventHandler(this.CurrencyIdultraCombo_Leave);
            // 
            // CurrencyRatetextBox
            // 
            this.CurrencyRatetextBox.Location = new System.Drawing.Point(220, 83);
            this.CurrencyRatetextBox.Name = "CurrencyRatetextBox";
            this.CurrencyRatetextBox.Size = new System.Drawing.Size(80, 20);
            this.CurrencyRatetextBox.TabIndex = 34;
            this.CurrencyRatetextBox.ReadOnly = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panel2);
            this.panel8.Controls.Add(this.SupplierultraCombo);
            this.panel8.Controls.Add(this.SearchTransactionBookultraCombo);
            this.panel8.Controls.Add(this.ApNotextBox);
            this.panel8.Controls.Add(this.InvoicetextBox);
            this.panel8.Controls.Add(this.OrNumbertextBox);
            this.panel8.Controls.Add(this.AtcCodeultraCombo);
            this.panel8.Controls.Add(this.TaxRatetextBox);
            this.panel8.Location = new System.Drawing.Point(640, 65);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(360, 180);
            this.panel8.TabIndex = 35;
            this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PayeelinkLabel);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(100, 180);
            this.panel2.TabIndex = 36;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // PayeelinkLabel
            // 
            this.PayeelinkLabel.Location = new System.Drawing.Point(12, 9);
            this.PayeelinkLabel.Name = "PayeelinkLabel";
            this.PayeelinkLabel.Size = new System.Drawing.Size(37, 13);
            this.PayeelinkLabel.TabIndex = 37;
            this.PayeelinkLabel.Text = "Payee";
            this.PayeelinkLabel.AutoSize = true;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(12, 33);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(92, 13);
            this.label20.TabIndex = 38;
            this.label20.Text = "Transaction Book";
            this.label20.AutoSize = true;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(12, 57);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(40, 13);
            this.label19.TabIndex = 39;
            this.label19.Text = "AP No.";
            this.label19.AutoSize = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 81);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 13);
            this.label12.TabIndex = 40;
            this.label12.Text = "Invoice No.";
            this.label12.AutoSize = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(12, 105);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 13);
            this.label13.TabIndex = 41;
            this.label13.Text = "O.R. No.";
            this.label13.AutoSize = true;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(12, 129);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 13);
            this.label14.TabIndex = 42;
            this.label14.Text = "ATC Code";
            this.label14.AutoSize = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(12, 153);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 43;
            this.label15.Text = "Tax Rate";
            this.label15.AutoSize = true;
            // 
            // SupplierultraCombo
            // 
            this.SupplierultraCombo.Location = new System.Drawing.Point(105, 5);
            this.SupplierultraCombo.Name = "SupplierultraCombo";
            this.SupplierultraCombo.Size = new System.Drawing.Size(245, 21);
            this.SupplierultraCombo.TabIndex = 44;
            this.SupplierultraCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // SearchTransactionBookultraCombo
            // 
            this.SearchTransactionBookultraCombo.Location = new System.Drawing.Point(105, 29);
            this.SearchTransactionBookultraCombo.Name = "SearchTransactionBookultraCombo";
            this.SearchTransactionBookultraCombo.Size = new System.Drawing.Size(245, 21);
            this.SearchTransactionBookultraCombo.TabIndex = 45;
            // 
            // ApNotextBox
            // 
            this.ApNotextBox.Location = new System.Drawing.Point(105, 53);
            this.ApNotextBox.Name = "ApNotextBox";
            this.ApNotextBox.Size = new System.Drawing.Size(160, 20);
            this.ApNotextBox.TabIndex = 46;
            // 
            // InvoicetextBox
            // 
            this.InvoicetextBox.Location = new System.Drawing.Point(105, 77);
            this.InvoicetextBox.Name = "InvoicetextBox";
            this.InvoicetextBox.Size = new System.Drawing.Size(160, 20);
            this.InvoicetextBox.TabIndex = 47;
            // 
            // OrNumbertextBox
            // 
            this.OrNumbertextBox.Location = new System.Drawing.Point(105, 101);
            this.OrNumbertextBox.Name = "OrNumbertextBox";
            this.OrNumbertextBox.Size = new System.Drawing.Size(160, 20);
            this.OrNumbertextBox.TabIndex = 48;
            // 
            // AtcCodeultraCombo
            // 
            this.AtcCodeultraCombo.Location = new System.Drawing.Point(105, 125);
            this.AtcCodeultraCombo.Name = "AtcCodeultraCombo";
            this.AtcCodeultraCombo.Size = new System.Drawing.Size(160, 21);
            this.AtcCodeultraCombo.TabIndex = 49;
            // 
            // TaxRatetextBox
            // 
            this.TaxRatetextBox.Location = new System.Drawing.Point(105, 149);
            this.TaxRatetextBox.Name = "TaxRatetextBox";
            this.TaxRatetextBox.Size = new System.Drawing.Size(80, 20);
            this.TaxRatetextBox.TabIndex = 50;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lblDebit);
            this.panel9.Controls.Add(this.lblTotalDebit);
            this.panel9.Controls.Add(this.label4);
            this.panel9.Controls.Add(this.lblTotalCredit);
            this.panel9.Controls.Add(this.label3);
            this.panel9.Controls.Add(this.lblTotalDiff);
            this.panel9.Location = new System.Drawing.Point(0, 530);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1000, 30);
            this.panel9.TabIndex = 51;
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // lblDebit
            // 
            this.lblDebit.Location = new System.Drawing.Point(12, 9);
            this.lblDebit.Name = "lblDebit";
            this.lblDebit.Size = new System.Drawing.Size(63, 13);
            this.lblDebit.TabIndex = 52;
            this.lblDebit.Text = "Total Debit";
            this.lblDebit.AutoSize = true;
            // 
            // lblTotalDebit
            // 
            this.lblTotalDebit.Location = new System.Drawing.Point(80, 9);
            this.lblTotalDebit.Name = "lblTotalDebit";
            this.lblTotalDebit.Size = new System.Drawing.Size(110, 13);
            this.lblTotalDebit.TabIndex = 53;
            this.lblTotalDebit.Text = "0.00";
            this.lblTotalDebit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(210, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Total Credit";
            this.label4.AutoSize = true;
            // 
            // lblTotalCredit
            // 
            this.lblTotalCredit.Location = new System.Drawing.Point(280, 9);
            this.lblTotalCredit.Name = "lblTotalCredit";
            this.lblTotalCredit.Size = new System.Drawing.Size(110, 13);
            this.lblTotalCredit.TabIndex = 55;
            this.lblTotalCredit.Text = "0.00";
            this.lblTotalCredit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(410, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 56;
            this.label3.Text = "Difference";
            this.label3.AutoSize = true;
            // 
            // lblTotalDiff
            // 
            this.lblTotalDiff.Location = new System.Drawing.Point(470, 9);
            this.lblTotalDiff.Name = "lblTotalDiff";
            this.lblTotalDiff.Size = new System.Drawing.Size(110, 13);
            this.lblTotalDiff.TabIndex = 57;
            this.lblTotalDiff.Text = "0.00";
            this.lblTotalDiff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 245);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Size = new System.Drawing.Size(1000, 285);
            this.ultraTabControl1.TabIndex = 58;
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Payroll Entry";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Summary";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(996, 259);
            this.ultraTabSharedControlsPage1.TabIndex = 59;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGrid1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(996, 259);
            this.ultraTabPageControl1.TabIndex = 60;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGrid2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(996, 259);
            this.ultraTabPageControl2.TabIndex = 61;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.ContextMenuStrip = this.contextMenuStrip1;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mId1.Header.Caption = "Id";
            mId1.Header.VisiblePosition = 0;
            mId1.Hidden = true;
            mCode1.Header.Caption = "Account Code";
            mCode1.Header.VisiblePosition = 1;
            mCode1.Width = 100;
            mName1.Header.Caption = "Account Name";
            mName1.Header.VisiblePosition = 2;
            mName1.Width = 300;
            mDebit1.Header.Caption = "Debit";
            mDebit1.Header.VisiblePosition = 3;
            mDebit1.Width = 120;
            mDebit1.Format = "#,##0.00";
            mCredit1.Header.Caption = "Credit";
            mCredit1.Header.VisiblePosition = 4;
            mCredit1.Width = 120;
            mCredit1.Format = "#,##0.00";
            ultraGridBand1.Columns.AddRange(new object[] {
            mId1,
            mCode1,
            mName1,
            mDebit1,
            mCredit1});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(996, 259);
            this.ultraGrid1.TabIndex = 62;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraGrid1_KeyPress);
            this.ultraGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGrid1_KeyDown);
            // 
            // ultraGrid2
            // 
            this.ultraGrid2.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mId2.Header.Caption = "Id";
            mId2.Header.VisiblePosition = 0;
            mId2.Hidden = true;
            mCode2.Header.Caption = "Account Code";
            mCode2.Header.VisiblePosition = 1;
            mCode2.Width = 100;
            mName2.Header.Caption = "Account Name";
            mName2.Header.VisiblePosition = 2;
            mName2.Width = 300;
            mDebit2.Header.Caption = "Debit";
            mDebit2.Header.VisiblePosition = 3;
            mDebit2.Width = 120;
            mDebit2.Format = "#,##0.00";
            mCredit2.Header.Caption = "Credit";
            mCredit2.Header.VisiblePosition = 4;
            mCredit2.Width = 120;
            mCredit2.Format = "#,##0.00";
            ultraGridBand2.Columns.AddRange(new object[] {
            mId2,
            mCode2,
            mName2,
            mDebit2,
            mCredit2});
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid2.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.Size = new System.Drawing.Size(996, 259);
            this.ultraGrid2.TabIndex = 63;
            this.ultraGrid2.Text = "ultraGrid2";
            this.ultraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(150, 26);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vIEWSUMMARYToolStripMenuItem});
            // 
            // vIEWSUMMARYToolStripMenuItem
            // 
            this.vIEWSUMMARYToolStripMenuItem.Name = "vIEWSUMMARYToolStripMenuItem";
            this.vIEWSUMMARYToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.vIEWSUMMARYToolStripMenuItem.Text = "VIEW SUMMARY";
            this.vIEWSUMMARYToolStripMenuItem.Click += new System.EventHandler(this.vIEWSUMMARYToolStripMenuItem_Click);
            // 
            // PayrollEntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel1);
            this.Name = "PayrollEntryForm";
            this.Text = "Payroll Entry";
            this.Load += new System.EventHandler(this.AccruedEntryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AtcCodeultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTransactionBookultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierultraCombo)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyIdultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BankultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentTypeultraCombo)).EndInit();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaymentVoucherPayrollultraCombo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
