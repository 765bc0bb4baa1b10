namespace Vellaza.Solrenex.Sales.BillingStatement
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
            // 
            // crv
            // 
            this.crv.ActiveViewIndex = -1;
            this.crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crv.Cursor = System.Windows.Forms.Cursors.Default;
            this.crv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crv.Location = new System.Drawing.Point(0, 0);
            this.crv.Name = "crv";
            this.crv.ShowCloseButton = false;
            this.crv.ShowCopyButton = false;
            this.crv.ShowExportButton = false;
            this.crv.ShowLogo = false;
            this.crv.ShowPrintButton = false;
            this.crv.Size = new System.Drawing.Size(772, 432);
            this.crv.TabIndex = 1;
            this.crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // Printbutton
            // 
            this.Printbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.Printbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Printbutton.FlatAppearance.BorderSize = 0;
            this.Printbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Printbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Printbutton.ForeColor = System.Drawing.Color.White;
            this.Printbutton.Location = new System.Drawing.Point(0, 432);
            this.Printbutton.Name = "Printbutton";
            this.Printbutton.Size = new System.Drawing.Size(772, 28);
            this.Printbutton.TabIndex = 2;
            this.Printbutton.Text = "PRINT";
            this.Printbutton.UseVisualStyleBackColor = false;
            this.Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            // 
            // Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
