using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Vellaza.Pelnonix.Controls;

namespace Vellaza.Pelnonix.ProductItemLocal
{
    public partial class BulkSettings
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new SplitContainer();
            this.ultraGrid1 = new UltraGrid();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label7 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.RemarktextBox = new TextBox();
            this.AtcCodeultraCombo = new UltraCombo();
            this.ReturnultraCombo = new UltraCombo();
            this.Confirmbutton = new Button();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.TransactionBookpanel = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.PurchasesTransactionBookultraCombo = new UltraCombo();
            this.SalesTransactionBookultraCombo = new UltraCombo();
            this.CashDisbursementTransactionBookultraCombo = new UltraCombo();
            this.CashReceiptsTransactionBookultraCombo = new UltraCombo();
            this.label27 = new Label();
            this.label6 = new Label();
            this.label9 = new Label();
            this.label15 = new Label();
            this.label3 = new Label();
            this.label8 = new Label();
            this.label10 = new Label();
            this.label14 = new Label();
            this.searchAccountsControl11 = new SearchAccountsControl();
            this.searchAccountsControl12 = new SearchAccountsControl();
            this.searchAccountsControl13 = new SearchAccountsControl();
            this.searchAccountsControl14 = new SearchAccountsControl();
            this.ultraGrid2 = new UltraGrid();
            this.ultraGrid3 = new UltraGrid();
            this.ultraGrid4 = new UltraGrid();
            this.ultraGrid5 = new UltraGrid();
            this.SuspendLayout();

            // items
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new Size(1000, 560);
            this.splitContainer1.SplitterDistance = 300;
            this.label2.Name = "label2";
            this.label2.Dock = DockStyle.Top;
            this.label2.Height = 20;
            this.label2.Text = "Selected product items";
            DesignerLayout.Columns(this.ultraGrid1, "", "mId", "", "mCode", "Code", "mName", "Name");
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.AddRange(new Control[] { this.ultraGrid1, this.label2 });

            // settings
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.panel3.Name = "panel3";
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 24;
            this.label1.Name = "label1";
            this.label1.Text = "Bulk Settings";
            this.label1.Font = new Font(this.label1.Font, FontStyle.Bold);
            this.label1.SetBounds(8, 4, 300, 18);
            this.panel3.Controls.Add(this.label1);

            this.panel2.Name = "panel2";
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 86;
            this.ReturnultraCombo.Name = "ReturnultraCombo";
            this.ReturnultraCombo.Size = new Size(240, 22);
            this.AtcCodeultraCombo.Name = "AtcCodeultraCombo";
            this.AtcCodeultraCombo.Size = new Size(240, 22);
            this.RemarktextBox.Name = "RemarktextBox";
            this.RemarktextBox.Multiline = true;
            this.RemarktextBox.Size = new Size(300, 47);
            DesignerLayout.Field(this.panel2, 0, 0, this.label7, "Return Account:", this.ReturnultraCombo);
            DesignerLayout.Field(this.panel2, 0, 1, this.label12, "ATC Code:", this.AtcCodeultraCombo);
            DesignerLayout.Field(this.panel2, 0, 2, this.label13, "Remarks:", this.RemarktextBox);
            this.Confirmbutton.Name = "Confirmbutton";
            this.Confirmbutton.Text = "Confirm";
            this.Confirmbutton.SetBounds(this.RemarktextBox.Right + 8, this.RemarktextBox.Bottom - 25, 100, 25);
            this.panel2.Height = this.Confirmbutton.Bottom + 4;
            this.panel2.Controls.Add(this.Confirmbutton);

