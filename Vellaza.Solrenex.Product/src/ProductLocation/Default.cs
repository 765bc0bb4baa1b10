/*
 * Edits product location records in a MaintenanceForm with three fields, code, name and post, each
 * shown both as a grid column and as a panel control. The data overrides pass listing, loading,
 * saving and deleting straight to ProductLocationManager. ShowRecord and ReadRecord copy the three
 * fields in opposite directions. RecordId is backed by the public mProductLocationId, and
 * location_name feeds the name box through NewFromCaller.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Maintenance;

namespace Vellaza.Solrenex.Product.ProductLocation
{
    /// <summary>
    /// The Location list, with the code, name and post of the record in the panel. Opened by the
    /// Product form with mICRUDToServer set, it registers location_name or picks a row
    /// (double-click) and hands the id back in mProductLocationId.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.ProductLocation>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Location", (int)BusinessEntities.Modules.ProductLocation)
        {
            // Pairs of record property and header; every panel field also has a column here.
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        public string location_name { get; set; }
        public int mProductLocationId { get; set; }

        /// <summary>
        /// The public property behind RecordId lets a caller set or read the id the form works
        /// with.
        /// </summary>
        protected override int RecordId { get { return mProductLocationId; } set { mProductLocationId = value; } }

        protected override void NewFromCaller()
        {
            // Only the name is prefilled from the caller; a null location_name gives an empty box.
            NametextBox.Text = location_name;
        }

        protected override IList GetList() { return ProductLocationManager.GetList(); }
        protected override BusinessEntities.ProductLocation GetItem(int id) { return ProductLocationManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.ProductLocation record) { return ProductLocationManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.ProductLocation record) { return ProductLocationManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.ProductLocation record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        /// <summary>
        /// Must stay the mirror of ShowRecord field for field, or an edited control would not reach
        /// the saved record.
        /// </summary>
        protected override void ReadRecord(BusinessEntities.ProductLocation record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
