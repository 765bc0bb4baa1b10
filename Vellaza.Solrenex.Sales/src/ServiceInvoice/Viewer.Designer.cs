namespace Vellaza.Solrenex.Sales.ServiceInvoice
{
    partial class Viewer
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

        private void InitializeComponent()
        {
            this.crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.Printbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.SuspendLayout();
            this.crv.ActiveViewIndex = -1;
            this.crv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crv.Name = "crv";
            this.crv.ShowCloseButton = false;
            this.crv.ShowCopyButton = false;
            this.crv.ShowExportButton = false;
            this.crv.ShowLogo = false;
            this.crv.ShowPrintButton = false;
            this.crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.Printbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Printbutton.Name = "Printbutton";
            this.Printbutton.Size = new System.Drawing.Size(772, 28);
            this.Printbutton.Text = "PRINT";
            this.Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            this.ClientSize = new System.Drawing.Size(772, 460);
            this.Controls.Add(this.crv);
            this.Controls.Add(this.Printbutton);
            this.KeyPreview = true;
            this.Name = "Viewer";
            this.Text = "Reports";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Viewer_Load);
            this.ResumeLayout(false);
        }

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Printbutton;
    }
}
