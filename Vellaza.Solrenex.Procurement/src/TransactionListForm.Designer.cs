namespace Vellaza.Solrenex.Procurement
{
    partial class TransactionListForm<T>
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DateTimePicker StartdateTimePicker;
        private System.Windows.Forms.DateTimePicker EnddateTimePicker;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        public Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
        private Vellaza.Solrenex.Controls.CollapsePanelControl collapsePanelControl1;
        protected System.Windows.Forms.Panel data_panel;
        protected System.Windows.Forms.Label Idlabel;
        protected System.Windows.Forms.TextBox NumbertextBox;
        protected System.Windows.Forms.DateTimePicker DatedateTimePicker;
        protected System.Windows.Forms.CheckBox PostcheckBox;
        protected System.Windows.Forms.TextBox CancelledBytextBox;
        protected System.Windows.Forms.DataGridView ItemsdataGridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent(string text, string listTitle, string[,] columns)
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.StartdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EnddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.searchbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.expandPanelControl1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.collapsePanelControl1 = new Vellaza.Solrenex.Controls.CollapsePanelControl();
            this.data_panel = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.Idlabel.Name = "Idlabel";
            this.NumbertextBox = new System.Windows.Forms.TextBox();
            this.NumbertextBox.Name = "NumbertextBox";
            this.DatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DatedateTimePicker.Name = "DatedateTimePicker";
            this.DatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PostcheckBox = new System.Windows.Forms.CheckBox();
            this.PostcheckBox.Name = "PostcheckBox";
            this.CancelledBytextBox = new System.Windows.Forms.TextBox();
            this.CancelledBytextBox.Name = "CancelledBytextBox";
            this.ItemsdataGridView = new System.Windows.Forms.DataGridView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.expandPanelControl1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.ItemsdataGridView);
            this.splitContainer1.Panel2.Controls.Add(this.data_panel);
            this.splitContainer1.Panel2.Controls.Add(this.collapsePanelControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1100, 600);
            this.splitContainer1.SplitterDistance = 550;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.searchbutton);
            this.panel4.Controls.Add(this.EnddateTimePicker);
            this.panel4.Controls.Add(this.StartdateTimePicker);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(550, 34);
            this.StartdateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartdateTimePicker.Location = new System.Drawing.Point(6, 6);
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.StartdateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.EnddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EnddateTimePicker.Location = new System.Drawing.Point(122, 6);
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.EnddateTimePicker.Size = new System.Drawing.Size(110, 20);
            this.searchbutton.Location = new System.Drawing.Point(238, 4);
            this.searchbutton.Name = "searchbutton";
            this.searchbutton.Size = new System.Drawing.Size(80, 24);
            this.searchbutton.Text = "Search";
            this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripLabel1 });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripLabel1.Text = listTitle;
            // 
            // ultraGrid1
            // 
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                var column = new Infragistics.Win.UltraWinGrid.UltraGridColumn(columns[i, 0]);
                column.Header.Caption = columns[i, 1];
                column.Header.VisiblePosition = i;
                ultraGridBand1.Columns.AddRange(new object[] { column });
            }
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            // 
            // expand / collapse
            // 
            this.expandPanelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.expandPanelControl1.Name = "expandPanelControl1";
            this.expandPanelControl1.Width = 20;
            this.expandPanelControl1._ExpandPanel += new System.EventHandler(this.expandPanelControl1__ExpandPanel);
            this.collapsePanelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.collapsePanelControl1.Name = "collapsePanelControl1";
            this.collapsePanelControl1.Width = 20;
            this.collapsePanelControl1._HidePanel += new System.EventHandler(this.collapsePanelControl1__HidePanel);
            // 
            // data_panel
            // 
            this.data_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.data_panel.Name = "data_panel";
            this.data_panel.Size = new System.Drawing.Size(520, 200);
            AddField("Id", this.Idlabel, 0);
            AddField("Number", this.NumbertextBox, 1);
            AddField("Date", this.DatedateTimePicker, 2);
            AddField("Cancelled By", this.CancelledBytextBox, 7);
            this.PostcheckBox.Text = "Posted";
            AddField("", this.PostcheckBox, 8);
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.NumbertextBox.ReadOnly = true;
            this.CancelledBytextBox.ReadOnly = true;
            this.PostcheckBox.Enabled = false;
            // 
            // ItemsdataGridView
            // 
            this.ItemsdataGridView.AllowUserToAddRows = false;
            this.ItemsdataGridView.ReadOnly = true;
            this.ItemsdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemsdataGridView.Name = "ItemsdataGridView";
            // 
            // Default
            // 
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = text;
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected void AddField(string caption, System.Windows.Forms.Control control, int row)
        {
            var label = new System.Windows.Forms.Label { Text = caption, Location = new System.Drawing.Point(8, 8 + row * 22), Size = new System.Drawing.Size(100, 20) };
            control.Location = new System.Drawing.Point(112, 6 + row * 22);
            control.Size = new System.Drawing.Size(260, 20);
            control.TabIndex = row;
            this.data_panel.Controls.Add(label);
            this.data_panel.Controls.Add(control);
        }
    }
}
