namespace Vellaza.Solrenex.Product.ProductCategory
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn mCode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mPost = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPost");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.expandPanelControl1 = new Vellaza.Solrenex.Controls.ExpandPanelControl();
            this.collapsePanelControl1 = new Vellaza.Solrenex.Controls.CollapsePanelControl();
            this.icrudButton1 = new Vellaza.Solrenex.Controls.ICRUDButton();
            this.fieldspanel = new System.Windows.Forms.Panel();
            this.Idlabel = new System.Windows.Forms.Label();
            this.Codelabel = new System.Windows.Forms.Label();
            this.CodetextBox = new System.Windows.Forms.TextBox();
            this.Namelabel = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.PostcheckBox = new System.Windows.Forms.CheckBox();
            this.Extralabel = new System.Windows.Forms.Label();
            this.ExtraultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.fieldspanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.expandPanelControl1);
            this.splitContainer1.Panel2.Controls.Add(this.fieldspanel);
            this.splitContainer1.Panel2.Controls.Add(this.icrudButton1);
            this.splitContainer1.Panel2.Controls.Add(this.collapsePanelControl1);
            this.splitContainer1.Size = new System.Drawing.Size(800, 450);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            mCode.Header.Caption = "Code";
            mCode.Header.VisiblePosition = 0;
            mName.Header.Caption = "Name";
            mName.Header.VisiblePosition = 1;
            mPost.Header.Caption = "Post";
            mPost.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            mCode,
            mName,
            mPost});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            // 
            // expandPanelControl1
            // 
            this.expandPanelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.expandPanelControl1.Name = "expandPanelControl1";
            this.expandPanelControl1.Size = new System.Drawing.Size(20, 450);
            this.expandPanelControl1._ExpandPanel += new System.EventHandler(this.expandPanelControl1__ExpandPanel);
            // 
            // collapsePanelControl1
            // 
            this.collapsePanelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.collapsePanelControl1.Name = "collapsePanelControl1";
            this.collapsePanelControl1.Size = new System.Drawing.Size(20, 450);
            this.collapsePanelControl1._HidePanel += new System.EventHandler(this.collapsePanelControl1__HidePanel);
            // 
            // icrudButton1
            // 
            this.icrudButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            // 
            // fieldspanel
            // 
            this.fieldspanel.Controls.Add(this.Idlabel);
            this.fieldspanel.Controls.Add(this.Codelabel);
            this.fieldspanel.Controls.Add(this.CodetextBox);
            this.fieldspanel.Controls.Add(this.Namelabel);
            this.fieldspanel.Controls.Add(this.NametextBox);
            this.fieldspanel.Controls.Add(this.PostcheckBox);
            this.fieldspanel.Controls.Add(this.Extralabel);
            this.fieldspanel.Controls.Add(this.ExtraultraCombo);
            this.fieldspanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldspanel.Name = "fieldspanel";
            // 
            // Idlabel
            // 
            this.Idlabel.AutoSize = true;
            this.Idlabel.Location = new System.Drawing.Point(110, 5);
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Tag = "id";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            // 
            // Codelabel
            // 
            this.Codelabel.AutoSize = true;
            this.Codelabel.Location = new System.Drawing.Point(15, 23);
            this.Codelabel.Name = "Codelabel";
            this.Codelabel.Text = "Code:";
            // 
            // CodetextBox
            // 
            this.CodetextBox.Location = new System.Drawing.Point(130, 20);
            this.CodetextBox.Name = "CodetextBox";
            this.CodetextBox.Size = new System.Drawing.Size(250, 20);
            this.CodetextBox.TabIndex = 1;
            // 
            // Namelabel
            // 
            this.Namelabel.AutoSize = true;
            this.Namelabel.Location = new System.Drawing.Point(15, 53);
            this.Namelabel.Name = "Namelabel";
            this.Namelabel.Text = "Name:";
            // 
            // NametextBox
            // 
            this.NametextBox.Location = new System.Drawing.Point(130, 50);
            this.NametextBox.Name = "NametextBox";
            this.NametextBox.Size = new System.Drawing.Size(250, 20);
            this.NametextBox.TabIndex = 2;
            // 
            // Extralabel
            // 
            this.Extralabel.AutoSize = true;
            this.Extralabel.Location = new System.Drawing.Point(15, 83);
            this.Extralabel.Name = "Extralabel";
            this.Extralabel.Text = "Inventory Category:";
            // 
            // ExtraultraCombo
            // 
            this.ExtraultraCombo.Location = new System.Drawing.Point(130, 80);
            this.ExtraultraCombo.Name = "ExtraultraCombo";
            this.ExtraultraCombo.Size = new System.Drawing.Size(250, 20);
            this.ExtraultraCombo.TabIndex = 3;
            // 
            // PostcheckBox
            // 
            this.PostcheckBox.AutoSize = true;
            this.PostcheckBox.Location = new System.Drawing.Point(130, 110);
            this.PostcheckBox.Name = "PostcheckBox";
            this.PostcheckBox.TabIndex = 4;
            this.PostcheckBox.Text = "Post";
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "Item Category";
            this.Load += new System.EventHandler(this.Default_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.fieldspanel.ResumeLayout(false);
            this.fieldspanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        public Vellaza.Solrenex.Controls.ExpandPanelControl expandPanelControl1;
        public Vellaza.Solrenex.Controls.CollapsePanelControl collapsePanelControl1;
        private Vellaza.Solrenex.Controls.ICRUDButton icrudButton1;
        private System.Windows.Forms.Panel fieldspanel;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Label Codelabel;
        private System.Windows.Forms.TextBox CodetextBox;
        private System.Windows.Forms.Label Namelabel;
        private System.Windows.Forms.TextBox NametextBox;
        private System.Windows.Forms.CheckBox PostcheckBox;
        private System.Windows.Forms.Label Extralabel;
        private Infragistics.Win.UltraWinGrid.UltraCombo ExtraultraCombo;
    }
}
