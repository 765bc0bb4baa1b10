namespace Vellaza.Solrenex.Sales.StatementOfAccounts
{
    partial class Default
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.customButton1 = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.expandPanelControl1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.collapsePanelControl1 = new Vellaza.Solrenex.Controls.CollapsePanelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SOANotextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.CustomerultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.RequiredTypetextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.AttentiontextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SubjecttextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.NotestextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.PostcheckBox = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TotalAmountlabel = new System.Windows.Forms.Label();
            this.VatcheckBox = new System.Windows.Forms.CheckBox();
            this.WithQuotecheckBox = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.DownpaymenttextBox = new System.Windows.Forms.TextBox();
            this.mQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemsdataGridView = new System.Windows.Forms.DataGridView();
            this.mDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.mBillingNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mDocNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mVat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.icrudButton1 = new Vellaza.Solrenex.Controls.ICRUDButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // list
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(5, 5);
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 22);
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(121, 5);
            this.dateTimePicker2.Size = new System.Drawing.Size(110, 22);
            this.searchbutton.Text = "Search";
            this.searchbutton.Location = new System.Drawing.Point(237, 4);
            this.searchbutton.Size = new System.Drawing.Size(90, 26);
            this.searchbutton.Click += this.searchbutton_Click;
            this.customButton1.Text = "New";
            this.customButton1.Location = new System.Drawing.Point(333, 4);
            this.customButton1.Size = new System.Drawing.Size(90, 26);
            this.customButton1.Click += this.customButton1_Click;
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.dateTimePicker2);
            this.panel1.Controls.Add(this.searchbutton);
            this.panel1.Controls.Add(this.customButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 34;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.InitializeRow += this.ultraGrid1_InitializeRow;
            this.ultraGrid1.DoubleClickRow += this.ultraGrid1_DoubleClickRow;
            this.expandPanelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.expandPanelControl1._ExpandPanel += this.expandPanelControl1__ExpandPanel;
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.expandPanelControl1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // fields
            this.Idlabel.Visible = false;
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.label1.Text = "SOA No";
            this.label2.Text = "Date";
            this.label3.Text = "Customer";
            this.label4.Text = "Required Type";
            this.label5.Text = "Attention";
            this.label6.Text = "Subject for E-mail";
            this.label7.Text = "Notes";
            this.label8.Text = "Remarks";
            this.label9.Text = "Total Amount";
            this.label10.Text = "Downpayment";
            this.SOANotextBox.ReadOnly = true;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PostcheckBox.Text = "Post";
            this.PostcheckBox.AutoSize = true;
            this.TotalAmountlabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalAmountlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.VatcheckBox.Text = "VAT";
            this.VatcheckBox.AutoSize = true;
            this.WithQuotecheckBox.Text = "With quote";
            this.WithQuotecheckBox.AutoSize = true;
            this.CustomerultraCombo.ValueChanged += this.CustomerultraCombo_ValueChanged;
            System.Windows.Forms.Control[] fields = { this.label1, this.SOANotextBox, this.label2, this.dateTimePicker, this.label3, this.CustomerultraCombo,
                this.label4, this.RequiredTypetextBox, this.label5, this.AttentiontextBox, this.label6, this.SubjecttextBox,
                this.label7, this.NotestextBox, this.label8, this.RemarkstextBox, this.label9, this.TotalAmountlabel, this.label10, this.DownpaymenttextBox };
            for (int i = 0; i < fields.Length; i += 2)
            {
                int x = 8 + (i / 2 % 3) * 350, y = 6 + (i / 2 / 3) * 28;
                fields[i].AutoSize = true;
                fields[i].Location = new System.Drawing.Point(x, y + 4);
                fields[i + 1].Location = new System.Drawing.Point(x + 125, y);
                fields[i + 1].Size = new System.Drawing.Size(215, 22);
            }
            this.PostcheckBox.Location = new System.Drawing.Point(133, 120);
            this.VatcheckBox.Location = new System.Drawing.Point(483, 120);
            this.WithQuotecheckBox.Location = new System.Drawing.Point(833, 120);
            this.panel2.Controls.AddRange(fields);
            this.panel2.Controls.Add(this.Idlabel);
            this.panel2.Controls.Add(this.PostcheckBox);
            this.panel2.Controls.Add(this.VatcheckBox);
            this.panel2.Controls.Add(this.WithQuotecheckBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 152;
            // lines
            this.mDelete.Name = "mDelete";
            this.mDelete.HeaderText = "";
            this.mDelete.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            this.mDelete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.mDelete.Width = 30;
            System.Windows.Forms.DataGridViewTextBoxColumn[] columns = { this.mBillingNo, this.mDocNo, this.mProductName, this.mQuantity, this.mUnitPrice, this.mAmount, this.mVat };
            string[] headers = { "Billing No", "Doc No", "Product", "Quantity", "Unit Price", "Amount", "VAT" };
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].Name = columns[i].DataPropertyName = new[] { "mBillingNo", "mDocNo", "mProductName", "mQuantity", "mUnitPrice", "mAmount", "mVat" }[i];
                columns[i].HeaderText = headers[i];
                columns[i].ReadOnly = true;
            }
            this.mProductName.Width = 250;
            this.ItemsdataGridView.AllowUserToAddRows = false;
            this.ItemsdataGridView.Columns.Add(this.mDelete);
            this.ItemsdataGridView.Columns.AddRange(columns);
            this.ItemsdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemsdataGridView.CellClick += this.ItemsdataGridView_CellClick;
            this.icrudButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.icrudButton1._SaveRecord += this.icrudButton1__SaveRecord;
            this.icrudButton1._SaveAndPrint += this.icrudButton1__SaveAndPrint;
            this.icrudButton1._SavePostRecord += this.icrudButton1__SavePostRecord;
            this.icrudButton1._CancelTransaction += this.icrudButton1__CancelTransaction;
            this.collapsePanelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.collapsePanelControl1._HidePanel += this.collapsePanelControl1__HidePanel;
            this.splitContainer1.Panel2.Controls.Add(this.ItemsdataGridView);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.icrudButton1);
            this.splitContainer1.Panel2.Controls.Add(this.collapsePanelControl1);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Panel2Collapsed = true;
            // form
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Statement of Accounts";
            this.Load += this.Default_Load;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
        private Vellaza.Solrenex.Controls.CollapsePanelControl collapsePanelControl1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox SOANotextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo CustomerultraCombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox RequiredTypetextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox AttentiontextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox SubjecttextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox NotestextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private System.Windows.Forms.CheckBox PostcheckBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label TotalAmountlabel;
        private System.Windows.Forms.CheckBox VatcheckBox;
        private System.Windows.Forms.CheckBox WithQuotecheckBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox DownpaymenttextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn mQuantity;
        private System.Windows.Forms.DataGridView ItemsdataGridView;
        private System.Windows.Forms.DataGridViewImageColumn mDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn mBillingNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mUnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn mVat;
        private Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
    }
}
