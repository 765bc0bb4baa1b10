namespace Vellaza.Solrenex.Controls
{
    partial class Paging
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PageSizeCombo = new System.Windows.Forms.ComboBox();
            this.FillGridbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.LabelPage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Lastbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.Nextbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.Prevbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.Firstbutton = new Vellaza.Pelnonix.Utilities.CustomControls.CustomButton();
            this.SuspendLayout();
            // 
            // PageSizeCombo
            // 
            this.PageSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PageSizeCombo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PageSizeCombo.FormattingEnabled = true;
            this.PageSizeCombo.Items.AddRange(new object[] {
            "ALL",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100",
            "150",
            "200",
            "250",
            "300",
            "500",
            "1000"});
            this.PageSizeCombo.Location = new System.Drawing.Point(286, 3);
            this.PageSizeCombo.Name = "PageSizeCombo";
            this.PageSizeCombo.Size = new System.Drawing.Size(73, 22);
            this.PageSizeCombo.TabIndex = 29;
            // 
            // FillGridbutton
            // 
            this.FillGridbutton.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.FillGridbutton.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.FillGridbutton.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.FillGridbutton.BorderRadius = 0;
            this.FillGridbutton.BorderSize = 0;
            this.FillGridbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FillGridbutton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FillGridbutton.ForeColor = System.Drawing.Color.White;
            this.FillGridbutton.Location = new System.Drawing.Point(364, 2);
            this.FillGridbutton.Name = "FillGridbutton";
            this.FillGridbutton.Size = new System.Drawing.Size(66, 23);
            this.FillGridbutton.TabIndex = 28;
            this.FillGridbutton.Text = "Refresh";
            this.FillGridbutton.TextColor = System.Drawing.Color.White;
            this.FillGridbutton.UseVisualStyleBackColor = true;
            this.FillGridbutton.Click += new System.EventHandler(this.FillGridbutton_Click);
            // 
            // LabelPage
            // 
            this.LabelPage.AutoSize = true;
            this.LabelPage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPage.Location = new System.Drawing.Point(72, 6);
            this.LabelPage.Name = "LabelPage";
            this.LabelPage.Size = new System.Drawing.Size(63, 14);
            this.LabelPage.TabIndex = 27;
            this.LabelPage.Text = "Page Size:";
            this.LabelPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(220, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 26;
            this.label1.Text = "Page Size:";
            // 
            // Lastbutton
            // 
            this.Lastbutton.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.Lastbutton.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.Lastbutton.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.Lastbutton.BorderRadius = 0;
            this.Lastbutton.BorderSize = 0;
            this.Lastbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Lastbutton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lastbutton.ForeColor = System.Drawing.Color.White;
            this.Lastbutton.Location = new System.Drawing.Point(183, 1);
            this.Lastbutton.Name = "Lastbutton";
            this.Lastbutton.Size = new System.Drawing.Size(31, 23);
            this.Lastbutton.TabIndex = 25;
            this.Lastbutton.Text = ">|";
            this.Lastbutton.TextColor = System.Drawing.Color.White;
            this.Lastbutton.UseVisualStyleBackColor = true;
            this.Lastbutton.Click += new System.EventHandler(this.Lastbutton_Click);
            // 
            // Nextbutton
            // 
            this.Nextbutton.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.Nextbutton.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.Nextbutton.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.Nextbutton.BorderRadius = 0;
            this.Nextbutton.BorderSize = 0;
            this.Nextbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Nextbutton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Nextbutton.ForeColor = System.Drawing.Color.White;
            this.Nextbutton.Location = new System.Drawing.Point(146, 1);
            this.Nextbutton.Name = "Nextbutton";
            this.Nextbutton.Size = new System.Drawing.Size(31, 23);
            this.Nextbutton.TabIndex = 24;
            this.Nextbutton.Text = ">";
            this.Nextbutton.TextColor = System.Drawing.Color.White;
            this.Nextbutton.UseVisualStyleBackColor = true;
            this.Nextbutton.Click += new System.EventHandler(this.Nextbutton_Click);
            // 
            // Prevbutton
            // 
            this.Prevbutton.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.Prevbutton.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.Prevbutton.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.Prevbutton.BorderRadius = 0;
            this.Prevbutton.BorderSize = 0;
            this.Prevbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Prevbutton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prevbutton.ForeColor = System.Drawing.Color.White;
            this.Prevbutton.Location = new System.Drawing.Point(35, 1);
            this.Prevbutton.Name = "Prevbutton";
            this.Prevbutton.Size = new System.Drawing.Size(31, 23);
            this.Prevbutton.TabIndex = 23;
            this.Prevbutton.Text = "<";
            this.Prevbutton.TextColor = System.Drawing.Color.White;
            this.Prevbutton.UseVisualStyleBackColor = true;
            this.Prevbutton.Click += new System.EventHandler(this.Prevbutton_Click);
            // 
            // Firstbutton
            // 
            this.Firstbutton.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.Firstbutton.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.Firstbutton.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.Firstbutton.BorderRadius = 0;
            this.Firstbutton.BorderSize = 0;
            this.Firstbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Firstbutton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Firstbutton.ForeColor = System.Drawing.Color.White;
            this.Firstbutton.Location = new System.Drawing.Point(1, 1);
            this.Firstbutton.Name = "Firstbutton";
            this.Firstbutton.Size = new System.Drawing.Size(31, 23);
            this.Firstbutton.TabIndex = 22;
            this.Firstbutton.Text = "|<";
            this.Firstbutton.TextColor = System.Drawing.Color.White;
            this.Firstbutton.UseVisualStyleBackColor = true;
            this.Firstbutton.Click += new System.EventHandler(this.Firstbutton_Click);
            // 
            // Paging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PageSizeCombo);
            this.Controls.Add(this.FillGridbutton);
            this.Controls.Add(this.LabelPage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Lastbutton);
            this.Controls.Add(this.Nextbutton);
            this.Controls.Add(this.Prevbutton);
            this.Controls.Add(this.Firstbutton);
            this.Name = "Paging";
            this.Size = new System.Drawing.Size(433, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
        #endregion

        private System.Windows.Forms.ComboBox PageSizeCombo;
        private Pelnonix.Utilities.CustomControls.CustomButton FillGridbutton;
        private System.Windows.Forms.Label LabelPage;
        private System.Windows.Forms.Label label1;
        private Pelnonix.Utilities.CustomControls.CustomButton Lastbutton;
        private Pelnonix.Utilities.CustomControls.CustomButton Nextbutton;
        private Pelnonix.Utilities.CustomControls.CustomButton Prevbutton;
        private Pelnonix.Utilities.CustomControls.CustomButton Firstbutton;
    }
}
