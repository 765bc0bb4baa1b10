namespace Vellaza.Solrenex.Procurement.HistoryTable
{
    partial class TransactionReportViewer
    {
        private System.ComponentModel.IContainer components = null;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Printbutton;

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
            crv.ActiveViewIndex = -1;
            crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crv.Dock = System.Windows.Forms.DockStyle.Fill;
            crv.Name = "crv";
            crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            Printbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            Printbutton.Name = "Printbutton";
            Printbutton.Size = new System.Drawing.Size(772, 28);
            Printbutton.Text = "PRINT";
            Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            this.ClientSize = new System.Drawing.Size(772, 460);
            this.Controls.Add(this.crv);
            this.Controls.Add(this.Printbutton);
            this.Name = "TransactionReportViewer";
            this.Text = "Reports";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TransactionReportViewer_Load);
            this.ResumeLayout(false);
        }
    }
}
