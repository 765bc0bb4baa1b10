/*
 * Edits the name, abbreviation, designation, email and TIN number of the personnel record with the
 * given id. The constructor builds the controls, loads the record through PersonnelManager and
 * copies its fields into the text boxes. A missing record is replaced with a new empty Personnel,
 * so the form still opens. Save copies the boxes back into that same object and validates it. On
 * failure it lists the broken rules and stays open; otherwise it saves through PersonnelManager,
 * confirms and closes. The picture box is filled from outside; this form neither loads nor stores
 * an image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Pelnonix.User
{
    /// <summary>
    /// The account information of the signed-in user's personnel record, beside the profile
    /// picture the main window hands in.
    /// </summary>
    public class UserAccountSettings : Form
    {
        /// <summary>
        /// The record loaded in the constructor; btnSave_Click edits it in place and passes this
        /// same object to PersonnelManager.Save.
        /// </summary>
        private Personnel mPersonnel;

        /// <summary>
        /// Public so the opening window can set the image; nothing in this form reads it back.
        /// </summary>
        public CirclePictureBox profileThumbnailcirclePictureBox;
        private Label lblName;
        public TextBox NametextBox;
        private Label lblAbbreviation;
        public TextBox AbbreviationtextBox;
        private Label lblDesignation;
        public TextBox DesignationtextBox;
        private Label lblEmail;
        public TextBox EmailtextBox;
        private Label lblTinNo;
        public TextBox TinNotextBox;
        public Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// An id with no record gives a blank form, and saving it passes a new Personnel to
        /// PersonnelManager.Save.
        /// </summary>
        public UserAccountSettings(int personnelId)
        {
            profileThumbnailcirclePictureBox = new CirclePictureBox { Location = new Point(20, 20), Size = new Size(90, 90), SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Gainsboro };
            lblName = new Label { Text = "Name", Location = new Point(130, 22), Size = new Size(90, 20) };
            NametextBox = new TextBox { Location = new Point(225, 20), Size = new Size(220, 20) };
            lblAbbreviation = new Label { Text = "Abbreviation", Location = new Point(130, 52), Size = new Size(90, 20) };
            AbbreviationtextBox = new TextBox { Location = new Point(225, 50), Size = new Size(220, 20) };
            lblDesignation = new Label { Text = "Designation", Location = new Point(130, 82), Size = new Size(90, 20) };
            DesignationtextBox = new TextBox { Location = new Point(225, 80), Size = new Size(220, 20) };
            lblEmail = new Label { Text = "Email", Location = new Point(130, 112), Size = new Size(90, 20) };
            EmailtextBox = new TextBox { Location = new Point(225, 110), Size = new Size(220, 20) };
            lblTinNo = new Label { Text = "TIN No.", Location = new Point(130, 142), Size = new Size(90, 20) };
            TinNotextBox = new TextBox { Location = new Point(225, 140), Size = new Size(220, 20) };
            btnSave = new Button { Text = "Save", Location = new Point(289, 180), Size = new Size(75, 26) };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { Text = "Cancel", Location = new Point(370, 180), Size = new Size(75, 26) };
            btnCancel.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { profileThumbnailcirclePictureBox, lblName, NametextBox, lblAbbreviation, AbbreviationtextBox, lblDesignation, DesignationtextBox, lblEmail, EmailtextBox, lblTinNo, TinNotextBox, btnSave, btnCancel });
            // Enter runs btnSave_Click; Escape closes the form without saving.
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(465, 222);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Account Information";

            // The null fallback guarantees the field reads below have an object to read from.
            mPersonnel = PersonnelManager.GetItem(personnelId) ?? new Personnel();
            NametextBox.Text = mPersonnel.mName;
            AbbreviationtextBox.Text = mPersonnel.mAbbreviation;
            DesignationtextBox.Text = mPersonnel.mDesignation;
            EmailtextBox.Text = mPersonnel.mEmail;
            TinNotextBox.Text = mPersonnel.mTinNo;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The edited values go into mPersonnel before validation, so after a failed check the
            // object already holds them, and the next Save revalidates whatever the boxes then
            // contain.
            mPersonnel.mName = NametextBox.Text;
            mPersonnel.mAbbreviation = AbbreviationtextBox.Text;
            mPersonnel.mDesignation = DesignationtextBox.Text;
            mPersonnel.mEmail = EmailtextBox.Text;
            mPersonnel.mTinNo = TinNotextBox.Text;

            // On failure ValidationListForm lists mPersonnel.BrokenRules modally over this form,
            // and the method returns before saving, leaving the input in place for correction.
            if (!mPersonnel.Validate())
            {
                new Vellaza.Solrenex.Utilities.ValidationListForm { mBrokenRules = mPersonnel.BrokenRules }.ShowDialog(this);
                return;
            }
            // The confirmation and Close run only after Save returns; an exception from Save
            // leaves the form open with the edits intact.
            PersonnelManager.Save(mPersonnel);
            MessageUtil.Message("Account information saved.");
            Close();
        }
    }
}
