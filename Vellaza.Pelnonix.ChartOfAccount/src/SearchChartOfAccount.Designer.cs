using System;

namespace Vellaza.Pelnonix.ChartOfAccount
{
    partial class SearchChartOfAccount
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchChartOfAccount"/> class.
        /// </summary>
        public SearchChartOfAccount()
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
            this.searchAccountsControl11 = new Vellaza.Pelnonix.Controls.SearchAccountsControl();
            this.SuspendLayout();
            // 
            // searchAccountsControl11
            // 
            this.searchAccountsControl11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchAccountsControl11.Location = new System.Drawing.Point(0, 0);
            this.searchAccountsControl11.mChartOfAccount = null;
            this.searchAccountsControl11.mViewProductList = false;
            this.searchAccountsControl11.Name = "searchAccountsControl11";
            this.searchAccountsControl11.Size = new System.Drawing.Size(557, 244);
            this.searchAccountsControl11.TabIndex = 0;
            this.searchAccountsControl11._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl11__GetChartOfAccount);
            this.searchAccountsControl11._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl11__SearchingChartOfAccount);
            // 
            // SearchChartOfAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 244);
            this.Controls.Add(this.searchAccountsControl11);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchChartOfAccount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chart Of Account";
            this.Load += new System.EventHandler(this.SearchChartOfAccount_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Vellaza.Pelnonix.Controls.SearchAccountsControl searchAccountsControl11;

        /// <summary>
        /// Gets or sets the m tag id.
        /// </summary>
        /// <value>The m tag id.</value>
        public int mTagId { get; set; }

        /// <summary>
        /// Gets or sets the m chart of account.
        /// </summary>
        /// <value>The m chart of account.</value>
        public Vellaza.Pelnonix.BusinessEntities.ChartOfAccount mChartOfAccount { get; set; }

        #region FROM SEARCH

        /// <summary>
        /// Handles the GetChartOfAccount event of the searchAccountsControl11 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void searchAccountsControl11__GetChartOfAccount(object sender, EventArgs e)
        {
            this.searchAccountsControl11.Dock = System.Windows.Forms.DockStyle.Top;
            if (this.searchAccountsControl11.mChartOfAccount != null)
            {
                this.mChartOfAccount = this.searchAccountsControl11.mChartOfAccount;
                this.Close();
            }
        }

        /// <summary>
        /// Handles the SearchingChartOfAccount event of the searchAccountsControl11 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void searchAccountsControl11__SearchingChartOfAccount(object sender, EventArgs e)
        {
            if (this.searchAccountsControl11.mUltraGrid.Visible == true)
            {
                this.searchAccountsControl11.Dock = System.Windows.Forms.DockStyle.Fill;
                this.searchAccountsControl11.BringToFront();
            }
            else
            {
                this.searchAccountsControl11.Dock = System.Windows.Forms.DockStyle.Top;
                this.searchAccountsControl11.BringToFront();
            }
        }

        #endregion

        /// <summary>
        /// Handles the Load event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SearchChartOfAccount_Load(object sender, EventArgs e)
        {

        }

    }
}
