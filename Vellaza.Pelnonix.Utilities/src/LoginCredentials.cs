using System;
using System.Linq;
using System.Windows.Forms;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// Asks a user name and password, for a sign-off by another user. The caller reads the result
    /// in its FormClosing handler: m_Confirm, mUserId and mUserName are set only when they match a
    /// user.
    /// </summary>
    public class LoginCredentials : Form
    {
        private Label label1;
        private Label label2;
        private TextBox UserNametextBox;
        private TextBox PasswordtextBox;
        private Button OKbutton;
        private Button Cancelbutton;

        public bool m_Confirm { get; set; }
        public int mUserId { get; set; }
        public string mUserName { get; set; }

        public LoginCredentials()
        {
            InitializeComponent();
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            User user = UserManager.GetList().FirstOrDefault(x => x.mUserName == UserNametextBox.Text && x.mPassword == PasswordtextBox.Text);
            if (user == null)
            {
                MessageUtil.Message("Invalid user name or password.");
                return;
            }
            m_Confirm = true;
            mUserId = user.mId;
            mUserName = user.mUserName;
            this.Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Text = "User Name:", Location = new System.Drawing.Point(12, 15), AutoSize = true };
            this.label2 = new Label { Text = "Password:", Location = new System.Drawing.Point(12, 44), AutoSize = true };
            this.UserNametextBox = new TextBox { Location = new System.Drawing.Point(90, 12), Size = new System.Drawing.Size(180, 20), TabIndex = 0 };
            this.PasswordtextBox = new TextBox { Location = new System.Drawing.Point(90, 41), Size = new System.Drawing.Size(180, 20), TabIndex = 1, UseSystemPasswordChar = true };
            this.OKbutton = new Button { Text = "OK", Location = new System.Drawing.Point(114, 72), Size = new System.Drawing.Size(75, 23), TabIndex = 2 };
            this.Cancelbutton = new Button { Text = "Cancel", Location = new System.Drawing.Point(195, 72), Size = new System.Drawing.Size(75, 23), TabIndex = 3 };
            this.OKbutton.Click += new EventHandler(this.OKbutton_Click);
            this.Cancelbutton.Click += new EventHandler(this.Cancelbutton_Click);

            this.AcceptButton = this.OKbutton;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.UserNametextBox, this.PasswordtextBox, this.OKbutton, this.Cancelbutton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginCredentials";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Login Credentials";
        }
    }
}
