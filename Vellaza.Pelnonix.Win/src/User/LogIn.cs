using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.User
{
    /// <summary>
    /// Sign-in: the user name and password are checked against the users; success fills both
    /// sessions and closes the form, cancel closes it with user_id left at 0.
    /// </summary>
    public partial class LogIn : Form
    {
        public LogIn()
        {
            InitializeComponent();
            // A new sign-in starts a new session, so a cancel after sign-out leaves no user.
            SessionUtil.user_id = 0;
        }

        private void btnLogIn_Click(object sender, EventArgs e)
        {
            UserCriteria criteria = new UserCriteria();
            criteria.mUserName = UserNametextBox.Text;
            criteria.mPassword = PasswordtextBox.Text;

            UserCollection users = UserDB.GetList(criteria);
            if (users.Count == 0)
            {
                MessageUtil.Message("Invalid user name or password.");
                PasswordtextBox.Clear();
                PasswordtextBox.Focus();
                return;
            }

            BusinessEntities.User user = users[0];
            SessionUtil.user_id = user.mId;
            SessionUtil.mUser = user;
            SessionUtil.user_name = user.mUserName;
            SessionUtil.user_full_name = user.mUserFullName;
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Vellaza.Solrenex.BusinessEntities.Users { mId = user.mId, mUsername = user.mUserName, mUserFullName = user.mUserFullName };

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
