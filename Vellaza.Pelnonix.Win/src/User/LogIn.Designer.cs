namespace Vellaza.Pelnonix.User
{
    partial class LogIn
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.UserNametextBox = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.PasswordtextBox = new System.Windows.Forms.TextBox();
            this.btnLogIn = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(28, 97, 161);
            this.lblTitle.Location = new System.Drawing.Point(20, 15);
            this.lblTitle.Size = new System.Drawing.Size(300, 30);
            this.lblTitle.Text = "Sign In";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(20, 60);
            this.lblUserName.Size = new System.Drawing.Size(90, 20);
            this.lblUserName.Text = "User Name";
            // 
            // UserNametextBox
            // 
            this.UserNametextBox.Location = new System.Drawing.Point(115, 58);
            this.UserNametextBox.Size = new System.Drawing.Size(205, 20);
            this.UserNametextBox.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(20, 92);
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "Password";
            // 
            // PasswordtextBox
            // 
            this.PasswordtextBox.Location = new System.Drawing.Point(115, 90);
            this.PasswordtextBox.Size = new System.Drawing.Size(205, 20);
            this.PasswordtextBox.TabIndex = 1;
            this.PasswordtextBox.UseSystemPasswordChar = true;
            // 
            // btnLogIn
            // 
            this.btnLogIn.Location = new System.Drawing.Point(164, 130);
            this.btnLogIn.Size = new System.Drawing.Size(75, 26);
            this.btnLogIn.TabIndex = 2;
            this.btnLogIn.Text = "Sign In";
            this.btnLogIn.Click += new System.EventHandler(this.btnLogIn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(245, 130);
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LogIn
            // 
            this.AcceptButton = this.btnLogIn;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(345, 175);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.UserNametextBox);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.PasswordtextBox);
            this.Controls.Add(this.btnLogIn);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogIn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sign In";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblUserName;
        public System.Windows.Forms.TextBox UserNametextBox;
        private System.Windows.Forms.Label lblPassword;
        public System.Windows.Forms.TextBox PasswordtextBox;
        public System.Windows.Forms.Button btnLogIn;
        public System.Windows.Forms.Button btnCancel;
    }
}
