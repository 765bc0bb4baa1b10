/*
 * Edits personnel records. The constructor builds the grid columns and a panel of fields. The
 * overrides let MaintenanceForm list, fetch, save and delete a BusinessEntities.Personnel through
 * PersonnelManager. ShowRecord copies a record into the controls and ReadRecord copies them back,
 * so the two must stay in step field for field. The signature travels as an image:
 * Signaturebutton_Click puts the drawn bitmap in SignaturepictureBox, ReadRecord turns that image
 * into bytes, and ShowRecord rebuilds it from them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Maintenance.Personnel
{
    /// <summary>
    /// The personnel list, with the person's name, designation, tax, mail and payment details and
    /// the signature drawn in the DigitalSignatureForm.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Personnel>
    {
        private TextBox NametextBox;
        private TextBox AbbreviationtextBox;
        private TextBox DesignationtextBox;
        private TextBox TinNotextBox;
        private TextBox EmailtextBox;
        private TextBox AppPasswordtextBox;
        private UltraCombo BankultraCombo;
        private TextBox PayableTotextBox;
        private UltraCombo PaymentTypeultraCombo;
        private TextBox PaymentTermstextBox;
        private UltraCombo AtcCodeultraCombo;
        private TextBox TaxRatetextBox;
        private CheckBox PostcheckBox;
        private PictureBox SignaturepictureBox;
        private Button Signaturebutton;

        public Default() : base("Personnel", (int)Modules.Personnel)
        {
            // The arguments alternate a record property and its column caption, giving five
            // columns from mName to mPost.
            SetColumns("mName", "Name", "mAbbreviation", "Abbreviation", "mDesignation", "Designation", "mEmail", "E-mail", "mPost", "Post");
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            AbbreviationtextBox = AddField("Abbreviation", new TextBox { Name = "AbbreviationtextBox" });
            DesignationtextBox = AddField("Designation", new TextBox { Name = "DesignationtextBox" });
            TinNotextBox = AddField("TIN", new TextBox { Name = "TinNotextBox" });
            EmailtextBox = AddField("E-mail", new TextBox { Name = "EmailtextBox" });
            // UseSystemPasswordChar only masks the text on screen; the value moves to and from
            // mAppPassword unchanged.
            AppPasswordtextBox = AddField("App Password", new TextBox { Name = "AppPasswordtextBox", UseSystemPasswordChar = true });
            BankultraCombo = AddField("Bank", new UltraCombo { Name = "BankultraCombo" });
            PayableTotextBox = AddField("Payable To", new TextBox { Name = "PayableTotextBox" });
            PaymentTypeultraCombo = AddField("Payment Type", new UltraCombo { Name = "PaymentTypeultraCombo" });
            PaymentTermstextBox = AddField("Payment Terms", new TextBox { Name = "PaymentTermstextBox" });
            AtcCodeultraCombo = AddField("ATC", new UltraCombo { Name = "AtcCodeultraCombo" });
            TaxRatetextBox = AddField("Tax Rate", new TextBox { Name = "TaxRatetextBox" });
            // The Post box and the Sign button carry their own text, so their field captions are
            // empty.
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
            SignaturepictureBox = AddField("Signature", new PictureBox { Name = "SignaturepictureBox", Height = 90, BorderStyle = BorderStyle.FixedSingle, SizeMode = PictureBoxSizeMode.Zoom });
            Signaturebutton = AddField("", new Button { Name = "Signaturebutton", Text = "Sign..." });
            // The click changes only the picture; the record itself changes when ReadRecord runs.
            Signaturebutton.Click += new EventHandler(Signaturebutton_Click);
        }

        /// <summary>
        /// Setting mPersonnelId sets the base form's record id, because RecordId reads and writes
        /// it; personnel_name is the text NewFromCaller puts in the Name box.
        /// </summary>
        public int mPersonnelId { get; set; }
        public string personnel_name { get; set; }

        protected override int RecordId { get { return mPersonnelId; } set { mPersonnelId = value; } }

        protected override void NewFromCaller()
        {
            NametextBox.Text = personnel_name;
        }

        protected override void FillLists()
        {
            // These calls fill the bank, payment type and ATC lookups, whose values ShowRecord and
            // ReadRecord exchange as ids.
            Vellaza.Pelnonix.Utilities.UltraComboUtil.BankBranch(BankultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.PaymentType(PaymentTypeultraCombo);
            Vellaza.Pelnonix.Utilities.UltraComboUtil.AtcCode(AtcCodeultraCombo);
        }

        /// <summary>
        /// BusinessEntities is written out because the bare name Personnel would resolve here to
        /// the namespace Vellaza.Solrenex.Maintenance.Personnel, not to the entity. The list comes
        /// from a default-constructed criteria object.
        /// </summary>
        protected override IList GetList() { return PersonnelManager.GetList(new PersonnelCriteria()); }
        protected override BusinessEntities.Personnel GetItem(int id) { return PersonnelManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Personnel record) { return PersonnelManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Personnel record) { return PersonnelManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Personnel record)
        {
            NametextBox.Text = record.mName;
            AbbreviationtextBox.Text = record.mAbbreviation;
            DesignationtextBox.Text = record.mDesignation;
            TinNotextBox.Text = record.mTinNo;
            EmailtextBox.Text = record.mEmail;
            AppPasswordtextBox.Text = record.mAppPassword;
            BankultraCombo.Value = record.mBankId;
            PayableTotextBox.Text = record.mPayableTo;
            PaymentTypeultraCombo.Value = record.mPaymentType;
            // Payment terms and tax rate are shown with ToString in the current culture, which is
            // also the culture double.TryParse uses when ReadRecord reads the rate back.
            PaymentTermstextBox.Text = record.mPaymentTerms.ToString();
            AtcCodeultraCombo.Value = record.mAtcCodeId;
            TaxRatetextBox.Text = record.mTaxRate.ToString();
            PostcheckBox.Checked = record.mPost;
            // Null or zero-length bytes clear the picture; any other bytes are decoded with
            // Image.FromStream. The MemoryStream is left open, as GDI+ expects for an image made
            // from a stream.
            SignaturepictureBox.Image = record.mSignatureImg == null || record.mSignatureImg.Length == 0 ? null : Image.FromStream(new MemoryStream(record.mSignatureImg));
        }

        protected override void ReadRecord(BusinessEntities.Personnel record)
        {
            double taxRate;
            record.mName = NametextBox.Text;
            record.mAbbreviation = AbbreviationtextBox.Text;
            record.mDesignation = DesignationtextBox.Text;
            record.mTinNo = TinNotextBox.Text;
            record.mEmail = EmailtextBox.Text;
            record.mAppPassword = AppPasswordtextBox.Text;
            // The three lookups are read back through ControlUtil.UltraComboReturnValue, the
            // counterpart of the Value assignments in ShowRecord.
            record.mBankId = ControlUtil.UltraComboReturnValue(BankultraCombo);
            record.mPayableTo = PayableTotextBox.Text;
            record.mPaymentType = ControlUtil.UltraComboReturnValue(PaymentTypeultraCombo);
            record.mPaymentTerms = ControlUtil.TextBoxInt(PaymentTermstextBox);
            record.mAtcCodeId = ControlUtil.UltraComboReturnValue(AtcCodeultraCombo);
            // Text that double.TryParse rejects, such as an empty box or "abc", stores 0; "12.5"
            // stores 12.5 in a culture that writes decimals with a dot.
            record.mTaxRate = double.TryParse(TaxRatetextBox.Text, out taxRate) ? taxRate : 0;
            record.mPost = PostcheckBox.Checked;
            // Whatever image the box holds, whether shown from the record or drawn in the dialog,
            // is what gets saved as mSignatureImg.
            record.mSignatureImg = FileUtil.ImageToByte(SignaturepictureBox.Image);
        }

        private void Signaturebutton_Click(object sender, EventArgs e)
        {
            // The bitmap is fetched inside the using block, before the dialog is disposed. Any
            // result other than OK leaves the current signature as it is.
            using (DigitalSignatureForm f = new DigitalSignatureForm())
            {
                if (f.ShowDialog() == DialogResult.OK)
                    SignaturepictureBox.Image = f.GetSignatureBitmap();
            }
        }
    }
}
