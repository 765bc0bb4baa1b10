/*
 * Edits inventory category records in a MaintenanceForm. The constructor sets up three grid
 * columns and four panel controls. The data overrides pass listing, loading, saving and deleting
 * straight to InventoryCategoryManager, and ShowRecord and ReadRecord move the same four record
 * fields into and out of those controls. RecordId is backed by the public mInventoryCategoryId, so
 * the id a caller sets and the id the form works with are one value.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Maintenance;

namespace Vellaza.Solrenex.Product.InventoryCategory
{
    /// <summary>
    /// The Inventory Category list, with the code, name, post and inventoriable box of the record
    /// in the panel. Opened by the Product form with mICRUDToServer set, it registers
    /// category_name or picks a row (double-click) and hands the id back in mInventoryCategoryId.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.InventoryCategory>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;
        private CheckBox ExtracheckBox;

        public Default() : base("Inventory Category", (int)BusinessEntities.Modules.InventoryCategory)
        {
            // Arguments come in pairs of record property and header, which gives three columns;
            // mIsInventoriable is edited in the panel but has no grid column.
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            // The label is empty because the check box carries its own caption in Text.
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
            ExtracheckBox = AddField("", new CheckBox { Name = "ExtracheckBox", Text = "Inventoriable" });
        }

        public string category_name { get; set; }
        public int mInventoryCategoryId { get; set; }

        protected override int RecordId { get { return mInventoryCategoryId; } set { mInventoryCategoryId = value; } }

        protected override void NewFromCaller()
        {
            // Only the name is prefilled from the caller, and the other controls are left as they
            // are; a null category_name leaves the box empty.
            NametextBox.Text = category_name;
        }

        protected override IList GetList() { return InventoryCategoryManager.GetList(); }
        protected override BusinessEntities.InventoryCategory GetItem(int id) { return InventoryCategoryManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.InventoryCategory record) { return InventoryCategoryManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.InventoryCategory record) { return InventoryCategoryManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.InventoryCategory record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
            // Each control filled here is read back from the same field in ReadRecord, so a new
            // field has to be added to both methods.
            ExtracheckBox.Checked = record.mIsInventoriable;
        }

        /// <summary>
        /// Mirror of ShowRecord: if a control were left out here, any edit to it would be lost when
        /// the record is saved.
        /// </summary>
        protected override void ReadRecord(BusinessEntities.InventoryCategory record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
            record.mIsInventoriable = ExtracheckBox.Checked;
        }
    }
}
