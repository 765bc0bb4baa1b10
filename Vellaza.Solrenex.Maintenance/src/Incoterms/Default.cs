/*
 * Maintains incoterms records through the generic maintenance form, with code, name and post shown
 * as grid columns and edited through three controls added in the constructor. IncotermsManager
 * does the listing, fetching, saving and deleting, and ShowRecord and ReadRecord copy the three
 * values between a record and the controls in opposite directions.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Maintenance.Incoterms
{
    /// <summary>
    /// The incoterms list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Incoterms>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Incoterms", (int)Modules.Incoterms)
        {
            // Each pair is a record property name followed by its column header.
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        protected override int RecordId { get; set; }

        /// <summary>
        /// The list call passes a new criteria object with no filter values set here.
        /// </summary>
        protected override IList GetList() { return IncotermsManager.GetList(new IncotermsCriteria()); }
        protected override BusinessEntities.Incoterms GetItem(int id) { return IncotermsManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Incoterms record) { return IncotermsManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Incoterms record) { return IncotermsManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Incoterms record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        /// <summary>
        /// Writes back every field ShowRecord fills, so a saved record keeps the values that were
        /// shown and edited.
        /// </summary>
        protected override void ReadRecord(BusinessEntities.Incoterms record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
