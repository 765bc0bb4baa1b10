namespace Vellaza.Solrenex.Product
{
    partial class Default
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mItemType = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mItemType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mProductCategoryName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProductCategoryName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mUnitName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mUnitName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mOnhandQty = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mOnhandQty");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mApprovedByName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mApprovedByName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPost = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPost");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label39 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label40 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.importlinkLabel = new System.Windows.Forms.LinkLabel();
            this.button1 = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.refreshtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.expandPanelControl1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.icrudButton1 = new Vellaza.Solrenex.Controls.ICRUDButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.statuspanel = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.collapsePanelControl1 = new Vellaza.Solrenex.Controls.CollapsePanelControl();
            this.OptionTypepanel = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.ItemradioButton = new System.Windows.Forms.RadioButton();
            this.ProjectradioButton = new System.Windows.Forms.RadioButton();
            this.fixedAssetradioButton = new System.Windows.Forms.RadioButton();
            this.Resetbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CodetextBox = new System.Windows.Forms.TextBox();
            this.namelabel = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CategoryultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.categorylabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.InventoryCategoryultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label6 = new System.Windows.Forms.Label();
            this.ProjectultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.projectlabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ProjectPhaseultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.phaselabel = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ProjectDescriptionultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.descriptionlabel = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.GroupingultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label8 = new System.Windows.Forms.Label();
            this.TrackingultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label9 = new System.Windows.Forms.Label();
            this.LocationultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label10 = new System.Windows.Forms.Label();
            this.DepartmentultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label29 = new System.Windows.Forms.Label();
            this.SupplierultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label11 = new System.Windows.Forms.Label();
            this.CurrencyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label13 = new System.Windows.Forms.Label();
            this.UnitultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label14 = new System.Windows.Forms.Label();
            this.InventoryultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.UnitPricelabel = new System.Windows.Forms.Label();
            this.UnitPricetextBox = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.UnitCosttextBox = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.BeginningQtytextBox = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.bufferQtytextBox = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.gitQtytextBox = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.OnhandQtytextBox = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.OnhandQtydateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.panel7 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.DiscrepancyRatetextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ReorderLeveltextBox = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.PercentagetextBox = new System.Windows.Forms.TextBox();
            this.ConversioncheckBox = new System.Windows.Forms.CheckBox();
            this.conversiongroupBox = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ConversionultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label30 = new System.Windows.Forms.Label();
            this.OperatorultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.ConversionValuetextBox = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.ApprovedBytextBox = new System.Windows.Forms.TextBox();
            this.AprrovedpictureBox = new System.Windows.Forms.PictureBox();
            this.label36 = new System.Windows.Forms.Label();
            this.ApprovedByIdlabel = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.DisapprovedByNametextBox = new System.Windows.Forms.TextBox();
            this.DisapprovedpictureBox = new System.Windows.Forms.PictureBox();
            this.label37 = new System.Windows.Forms.Label();
            this.DisapprovedByIdlabel = new System.Windows.Forms.Label();
            this.PostcheckBox = new System.Windows.Forms.CheckBox();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.AtcCodeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.panel10 = new System.Windows.Forms.Panel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.searchAccountsControl11 = new Vellaza.Pelnonix.Controls.SearchAccountsControl();
            this.TransactionBookpanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.PurchasesTransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label38 = new System.Windows.Forms.Label();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid3 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.searchAccountsControl12 = new Vellaza.Pelnonix.Controls.SearchAccountsControl();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.SalesTransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label41 = new System.Windows.Forms.Label();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid4 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.searchAccountsControl13 = new Vellaza.Pelnonix.Controls.SearchAccountsControl();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label44 = new System.Windows.Forms.Label();
            this.CashDisbursementTransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label43 = new System.Windows.Forms.Label();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid5 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.searchAccountsControl14 = new Vellaza.Pelnonix.Controls.SearchAccountsControl();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label46 = new System.Windows.Forms.Label();
            this.CashReceiptsTransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label45 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.statuspanel.SuspendLayout();
            this.OptionTypepanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.conversiongroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.TransactionBookpanel.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.panel12.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.panel13.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryCategoryultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectPhaseultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDescriptionultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupingultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackingultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DepartmentultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConversionultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AprrovedpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisapprovedpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AtcCodeultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PurchasesTransactionBookultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesTransactionBookultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CashDisbursementTransactionBookultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CashReceiptsTransactionBookultraCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.panel8);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.expandPanelControl1);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.icrudButton1);
            this.splitContainer1.Panel2.Controls.Add(this.panel11);
            this.splitContainer1.Panel2.Controls.Add(this.collapsePanelControl1);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Size = new System.Drawing.Size(1200, 720);
            this.splitContainer1.SplitterDistance = 420;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // ultraGrid1
            // 
            mCode.Header.Caption = "Code";
            mCode.Header.VisiblePosition = 0;
            mName.Header.Caption = "Description";
            mName.Header.VisiblePosition = 1;
            mItemType.Header.Caption = "Item Type";
            mItemType.Header.VisiblePosition = 2;
            mProductCategoryName.Header.Caption = "Category";
            mProductCategoryName.Header.VisiblePosition = 3;
            mUnitName.Header.Caption = "Unit";
            mUnitName.Header.VisiblePosition = 4;
            mOnhandQty.Header.Caption = "On-hand";
            mOnhandQty.Header.VisiblePosition = 5;
            mApprovedByName.Header.Caption = "Approved By";
            mApprovedByName.Header.VisiblePosition = 6;
            mPost.Header.Caption = "Post";
            mPost.Header.VisiblePosition = 7;
            ultraGridBand1.Columns.AddRange(new object[] {
            mCode,
            mName,
            mItemType,
            mProductCategoryName,
            mUnitName,
            mOnhandQty,
            mApprovedByName,
            mPost});
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label39);
            this.panel8.Controls.Add(this.dateTimePicker1);
            this.panel8.Controls.Add(this.label40);
            this.panel8.Controls.Add(this.dateTimePicker2);
            this.panel8.Controls.Add(this.searchbutton);
            this.panel8.Controls.Add(this.importlinkLabel);
            this.panel8.Controls.Add(this.button1);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Size = new System.Drawing.Size(420, 34);
            this.panel8.Name = "panel8";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(5, 10);
            this.label39.Text = "From:";
            this.label39.Name = "label39";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.ShowCheckBox = true;
            this.dateTimePicker1.Location = new System.Drawing.Point(42, 6);
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(158, 10);
            this.label40.Text = "To:";
            this.label40.Name = "label40";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.ShowCheckBox = true;
            this.dateTimePicker2.Location = new System.Drawing.Point(183, 6);
            this.dateTimePicker2.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker2.TabIndex = 2;
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // searchbutton
            // 
            this.searchbutton.Location = new System.Drawing.Point(300, 4);
            this.searchbutton.Size = new System.Drawing.Size(70, 25);
            this.searchbutton.Text = "Search";
            this.searchbutton.TabIndex = 3;
            this.searchbutton.Name = "searchbutton";
            this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
            // 
            // importlinkLabel
            // 
            this.importlinkLabel.AutoSize = true;
            this.importlinkLabel.Location = new System.Drawing.Point(378, 10);
            this.importlinkLabel.Text = "Import";
            this.importlinkLabel.TabIndex = 4;
            this.importlinkLabel.Name = "importlinkLabel";
            this.importlinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.importlinkLabel_LinkClicked);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(425, 4);
            this.button1.Size = new System.Drawing.Size(60, 25);
            this.button1.Text = "Sync";
            this.button1.TabIndex = 5;
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripButton4,
            this.toolStripSeparator4,
            this.toolStripButton6,
            this.toolStripSeparator6,
            this.toolStripButton7,
            this.toolStripSeparator7,
            this.toolStripButton8,
            this.refreshtoolStripButton});
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Text = "All";
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.filteredButton_Click);
            // 
            // toolStripSeparator1
            // 
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Text = "New Item(s)";
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.filteredButton_Click);
            // 
            // toolStripSeparator3
            // 
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Text = "For Approval";
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.filteredButton_Click);
            // 
            // toolStripSeparator4
            // 
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Text = "Approved Item(s)";
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.filteredButton_Click);
            // 
            // toolStripSeparator6
            // 
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton7.Text = "Disapproved Item(s)";
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.filteredButton_Click);
            // 
            // toolStripSeparator7
            // 
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton8.Text = "For Reorder";
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Click += new System.EventHandler(this.filteredButton_Click);
            // 
            // refreshtoolStripButton
            // 
            this.refreshtoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshtoolStripButton.Text = "Refresh";
            this.refreshtoolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.refreshtoolStripButton.Name = "refreshtoolStripButton";
            this.refreshtoolStripButton.Click += new System.EventHandler(this.refreshtoolStripButton_Click);
            // 
            // expandPanelControl1
            // 
            this.expandPanelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.expandPanelControl1.Size = new System.Drawing.Size(20, 720);
            this.expandPanelControl1.Name = "expandPanelControl1";
            this.expandPanelControl1._ExpandPanel += new System.EventHandler(this.expandPanelControl1__ExpandPanel);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OptionTypepanel);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.ultraTabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.AutoScroll = true;
            this.panel1.Name = "panel1";
            // 
            // icrudButton1
            // 
            this.icrudButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.icrudButton1.Size = new System.Drawing.Size(760, 33);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label18);
            this.panel11.Controls.Add(this.statuspanel);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Size = new System.Drawing.Size(760, 30);
            this.panel11.Name = "panel11";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(8, 6);
            this.label18.Text = "Product";
            this.label18.Name = "label18";
            // 
            // statuspanel
            // 
            this.statuspanel.Controls.Add(this.label21);
            this.statuspanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.statuspanel.Size = new System.Drawing.Size(200, 30);
            this.statuspanel.Name = "statuspanel";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(5, 8);
            this.label21.Text = "";
            this.label21.Name = "label21";
            // 
            // collapsePanelControl1
            // 
            this.collapsePanelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.collapsePanelControl1.Size = new System.Drawing.Size(20, 720);
            this.collapsePanelControl1.Name = "collapsePanelControl1";
            this.collapsePanelControl1._HidePanel += new System.EventHandler(this.collapsePanelControl1__HidePanel);
            // 
            // OptionTypepanel
            // 
            this.OptionTypepanel.Controls.Add(this.label19);
            this.OptionTypepanel.Controls.Add(this.ItemradioButton);
            this.OptionTypepanel.Controls.Add(this.ProjectradioButton);
            this.OptionTypepanel.Controls.Add(this.fixedAssetradioButton);
            this.OptionTypepanel.Controls.Add(this.Resetbutton);
            this.OptionTypepanel.Location = new System.Drawing.Point(5, 5);
            this.OptionTypepanel.Size = new System.Drawing.Size(760, 30);
            this.OptionTypepanel.Name = "OptionTypepanel";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 8);
            this.label19.Text = "Item Type:";
            this.label19.Name = "label19";
            // 
            // ItemradioButton
            // 
            this.ItemradioButton.AutoSize = true;
            this.ItemradioButton.Location = new System.Drawing.Point(130, 6);
            this.ItemradioButton.Text = "General";
            this.ItemradioButton.TabIndex = 0;
            this.ItemradioButton.Name = "ItemradioButton";
            this.ItemradioButton.CheckedChanged += new System.EventHandler(this.ItemradioButton_CheckedChanged);
            // 
            // ProjectradioButton
            // 
            this.ProjectradioButton.AutoSize = true;
            this.ProjectradioButton.Location = new System.Drawing.Point(220, 6);
            this.ProjectradioButton.Text = "Project Related";
            this.ProjectradioButton.TabIndex = 1;
            this.ProjectradioButton.Name = "ProjectradioButton";
            this.ProjectradioButton.CheckedChanged += new System.EventHandler(this.ItemradioButton_CheckedChanged);
            // 
            // fixedAssetradioButton
            // 
            this.fixedAssetradioButton.AutoSize = true;
            this.fixedAssetradioButton.Location = new System.Drawing.Point(350, 6);
            this.fixedAssetradioButton.Text = "Fixed Asset";
            this.fixedAssetradioButton.TabIndex = 2;
            this.fixedAssetradioButton.Name = "fixedAssetradioButton";
            this.fixedAssetradioButton.CheckedChanged += new System.EventHandler(this.ItemradioButton_CheckedChanged);
            // 
            // Resetbutton
            // 
            this.Resetbutton.Location = new System.Drawing.Point(660, 2);
            this.Resetbutton.Size = new System.Drawing.Size(80, 25);
            this.Resetbutton.Text = "Reset";
            this.Resetbutton.TabIndex = 3;
            this.Resetbutton.Name = "Resetbutton";
            this.Resetbutton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Location = new System.Drawing.Point(5, 40);
            this.panel3.Size = new System.Drawing.Size(760, 250);
            this.panel3.Name = "panel3";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.Idlabel);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.CodetextBox);
            this.panel5.Controls.Add(this.namelabel);
            this.panel5.Controls.Add(this.NametextBox);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.CategoryultraCombo);
            this.panel5.Controls.Add(this.categorylabel);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.InventoryCategoryultraCombo);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Controls.Add(this.ProjectultraCombo);
            this.panel5.Controls.Add(this.projectlabel);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.ProjectPhaseultraCombo);
            this.panel5.Controls.Add(this.phaselabel);
            this.panel5.Controls.Add(this.label20);
            this.panel5.Controls.Add(this.ProjectDescriptionultraCombo);
            this.panel5.Controls.Add(this.descriptionlabel);
            this.panel5.Controls.Add(this.label27);
            this.panel5.Controls.Add(this.RemarkstextBox);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Size = new System.Drawing.Size(380, 250);
            this.panel5.Name = "panel5";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.GroupingultraCombo);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.TrackingultraCombo);
            this.panel6.Controls.Add(this.label9);
            this.panel6.Controls.Add(this.LocationultraCombo);
            this.panel6.Controls.Add(this.label10);
            this.panel6.Controls.Add(this.DepartmentultraCombo);
            this.panel6.Controls.Add(this.label29);
            this.panel6.Controls.Add(this.SupplierultraCombo);
            this.panel6.Controls.Add(this.label11);
            this.panel6.Controls.Add(this.CurrencyultraCombo);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Controls.Add(this.UnitultraCombo);
            this.panel6.Controls.Add(this.label14);
            this.panel6.Controls.Add(this.InventoryultraCombo);
            this.panel6.Controls.Add(this.label33);
            this.panel6.Location = new System.Drawing.Point(380, 0);
            this.panel6.Size = new System.Drawing.Size(380, 250);
            this.panel6.Name = "panel6";
            // 
            // Idlabel
            // 
            this.Idlabel.AutoSize = true;
            this.Idlabel.Location = new System.Drawing.Point(360, 5);
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            this.Idlabel.Name = "Idlabel";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 3);
            this.label3.Text = "Code:";
            this.label3.Name = "label3";
            // 
            // CodetextBox
            // 
            this.CodetextBox.Location = new System.Drawing.Point(130, 0);
            this.CodetextBox.Size = new System.Drawing.Size(220, 20);
            this.CodetextBox.TabIndex = 1;
            this.CodetextBox.Name = "CodetextBox";
            // 
            // namelabel
            // 
            this.namelabel.AutoSize = true;
            this.namelabel.Location = new System.Drawing.Point(5, 31);
            this.namelabel.Text = "Description:";
            this.namelabel.Name = "namelabel";
            // 
            // NametextBox
            // 
            this.NametextBox.Location = new System.Drawing.Point(130, 28);
            this.NametextBox.Size = new System.Drawing.Size(220, 20);
            this.NametextBox.TabIndex = 2;
            this.NametextBox.Name = "NametextBox";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 59);
            this.label4.Text = "Item Category:";
            this.label4.Name = "label4";
            // 
            // CategoryultraCombo
            // 
            this.CategoryultraCombo.Location = new System.Drawing.Point(130, 56);
            this.CategoryultraCombo.Size = new System.Drawing.Size(220, 20);
            this.CategoryultraCombo.TabIndex = 3;
            this.CategoryultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.CategoryultraCombo.Name = "CategoryultraCombo";
            this.CategoryultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.CategoryultraCombo_EditorButtonClick);
            this.CategoryultraCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CategoryultraCombo_KeyDown);
            this.CategoryultraCombo.ValueChanged += new System.EventHandler(this.CategoryultraCombo_ValueChanged_1);
            // 
            // categorylabel
            // 
            this.categorylabel.AutoSize = true;
            this.categorylabel.ForeColor = System.Drawing.Color.Red;
            this.categorylabel.Location = new System.Drawing.Point(355, 59);
            this.categorylabel.Text = "*";
            this.categorylabel.Name = "categorylabel";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 87);
            this.label5.Text = "Inventory Category:";
            this.label5.Name = "label5";
            // 
            // InventoryCategoryultraCombo
            // 
            this.InventoryCategoryultraCombo.Location = new System.Drawing.Point(130, 84);
            this.InventoryCategoryultraCombo.Size = new System.Drawing.Size(220, 20);
            this.InventoryCategoryultraCombo.TabIndex = 4;
            this.InventoryCategoryultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.InventoryCategoryultraCombo.Name = "InventoryCategoryultraCombo";
            this.InventoryCategoryultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.InventoryCategoryultraCombo_EditorButtonClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 115);
            this.label6.Text = "Project:";
            this.label6.Name = "label6";
            // 
            // ProjectultraCombo
            // 
            this.ProjectultraCombo.Location = new System.Drawing.Point(130, 112);
            this.ProjectultraCombo.Size = new System.Drawing.Size(220, 20);
            this.ProjectultraCombo.TabIndex = 5;
            this.ProjectultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.ProjectultraCombo.Name = "ProjectultraCombo";
            this.ProjectultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProjectultraCombo_EditorButtonClick);
            this.ProjectultraCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectultraCombo_KeyDown);
            // 
            // projectlabel
            // 
            this.projectlabel.AutoSize = true;
            this.projectlabel.ForeColor = System.Drawing.Color.Red;
            this.projectlabel.Location = new System.Drawing.Point(355, 115);
            this.projectlabel.Text = "*";
            this.projectlabel.Name = "projectlabel";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 143);
            this.label12.Text = "Project Phase:";
            this.label12.Name = "label12";
            // 
            // ProjectPhaseultraCombo
            // 
            this.ProjectPhaseultraCombo.Location = new System.Drawing.Point(130, 140);
            this.ProjectPhaseultraCombo.Size = new System.Drawing.Size(220, 20);
            this.ProjectPhaseultraCombo.TabIndex = 6;
            this.ProjectPhaseultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.ProjectPhaseultraCombo.Name = "ProjectPhaseultraCombo";
            this.ProjectPhaseultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProjectPhaseultraCombo_EditorButtonClick);
            this.ProjectPhaseultraCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectPhaseultraCombo_KeyDown);
            // 
            // phaselabel
            // 
            this.phaselabel.AutoSize = true;
            this.phaselabel.ForeColor = System.Drawing.Color.Red;
            this.phaselabel.Location = new System.Drawing.Point(355, 143);
            this.phaselabel.Text = "*";
            this.phaselabel.Name = "phaselabel";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 171);
            this.label20.Text = "Project Description:";
            this.label20.Name = "label20";
            // 
            // ProjectDescriptionultraCombo
            // 
            this.ProjectDescriptionultraCombo.Location = new System.Drawing.Point(130, 168);
            this.ProjectDescriptionultraCombo.Size = new System.Drawing.Size(220, 20);
            this.ProjectDescriptionultraCombo.TabIndex = 7;
            this.ProjectDescriptionultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.ProjectDescriptionultraCombo.Name = "ProjectDescriptionultraCombo";
            this.ProjectDescriptionultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProjectDescriptionultraCombo_EditorButtonClick);
            this.ProjectDescriptionultraCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectDescriptionultraCombo_KeyDown);
            // 
            // descriptionlabel
            // 
            this.descriptionlabel.AutoSize = true;
            this.descriptionlabel.ForeColor = System.Drawing.Color.Red;
            this.descriptionlabel.Location = new System.Drawing.Point(355, 171);
            this.descriptionlabel.Text = "*";
            this.descriptionlabel.Name = "descriptionlabel";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(5, 199);
            this.label27.Text = "Remarks:";
            this.label27.Name = "label27";
            // 
            // RemarkstextBox
            // 
            this.RemarkstextBox.Location = new System.Drawing.Point(130, 196);
            this.RemarkstextBox.Size = new System.Drawing.Size(220, 20);
            this.RemarkstextBox.TabIndex = 8;
            this.RemarkstextBox.Multiline = true;
            this.RemarkstextBox.Size = new System.Drawing.Size(220, 45);
            this.RemarkstextBox.Name = "RemarkstextBox";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 3);
            this.label7.Text = "Grouping:";
            this.label7.Name = "label7";
            // 
            // GroupingultraCombo
            // 
            this.GroupingultraCombo.Location = new System.Drawing.Point(130, 0);
            this.GroupingultraCombo.Size = new System.Drawing.Size(220, 20);
            this.GroupingultraCombo.TabIndex = 9;
            this.GroupingultraCombo.Name = "GroupingultraCombo";
            this.GroupingultraCombo.ValueChanged += new System.EventHandler(this.GroupingultraCombo_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 31);
            this.label8.Text = "Tracking:";
            this.label8.Name = "label8";
            // 
            // TrackingultraCombo
            // 
            this.TrackingultraCombo.Location = new System.Drawing.Point(130, 28);
            this.TrackingultraCombo.Size = new System.Drawing.Size(220, 20);
            this.TrackingultraCombo.TabIndex = 10;
            this.TrackingultraCombo.Name = "TrackingultraCombo";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 59);
            this.label9.Text = "Location:";
            this.label9.Name = "label9";
            // 
            // LocationultraCombo
            // 
            this.LocationultraCombo.Location = new System.Drawing.Point(130, 56);
            this.LocationultraCombo.Size = new System.Drawing.Size(220, 20);
            this.LocationultraCombo.TabIndex = 11;
            this.LocationultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.LocationultraCombo.Name = "LocationultraCombo";
            this.LocationultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.LocationultraCombo_EditorButtonClick);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 87);
            this.label10.Text = "Department:";
            this.label10.Name = "label10";
            // 
            // DepartmentultraCombo
            // 
            this.DepartmentultraCombo.Location = new System.Drawing.Point(130, 84);
            this.DepartmentultraCombo.Size = new System.Drawing.Size(220, 20);
            this.DepartmentultraCombo.TabIndex = 12;
            this.DepartmentultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.DepartmentultraCombo.Name = "DepartmentultraCombo";
            this.DepartmentultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.DepartmentultraCombo_EditorButtonClick);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(5, 115);
            this.label29.Text = "Supplier:";
            this.label29.Name = "label29";
            // 
            // SupplierultraCombo
            // 
            this.SupplierultraCombo.Location = new System.Drawing.Point(130, 112);
            this.SupplierultraCombo.Size = new System.Drawing.Size(220, 20);
            this.SupplierultraCombo.TabIndex = 13;
            this.SupplierultraCombo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register"));
            this.SupplierultraCombo.Name = "SupplierultraCombo";
            this.SupplierultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.SupplierultraCombo_EditorButtonClick);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 143);
            this.label11.Text = "Currency:";
            this.label11.Name = "label11";
            // 
            // CurrencyultraCombo
            // 
            this.CurrencyultraCombo.Location = new System.Drawing.Point(130, 140);
            this.CurrencyultraCombo.Size = new System.Drawing.Size(220, 20);
            this.CurrencyultraCombo.TabIndex = 14;
            this.CurrencyultraCombo.Name = "CurrencyultraCombo";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 171);
            this.label13.Text = "Purchase Unit:";
            this.label13.Name = "label13";
            // 
            // UnitultraCombo
            // 
            this.UnitultraCombo.Location = new System.Drawing.Point(130, 168);
            this.UnitultraCombo.Size = new System.Drawing.Size(220, 20);
            this.UnitultraCombo.TabIndex = 15;
            this.UnitultraCombo.Name = "UnitultraCombo";
            this.UnitultraCombo.ValueChanged += new System.EventHandler(this.UnitultraCombo_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(5, 199);
            this.label14.Text = "Inventory Unit:";
            this.label14.Name = "label14";
            // 
            // InventoryultraCombo
            // 
            this.InventoryultraCombo.Location = new System.Drawing.Point(130, 196);
            this.InventoryultraCombo.Size = new System.Drawing.Size(220, 20);
            this.InventoryultraCombo.TabIndex = 16;
            this.InventoryultraCombo.Name = "InventoryultraCombo";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.Location = new System.Drawing.Point(355, 199);
            this.label33.Text = "*";
            this.label33.Name = "label33";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.UnitPricelabel);
            this.groupBox2.Controls.Add(this.UnitPricetextBox);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.UnitCosttextBox);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.BeginningQtytextBox);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.bufferQtytextBox);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.gitQtytextBox);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Location = new System.Drawing.Point(5, 295);
            this.groupBox2.Size = new System.Drawing.Size(375, 215);
            this.groupBox2.Text = "Price and Quantity";
            this.groupBox2.Name = "groupBox2";
            // 
            // UnitPricelabel
            // 
            this.UnitPricelabel.AutoSize = true;
            this.UnitPricelabel.Location = new System.Drawing.Point(5, 23);
            this.UnitPricelabel.Text = "Unit Price:";
            this.UnitPricelabel.Name = "UnitPricelabel";
            // 
            // UnitPricetextBox
            // 
            this.UnitPricetextBox.Location = new System.Drawing.Point(130, 20);
            this.UnitPricetextBox.Size = new System.Drawing.Size(120, 20);
            this.UnitPricetextBox.TabIndex = 17;
            this.UnitPricetextBox.Name = "UnitPricetextBox";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(5, 51);
            this.label23.Text = "Unit Cost:";
            this.label23.Name = "label23";
            // 
            // UnitCosttextBox
            // 
            this.UnitCosttextBox.Location = new System.Drawing.Point(130, 48);
            this.UnitCosttextBox.Size = new System.Drawing.Size(120, 20);
            this.UnitCosttextBox.TabIndex = 18;
            this.UnitCosttextBox.Name = "UnitCosttextBox";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 79);
            this.label24.Text = "Beginning Qty:";
            this.label24.Name = "label24";
            // 
            // BeginningQtytextBox
            // 
            this.BeginningQtytextBox.Location = new System.Drawing.Point(130, 76);
            this.BeginningQtytextBox.Size = new System.Drawing.Size(120, 20);
            this.BeginningQtytextBox.TabIndex = 19;
            this.BeginningQtytextBox.Name = "BeginningQtytextBox";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(5, 107);
            this.label25.Text = "Buffer Qty:";
            this.label25.Name = "label25";
            // 
            // bufferQtytextBox
            // 
            this.bufferQtytextBox.Location = new System.Drawing.Point(130, 104);
            this.bufferQtytextBox.Size = new System.Drawing.Size(120, 20);
            this.bufferQtytextBox.TabIndex = 20;
            this.bufferQtytextBox.Name = "bufferQtytextBox";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(5, 135);
            this.label26.Text = "GIT Qty:";
            this.label26.Name = "label26";
            // 
            // gitQtytextBox
            // 
            this.gitQtytextBox.Location = new System.Drawing.Point(130, 132);
            this.gitQtytextBox.Size = new System.Drawing.Size(120, 20);
            this.gitQtytextBox.TabIndex = 21;
            this.gitQtytextBox.Name = "gitQtytextBox";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label31);
            this.panel4.Controls.Add(this.OnhandQtytextBox);
            this.panel4.Controls.Add(this.label28);
            this.panel4.Controls.Add(this.OnhandQtydateTimePicker);
            this.panel4.Location = new System.Drawing.Point(3, 158);
            this.panel4.Size = new System.Drawing.Size(369, 50);
            this.panel4.Name = "panel4";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(5, 5);
            this.label31.Text = "On-hand Qty:";
            this.label31.Name = "label31";
            // 
            // OnhandQtytextBox
            // 
            this.OnhandQtytextBox.Location = new System.Drawing.Point(130, 2);
            this.OnhandQtytextBox.Size = new System.Drawing.Size(120, 20);
            this.OnhandQtytextBox.TabIndex = 22;
            this.OnhandQtytextBox.ReadOnly = true;
            this.OnhandQtytextBox.Name = "OnhandQtytextBox";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(5, 29);
            this.label28.Text = "As of:";
            this.label28.Name = "label28";
            // 
            // OnhandQtydateTimePicker
            // 
            this.OnhandQtydateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.OnhandQtydateTimePicker.Location = new System.Drawing.Point(130, 26);
            this.OnhandQtydateTimePicker.Size = new System.Drawing.Size(120, 20);
            this.OnhandQtydateTimePicker.TabIndex = 23;
            this.OnhandQtydateTimePicker.Name = "OnhandQtydateTimePicker";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.groupBox3);
            this.panel7.Controls.Add(this.ConversioncheckBox);
            this.panel7.Controls.Add(this.conversiongroupBox);
            this.panel7.Location = new System.Drawing.Point(385, 295);
            this.panel7.Size = new System.Drawing.Size(380, 215);
            this.panel7.Name = "panel7";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.DiscrepancyRatetextBox);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.ReorderLeveltextBox);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.PercentagetextBox);
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Size = new System.Drawing.Size(375, 105);
            this.groupBox3.Text = "Reorder";
            this.groupBox3.Name = "groupBox3";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(5, 21);
            this.label15.Text = "Discrepancy Rate:";
            this.label15.Name = "label15";
            // 
            // DiscrepancyRatetextBox
            // 
            this.DiscrepancyRatetextBox.Location = new System.Drawing.Point(130, 18);
            this.DiscrepancyRatetextBox.Size = new System.Drawing.Size(120, 20);
            this.DiscrepancyRatetextBox.TabIndex = 24;
            this.DiscrepancyRatetextBox.Name = "DiscrepancyRatetextBox";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(5, 49);
            this.label17.Text = "Reorder Level:";
            this.label17.Name = "label17";
            // 
            // ReorderLeveltextBox
            // 
            this.ReorderLeveltextBox.Location = new System.Drawing.Point(130, 46);
            this.ReorderLeveltextBox.Size = new System.Drawing.Size(120, 20);
            this.ReorderLeveltextBox.TabIndex = 25;
            this.ReorderLeveltextBox.Name = "ReorderLeveltextBox";
            this.ReorderLeveltextBox.TextChanged += new System.EventHandler(this.ReorderLeveltextBox_TextChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(5, 77);
            this.label32.Text = "Percentage (25%):";
            this.label32.Name = "label32";
            // 
            // PercentagetextBox
            // 
            this.PercentagetextBox.Location = new System.Drawing.Point(130, 74);
            this.PercentagetextBox.Size = new System.Drawing.Size(120, 20);
            this.PercentagetextBox.TabIndex = 26;
            this.PercentagetextBox.Name = "PercentagetextBox";
            // 
            // ConversioncheckBox
            // 
            this.ConversioncheckBox.AutoSize = true;
            this.ConversioncheckBox.Location = new System.Drawing.Point(8, 110);
            this.ConversioncheckBox.Text = "Conversion";
            this.ConversioncheckBox.TabIndex = 27;
            this.ConversioncheckBox.Name = "ConversioncheckBox";
            // 
            // conversiongroupBox
            // 
            this.conversiongroupBox.Controls.Add(this.label16);
            this.conversiongroupBox.Controls.Add(this.ConversionultraCombo);
            this.conversiongroupBox.Controls.Add(this.label30);
            this.conversiongroupBox.Controls.Add(this.OperatorultraCombo);
            this.conversiongroupBox.Controls.Add(this.label2);
            this.conversiongroupBox.Controls.Add(this.ConversionValuetextBox);
            this.conversiongroupBox.Location = new System.Drawing.Point(0, 130);
            this.conversiongroupBox.Size = new System.Drawing.Size(375, 85);
            this.conversiongroupBox.Text = "Conversion";
            this.conversiongroupBox.Name = "conversiongroupBox";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 18);
            this.label16.Text = "Convert to:";
            this.label16.Name = "label16";
            // 
            // ConversionultraCombo
            // 
            this.ConversionultraCombo.Location = new System.Drawing.Point(130, 15);
            this.ConversionultraCombo.Size = new System.Drawing.Size(120, 20);
            this.ConversionultraCombo.TabIndex = 28;
            this.ConversionultraCombo.Name = "ConversionultraCombo";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(5, 41);
            this.label30.Text = "Operator:";
            this.label30.Name = "label30";
            // 
            // OperatorultraCombo
            // 
            this.OperatorultraCombo.Location = new System.Drawing.Point(130, 38);
            this.OperatorultraCombo.Size = new System.Drawing.Size(120, 20);
            this.OperatorultraCombo.TabIndex = 29;
            this.OperatorultraCombo.Name = "OperatorultraCombo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 64);
            this.label2.Text = "Value:";
            this.label2.Name = "label2";
            // 
            // ConversionValuetextBox
            // 
            this.ConversionValuetextBox.Location = new System.Drawing.Point(130, 61);
            this.ConversionValuetextBox.Size = new System.Drawing.Size(120, 20);
            this.ConversionValuetextBox.TabIndex = 30;
            this.ConversionValuetextBox.Name = "ConversionValuetextBox";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.ApprovedBytextBox);
            this.panel2.Controls.Add(this.AprrovedpictureBox);
            this.panel2.Controls.Add(this.label36);
            this.panel2.Controls.Add(this.ApprovedByIdlabel);
            this.panel2.Controls.Add(this.label35);
            this.panel2.Controls.Add(this.DisapprovedByNametextBox);
            this.panel2.Controls.Add(this.DisapprovedpictureBox);
            this.panel2.Controls.Add(this.label37);
            this.panel2.Controls.Add(this.DisapprovedByIdlabel);
            this.panel2.Controls.Add(this.PostcheckBox);
            this.panel2.Location = new System.Drawing.Point(5, 515);
            this.panel2.Size = new System.Drawing.Size(760, 60);
            this.panel2.Name = "panel2";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(5, 8);
            this.label22.Text = "Approved By:";
            this.label22.Name = "label22";
            // 
            // ApprovedBytextBox
            // 
            this.ApprovedBytextBox.Location = new System.Drawing.Point(130, 5);
            this.ApprovedBytextBox.Size = new System.Drawing.Size(180, 20);
            this.ApprovedBytextBox.ReadOnly = true;
            this.ApprovedBytextBox.TabIndex = 31;
            this.ApprovedBytextBox.Name = "ApprovedBytextBox";
            this.ApprovedBytextBox.TextChanged += new System.EventHandler(this.ApprovedBytextBox_TextChanged);
            // 
            // AprrovedpictureBox
            // 
            this.AprrovedpictureBox.Location = new System.Drawing.Point(315, 3);
            this.AprrovedpictureBox.Size = new System.Drawing.Size(24, 24);
            this.AprrovedpictureBox.BackColor = System.Drawing.Color.LightGreen;
            this.AprrovedpictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AprrovedpictureBox.Name = "AprrovedpictureBox";
            this.AprrovedpictureBox.Click += new System.EventHandler(this.AprrovedpictureBox_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(342, 8);
            this.label36.Text = "Approve";
            this.label36.Name = "label36";
            // 
            // ApprovedByIdlabel
            // 
            this.ApprovedByIdlabel.AutoSize = true;
            this.ApprovedByIdlabel.Location = new System.Drawing.Point(700, 8);
            this.ApprovedByIdlabel.Tag = "id";
            this.ApprovedByIdlabel.Text = "0";
            this.ApprovedByIdlabel.Visible = false;
            this.ApprovedByIdlabel.Name = "ApprovedByIdlabel";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(5, 36);
            this.label35.Text = "Disapproved By:";
            this.label35.Name = "label35";
            // 
            // DisapprovedByNametextBox
            // 
            this.DisapprovedByNametextBox.Location = new System.Drawing.Point(130, 33);
            this.DisapprovedByNametextBox.Size = new System.Drawing.Size(180, 20);
            this.DisapprovedByNametextBox.ReadOnly = true;
            this.DisapprovedByNametextBox.TabIndex = 32;
            this.DisapprovedByNametextBox.Name = "DisapprovedByNametextBox";
            // 
            // DisapprovedpictureBox
            // 
            this.DisapprovedpictureBox.Location = new System.Drawing.Point(315, 31);
            this.DisapprovedpictureBox.Size = new System.Drawing.Size(24, 24);
            this.DisapprovedpictureBox.BackColor = System.Drawing.Color.LightPink;
            this.DisapprovedpictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DisapprovedpictureBox.Name = "DisapprovedpictureBox";
            this.DisapprovedpictureBox.Click += new System.EventHandler(this.DisapprovedpictureBox_Click);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(342, 36);
            this.label37.Text = "Disapprove";
            this.label37.Name = "label37";
            // 
            // DisapprovedByIdlabel
            // 
            this.DisapprovedByIdlabel.AutoSize = true;
            this.DisapprovedByIdlabel.Location = new System.Drawing.Point(700, 36);
            this.DisapprovedByIdlabel.Tag = "id";
            this.DisapprovedByIdlabel.Text = "0";
            this.DisapprovedByIdlabel.Visible = false;
            this.DisapprovedByIdlabel.Name = "DisapprovedByIdlabel";
            // 
            // PostcheckBox
            // 
            this.PostcheckBox.AutoSize = true;
            this.PostcheckBox.Location = new System.Drawing.Point(450, 6);
            this.PostcheckBox.Text = "Post";
            this.PostcheckBox.Enabled = false;
            this.PostcheckBox.TabIndex = 33;
            this.PostcheckBox.Name = "PostcheckBox";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "ATC Code";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Accounting";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.Location = new System.Drawing.Point(5, 580);
            this.ultraTabControl1.Size = new System.Drawing.Size(760, 330);
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Name = "ultraTabControl1";
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panel9);
            this.ultraTabPageControl1.Controls.Add(this.panel10);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label34);
            this.panel9.Controls.Add(this.AtcCodeultraCombo);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Size = new System.Drawing.Size(756, 35);
            this.panel9.Name = "panel9";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(5, 11);
            this.label34.Text = "ATC Code:";
            this.label34.Name = "label34";
            // 
            // AtcCodeultraCombo
            // 
            this.AtcCodeultraCombo.Location = new System.Drawing.Point(130, 8);
            this.AtcCodeultraCombo.Size = new System.Drawing.Size(220, 20);
            this.AtcCodeultraCombo.TabIndex = 0;
            this.AtcCodeultraCombo.Name = "AtcCodeultraCombo";
            // 
            // panel10
            // 
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Name = "panel10";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraTabControl2);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraTabControl2
            // 
            this.ultraTabControl2.Controls.Add(this.ultraTabSharedControlsPage2);
            this.ultraTabControl2.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl2.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl2.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl2.Controls.Add(this.ultraTabPageControl6);
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Purchases";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Sales";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "Cash Disbursement";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = "Cash Receipts";
            this.ultraTabControl2.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.ultraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl2.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.ultraTabControl2.Name = "ultraTabControl2";
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGrid2);
            this.ultraTabPageControl3.Controls.Add(this.searchAccountsControl11);
            this.ultraTabPageControl3.Controls.Add(this.TransactionBookpanel);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ultraGrid2
            // 
            this.ultraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid2.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraGrid2.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid2_ClickCellButton);
            this.ultraGrid2.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid2_InitializeRow);
            // 
            // searchAccountsControl11
            // 
            this.searchAccountsControl11.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchAccountsControl11.Name = "searchAccountsControl11";
            this.searchAccountsControl11._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl11__GetChartOfAccount);
            this.searchAccountsControl11._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl11__SearchingChartOfAccount);
            // 
            // TransactionBookpanel
            // 
            this.TransactionBookpanel.Controls.Add(this.label1);
            this.TransactionBookpanel.Controls.Add(this.PurchasesTransactionBookultraCombo);
            this.TransactionBookpanel.Controls.Add(this.label38);
            this.TransactionBookpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TransactionBookpanel.Size = new System.Drawing.Size(756, 32);
            this.TransactionBookpanel.Name = "TransactionBookpanel";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Text = "Transaction Book:";
            this.label1.Name = "label1";
            // 
            // PurchasesTransactionBookultraCombo
            // 
            this.PurchasesTransactionBookultraCombo.Location = new System.Drawing.Point(130, 6);
            this.PurchasesTransactionBookultraCombo.Size = new System.Drawing.Size(220, 20);
            this.PurchasesTransactionBookultraCombo.TabIndex = 0;
            this.PurchasesTransactionBookultraCombo.Name = "PurchasesTransactionBookultraCombo";
            this.PurchasesTransactionBookultraCombo.Leave += new System.EventHandler(this.PurchasesTransactionBookultraCombo_Leave);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(360, 9);
            this.label38.ForeColor = System.Drawing.Color.Gray;
            this.label38.Text = "Account lines: pick a book, or search an account to add a line.";
            this.label38.Name = "label38";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGrid3);
            this.ultraTabPageControl4.Controls.Add(this.searchAccountsControl12);
            this.ultraTabPageControl4.Controls.Add(this.panel12);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // ultraGrid3
            // 
            this.ultraGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid3.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid3.Name = "ultraGrid3";
            this.ultraGrid3.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraGrid3.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid3_ClickCellButton);
            this.ultraGrid3.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid2_InitializeRow);
            // 
            // searchAccountsControl12
            // 
            this.searchAccountsControl12.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchAccountsControl12.Name = "searchAccountsControl12";
            this.searchAccountsControl12._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl12__GetChartOfAccount);
            this.searchAccountsControl12._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl12__SearchingChartOfAccount);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.label42);
            this.panel12.Controls.Add(this.SalesTransactionBookultraCombo);
            this.panel12.Controls.Add(this.label41);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Size = new System.Drawing.Size(756, 32);
            this.panel12.Name = "panel12";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(5, 9);
            this.label42.Text = "Transaction Book:";
            this.label42.Name = "label42";
            // 
            // SalesTransactionBookultraCombo
            // 
            this.SalesTransactionBookultraCombo.Location = new System.Drawing.Point(130, 6);
            this.SalesTransactionBookultraCombo.Size = new System.Drawing.Size(220, 20);
            this.SalesTransactionBookultraCombo.TabIndex = 0;
            this.SalesTransactionBookultraCombo.Name = "SalesTransactionBookultraCombo";
            this.SalesTransactionBookultraCombo.Leave += new System.EventHandler(this.SalesTransactionBookultraCombo_Leave);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(360, 9);
            this.label41.ForeColor = System.Drawing.Color.Gray;
            this.label41.Text = "Account lines: pick a book, or search an account to add a line.";
            this.label41.Name = "label41";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.ultraGrid4);
            this.ultraTabPageControl5.Controls.Add(this.searchAccountsControl13);
            this.ultraTabPageControl5.Controls.Add(this.panel13);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // ultraGrid4
            // 
            this.ultraGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid4.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid4.Name = "ultraGrid4";
            this.ultraGrid4.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraGrid4.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid4_ClickCellButton);
            this.ultraGrid4.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid2_InitializeRow);
            // 
            // searchAccountsControl13
            // 
            this.searchAccountsControl13.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchAccountsControl13.Name = "searchAccountsControl13";
            this.searchAccountsControl13._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl13__GetChartOfAccount);
            this.searchAccountsControl13._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl13__SearchingChartOfAccount);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.label44);
            this.panel13.Controls.Add(this.CashDisbursementTransactionBookultraCombo);
            this.panel13.Controls.Add(this.label43);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Size = new System.Drawing.Size(756, 32);
            this.panel13.Name = "panel13";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(5, 9);
            this.label44.Text = "Transaction Book:";
            this.label44.Name = "label44";
            // 
            // CashDisbursementTransactionBookultraCombo
            // 
            this.CashDisbursementTransactionBookultraCombo.Location = new System.Drawing.Point(130, 6);
            this.CashDisbursementTransactionBookultraCombo.Size = new System.Drawing.Size(220, 20);
            this.CashDisbursementTransactionBookultraCombo.TabIndex = 0;
            this.CashDisbursementTransactionBookultraCombo.Name = "CashDisbursementTransactionBookultraCombo";
            this.CashDisbursementTransactionBookultraCombo.Leave += new System.EventHandler(this.CashDisbursementTransactionBookultraCombo_Leave);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(360, 9);
            this.label43.ForeColor = System.Drawing.Color.Gray;
            this.label43.Text = "Account lines: pick a book, or search an account to add a line.";
            this.label43.Name = "label43";
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.ultraGrid5);
            this.ultraTabPageControl6.Controls.Add(this.searchAccountsControl14);
            this.ultraTabPageControl6.Controls.Add(this.panel14);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            // 
            // ultraGrid5
            // 
            this.ultraGrid5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid5.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid5.Name = "ultraGrid5";
            this.ultraGrid5.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraGrid5.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid5_ClickCellButton);
            this.ultraGrid5.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid2_InitializeRow);
            // 
            // searchAccountsControl14
            // 
            this.searchAccountsControl14.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchAccountsControl14.Name = "searchAccountsControl14";
            this.searchAccountsControl14._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl14__GetChartOfAccount);
            this.searchAccountsControl14._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl14__SearchingChartOfAccount);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.label46);
            this.panel14.Controls.Add(this.CashReceiptsTransactionBookultraCombo);
            this.panel14.Controls.Add(this.label45);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Size = new System.Drawing.Size(756, 32);
            this.panel14.Name = "panel14";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(5, 9);
            this.label46.Text = "Transaction Book:";
            this.label46.Name = "label46";
            // 
            // CashReceiptsTransactionBookultraCombo
            // 
            this.CashReceiptsTransactionBookultraCombo.Location = new System.Drawing.Point(130, 6);
            this.CashReceiptsTransactionBookultraCombo.Size = new System.Drawing.Size(220, 20);
            this.CashReceiptsTransactionBookultraCombo.TabIndex = 0;
            this.CashReceiptsTransactionBookultraCombo.Name = "CashReceiptsTransactionBookultraCombo";
            this.CashReceiptsTransactionBookultraCombo.Leave += new System.EventHandler(this.CashReceiptsTransactionBookultraCombo_Leave);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(360, 9);
            this.label45.ForeColor = System.Drawing.Color.Gray;
            this.label45.Text = "Account lines: pick a book, or search an account to add a line.";
            this.label45.Name = "label45";
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 720);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Product";
            this.Activated += new System.EventHandler(this.Default_Activated);
            this.Load += new System.EventHandler(this.Default_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CashReceiptsTransactionBookultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CashDisbursementTransactionBookultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesTransactionBookultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PurchasesTransactionBookultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AtcCodeultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisapprovedpictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AprrovedpictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConversionultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DepartmentultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackingultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupingultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDescriptionultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectPhaseultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InventoryCategoryultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl6.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl5.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            this.TransactionBookpanel.ResumeLayout(false);
            this.TransactionBookpanel.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.conversiongroupBox.ResumeLayout(false);
            this.conversiongroupBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.OptionTypepanel.ResumeLayout(false);
            this.OptionTypepanel.PerformLayout();
            this.statuspanel.ResumeLayout(false);
            this.statuspanel.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
