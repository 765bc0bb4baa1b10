using System;

namespace Vellaza.Pelnonix.ChartOfAccount
{
    partial class SearchSupplier
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchSupplier"/> class.
        /// </summary>
        public SearchSupplier()
        {
            InitializeComponent();
        }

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
            this.searchSupplierControl1 = new Vellaza.Pelnonix.Controls.SearchSupplierControl();
            this.SuspendLayout();
            // 
            // searchSupplierControl1
            // 
            this.searchSupplierControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchSupplierControl1.Location = new System.Drawing.Point(0, 0);
            this.searchSupplierControl1.mPayeeInformation = null;
            this.searchSupplierControl1.mViewProductList = false;
            this.searchSupplierControl1.Name = "searchSupplierControl1";
            this.searchSupplierControl1.Size = new System.Drawing.Size(1079, 261);
            this.searchSupplierControl1.TabIndex = 0;
            this.searchSupplierControl1._GetPayeeInformation += new System.EventHandler(this.searchSupplierControl1__GetPayeeInformation);
            this.searchSupplierControl1._SearchingPayeeInformation += new System.EventHandler(this.searchSupplierControl1__SearchingPayeeInformation);
            // 
            // SearchSupplier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1079, 261);
            this.Controls.Add(this.searchSupplierControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SearchSupplier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search Payee";
            this.Load += new System.EventHandler(this.SearchSupplier_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Vellaza.Pelnonix.Controls.SearchSupplierControl searchSupplierControl1;

        /// <summary>
        /// Gets or sets the m payee information.
        /// </summary>
        /// <value>The m payee information.</value>
        public Vellaza.Pelnonix.BusinessEntities.PayeeInformation mPayeeInformation { get; set; }

        #region FROM SEARCH

        /// <summary>
        /// Handles the GetPayeeInformation event of the searchSupplierControl1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void searchSupplierControl1__GetPayeeInformation(object sender, EventArgs e)
        {
            this.searchSupplierControl1.Dock = System.Windows.Forms.DockStyle.Top;
            if (this.searchSupplierControl1.mPayeeInformation != null)
            {
                this.mPayeeInformation = this.searchSupplierControl1.mPayeeInformation;
                this.Close();
            }
        }

        /// <summary>
        /// Handles the SearchingPayeeInformation event of the searchSupplierControl1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void searchSupplierControl1__SearchingPayeeInformation(object sender, EventArgs e)
        {
            if (this.searchSupplierControl1.mUltraGrid.Visible == true)
            {
                this.searchSupplierControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.searchSupplierControl1.BringToFront();
            }
            else
            {
                this.searchSupplierControl1.Dock = System.Windows.Forms.DockStyle.Top;
                this.searchSupplierControl1.BringToFront();
            }

        }

        #endregion

        /// <summary>
        /// Handles the Load event of the SearchSupplier control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SearchSupplier_Load(object sender, EventArgs e)
        {

        }

    }
}
