namespace Vellaza.Solrenex.Sales.BillingStatement
{
    partial class Default
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        public System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label Idlabel;
        private System.Windows.Forms.Panel panel8;
        private Controls.CollapsePanelControl collapsePanelControl1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox t;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox AddresstextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;

        private System.Windows.Forms.DataGridView ItemsdataGridView;
        private System.Windows.Forms.PictureBox CheckedpictureBox;
        private System.Windows.Forms.PictureBox ApprovedpictureBox;

        private Vellaza.Solrenex.Controls.SearchProductUserControl searchProductUserControl1;
        public Controls.ExpandPanelControl expandPanelControl1;
        private System.Windows.Forms.CheckBox CWTcheckBox;
        private System.Windows.Forms.TextBox CWTValuetextBox;

        private System.Windows.Forms.Label label23;

        private System.Windows.Forms.TextBox DiscountValuetextBox;
        private System.Windows.Forms.RadioButton PesoradioButton;
        private System.Windows.Forms.RadioButton PercentageradioButton;
        private System.Windows.Forms.TextBox PreparedBytextBox;
        private System.Windows.Forms.Label ApprovedByIdlabel;
        private System.Windows.Forms.TextBox ApprovedBytextBox;
        private System.Windows.Forms.TextBox NotedBytextBox;
        private System.Windows.Forms.Label CheckedByIdlabel;

        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox VATValuetextBox;

        private System.Windows.Forms.TextBox CustomerNametextBox;
        private System.Windows.Forms.TextBox SalesBillingStatementNotextBox;
        private System.Windows.Forms.TextBox DRNotextBox;
        private System.Windows.Forms.Label DeliveryReceiptsIdlabel;
        private System.Windows.Forms.RadioButton VatPricecheckBox;
        private System.Windows.Forms.RadioButton VatcheckBox;
        private System.Windows.Forms.RadioButton ExemptcheckBox;
        private System.Windows.Forms.TextBox PaymentTermstextBox;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinGrid.UltraCombo CurrencyultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo ModeOfPaymentultraCombo;
        private Infragistics.Win.UltraWinGrid.UltraCombo ShippingMethodultraCombo;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox EditcheckBox;
        private System.Windows.Forms.CheckBox PostcheckBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton searchbutton;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label SalesChargelabel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label LessDiscountlabel;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label TotalAmountDuelabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label TotalAmountlabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label Vatlabel;
        private System.Windows.Forms.Label label22;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor RemarksultraTextEditor;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel vatDetailspanel;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton refreshtoolStripButton;
        public Controls.ICRUDButton icrudButton1;
        public Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton1;
        private System.Windows.Forms.DataGridViewImageColumn mDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn mQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn mUnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mCurrency;
        private System.Windows.Forms.DataGridViewTextBoxColumn mPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn mAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mNetAmountVat;
        private System.Windows.Forms.DataGridViewTextBoxColumn mDiscountAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mNetOfDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mVat;
        private System.Windows.Forms.DataGridViewButtonColumn mSalesChargeAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mSalesChargeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn mTotalAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mRemarks;

        #endregion
    }
}
