/*
 * Edits supplier records: code, name, address, TIN, contacts, sales person, business style,
 * e-mail, terms, VAT registration, VAT and withholding rates, and a Post flag. SupplierManager
 * does the list, fetch, save and delete for MaintenanceForm. ShowRecord copies a record into the
 * panel and ReadRecord copies the panel back field for field. The two rates are the only values
 * converted: they are shown as N2 text and parsed back through ControlUtil.TextBoxDecimal.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Maintenance;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Supplier
{
    /// <summary>
    /// The supplier list, with the supplier's code, name, address, TIN, contacts, terms and tax
    /// rates in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Supplier>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private TextBox AddresstextBox;
        private TextBox TintextBox;
        private TextBox ContactNotextBox;
        private TextBox FaxNotextBox;
        private TextBox SalesPersontextBox;
        private TextBox BusinessStyletextBox;
        private TextBox EmailtextBox;
        private TextBox TermsAndConditionstextBox;
        private CheckBox VatRegisteredcheckBox;
        private TextBox VatRatetextBox;
        private TextBox WithholdingTaxtextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Supplier", (int)Modules.Supplier)
        {
            // Six column pairs of property and caption; the other fields appear only in the panel.
            SetColumns("mCode", "Code", "mName", "Name", "mAddress", "Address", "mTin", "TIN", "mContactNo", "Contact No.", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            AddresstextBox = AddField("Address", new TextBox { Name = "AddresstextBox" });
            TintextBox = AddField("TIN", new TextBox { Name = "TintextBox" });
            ContactNotextBox = AddField("Contact No.", new TextBox { Name = "ContactNotextBox" });
            FaxNotextBox = AddField("Fax No.", new TextBox { Name = "FaxNotextBox" });
            SalesPersontextBox = AddField("Sales Person", new TextBox { Name = "SalesPersontextBox" });
            BusinessStyletextBox = AddField("Business Style", new TextBox { Name = "BusinessStyletextBox" });
            EmailtextBox = AddField("E-mail", new TextBox { Name = "EmailtextBox" });
            TermsAndConditionstextBox = AddField("Terms and Conditions", new TextBox { Name = "TermsAndConditionstextBox" });
            // The VAT Registered and Post boxes show their own text, so their field captions are
            // empty.
            VatRegisteredcheckBox = AddField("", new CheckBox { Name = "VatRegisteredcheckBox", Text = "VAT Registered" });
            VatRatetextBox = AddField("VAT Rate", new TextBox { Name = "VatRatetextBox" });
            WithholdingTaxtextBox = AddField("Withholding Tax", new TextBox { Name = "WithholdingTaxtextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// mSupplierId backs RecordId; supplier_name is the text NewFromCaller puts in the Name
        /// box.
        /// </summary>
        public int mSupplierId { get; set; }
        public string supplier_name { get; set; }

        protected override int RecordId { get { return mSupplierId; } set { mSupplierId = value; } }

        protected override void NewFromCaller()
        {
            NametextBox.Text = supplier_name;
        }

        /// <summary>
        /// Entity types are qualified with BusinessEntities because, inside namespace
        /// Vellaza.Solrenex.Supplier, the bare name Supplier resolves to that namespace and not to
        /// the entity. The list uses a default-constructed SupplierCriteria.
        /// </summary>
        protected override IList GetList() { return SupplierManager.GetList(new SupplierCriteria()); }
        protected override BusinessEntities.Supplier GetItem(int id) { return SupplierManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Supplier record) { return SupplierManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Supplier record) { return SupplierManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Supplier record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            AddresstextBox.Text = record.mAddress;
            TintextBox.Text = record.mTin;
            ContactNotextBox.Text = record.mContactNo;
            FaxNotextBox.Text = record.mFaxNo;
            SalesPersontextBox.Text = record.mSalesPerson;
            BusinessStyletextBox.Text = record.mBusinessStyle;
            EmailtextBox.Text = record.mEmail;
            TermsAndConditionstextBox.Text = record.mTermsAndConditions;
            VatRegisteredcheckBox.Checked = record.mVatRegistered;
            // N2 shows two decimals with group separators in the current culture; under a culture
            // with a comma for groups and a dot for decimals, 12 shows as "12.00" and 1234.5 as
            // "1,234.50".
            VatRatetextBox.Text = record.mVatRate.ToString("N2");
            WithholdingTaxtextBox.Text = record.mWithholdingTax.ToString("N2");
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.Supplier record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mAddress = AddresstextBox.Text;
            record.mTin = TintextBox.Text;
            record.mContactNo = ContactNotextBox.Text;
            record.mFaxNo = FaxNotextBox.Text;
            record.mSalesPerson = SalesPersontextBox.Text;
            record.mBusinessStyle = BusinessStyletextBox.Text;
            record.mEmail = EmailtextBox.Text;
            record.mTermsAndConditions = TermsAndConditionstextBox.Text;
            // The VAT Registered flag and the VAT rate are stored separately; nothing here ties
            // one to the other.
            record.mVatRegistered = VatRegisteredcheckBox.Checked;
            // Both rates come back through ControlUtil.TextBoxDecimal, which reads the N2 text
            // that ShowRecord wrote or whatever the user typed over it.
            record.mVatRate = ControlUtil.TextBoxDecimal(VatRatetextBox);
            record.mWithholdingTax = ControlUtil.TextBoxDecimal(WithholdingTaxtextBox);
            record.mPost = PostcheckBox.Checked;
        }
    }
}
