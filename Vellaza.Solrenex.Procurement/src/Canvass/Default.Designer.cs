using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    partial class Default
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel11 = new Panel();
            this.label3 = new Label();
            this.label3.Name = "label3";
            this.Idlabel = new Label();
            this.Idlabel.Name = "Idlabel";
            this.buttonpanel = new Panel();
            this.collapsePanelControl1 = new Vellaza.Solrenex.Controls.CollapsePanelControl();
            this.label1 = new Label();
            this.label1.Name = "label1";
            this.PostcheckBox = new CheckBox();
            this.PostcheckBox.Name = "PostcheckBox";
            this.searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.EnddateTimePicker = new DateTimePicker();
            this.StartdateTimePicker = new DateTimePicker();
            this.panel6 = new Panel();
            this.label15 = new Label();
            this.label15.Name = "label15";
            this.label14 = new Label();
            this.label14.Name = "label14";
            this.label13 = new Label();
            this.label13.Name = "label13";
            this.label17 = new Label();
            this.label17.Name = "label17";
            this.DatePreparedradioButton = new RadioButton();
            this.label8 = new Label();
            this.label8.Name = "label8";
            this.label7 = new Label();
            this.label7.Name = "label7";
            this.label4 = new Label();
            this.label4.Name = "label4";
            this.panel3 = new Panel();
            this.label6 = new Label();
            this.label6.Name = "label6";
            this.searchProductUserControl1 = new Vellaza.Solrenex.Controls.SearchProductUserControl();
            this.ItemsdataGridView = new DataGridView();
            this.label2 = new Label();
            this.label2.Name = "label2";
            this.label10 = new Label();
            this.label10.Name = "label10";
            this.label5 = new Label();
            this.label5.Name = "label5";
            this.DateNeededradioButton = new RadioButton();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.addSuppliersCanvassToolStripMenuItem = new ToolStripMenuItem();
            this.addSuppliersCanvassToolStripMenuItem.Name = "addSuppliersCanvassToolStripMenuItem";
            this.SupplierdataGridView = new DataGridView();
            this.dataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.ApprovedByIdlabel = new Label();
            this.ApprovedByIdlabel.Name = "ApprovedByIdlabel";
            this.RequestedByultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.RequestedByultraCombo.Name = "RequestedByultraCombo";
            this.ApprovedBytextBox = new TextBox();
            this.ApprovedBytextBox.Name = "ApprovedBytextBox";
            this.DateNeededdateTimePicker = new DateTimePicker();
            this.DateNeededdateTimePicker.Name = "DateNeededdateTimePicker";
            this.DepartmentultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.DepartmentultraCombo.Name = "DepartmentultraCombo";
            this.DatePrepareddateTimePicker = new DateTimePicker();
            this.DatePrepareddateTimePicker.Name = "DatePrepareddateTimePicker";
            this.TransactionNotextBox = new TextBox();
            this.TransactionNotextBox.Name = "TransactionNotextBox";
            this.expandPanelControl1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.ApprovedpictureBox = new PictureBox();
            this.ApprovedpictureBox.Name = "ApprovedpictureBox";
            this.label18 = new Label();
            this.label18.Name = "label18";
            this.PreparedBytextBox = new TextBox();
            this.PreparedBytextBox.Name = "PreparedBytextBox";
            this.CheckedpictureBox = new PictureBox();
            this.CheckedpictureBox.Name = "CheckedpictureBox";
            this.CheckedBytextBox = new TextBox();
            this.CheckedBytextBox.Name = "CheckedBytextBox";
            this.label16 = new Label();
            this.label16.Name = "label16";
            this.CheckedByIdlabel = new Label();
            this.CheckedByIdlabel.Name = "CheckedByIdlabel";
            this.label9 = new Label();
            this.label9.Name = "label9";
            this.label11 = new Label();
            this.label11.Name = "label11";
            this.label12 = new Label();
            this.label12.Name = "label12";
            this.ProjectDescriptionultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ProjectDescriptionultraCombo.Name = "ProjectDescriptionultraCombo";
            this.ProjectPhaseultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ProjectPhaseultraCombo.Name = "ProjectPhaseultraCombo";
            this.ProjectultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ProjectultraCombo.Name = "ProjectultraCombo";
            this.data_panel = new Panel();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripButton7 = new ToolStripButton();
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripButton8 = new ToolStripButton();
            this.toolStripButton8.Name = "toolStripButton8";
            this.refreshtoolStripButton = new ToolStripButton();
            this.refreshtoolStripButton.Name = "refreshtoolStripButton";
            this.forCheckingradioButton = new RadioButton();
            this.forCanvassingradioButton = new RadioButton();
            this.forCanvassingradioButton.Name = "forCanvassingradioButton";
            this.toolStrip1 = new ToolStrip();
            this.poPaymentTermstextBox = new TextBox();
            this.poPaymentTermstextBox.Name = "poPaymentTermstextBox";
            this.label20 = new Label();
            this.label20.Name = "label20";
            this.EditcheckBox = new CheckBox();
            this.purchaseRequestIdlabel = new Label();
            this.PrBrowsecustomButton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.purchaseRequestNotextBox = new TextBox();
            this.label21 = new Label();
            this.label21.Name = "label21";
            this.mDeleteCanvass = new DataGridViewImageColumn();
            this.mDeleteCanvass.Name = "mDeleteCanvass";
            this.mSupplierName = new DataGridViewTextBoxColumn();
            this.mSupplierName.Name = "mSupplierName";
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.mSupplierQuantity = new DataGridViewTextBoxColumn();
            this.mSupplierQuantity.Name = "mSupplierQuantity";
            this.mPrice = new DataGridViewTextBoxColumn();
            this.mPrice.Name = "mPrice";
            this.mCurrencyName = new DataGridViewTextBoxColumn();
            this.mCurrencyName.Name = "mCurrencyName";
            this.mAmount = new DataGridViewTextBoxColumn();
            this.mAmount.Name = "mAmount";
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.mSupplierSelected = new DataGridViewCheckBoxColumn();
            this.mSupplierSelected.Name = "mSupplierSelected";
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.mDelete = new DataGridViewImageColumn();
            this.mDelete.Name = "mDelete";
            this.mId = new DataGridViewTextBoxColumn();
            this.mId.Name = "mId";
            this.mCanvassDetailRSMId = new DataGridViewTextBoxColumn();
            this.mCanvassDetailRSMId.Name = "mCanvassDetailRSMId";
            this.mQuantity = new DataGridViewTextBoxColumn();
            this.mQuantity.Name = "mQuantity";
            this.mUnitId = new DataGridViewComboBoxColumn();
            this.mUnitId.Name = "mUnitId";
            this.mCurrencyId = new DataGridViewComboBoxColumn();
            this.mCurrencyId.Name = "mCurrencyId";
            this.mProductName = new DataGridViewTextBoxColumn();
            this.mProductName.Name = "mProductName";
            this.mRemarks = new DataGridViewTextBoxColumn();
            this.mRemarks.Name = "mRemarks";
            this.mProductId = new DataGridViewTextBoxColumn();
            this.mProductId.Name = "mProductId";
            this.AddSupplier = new DataGridViewImageColumn();
            this.AddSupplier.Name = "AddSupplier";
            this.panel4 = new Panel();
            this.label19 = new Label();
            this.label19.Name = "label19";
            this.icrudButton1 = new Vellaza.Solrenex.Controls.ICRUDButton();

            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.data_panel);
            this.splitContainer1.Panel2.Controls.Add(this.buttonpanel);
            this.splitContainer1.Panel2.Controls.Add(this.collapsePanelControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1280, 720);
            this.splitContainer1.SplitterDistance = 520;
            // 
            // panel1: the list's date filter
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.StartdateTimePicker);
            this.panel1.Controls.Add(this.EnddateTimePicker);
            this.panel1.Controls.Add(this.DatePreparedradioButton);
            this.panel1.Controls.Add(this.DateNeededradioButton);
            this.panel1.Controls.Add(this.searchbutton);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 58);
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Size = new System.Drawing.Size(34, 18);
            this.label1.Text = "Date";
            this.StartdateTimePicker.Format = DateTimePickerFormat.Short;
            this.StartdateTimePicker.ShowCheckBox = true;
            this.StartdateTimePicker.Location = new System.Drawing.Point(42, 6);
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.StartdateTimePicker.Size = new System.Drawing.Size(120, 20);
            this.EnddateTimePicker.Format = DateTimePickerFormat.Short;
            this.EnddateTimePicker.ShowCheckBox = true;
            this.EnddateTimePicker.Location = new System.Drawing.Point(168, 6);
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.EnddateTimePicker.Size = new System.Drawing.Size(120, 20);
            this.DatePreparedradioButton.Checked = true;
            this.DatePreparedradioButton.Location = new System.Drawing.Point(42, 32);
            this.DatePreparedradioButton.Name = "DatePreparedradioButton";
            this.DatePreparedradioButton.Size = new System.Drawing.Size(110, 20);
            this.DatePreparedradioButton.Text = "Date Prepared";
            this.DateNeededradioButton.Location = new System.Drawing.Point(168, 32);
            this.DateNeededradioButton.Name = "DateNeededradioButton";
            this.DateNeededradioButton.Size = new System.Drawing.Size(110, 20);
            this.DateNeededradioButton.Text = "Date Needed";
            this.searchbutton.Location = new System.Drawing.Point(296, 4);
            this.searchbutton.Name = "searchbutton";
            this.searchbutton.Size = new System.Drawing.Size(90, 24);
            this.searchbutton.Text = "Search";
            this.searchbutton.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStrip1: the status filter
            // 
            this.toolStrip1.Dock = DockStyle.Top;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton2, this.toolStripSeparator2, this.toolStripButton1, this.toolStripSeparator1,
            this.toolStripButton3, this.toolStripSeparator3, this.toolStripButton4, this.toolStripSeparator4,
            this.toolStripButton6, this.toolStripSeparator6, this.toolStripButton7, this.toolStripSeparator7,
            this.toolStripButton8, this.refreshtoolStripButton});
            this.toolStripButton2.Tag = "For Canvassing";
            this.toolStripButton2.Text = "For Canvassing";
            this.toolStripButton2.Click += new System.EventHandler(this.filteredButton_Click);
            this.toolStripButton1.Tag = "For Checking";
            this.toolStripButton1.Text = "For Checking";
            this.toolStripButton1.Click += new System.EventHandler(this.filteredButton_Click);
            this.toolStripButton3.Tag = "For Approval";
            this.toolStripButton3.Text = "For Approval";
            this.toolStripButton3.Click += new System.EventHandler(this.filteredButton_Click);
            this.toolStripButton4.Tag = "Approved";
            this.toolStripButton4.Text = "Approved";
            this.toolStripButton4.Click += new System.EventHandler(this.filteredButton_Click);
            this.toolStripButton6.Tag = "Cancelled";
            this.toolStripButton6.Text = "Cancelled";
            this.toolStripButton6.Click += new System.EventHandler(this.filteredButton_Click);
            this.toolStripButton7.Tag = "Requested";
            this.toolStripButton7.Text = "Requested";
            this.toolStripButton7.Click += new System.EventHandler(this.filteredButton_Click);
            this.toolStripButton8.Tag = "All";
            this.toolStripButton8.Text = "All";
            this.toolStripButton8.Click += new System.EventHandler(this.filteredButton_Click);
            this.refreshtoolStripButton.Text = "Refresh";
            this.refreshtoolStripButton.Click += new System.EventHandler(this.refreshtoolStripButton_Click);
            // 
            // panel2: the list
            // 
            this.panel2.Controls.Add(this.ultraGrid1);
            this.panel2.Controls.Add(this.expandPanelControl1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            string[,] listColumns = { { "mNumber", "Canvass No." }, { "mDatePrepared", "Date Prepared" }, { "mDateNeeded", "Date Needed" },
                { "mPurchaseRequestNo", "P.R No." }, { "mDepartmentName", "Department" }, { "mRequestedByName", "Requested By" },
                { "mProjectByName", "Project" }, { "mStatus", "Status" }, { "mPreparedByName", "Prepared By" },
                { "mCheckedByName", "Checked By" }, { "mApprovedByName", "Approved By" }, { "mCancelledBy", "Cancelled By" } };
            for (int i = 0; i < listColumns.GetLength(0); i++)
            {
                UltraGridColumn column = new UltraGridColumn(listColumns[i, 0]);
                column.Header.Caption = listColumns[i, 1];
                column.Header.VisiblePosition = i;
                ultraGridBand1.Columns.AddRange(new object[] { column });
            }
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.InitializeRow += new InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
            this.ultraGrid1.DoubleClickRow += new DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            this.expandPanelControl1.Dock = DockStyle.Right;
            this.expandPanelControl1.Name = "expandPanelControl1";
            this.expandPanelControl1.Width = 20;
            this.expandPanelControl1._ExpandPanel += new System.EventHandler(this.expandPanelControl1__ExpandPanel);
            this.collapsePanelControl1.Dock = DockStyle.Left;
            this.collapsePanelControl1.Name = "collapsePanelControl1";
            this.collapsePanelControl1.Width = 20;
            this.collapsePanelControl1._HidePanel += new System.EventHandler(this.collapsePanelControl1__HidePanel);
            // 
            // buttonpanel: the record's actions
            // 
            this.buttonpanel.Controls.Add(this.icrudButton1);
            this.buttonpanel.Dock = DockStyle.Bottom;
            this.buttonpanel.Name = "buttonpanel";
            this.buttonpanel.Size = new System.Drawing.Size(740, 40);
            this.icrudButton1.Dock = DockStyle.Fill;
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._SaveAndPrint += new System.EventHandler(this.icrudButton1__SaveAndPrint);
            this.icrudButton1._SignRecord += new System.EventHandler(this.icrudButton1__SignRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            // 
            // data_panel: header (panel6, with the sign-off panel11 and the purchase request panel4) and lines (panel3)
            // 
            this.data_panel.Controls.Add(this.panel3);
            this.data_panel.Controls.Add(this.panel6);
            this.data_panel.Dock = DockStyle.Fill;
            this.data_panel.Name = "data_panel";
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(740, 236);
            this.panel6.Controls.Add(this.panel4);
            this.panel6.Controls.Add(this.panel11);
            Place(this.panel6, this.label3, "Id", this.Idlabel, 0, 0);
            Place(this.panel6, this.label2, "Canvass No.", this.TransactionNotextBox, 0, 1);
            Place(this.panel6, this.label4, "Date Prepared", this.DatePrepareddateTimePicker, 0, 2);
            Place(this.panel6, this.label5, "Date Needed", this.DateNeededdateTimePicker, 0, 3);
            Place(this.panel6, this.label7, "Department", this.DepartmentultraCombo, 0, 4);
            Place(this.panel6, this.label8, "Requested By", this.RequestedByultraCombo, 0, 5);
            Place(this.panel6, this.label9, "Project", this.ProjectultraCombo, 0, 6);
            Place(this.panel6, this.label11, "Project Phase", this.ProjectPhaseultraCombo, 0, 7);
            Place(this.panel6, this.label12, "Project Desc.", this.ProjectDescriptionultraCombo, 0, 8);
            Place(this.panel6, this.label20, "Payment Terms", this.poPaymentTermstextBox, 1, 0);
            this.EditcheckBox.Location = new System.Drawing.Point(700, 8);
            this.EditcheckBox.Size = new System.Drawing.Size(18, 18);
            this.EditcheckBox.Name = "EditcheckBox";
            this.EditcheckBox.CheckedChanged += new System.EventHandler(this.EditcheckBox_CheckedChanged);
            this.panel6.Controls.Add(this.EditcheckBox);
            this.poPaymentTermstextBox.ReadOnly = true;
            Place(this.panel6, this.label16, "Status", this.forCanvassingradioButton, 1, 1);
            this.forCanvassingradioButton.Text = "For Canvassing";
            this.forCanvassingradioButton.Checked = true;
            this.forCanvassingradioButton.Size = new System.Drawing.Size(110, 20);
            this.forCheckingradioButton.Text = "For Checking";
            this.forCheckingradioButton.Location = new System.Drawing.Point(590, 6 + 1 * 25);
            this.forCheckingradioButton.Size = new System.Drawing.Size(110, 20);
            this.forCheckingradioButton.Name = "forCheckingradioButton";
            this.panel6.Controls.Add(this.forCheckingradioButton);
            Place(this.panel6, this.label18, "Posted", this.PostcheckBox, 1, 2);
            this.PostcheckBox.Enabled = false;
            // panel4: the purchase request the canvass comes from
            this.panel4.Location = new System.Drawing.Point(370, 76);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(360, 26);
            this.label21.Location = new System.Drawing.Point(0, 4);
            this.label21.Size = new System.Drawing.Size(110, 18);
            this.label21.Text = "P.R No.";
            this.purchaseRequestNotextBox.Location = new System.Drawing.Point(110, 2);
            this.purchaseRequestNotextBox.Name = "purchaseRequestNotextBox";
            this.purchaseRequestNotextBox.ReadOnly = true;
            this.purchaseRequestNotextBox.Size = new System.Drawing.Size(150, 20);
            this.PrBrowsecustomButton.Location = new System.Drawing.Point(266, 1);
            this.PrBrowsecustomButton.Name = "PrBrowsecustomButton";
            this.PrBrowsecustomButton.Size = new System.Drawing.Size(70, 22);
            this.PrBrowsecustomButton.Text = "Browse";
            this.PrBrowsecustomButton.Click += new System.EventHandler(this.PrBrowsecustomButton_Click);
            this.purchaseRequestIdlabel.Location = new System.Drawing.Point(340, 4);
            this.purchaseRequestIdlabel.Name = "purchaseRequestIdlabel";
            this.purchaseRequestIdlabel.Size = new System.Drawing.Size(20, 18);
            this.purchaseRequestIdlabel.Text = "0";
            this.purchaseRequestIdlabel.Visible = false;
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.purchaseRequestNotextBox);
            this.panel4.Controls.Add(this.PrBrowsecustomButton);
            this.panel4.Controls.Add(this.purchaseRequestIdlabel);
            // panel11: sign-offs
            this.panel11.Location = new System.Drawing.Point(370, 106);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(360, 126);
            this.label17.Location = new System.Drawing.Point(0, 0);
            this.label17.Size = new System.Drawing.Size(200, 18);
            this.label17.Text = "Signatories";
            Sign(this.label13, "Prepared By", this.PreparedBytextBox, null, null, 0);
            Sign(this.label14, "Checked By", this.CheckedBytextBox, this.CheckedpictureBox, this.CheckedByIdlabel, 1);
            Sign(this.label15, "Approved By", this.ApprovedBytextBox, this.ApprovedpictureBox, this.ApprovedByIdlabel, 2);
            this.panel11.Controls.Add(this.label17);
            this.PreparedBytextBox.ReadOnly = true;
            this.CheckedBytextBox.ReadOnly = true;
            this.ApprovedBytextBox.ReadOnly = true;
            this.CheckedpictureBox.Click += new System.EventHandler(this.CheckedpictureBox_Click);
            this.ApprovedpictureBox.Click += new System.EventHandler(this.ApprovedpictureBox_Click);
            this.ApprovedBytextBox.TextChanged += new System.EventHandler(this.ApprovedBytextBox_TextChanged);
            this.CheckedByIdlabel.Text = "0";
            this.ApprovedByIdlabel.Text = "0";
            this.Idlabel.Text = "0";
            this.CheckedByIdlabel.Tag = "id";
            this.ApprovedByIdlabel.Tag = "id";
            this.Idlabel.Tag = "id";
            this.purchaseRequestIdlabel.Tag = "id";
            this.TransactionNotextBox.ReadOnly = true;
            this.DatePrepareddateTimePicker.Format = DateTimePickerFormat.Short;
            this.DateNeededdateTimePicker.Format = DateTimePickerFormat.Short;
            // the lookups: each has a register button (EditorButtonClick) and registers a new entry on Return
            foreach (Infragistics.Win.UltraWinGrid.UltraCombo combo in new[] { this.DepartmentultraCombo, this.RequestedByultraCombo, this.ProjectultraCombo, this.ProjectPhaseultraCombo, this.ProjectDescriptionultraCombo })
            {
                combo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
                combo.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton("Register") { Text = "Register new..." });
            }
            this.DepartmentultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.DepartmentultraCombo_EditorButtonClick);
            this.DepartmentultraCombo.KeyDown += new KeyEventHandler(this.DepartmentultraCombo_KeyDown);
            this.DepartmentultraCombo.ValueChanged += new System.EventHandler(this.DepartmentultraCombo_ValueChanged);
            this.RequestedByultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.RequestedByultraCombo_EditorButtonClick);
            this.RequestedByultraCombo.KeyDown += new KeyEventHandler(this.RequestedByultraCombo_KeyDown);
            this.ProjectultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProjectultraCombo_EditorButtonClick);
            this.ProjectultraCombo.KeyDown += new KeyEventHandler(this.ProjectultraCombo_KeyDown);
            this.ProjectPhaseultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProjectPhaseultraCombo_EditorButtonClick);
            this.ProjectPhaseultraCombo.KeyDown += new KeyEventHandler(this.ProjectPhaseultraCombo_KeyDown);
            this.ProjectPhaseultraCombo.ValueChanged += new System.EventHandler(this.ProjectPhaseultraCombo_ValueChanged);
            this.ProjectDescriptionultraCombo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProjectDescriptionultraCombo_EditorButtonClick);
            this.ProjectDescriptionultraCombo.KeyDown += new KeyEventHandler(this.ProjectDescriptionultraCombo_KeyDown);
            // 
            // panel3: the items (searchProductUserControl1 over ItemsdataGridView) and each item's suppliers
            // 
            this.panel3.Controls.Add(this.ItemsdataGridView);
            this.panel3.Controls.Add(this.searchProductUserControl1);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.SupplierdataGridView);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.label6.Dock = DockStyle.Top;
            this.label6.Size = new System.Drawing.Size(740, 18);
            this.label6.Text = "Items";
            this.searchProductUserControl1.Dock = DockStyle.Top;
            this.searchProductUserControl1.Name = "searchProductUserControl1";
            this.searchProductUserControl1.Size = new System.Drawing.Size(740, 30);
            this.searchProductUserControl1._SearchingProduct += new System.EventHandler(this.searchProductControl1__SearchingProduct);
            this.searchProductUserControl1._GetProduct += new System.EventHandler(this.searchProductControl1__GetProduct);
            this.searchProductUserControl1.ProductSelected += new System.EventHandler<Vellaza.Solrenex.Controls.ProductSelectedEventArgs>(this.searchProductUserControl1_ProductSelected);
            this.label10.Dock = DockStyle.Bottom;
            this.label10.Size = new System.Drawing.Size(740, 18);
            this.label10.Text = "Suppliers";
            this.label19.Text = "Canvass";
            this.label19.Visible = false;
            // ItemsdataGridView
            this.ItemsdataGridView.AllowUserToAddRows = false;
            this.ItemsdataGridView.AutoGenerateColumns = false;
            this.ItemsdataGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.ItemsdataGridView.Dock = DockStyle.Fill;
            this.ItemsdataGridView.Name = "ItemsdataGridView";
            this.ItemsdataGridView.RowHeadersVisible = false;
            this.ItemsdataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.mDelete, this.mId, this.mCanvassDetailRSMId, this.mProductId, this.mProductName, this.mQuantity,
            this.mUnitId, this.mCurrencyId, this.mRemarks, this.AddSupplier});
            Column(this.mDelete, "mDelete", null, "", 30);
            this.mDelete.Image = Blank();
            Column(this.mId, "mId", "mId", "Id", 40);
            this.mId.Visible = false;
            Column(this.mCanvassDetailRSMId, "mCanvassDetailRSMId", "mCanvassDetailRSMId", "RSM Id", 40);
            this.mCanvassDetailRSMId.Visible = false;
            Column(this.mProductId, "mProductId", "mProductId", "Product Id", 40);
            this.mProductId.Visible = false;
            Column(this.mProductName, "mProductName", "mProductName", "Item", 240);
            this.mProductName.ReadOnly = true;
            Column(this.mQuantity, "mQuantity", "mQuantity", "Quantity", 80);
            Column(this.mUnitId, "mUnitId", "mUnitId", "Unit", 90);
            Column(this.mCurrencyId, "mCurrencyId", "mCurrencyId", "Currency", 90);
            Column(this.mRemarks, "mRemarks", "mRemarks", "Remarks", 160);
            Column(this.AddSupplier, "AddSupplier", null, "Supplier", 60);
            this.AddSupplier.Image = Blank();
            this.dataGridViewImageColumn1.Image = Blank();
            this.dataGridViewImageColumn2.Image = Blank();
            this.ItemsdataGridView.CellClick += new DataGridViewCellEventHandler(this.ProductdataGridView_CellClick);
            this.ItemsdataGridView.DataError += new DataGridViewDataErrorEventHandler(this.ItemsdataGridView_DataError);
            this.ItemsdataGridView.Enter += new System.EventHandler(this.ItemsdataGridView_Enter);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.addSuppliersCanvassToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.addSuppliersCanvassToolStripMenuItem.Text = "Add Suppliers Canvass";
            this.addSuppliersCanvassToolStripMenuItem.Click += new System.EventHandler(this.addSuppliersCanvassToolStripMenuItem_Click);
            // SupplierdataGridView
            this.SupplierdataGridView.AllowUserToAddRows = false;
            this.SupplierdataGridView.AutoGenerateColumns = false;
            this.SupplierdataGridView.Dock = DockStyle.Bottom;
            this.SupplierdataGridView.Name = "SupplierdataGridView";
            this.SupplierdataGridView.RowHeadersVisible = false;
            this.SupplierdataGridView.Size = new System.Drawing.Size(740, 160);
            this.SupplierdataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.mDeleteCanvass, this.mSupplierName, this.dataGridViewTextBoxColumn3, this.mSupplierQuantity, this.mPrice,
            this.mCurrencyName, this.mAmount, this.dataGridViewTextBoxColumn4, this.mSupplierSelected});
            Column(this.mDeleteCanvass, "mDeleteCanvass", null, "", 30);
            this.mDeleteCanvass.Image = Blank();
            Column(this.mSupplierName, "mSupplierName", "mSupplierName", "Supplier", 200);
            this.mSupplierName.ReadOnly = true;
            Column(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3", "mProductName", "Item", 200);
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            Column(this.mSupplierQuantity, "mSupplierQuantity", "mSupplierQuantity", "Quantity", 80);
            Column(this.mPrice, "mPrice", "mPrice", "Price", 90);
            Column(this.mCurrencyName, "mCurrencyName", "mCurrencyName", "Currency", 70);
            this.mCurrencyName.ReadOnly = true;
            Column(this.mAmount, "mAmount", "mAmount", "Amount", 100);
            this.mAmount.ReadOnly = true;
            Column(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4", "mCanvassDetailId", "Detail Id", 40);
            this.dataGridViewTextBoxColumn4.Visible = false;
            Column(this.mSupplierSelected, "mSupplierSelected", "mSupplierSelected", "Selected", 60);
            this.SupplierdataGridView.CellClick += new DataGridViewCellEventHandler(this.SupplierdataGridView_CellClick);
            this.SupplierdataGridView.CellContentClick += new DataGridViewCellEventHandler(this.SupplierdataGridView_CellContentClick);
            this.SupplierdataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.SupplierdataGridView_CellEndEdit);
            this.SupplierdataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.SupplierdataGridView_CellValueChanged);
            this.SupplierdataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.SupplierdataGridView_CurrentCellDirtyStateChanged);
            this.SupplierdataGridView.Enter += new System.EventHandler(this.SupplierdataGridView_Enter);
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Canvass";
            this.Activated += new System.EventHandler(this.DataTable_EnterFocused);
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static void Place(Panel panel, Label label, string caption, Control control, int column, int row)
        {
            label.Text = caption;
            label.Location = new System.Drawing.Point(6 + column * 370, 8 + row * 25);
            label.Size = new System.Drawing.Size(100, 18);
            control.Location = new System.Drawing.Point(110 + column * 370, 6 + row * 25);
            control.Size = new System.Drawing.Size(control is CheckBox ? 20 : 240, 20);
            panel.Controls.Add(label);
            panel.Controls.Add(control);
        }

        private void Sign(Label label, string caption, TextBox textBox, PictureBox pictureBox, Label idLabel, int row)
        {
            label.Text = caption;
            label.Location = new System.Drawing.Point(0, 24 + row * 32);
            label.Size = new System.Drawing.Size(90, 18);
            textBox.Location = new System.Drawing.Point(92, 22 + row * 32);
            textBox.Size = new System.Drawing.Size(200, 20);
            this.panel11.Controls.Add(label);
            this.panel11.Controls.Add(textBox);
            if (pictureBox != null)
            {
                pictureBox.Location = new System.Drawing.Point(296, 20 + row * 32);
                pictureBox.Size = new System.Drawing.Size(24, 24);
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                pictureBox.Cursor = Cursors.Hand;
                this.panel11.Controls.Add(pictureBox);
            }
            if (idLabel != null)
            {
                idLabel.Location = new System.Drawing.Point(324, 24 + row * 32);
                idLabel.Size = new System.Drawing.Size(30, 18);
                idLabel.Visible = false;
                this.panel11.Controls.Add(idLabel);
            }
        }

        private static void Column(DataGridViewColumn column, string name, string property, string header, int width)
        {
            column.Name = name;
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.Width = width;
        }

        private static System.Drawing.Image Blank()
        {
            return new System.Drawing.Bitmap(16, 16);
        }

        #endregion
    }
}
