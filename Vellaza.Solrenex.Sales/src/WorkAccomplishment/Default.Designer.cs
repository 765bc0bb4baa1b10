namespace Vellaza.Solrenex.Sales.WorkAccomplishment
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
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.searchbutton = new System.Windows.Forms.Button();
            this.Selectbutton = new System.Windows.Forms.Button();
            this.fieldsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.NumbertextBox = new System.Windows.Forms.TextBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.CustomerultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ProjectultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.DescriptiontextBox = new System.Windows.Forms.TextBox();
            this.StartdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EnddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ProjectTitletextBox = new System.Windows.Forms.TextBox();
            this.ContractDurationtextBox = new System.Windows.Forms.TextBox();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.icrudButton1 = new Vellaza.Solrenex.Controls.ICRUDButton();
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.searchbutton.Name = "searchbutton";
            this.Selectbutton.Name = "Selectbutton";
            this.Idlabel.Name = "Idlabel";
            this.NumbertextBox.Name = "NumbertextBox";
            this.dateTimePicker.Name = "dateTimePicker";
            this.CustomerultraCombo.Name = "CustomerultraCombo";
            this.ProjectultraCombo.Name = "ProjectultraCombo";
            this.DescriptiontextBox.Name = "DescriptiontextBox";
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.ProjectTitletextBox.Name = "ProjectTitletextBox";
            this.ContractDurationtextBox.Name = "ContractDurationtextBox";
            this.RemarkstextBox.Name = "RemarkstextBox";
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.SplitterDistance = 460;
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.fieldsPanel);
            this.splitContainer1.Panel2.Controls.Add(this.icrudButton1);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.AutoSize = true;
            this.panel4.Name = "panel4";
            this.panel4.Controls.Add(this.dateTimePicker1);
            this.panel4.Controls.Add(this.dateTimePicker2);
            this.panel4.Controls.Add(this.searchbutton);
            this.panel4.Controls.Add(this.Selectbutton);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Size = new System.Drawing.Size(110, 20);
            this.searchbutton.Text = "Search";
            this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
            this.Selectbutton.Text = "Select";
            this.Selectbutton.Click += new System.EventHandler(this.Selectbutton_Click);
            // 
            // fieldsPanel
            // 
            this.fieldsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsPanel.ColumnCount = 2;
            this.fieldsPanel.AutoScroll = true;
            this.fieldsPanel.Name = "fieldsPanel";
            this.AddField("Id", this.Idlabel);
            this.AddField("WAC No.", this.NumbertextBox);
            this.AddField("Date", this.dateTimePicker);
            this.AddField("Customer", this.CustomerultraCombo);
            this.AddField("Project", this.ProjectultraCombo);
            this.AddField("Description", this.DescriptiontextBox);
            this.AddField("Period from", this.StartdateTimePicker);
            this.AddField("Period to", this.EnddateTimePicker);
            this.AddField("Project title", this.ProjectTitletextBox);
            this.AddField("Contract duration", this.ContractDurationtextBox);
            this.AddField("Remarks", this.RemarkstextBox);
            this.NumbertextBox.ReadOnly = true;
            this.DescriptiontextBox.Multiline = true;
            this.DescriptiontextBox.Height = 50;
            // 
            // icrudButton1
            // 
            this.icrudButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._SavePostRecord += new System.EventHandler(this.icrudButton1__SavePostRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            // 
            // Default
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Work Accomplishment";
            this.Load += new System.EventHandler(this.Default_Load);
            this.ResumeLayout(false);
        }

        private void AddField(string caption, System.Windows.Forms.Control control)
        {
            control.Width = 260;
            this.fieldsPanel.Controls.Add(new System.Windows.Forms.Label { Text = caption, AutoSize = true, Margin = new System.Windows.Forms.Padding(3, 6, 3, 0) });
            this.fieldsPanel.Controls.Add(control);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        public System.Windows.Forms.FlowLayoutPanel panel4;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Button searchbutton;
        private System.Windows.Forms.Button Selectbutton;
        private System.Windows.Forms.TableLayoutPanel fieldsPanel;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.TextBox NumbertextBox;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private Infragistics.Win.UltraWinGrid.UltraCombo CustomerultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo ProjectultraCombo;
        private System.Windows.Forms.TextBox DescriptiontextBox;
        private System.Windows.Forms.DateTimePicker StartdateTimePicker;
        private System.Windows.Forms.DateTimePicker EnddateTimePicker;
        private System.Windows.Forms.TextBox ProjectTitletextBox;
        private System.Windows.Forms.TextBox ContractDurationtextBox;
        private System.Windows.Forms.TextBox RemarkstextBox;
        private Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
    }
}
