namespace Vellaza.Solrenex.Utilities
{
    partial class ValidationListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.BrokenRulesdataGridView = new System.Windows.Forms.DataGridView();
            this.OKbutton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.BrokenRulesdataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // BrokenRulesdataGridView
            // 
            this.BrokenRulesdataGridView.AllowUserToAddRows = false;
            this.BrokenRulesdataGridView.AllowUserToDeleteRows = false;
            this.BrokenRulesdataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.BrokenRulesdataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BrokenRulesdataGridView.Location = new System.Drawing.Point(0, 0);
            this.BrokenRulesdataGridView.Name = "BrokenRulesdataGridView";
            this.BrokenRulesdataGridView.ReadOnly = true;
            this.BrokenRulesdataGridView.RowHeadersVisible = false;
            this.BrokenRulesdataGridView.Size = new System.Drawing.Size(484, 238);
            this.BrokenRulesdataGridView.TabIndex = 0;
            // 
            // OKbutton
            // 
            this.OKbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.OKbutton.Location = new System.Drawing.Point(0, 238);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(484, 23);
            this.OKbutton.TabIndex = 1;
            this.OKbutton.Text = "OK";
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // ValidationListForm
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.BrokenRulesdataGridView);
            this.Controls.Add(this.OKbutton);
            this.Name = "ValidationListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please correct the following";
            this.Load += new System.EventHandler(this.ValidationListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BrokenRulesdataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView BrokenRulesdataGridView;
        private System.Windows.Forms.Button OKbutton;
    }
}