            // book tabs
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.TransactionBookpanel.Name = "TransactionBookpanel";
            this.panel4.Name = "panel4";
            this.panel5.Name = "panel5";
            this.panel6.Name = "panel6";
            this.PurchasesTransactionBookultraCombo.Name = "PurchasesTransactionBookultraCombo";
            this.SalesTransactionBookultraCombo.Name = "SalesTransactionBookultraCombo";
            this.CashDisbursementTransactionBookultraCombo.Name = "CashDisbursementTransactionBookultraCombo";
            this.CashReceiptsTransactionBookultraCombo.Name = "CashReceiptsTransactionBookultraCombo";
            this.searchAccountsControl11.Name = "searchAccountsControl11";
            this.searchAccountsControl12.Name = "searchAccountsControl12";
            this.searchAccountsControl13.Name = "searchAccountsControl13";
            this.searchAccountsControl14.Name = "searchAccountsControl14";
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid3.Name = "ultraGrid3";
            this.ultraGrid4.Name = "ultraGrid4";
            this.ultraGrid5.Name = "ultraGrid5";
            DesignerLayout.BookPage(this.ultraTabPageControl1, this.TransactionBookpanel, this.label27, this.PurchasesTransactionBookultraCombo, this.label3, this.searchAccountsControl11, this.ultraGrid2);
            DesignerLayout.BookPage(this.ultraTabPageControl2, this.panel4, this.label6, this.SalesTransactionBookultraCombo, this.label8, this.searchAccountsControl12, this.ultraGrid3);
            DesignerLayout.BookPage(this.ultraTabPageControl3, this.panel5, this.label9, this.CashDisbursementTransactionBookultraCombo, this.label10, this.searchAccountsControl13, this.ultraGrid4);
            DesignerLayout.BookPage(this.ultraTabPageControl4, this.panel6, this.label15, this.CashReceiptsTransactionBookultraCombo, this.label14, this.searchAccountsControl14, this.ultraGrid5);
            UltraTab ultraTab1 = new UltraTab();
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Purchases";
            UltraTab ultraTab2 = new UltraTab();
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Sales";
            UltraTab ultraTab3 = new UltraTab();
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Cash Disbursement";
            UltraTab ultraTab4 = new UltraTab();
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Cash Receipts";
            this.ultraTabControl1.Controls.AddRange(new Control[] { this.ultraTabPageControl1, this.ultraTabPageControl2, this.ultraTabPageControl3, this.ultraTabPageControl4 });
            this.ultraTabControl1.Tabs.AddRange(new UltraTab[] { ultraTab1, ultraTab2, ultraTab3, ultraTab4 });
            this.panel1.Controls.AddRange(new Control[] { this.ultraTabControl1, this.panel2, this.panel3 });

            // events
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.Confirmbutton.Click += new System.EventHandler(this.Confirmbutton_Click);
            this.PurchasesTransactionBookultraCombo.Leave += new System.EventHandler(this.PurchasesTransactionBookultraCombo_Leave);
            this.SalesTransactionBookultraCombo.Leave += new System.EventHandler(this.SalesTransactionBookultraCombo_Leave);
            this.CashDisbursementTransactionBookultraCombo.Leave += new System.EventHandler(this.CashDisbursementTransactionBookultraCombo_Leave);
            this.CashReceiptsTransactionBookultraCombo.Leave += new System.EventHandler(this.CashReceiptsTransactionBookultraCombo_Leave);
            this.searchAccountsControl11._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl11__GetChartOfAccount);
            this.searchAccountsControl11._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl11__SearchingChartOfAccount);
            this.searchAccountsControl12._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl12__GetChartOfAccount);
            this.searchAccountsControl12._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl12__SearchingChartOfAccount);
            this.searchAccountsControl13._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl13__GetChartOfAccount);
            this.searchAccountsControl13._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl13__SearchingChartOfAccount);
            this.searchAccountsControl14._GetChartOfAccount += new System.EventHandler(this.searchAccountsControl14__GetChartOfAccount);
            this.searchAccountsControl14._SearchingChartOfAccount += new System.EventHandler(this.searchAccountsControl14__SearchingChartOfAccount);
            this.ultraGrid2.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid2_InitializeLayout);
            this.ultraGrid2.InitializeRow += new InitializeRowEventHandler(this.ultraGrid2_InitializeRow);
            this.ultraGrid2.ClickCellButton += new CellEventHandler(this.ultraGrid2_ClickCellButton);
            this.ultraGrid2.KeyDown += new KeyEventHandler(this.ultraGrid2_KeyDown);
            this.ultraGrid2.KeyPress += new KeyPressEventHandler(this.ultraGrid2_KeyPress);
            this.ultraGrid3.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid3_InitializeLayout);
            this.ultraGrid3.InitializeRow += new InitializeRowEventHandler(this.ultraGrid3_InitializeRow);
            this.ultraGrid3.ClickCellButton += new CellEventHandler(this.ultraGrid3_ClickCellButton);
            this.ultraGrid4.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid4_InitializeLayout);
            this.ultraGrid4.InitializeRow += new InitializeRowEventHandler(this.ultraGrid4_InitializeRow);
            this.ultraGrid4.ClickCellButton += new CellEventHandler(this.ultraGrid4_ClickCellButton);
            this.ultraGrid5.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid5_InitializeLayout);
            this.ultraGrid5.InitializeRow += new InitializeRowEventHandler(this.ultraGrid5_InitializeRow);
            this.ultraGrid5.ClickCellButton += new CellEventHandler(this.ultraGrid5_ClickCellButton);

            // form
            this.ClientSize = new Size(1000, 560);
            this.Controls.Add(this.splitContainer1);
            this.Name = "BulkSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bulk Settings";
            this.Load += new System.EventHandler(this.BulkSettings_Load);
            this.ResumeLayout(false);
        }
    }
}
