/*
 * Edits warehouse records with a code, a name and a Post flag. WarehouseManager supplies the list,
 * fetch, save and delete that MaintenanceForm asks for, and ShowRecord and ReadRecord copy the
 * three fields between a record and the panel.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Maintenance.Warehouse
{
    /// <summary>
    /// The warehouse list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Warehouse>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Warehouse", (int)Modules.Warehouse)
        {
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// RecordId is a plain protected auto-property with no public id property behind it, and
        /// there is no NewFromCaller override. Only the class hierarchy can set the id, and nothing
        /// fills in the name.
        /// </summary>
        protected override int RecordId { get; set; }

        /// <summary>
        /// The list comes from a default-constructed criteria object with no field set.
        /// </summary>
        protected override IList GetList() { return WarehouseManager.GetList(new WarehouseCriteria()); }
        protected override BusinessEntities.Warehouse GetItem(int id) { return WarehouseManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Warehouse record) { return WarehouseManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Warehouse record) { return WarehouseManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Warehouse record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.Warehouse record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
