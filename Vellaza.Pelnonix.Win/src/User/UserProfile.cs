/*
 * Builds a fixed-size profile dialog in code, loads one user by id through UserManager.GetItem and
 * shows the user name, full name and stored photo. Browse swaps the photo bytes held in mPhoto and
 * the picture, but nothing reaches the database until Save. Save checks any password change
 * against the loaded user, copies mPhoto onto the user, writes it with UserDB.Save, copies the
 * password to the session when the edited user is the signed-in one, then raises ProfileUpdated
 * and closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Utilities.CustomControls;

namespace Vellaza.Pelnonix.User
{
    /// <summary>
    /// The signed-in user's profile: profile picture and password. A save raises ProfileUpdated.
    /// </summary>
    public class UserProfile : Form
    {
        public event EventHandler ProfileUpdated;

        private BusinessEntities.User mUser;
        /// <summary>
        /// Photo bytes written on Save; starts as the stored photo, so a save without Browse writes
        /// the same bytes back.
        /// </summary>
        private byte[] mPhoto;

        private CirclePictureBox ProfilecirclePictureBox;
        private Button btnBrowse;
        private Label lblUserName;
        private Label lblFullName;
        private Label lblCurrentPassword;
        public TextBox CurrentPasswordtextBox;
        private Label lblNewPassword;
        public TextBox NewPasswordtextBox;
        private Label lblConfirmPassword;
        public TextBox ConfirmPasswordtextBox;
        public Button btnSave;
        private Button btnCancel;

        public UserProfile(int userId)
        {
            ProfilecirclePictureBox = new CirclePictureBox { Location = new Point(20, 20), Size = new Size(90, 90), SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Gainsboro };
            btnBrowse = new Button { Text = "Change Picture", Location = new Point(15, 118), Size = new Size(100, 26) };
            btnBrowse.Click += btnBrowse_Click;
            lblUserName = new Label { Location = new Point(130, 25), Size = new Size(260, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            lblFullName = new Label { Location = new Point(130, 50), Size = new Size(260, 20) };
            lblCurrentPassword = new Label { Text = "Current Password", Location = new Point(20, 160), Size = new Size(120, 20) };
            CurrentPasswordtextBox = new TextBox { Location = new Point(150, 158), Size = new Size(240, 20), UseSystemPasswordChar = true };
            lblNewPassword = new Label { Text = "New Password", Location = new Point(20, 190), Size = new Size(120, 20) };
            NewPasswordtextBox = new TextBox { Location = new Point(150, 188), Size = new Size(240, 20), UseSystemPasswordChar = true };
            lblConfirmPassword = new Label { Text = "Confirm Password", Location = new Point(20, 220), Size = new Size(120, 20) };
            ConfirmPasswordtextBox = new TextBox { Location = new Point(150, 218), Size = new Size(240, 20), UseSystemPasswordChar = true };
            btnSave = new Button { Text = "Save", Location = new Point(234, 258), Size = new Size(75, 26) };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { Text = "Cancel", Location = new Point(315, 258), Size = new Size(75, 26) };
            btnCancel.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { ProfilecirclePictureBox, btnBrowse, lblUserName, lblFullName, lblCurrentPassword, CurrentPasswordtextBox, lblNewPassword, NewPasswordtextBox, lblConfirmPassword, ConfirmPasswordtextBox, btnSave, btnCancel });
            // Enter runs the same handler as the Save button and Esc closes through Cancel.
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(410, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "User Profile";

            // Runs after the controls exist, so the labels and picture box can be filled; a null
            // photo leaves the picture box showing only its grey background.
            mUser = UserManager.GetItem(userId);
            mPhoto = mUser.mPhoto;
            lblUserName.Text = mUser.mUserName;
            lblFullName.Text = mUser.mUserFullName;
            if (mPhoto != null)
                ProfilecirclePictureBox.Image = Image.FromStream(new MemoryStream(mPhoto));
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Images (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp" })
            {
                // A cancelled dialog returns here, leaving both mPhoto and the picture as they
                // were.
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                mPhoto = File.ReadAllBytes(ofd.FileName);
                ProfilecirclePictureBox.Image = Image.FromStream(new MemoryStream(mPhoto));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The password changes only when a new one is typed; the current one must match.
            if (NewPasswordtextBox.Text != string.Empty || CurrentPasswordtextBox.Text != string.Empty)
            {
                // Entered when either the current or the new box has text; typing only in the
                // confirm box skips the password step and leaves the password unchanged.
                if (CurrentPasswordtextBox.Text != mUser.mPassword)
                {
                    MessageUtil.Message("The current password is not correct.");
                    return;
                }
                // An empty new password fails here as well, so a correct current password with no
                // new one shows the mismatch message and saves nothing.
                if (NewPasswordtextBox.Text == string.Empty || NewPasswordtextBox.Text != ConfirmPasswordtextBox.Text)
                {
                    MessageUtil.Message("The new password and its confirmation do not match.");
                    return;
                }
                mUser.SetPassword(NewPasswordtextBox.Text);
            }
            mUser.mPhoto = mPhoto;

            // Only a concurrency conflict is caught: its message is shown and the dialog stays
            // open, with no session update, event or close.
            try
            {
                UserDB.Save(mUser);
            }
            catch (System.Data.DBConcurrencyException ex)
            {
                MessageUtil.Message(ex.Message);
                return;
            }
            // Editing another user's profile leaves the session copy unchanged.
            if (SessionUtil.user_id == mUser.mId)
                SessionUtil.mUser.mPassword = mUser.mPassword;

            // Raised only after a successful save and before Close.
            ProfileUpdated?.Invoke(this, EventArgs.Empty);
            MessageUtil.Message("Profile saved.");
            Close();
        }
    }
}
