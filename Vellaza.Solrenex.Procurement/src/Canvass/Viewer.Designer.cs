namespace Vellaza.Solrenex.Procurement.Canvass
{
    partial class Viewer
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage CanvasstabPage;
        private System.Windows.Forms.TabPage SuppliertabPage;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvSupplier;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Printbutton;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.CanvasstabPage = new System.Windows.Forms.TabPage();
            this.SuppliertabPage = new System.Windows.Forms.TabPage();
            this.crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.crvSupplier = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.Printbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            this.tabControl1.Controls.Add(this.CanvasstabPage);
            this.tabControl1.Controls.Add(this.SuppliertabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.CanvasstabPage.Controls.Add(this.crv);
            this.CanvasstabPage.Name = "CanvasstabPage";
            this.CanvasstabPage.Text = "Canvass";
            this.SuppliertabPage.Controls.Add(this.crvSupplier);
            this.SuppliertabPage.Name = "SuppliertabPage";
            this.SuppliertabPage.Text = "Suppliers";
            crv.ActiveViewIndex = -1;
            crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crv.Dock = System.Windows.Forms.DockStyle.Fill;
            crv.Name = "crv";
            crv.ShowCloseButton = false;
            crv.ShowLogo = false;
            crv.ShowPrintButton = false;
            crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            crvSupplier.ActiveViewIndex = -1;
            crvSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crvSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            crvSupplier.Name = "crvSupplier";
            crvSupplier.ShowCloseButton = false;
            crvSupplier.ShowLogo = false;
            crvSupplier.ShowPrintButton = false;
            crvSupplier.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            Printbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            Printbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            Printbutton.FlatAppearance.BorderSize = 0;
            Printbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Printbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Printbutton.ForeColor = System.Drawing.Color.White;
            Printbutton.Name = "Printbutton";
            Printbutton.Size = new System.Drawing.Size(772, 28);
            Printbutton.Text = "PRINT";
            Printbutton.UseVisualStyleBackColor = false;
            Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 460);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Printbutton);
            this.KeyPreview = true;
            this.Name = "Viewer";
            this.Text = "Reports";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Viewer_Load);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
