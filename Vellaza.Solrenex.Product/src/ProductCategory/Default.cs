/*
 * Edits item category records in a MaintenanceForm, and each record is linked to an inventory
 * category chosen from a combo. The constructor sets up three grid columns and four panel
 * controls, and FillLists loads the combo's choices. The data overrides pass straight to
 * ProductCategoryManager, and ShowRecord and ReadRecord move four record fields to and from the
 * controls. RecordId is backed by the public mProductCategoryId, so the caller's id and the form's
 * id are one value.
 */
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Maintenance;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Product.ProductCategory
{
    /// <summary>
    /// The Item Category list, with the code, name, inventory category and post of the record in
    /// the panel. Opened by the Product form with mICRUDToServer set, it registers category_name
    /// or picks a row (double-click) and hands the id back in mProductCategoryId.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.ProductCategory>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private UltraCombo ExtraultraCombo;
        private CheckBox PostcheckBox;

        public Default() : base("Item Category", (int)BusinessEntities.Modules.ProductCategory)
        {
            // Pairs of record property and header; the inventory category id is edited in the
            // panel but is not a grid column.
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            // Holds the inventory category of the record; its choices come from FillLists.
            ExtraultraCombo = AddField("Inventory Category", new UltraCombo { Name = "ExtraultraCombo" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        public string category_name { get; set; }
        public int mProductCategoryId { get; set; }

        protected override int RecordId { get { return mProductCategoryId; } set { mProductCategoryId = value; } }

        protected override void NewFromCaller()
        {
            NametextBox.Text = category_name;
        }

        protected override void FillLists()
        {
            // Loads the combo's rows, which gives the stored id that ShowRecord puts in Value a
            // row to match against.
            UltraComboUtil.InventoryCategory(ExtraultraCombo);
        }

        protected override IList GetList() { return ProductCategoryManager.GetList(); }
        protected override BusinessEntities.ProductCategory GetItem(int id) { return ProductCategoryManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.ProductCategory record) { return ProductCategoryManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.ProductCategory record) { return ProductCategoryManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.ProductCategory record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            // The combo is given the stored id, not a name.
            ExtraultraCombo.Value = record.mInventoryCategoryId;
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.ProductCategory record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            // The id is read back through ControlUtil.UltraComboReturnValue rather than straight
            // from Value, so whatever that helper returns for an empty combo is what gets saved.
            record.mInventoryCategoryId = ControlUtil.UltraComboReturnValue(ExtraultraCombo);
            record.mPost = PostcheckBox.Checked;
        }
    }
}
