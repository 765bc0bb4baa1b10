namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
    partial class Viewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton Printbutton;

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
            this.crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.Printbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.SuspendLayout();
            crv.ActiveViewIndex = -1;
            crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crv.Cursor = System.Windows.Forms.Cursors.Default;
            crv.Dock = System.Windows.Forms.DockStyle.Fill;
            crv.Location = new System.Drawing.Point(0, 0);
            crv.Name = "crv";
            crv.ShowCloseButton = false;
            crv.ShowCopyButton = false;
            crv.ShowExportButton = false;
            crv.ShowLogo = false;
            crv.ShowPrintButton = false;
            crv.Size = new System.Drawing.Size(772, 432);
            crv.TabIndex = 1;
            crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            Printbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            Printbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            Printbutton.FlatAppearance.BorderSize = 0;
            Printbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Printbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Printbutton.ForeColor = System.Drawing.Color.White;
            Printbutton.Location = new System.Drawing.Point(0, 432);
            Printbutton.Name = "Printbutton";
            Printbutton.Size = new System.Drawing.Size(772, 28);
            Printbutton.TabIndex = 2;
            Printbutton.Text = "PRINT";
            Printbutton.UseVisualStyleBackColor = false;
            Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 460);
            this.Controls.Add(this.crv);
            this.Controls.Add(Printbutton);
            this.KeyPreview = true;
            this.Name = "Viewer";
            this.Text = "Reports";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Viewer_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
