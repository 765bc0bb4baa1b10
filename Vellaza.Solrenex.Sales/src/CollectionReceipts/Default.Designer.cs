namespace Vellaza.Solrenex.Sales.CollectionReceipts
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
            this.CRNotextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.PaymentTypeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.BankultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.CheckNotextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CheckDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.PaymentFortextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.PostcheckBox = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TotalAmountPaidlabel = new System.Windows.Forms.Label();
            this.AddInvoicebutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ItemsdataGridView = new System.Windows.Forms.DataGridView();
            this.mDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.mSiOrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mDrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mAmountPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.label1.Text = "CR No";
            this.label2.Text = "Date";
            this.label3.Text = "Payment Type";
            this.label4.Text = "Bank";
            this.label5.Text = "Check No";
            this.label6.Text = "Check Date";
            this.label7.Text = "Payment For";
            this.label8.Text = "Remarks";
            this.label9.Text = "Total Amount Paid";
            this.CRNotextBox.ReadOnly = true;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CheckDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PostcheckBox.Text = "Post";
            this.PostcheckBox.AutoSize = true;
            this.TotalAmountPaidlabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalAmountPaidlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AddInvoicebutton.Text = "Add Sales Invoice";
            this.AddInvoicebutton.Click += this.AddInvoicebutton_Click;
            System.Windows.Forms.Control[] fields = { this.label1, this.CRNotextBox, this.label2, this.dateTimePicker, this.label3, this.PaymentTypeultraCombo,
                this.label4, this.BankultraCombo, this.label5, this.CheckNotextBox, this.label6, this.CheckDatedateTimePicker,
                this.label7, this.PaymentFortextBox, this.label8, this.RemarkstextBox, this.label9, this.TotalAmountPaidlabel };
            for (int i = 0; i < fields.Length; i += 2)
            {
                int x = 8 + (i / 2 % 3) * 350, y = 6 + (i / 2 / 3) * 28;
                fields[i].AutoSize = true;
                fields[i].Location = new System.Drawing.Point(x, y + 4);
                fields[i + 1].Location = new System.Drawing.Point(x + 125, y);
                fields[i + 1].Size = new System.Drawing.Size(215, 22);
            }
            this.PostcheckBox.Location = new System.Drawing.Point(133, 92);
            this.AddInvoicebutton.Location = new System.Drawing.Point(483, 88);
            this.AddInvoicebutton.Size = new System.Drawing.Size(215, 26);
            this.panel2.Controls.AddRange(fields);
            this.panel2.Controls.Add(this.Idlabel);
            this.panel2.Controls.Add(this.PostcheckBox);
            this.panel2.Controls.Add(this.AddInvoicebutton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 124;
            // lines
            this.mDelete.Name = "mDelete";
            this.mDelete.HeaderText = "";
            this.mDelete.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            this.mDelete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.mDelete.Width = 30;
            System.Windows.Forms.DataGridViewTextBoxColumn[] columns = { this.mSiOrNo, this.mDrNo, this.mCustomerName, this.mAmount, this.mAmountPaid, this.mBalance };
            string[] headers = { "SI No", "DR No", "Customer", "Amount", "Amount Paid", "Balance" };
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].Name = columns[i].DataPropertyName = new[] { "mSiOrNo", "mDrNo", "mCustomerName", "mAmount", "mAmountPaid", "mBalance" }[i];
                columns[i].HeaderText = headers[i];
                columns[i].ReadOnly = columns[i] != this.mAmountPaid;
            }
            this.mCustomerName.Width = 250;
            this.ItemsdataGridView.AllowUserToAddRows = false;
            this.ItemsdataGridView.Columns.Add(this.mDelete);
            this.ItemsdataGridView.Columns.AddRange(columns);
            this.ItemsdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemsdataGridView.CellClick += this.ItemsdataGridView_CellClick;
            this.ItemsdataGridView.CellEndEdit += this.ItemsdataGridView_CellEndEdit;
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
            this.Text = "Collection Receipts";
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
        private System.Windows.Forms.TextBox CRNotextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraCombo PaymentTypeultraCombo;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinGrid.UltraCombo BankultraCombo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CheckNotextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker CheckDatedateTimePicker;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox PaymentFortextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private System.Windows.Forms.CheckBox PostcheckBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label TotalAmountPaidlabel;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton AddInvoicebutton;
        private System.Windows.Forms.DataGridView ItemsdataGridView;
        private System.Windows.Forms.DataGridViewImageColumn mDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn mSiOrNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mDrNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mCustomerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAmountPaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn mBalance;
        private Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
    }
}
