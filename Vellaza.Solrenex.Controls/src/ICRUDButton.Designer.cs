namespace Vellaza.Solrenex.Controls
{
    partial class ICRUDButton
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.Savebutton = new System.Windows.Forms.Button();
            this.SaveAndPrintbutton = new System.Windows.Forms.Button();
            this.SavePostbutton = new System.Windows.Forms.Button();
            this.Signbutton = new System.Windows.Forms.Button();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.Savebutton);
            this.flowLayoutPanel1.Controls.Add(this.SaveAndPrintbutton);
            this.flowLayoutPanel1.Controls.Add(this.SavePostbutton);
            this.flowLayoutPanel1.Controls.Add(this.Signbutton);
            this.flowLayoutPanel1.Controls.Add(this.Cancelbutton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(490, 33);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // Savebutton
            // 
            this.Savebutton.Name = "Savebutton";
            this.Savebutton.Size = new System.Drawing.Size(90, 27);
            this.Savebutton.TabIndex = 0;
            this.Savebutton.Text = "Save";
            this.Savebutton.Click += new System.EventHandler(this.Savebutton_Click);
            // 
            // SaveAndPrintbutton
            // 
            this.SaveAndPrintbutton.Name = "SaveAndPrintbutton";
            this.SaveAndPrintbutton.Size = new System.Drawing.Size(90, 27);
            this.SaveAndPrintbutton.TabIndex = 1;
            this.SaveAndPrintbutton.Text = "Save && Print";
            this.SaveAndPrintbutton.Click += new System.EventHandler(this.SaveAndPrintbutton_Click);
            // 
            // SavePostbutton
            // 
            this.SavePostbutton.Name = "SavePostbutton";
            this.SavePostbutton.Size = new System.Drawing.Size(90, 27);
            this.SavePostbutton.TabIndex = 2;
            this.SavePostbutton.Text = "Save && Post";
            this.SavePostbutton.Click += new System.EventHandler(this.SavePostbutton_Click);
            // 
            // Signbutton
            // 
            this.Signbutton.Name = "Signbutton";
            this.Signbutton.Size = new System.Drawing.Size(90, 27);
            this.Signbutton.TabIndex = 3;
            this.Signbutton.Text = "Sign";
            this.Signbutton.Visible = false;
            this.Signbutton.Click += new System.EventHandler(this.Signbutton_Click);
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(90, 27);
            this.Cancelbutton.TabIndex = 4;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
            // 
            // ICRUDButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ICRUDButton";
            this.Size = new System.Drawing.Size(490, 33);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button Savebutton;
        private System.Windows.Forms.Button SaveAndPrintbutton;
        private System.Windows.Forms.Button SavePostbutton;
        private System.Windows.Forms.Button Signbutton;
        private System.Windows.Forms.Button Cancelbutton;
    }
}
