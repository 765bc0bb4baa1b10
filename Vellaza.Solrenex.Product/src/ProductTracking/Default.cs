/*
 * Edits product tracking records in a MaintenanceForm with code, name and post, each a grid column
 * and a panel control, and passes data calls straight to ProductTrackingManager. Unlike the other
 * list forms, it keeps RecordId in an auto-property with no public counterpart and does not
 * override NewFromCaller. As a result, no caller can seed it with an id or a name through this
 * class.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Maintenance;

namespace Vellaza.Solrenex.Product.ProductTracking
{
    /// <summary>
    /// The Product Tracking list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.ProductTracking>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Product Tracking", (int)BusinessEntities.Modules.ProductTracking)
        {
            // Pairs of record property and header, which gives one column for each panel field.
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// A protected auto-property, so the id can be reached only from MaintenanceForm and code
        /// derived from it.
        /// </summary>
        protected override int RecordId { get; set; }

        protected override IList GetList() { return ProductTrackingManager.GetList(); }
        protected override BusinessEntities.ProductTracking GetItem(int id) { return ProductTrackingManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.ProductTracking record) { return ProductTrackingManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.ProductTracking record) { return ProductTrackingManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.ProductTracking record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        /// <summary>
        /// Reads back exactly the three fields that ShowRecord fills.
        /// </summary>
        protected override void ReadRecord(BusinessEntities.ProductTracking record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
